namespace FentaNex.Drawing
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using BitmapET = System.Drawing.Bitmap;

    /// <summary>
    /// Implementuje formát JPEG.
    /// </summary>
    public class BitmapShellJPEG : BitmapShell
	{
		/// <summary>
		/// Selects the JPEG encoder used by SaveToArray.
		/// </summary>
		public override BitmapShellImageFormat ShellImageFormat { get => BitmapShellImageFormat.JPEG; }

		/// <summary>
		/// Kompresní paremetr JPEGu - rozmezí 0-100
		/// </summary>
		public int CompressionQuality
		{
			get
			{
				// The default of -1 means the quality is chosen automatically from the image size.
				return nCompressionQuality;
			}
			set
			{
				// No range check is made here; a negative value means automatic, and a value above
				// 100 makes the encoder use its default.
				nCompressionQuality = value;
			}
		}

		/// <summary>
		/// Vrátí JPEG
		/// </summary>
		/// <returns>JPEG</returns>
		public override byte[] SaveToArray()
		{
			// Uses the stored quality, so an unset value of -1 triggers the automatic choice.
			return SaveToArray(Bitmap, CompressionQuality);
		}

        /// <summary>
        /// Vrátí JPEG
        /// </summary>
        /// <returns>JPEG</returns>
        public static byte[] SaveToArray(BitmapET bmp, int nCompressionQuality = -1)
		{
            // Any negative value is replaced by a quality derived from the pixel area.
            if(nCompressionQuality<0)
                nCompressionQuality = CompressionQualityAutomatic(bmp);

			ImageCodecInfo codecInfo = GetEncoderInfoJPEG();
			/// JPEG compression level - rozsah 0..100
			EncoderParameters encParms = null;
			// Values above 100 leave the parameters null, so the codec's default quality is used.
			if (0 <= nCompressionQuality && 100 >= nCompressionQuality)
			{
				var jpegQuality = new EncoderParameter(Encoder.Quality, nCompressionQuality);

				encParms = new EncoderParameters(1);
				encParms.Param[0] = jpegQuality;
			}
			using (var memImage = new MemoryStream())
			{
				bmp.Save(memImage, codecInfo, encParms);
				return memImage.ToArray();
			}
		}

		/// <summary>
		/// Na základě velikosti obrázk určí kvalitu enkódování JPEG.
		/// </summary>
		/// <param name="bmp">vstupní bitmapa</param>
		/// <returns>vrátí citu 0-100</returns>
		private static int CompressionQualityAutomatic(BitmapET bmp)
		{
			// The product is computed in int before widening to long, so it is exact only for
			// areas up to int.MaxValue.
			long nArea = bmp.Width * bmp.Height;

			// Smaller images get higher quality, e.g. 300x400 = 120000 gives 90 and 800x600 =
			// 480000 gives 80.
			if (10000 > nArea) // 100x100
				return 100;
			else if (60000 > nArea) // 200x300
				return 95;
			else if (150000 > nArea) // 375x400
				return 90;
			else if (280000 > nArea) // 375x750
				return 85;
			else
				return 80;
		}

		/// <summary>
		/// Kompresní parametr
		/// </summary>
		private int nCompressionQuality = -1;

		/// <summary>
		/// Internal constructor, so instances are created only within the library.
		/// </summary>
		internal BitmapShellJPEG(MemoryStream memBitmap, System.Drawing.Bitmap bitmap) : base(memBitmap, bitmap) { }
	}
}
