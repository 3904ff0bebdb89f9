/*
 * Exercises the path, URL and data-URI helpers, pairing literal inputs with their expected
 * results, including the inputs that must be rejected.
 */
using System;
using System.Text;
using FentaNex.IO;
using Xunit;

namespace ME.EShop.Tests
{
    public class FentaNexIOTests
    {
        [Fact]
        public void Path_JoinsAndTakesUrlsApart()
        {
            Assert.Equal("a/b/c.txt", FentaNex.IO.Path.JoinPaths("a/b/", "/c.txt"));
            Assert.Equal("www.example.test:8080", FentaNex.IO.Path.GetDomain("https://www.example.test:8080/shop/item?id=1"));
            Assert.Equal(FentaNex.IO.Path.ProtocolType.HTTPS, FentaNex.IO.Path.GetProtocolType("HTTPS://x.test"));
            // The slug is trimmed, lower-cased and stripped of diacritics and the trailing period,
            // the double space becomes a single dash, and a leading slash is added.
            Assert.Equal("/caj-a-kava", FentaNex.IO.Path.ConvertToValidURL("  Čaj a  káva. "));
            // Adding lng keeps the existing id parameter, so both values read back from the new
            // URL.
            string strUrl = FentaNex.IO.Path.AddURLParam("/shop/item?id=1", "lng", "cs");
            Assert.Equal("cs", FentaNex.IO.Path.GetURLParam(strUrl, "lng"));
            Assert.Equal("1", FentaNex.IO.Path.GetURLParam(strUrl, "id"));
        }

        [Fact]
        public void DataUri_ReadsBase64AndTextPayloads()
        {
            DataUri uri = DataUri.CreateFromUriString("data:text/plain;charset=UTF-8;base64,SGVsbG8=");
            Assert.Equal("text/plain", uri.MediaType);
            Assert.Equal("UTF-8", uri.Charset);
            Assert.Equal("Hello", Encoding.ASCII.GetString(uri.Data));
            // Without ;base64, the payload after the comma is taken as text and returned as its
            // UTF-8 bytes.
            Assert.Equal(Encoding.UTF8.GetBytes("Čau"), DataUri.CreateFromUriString("data:,Čau").Data);
        }

        [Fact]
        public void DataUri_RejectsMissingPrefixAndExtraComma()
        {
            // Assert.Throws matches the exact type, so both failures must raise plain Exception,
            // not a subclass of it.
            Assert.Throws<Exception>(() => DataUri.CreateFromUriString("text/plain,abc"));
            Assert.Throws<Exception>(() => DataUri.CreateFromUriString("data:text/plain,a,b"));
        }
    }
}
