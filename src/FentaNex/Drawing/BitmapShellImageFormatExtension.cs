/*
 * Maps each image format value to a file extension and a MIME type, so a saved file's name and its
 * declared content type come from the same enum value.
 */
namespace FentaNex.Drawing
{
	using System;

	/// <summary>
	/// Rozšiřující metoda
	/// </summary>
	public static class BitmapShellImageFormatExtension
	{
		/// <summary>
		/// Vrátí koncovku souboru
		/// </summary>
		public static string FileExtension(this BitmapShellImageFormat format)
		{
			// Each of the seven named values has its own case, and EXIF gets ".jpeg" while JPEG
			// gets ".jpg".
			switch (format)
			{
				case BitmapShellImageFormat.JPEG: return ".jpg";
				case BitmapShellImageFormat.PNG: return ".png";
				case BitmapShellImageFormat.GIF: return ".gif";
				case BitmapShellImageFormat.TIFF: return ".tif";
				case BitmapShellImageFormat.BMP: return ".bmp";
				case BitmapShellImageFormat.ICON: return ".ico";
				case BitmapShellImageFormat.EXIF: return ".jpeg";
				// A value outside the named ones, such as one cast from the integer 7, throws a
				// plain Exception carrying the formatted value.
				default: throw new Exception("Neznámý formát: " + format.ToString());
			}
		}

		/// <summary>
		/// Vrátí MIME Type souboru
		/// </summary>
		public static string MimeType(this BitmapShellImageFormat format)
		{
			switch (format)
			{
				case BitmapShellImageFormat.JPEG: return "image/jpeg";
				case BitmapShellImageFormat.PNG: return "image/png";
				case BitmapShellImageFormat.GIF: return "image/gif";
				case BitmapShellImageFormat.TIFF: return "image/tiff";
				case BitmapShellImageFormat.BMP: return "image/bmp";
				case BitmapShellImageFormat.ICON: return "image/vnd.microsoft.icon";
				// EXIF shares the JPEG MIME type even though its file extension differs.
				case BitmapShellImageFormat.EXIF: return "image/jpeg";
				default: throw new Exception("Neznámý formát: " + format.ToString());
			}
		}
	}
}
