/*
 * Declares a single credential check that takes RemoteCallCredentials and returns nothing, the
 * same signature IRemoteCallServerFunctions carries.
 */
using FentaNex.FileFormat.JavaScript;

namespace FentaNex.Cms.Api
{
	public interface ICmsApiSecurity
	{
		void CheckCredentials(RemoteCallCredentials credentials);
	}
}
