// Stand-in for Syncfusion's SfButton (Syncfusion.Buttons.XForms), which NuGet does not serve here:
// a Forms Button, which already has every member the XAML sets.
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public class SfButton : Button
    {
    }
}
