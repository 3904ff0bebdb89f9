/*
 * Query parameter name under which CreateTimeMarkedURL appends a file's time mark.
 */
using FentaNex.Sys;
namespace FentaNex.IO
{
	public static partial class File
	{
		public const string TMRK = "tmrk";
	}
}
