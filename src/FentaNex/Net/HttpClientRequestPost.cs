/*
 * Base for POST requests that carry a byte body. CreateRequest chooses the Content-Type and the
 * length, and GetResponse writes the body into the request stream before it asks for the reply.
 */
using FentaNex.Web;
namespace FentaNex.Net
{

    public abstract class HttpClientRequestPost : HttpClientRequest
    {

        protected readonly byte[] Data;
        public readonly FentaNex.Web.EMimeType MimeType;
        public readonly System.Text.Encoding? Encoding;

        public HttpClientRequestPost( string url, byte[] arrData, System.Text.Encoding? encoding, FentaNex.Web.EMimeType mimeType ) : base( url )
        {
            this.Data = arrData;
            this.MimeType = mimeType;
            this.Encoding = encoding;
        }

        protected override System.Net.HttpWebRequest CreateRequest()
        {
            string? contentType = null;

            // With an encoding, the media type gets a charset parameter. For example, if
            // ToMediaType gives application/json and the encoding is UTF-8, the result is
            // "application/json; charset=utf-8".
            if( this.Encoding != null )
            {
                string mt = this.MimeType.ToMediaType();
                var mediaType = new System.Net.Http.Headers.MediaTypeHeaderValue( mt ) { CharSet = this.Encoding.HeaderName };
                contentType = mediaType.ToString();
            }

            var request = base.CreateRequest();
            request.Method = "POST";
            // Order of precedence: the charset form built above, then a Content-Type header the
            // base copied from Headers, then the bare media type.
            request.ContentType = contentType ?? request.ContentType ?? this.MimeType.ToMediaType();
            request.ContentLength = this.Data?.Length ?? 0;

            return request;
        }

        public override HttpClientResponse GetResponse()
        {
            System.Net.HttpWebRequest request = this.CreateRequest();

            // A null or empty body skips the request stream; ContentLength is 0 in that case,
            // which matches the nothing that is written.
            if( this.Data != null && this.Data.Length > 0 )
            {
                System.IO.Stream dataStream = request.GetRequestStream();
                dataStream.Write( this.Data, 0, this.Data.Length );
                dataStream.Close();
            }

            System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();

            return new HttpClientResponse( response );
        }

    }

}
