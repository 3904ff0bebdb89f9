/*
 * Sets process-wide HTTPS behaviour for HttpWebRequest through ServicePointManager: a certificate
 * callback and, on some .NET versions, the TLS protocol. Init is called before requests are
 * created, and it runs its setup once unless it is called with true.
 */
using FentaNex.Sys;
namespace FentaNex.Net
{

    public static class ServerCertificateValidation
    {

        public static bool WriteLogToConsole { get; set; } = true;

        static bool bInitialized = false;

        private const int TLS12 = 0x00000c00; // 3072

        public static void Init( bool bDoNotUseDefault )
        {
            // bInitialized is set only by a call with false, so after a call with true the next
            // call runs this block again.
            if( !bInitialized )
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback( Callback );

                decimal dVersion = FentaNex.Sys.DotNET.InstalledVersion();

                if( dVersion >= 4.5m )
                {
                    // From 4.5 up to below 4.7, the protocol set is replaced by TLS 1.2 alone;
                    // below 4.5 it is left as it is.
                    if( dVersion < 4.7m )
                    {
                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    }
                    else
                    {
                        // od .NET 4.7 je v systému výchozí nastavení Tls, Tls11a Tls12, nenastavujeme
                        if( bDoNotUseDefault ) System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    }
                }

                if( !bDoNotUseDefault ) bInitialized = true;
            }
        }

        /// <summary>
        /// Accepts a certificate only when sslPolicyErrors is None. Any error, whether alone or
        /// combined with others, leads to false.
        /// </summary>
        private static bool Callback( object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors )
        {
            if( WriteLogToConsole ) System.Diagnostics.Debug.WriteLine( "SSL: Name=\"" + certificate.Subject + "\", Error: " + sslPolicyErrors.ToStringSafe() + " )" );

            switch( sslPolicyErrors )
            {
                case System.Net.Security.SslPolicyErrors.RemoteCertificateNotAvailable: return false;
                case System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch: return false; // validacni chyba neexpirovanneho certifikatu
                case System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors: return false;
                case System.Net.Security.SslPolicyErrors.None: return true;
                default: return false;
            }
        }

    }

}
