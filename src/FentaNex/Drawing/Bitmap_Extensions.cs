namespace FentaNex.Drawing
{
	using FentaNex.IO;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Linq;
	using System.Text;
	using BitmapET = System.Drawing.Bitmap;

	/// <summary>
	/// JPEG helpers on System.Drawing.Bitmap that share the encoder lookup with BitmapShell.
	/// </summary>
	public static class Bitmap_Extensions
	{
		/// <summary>
		/// Uloží bitmapu jako JPEG.
		/// </summary>
		/// <param name="bitmap">bitmapa k uložení</param>
		/// <param name="strFile">cesta k souboru</param>
		/// <param name="nCompressionQuality">kompresní síla JPEG (0-100)</param>
		public static void SaveToJpegFile(this BitmapET bitmap, string strFile, int nCompressionQuality)
		{
			// A quality outside 0..100 is passed through and the encoder then uses its default
			// quality.
			byte[] aby = bitmap.SaveToJpegBytes(nCompressionQuality);

			// Writing goes through FentaNex.IO.File with 2000 as its third argument rather than
			// through System.IO.File.
			FentaNex.IO.File.WriteAllBytes(strFile, aby, 2000);
		}

		/// <summary>
		/// Vrátí bajty JPEGu.
		/// </summary>
		/// <param name="bitmap">plátno bitmapa k uložení</param>
		/// <param name="nCompressionQuality">kompresní síla JPEG (0-100)</param>
		/// <returns>bajty JPEGu</returns>
		public static byte[] SaveToJpegBytes(this BitmapET bitmap, int nCompressionQuality)
		{
			ImageCodecInfo codecInfo = BitmapShell.GetEncoderInfoJPEG();

			/// JPEG compression level - rozsah 0..100
			EncoderParameters encParms = null;

			// Only a value from 0 to 100 sets the Quality parameter; otherwise null parameters
			// make the codec use its default.
			if (0 <= nCompressionQuality && 100 >= nCompressionQuality)
			{
				var jpegQuality = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, nCompressionQuality);

				encParms = new EncoderParameters(1);
				encParms.Param[0] = jpegQuality;
			}
			using (var memImage = new MemoryStream())
			{
				bitmap.Save(memImage, codecInfo, encParms);
				// ToArray copies the whole stream, so the returned bytes stay valid after the
				// stream is disposed.
				return memImage.ToArray();
			}
		}
	}
}
