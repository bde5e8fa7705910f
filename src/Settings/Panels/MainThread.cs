/*
 * Runs panel work on the main thread: directly when already there (or when Xamarin.Forms has not
 * been initialised, so there is no other thread to go to), otherwise through Device.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace Shared.Settings.Panels
{
    internal static class MainThread
    {
        static bool InvokeRequired
        {
            get
            {
                try { return Device.IsInvokeRequired; }
                catch (InvalidOperationException) { return false; }
            }
        }

        public static void Run(Action work)
        {
            if (InvokeRequired)
                Device.BeginInvokeOnMainThread(work);
            else
                work();
        }

        public static Task<T> Run<T>(Func<Task<T>> work)
        {
            return InvokeRequired ? Device.InvokeOnMainThreadAsync(work) : work();
        }
    }
}
