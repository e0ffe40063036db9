using Xamarin.Forms;

namespace Xpuzzle
{
    public class App : Application
    {
        public App()
        {
            // StartPage pushes Home on this navigation.
            MainPage = new NavigationPage(new StartPage());
        }
    }
}
