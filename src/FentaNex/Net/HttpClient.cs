/*
 * Fetches and posts data over HTTP through HttpWebRequest-based request classes. The static
 * helpers each create a throwaway HttpClient, copy in a timeout or headers, and call an instance
 * method. GetResponse and PostResponse then build an HttpClientRequestGet or
 * HttpClientRequestPost_UrlEncoded, copy the client's Headers and TimeoutSeconds into it, and
 * return an HttpClientResponse. The Get and Post wrappers read that response as bytes or text and
 * dispose it before returning. GetBytesUniversal can also read local files, choosing by the
 * protocol Path.GetProtocolType finds in the string.
 */
namespace FentaNex.Net
{

    public class HttpClient
    {

        /// <summary>
        /// Per-request timeout in seconds, copied into every request this client builds; null
        /// leaves HttpWebRequest at its own default of 100 seconds.
        /// </summary>
        public int? TimeoutSeconds;

        /// <summary>
        /// Returns the content behind a URL or a local path. A string with no recognised protocol
        /// (ProtocolType.Unknown) is read from disk, HTTP and HTTPS are downloaded with no timeout
        /// override, and any other protocol throws NotImplementedException. A null, empty or
        /// whitespace string throws ArgumentException before any of that.
        /// </summary>
        public static byte[] GetBytesUniversal( string strURL )
        {
            if( string.IsNullOrWhiteSpace( strURL ) ) throw new System.ArgumentException( "Hodnota " + nameof( strURL ) + " nemůže být null ani prázdný znak.", nameof( strURL ) );

            switch( FentaNex.IO.Path.GetProtocolType( strURL ) )
            {
                case FentaNex.IO.Path.ProtocolType.Unknown: // local path, absolute or relative
                    return FentaNex.IO.File.ReadAllBytes( strURL );

                case FentaNex.IO.Path.ProtocolType.HTTPS:
                case FentaNex.IO.Path.ProtocolType.HTTP:
                    // The argument is named because a bare null would match both DownloadBytes
                    // overloads, the int? one and the dictionary one, and would not compile.
                    return HttpClient.DownloadBytes( strURL, TimeoutSeconds: null );

                default:
                    throw new System.NotImplementedException();

            }
        }

        public static string UploadBytes_DownloadText( string strURL, byte[] arrBytes, FentaNex.Web.EMimeType mimeType )
        {
            HttpClient httpClient = new HttpClient();
            return httpClient.PostBytes_GetText( strURL, arrBytes, mimeType );
        }

        public static void UploadBytes( string strURL, byte[] arrBytes, FentaNex.Web.EMimeType mimeType, System.Collections.Generic.Dictionary<string, string> dictHeaders )
        {
            HttpClient httpClient = new HttpClient();
            httpClient.AddHeaders( dictHeaders );
            httpClient.PostBytes( strURL, arrBytes, mimeType );
        }

        public static byte[] UploadBytes_DownloadBytes( string strURL, byte[] arrBytes, FentaNex.Web.EMimeType mimeType, System.Collections.Generic.Dictionary<string, string> dictHeaders )
        {
            HttpClient httpClient = new HttpClient();
            httpClient.AddHeaders( dictHeaders );
            return httpClient.PostBytes( strURL, arrBytes, mimeType );
        }

        public static byte[] DownloadBytes( string strURL, int? TimeoutSeconds = null )
        {
            HttpClient client = new HttpClient();
            client.TimeoutSeconds = TimeoutSeconds;
            return client.GetBytes( strURL );
        }

        public static byte[] DownloadBytes( string strURL, System.Collections.Generic.Dictionary<string, string> arrHeaders )
        {
            HttpClient client = new HttpClient();
            client.AddHeaders( arrHeaders );
            return client.GetBytes( strURL );
        }

        public static string DownloadText( string strURL, int? TimeoutSeconds = null )
        {
            HttpClient client = new HttpClient();
            client.TimeoutSeconds = TimeoutSeconds;
            return client.GetText( strURL );
        }

