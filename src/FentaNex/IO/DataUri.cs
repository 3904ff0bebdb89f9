/*
 * Parses a "data:" URI string into a media type, an optional charset and the payload bytes. The
 * descriptor before the comma gives the media type and its parameters. The part after the comma is
 * base64-decoded when a "base64" parameter is present; otherwise it is percent-unescaped and then
 * encoded with the charset.
 */
using System;
using System.Text;
using FentaNex.Sys;

namespace FentaNex.IO
{
	public class DataUri
	{ // https://css-tricks.com/data-uris/
		public string MediaType  { get; set; }
		public string Charset    { get; set; }
		public byte[] Data       { get; set; }
		

		public static DataUri CreateFromUriString(string strDataUri)
		{ // descriptor
			string PREF = "data:";
			if (!strDataUri.StartsWith(PREF))
				throw new Exception("Data nezačínají povinným '" + PREF +"'");

			DataUri result = new DataUri();

			// Exactly one comma is allowed, so a payload that itself contains a comma is rejected.
			string[] arrParts = strDataUri.Split(',');
			if (arrParts.Length != 2)
				throw new Exception(string.Format("DataUri má nevalidní formát (comma count: {0})", arrParts.Length));

			/*  Syntax: data:[<media type>][;base64],<data> */

			string[] arrDescr = arrParts[0].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			if (arrDescr.Length == 0)
				throw new Exception("Chybný formát DataUri");

			if (!arrDescr[0].StartsWith(PREF))
				throw new Exception("Internal error: DataUri");

			// Only the text after the prefix is kept, so "data:;base64,..." gives an empty
			// MediaType.
			result.MediaType = arrDescr[0].Substring(PREF.Length);

			bool bBase64 = false;

			for (int i = 1; i < arrDescr.Length; ++i)
			{
				string item = arrDescr[i];
				if (item == "base64")
					bBase64 = true;
				else
				{
					// A parameter must be "key=value" with both sides non-empty. Only a key equal
					// to charset after ToLowerSafe is kept; other keys are ignored.
					string[] sitem = item.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
					if (sitem.Length != 2)
						throw new Exception("Syntax error in DataUri");
					string strKey = sitem[0].Trim();
					string strVal = sitem[1].Trim();
					switch (strKey.ToLowerSafe())
					{
						case "charset":
							result.Charset	= strVal;
							break;

					}
				}
			}


			string strData = arrParts[1];
			if (bBase64)
			{
				result.Data = Convert.FromBase64String(strData);
			}
			else
			{
				string charset = result.Charset;
				if (charset.IsEmptyTrim())
					charset = "UTF-8"; // https://www.w3.org/TR/html5/syntax.html#charset

				// Encoding.GetEncoding throws for an unknown charset name.
				Encoding enc = Encoding.GetEncoding(charset);

				result.Data = enc.GetBytes(Uri.UnescapeDataString(strData));
			}


			return result;
		}



	}
}
