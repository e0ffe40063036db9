/*
 * Hidden panel that Show reveals with a label holding the move count; its OK button pops the
 * current page off the navigation stack.
 */
using System;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Lottie.Forms;

namespace Xpuzzle.Controls
{
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class CtlWin : ContentView
    {
        public CtlWin()
        {
            InitializeComponent();
            // Starts hidden so that it appears only once Show is called.
            IsVisible = false;
        }

        async void btnMessageOK_Clicked(System.Object sender, System.EventArgs e)
        {
            await Navigation.PopAsync();
        }

        public void Show(int moveCount)
        {
            // For example, a count of 42 reads "Total move : 42".
            lblCount.Text = string.Format("Total move : {0}", moveCount);
            IsVisible = true;
        }
        
    }
}
