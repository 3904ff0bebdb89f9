/*
 * Calls helpers from the shared libraries directly, with no shop, server or forms involved. Each
 * test checks fixed inputs against expected outputs, covering number parsing per culture, text
 * cleanup, text building, line search and MIME detection.
 */
using System.Linq;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;
using FentaNex.Web;
using Xunit;

namespace ME.EShop.Tests
{
    public class SysTests
    {
        [Fact]
        public void Culture_ReadsCzechAndExchangeNumbers()
        {
            Assert.Equal(1234.5m, "1234,5".ToDecimalOrDefault(Culture.csCZ));
            Assert.Equal(1234.5m, "1234.5".ToDecimalOrDefault(Culture.enUS));
            // A null input gives back the supplied default, 7, instead of failing.
            Assert.Equal(7m, ((object)null).ToDecimalOrDefault(Culture.enUS, 7m));
        }

        [Fact]
        public void String_RemovesDiacriticsAndSplitsSections()
        {
            Assert.Equal("Prilis zlutoucky kun", "Příliš žluťoučký kůň".RemoveDiacritics());
            // Pieces are trimmed and the empty piece after the final ';' is dropped, so ' a ; b ;'
            // gives exactly two items.
            Assert.Equal(new[] { "a", "b" }, " a ; b ;".SplitToSectionsTrim(";"));
        }

        [Fact]
        public void TextBuilder_BuildsLinesInItsMode()
        {
            var tb = new TextBuilder(TextBuilderMode.LF);
            // The expected string shows that AppendLine("b\n") adds a single line break, not two,
            // and that 1.5m is written with a dot.
            tb.Append("a = ").Append(5).AppendLine().AppendLine("b\n").Append(1.5m);
            Assert.Equal("a = 5\nb\n1.5", tb.ToString());
            // Replace changes the builder itself; only the first line contains "a".
            Assert.Equal("x = 5\nb\n1.5", tb.Replace("a", "x").ToString());
        }

        [Fact]
        public void TextLineSearch_FindsLinesIgnoringCase()
        {
            var found = TextLineSearch.SearchForMatch("one\nTwo\nthree two", "two", false).ToArray();
            Assert.Equal(new[] { 1, 2 }, found.Select(a => a.LineIndex));
        }

        [Fact]
        public void Mime_DetectsFromBytesThenName_AndMapsToMediaType()
        {
            byte[] png = new byte[24];
            new byte[] { 137, 80, 78, 71 }.CopyTo(png, 0);
            // The first four bytes of the PNG signature take precedence over the .pdf file name.
            Assert.Equal(EMimeType.PNG, MimeTypeUtils.DetectMimeTypeFromBytesOrFileName(png, "x.pdf"));
            // All-zero bytes match no signature, so the extension decides, whatever its case.
            Assert.Equal(EMimeType.PDF, MimeTypeUtils.DetectMimeTypeFromBytesOrFileName(new byte[24], "x.PDF"));
            Assert.Equal(Alvivel.Interfaces.Net.Mime.Enums.EMediaType.Image_Png, "image/png".MimeTypeToMediaType());
            Assert.Equal("image/png", EMimeType.PNG.ToMediaType());
            // A media type without a mapping throws rather than returning a default.
            Assert.Throws<ExceptionNotImplemented>(() => "image/gif".MimeTypeToMediaType());
        }
    }
}
