/*
 * Wraps a bitmap for BMP output, encoding it into a byte array with the encoder the base class
 * returns for this format.
 */
namespace FentaNex.Drawing
{
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Linq;

	/// <summary>
	/// Implementuje formát BITMAP.
	/// </summary>
	public class BitmapShellBMP : BitmapShell
	{
		public override BitmapShellImageFormat ShellImageFormat { get => BitmapShellImageFormat.BMP; }
		public override byte[] SaveToArray()
		{
			using (var memImage = new MemoryStream())
			{
				ImageCodecInfo codecInfo = GetEncoderInfo(ShellImageFormat);
				// A null parameter set makes the save use the encoder's default settings.
				Bitmap.Save(memImage, codecInfo, null);
				return memImage.ToArray();
			}
		}

		/// <summary>
		/// Internal, so only code in this assembly creates it; both arguments go unchanged to the
		/// base constructor.
		/// </summary>
		internal BitmapShellBMP(MemoryStream memBitmap, System.Drawing.Bitmap bitmap) : base(memBitmap, bitmap) { }
	}
}
