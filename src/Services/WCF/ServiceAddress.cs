using System;

namespace Shared.Services.WCF
{
    /// <summary>Where the SOAP services are: the environment variable APP_SERVICE_URL
    /// (e.g. http://127.0.0.1:5123), when set, replaces the scheme, host and port of a service address.</summary>
    public static class ServiceAddress
    {
        public static string Of(string address)
        {
            string setting = Environment.GetEnvironmentVariable("APP_SERVICE_URL");
            if (string.IsNullOrWhiteSpace(setting))
                return address;

            Uri server = new Uri(setting.Trim());
            UriBuilder builder = new UriBuilder(address) { Scheme = server.Scheme, Host = server.Host, Port = server.Port };
            return builder.Uri.AbsoluteUri;
        }
    }
}
