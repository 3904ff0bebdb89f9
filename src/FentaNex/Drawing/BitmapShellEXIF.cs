/*
 * Wraps a bitmap for EXIF output, encoding it into a byte array with the encoder the base class
 * returns for this format.
 */
namespace FentaNex.Drawing
{
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Linq;

	/// <summary>
	/// Implementuje formát EXIF.
	/// </summary>
	public class BitmapShellEXIF : BitmapShell
	{
		public override BitmapShellImageFormat ShellImageFormat { get => BitmapShellImageFormat.EXIF; }
		public override byte[] SaveToArray()
		{
			using (var memImage = new MemoryStream())
			{
				ImageCodecInfo codecInfo = GetEncoderInfo(ShellImageFormat);
				// Default encoder settings are used because no parameters are passed.
				Bitmap.Save(memImage, codecInfo, null);
				return memImage.ToArray();
			}
		}

		/// <summary>
		/// Internal, so only code in this assembly creates it; both arguments go unchanged to the
		/// base constructor.
		/// </summary>
		internal BitmapShellEXIF(MemoryStream memBitmap, System.Drawing.Bitmap bitmap) : base(memBitmap, bitmap) { }
	}
}
