/*
 * Reads a TextReader lazily line by line until ReadLine returns null; LinesNonEmptyTrim filters
 * lines with IsNotEmpty before trimming them. The reader is consumed as the sequence is
 * enumerated.
 */
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ME
{
	public static class TextReaderExtension
	{
		public static IEnumerable<string> LinesNonEmptyTrim( this TextReader tr )
		{
			return tr.Lines()
				.Where( line => line.IsNotEmpty() )
				.Select( line => line.Trim() );
		}

		public static IEnumerable<string> Lines( this TextReader tr )
		{
			string strLine;
			while( ( strLine = tr.ReadLine() ) != null )
				yield return strLine;
		}
	}
}
