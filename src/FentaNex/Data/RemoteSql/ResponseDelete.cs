/*
 * Carries the reply to a delete request: it reports ERequestType.Delete and passes the request,
 * and optionally a received JSDict, to ResponseSQLCommand.
 */
using FentaNex.FileFormat.JavaScript;

namespace FentaNex.Data.RemoteSql
{
    public class ResponseDelete : ResponseSQLCommand
    {
		#region implemented abstract members of Response

		public override ERequestType RequestType 
		{
			get {
				return ERequestType.Delete; 
			}
		}

		#endregion

		public ResponseDelete(RequestDelete request):base(request){}

		public ResponseDelete(JSDict dict, RequestDelete request):base(dict, request){}
	}
}
