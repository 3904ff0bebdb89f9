/*
 * Sends a key and its password to the web's /web-connect.api endpoint as one
 * StoreGPWebpayMechantKey call, with the key bytes Base64-encoded in a JSDict and the stored
 * credentials attached.
 */
using System.Web;
using FentaNex.FileFormat.JavaScript;
using FentaNex.IO;
using FentaNex.Net;
using FentaNex.Sys;

namespace FentaNex.Net.RemoteCall
{
    public class WebConnect
    {
        private const string KEY_DATA = "KeyData";
        private const string KEY_PASSWORD = "KeyPwd";

        private const string STORE_GP_WEBPAY_MECHANT_KEY = "StoreGPWebpayMechantKey";

        public const string API_URL_RELATIVE = "/web-connect.api";

        private string WebURL { get; }

        /// <summary>
        /// Joined on each access; WebURL is set only in the constructor.
        /// </summary>
        private string ApiURL => Path.JoinPaths(WebURL, API_URL_RELATIVE);

        private Credentials Credentials { get; }

        public WebConnect(string strWebURL, Credentials credentials)
        {
            WebURL = strWebURL;
            this.Credentials = credentials;
        }

        public void StoreGPWebpayMechantKey(byte[] arrKeyData, string strKeyPassword)
        {
            // The key bytes travel Base64-encoded next to the plain password string.
            var dict = new JSDict
            {
                { KEY_DATA, arrKeyData.ToBase64String() },
                { KEY_PASSWORD, strKeyPassword }
            };

            var request = Request.CreateOnClient(Credentials, STORE_GP_WEBPAY_MECHANT_KEY, dict);
            request.Send(ApiURL);
        }
    }
}
