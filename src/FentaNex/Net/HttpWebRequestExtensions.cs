/*
 * Sends HttpWebRequest calls and reads their replies. SetRequestXML and SetRequestStringEx encode
 * text to bytes and hand it to SetRequestDataEx, which turns the request into a POST, sets its
 * content type and length, and writes the body. The body must be written before the response is
 * requested. GetResponseURI makes its own request and returns the address that actually answered,
 * or null on any exception.
 */
namespace FentaNex.Net
{

    public static class HttpWebRequestExtensions
    {

        public static System.Net.HttpWebResponse GetHttpWebResponse( this System.Net.HttpWebRequest request )
        {
            return (System.Net.HttpWebResponse)( request.GetResponse() );
        }

        public static string? GetResponseURI( string strURL )
        {
            try
            {
                System.Net.HttpWebRequest oHwr = (System.Net.HttpWebRequest)( System.Net.WebRequest.Create( strURL ) );
                using( System.Net.WebResponse oResponse = oHwr.GetResponse() )
                    return oResponse.ResponseUri.AbsoluteUri;
            }
            catch( System.Exception )
            {
                return null;
            }
        }

        public static string GetResponseString( this System.Net.HttpWebRequest request )
        {
            using( System.Net.WebResponse response = request.GetResponse() )
                return response.GetResponseString();
        }

        public static void SetRequestDataEx( this System.Net.HttpWebRequest request, byte[] arrData, string strContentType )
        {
            // sets headers
            request.Method = "POST";
            request.ContentType = strContentType;
            // This is set before GetRequestStream, and the bytes written below must match this
            // count.
            request.ContentLength = arrData.Length;
            // sets data
            using( System.IO.Stream newStream = request.GetRequestStream() )
            {
                newStream.Write( arrData, 0, arrData.Length );
                newStream.Close();
            }
        }

        public static void SetRequestStringEx( this System.Net.HttpWebRequest request, string strData, System.Text.Encoding enc, string strContentType )
        {
            // ContentLength comes from the encoded byte count, not the string length; for example,
            // "č" in UTF-8 takes 2 bytes.
            byte[] arrData = enc.GetBytes( strData );
            request.SetRequestDataEx( arrData, strContentType );
        }

        public static void SetRequestXML( this System.Net.HttpWebRequest request, string strData, System.Text.Encoding enc )
        {
            request.SetRequestStringEx( strData, enc, "text/xml" );
        }

    }

}
