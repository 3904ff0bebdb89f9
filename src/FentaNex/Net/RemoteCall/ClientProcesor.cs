/*
 * Client side of the web-connect API. Each method Base64-encodes the key bytes, puts them into a
 * JSDict with the password, wraps that in a request with the stored credentials and a function
 * name, and sends it to WebURL joined with /web-connect.api. The key names and function names are
 * internal so ServerProcesor can decode with the same KEY_ names; its switch repeats the function
 * names as literals.
 */
using FentaNex.FileFormat.JavaScript;
using FentaNex.IO;
using FentaNex.Net;
using FentaNex.Sys;

namespace FentaNex.Net.RemoteCall
{
    public class ClientProcesor : IWebConnect
    {
        internal const string KEY_DATA = "KeyData";
        internal const string KEY_PASSWORD = "KeyPwd";

        /// <summary>
        /// These values must stay equal to the case labels in ServerProcesor.ProcessRequest, which
        /// compares them as string literals.
        /// </summary>
        internal const string FUNC_STORE_GP_WEBPAY_MECHANT_TEST_KEY = "StoreGPWebpayMechantTestKey";
        internal const string FUNC_STORE_GP_WEBPAY_MECHANT_PRODUCTION_KEY = "StoreGPWebpayMechantProductionKey";

        internal const string API_URL_RELATIVE = "/web-connect.api";

        private Credentials Credentials { get; }

        private string WebURL { get; }

        /// <summary>
        /// The URL is rebuilt on each access from WebURL, which is set only in the constructor.
        /// </summary>
        private string ApiURL => Path.JoinPaths(WebURL, API_URL_RELATIVE);

        public ClientProcesor(string strWebURL, Credentials credentials)
        {
            WebURL = strWebURL;
            this.Credentials = credentials;
        }

        public void StoreGPWebpayMechantTestKey(byte[] arrKeyData, string strKeyPassword)
        {
            var dict = new JSDict
            {
                { KEY_DATA, arrKeyData.ToBase64String() },
                { KEY_PASSWORD, strKeyPassword }
            };

            var request = Request.CreateOnClient(Credentials, FUNC_STORE_GP_WEBPAY_MECHANT_TEST_KEY, dict);
            request.Send(ApiURL);
        }

        public void StoreGPWebpayMechantProductionKey(byte[] arrKeyData, string strKeyPassword)
        {
            var dict = new JSDict
            {
                { KEY_DATA, arrKeyData.ToBase64String() },
                { KEY_PASSWORD, strKeyPassword }
            };

            // Same payload as the test-key method; only the function name differs, and that name
            // selects the server-side handler.
            var request = Request.CreateOnClient(Credentials, FUNC_STORE_GP_WEBPAY_MECHANT_PRODUCTION_KEY, dict);
            request.Send(ApiURL);
        }
    }
}
