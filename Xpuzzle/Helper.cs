using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xpuzzle
{
    public static class Helper
    {
        public static Task SendFeedbackEmail()
        {
            // Opened as a link, as the Rate button opens the store, so the phone's mail app takes it.
            Device.OpenUri(new Uri("mailto:?subject=Xpuzzle%20feedback"));
            return Task.CompletedTask;
        }
    }
}
