/*
 * Exercises the program's integration pieces without reaching outside the machine. These are the
 * product editor's search-site menu items, which launch a browser script named by ME_BROWSER, and
 * the CMS class factory with its carrier managers. They also include visitor and checkout data
 * round-tripped through JSON, loaders for postal, pickup-branch and region files written to
 * temporary folders, and the SMS queue XML. Tests that need stored data sign in through the shared
 * ShopServerFixture; the rest build their objects directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using FentaNex.Collections.Generic;
using Alvivel.Cms.ClassFactory;
using Alvivel.Interfaces.Cms;
using Alvivel.Interfaces.Cms.Carriers.BO;
using Alvivel.Interfaces.Cms.Carriers.DO;
using Xunit;

namespace ME.EShop.Tests
{
    public class IntegrationsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public IntegrationsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// The product editor's "Hledat na" items (Zboží.cz, Heureka.cz, Google Merchant) open the
        /// browser that ME_BROWSER names on that site's search for the product's name (here a
        /// script that writes down each address it gets).
        /// </summary>
        [Fact]
        public void ProduktForm_HledatNa_OpensTheBrowserOnEachSitesNameSearch()
        {
            // A uniquely named temp folder holds the browser script and the file it appends each
            // received address to.
            string dir = Path.Combine(Path.GetTempPath(), "h36-browser-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string script = Path.Combine(dir, "browser.sh"), got = Path.Combine(dir, "url.txt");
            // The script appends its first argument, the address the editor opens, as one line of
            // url.txt. Three menu clicks therefore give three lines.
            File.WriteAllText(script, "#!/bin/sh\necho \"$1\" >> \"" + got + "\"\n");
            // The script runs through /bin/sh and is made executable with chmod, so this test
            // needs a Unix-like host.
            System.Diagnostics.Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
            // The variable is set before the editor opens and cleared in the finally block, even
            // when an assertion fails.
            Environment.SetEnvironmentVariable("ME_BROWSER", script);
            var ds = Shop.Login();
            try
            {
                // RunForm below keeps the editor open until it is closed, so this timer drives it.
                // The first tick with a visible form clicks the three items. Later ticks close the
                // form once url.txt has three lines or the deadline in timer.Tag has passed.
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var form = Application.OpenForms.OfType<ME.Editor.Forms.ProduktForm>().FirstOrDefault();
                        if (form == null || !form.Visible) return;
                        // form.Tag records that the clicks were made, so later ticks only wait and
                        // never click a second time.
                        if (form.Tag == null)
                        {
                            form.Tag = "clicked";
                            // The menu items are private instance fields of the form, so they are
                            // fetched by reflection and clicked directly.
                            foreach (string item in new[] { "zbožíczToolStripMenuItem", "heurékaczToolStripMenuItem", "googleMerchantToolStripMenuItem" })
                                ((ToolStripMenuItem)typeof(ME.Editor.Forms.ProduktForm).GetField(item,
                                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form)).PerformClick();
                        }
                        else if ((File.Exists(got) && File.ReadAllLines(got).Length == 3) || DateTime.Now > (DateTime)timer.Tag)
                        {
                            timer.Stop();
                            form.Close();
                        }
                    };
                    // If the script never writes three lines, the form still closes after 20
                    // seconds, and the assertion below fails instead of the test hanging.
                    timer.Tag = DateTime.Now.AddSeconds(20);
                    timer.Start();
                    ME.Editor.Forms.ProduktForm.RunForm(ds, null, ds.SelectByID<ME.EShop.DataEx.Produkt>(3));
                }
                // The lines are sorted before comparing, since the three launches may write in any
                // order. Each address carries the product's name with its space encoded as "+".
                Assert.Equal(new[] {
                    "http://www.heureka.cz/?h[fraze]=Konvice+Tetsubin",
                    "http://www.zbozi.cz/?q=Konvice+Tetsubin",
                    "https://www.google.cz/search?safe=off&output=search&tbm=shop&q=Konvice+Tetsubin&oq=Konvice+Tetsubin" },
                    File.ReadAllLines(got).OrderBy(l => l));
            }
            finally
            {
                Environment.SetEnvironmentVariable("ME_BROWSER", null);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ClassFactory_CreatesEachServiceOnceAndMapsCarrierTypes()
        {
            // Reading VisitorStatusServices twice gives the same object, so the factory keeps one
            // instance. GetCarrierManager returns the same object as the matching property for
            // each of the three carrier types, and null for a type the factory has no manager for.
            var cf = new ClassFactoryCms();
            Assert.Same(cf.VisitorStatusServices, cf.VisitorStatusServices);
            Assert.NotNull(cf.VisitorCheckoutServices);
            Assert.Same(cf.Carriers.PPL_DeliveryToAddress, cf.Carriers.GetCarrierManager(ETypDopravce.PPL_Doruceni_na_adresu));
            Assert.Same(cf.Carriers.PPL_ParcelBox, cf.Carriers.GetCarrierManager(ETypDopravce.PPL_ParcelBox));
            Assert.Same(cf.Carriers.PPL_ParcelShop, cf.Carriers.GetCarrierManager(ETypDopravce.PPL_ParcelShop));
            Assert.Null(cf.Carriers.GetCarrierManager(ETypDopravce.Zasilkovna));
        }

        /// <summary>
        /// Keeps an in-memory carrier-type table for UpdateCarrierTypes. It starts with one type
        /// already present, answers existence from its list and appends on create.
        /// </summary>
        class CarrierTypesTable : ICarrierTypesDataObject
        {
            public List<ETypDopravce> Rows = new List<ETypDopravce> { ETypDopravce.GLS };
            public bool CarrierTypeExistsInDB(ETypDopravce carrierType) => Rows.Contains(carrierType);
            public void CreateCarrierType(ETypDopravce carrierType) => Rows.Add(carrierType);
        }

        [Fact]
        public void Carriers_UpdateCarrierTypes_AddsOnlyMissingRows()
        {
            var table = new CarrierTypesTable();
            var carriers = new ClassFactoryCms().Carriers;
            // Running the update twice shows it adds only missing types. The table starts at 1 row
            // and must end at exactly the number of enum values, so any duplicate would push the
            // count above it.
            carriers.UpdateCarrierTypes(table);
            carriers.UpdateCarrierTypes(table);
            Assert.Equal(Enum.GetValues(typeof(ETypDopravce)).Length, table.Rows.Count);
        }

        [Fact]
        public void PPL_ParcelBoxWidget_ShowsCzechParcelBoxes()
        {
            ICarrierManager box = new ClassFactoryCms().Carriers.PPL_ParcelBox;
            // The body widget is one div whose data attributes limit the map to one country and to
            // parcel boxes. The header needs exactly one script URL.
            Assert.Equal("<div id=\"ppl-parcelshop-map\"  data-countries=\"cz\" data-initialfilters=\"ParcelBox\" ></div>", box.GetWidgetCodeForHtmlBody());
            Assert.Equal(new[] { "https://www.ppl.cz/sources/map/main.js" }, box.GetWidgetHeaderScriptUrls());
        }

        [Fact]
        public void PPL_DeliveryToAddress_HasNoWidgetAndTakesOnlyCZ()
        {
            ICarrierManager home = new ClassFactoryCms().Carriers.PPL_DeliveryToAddress;
            Assert.False(home.NeedsAddressPickingWidget);
            // A carrier that needs no address-picking widget throws NotSupportedException when
            // asked for widget code, rather than giving an empty string.
            Assert.Throws<NotSupportedException>(() => home.GetWidgetCodeForHtmlBody());
            Assert.True(home.DeliversToCountry("CZ"));
            // Country codes are compared case-sensitively: "CZ" passes and "cz" does not.
            Assert.False(home.DeliversToCountry("cz"));
        }

        [Fact]
        public void Zasilkovna_WidgetIsTheScriptFileAtTheMappedPath()
        {
            string dir = Path.Combine(Path.GetTempPath(), "h9-zasilkovna-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "widget.js"), "Packeta.Widget.pick();");
            string asked = null;
            // map records the path the manager asks for and points it at the real file in the temp
            // folder. The test can then check both the requested path and the text returned.
            Func<string, string> map = p => { asked = p; return Path.Combine(dir, "widget.js"); };
            // Nothing in the program creates this carrier yet; it is internal, so reached by type name.
            var type = typeof(ClassFactoryCms).Assembly.GetType("Alvivel.Cms.Carriers.Zasilkovna.Zasilkovna_CarrierManager");
            // Activator passes map to the manager's constructor that takes the path-mapping
            // function.
            var zasilkovna = (ICarrierManager)Activator.CreateInstance(type, map);

            // The widget body is the mapped file's content, returned unchanged.
            Assert.Equal("Packeta.Widget.pick();", zasilkovna.GetWidgetCodeForHtmlBody());
            Assert.Equal("/glm/internal/Eshop/ProduktDetail/zasilkovna-widget.js", asked);
            Assert.Empty(zasilkovna.GetWidgetHeaderScriptUrls());
            Directory.Delete(dir, true);
        }

        [Fact]
        public void VisitorStatus_RoundTripsThroughJson()
        {
            var services = new ClassFactoryCms().VisitorStatusServices;
            // Deserializing null gives a new state on which NonemptyObject returns null, since
            // nothing is set yet.
            var state = services.DeserializeFromJsonString(null);
            Assert.Null(state.NonemptyObject());
            // The Ensure_ methods create the nested data objects on demand, so their fields can be
            // set on a fresh state.
            state.Ensure_CustomerInfoEx_Data().CustomerID = 42;
            state.Ensure_EshopCheckout_Data().Jmeno = "Jana";
            state.CaptchaQuery = "3+4";

            var back = services.DeserializeFromJsonString(services.SerializeToJsonString(state));
            Assert.Equal(42, back.CustomerInfoEx.CustomerID);
            // Data set through Ensure_EshopCheckout_Data comes back through EshopOrder_Data after
            // the round trip.
            Assert.Equal("Jana", back.EshopOrder_Data.Jmeno);
            Assert.Equal("3+4", back.CaptchaQuery);
        }

        [Fact]
        public void VisitorStatus_BrokenJsonStartsAnEmptyState()
        {
            var services = new ClassFactoryCms().VisitorStatusServices;
            // Unparsable JSON raises no error and gives an empty state. Serializing null, by
            // contrast, throws ArgumentNullException.
            var state = services.DeserializeFromJsonString("{ not json");
            Assert.NotNull(state);
            Assert.Null(state.NonemptyObject());
            Assert.Throws<ArgumentNullException>(() => services.SerializeToJsonString(null));
        }

        [Fact]
        public void Checkout_NewOrderLoadAndCopyAddress()
        {
            var checkout = new ClassFactoryCms().VisitorCheckoutServices;
            // The 26 arguments are positional. The test relies only on "Box" landing in the
            // special delivery name and "Praha" in the delivery town.
            var order = checkout.New_EshopOrder_Data("Jana", "Nová", "Dlouhá", "5", "Brno", "60200", null, "777", "j@example.test",
                "123", "CZ123", "", "Doma", "Jana", "Krátká", "7", "Praha", "11000", "", "Box", "a1", "a2", "a3", "a4", true, new[] { 1 });
            Assert.Equal("Box", order.SpecialniDoruceniNazev);

            var copy = checkout.Load_EshopCheckout_Data("{\"Jmeno\":\"X\",\"SpecialniDoruceniNazev\":\"Keep\"}");
            // CopyAddress overwrites the name and address fields of copy from order but keeps
            // copy's special delivery name. "X" becomes "Jana", and "Keep" stays.
            checkout.CopyAddress(order, copy);
            Assert.Equal("Jana", copy.Jmeno);
            Assert.Equal("Praha", copy.DodaciObec);
            Assert.Equal("Keep", copy.SpecialniDoruceniNazev);
        }

        [Fact]
        public void CeskaPosta_FreshCachedListIsReadWithoutDownload()
        {
            string dir = Path.Combine(Path.GetTempPath(), "h9-posta-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "CeskaPosta", "Data"));
            // Newer than the date given below, so the loader keeps it and never downloads.
            File.WriteAllText(Path.Combine(dir, "CeskaPosta", "Data", "zv_posty.csv"),
                "\"PSC\";\"OBEC\";\"OKRES\"\n11000;Praha;Praha\n60200;Brno;Brno-město\n60200;\"Brno; \"\"2\"\"\";Brno-město\n");
            // LoadDataSources takes the base folder and a date. The CSV under CeskaPosta/Data is
            // semicolon-separated, with quoted fields and doubled quotes inside them.
            var posty = ME.ThirdParty40.CeskaPosta.PostaLoader.LoadDataSources(dir, new DateTime(2000, 1, 1));
            Directory.Delete(dir, true);

            // Three data rows give two entries because entries are keyed by postal code. The
            // second 60200 row replaces the first, as its town "Brno; \"2\"" shows. A code not in
            // the file gives null instead of throwing.
            Assert.Equal(2, posty.Count);
            Assert.Equal("Brno; \"2\"", posty[60200].Obec);
            Assert.Equal("Praha", posty[11000].Okres);
            Assert.Null(posty[12345]);
        }

        [Fact]
        public void Zasilkovna_BranchXmlIsParsed()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<branch><id>77</id><name>Bratislava, Obchodná 5</name><street>Obchodná 5</street><city>Bratislava</city>" +
                "<zip>811 06</zip><country>sk</country><latitude>48.1486</latitude><longitude>17.1077</longitude>" +
                "<wheelchairAccessible>no</wheelchairAccessible><maxWeight>10</maxWeight>" +
                "<photos><photo><thumbnail>t.jpg</thumbnail><normal>n.jpg</normal></photo></photos>" +
                "<openingHours><compactShort>Po-Pá 8-18</compactShort><regular><monday>8:00-18:00</monday></regular>" +
                "<exceptions><exception><date>2026-12-24</date><hours>zavřeno</hours></exception></exceptions></openingHours></branch>");
            var branch = new ME.ThirdParty40.Zasilkovna.Branch();
            // Load reads the branch element. The last argument is a postal-code map, here empty,
            // and with it the district stays null.
            branch.Load(doc.DocumentElement, null, new SafeDictionary<int, ME.ThirdParty40.CeskaPosta.Posta>());

            Assert.Equal(77, branch.ID);
            Assert.Equal("Bratislava", branch.City);
            // Coordinates are parsed as decimals and the exception date as a DateTime from the
            // element text.
            Assert.Equal(48.1486m, branch.Latidude);
            Assert.Equal(10, branch.MaxWeight);
            Assert.Equal("n.jpg", Assert.Single(branch.Photos).Normal);
            Assert.Equal("8:00-18:00", branch.OpeningHours.Regular.Monday);
            Assert.Equal(new DateTime(2026, 12, 24), Assert.Single(branch.OpeningHours.Exceptions).Date);
            Assert.Null(branch.Okres);
        }

        [Fact]
        public void Region_PostalCodeListsEachMunicipalityOnce()
        {
            string dir = Path.Combine(Path.GetTempPath(), "h9-regiony-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // table writes a tab-separated file with a header row into the temp folder and returns
            // its path, so each loader reads a real file.
            Func<string, string, string> table = (name, text) => { string p = Path.Combine(dir, name); File.WriteAllText(p, text); return p; };
            // The loaders run in dependency order: regions, then districts linked to regions, and
            // municipalities linked to districts. Post offices come next, and finally the
            // postal-code links, which need both municipalities and post offices.
            var kraje = ME.Region.Kraj.LoadKrajeByID(table("Kraje.txt", "ID_Kraj\tNazevKraje\n1\tJihomoravský\n"));
            var okresy = ME.Region.Okres.LoadOkresy(table("Okresy.txt", "ID_Okres\tID_Kraj\tNazevOkresu\tPoradi\n7\t1\tBrno-venkov\t1\n"), kraje);
            var obce = ME.Region.Obec.LoadObce(table("Obce.txt", "ID_Obec\tID_Okres\tNazevObce\n100\t7\tŠlapanice\n101\t7\tPonětovice\n"), okresy);
            var posty = ME.Region.Posta.LoadPosty(table("Posty.txt", "PSC\tNazevPosty\n66451\tŠlapanice u Brna\n"));
            ME.Region.PscObce.LoadPscObce(table("PscObce.txt", "ID\tID_Obec\tPSC\n1\t100\t66451\n2\t101\t66451\n3\t100\t66451\n"), obce, posty);
            Directory.Delete(dir, true);

            var posta = posty[66451];
            // Three link rows point 66451 at municipality 100 twice and 101 once. ObceList holds
            // each municipality once, in first-seen order: Šlapanice, then Ponětovice.
            Assert.Equal(new[] { "Šlapanice", "Ponětovice" }, posta.ObceList.Select(o => o.Nazev));
            Assert.Equal("Jihomoravský", posta.ObceList[0].Okres.Kraj.Nazev);
            // Loading districts also fills each region's OkresyList with the same district objects
            // that the district lookup holds.
            Assert.Same(okresy[7], Assert.Single(kraje[1].OkresyList));
        }

        [Fact]
        public void SmsGateway_QueueHoldsOneSmsPerNumber()
        {
            // CreateXmlQueue builds one sms element per number under /queue, each with the same
            // message and an empty sender_id.
            string xml = new ME.ThirdParty.SMSBrana.Manager().CreateXmlQueue("Objednávka odeslána", new[] { "+420777111222", "+420777333444" });
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNodeList sms = doc.SelectNodes("/queue/sms");
            Assert.Equal(2, sms.Count);
            Assert.Equal("+420777333444", sms[1]["number"].InnerText);
            Assert.Equal("Objednávka odeslána", sms[0]["message"].InnerText);
            Assert.Equal("", sms[0]["sender_id"].InnerText);
        }
    }
}
