/*
 * Starts the Android app: a splash activity shows a layout for one second and then hands over to
 * the main activity. The main activity sets up Xamarin.Forms, the barcode scanner, the device
 * resolver, dialogs and image rendering, then loads the shared App. While it is started it listens
 * for network-based location fixes and writes each one, or a 0/0 fallback, into App.cachedLocation
 * and the location cache. Updates are registered in OnStart and removed in OnStop, so tracking
 * follows the activity's started lifetime. Two small types keep the SQLite blob cache type from
 * being stripped by the linker.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;

using AppShared1;
using Akavache;
using Xamarin.Forms;
using Android.Locations;
using System;
using Android.Content;
using Shared.Classes.Cache;
using Shared.Classes.Connection;
using Shared.Services.Logs;

namespace AppShared1.Droid
{
    /// <summary>
    /// The Xamarin linker recognises an attribute by the name PreserveAttribute, so this marker
    /// keeps the class and its typeof reference from being removed.
    /// </summary>
    [Preserve]
    public static class LinkerPreserve
    {
        static LinkerPreserve()
        {
            // Referencing SQLitePersistentBlobCache through typeof makes it reachable for the
            // linker, so Akavache's SQLite cache survives linking; the constructor throws if the
            // class is ever initialized.
            throw new Exception(typeof(Akavache.Sqlite3.SQLitePersistentBlobCache).FullName);
        }
    }

    /// <summary>
    /// Has no members; only its name matters to the linker.
    /// </summary>
    public class PreserveAttribute : System.Attribute
    {
        public PreserveAttribute()
        {
        }

    }

    [Activity(Label = "eSWIS Mobile"
                , MainLauncher = true
                , NoHistory = true
                , Theme = "@android:style/Theme.NoTitleBar"
                , ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashActivity : Activity
    {
        /// <summary>
        /// Fires once after the delay, because its Elapsed handler stops it.
        /// </summary>
        System.Timers.Timer timer;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SplashScreen);           
            timer = new System.Timers.Timer();
            // Interval is in milliseconds, so the splash stays up for 1000 ms.
            timer.Interval = 1000; //Play for 1 seconds
            timer.Elapsed += (sender, e) => t_Elapsed(sender, e);
            timer.Start();
        }
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread; without Stop it would fire
        /// again every second and start MainActivity repeatedly.
        /// </summary>
        void t_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timer.Stop();
            StartActivity(typeof(MainActivity));
            // Finish together with NoHistory keeps the splash out of the back stack, so Back from
            // MainActivity does not return to it.
            Finish();
        }
    }

    [Activity(Label = "eSWIS Mobile"
            , Icon = "@drawable/ic_eswis_new"
            , LaunchMode = LaunchMode.SingleTop
            ,ScreenOrientation=ScreenOrientation.Portrait
            , MainLauncher = false
            , ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity, ILocationListener
    {
        ZXing.Mobile.MobileBarcodeScanner scanner;
        LocationManager locMgr;
        /// <summary>
        /// Coordinates are kept as invariant-culture strings, or "0" when no fix is available.
        /// </summary>
        string latitude;
        string longitude;

        protected override void OnCreate(Bundle bundle)
        {
            // Toolbar and tab layouts must be set before base.OnCreate so the Forms AppCompat base
            // picks them up.
            Xamarin.Forms.Platform.Android.FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;
            Xamarin.Forms.Platform.Android.FormsAppCompatActivity.TabLayoutResource = Resource.Layout.Tabbar;

            base.OnCreate(bundle);


            // Akavache uses the application name to place its cache storage, so it is set before
            // App or any cache call runs.
            BlobCache.ApplicationName = "com.elritra.app";

            Xamarin.Forms.Forms.SetTitleBarVisibility(AndroidTitleBarVisibility.Never);
            Xamarin.Forms.Forms.Init(this, bundle);

            // API level 21 and above keep the status bar visible; older versions run full screen.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                Window.AddFlags(WindowManagerFlags.ForceNotFullscreen);
                Window.ClearFlags(WindowManagerFlags.Fullscreen);
            }
            else
            {
                Window.AddFlags(WindowManagerFlags.Fullscreen);
                Window.ClearFlags(WindowManagerFlags.ForceNotFullscreen);
            }

            ZXing.Mobile.MobileBarcodeScanner.Initialize(Application);

            scanner = new ZXing.Mobile.MobileBarcodeScanner();

            // Registers the XLabs device resolver before App is loaded, so shared code resolving
            // IDevice finds the Android implementation.
            SetIoc();

            Xamarin.Insights.Initialize("YOUR_INSIGHTS_API_KEY", this, false);

            Acr.UserDialogs.UserDialogs.Init(this);

            ImageCircle.Forms.Plugin.Droid.ImageCircleRenderer.Init();

            // Runs last, after every platform service above is ready.
            LoadApplication(new App());
        }

        /// <summary>
        /// Any failure while building the container is caught and ignored, and startup continues
        /// without the resolver.
        /// </summary>
        private void SetIoc()
        {
            try
            {
                var resolverContainer = new XLabs.Ioc.SimpleContainer();

                resolverContainer.Register<XLabs.Platform.Device.IDevice>(t => XLabs.Platform.Device.AndroidDevice.CurrentDevice);

                XLabs.Ioc.Resolver.SetResolver(resolverContainer.GetResolver());
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// Being async void, the awaits finish after OnStart returns, and any exception is passed
        /// to Insights.Send instead of being thrown.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                base.OnStart();

                locMgr = this.GetSystemService(Context.LocationService) as LocationManager;

                if (locMgr.AllProviders.Contains(LocationManager.NetworkProvider)
                    && locMgr.IsProviderEnabled(LocationManager.NetworkProvider))
                {
                    // Asks for fixes at most every 900000 ms (15 minutes) and only after moving at
                    // least 50 metres; each fix arrives in OnLocationChanged.
                    locMgr.RequestLocationUpdates(LocationManager.NetworkProvider, 900000, 50, this);
                }
                else
                {
                    // Without an enabled network provider, 0/0 is stored so later readers of
                    // App.cachedLocation still get a value.
                    latitude = "0";
                    longitude = "0";
                    App.cachedLocation = cxCache.Locations.container(latitude, longitude);
                    await cxCache.Locations.Store(App.cachedLocation);
                }
            }
            catch (Exception e)
            {
                Insights.Send("OnStart", e);
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            // The null-conditional call covers OnStop running when OnStart failed before locMgr
            // was assigned.
            locMgr?.RemoveUpdates(this);
        }

        async public void OnLocationChanged(Location location)
        {
            try
            {
                if (location != null)
                {
                    
                    // InvariantCulture keeps '.' as the decimal separator, e.g. 1.3521 stays
                    // "1.3521" on a device set to a comma locale.
                    latitude = location.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    longitude = location.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    latitude = "0";
                    longitude = "0";
                }

                App.cachedLocation = cxCache.Locations.container(latitude, longitude);
                await cxCache.Locations.Store(App.cachedLocation);

            }
            catch (Exception e)
            {
                Insights.Send("OnLocationChanged", e);
            }
        }

        /// <summary>
        /// Provider changes are ignored here; the next OnStart decides again between live updates
        /// and the 0/0 fallback.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {

        }
    }
}
