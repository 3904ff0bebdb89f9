using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using FentaNex.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Linq;
using System.Net;
using FentaNex.IO;
using FentaNex.Sys;

namespace FentaNex.Drawing
{
    /// <summary>
    /// Zdokonalení objektu <seealso cref="System.Drawing.Bitmap"/> o podporu vlastnosti FileExtension
    /// </summary>
    public abstract class BitmapShell : IDisposable
    {
        /// <summary>
        /// Vlastní obrázek
        /// </summary>
        protected Bitmap Bitmap;

        /// <summary>
        /// Stream, ze kterého byl obrázek načten
        /// </summary>
        protected MemoryStream MemBitmap;

        #region Public static

        /// <summary>
        /// objekt <seealso cref="System.Drawing.Bitmap"/> nemá k dispozici URL adresu, ze které byl načten.
        /// Tento atribut uchovává originální URL adresu.
        /// </summary>
        public string OriginalURL;

        /// <summary>
        /// Vrátí velikost obrázku dohledaného na internetu podle URL
        /// </summary>
        /// <param name="strURL">URL adresa k původnímu obrázku</param>
        public static Size GetImageDimensions(string strURL)
        {
            // The picture is fully decoded and rotation-corrected. For Exif orientations 5 to 8
            // the width and height are therefore swapped relative to the stored pixels.
            using (BitmapShell bs = CreateFromFile(strURL))
            {
                return bs.Size;
            }
        }

        /// <summary>
        /// Gets the size of the image with the specified arrImageData
        /// </summary>
        public static Size GetImageDimensions(byte[] arrImageData)
        {
            using (BitmapShell bs = CreateFromBytes(arrImageData))
            {
                return bs.Size;
            }
        }

        /// <summary>
        /// Vrací typ obrázku na základě formátu obrázku.
        /// Vrací null v případě, že typ souboru
        /// není známý.
        /// </summary>
        /// <seealso cref="GetImageFormat"/>
        public static string GetFileExtension(byte[] arrImageData)
        {
            // The format comes from header bytes only, without decoding. It is worked out
            // separately from the ShellImageFormat of a loaded shell.
            BitmapShellImageFormat? imgFormat = GetImageFormat(arrImageData);
            return imgFormat == null ? null : imgFormat.Value.FileExtension();
        }

        public static string DetectMimeType(byte[] arrImageData)
        {
            BitmapShellImageFormat? imgFormat = GetImageFormat(arrImageData);
            return imgFormat == null ? null : imgFormat.Value.MimeType();
        }

        public static BitmapShell CreateFromFile(string strFilePath)
        {
            byte[] bin;
            FentaNex.IO.Path.ProtocolType pt = FentaNex.IO.Path.GetProtocolType(strFilePath);
            // HTTP and HTTPS addresses are downloaded. A FILE address has its URL prefix removed,
            // and anything else is read as a local path. OriginalURL stays null on the result.
            switch (pt)
            {
                case FentaNex.IO.Path.ProtocolType.HTTP:
                case FentaNex.IO.Path.ProtocolType.HTTPS:
                    WebClient wc = new WebClient();
                    bin = wc.DownloadData(strFilePath);
                    break;
                case FentaNex.IO.Path.ProtocolType.FILE:
                    strFilePath = FentaNex.IO.Path.RemoveURLPrefix(strFilePath);
                    bin = FentaNex.IO.File.ReadAllBytes(strFilePath);
                    break;
                default:
                    bin = FentaNex.IO.File.ReadAllBytes(strFilePath);
                    break;
            }
            return CreateFromBytes(bin);
        }