        /// <summary>
        /// Name/value pairs sent with every request, in insertion order. Duplicates are kept and
        /// passed on as they are, so how a repeated name ends up is decided by
        /// HttpClientRequest.CreateRequest.
        /// </summary>
        public System.Collections.Generic.List<(string name, string value)> Headers = new System.Collections.Generic.List<(string name, string value)>();

        public HttpClient()
        {
        }

        /// <summary>
        /// The timeout reaches the GET request twice, through its constructor and through
        /// TimeoutSecond, and both paths convert seconds to milliseconds. The caller owns the
        /// returned response and must dispose it, as GetText and GetBytes do.
        /// </summary>
        public HttpClientResponse GetResponse( string strUrl )
        {
            HttpClientRequestGet request = new HttpClientRequestGet( strUrl, this.TimeoutSeconds );
            request.Headers.AddRange( this.Headers );
            request.TimeoutSecond = this.TimeoutSeconds;

            return request.GetResponse();
        }

        public string GetText( string strUrl )
        {
            using( HttpClientResponse response = this.GetResponse( strUrl ) )
                return response.GetResponseStream_Text();
        }

        public byte[] GetBytes( string strUrl )
        {
            using( HttpClientResponse response = this.GetResponse( strUrl ) )
                return response.GetResponseStream_Bytes();
        }

        /// <summary>
        /// A null encoding posts the bytes with no charset parameter; with an encoding,
        /// HttpClientRequestPost adds its name as the charset. The headers are appended to the
        /// request's own list, which starts empty, so the client's list is not changed.
        /// </summary>
        public HttpClientResponse PostResponse( string strUrl, byte[] arrBytes, System.Text.Encoding? encoding, FentaNex.Web.EMimeType mimeType )
        {

            HttpClientRequestPost_UrlEncoded request = new HttpClientRequestPost_UrlEncoded( strUrl, arrBytes, encoding, mimeType );
            request.Headers.AddRange( this.Headers );
            request.TimeoutSecond = this.TimeoutSeconds;

            return request.GetResponse();
        }

        public byte[] PostBytes( string strUrl, byte[] arrBytes, FentaNex.Web.EMimeType mimeType )
        {
            using( HttpClientResponse response = this.PostResponse( strUrl, arrBytes, null, mimeType ) )
                return response.GetResponseStream_Bytes();

        }

        public string PostBytes_GetText( string strUrl, byte[] arrBytes, FentaNex.Web.EMimeType mimeType )
        {
            using( HttpClientResponse response = this.PostResponse( strUrl, arrBytes, null, mimeType ) )
                return response.GetResponseStream_Text();
        }

        /// <summary>
        /// The same encoding both turns strText into bytes and names the charset sent with them, so
        /// it must not be null.
        /// </summary>
        public string PostText_GetText( string strUrl, string strText, System.Text.Encoding encoding, FentaNex.Web.EMimeType mimeType )
        {
            byte[] arrBytes = encoding.GetBytes( strText );
            using( HttpClientResponse response = this.PostResponse( strUrl, arrBytes, encoding, mimeType ) )
                return response.GetResponseStream_Text();
        }

        public byte[] PostText_GetBytes( string strUrl, string strText, System.Text.Encoding encoding, FentaNex.Web.EMimeType mimeType )
        {
            byte[] arrBytes = encoding.GetBytes( strText );

            using( HttpClientResponse response = this.PostResponse( strUrl, arrBytes, encoding, mimeType ) )
                return response.GetResponseStream_Bytes();
        }

        public void AddHeader( string strName, string strValue )
        {
            this.Headers.Add( (strName, strValue) );
        }

        /// <summary>
        /// A null dictionary is ignored. Entries are appended in the dictionary's enumeration
        /// order, without checking for names that are already present.
        /// </summary>
        public void AddHeaders( System.Collections.Generic.Dictionary<string, string>? dictHeaders )
        {
            if( dictHeaders == null ) return;

            foreach( System.Collections.Generic.KeyValuePair<string, string> kvp in dictHeaders )
                this.Headers.Add( (kvp.Key, kvp.Value) );
        }

    }

}
