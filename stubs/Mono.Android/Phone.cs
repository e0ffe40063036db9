// Stand-in for the phone itself: Android's main thread, a text screen, taps, the back button, alerts and
// opened links. The Launcher and the tests drive it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Android
{
    public class Phone
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly SynchronizationContext mainThread;
        readonly StringBuilder output = new StringBuilder();

        public static Phone Current { get; private set; }

        public Application Application { get; internal set; }

        public Page Page => (Application.MainPage as NavigationPage)?.CurrentPage ?? Application.MainPage;

        Phone()
        {
            mainThread = new MainThread(this);
        }

        // As Android's launcher does: a new main launcher activity, OnCreate with no saved state.
        public static Phone Launch(Assembly head)
        {
            var type = head.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var phone = Current = new Phone();
            phone.Run(() => ((Activity)Activator.CreateInstance(type)).Create(null));
            return phone;
        }

        // Runs one command ("tap TEXT" or "back") and returns what it said, then the screen.
        public string Do(string command)
        {
            var words = command.Trim().Split(new[] { ' ' }, 2);
            Run(() =>
            {
                if (words[0] == "tap" && words.Length == 2)
                    Tap(words[1]);
                else if (words[0] == "back")
                    Application.MainPage.SendBackButtonPressed();
                else
                    Say("unknown command: " + command);
            });
            var shown = output + Screen();
            output.Clear();
            return shown;
        }

        public string Screen() =>
            string.Join(Environment.NewLine, new[] { "== " + Page.Title }.Concat(Lines(((ContentPage)Page).Content))) + Environment.NewLine;

        internal void Post(Action work) => queue.Add(work);

        internal void Open(Uri uri) => Say("open " + uri.OriginalString);

        internal void Show(AlertArguments alert)
        {
            Say($"{alert.Title}: {alert.Message} [{alert.Cancel}]");
            // Each alert is answered at once with false, as if its cancel button were pressed; a
            // real phone keeps the dialog up until the user picks a button.
            alert.SetResult(false);
        }

        void Say(string line) => output.AppendLine(line);

        // The main thread: runs the work, then queued work until nothing new comes for a short while.
        void Run(Action work)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(mainThread);
            try
            {
                // Unlike Android's main looper, which runs for the life of the app, this loop
                // returns once the queue stays empty for 300 ms, so work posted later, such as a
                // timer with a longer interval, waits until the next Run.
                for (; work != null; work = queue.TryTake(out var next, 300) ? next : null)
                {
                    work();
                    // The page on screen is drawn, as a renderer would draw it; only then does it show alerts.
                    Page.IsPlatformEnabled = true;
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        void Tap(string text)
        {
            // A tap picks the first visible view whose text equals the words, outer views first,
            // not a point on the screen as a real touch does; it then goes to the nearest
            // enclosing button, radio button or tap recognizer.
            var target = Visible(((ContentPage)Page).Content).FirstOrDefault(view => Text(view) == text);
            if (target == null)
            {
                Say("no " + text + " on screen");
                return;
            }
            for (Element element = target; element != null; element = element.Parent)
            {
                if (element is Button button)
                {
                    ((IButtonController)button).SendClicked();
                    return;
                }
                if (element is RadioButton item)
                {
                    item.IsChecked = true;
                    return;
                }
                var tap = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (tap != null)
                {
                    tap.SendTapped((View)element);
                    return;
                }
            }
            Say(text + " does nothing");
        }

        static IEnumerable<View> Children(View view) =>
            view is ContentView content ? new[] { content.Content } :
            view is Layout<View> layout ? layout.Children :
            view is RadioButton item && item.Content is View inner ? new[] { inner } : new View[0];

        // Visible views, outer before inner; an element with an AutomationId is shown as that id alone.
        static IEnumerable<View> Visible(View view) =>
            view == null || !view.IsVisible ? new View[0] :
            new[] { view }.Concat(view.AutomationId != null ? new View[0] : Children(view).SelectMany(Visible));

        static string Text(View view) =>
            view.AutomationId ??
            (view is Label label ? label.Text :
             view is Button button ? button.Text :
             view is Image image ? (image.Source as FileImageSource)?.File :
             view is RadioButton item ? item.Content as string ?? Visible(item).Skip(1).Select(Text).FirstOrDefault(t => t != null) :
             null);

        static IEnumerable<string> Lines(View view)
        {
            if (view == null || !view.IsVisible)
                return new string[0];
            if (view.AutomationId != null)
                return new[] { view.AutomationId };
            switch (view)
            {
                case Button button:
                    return new[] { "[" + button.Text + "]" };
                case Image image:
                    var file = Text(image);
                    return new[] { File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", "drawable", file)) ? file : file + " (missing)" };
                case RadioButton item:
                    return new[] { (item.IsChecked ? "(*) " : "( ) ") + (item.Content as string ?? string.Join(" ", Children(item).SelectMany(Lines))) };
                case StackLayout stack when stack.Orientation == StackOrientation.Horizontal:
                    return new[] { string.Join(" ", stack.Children.SelectMany(Lines)) };
                case Grid grid:
                    int columns = grid.Children.Select(cell => Grid.GetColumn(cell) + 1).Append(grid.ColumnDefinitions.Count).Max();
                    return grid.Children.Where(cell => cell.IsVisible).GroupBy(Grid.GetRow).OrderBy(row => row.Key)
                        .Select(row => string.Join(" ", Enumerable.Range(0, columns).Select(column =>
                            string.Join(" ", row.Where(cell => Grid.GetColumn(cell) == column).SelectMany(Lines)).PadLeft(2))).TrimEnd())
                        .Where(line => line != "");
            }
            var text = Text(view);
            return text != null ? new[] { text }.Where(line => line != "") : Children(view).SelectMany(Lines);
        }

        // Awaits on the main thread come back through the phone's queue.
        class MainThread : SynchronizationContext
        {
            readonly Phone phone;

            public MainThread(Phone phone)
            {
                this.phone = phone;
            }

            public override void Post(SendOrPostCallback callback, object state) => phone.Post(() => callback(state));
        }
    }
}
