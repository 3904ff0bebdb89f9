/*
 * Downloads a URL with a plain HttpWebRequest that has no headers, timeout or certificate setup,
 * and wraps the reply so its body is read once and reused. DownloadString decodes that body with
 * the charset named in the response's Content-Type, or with UTF-8 if none is found.
 */
namespace FentaNex.Net
{

    public class HttpLoaderResponse
    {

        private System.Net.HttpWebResponse Response { get; }

        private byte[]? ResponseDataBytes { get; set; } = null;

        public HttpLoaderResponse( System.Net.HttpWebResponse response )
        {
            this.Response = response;
        }

        public byte[] GetResponseDataBytes()
        {
            // The body is read from the stream only on the first call and then cached. A null
            // result is stored as an empty array, so later calls do not read again.
            if( this.ResponseDataBytes == null )
            {
                this.ResponseDataBytes = this.Response.GetResponseData();
                if( this.ResponseDataBytes == null ) this.ResponseDataBytes = new byte[ 0 ];
            }

            return this.ResponseDataBytes;
        }

        public string GetResponseDataString()
        {
            System.Text.Encoding enc = this.Response.GetEncoding();
            return enc.GetString( this.GetResponseDataBytes() );
        }

    }


    public class HttpLoader
    {

        public static HttpLoaderResponse Download( string strURL )
        {
            System.Net.HttpWebRequest hwRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create( strURL );
            System.Net.HttpWebResponse hwResponse = (System.Net.HttpWebResponse)hwRequest.GetResponse();

            return new HttpLoaderResponse( hwResponse );
        }

        public static string DownloadString( string strURL )
        {
            HttpLoaderResponse oResponse = HttpLoader.Download( strURL );
            return oResponse.GetResponseDataString();
        }

    }

}
