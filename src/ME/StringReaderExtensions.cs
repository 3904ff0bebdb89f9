/*
 * Lazily yields each line of a StringReader, stopping when ReadLine returns null at the end of
 * input.
 */
using System.Collections.Generic;
using System.IO;

namespace ME;

public static class StringReaderExtensions
{
	public static IEnumerable<string> Lines(this StringReader rd)
	{
		while (true)
		{
			string strLine = rd.ReadLine();
			if (strLine == null) break;
			yield return strLine;
		}
	}
}
