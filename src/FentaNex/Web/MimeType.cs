/*
 * Declares the MIME kinds the web layer uses as an enum, plus their content-type strings as
 * constants. Nothing here maps an EMimeType value to its string, and the two sets differ: the enum
 * has FormUrlEncoded with no constant, while the constants add MSExcel and MSWord with no enum
 * member.
 */
namespace FentaNex.Web
{
	public enum EMimeType
	{
		/// <summary>
		/// Values are implicit and follow declaration order, so BMP is 0 and CSS is 1, and
		/// inserting a member shifts every later value.
		/// </summary>
		BMP, CSS
		,DOC, DOCX
		,Flash
		, GIF
		,HTML
		, Javascript, JPEG, JSON
		, Midi, PDF, PNG
		, RTF, Text

		,XLS, XLSX
		,XML
		,ZIP

		,ASF, AVI
		,DOTX

		,EOT //font-embedded-OpenType
		,ICO

		,MIDI
		,MPEG

		,OTF //open.type

		,TTF // truetype

		,WOFF //web open font format
		,WOFF2
		
		,XLTX, XLAM, XLSB, XLSM

		,WAV
		,WMV

		,MAP
		,MP4

		,SVG //image/svg+xml

		,WEBM,//video/webm

		OGV,//video/ogg

		EXE,//application/x-msdos-program

		OCTET_STREAM,//application/octet-stream

		FormUrlEncoded//application/x-www-form-urlencoded
	}


	public static class MimeTypeConst
	{
		/// <summary>
		/// These are compile-time constants, copied into calling assemblies at build time, so a
		/// changed value takes effect only after callers are rebuilt.
		/// </summary>
		public const string BMP = "image/bmp";
		public const string CSS = "text/css";
		public const string DOC = "application/msword";
		public const string DOCX = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
		public const string GIF = "image/gif";
		public const string EOT = "application/vnd.ms-fontobject";
		public const string Flash = "application/x-shockwave-flash";
		public const string HTML = "text/html";
		public const string ICO = "image/x-icon";
		public const string Javascript = "application/x-javascript";
		public const string JPEG = "image/jpeg";
		public const string JSON = "application/json";
		public const string OTF = "font/otf";
		public const string Midi = "audio/midi";
		/// <summary>
		/// MSExcel holds the same string as XLS, and MSWord the same as DOC.
		/// </summary>
		public const string MSExcel = "application/vnd.ms-excel";
		public const string MSWord = "application/msword";
		public const string PDF = "application/pdf";
		public const string PNG = "image/png";
		public const string RTF = "text/rtf";
		public const string Text = "text/plain";
		public const string TTF = "font/ttf";
		public const string WOFF = "font/woff";
		public const string WOFF2 = "font/woff2";
		public const string XML = "text/xml";
		public const string XLS = "application/vnd.ms-excel";
		public const string XLSX = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
		public const string ZIP = "application/x-zip-compressed";

		public const string ASF = "video/x-ms-asf";
		public const string AVI = "video/x-msvideo";

		public const string DOTX = "application/vnd.openxmlformats-officedocument.wordprocessingml.template";

		/// <summary>
		/// MIDI and Midi are distinct members with different strings: audio/mid here, audio/midi
		/// for Midi.
		/// </summary>
		public const string MIDI = "audio/mid";
		public const string MPEG = "video/mpeg";

		public const string XLTX = "application/vnd.openxmlformats-officedocument.spreadsheetml.template";
		public const string XLAM = "application/vnd.ms-excel.addin.macroEnabled.12";
		public const string XLSB = "application/vnd.ms-excel.sheet.binary.macroEnabled.12";
		public const string XLSM = "application/vnd.ms-excel.sheet.macroEnabled.12";

		public const string WAV = "audio/x-wav";
		public const string WMV = "video/x-ms-wmv";

		/// <summary>
		/// MAP shares JSON's string, so the content type alone cannot tell them apart.
		/// </summary>
		public const string MAP = "application/json";

		public const string SVG = "image/svg+xml";

		public const string MP4 = "video/mp4";

		public const string WEBM = "video/webm";
		public const string OGV = "video/ogg";

		public const string EXE = "application/vnd.microsoft.portable-executable";

		/// <summary>
		/// The generic binary type, matching the OCTET_STREAM enum member.
		/// </summary>
		public const string OCTET_STREAM = "application/octet-stream";
	}

}
