/*
 * Carries an exception raised on the remote side. Its type name, message and stack trace travel as
 * a JSDict under TypeName, Message and StackTrace. Response rebuilds it from the reply, and
 * Request.Send throws it on the client.
 */
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
namespace FentaNex.Net.RemoteCall
{

    public class RemoteCallException : System.Exception, IUserException
    {

        private const string TYPENAME = "TypeName";
        private const string MESSAGE = "Message";
        private const string STACK_TRACE = "StackTrace";

        // -------------------------------------------------------

        public string TypeName { get; private set; }
        public string StackTrace { get; private set; }

        // -------------------------------------------------------

        public static RemoteCallException? CreateFromJSDict( JSDict dict )
        {
            // A null dict yields null, which Response then stores as "no exception".
            if( dict == null ) return null;

            string strMessage = dict.GetStringChecked( MESSAGE, null );
            string strTypeName = dict.GetStringChecked( TYPENAME, null );
            string strStackTrace = dict.GetStringChecked( STACK_TRACE, null );

            return new RemoteCallException( strTypeName, strMessage, strStackTrace );
        }

        public RemoteCallException( string strTypeName, string strMessage, string strStackTrace ) : base( strMessage )
        {
            // The type name and the stack trace are both required. If IsEmptyTrim holds for
            // either, ArgumentNullException is thrown, which also makes CreateFromJSDict throw for
            // a reply that lacks them.
            if( strTypeName.IsEmptyTrim() || strStackTrace.IsEmptyTrim() ) throw new System.ArgumentNullException();

            this.TypeName = strTypeName;
            this.StackTrace = strStackTrace;
        }

        public JSDict SaveToJSDict()
        {
            JSDict dict = new JSDict( INITIAL_CAPACITY: 160 );
            dict[ TYPENAME ] = this.TypeName;
            dict[ MESSAGE ] = this.Message;
            dict[ STACK_TRACE ] = this.StackTrace;

            return dict;
        }

    }

}
