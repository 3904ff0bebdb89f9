using System.Net;
using FentaNex.Net;

namespace ME.Internet
{
    /// <summary>
    /// Loads a file from the internet (images pasted into the edited page, Editor/Clipboard).
    /// </summary>
    public static class HttpClient
    {
        public static WebResponse GetResponse(string strURL)
        {
            return WebRequest.Create(strURL).GetResponse();
        }

        /// <summary>
        /// As GetResponse, but an answer with an error status (404, 500 ...) is returned too
        /// instead of throwing.
        /// </summary>
        public static WebResponse GetResponseEx(string strURL)
        {
            try
            {
                return GetResponse(strURL);
            }
            catch (WebException ex) when (ex.Response != null)
            {
                return ex.Response;
            }
        }

        public static byte[] GetByteData(string strURL)
        {
            using (WebResponse response = GetResponse(strURL))
            {
                return response.GetResponseData();
            }
        }
    }
}
