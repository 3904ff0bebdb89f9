/*
 * Tests the networking helpers: HTTP download and upload against an in-process server, reading a
 * response URI, rebuilding a remote-call response from JSON, and building DNS information from
 * XML. Each HTTP test starts its own LocalHttpServer, whose handler builds the response bytes from
 * the request and its body; the using block disposes the server once the assertion has run.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using FentaNex.Net;
using FentaNex.Net.Dns;
using FentaNex.Net.RemoteCall;
using FentaNex.Web;
using Xunit;

namespace ME.EShop.Tests
{
    public class NetTests
    {
        [Fact]
        public void HttpGet_ReadsText()
        {
            // The handler echoes the verb and path, so "GET /page" proves both the method used and
            // that server.Url + "page" reached /page.
            using (var server = new LocalHttpServer((rq, body, rs) => Encoding.UTF8.GetBytes(rq.HttpMethod + " " + rq.Url.AbsolutePath)))
                Assert.Equal("GET /page", HttpClient.DownloadText(server.Url + "page"));
        }

        [Fact]
        public void HttpPost_SendsBody_GzipAnswerIsUnpacked()
        {
            using (var server = new LocalHttpServer((rq, body, rs) =>
            {
                // The echoed body goes back gzip-compressed with a Content-Encoding header, so the
                // plain "a=1&b=2" only comes out if UploadBytes_DownloadText unpacks it.
                rs.AddHeader("Content-Encoding", "gzip");
                using (var ms = new MemoryStream())
                {
                    // The GZipStream is disposed before ToArray so its last block is flushed into
                    // ms.
                    using (var gz = new GZipStream(ms, CompressionMode.Compress)) gz.Write(body, 0, body.Length);
                    return ms.ToArray();
                }
            }))
                Assert.Equal("a=1&b=2", HttpClient.UploadBytes_DownloadText(server.Url, Encoding.UTF8.GetBytes("a=1&b=2"), EMimeType.JSON));
        }

        [Fact]
        public void GetResponseURI_AddressWithoutScheme_GivesNull()
        {
            Assert.Null(ME.HttpWebRequestExtensions.GetResponseURI("www.example.test"));
        }

        [Fact]
        public void RemoteCallResponse_ServerExceptionIsRebuilt()
        {
            var response = Response.CreateFromJSON("{\"ReturnValue\":null,\"Exception\":{\"TypeName\":\"System.Exception\",\"Message\":\"Chyba\",\"StackTrace\":\"at X\"}}");

            Assert.Null(response.ReturnValue);
            Assert.Equal(("System.Exception", "Chyba"), (response.Exception.TypeName, response.Exception.Message));
            // A password of a single space makes building or saving the credentials throw
            // ArgumentException.
            Assert.Throws<System.ArgumentException>(() => new Credentials("admin", " ").SaveToJSDict());
        }

        [Fact]
        public void DnsInfo_FromXml()
        {
            var info = DnsInfo.CreateFromXML(
                "<DnsInfo Name=\"example.cz\"><Rec>" +
                "<A Addr=\"192.0.2.1\" TTL=\"300\"/>" +
                "<MX Exch=\"mx1.example.cz\" Pref=\"10\" TTL=\"60\"/><MX Exch=\"mx2.example.cz\" Pref=\"20\" TTL=\"60\"/>" +
                "<SOA TTL=\"3600\" Expire=\"1\" Minimum=\"2\" MName=\"ns.example.cz\" Refresh=\"3\" Retry=\"4\" RName=\"r.example.cz\" Serial=\"2024010101\"/>" +
                "</Rec></DnsInfo>");

            Assert.Equal("192.0.2.1", info.IP);
            // mx1 is both listed first and has the lower Pref (10 against 20), so this pair holds
            // under either ordering.
            Assert.Equal(("mx1.example.cz", "mx2.example.cz"), (info.PrimaryMailServer, info.SecondaryMailServer));
            Assert.Equal(3600, info.TTLSec); // the larger of the A and SOA TTLs
            Assert.Null(DnsInfo.CreateFromXML(""));
        }
    }
}
