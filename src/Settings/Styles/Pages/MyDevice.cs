/*
 * The phone's screen as the pages lay themselves out against it: ScreenWidth is the width in
 * device-independent units (a typical phone's 360 until Xamarin.Forms knows the screen).
 */
using System;

using Xamarin.Forms;

namespace Shared.Settings.Styles.Pages
{
    public static class MyDevice
    {
        const double DefaultWidth = 360;

        public static double ScreenWidth
        {
            get
            {
                try
                {
                    var info = Device.Info;
                    double width = info.ScaledScreenSize.Width;
                    if (width <= 0 && info.ScalingFactor > 0)
                        width = info.PixelScreenSize.Width / info.ScalingFactor;
                    return width > 0 ? width : DefaultWidth;
                }
                catch (InvalidOperationException)
                {
                    return DefaultWidth;
                }
            }
        }
    }
}
