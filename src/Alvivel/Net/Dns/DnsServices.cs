using System;
using System.Net;

namespace Alvivel.Net.Dns
{
    public static class DnsServices
    {
        public static string GetHostnameFromIP(string ipString)
        {
            // Parse throws on null or malformed text rather than returning a fallback name.
            IPAddress ipAddr = IPAddress.Parse(ipString);
            return GetHostnameFromIP(ipAddr);
        }
        public static string GetHostnameFromIP(IPAddress ipAddress)
        {
            if (ipAddress == null)
                throw new ArgumentNullException("ipAddress");
            // The global:: prefix is needed because this namespace ends in Dns, so a bare Dns
            // would bind to Alvivel.Net.Dns instead of System.Net.Dns.
            IPHostEntry ipHost = global::System.Net.Dns.GetHostEntry(ipAddress);
            if (ipHost == null)
                return ipAddress.ToString();
            return ipHost.HostName;
        }
    }
}
