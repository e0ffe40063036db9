// Stand-in for Syncfusion's SfCarousel (Syncfusion.SfCarousel.XForms), which NuGet does not serve here:
// one view per ItemsSource item made from ItemTemplate, tapped to select it, SelectedIndex kept in step
// both ways and SelectionChanged raised when the selection changes.
using System;
using System.Collections;
using Stubs;
using Xamarin.Forms;

namespace Syncfusion.SfCarousel.XForms
{
    public class SfCarousel : ContentView
    {
        readonly Strip strip = new Strip();

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public SfCarousel()
        {
            Content = strip;
            strip.Changed += () => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        public DataTemplate ItemTemplate { get; set; }

        public IEnumerable ItemsSource
        {
            get => strip.Items;
            set => strip.Fill(value, item =>
            {
                var view = (View)ItemTemplate.CreateContent();
                view.BindingContext = item;
                return view;
            });
        }

        public int SelectedIndex
        {
            get => strip.Index;
            set => strip.Index = value;
        }

        public double ItemWidth { get; set; }

        public double ItemHeight { get; set; }

        public double Offset { get; set; }

        public double RotationAngle { get; set; }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
    }
}
