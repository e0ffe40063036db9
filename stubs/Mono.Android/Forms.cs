// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init installs the
// phone's platform services, and LoadApplication shows the application on the phone.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        /// <summary>
        /// Only records the application on the phone; unlike Xamarin.Forms, no renderers or native
        /// views are created, and Phone draws the page as text.
        /// </summary>
        protected void LoadApplication(Application application) => Phone.Current.Application = application;
    }
}

namespace Xamarin.Forms
{
    public static class Forms
    {
        static readonly object alerts = new object();

        public static void Init(global::Android.App.Activity activity, global::Android.OS.Bundle bundle)
        {
            var phone = Phone.Current;
            Device.PlatformServices = new PlatformServices(phone);
            Device.Info = new PhoneInfo();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            MessagingCenter.Unsubscribe<Page, AlertArguments>(alerts, Page.AlertSignalName);
            // Alerts are printed by the phone, where Forms on Android would show a native dialog.
            MessagingCenter.Subscribe<Page, AlertArguments>(alerts, Page.AlertSignalName, (page, alert) => phone.Show(alert));
        }
    }

    class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    class PhoneInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }

    class PlatformServices : IPlatformServices
    {
        readonly Phone phone;

        public PlatformServices(Phone phone)
        {
            this.phone = phone;
        }

        public bool IsInvokeRequired => false;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => phone.Post(action);

        public void StartTimer(TimeSpan interval, Func<bool> callback) =>
            Task.Delay(interval).ContinueWith(_ => phone.Post(() => { if (callback()) StartTimer(interval, callback); }));

        public void OpenUriAction(Uri uri) => phone.Open(uri);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        /// <summary>
        /// Every NamedSize gives 14 here, where Forms on Android gives a different size for each
        /// name.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

        public Color GetNamedColor(string name) => Color.Default;

        // The phone draws text, so nothing here has a native size, a ticker, storage or a network.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        public Ticker CreateTicker() => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void QuitApplication()
        {
        }
    }
}
