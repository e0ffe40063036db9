/*
 * View whose content comes entirely from its compiled XAML; the constructor only loads that
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Xpuzzle.Controls
{
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class PopupProgressBarCtl : ContentView 
    {
        public PopupProgressBarCtl()
        {
            InitializeComponent();
        }
    }
}
