// Stand-in for Xam.Plugin.Connectivity's abstractions: IConnectivity and its change event.
using System;
using System.Threading.Tasks;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }

        event ConnectivityChangedEventHandler ConnectivityChanged;

        /// <summary>Whether a TCP connection to the host (a name, name:port or URL) opens within the timeout.</summary>
        Task<bool> IsReachable(string host, int msTimeout = 5000);
    }

    public delegate void ConnectivityChangedEventHandler(object sender, ConnectivityChangedEventArgs e);

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }
}
