/*
 * Carries the reply to an update request: it reports ERequestType.Update and passes the request,
 * and optionally a received JSDict, to ResponseSQLCommand.
 */
using FentaNex.FileFormat.JavaScript;

namespace FentaNex.Data.RemoteSql
{
	public class ResponseUpdate : ResponseSQLCommand
	{
		#region implemented abstract members of Response

		public override ERequestType RequestType 
		{
			get {
				return ERequestType.Update; 
			}
		}

		#endregion

		public ResponseUpdate(RequestUpdate request):base(request){}

		public ResponseUpdate(JSDict dict, RequestUpdate request):base(dict, request){}
	}
}