        public static BitmapShellImageFormat GetShellImageFormat(Bitmap bitmap)
        {
            SafeDictionary<ImageFormat, BitmapShellImageFormat> dictMap = new SafeDictionary<ImageFormat, BitmapShellImageFormat>();
            dictMap.Add(ImageFormat.Bmp, BitmapShellImageFormat.BMP);
            dictMap.Add(ImageFormat.Png, BitmapShellImageFormat.PNG);
            dictMap.Add(ImageFormat.Exif, BitmapShellImageFormat.EXIF);
            dictMap.Add(ImageFormat.Gif, BitmapShellImageFormat.GIF);
            dictMap.Add(ImageFormat.Icon, BitmapShellImageFormat.ICON);
            dictMap.Add(ImageFormat.Jpeg, BitmapShellImageFormat.JPEG);
            dictMap.Add(ImageFormat.Tiff, BitmapShellImageFormat.TIFF);
            // ImageFormat equality compares the format Guid, so the RawFormat of a loaded bitmap
            // matches these static instances.
            return dictMap[bitmap.RawFormat];
        }

        public static BitmapShell CreateFromBytes(byte[] arrData, string strOriginalURL = null)
        {
            // The stream is kept in the shell and not disposed here. A GDI+ Bitmap created from a
            // stream needs that stream for its whole lifetime.
            MemoryStream memBitmap = new MemoryStream(arrData);
            Bitmap bitmap = new Bitmap(memBitmap);
            // Rotation is applied right after decoding, so Size, resizing and saving all see the
            // upright image.
            CorrectBitmapRotation(bitmap);
            BitmapShellImageFormat format = GetShellImageFormat(bitmap);
            try
            {
                BitmapShell result;
                // TIFF is mapped by GetShellImageFormat but has no case here, so it ends up in
                // default and throws.
                switch (format)
                {
                    case BitmapShellImageFormat.PNG:
                        result = new BitmapShellPNG(memBitmap, bitmap);
                        break;
                    case BitmapShellImageFormat.JPEG:
                        result = new BitmapShellJPEG(memBitmap, bitmap);
                        break;
                    case BitmapShellImageFormat.BMP:
                        result = new BitmapShellBMP(memBitmap, bitmap);
                        break;
                    case BitmapShellImageFormat.EXIF:
                        result = new BitmapShellEXIF(memBitmap, bitmap);
                        break;
                    case BitmapShellImageFormat.GIF:
                        result = new BitmapShellGIF(memBitmap, bitmap);
                        break;
                    case BitmapShellImageFormat.ICON:
                        result = new BitmapShellICON(memBitmap, bitmap);
                        break;
                    default:
                        throw new ExceptionMessage("Neznámý formát obrázku");
                }
                result.OriginalURL = strOriginalURL;
                return result;
            }
            catch (Exception)
            {
                // On failure the stream and bitmap are released before rethrowing, so the caller
                // never receives a half-built shell.
                memBitmap?.Dispose();
                bitmap?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Převede specifické libovolný vstupní obrázek na nejlepší formát, který podporuje webový
        /// prohlížeč.
        /// - zachovává vstupní formát, ale jen pokud je ho možné použít na webu
        /// - pokud je vstupní formát málo podporovaný, pak konvertuje na jeden z běžných formátů
        /// - upravuje velikost obrázku podle parametru v param <see cref="size"/> - viz <seealso cref="ResizeUpTo"/>
        /// - provádí kompresní úpravy obrázku v souladu s parametrem<see cref="nQuality"/> - viz <seealso cref="SaveToArray"/>
        ///
        /// Pro kompresi v rozsahu 0-100, kde 100 znamená odbourávání optimalizací ušetřující datový tok a úložný prostor.
        /// </summary>
        public static (byte[] arrData, Size size, BitmapShellImageFormat format) CreateBitmapSuitableForWeb_Data(byte[] arrOriginalData, Size size, int nQuality)
        {
            using (BitmapShell result = CreateBitmapSuitableForWeb(arrOriginalData, size, nQuality))
            {
                // Serialization happens before the shell is disposed. The returned size is the
                // size after resizing.
                byte[] arrData = result.SaveToArray();
                return (arrData, result.Size, result.ShellImageFormat);
            }
        }

        /// <summary>
        /// Pokud se potřebuje uchovat instance <see cref="BitmapShell">objektu</see>
        /// i po jeho vytvoření, právě v tomto případě je nutný explicitní zápis
        /// using(BitmapShell bmp)....
        /// </summary>
        public static BitmapShell CreateBitmapSuitableForWeb(byte[] arrData, Size size, int nQuality)
        {
            BitmapShell bmpCopy = CreateFromBytes(arrData);
            bmpCopy.ResizeUpTo(size);
            // Resizing comes before the format check, so any JPEG conversion encodes the already
            // reduced image.
            if (bmpCopy.SuitableForWeb)
                return bmpCopy;

            // jinak pokud to není možné, pak image transformovat do JPEG, ale podle kompresního parametru
            BitmapShellJPEG result = bmpCopy.ConvertToJPEG(nQuality);
            // The intermediate shell is disposed here, so the caller owns only the shell that is
            // returned.
            bmpCopy.Dispose();
            return result;
        }

        public Bitmap CreateBitmapCopy()
        {
            return this.Bitmap.Clone() as Bitmap;
        }

        /// <summary>
        /// Metoda redukuje rozměry obrázku výhradně v souladu se zadanými parametry <see cref="size"/>
        /// </summary>
        public static (byte[] arrData, bool bResized) ResizeUpTo(byte[] arrOriginalImageData, Size size)
        {
            using (BitmapShell bitmap = CreateFromBytes(arrOriginalImageData))
            {
                bool bResized = bitmap.ResizeUpTo(size);
                // The data is re-encoded even when bResized is false, so the returned bytes can
                // differ from the input.
                byte[] arrResult = bitmap.SaveToArray();
                return (arrResult, bResized);
            }
        }

        /// <summary>
        /// Zjišťuje, podle obsahu pole bytů, jaký je to formát.
        /// Podporované formáty:
        /// JPEG
        /// JPEG Exif
        /// PNG
        /// GIF
        /// BMP
        /// </summary>
        public static BitmapShellImageFormat? GetImageFormat(byte[] arrBinary)
        {
            /* hlavičky kompatibilních formátů jsou uvedeny zde:
            JPEG,EXIF 	ÿØÿâ 	ÿØÿî
            PNG 	‰PNG   
            GIF 	GIF87a 	GIF89a
            BMP BM
            */
            if (arrBinary.Length > 20)
            {
                // The JPEG and EXIF checks compare bytes 6 to 9, while the other formats are
                // checked at the start of the data. Input of 20 bytes or fewer, including an empty
                // array, returns null.
                if (arrBinary[6] == 0x4a && arrBinary[7] == 0x46 && arrBinary[8] == 0x49
                        && arrBinary[9] == 0x46)
                    return BitmapShellImageFormat.JPEG;
                if (arrBinary[6] == 0x45 && arrBinary[7] == 0x78 && arrBinary[8] == 0x69
                        && arrBinary[9] == 0x66)
                    return BitmapShellImageFormat.EXIF;

                if (arrBinary[0] == 0x89 && arrBinary[1] == 0x50 && arrBinary[2] == 0x4e
                        && arrBinary[3] == 0x47)
                    return BitmapShellImageFormat.PNG;

                if (arrBinary[0] == 0x47 && arrBinary[1] == 0x49 && arrBinary[2] == 0x46
                        && arrBinary[3] == 0x38)
                    return BitmapShellImageFormat.GIF;

                if (arrBinary[0] == 0x42 && arrBinary[1] == 0x4D)
                    return BitmapShellImageFormat.BMP;
            }
            return null;
        }
        #endregion Public static

        #region Public Metody vlastní

        public int Width
        {
            get
            {
                return Bitmap.Width;
            }
        }

        public int Height
        {
            get
            {
                return Bitmap.Height;
            }
        }

        /// <summary>
        /// Size of the current image
        /// </summary>
        public Size Size
        {
            get { return new Size(Width, Height); }
        }

        /// <summary>
        /// Used for testing if the image is suitable for displaying in web browsers,
        /// usually GIF, JPG, PNG
        /// </summary>
        public bool SuitableForWeb
        {
            get
            {
                BitmapShellImageFormat f;
                // BMP, ICON and TIFF are not treated as web formats. CreateBitmapSuitableForWeb
                // converts them to JPEG.
                switch (f = this.ShellImageFormat)
                {
                    case BitmapShellImageFormat.JPEG:
                    case BitmapShellImageFormat.PNG:
                    case BitmapShellImageFormat.GIF:
                    case BitmapShellImageFormat.EXIF:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Vrací nový objekt s obrázkem převedeným do formátu JPEG
        /// </summary>
        public BitmapShellJPEG ConvertToJPEG(int nCompressionQuality = -1)
        {
            // The image is re-encoded and loaded again, so the result has its own stream and
            // bitmap. If the reloaded data is not classified as JPEG, the as-cast returns null.
            // OriginalURL is not carried over.
            byte[] arrData = BitmapShellJPEG.SaveToArray(Bitmap, nCompressionQuality);

            BitmapShell shell = CreateFromBytes(arrData);
            return shell as BitmapShellJPEG;
        }

        /// <summary>
        /// Change objec to a new size.
        /// if the new size is greater, than the old size, doesn't change anything.
        /// </summary>
        /// <returns>Vrací true v případě změny velikosti</returns>
        public bool ResizeUpTo(Size sizeMax, bool bEnforceRemake = false)
        {
            // Returns false and leaves the image untouched when it already fits. With
            // bEnforceRemake the image is always redrawn to the fitted size, so an image smaller
            // than sizeMax is enlarged.
            if (!bEnforceRemake && Bitmap.Width <= sizeMax.Width && (Bitmap.Height <= sizeMax.Height))
            {
                return false;
            }
            Size size = GetSizeUpTo(sizeMax);
            this.ResizeExact(size);
            return true;
        }

        /// <summary>
        /// Changes exactly the image size - no computations
        /// </summary>
        public void ResizeExact(Size size)
        {
            // The new bitmap is created from the size alone. A zero or negative width or height
            // makes the Bitmap constructor throw.
            Bitmap newImage = new Bitmap(size.Width, size.Height);
            using (Graphics gr = Graphics.FromImage(newImage))
            {
                gr.PixelOffsetMode = PixelOffsetMode.HighQuality;
                gr.CompositingQuality = CompositingQuality.HighQuality;
                gr.SmoothingMode = SmoothingMode.HighQuality;
                gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gr.DrawImage(Bitmap, 0, 0, size.Width, size.Height);
            }

            // The old bitmap is disposed only after drawing into the new one, because DrawImage
            // reads from it. MemBitmap stays open but no longer backs the current image.
            Bitmap.Dispose();
            Bitmap = newImage;
        }

        /// <summary>
        /// Returns the serialized data
        /// </summary>
        public abstract byte[] SaveToArray();

        /// <summary>
        /// Ukládá obrázek v aktuálním formátu do souboru <see cref="strTargetPath"/>
        /// </summary>
        public void Save(string strTargetPath)
        {
            byte[] arrData = this.SaveToArray();
            FentaNex.IO.File.WriteAllBytes(strTargetPath, arrData, 2000);
        }

        public abstract BitmapShellImageFormat ShellImageFormat
        {
            get;
        }

        /// <summary>
        /// Uvolňuje spravované prostředky vlastněné touto instancí <see cref="BitmapShell"/>.
        /// </summary>
        public void Dispose()
        {
            // The fields are set to null after disposal, so calling Dispose again does nothing.
            if (this.Bitmap != null)
            {
                this.Bitmap.Dispose();
                this.Bitmap = null;
            }
            if (this.MemBitmap != null)
            {
                this.MemBitmap.Dispose();
                this.MemBitmap = null;
            }
            GC.SuppressFinalize(this);
        }

        ~BitmapShell()
        {
            this.Dispose();
        }

        #endregion Public Metody vlastní

        #region Protected Metody

        /// <summary>
        /// The shell takes ownership of both the stream and the bitmap and disposes them in
        /// Dispose.
        /// </summary>
        protected BitmapShell(MemoryStream memBitmap, Bitmap bitmap)
        {
            MemBitmap = memBitmap;
            Bitmap = bitmap;
        }

        /// <summary>
        /// Vrací informaci o kodéru pro JPEG.
        /// </summary>
        public static ImageCodecInfo GetEncoderInfoJPEG() => GetEncoderInfo(BitmapShellImageFormat.JPEG);

        /// <summary>
        /// Gets the encoder for the specific image systemFormat from the given bitmapFormat
        /// </summary>
        protected static ImageCodecInfo GetEncoderInfo(BitmapShellImageFormat format)
        {
            string mimeType = null;
            switch (format)
            {
                case BitmapShellImageFormat.BMP:
                    mimeType = "image/bmp";
                    break;
                // EXIF images share the JPEG encoder. A format without a case leaves mimeType
                // null.
                case BitmapShellImageFormat.EXIF:
                    mimeType = "image/jpeg";
                    break;
                case BitmapShellImageFormat.GIF:
                    mimeType = "image/gif";
                    break;
                case BitmapShellImageFormat.ICON:
                    mimeType = "image/ico";
                    break;
                case BitmapShellImageFormat.JPEG:
                    mimeType = "image/jpeg";
                    break;
                case BitmapShellImageFormat.PNG:
                    mimeType = "image/png";
                    break;
                case BitmapShellImageFormat.TIFF:
                    mimeType = "image/tiff";
                    break;
            }
            return GetEncoderInfo(mimeType);
        }

        /// <summary>
        /// Returns null when no installed GDI+ encoder has this MIME type.
        /// </summary>
        protected static ImageCodecInfo GetEncoderInfo(string mimeType) => (from codec in ImageCodecInfo.GetImageEncoders()
                                                                            where codec.MimeType == mimeType
                                                                            select codec).FirstOrDefault();

        protected void CreateBitmap(byte[] arrBytes)
        {
            // Only for a shell whose bitmap and stream are still unset. Calling it a second time
            // throws, which keeps an existing bitmap from being leaked.
            if (Bitmap != null || MemBitmap != null)
                throw new Exception("Pokus o vytvoření již existující bitmapy");
            MemBitmap = new MemoryStream(arrBytes);
            Bitmap = new Bitmap(MemBitmap);
            CorrectBitmapRotation(Bitmap);
        }

        /// <summary>
        /// Provádí korigování orientace rotace podle Exif metadat do hodnoty 1 po případné iterpretaci pro zobrazování.
        /// </summary>
        private static void CorrectBitmapRotation(Bitmap bmp)
        {
            PropertyItem[] arrProp = bmp.PropertyItems;
            // 274 is the Exif Orientation tag. Images without it are left as loaded.
            PropertyItem propOrientation = arrProp.FirstOrDefault(prop => prop.Id == 274);
            if (propOrientation == null)
                return;
            // The tag must hold exactly two bytes. Only the first byte is read as the orientation
            // value.
            if (propOrientation.Value.Length != 2)
                return;
            // ověření vstupního argumentu
            int nOrient = propOrientation.Value[0];
            // Orientation 1 already means upright, so only 2 to 8 lead to a rotate or flip. Any
            // other value is ignored.
            if (nOrient < 2 || 8 < nOrient)
                return;
            System.Drawing.RotateFlipType flip = OrientationToFlipType(nOrient);
            bmp.RotateFlip(flip);
            // The upright value is written back to the bitmap's own property.
            propOrientation.Value[0] = 1;
            bmp.SetPropertyItem(propOrientation);
        }

        /// <summary>
        /// Maps an Exif orientation to the RotateFlip that makes the image upright. Values outside
        /// 1 to 8 map to the default, which is RotateNoneFlipNone.
        /// </summary>
        private static System.Drawing.RotateFlipType OrientationToFlipType(int nOrient)
        {
            switch (nOrient)
            {
                case 1:
                    return System.Drawing.RotateFlipType.RotateNoneFlipNone;

                case 2:
                    return System.Drawing.RotateFlipType.RotateNoneFlipX;

                case 3:
                    return System.Drawing.RotateFlipType.Rotate180FlipNone;

                case 4:
                    return System.Drawing.RotateFlipType.Rotate180FlipX;

                case 5:
                    return System.Drawing.RotateFlipType.Rotate90FlipX;

                case 6:
                    return System.Drawing.RotateFlipType.Rotate90FlipNone;

                case 7:
                    return System.Drawing.RotateFlipType.Rotate270FlipX;

                case 8:
                    return System.Drawing.RotateFlipType.Rotate270FlipNone;

                default:
                    return System.Drawing.RotateFlipType.RotateNoneFlipNone;
            }
        }

        /// <summary>
        /// Vrací velikost obrázku v odpovídajícím formátu.
        /// </summary>
        /// <param name="sizeMax">
        /// Objekt specifikuje přibližný pomér stran výstupní velikosti.
        /// </param>
        private Size GetSizeUpTo(System.Drawing.Size sizeMax)
        {
            // The smaller of the two ratios wins, so both sides fit inside sizeMax and the aspect
            // ratio is kept. For 4000x3000 into 800x800 the ratios are 0.2 and 0.2667. Width wins,
            // and the height is Round(600 + 0.5) = 600 with decimal banker's rounding, giving
            // 800x600.
            decimal ratioWidth = sizeMax.Width * 1m / Bitmap.Width;
            decimal ratioHeight = sizeMax.Height * 1m / Bitmap.Height;

            Size split;
            if (ratioWidth < ratioHeight)
                split = new Size(sizeMax.Width, (int)Math.Round(Bitmap.Height * ratioWidth + 0.5m));
            else
                split = new Size((int)Math.Round(Bitmap.Width * ratioHeight + 0.5m), sizeMax.Height);
            int dWidth = Math.Abs(split.Width - sizeMax.Width);
            int dHeight = Math.Abs(split.Height - sizeMax.Height);

            // When the result is within one pixel of sizeMax on both sides, sizeMax is returned
            // exactly. This absorbs rounding drift for images with the same aspect ratio.
            if (dHeight <= 1 &&
                dWidth <= 1)
            {
                return sizeMax;
            }
            return split;
        }

        public static Size ComputeFitBig(Size image, Size match)
        {
            // Both scale factors are capped at 1, so the image is never enlarged. The larger
            // factor makes the image cover the match box. For 1000x500 and 200x200 the factors are
            // 0.2 and 0.4, giving 400x200 after truncation.
            double _width = (double) match.Width / image.Width;
            double _height = (double) match.Height / image.Height;
            if (_width > 1) _width = 1;
            if (_height > 1) _height = 1;
            double _max = Math.Max(_width, _height);
            return new Size((int)(image.Width * _max), (int)(image.Height * _max));
        }

        public static Size ComputeFitInner(Size image, Size sizeOuterBox)
        {
            double _width = (double) sizeOuterBox.Width / image.Width;
            double _height = (double) sizeOuterBox.Height / image.Height;
            if (_width > 1) _width = 1;
            if (_height > 1) _height = 1;
            // The smaller factor keeps the whole image inside the box. For 1000x500 in 200x200 the
            // factor is 0.2. Math.Round(200.5) and Math.Round(100.5) give 200x100 with banker's
            // rounding.
            double _min = Math.Min(_width, _height);
            return new Size((int)Math.Round(image.Width * _min + 0.5), (int)Math.Round(image.Height * _min + 0.5));
        }
        #endregion Protected Metody
    }
}
