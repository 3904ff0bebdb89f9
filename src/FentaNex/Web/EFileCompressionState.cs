/*
 * Lists the two compression states a file can have: none or GZip.
 */
namespace FentaNex.Web
{
	public enum EFileCompressionState
	{
		Uncompressed
		,GZip
	}
}
