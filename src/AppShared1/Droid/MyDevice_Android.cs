/*
 * Supplies device and app facts on Android through IMyDevice, registered so that
 * DependencyService.Get<IMyDevice>() returns it. It reports the maker and model, the device id,
 * the platform name, the package version code and name, and the OS codename, API level and
 * release.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Telephony;
using AppShared1.Droid;
using Shared.Classes.Dependencies.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(MyDevice_Android))]
namespace AppShared1.Droid
{
    public class MyDevice_Android : IMyDevice
    {
        public string PhoneModel()
        {
            return Build.Manufacturer + " " + Build.Model;
        }

        public string IMEI()
        {
            var telephony = (TelephonyManager)Application.Context.GetSystemService(Context.TelephonyService);
            // Logs.Save stores this value as each activity log's device id.
            return telephony.DeviceId;
        }

        public string Platform()
        {
            return "Android";
        }

        public string AppVersionCode()
        {
            return Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName, 0).VersionCode.ToString();
        }

        public string AppVersionName()
        {
            return Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName, 0).VersionName;
        }

        public string Codename()
        {
            return Build.VERSION.Codename;
        }

        public string APIlevel()
        {
            // SdkInt is an enum, so the cast to int gives the API number (for example 29) rather
            // than the enum member's name.
            return ((int)Build.VERSION.SdkInt).ToString();
        }

        public string Version()
        {
            return Build.VERSION.Release;
        }
    }
}
