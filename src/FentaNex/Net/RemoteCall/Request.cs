/*
 * Describes one remote function call and carries it between client and server as JSON. The client
 * builds it with CreateOnClient and calls Send, which serialises the credentials, function name
 * and parameters, gzips the UTF-8 JSON and POSTs it. The server side rebuilds the request from the
 * posted text with CreateOnServer. Send parses the reply into a Response and then either throws
 * the remote exception or returns its ReturnValue.
 */
using FentaNex.FileFormat.JavaScript;
using FentaNex.IO;
using FentaNex.Sys;
namespace FentaNex.Net.RemoteCall
{

    public class Request
    {

        public const string CREDENTIALS = "Credentials";
        public const string FUNCTION_NAME = "FunctionName";
        public const string FUNCTION_PARAMS = "FunctionParams";

        // -------------------------------------------------------

        public Credentials Credentials { get; private set; }
        public string FunctionName { get; private set; }
        public JSDict? FunctionParams { get; private set; }

        // -------------------------------------------------------

        public static Request CreateOnClient( Credentials credentials, string strFunctionName, JSDict? dictParams )
        {
            return new Request()
            {
                Credentials = credentials,
                FunctionName = strFunctionName,
                FunctionParams = dictParams,
            };
        }

        public static Request CreateOnServer( string strInputStreamData )
        {
            // The three top-level keys are read under the same names that SaveToJSDict writes.
            var jsDict = JSDict.CreateFromJSONString( strInputStreamData, INITIAL_CAPACITY: 160 );

            return new Request()
            {
                Credentials = Credentials.CreateFromJSDict( jsDict.GetDictChecked( CREDENTIALS ) ),
                FunctionName = jsDict.GetStringChecked( FUNCTION_NAME, null ),
                FunctionParams = jsDict.GetDictChecked( FUNCTION_PARAMS )
            };
        }

        private Request()
        {

        }

        public JSDict Send( string strApiURL )
        {
            // A blank URL, or missing or blank credentials, stop the call before any network work
            // is done.
            if( strApiURL.IsEmptyTrim() || this.Credentials == null || this.Credentials.UserName.IsEmptyTrim() || this.Credentials.Password.IsEmptyTrim() )
                throw new System.ArgumentNullException();

            bool isLocal = strApiURL.StartsWith( "http://local." );
            if( !isLocal )
                strApiURL = FentaNex.IO.Path.AddHTTPStoURL( strApiURL );

            System.Uri uri = new System.Uri( strApiURL ); // musi se prve takhle udelat :(
            if( !isLocal )
            {
                if( uri.Scheme != "https" )
                    throw new System.Exception( "Připojení musí být přes https://" );
            }

            JSDict dict = this.SaveToJSDict();
            string strJSON = dict.JSON;
            byte[] arrUTF8Bytes = System.Text.Encoding.UTF8.GetBytes( strJSON );
            // The body is the gzip of the UTF-8 JSON; the Content-Encoding header added below
            // tells the server to unpack it.
            byte[] arrGZipBytes = arrUTF8Bytes.CompressGZip();

            ServerCertificateValidation.Init( false );
            var request = System.Net.WebRequest.Create( strApiURL ) as System.Net.HttpWebRequest;
            request.Method = "POST";

            request.ContentType = "application/json";
            request.Headers.Add( "Content-Encoding", "gzip" );

            using( System.IO.Stream requestStream = request.GetRequestStream() )
            {
                requestStream.Write( arrGZipBytes, 0, arrGZipBytes.Length );

                // The response is requested inside the request-stream block, after the body has
                // been written and before that stream is disposed.
                using( System.Net.WebResponse webResponse = request.GetResponse() )
                {
                    using( System.IO.Stream responseStream = webResponse.GetResponseStream() )
                    {
                        string strResponseText = responseStream.ReadAllText();
                        Response response = Response.CreateFromJSON( strResponseText );

                        // If the reply holds an exception, it is rethrown here as a
                        // RemoteCallException. Otherwise ReturnValue is returned, and it may be
                        // null.
                        if( response.Exception != null )
                            throw response.Exception;

                        return response.ReturnValue;
                    }
                }
            }
        }

        private JSDict SaveToJSDict()
        {
            JSDict dict = new JSDict( INITIAL_CAPACITY: 160 );
            dict[ CREDENTIALS ] = this.Credentials.SaveToJSDict();
            dict[ FUNCTION_NAME ] = this.FunctionName;
            dict[ FUNCTION_PARAMS ] = this.FunctionParams;

            return dict;
        }

    }

}
