// Stand-in for Xam.Plugin.Connectivity's Android implementation: the phone's network switch
// (Android.Phone.NetworkOn) and real TCP connection attempts.
using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
    class PhoneConnectivity : IConnectivity
    {
        public PhoneConnectivity()
        {
            Android.Phone.NetworkChanged += on =>
                changed?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = on });
        }

        public bool IsConnected
        {
            get { return Android.Phone.NetworkOn; }
        }

        ConnectivityChangedEventHandler changed;
        Android.Launcher run;

        /// <summary>The handlers of the app run that added them: a new run starts without the handlers
        /// of the one before, as a new process of the app would.</summary>
        public event ConnectivityChangedEventHandler ConnectivityChanged
        {
            add
            {
                if (run != Android.Launcher.Current)
                {
                    run = Android.Launcher.Current;
                    changed = null;
                }
                changed += value;
            }
            remove { changed -= value; }
        }

        public async Task<bool> IsReachable(string host, int msTimeout = 5000)
        {
            if (!IsConnected || string.IsNullOrWhiteSpace(host))
                return false;
            // A URL gives its host and port; a bare name (or name:port) defaults to port 80.
            if (!Uri.TryCreate(host.Contains("://") ? host : "http://" + host, UriKind.Absolute, out var uri))
                return false;
            using (var client = new TcpClient())
            using (var timeout = new CancellationTokenSource(msTimeout))
            {
                try
                {
                    await client.ConnectAsync(uri.Host, uri.Port, timeout.Token);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
