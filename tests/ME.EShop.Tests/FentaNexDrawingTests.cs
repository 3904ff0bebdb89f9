/*
 * Checks the bitmap wrapper against images built in memory. A helper paints a solid red bitmap and
 * encodes it in a chosen format. The tests feed those bytes to reading, resizing, saving, format
 * detection and web conversion.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using FentaNex.Drawing;
using Xunit;

namespace ME.EShop.Tests
{
    public class FentaNexDrawingTests
    {
        static byte[] Image(int nWidth, int nHeight, ImageFormat format)
        {
            using var bmp = new Bitmap(nWidth, nHeight);
            using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
            using var ms = new MemoryStream();
            bmp.Save(ms, format);
            return ms.ToArray();
        }

        [Fact]
        public void BitmapShell_ReadsResizesAndWritesPngFile()
        {
            // A random name under the temp folder keeps runs from sharing a file; the file is
            // deleted at the end only if every assert before it passes.
            string strFile = Path.Combine(Path.GetTempPath(), "h5-shell-" + Path.GetRandomFileName() + ".png");
            using (var shell = BitmapShell.CreateFromBytes(Image(400, 200, ImageFormat.Png)))
            {
                Assert.Equal(BitmapShellImageFormat.PNG, shell.ShellImageFormat);
                // Resizing keeps the aspect ratio: 400×200 fitted into 100×100 scales by the
                // smaller factor, 0.25, giving 100×50, which the file read back must match.
                Assert.True(shell.ResizeUpTo(new Size(100, 100)));
                Assert.Equal(new Size(100, 50), shell.Size);
                shell.Save(strFile);
            }
            using (var read = BitmapShell.CreateFromFile(strFile))
                Assert.Equal(new Size(100, 50), read.Size);
            Assert.Equal(".png", BitmapShell.GetFileExtension(File.ReadAllBytes(strFile)));
            File.Delete(strFile);
        }

        [Fact]
        public void BitmapShell_BmpIsConvertedToJpegForWeb_PngIsKept()
        {
            var bmp = BitmapShell.CreateBitmapSuitableForWeb_Data(Image(40, 30, ImageFormat.Bmp), new Size(100, 100), 80);
            Assert.Equal(BitmapShellImageFormat.JPEG, bmp.format);
            Assert.Equal(BitmapShellImageFormat.JPEG, BitmapShell.GetImageFormat(bmp.arrData));
            var png = BitmapShell.CreateBitmapSuitableForWeb_Data(Image(40, 30, ImageFormat.Png), new Size(100, 100), 80);
            Assert.Equal(BitmapShellImageFormat.PNG, png.format);
            // A bare four-byte array yields no format, so detection returns null instead of
            // guessing.
            Assert.Null(BitmapShell.GetImageFormat(new byte[] { 0x89, 0x50, 0x4e, 0x47 }));
        }
    }
}
