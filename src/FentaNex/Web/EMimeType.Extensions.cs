/*
 * Maps between the EMimeType enum, media-type strings and the EMediaType enum, and sorts enum
 * values into text, font or image kinds. Each kind test has a nullable overload that returns false
 * for null and otherwise calls the non-nullable one. ToMediaType and MimeTypeToEnum are two
 * separate switches kept in step by hand, and MimeTypeToMediaType runs MimeTypeToEnum and then a
 * narrower switch. Every conversion throws ExceptionNotImplemented for an input it has no case
 * for, rather than returning a fallback value.
 */
using Alvivel.Interfaces.Net.Mime.Enums;
using FentaNex.Sys;

namespace FentaNex.Web
{
	public static class EMimeType_Extensions
	{
		/// <summary>
		/// Null yields false; any other value is judged by the non-nullable overload below.
		/// </summary>
		public static bool IsTextBasedFormat(this EMimeType? exMimeType)
		{
			return exMimeType.HasValue && exMimeType.Value.IsTextBasedFormat();
		}

		/// <summary>
		/// Six values count as text: plain text, HTML, XML, CSS, Javascript and RTF. JSON is not
		/// among them, so it answers false here.
		/// </summary>
		public static bool IsTextBasedFormat(this EMimeType eMimeType)
		{
			switch(eMimeType)
			{
				case EMimeType.Text:
				case EMimeType.HTML:
				case EMimeType.XML:
				case EMimeType.CSS:
				case EMimeType.Javascript:
				case EMimeType.RTF:
				return true;
			}
			return false;
		}

		public static bool IsFont(this EMimeType? exMimeType)
		{
			return exMimeType.HasValue && exMimeType.Value.IsFont();
		}

		/// <summary>
		/// SVG is listed with the font formats, so SVG answers true here, while IsImage answers
		/// false for it.
		/// </summary>
		public static bool IsFont(this EMimeType eMimeType)
		{
			EMimeType eFontMime;
			switch(eFontMime = eMimeType)
			{
				case EMimeType.OTF:
				case EMimeType.TTF:
				case EMimeType.WOFF:
				case EMimeType.WOFF2:
				case EMimeType.EOT:
				case EMimeType.SVG: 

				return true;
			}
			return false;
		}

		public static bool IsImage(this EMimeType? exMimeType)
		{
			return exMimeType.HasValue && exMimeType.Value.IsImage();
		}

		/// <summary>
		/// Only GIF, JPEG, PNG and ICO count, so BMP and SVG answer false even though ToMediaType
		/// gives them an image/ string.
		/// </summary>
		public static bool IsImage(this EMimeType eMimeType)
		{
			switch(eMimeType)
			{
				case EMimeType.GIF:
				case EMimeType.JPEG:
				case EMimeType.PNG:
				case EMimeType.ICO:

				return true;
			}
			return false;
		}

		public static string ToMediaType(this EMimeType eMimeType)
		{
			// Each case returns a fixed string with no charset or other parameter.
			switch(eMimeType)
			{
				case EMimeType.Text: return "text/plain";
				case EMimeType.HTML: return "text/html";
				case EMimeType.XML: return "text/xml"; 
				case EMimeType.PDF: return "application/pdf";
				case EMimeType.JSON: return "application/json";
				case EMimeType.CSS: return "text/css";
				case EMimeType.Javascript: return "application/x-javascript";
				case EMimeType.GIF: return "image/gif";
				case EMimeType.JPEG: return "image/jpeg";
				case EMimeType.PNG: return "image/png";
				case EMimeType.BMP: return "image/bmp";
				case EMimeType.RTF: return "text/rtf";
				case EMimeType.Midi: return "audio/midi";
				case EMimeType.Flash: return "application/x-shockwave-flash";
				case EMimeType.ZIP: return "application/x-zip-compressed";
				case EMimeType.DOC: return "application/msword";
				case EMimeType.DOCX: return "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
				case EMimeType.XLS: return "application/vnd.ms-excel";
				case EMimeType.XLSX: return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";

				case EMimeType.ASF: return "video/x-ms-asf";
				case EMimeType.AVI: return "video/x-msvideo";
				case EMimeType.DOTX: return "application/vnd.openxmlformats-officedocument.wordprocessingml.template";
				case EMimeType.EOT: return "application/vnd.ms-fontobject";
				case EMimeType.ICO: return "image/x-icon";
				// MIDI and Midi are separate values with different strings, audio/mid and
				// audio/midi, and MimeTypeToEnum maps each string back to its own value.
				case EMimeType.MIDI: return "audio/mid";
				case EMimeType.MPEG: return "video/mpeg";
				case EMimeType.XLTX: return "application/vnd.openxmlformats-officedocument.spreadsheetml.template";
				case EMimeType.XLAM: return "application/vnd.ms-excel.addin.macroEnabled.12";
				case EMimeType.XLSB: return "application/vnd.ms-excel.sheet.binary.macroEnabled.12";
				case EMimeType.XLSM: return "application/vnd.ms-excel.sheet.macroEnabled.12";
				case EMimeType.WAV: return "audio/x-wav";
				case EMimeType.WMV: return "video/x-ms-wmv";
				// From Bundling and Compression
				case EMimeType.OTF: return "font/otf";
				case EMimeType.TTF: return "font/ttf";
				case EMimeType.WOFF: return "font/woff";
				case EMimeType.WOFF2: return "font/woff2";
				// MAP shares application/json with JSON, so converting that string back through
				// MimeTypeToEnum gives JSON, not MAP.
				case EMimeType.MAP: return "application/json";
				// From Common MIME Types
				case EMimeType.SVG: return "image/svg+xml";
				case EMimeType.MP4: return "video/mp4";
				case EMimeType.WEBM: return "video/webm";
				case EMimeType.OGV: return "video/ogg";
				case EMimeType.EXE: return "application/vnd.microsoft.portable-executable";

				case EMimeType.OCTET_STREAM: return "application/octet-stream";
				// FormUrlEncoded converts only in this direction; MimeTypeToEnum has no case for
				// its string and throws.
				case EMimeType.FormUrlEncoded: return "application/x-www-form-urlencoded";
				default:
					// Any enum value without a case ends here and throws, including a value cast
					// from an integer the enum does not define.
					throw new ExceptionNotImplemented($"Neimplementováno: ToMediaType({eMimeType})", true);
			}
		}

