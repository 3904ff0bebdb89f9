/*
 * POSTs bytes labelled application/x-www-form-urlencoded. Its CreateRequest runs after the POST
 * base, so this Content-Type replaces whatever the base chose, and it sets the length again and
 * reapplies TimeoutSecond in milliseconds.
 */
namespace FentaNex.Net
{

    public class HttpClientRequestPost_UrlEncoded : HttpClientRequestPost
    {

        public HttpClientRequestPost_UrlEncoded( string url, byte[] arrData, System.Text.Encoding? encoding, FentaNex.Web.EMimeType mimeType ) : base( url, arrData, encoding, mimeType )
        {
        }

        protected override System.Net.HttpWebRequest CreateRequest()
        {
            System.Net.HttpWebRequest request = base.CreateRequest();
            request.ContentLength = this.Data?.Length ?? 0;
            request.ContentType = "application/x-www-form-urlencoded";

            if( this.TimeoutSecond.HasValue )
                request.Timeout = this.TimeoutSecond.Value * 1000;

            return request;
        }

    }

}
