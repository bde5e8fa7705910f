// Stand-in for the phone's own switches and sensors: what the text screen's commands and the
// settings change (network, camera picture, position, device id, data folder).
using System;
using System.IO;
using System.Threading;

namespace Android
{
    public static class Phone
    {
        static bool networkOn = true;

        /// <summary>The phone's network switch (`offline` / `online`).</summary>
        public static bool NetworkOn
        {
            get { return networkOn; }
            set
            {
                if (networkOn == value) return;
                networkOn = value;
                NetworkChanged?.Invoke(value);
            }
        }

        public static event Action<bool> NetworkChanged;

        /// <summary>The app's data folder: APP_DATA_DIR, else a folder in the user's home.</summary>
        public static string DataDir
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("APP_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".eswis-phone");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>The device id (IMEI): DEVICE_ID, else a fixed default.</summary>
        public static string DeviceId
        {
            get { return Environment.GetEnvironmentVariable("DEVICE_ID") ?? "356938035643809"; }
        }

        /// <summary>The device's position from DEVICE_LOCATION ("lat,long"), or null without one.</summary>
        public static double[] Location
        {
            get
            {
                var s = Environment.GetEnvironmentVariable("DEVICE_LOCATION");
                if (string.IsNullOrWhiteSpace(s)) return null;
                var p = s.Split(',');
                return new[] { double.Parse(p[0], System.Globalization.CultureInfo.InvariantCulture),
                               double.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture) };
            }
        }

        static string nextPicture;
        static long cameraLooked = long.MinValue / 2;

        /// <summary>What the camera sees next: the picture given with `scan`, taken once by the scanner.
        /// Reading it while there is none means the camera is open and looking.</summary>
        public static string NextPicture
        {
            get
            {
                var picture = nextPicture;
                if (picture == null) Interlocked.Exchange(ref cameraLooked, Environment.TickCount64);
                return picture;
            }
            set
            {
                nextPicture = value;
                Interlocked.Exchange(ref cameraLooked, long.MinValue / 2);
            }
        }

        /// <summary>The camera looked for a picture in the last half second and saw none: the app waits for the person.</summary>
        internal static bool CameraWaiting => Environment.TickCount64 - Interlocked.Read(ref cameraLooked) < 500;
    }
}
