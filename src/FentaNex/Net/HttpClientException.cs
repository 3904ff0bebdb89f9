/*
 * Wraps a WebException, keeping its message, and copies the error response body into ResponseBody
 * at construction when the exception carries a response.
 */
namespace FentaNex.Net
{

    public class HttpClientException : System.Exception
    {

        public readonly System.Net.WebException WebException;
        public string? ResponseBody;

        public HttpClientException( System.Net.WebException webException ) : base( webException.Message )
        {
            this.WebException = webException;
            this.ResponseBody = webException.Response?.GetResponseString();
        }

    }

}
