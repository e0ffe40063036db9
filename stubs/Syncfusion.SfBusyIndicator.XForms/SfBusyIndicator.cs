// Stand-in for Syncfusion's SfBusyIndicator (Syncfusion.SfBusyIndicator.XForms), which NuGet does not
// serve here: it shows its Title as text in place of the animation.
using Xamarin.Forms;

namespace Syncfusion.SfBusyIndicator.XForms
{
    public enum AnimationTypes
    {
        Ball
    }

    public class SfBusyIndicator : ContentView
    {
        readonly Label title = new Label();

        public SfBusyIndicator()
        {
            Content = title;
        }

        public string Title
        {
            get => title.Text;
            set => title.Text = value;
        }

        public Color TextColor
        {
            get => title.TextColor;
            set => title.TextColor = value;
        }

        public AnimationTypes AnimationType { get; set; }

        public double ViewBoxHeight { get; set; }

        public double ViewBoxWidth { get; set; }
    }
}
