// Stand-in for Syncfusion's SfSegmentedControl (Syncfusion.Buttons.XForms), which NuGet does not serve here:
// one segment per ItemsSource entry, one selected at a time, SelectedIndex kept in step both ways.
using System.Collections;
using Stubs;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public class SfSegmentedControl : ContentView
    {
        readonly Strip strip = new Strip();

        public SfSegmentedControl()
        {
            Content = strip;
        }

        public IEnumerable ItemsSource
        {
            get => strip.Items;
            set => strip.Fill(value, item => item);
        }

        public int SelectedIndex
        {
            get => strip.Index;
            set => strip.Index = value;
        }

        public Color SelectionTextColor { get; set; }

        public int VisibleSegmentsCount { get; set; }

        public Color Color { get; set; }

        public Color BorderColor { get; set; }

        public Color FontColor { get; set; }
    }
}
