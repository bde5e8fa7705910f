// Stand-in for Xam.Plugin.Connectivity's CrossConnectivity: the one IConnectivity of the phone.
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static IConnectivity Current { get; } = new PhoneConnectivity();
    }
}
