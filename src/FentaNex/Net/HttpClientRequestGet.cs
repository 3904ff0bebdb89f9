/*
 * Makes a GET request and applies the timeout given to its constructor after the base settings, so
 * a non-null value here replaces any timeout the base set from TimeoutSecond.
 */
namespace FentaNex.Net
{

    public class HttpClientRequestGet : HttpClientRequest
    {

        private readonly int? TimeoutSeconds;

        public HttpClientRequestGet( string strUrl, int? nTimeoutSeconds ) : base( strUrl )
        {
            this.TimeoutSeconds = nTimeoutSeconds;
        }

        protected override System.Net.HttpWebRequest CreateRequest()
        {
            System.Net.HttpWebRequest request = base.CreateRequest();
            request.Method = "GET";

            if( this.TimeoutSeconds.HasValue )
                request.Timeout = this.TimeoutSeconds.Value * 1000;

            return request;
        }

    }

}
