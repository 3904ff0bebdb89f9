/*
 * Exercises the CMS remote-call client and several data types without a shop database. The
 * remote-call tests start a LocalHttpServer whose handler gets the request and its body and
 * returns the bytes to send back, so each test both sees what the client posted and controls what
 * the client reads. The remaining tests round-trip CmsApiResponse through JSON, load an RSS feed
 * over HTTP, and check the arithmetic of Money and CenovaDanovaPolozka on objects built in memory.
 */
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
            // The handler keeps the posted body in received so that the asserts, after CallServer
            // returns, can check what the client sent.
            using (var server = new LocalHttpServer((req, body, resp) =>
            {
                received = JSDict.CreateFromJSONString(Encoding.UTF8.GetString(body));
                var ret = new JSDict { ["Answer"] = "ok" };
                // The reply is built the way a server would build it: the return value is wrapped
                // in a RemoteCallResponse and serialized to JSON.
                return Encoding.UTF8.GetBytes(RemoteCallResponse.CreateFromReturnValue(ret).SaveToJSDict().JSON);
            }))
            {
                var client = new RemoteCallClient(new Uri(server.Url + "cms-api.aspx"));
                var creds = new RemoteCallCredentials { AccountName = "shop", Password = "pw" };
                // CallServer waits for the handler's reply and returns the unwrapped return value,
                // which is why Answer can be read directly from ret.
                JSDict ret = client.CallServer("VyctovaHodnota_ChangeValue", new JSDict { ["ID"] = "5" }, creds);

                Assert.Equal("ok", ret.GetStringChecked("Answer"));
                // The captured request is parsed with RemoteCallRequest, so the name, parameters
                // and credentials are checked through the same parser a server would use.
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
            // The type name and stack trace travel as strings, so the client throws a
            // RemoteCallException that carries them instead of throwing a SecurityException.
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
            // ChangedObjects are written as enum names, not as numbers.
            Assert.Contains("\"HodnotaVyctova\"", strJson);

            var back = new CmsApiResponse(JSDict.CreateFromJSONString(strJson));
            Assert.Equal("Modrá", back.ReturnData.GetStringChecked("Nazev"));
            Assert.Equal(new[] { ECmsObjectType.HodnotaVyctova, ECmsObjectType.Produkt }, back.ChangedObjects.NeedReload);
            // An empty dictionary gives null ChangedObjects, not an empty set.
            Assert.Null(new CmsApiResponse(new JSDict()).ChangedObjects);
        }

        [Fact]
        public void RssChannel_LoadsFromUrl_NewestFirst_AndCapsLastItems()
        {
            // The feed lists Old before New, and New carries the later pubDate, so the expected
            // order New, Old shows that the channel sorts newest first.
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
                // GetLastItems caps the count at what the feed has: asking for 1 gives one item,
                // and asking for 5 still gives only the two.
                Assert.Single(channel.GetLastItems(1));
                Assert.Equal(2, channel.GetLastItems(5).Length);
            }
        }

        [Fact]
        public void Money_SumTreatsNullAsZero_AndDphIsGrossLessNet()
        {
            // The null item adds nothing to the sum: net 100 + 10.005 = 110.005 and gross 121 +
            // 12.106 = 133.106, so DPH is 133.106 − 110.005 = 23.101, and Round2 turns them into
            // 110.00 and 133.11.
            var items = new[] { new Money(100m, 121m), null, new Money(10.005m, 12.106m) };
            Money total = items.Sum(a => a);
            Assert.Equal(new Money(110.005m, 133.106m), total);
            Assert.Equal(23.101m, total.DPH);
            Assert.Equal(new Money(110.00m, 133.11m), total.Round2);
        }
    }

    /// <summary>
    /// These tests check price rules on objects built in memory against the idle data source.
    /// </summary>
    public class EShopDataRulesTests
    {
        // Nothing here reads or writes: the data source only has to exist (port 9 is never asked).
        static readonly ME.EShop.DataEx.DataManager_Shopconnect_Client Ds = new ME.EShop.DataEx.DataManager_Shopconnect_Client(
            new ME.EShop.DataEx.Shopconnect("http://127.0.0.1:9", "admin", "x", a => { }, a => { }), new ME.EShop.DataEx.DataExClassFactory());

        [Fact]
        public void CenovaDanovaPolozka_GrossAndVatFromNet_SumsRoundEachLine_RatesDistinctAscending()
        {
            var czk = new ME.EShop.DataEx.Currency(Ds);
            var dph21 = new ME.EShop.DataEx.CiselnikDPH(Ds) { ID = 1, ProcentoDPH = 21 };
            var dph12 = new ME.EShop.DataEx.CiselnikDPH(Ds) { ID = 2, ProcentoDPH = 12 };

            // A net price of 100 at 21 % gives 121 gross and 21 VAT.
            var p = new ME.EShop.Data.CenovaDanovaPolozka(100m, dph21, czk);
            Assert.Equal(121m, p.CenaSDPH);
            Assert.Equal(21m, p.DPH);
            // Multiplying scales the net amount and keeps the very same rate object.
            var triple = p * 3;
            Assert.Equal(300m, triple.CenaBezDPH);
            Assert.Same(dph21, triple.Dph);

            // Each 0.004 line rounds to 0 before summing, so the total is 0 and not the 0.01 that
            // rounding 0.012 would give.
            var drobne = Enumerable.Repeat(new ME.EShop.Data.CenovaDanovaPolozka(0.004m, dph12, czk), 3).ToArray();
            Assert.Equal(0m, ME.EShop.Data.CenovaDanovaPolozka_Extension.SumaCenBezDPH(drobne));

            // p and triple share the 21 % rate, so it appears once, and the rates come out
            // ascending: 12, 21.
            var rates = ME.EShop.Data.CenovaDanovaPolozka_Extension.PouziteDanoveSazby(new[] { p, drobne[0], triple });
            Assert.Equal(new[] { 12m, 21m }, rates.Select(a => a.ProcentoDPH).ToArray());
        }
    }
}
