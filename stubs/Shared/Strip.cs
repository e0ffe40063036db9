// Stand-in part shared by the Syncfusion segmented control and carousel stand-ins (no Syncfusion code):
// a row of Forms RadioButtons, one per item, of which one at a time is checked.
using System;
using System.Collections;
using Xamarin.Forms;

namespace Stubs
{
    class Strip : StackLayout
    {
        int index = -1;

        public event Action Changed;

        public IEnumerable Items { get; private set; }

        public Strip()
        {
            Orientation = StackOrientation.Horizontal;
        }

        public int Index
        {
            get => index;
            set
            {
                bool changed = value != index;
                index = value;
                for (int i = 0; i < Children.Count; i++)
                    ((RadioButton)Children[i]).IsChecked = i == value;
                if (changed)
                    Changed?.Invoke();
            }
        }

        public void Fill(IEnumerable items, Func<object, object> content)
        {
            Items = items;
            Children.Clear();
            foreach (var item in items)
            {
                var button = new RadioButton { Content = content(item) };
                button.CheckedChanged += (sender, e) => { if (e.Value) Index = Children.IndexOf(button); };
                Children.Add(button);
            }
            // The XAML's SelectedIndex may have come before the items.
            Index = index;
        }
    }
}
