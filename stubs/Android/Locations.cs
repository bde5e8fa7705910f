// Stand-in for Mono.Android's Android.Locations: the network provider exists, is enabled and gives
// the position only when DEVICE_LOCATION (Phone.Location) is set.
using System.Collections.Generic;
using Android.OS;

namespace Android.Locations
{
    public enum Availability
    {
        OutOfService,
        TemporarilyUnavailable,
        Available
    }

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    public class Location
    {
        internal Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    public class LocationManager
    {
        public const string NetworkProvider = "network";

        readonly MainThread main;
        readonly HashSet<ILocationListener> listeners = new HashSet<ILocationListener>();

        internal LocationManager(MainThread main)
        {
            this.main = main;
        }

        public IList<string> AllProviders
            => Phone.Location == null ? new[] { "passive" } : new[] { "passive", NetworkProvider };

        public bool IsProviderEnabled(string provider) => AllProviders.Contains(provider);

        /// <summary>The phone does not move: the listener gets its position once, on the main thread,
        /// unless its updates were removed before.</summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            var position = Phone.Location;
            listeners.Add(listener);
            if (position != null && provider == NetworkProvider)
                main.Post(() =>
                {
                    if (listeners.Contains(listener))
                        listener.OnLocationChanged(new Location(position[0], position[1]));
                });
        }

        public void RemoveUpdates(ILocationListener listener) => listeners.Remove(listener);
    }
}
