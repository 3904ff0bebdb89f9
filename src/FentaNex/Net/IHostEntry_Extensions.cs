/*
 * Checks whether a host entry's AddressList holds an IP, comparing with IPAddress.Equals; the
 * string overload parses first and throws FormatException for text that is not an IP address.
 */
using System.Linq;

namespace FentaNex.Net
{

    public static class IHostEntry_Extensions
    {

        public static bool Contains( this System.Net.IPHostEntry entry, string strIP )
        {
            return entry.Contains( System.Net.IPAddress.Parse( strIP ) );
        }

        public static bool Contains( this System.Net.IPHostEntry entry, System.Net.IPAddress ipAddress )
        {
            return entry.AddressList.Any( a => a.Equals( ipAddress ) );
        }

    }

}
