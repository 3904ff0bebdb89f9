/*
 * Reply of a remote call: a return-value dict or a RemoteCallException, stored under the keys
 * ReturnValue and Exception. CreateFromJSON parses the reply text into a JSDict and then reads
 * both keys. SaveToJSDict writes them back, with null when there is no exception.
 */
using FentaNex.Sys;
namespace FentaNex.Net.RemoteCall
{

    public class Response
    {

        private const string RETURN_VALUE = "ReturnValue";
        private const string EXCEPTION = "Exception";

        // -------------------------------------------------------------------------------------------

        public FileFormat.JavaScript.JSDict? ReturnValue { get; set; }
        public RemoteCallException? Exception { get; set; }

        // -------------------------------------------------------------------------------------------

        public static Response CreateFromJSON( string strResponseJson )
        {
            var jsDict = FileFormat.JavaScript.JSDict.CreateFromJSONString( strResponseJson, INITIAL_CAPACITY: 160 );
            return Response.CreateFromJSDict( jsDict );
        }

        public static Response CreateFromJSDict( FileFormat.JavaScript.JSDict dict )
        {
            return new Response()
            {
                ReturnValue = dict.GetDict( RETURN_VALUE ),
                Exception = RemoteCallException.CreateFromJSDict( dict.GetDict( EXCEPTION ) )
            };
        }

        public Response()
        {
        }

        public FileFormat.JavaScript.JSDict SaveToJSDict()
        {
            FileFormat.JavaScript.JSDict dict = new FileFormat.JavaScript.JSDict( INITIAL_CAPACITY: 160 );
            dict[ RETURN_VALUE ] = this.ReturnValue;
            dict[ EXCEPTION ] = this.Exception?.SaveToJSDict();

            return dict;
        }

    }

}
