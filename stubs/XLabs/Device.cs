// Stand-in for XLabs.Platform.Device: the phone's identity (IDevice) and the Android device.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace XLabs.Platform.Device
{
    public interface IDevice
    {
        string Id { get; }
        string Name { get; }
        string Manufacturer { get; }
        string FirmwareVersion { get; }
    }

    public class AndroidDevice : IDevice
    {
        static AndroidDevice current;

        AndroidDevice()
        {
        }

        public static IDevice CurrentDevice
        {
            get { return current ?? (current = new AndroidDevice()); }
        }

        /// <summary>The device id (IMEI) of the phone.</summary>
        public string Id
        {
            get { return Android.Phone.DeviceId; }
        }

        /// <summary>The model: this machine's name.</summary>
        public string Name
        {
            get { return Environment.MachineName; }
        }

        /// <summary>The maker: this machine's vendor as the firmware tables give it, else "unknown".</summary>
        public string Manufacturer
        {
            get
            {
                try
                {
                    return File.ReadAllText("/sys/class/dmi/id/sys_vendor").Trim();
                }
                catch (Exception)
                {
                    return "unknown";
                }
            }
        }

        /// <summary>The system's release: this machine's operating system.</summary>
        public string FirmwareVersion
        {
            get { return RuntimeInformation.OSDescription; }
        }
    }
}
