/*
 * Keeps the raw string of a URI and extracts only the scheme, the text before the first "://"; the
 * other properties stay null until a caller assigns them.
 */
using System;
using System.Diagnostics;

namespace ME;

public class Urix
{
	public string OriginalString { get; private set; }
	public string AbsolutePath { get; set; }
	public string AbsoluteUri { get; set; }
	public string Host { get; set; }
	public string Authority { get; set; }
	public string Port { get; set; }
	public string Scheme { get; set; }
	public string LocalPath { get; set; }
	public string Query { get; set; }
	public string X { get; set; }
	public string Fragment { get; set; }

	public Urix(string strData)
	{
		OriginalString = strData;

		int nPos = 0;
		int nSchemeEndIndex = strData.IndexOf(SchemeDelimiter, nPos);
		if (nSchemeEndIndex >= 0)
		{
			Scheme = strData.Substring(nPos, nSchemeEndIndex - nPos);
		}
	}

	public Urix(Uri uri)
		: this(uri.ToString())
	{
	}

	public void Dump()
	{
		Debug.WriteLine("Rozbor URI - START: " + OriginalString);
		Debug.WriteLine("Scheme: " + Scheme);
		Debug.WriteLine("Rozbor URI - KONEC");
	}

	public static string SchemeDelimiter { get; } = @"://";
}
