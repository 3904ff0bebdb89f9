/*
 * Declares the client-side call: the function is chosen by ECmsFunctionName, and both its
 * parameters and its result travel as JSDict.
 */
using FentaNex.FileFormat.JavaScript;

namespace FentaNex.Cms.Api
{
	public interface ICmsApi_Client
	{
		JSDict CallServerFunction(ECmsFunctionName eFunctionName, JSDict functionParams);
	}
}
