using System.Linq;

namespace FentaNex.Net
{

    public static class IPAdress_Extensions
    {

        public static System.Net.IPAddress[] GetFrom( string strArrIP, char cDelim = ';' )
        {
            string[] s = strArrIP.Split( cDelim ).Select( a => a.Trim() ).Where( a => !string.IsNullOrEmpty( a ) ).ToArray();

            return s.Select( a => System.Net.IPAddress.Parse( a ) ).ToArray();
        }

    }

}
