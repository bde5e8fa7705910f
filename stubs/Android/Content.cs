// Stand-in for Mono.Android's Android.Content (Context, Intent, package information), Android.Net.Uri,
// Java.IO.File and Android.Telephony: what the app asks of its context, answered from the phone's
// settings (Phone.cs) and the app's assembly.
using System;
using Android.Content.PM;
using Android.Locations;
using Android.Telephony;

namespace Android.Content
{
    public class Context
    {
        public const string LocationService = "location";
        public const string TelephonyService = "phone";

        /// <summary>The app run that this context belongs to.</summary>
        internal Launcher Launcher { get; } = Launcher.Current;

        public Java.IO.File FilesDir => new Java.IO.File(Phone.DataDir);

        public string PackageName => Launcher.App.GetName().Name;

        public PackageManager PackageManager => new PackageManager(Launcher.App.GetName().Version);

        public object GetSystemService(string name)
        {
            switch (name)
            {
                case LocationService: return new LocationManager(Launcher.Main);
                case TelephonyService: return new TelephonyManager();
                default: return null;
            }
        }

        public void StartActivity(Type type) => Launcher.StartActivity(type);

        /// <summary>Only the dialer is installed: ActionDial shows it with the intent's number.</summary>
        public void StartActivity(Intent intent)
        {
            if (intent.Action != Intent.ActionDial)
                throw new NotSupportedException("No activity found to handle " + intent.Action);
            Launcher.Dialed = intent.Data.SchemeSpecificPart;
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    public class Intent
    {
        public const string ActionDial = "android.intent.action.DIAL";

        public Intent(string action, Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; }

        public Net.Uri Data { get; }

        /// <summary>The flags say how the activity starts: there is one task on this phone.</summary>
        public Intent AddFlags(ActivityFlags flags) => this;
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1
    }

    public enum LaunchMode
    {
        SingleTop = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    /// <summary>What GetPackageInfo should add; the app passes 0 (nothing).</summary>
    [Flags]
    public enum PackageInfoFlags
    {
    }

    public class PackageInfo
    {
        internal PackageInfo(int versionCode, string versionName)
        {
            VersionCode = versionCode;
            VersionName = versionName;
        }

        public int VersionCode { get; }

        public string VersionName { get; }
    }

    /// <summary>The installed package is the app: its version is the app assembly's.</summary>
    public class PackageManager
    {
        readonly Version version;

        internal PackageManager(Version version)
        {
            this.version = version;
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
            => new PackageInfo(version.Major, version.Major + "." + version.Minor);
    }
}

namespace Android.Net
{
    public sealed class Uri
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        /// <summary>What follows the scheme: the number of a tel: uri.</summary>
        public string SchemeSpecificPart => text.Substring(text.IndexOf(':') + 1);

        public override string ToString() => text;
    }
}

namespace Android.Telephony
{
    public class TelephonyManager
    {
        internal TelephonyManager()
        {
        }

        public string DeviceId => Phone.DeviceId;
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path)
        {
            AbsolutePath = System.IO.Path.GetFullPath(path);
        }

        public string AbsolutePath { get; }
    }
}
