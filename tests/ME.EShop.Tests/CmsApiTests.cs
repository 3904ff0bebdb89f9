using System;
using System.Linq;
using System.Text;
using FentaNex.Cms.Api;
using FentaNex.FileFormat.JavaScript;
using ME.Automat.Data;
using Xunit;

namespace ME.EShop.Tests
{
    public class CmsApiTests
    {
        [Fact]
        public void RemoteCallClient_PostsNameParamsCredentials_AndReturnsReturnValue()
        {
            JSDict received = null;
            using (var server = new LocalHttpServer((req, body, resp) =>
            {
                received = JSDict.CreateFromJSONString(Encoding.UTF8.GetString(body));
                var ret = new JSDict { ["Answer"] = "ok" };
                return Encoding.UTF8.GetBytes(RemoteCallResponse.CreateFromReturnValue(ret).SaveToJSDict().JSON);
            }))
            {
                var client = new RemoteCallClient(new Uri(server.Url + "cms-api.aspx"));
                var creds = new RemoteCallCredentials { AccountName = "shop", Password = "pw" };
                JSDict ret = client.CallServer("VyctovaHodnota_ChangeValue", new JSDict { ["ID"] = "5" }, creds);

                Assert.Equal("ok", ret.GetStringChecked("Answer"));
                var request = new RemoteCallRequest(received);
                Assert.Equal("VyctovaHodnota_ChangeValue", request.FunctionName);
                Assert.Equal("5", request.FunctionParams.GetStringChecked("ID"));
                Assert.Equal("shop", request.Credentials.AccountName);
                Assert.Equal("pw", request.Credentials.Password);
            }
        }

        [Fact]
        public void RemoteCallClient_RemoteExceptionIsThrownWithOriginalTypeName()
        {
            var remote = new RemoteCallException("Bad password", "System.Security.SecurityException", "at Server");
            using (var server = new LocalHttpServer((req, body, resp) =>
                Encoding.UTF8.GetBytes(RemoteCallResponse.CreateFromException(remote).SaveToJSDict().JSON)))
            {
                var client = new RemoteCallClient(new Uri(server.Url));
                var ex = Assert.Throws<RemoteCallException>(() =>
                    client.CallServer("Any", new JSDict(), new RemoteCallCredentials { AccountName = "a", Password = "b" }));
                Assert.Equal("Bad password", ex.Message);
                Assert.Equal("System.Security.SecurityException", ex.OriginalExceptionTypeName);
                Assert.Equal("at Server", ex.StackTraceEx);
            }
        }

        [Fact]
        public void CmsApiResponse_SurvivesJson_WithChangedObjectsByEnumName()
        {
            var response = new CmsApiResponse
            {
                ReturnData = new JSDict { ["Nazev"] = "Modrá" },
                ChangedObjects = new CmsApiChangedObjects(new[] { ECmsObjectType.HodnotaVyctova, ECmsObjectType.Produkt }),
            };
            string strJson = response.SaveToJSDict().JSON;
            Assert.Contains("\"HodnotaVyctova\"", strJson);

            var back = new CmsApiResponse(JSDict.CreateFromJSONString(strJson));
            Assert.Equal("Modrá", back.ReturnData.GetStringChecked("Nazev"));
            Assert.Equal(new[] { ECmsObjectType.HodnotaVyctova, ECmsObjectType.Produkt }, back.ChangedObjects.NeedReload);
            Assert.Null(new CmsApiResponse(new JSDict()).ChangedObjects);
        }

        [Fact]
        public void RssChannel_LoadsFromUrl_NewestFirst_AndCapsLastItems()
        {
            const string strRss = "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>Shop</title>"
                + "<item><title>Old</title><link>http://shop.example/a</link><description>A</description><pubDate>Mon, 01 Jun 2026 08:00:00 GMT</pubDate></item>"
                + "<item><title>New</title><link>http://shop.example/b</link><description>B</description><pubDate>Wed, 03 Jun 2026 08:00:00 GMT</pubDate></item>"
                + "</channel></rss>";
            using (var server = new LocalHttpServer((req, body, resp) => { resp.ContentType = "text/xml; charset=utf-8"; return Encoding.UTF8.GetBytes(strRss); }))
            {
                var channel = new ME.EShop.Data.RSSChannel();
                channel.LoadFromURL(server.Url + "rss.xml");

                Assert.Equal(new[] { "New", "Old" }, channel.Items.Select(a => a.Title).ToArray());
                Assert.Equal("http://shop.example/b", channel.Items[0].Link);
                Assert.Single(channel.GetLastItems(1));
                Assert.Equal(2, channel.GetLastItems(5).Length);
            }
        }

        [Fact]
        public void Money_SumTreatsNullAsZero_AndDphIsGrossLessNet()
        {
            var items = new[] { new Money(100m, 121m), null, new Money(10.005m, 12.106m) };
            Money total = items.Sum(a => a);
            Assert.Equal(new Money(110.005m, 133.106m), total);
            Assert.Equal(23.101m, total.DPH);
            Assert.Equal(new Money(110.00m, 133.11m), total.Round2);
        }
    }
}
