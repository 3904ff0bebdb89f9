/*
 * Holds the settings shared by GET and POST requests and turns them into an HttpWebRequest.
 * Subclasses override CreateRequest, call the base first, and then set the method and body
 * details. GetResponse runs CreateRequest and wraps the reply in an HttpClientResponse. The
 * constructor fills browser-like defaults that callers may change before GetResponse.
 */
namespace FentaNex.Net
{

    public abstract class HttpClientRequest
    {

        public readonly string Url;
        public string? UserAgent;
        public string? Accept;
        public bool KeepAlive;
        public string? Referer;
        public bool AllowAutoRedirect;
        public int? TimeoutSecond;
        public System.Collections.Generic.List<(string name, string value)> Headers;

        public HttpClientRequest( string url )
        {
            if( string.IsNullOrWhiteSpace( url ) ) throw new System.ArgumentException( "Hodnota " + nameof( url ) + " nemůže být null ani prázdný znak.", nameof( url ) );

            this.Url = url;
            this.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.2; cs; rv:1.9.1.3) Gecko/20090824 Firefox/3.5.3 (.NET CLR 3.5.30729)"; // I'm not using Internet Explorer, so "User-agent" header I'm pretending is following :)
            this.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            this.KeepAlive = true;
            this.AllowAutoRedirect = true;

            this.Headers = new System.Collections.Generic.List<(string name, string value)>();
        }

        public virtual HttpClientResponse GetResponse()
        {
            System.Net.HttpWebRequest request = this.CreateRequest();

            try
            {
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();

                return new HttpClientResponse( response );
            }
            catch( System.Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// Registers certificate validation before the request exists and then copies each setting.
        /// Header names are matched exactly, so a lower-case "cookie" goes to the default branch.
        /// </summary>
        protected virtual System.Net.HttpWebRequest CreateRequest()
        {
            FentaNex.Net.ServerCertificateValidation.Init( false );

            System.Net.HttpWebRequest request = System.Net.WebRequest.CreateHttp( this.Url );

            request.UserAgent = this.UserAgent;
            request.Accept = this.Accept;
            request.KeepAlive = this.KeepAlive;
            request.Referer = this.Referer;
            request.AllowAutoRedirect = this.AllowAutoRedirect;
            // Seconds become milliseconds: a value of 30 gives 30000.
            if( this.TimeoutSecond != null ) request.Timeout = this.TimeoutSecond.Value * 1000;

            foreach( (string name, string value) nameValue in this.Headers )
            {
                switch( nameValue.name )
                {
                    // The indexer replaces any earlier value, so when there are two Cookie entries
                    // the last one wins.
                    case "Cookie":
                        {
                            request.Headers["Cookie"] = nameValue.value;
                            break;
                        }

                    // HttpWebRequest throws if Content-Type, a restricted header, is passed to
                    // Headers.Add, so it is set through the property instead.
                    case "Content-Type":
                        {
                            request.ContentType = nameValue.value;
                            break;
                        }

                    default:
                        {
                            // Add appends the value. It throws ArgumentException for other
                            // restricted names such as Accept or User-Agent, which are set above
                            // from fields.
                            request.Headers.Add( nameValue.name, nameValue.value );
                            break;
                        }
                }
            }


            return request;
        }

    }

}
