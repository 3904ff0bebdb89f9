/*
 * Reads a WebResponse's body as bytes or as text. GetResponseString chains GetEncoding and
 * GetResponseData, decoding with the charset from the Content-Type header, and the response stream
 * is disposed after it is read.
 */
using System.Linq;
using FentaNex.IO;
using FentaNex.Sys;
namespace FentaNex.Net
{

    public static class WebResponseExtension
    {

        public static byte[] GetResponseData( this System.Net.WebResponse response )
        {
            using( System.IO.Stream dataStream = response.GetResponseStream() )
                return dataStream.ToArray();
        }

        public static string GetResponseString( this System.Net.WebResponse response )
        {
            System.Text.Encoding enc = response.GetEncoding();
            byte[] arrData = response.GetResponseData();

            return enc.GetString( arrData );
        }

        public static System.Text.Encoding GetEncoding( this System.Net.WebResponse response )
        {
            // Example: "text/html; charset=windows-1250" splits into "text/html" and
            // "charset=windows-1250". The second part splits on "=" into a name and a value, and
            // the value is then resolved to an encoding. A missing header, no charset part, or a
            // part that does not split into exactly two pieces falls back to UTF-8.
            string contentType = response.ContentType;
            if( contentType.IsNotEmpty() )
            {
                string[] arrContentType = contentType.Split( ';' ).Select( a => a.Trim() ).ToArray();

                string? strCharset = arrContentType.Select( a => a.Trim() ).FirstOrDefault( a => a.StartsWithNoCase( "charset" ) );
                if( strCharset.IsNotEmpty() )
                {
                    string[] arrValuePair = strCharset.Split( '=' ).Select( a => a.Trim() ).ToArray();
                    if( arrValuePair.Length == 2 && arrValuePair[ 0 ].EqualsNoCase( "charset" ) )
                        return GetEncodingFromCharset( arrValuePair[ 1 ] );
                }
            }

            return System.Text.Encoding.UTF8;
        }

        private static System.Text.Encoding GetEncodingFromCharset( string strCharset )
        {
            // Only the exact spellings listed here are rewritten, since the match is
            // case-sensitive. Other names go straight to Encoding.GetEncoding, which throws
            // ArgumentException for a name it does not know.
            switch( strCharset )
            {
                case "utf8":
                    strCharset = "UTF-8";
                    break;
                case "win-1250":
                case "1250":
                case "windows1250":
                case "window-1250":
                case "cp-1250":
                case "cp1250":
                case "iso-1250":
                case "iso1250":
                    strCharset = "windows-1250";
                    break;
            }

            return System.Text.Encoding.GetEncoding( strCharset );
        }

    }

}
