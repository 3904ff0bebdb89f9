/*
 * Declares server-side dispatch: CheckCredentials takes the caller's credentials, and CallFunction
 * takes the function as a string name rather than an ECmsFunctionName and returns a CmsApiResponse
 * instead of a JSDict.
 */
using FentaNex.FileFormat.JavaScript;
using FentaNex.Net.RemoteCall;

namespace FentaNex.Cms.Api
{
	public interface IRemoteCallServerFunctions
	{
		void CheckCredentials(RemoteCallCredentials credentials);

		CmsApiResponse CallFunction(string strFunctionName, JSDict dictFunctionParams);
	}
}
