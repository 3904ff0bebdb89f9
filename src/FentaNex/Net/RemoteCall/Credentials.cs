/*
 * Holds a user name and a password, and converts them to and from a JSDict under the keys UserName
 * and Password for use in a remote call request.
 */
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
namespace FentaNex.Net.RemoteCall
{

    public class Credentials
    {

        private const string USERNAME = "UserName";
        private const string PASSWORD = "Password";

        // -------------------------------------------------------------

        public string UserName { get; private set; }
        public string Password { get; private set; }

        // -------------------------------------------------------------

        public static Credentials CreateFromJSDict( JSDict dict )
        {
            // Built through the private constructor, so no check is made on the values read.
            return new Credentials()
            {
                UserName = dict.GetStringChecked( USERNAME, null ),
                Password = dict.GetStringChecked( PASSWORD, null )
            };
        }

        public Credentials( string strUserName, string strPassword )
        {
            this.UserName = strUserName;
            this.Password = strPassword;
        }

        public JSDict SaveToJSDict()
        {
            // Refuses to serialise when IsEmptyTrim holds for either value and throws
            // ArgumentException, so Request.SaveToJSDict cannot write blank credentials.
            if( this.UserName.IsEmptyTrim() || this.Password.IsEmptyTrim() ) throw new System.ArgumentException();

            JSDict dict = new JSDict( INITIAL_CAPACITY: 160 );
            dict[ USERNAME ] = this.UserName;
            dict[ PASSWORD ] = this.Password;

            return dict;
        }

        private Credentials()
        {

        }

    }

}
