/*
 * Carries out IGadget on Android: it ends the app's own process, or opens the dialer with a number
 * filled in.
 */
using Android.App;
using Android.Content;
using AppShared1.Droid;
using Shared.Classes.Dependencies.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(Gadget_Android))]
namespace AppShared1.Droid
{
    public class Gadget_Android : IGadget
    {
        public void Close_App()
        {
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }

        public void DialPhone(string number)
        {
            var intent = new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + number));
            // NewTask is needed because the activity starts from the application context rather
            // than from an activity.
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
        }
    }
}
