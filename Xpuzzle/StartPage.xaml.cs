/*
 * Sets up the start screen of a sliding tile puzzle: a carousel of six thumbnail images, plus
 * buttons to rate, send feedback and play. Play reads the selected grid option and carousel image
 * and stops with an alert until both are chosen. It then maps the grid option to a column count
 * and pushes a Home page built from that count and the image index, with an overlay shown while
 * the push runs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.SfCarousel.XForms;

namespace Xpuzzle
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartPage : ContentPage
    {
        /// <summary>
        /// Serves as the carousel's ItemsSource, so its order fixes the image index that Play
        /// passes on: thumb1.png is index 0.
        /// </summary>
        List<CarouselModel> imageCollection = new List<CarouselModel>();

        public StartPage()
        {
            InitializeComponent();

            Title = "Sliding Tile";

            // Six entries, so a valid carousel selection runs from 0 to 5.
            imageCollection.Add(new CarouselModel("thumb1.png"));
            imageCollection.Add(new CarouselModel("thumb2.png"));
            imageCollection.Add(new CarouselModel("thumb3.png"));
            imageCollection.Add(new CarouselModel("thumb4.png"));
            imageCollection.Add(new CarouselModel("thumb5.png"));
            imageCollection.Add(new CarouselModel("thumb6.png"));

            ctlCarousel.ItemsSource = imageCollection;

            // Android and iOS both get 250 by 250 items; other platforms keep the carousel's own
            // item size.
            if (Device.RuntimePlatform == Device.Android)
            {
                ctlCarousel.ItemWidth = 250;
                ctlCarousel.ItemHeight = 250;
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                ctlCarousel.ItemWidth = 250;
                ctlCarousel.ItemHeight = 250;
            }
        }

        private void CtlCarousel_SelectionChanged(object sender, Syncfusion.SfCarousel.XForms.SelectionChangedEventArgs e)
        {

        }

        private void ButtonRate_Clicked(object sender, EventArgs e)
        {
            try
            {
                // A store page is opened only on Android; on other platforms the tap does nothing.
                if (Device.RuntimePlatform == Device.Android)
                {
                    Device.OpenUri(new Uri("https://play.google.com/store/apps/details?id=com.example.Xpuzzle"));
                }

            }
            catch (Exception)
            {
                return;
            }
        }

        private async void ButtonFeedback_Clicked(object sender, EventArgs e)
        {
            await Helper.SendFeedbackEmail();
        }

        async void ButtonPlay_Clicked(System.Object sender, System.EventArgs e)
        {
            // SelectedIndex is negative while nothing is picked, and the checks below reject that
            // before any navigation.
            int tileGrid = btnGridSize.SelectedIndex;
            int imageid = ctlCarousel.SelectedIndex;

            if (tileGrid < 0)
            {
                await DisplayAlert("Error", "Please select grid like 4x4 or other", "OK");
                return;
            }

            if (imageid < 0)
            {
                await DisplayAlert("Error", "Please select Image.", "OK");
                return;
            }

            // show overlay.
            overlay.IsVisible = true;

            int gridcolumn = 0;
            // Picker index 0, 1 or 2 gives 4, 5 or 6 columns, so index 1 gives a 5 column grid;
            // any other index leaves gridcolumn at 0.
            switch (tileGrid)
            {
                case 0:
                    gridcolumn = 4;
                    break;

                case 1:
                    gridcolumn = 5;
                    break;

                case 2:
                    gridcolumn = 6;
                    break;
            }

            // navigate to  page.
            var home = new Home(gridcolumn, imageid);
            await Task.Delay(100);

            await Navigation.PushAsync(home);
            // Runs only after PushAsync completes, so the overlay is already hidden when the user
            // returns to this page.
            overlay.IsVisible = false;
        }
    }

    /// <summary>
    /// Holds one image file name, exposed through Image for the carousel to bind to.
    /// </summary>
    class CarouselModel
    {
        public CarouselModel(string imagestr)
        {
            Image = imagestr;
        }

        private string _image;
        public string Image
        {
            get { return _image; }
            set { _image = value; }
        }
    }
}