		// https://en.wikipedia.org/wiki/Media_type

		public static EMimeType MimeTypeToEnum(this string strMimeType)
		{
			// Matching compares the whole string exactly and is case-sensitive, so "text/html;
			// charset=utf-8" or "Text/HTML" reaches the default and throws. A null string does the
			// same, since no case is null.
			switch(strMimeType)
			{
				case "text/plain": return EMimeType.Text;
				case "text/html": return EMimeType.HTML;
				case "text/xml": return EMimeType.XML;
				case "application/pdf": return EMimeType.PDF;
				case "application/json": return EMimeType.JSON;
				case "text/css": return EMimeType.CSS;
				case "application/x-javascript": return EMimeType.Javascript;
				case "image/gif": return EMimeType.GIF;
				case "image/jpeg": return EMimeType.JPEG;
				case "image/png": return EMimeType.PNG;
				case "image/bmp": return EMimeType.BMP;
				case "text/rtf": return EMimeType.RTF;
				case "audio/midi": return EMimeType.Midi;
				case "application/x-shockwave-flash": return EMimeType.Flash;
				// Only the x-zip-compressed spelling is recognised; any other zip media type
				// throws.
				case "application/x-zip-compressed": return EMimeType.ZIP;
				case "application/msword": return EMimeType.DOC;
				case "application/vnd.openxmlformats-officedocument.wordprocessingml.document": return EMimeType.DOCX;
				case "application/vnd.ms-excel": return EMimeType.XLS;
				case "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet": return EMimeType.XLSX;
				case "video/x-ms-asf": return EMimeType.ASF;
				case "video/x-msvideo": return EMimeType.AVI;
				case "application/vnd.openxmlformats-officedocument.wordprocessingml.template": return EMimeType.DOTX;
				case "application/vnd.ms-fontobject": return EMimeType.EOT;
				case "image/x-icon": return EMimeType.ICO;
				case "audio/mid": return EMimeType.MIDI;
				case "video/mpeg": return EMimeType.MPEG;
				case "application/vnd.openxmlformats-officedocument.spreadsheetml.template": return EMimeType.XLTX;
				case "application/vnd.ms-excel.addin.macroEnabled.12": return EMimeType.XLAM;
				case "application/vnd.ms-excel.sheet.binary.macroEnabled.12": return EMimeType.XLSB;
				case "application/vnd.ms-excel.sheet.macroEnabled.12": return EMimeType.XLSM;
				case "audio/x-wav": return EMimeType.WAV;
				case "video/x-ms-wmv": return EMimeType.WMV;
				// From Bundling and Compression
				case "font/otf": return EMimeType.OTF;
				case "font/ttf": return EMimeType.TTF;
				case "font/woff": return EMimeType.WOFF;
				case "font/woff2": return EMimeType.WOFF2;
				// From Common MIME Types
				case "image/svg+xml": return EMimeType.SVG;
				case "video/mp4": return EMimeType.MP4;
				case "video/webm": return EMimeType.WEBM;
				case "video/ogg": return EMimeType.OGV;
				case "application/vnd.microsoft.portable-executable": return EMimeType.EXE;

				case "application/octet-stream": return EMimeType.OCTET_STREAM;

				default:
					throw new ExceptionNotImplemented("Neimplementováno: ToMediaType(" + strMimeType + ")", true);
			}		
		}
		public static EMediaType MimeTypeToMediaType(this string strMimeType)
		{
			// Conversion happens in two stages. A string that MimeTypeToEnum rejects throws before
			// the switch. A recognised string outside the five cases below throws in the default:
			// "image/gif", for example, parses to GIF and then throws there.
			EMimeType eMime = strMimeType.MimeTypeToEnum();
			switch(eMime)
			{
				case EMimeType.Text: return EMediaType.Text_Plain;
				case EMimeType.HTML: return EMediaType.Text_Html;
				case EMimeType.JPEG: return EMediaType.Image_Jpeg;
				case EMimeType.PNG: return EMediaType.Image_Png;
				case EMimeType.PDF: return EMediaType.Application_Pdf;
				default:
					throw new ExceptionNotImplemented("Neimplementováno: ToMediaType(" + strMimeType + ")", true);
			}		
		}
	}
}
