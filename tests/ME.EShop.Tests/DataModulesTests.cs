/*
 * Checks data-module classes. The date counts, day numbering, value parsing, type-by-name, copying
 * and totals tests use objects bound to a data source that is never contacted. The service,
 * invoice and product-language tests run against the shared shop server, change seed records
 * through one login and read the result through a fresh one. The last test runs a query over a
 * connection that cannot open.
 */
using System;
using System.Linq;
using System.Reflection;
using ME.EShop.DataEx;
using Xunit;

namespace ME.EShop.Tests
{
    public class DataModulesTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public DataModulesTests(ShopServerFixture shop) { Shop = shop; }

        // Nothing here reads or writes: the data source only has to exist (port 9 is never asked).
        static readonly DataManager_Shopconnect_Client Ds = new DataManager_Shopconnect_Client(
            new Shopconnect("http://127.0.0.1:9", "admin", "x", a => { }, a => { }), new DataExClassFactory());

        [Fact]
        public void CKTerminVSezone_CountsNightsAndDaysAndBuildsItsIdent()
        {
            // A span of seven nights: PocetNoci is the difference between the two dates (7), and
            // PocetDni counts both end days (8).
            var termin = new CKTerminVSezone(Ds) { TerminOd = new DateTime(2024, 7, 5), TerminDo = new DateTime(2024, 7, 12) };

            Assert.Equal(7, termin.PocetNoci);
            Assert.Equal(8, termin.PocetDni);
            Assert.Equal("050712072024", termin.Ident);
        }

        [Fact]
        public void HotelRezervaceDen_NumbersDaysFrom2000AndBack()
        {
            // Days count from the start of 2000 as day 0, so the third day gives 2 whatever the
            // time of day, and the day before the start gives -1.
            Assert.Equal(2, HotelRezervaceDen.GetCisloDne(new DateTime(2000, 1, 3, 17, 30, 0)));
            Assert.Equal(-1, HotelRezervaceDen.GetCisloDne(new DateTime(1999, 12, 31)));
            // Converting a leap day to its number and back gives the same date.
            Assert.Equal(new DateTime(2024, 2, 29), HotelRezervaceDen.GetDatumFromCisloDne(HotelRezervaceDen.GetCisloDne(new DateTime(2024, 2, 29))));
        }

        [Fact]
        public void CKTypPojisteni_GridValuesAreReadUsEnglish_NameLengthIsChecked()
        {
            var typ = new CKTypPojisteni(Ds);
            // The text is parsed with a dot as the decimal point, so "7.25" gives 7.25 whatever
            // the thread's culture.
            typ.SetValue("DenniSazba", "7.25");
            Assert.Equal(7.25m, typ.DenniSazba);

            // A name one character over Nazev_MaxLength makes the setter throw.
            Assert.Throws<FentaNex.Sys.ExceptionMessage>(() => typ.Nazev = new string('x', CKTypPojisteni.Nazev_MaxLength + 1));
        }

        [Fact]
        public void HotelZpusobPlatby_TypeIsTheMemberNamedByNazev_OtherNamesGiveNN()
        {
            // Nazev has to match the enum member's name exactly, case included, so "proforma"
            // gives NN.
            Assert.Equal(HotelZpusobPlatby.ETyp.Proforma, new HotelZpusobPlatby(Ds) { Nazev = "Proforma" }.Typ);
            Assert.Equal(HotelZpusobPlatby.ETyp.NN, new HotelZpusobPlatby(Ds) { Nazev = "proforma" }.Typ);
        }

        [Fact]
        public void ObjectNazevChecked_CopyTo_CopiesTheCheckedFlag()
        {
            var stitek = new AkceStitek(Ds) { Nazev = "Koncert" };
            // kopie starts unchecked; CopyTo from a checked wrapper must set its flag and keep the
            // name.
            var kopie = new ObjectNazevChecked<AkceStitek>(stitek, false);

            new ObjectNazevChecked<AkceStitek>(stitek, true).CopyTo(kopie);

            Assert.True(kopie.Checked);
            Assert.Equal("Koncert", kopie.Nazev);
        }

        [Fact]
        public void DarkovyPoukazPolozky_TotalWithoutVat_CountsEachItemsQuantity()
        {
            var arrPolozky = new[]
            {
                new DarkovyPoukazPolozka(Ds) { Nazev = "Poukaz 100 Kč", CenaBezDPH = 100m, Mnozstvi = 3 },
                new DarkovyPoukazPolozka(Ds) { Nazev = "Poukaz 50 Kč", CenaBezDPH = 50m, Mnozstvi = 1 },
            };

            // 100 × 3 + 50 × 1 = 350.
            Assert.Equal(350m, arrPolozky.CelkovaCenaBezDPH());
        }

        /// <summary>
        /// A saved service duplicated, given its own price and saved: the original keeps its price,
        /// and the duplicate gets the new one.
        /// </summary>
        [Fact]
        public void DoplnkovaSluzbaShell_DuplicateWithItsOwnPrice_OriginalKeepsItsPrice()
        {
            var ds = Shop.Login();
            // A new price (ID 0); it is saved first so that the service can point at cena.Cena.
            var cena = new CenaShell(ds, 0);
            cena.SetCenaBezDPH(ds.Status.DefaultCurrency, null, 50m);
            cena.UpdateSmart();
            var sluzba = new DoplnkovaSluzba(ds) { Nazev = "Dárkové balení", Cena = cena.Cena };
            sluzba.Insert();

            // The duplicate gets its own price. Setting 80 on it must leave the original's price
            // row at 50.
            var kopie = new DoplnkovaSluzbaShell(ds, sluzba).Duplicate();
            kopie.Nazev = "Velké dárkové balení";
            kopie.SetCenaBezDPH(ds.Status.DefaultCurrency, null, 80m);
            kopie.UpdateSmart();

            var ds2 = Shop.Login();
            // A fresh login reads the stored price of the original service.
            Assert.Equal(50m, new DoplnkovaSluzbaShell(ds2, sluzba).GetCenaBezDPH(ds2.Status.DefaultCurrency, null));
            // the duplicate is linked to its own new price
            var kopie2 = ds2.SelectByID<DoplnkovaSluzba>(kopie.DoplnkovaSluzba.ID);
            Assert.Equal(80m, new DoplnkovaSluzbaShell(ds2, kopie2).GetCenaBezDPH(ds2.Status.DefaultCurrency, null));
        }

        /// <summary>
        /// Invoice 1's only item at 21 % is moved to 12 % and saved: its VAT rows keep only the 12 % one.
        /// </summary>
        [Fact]
        public void FakturaUniShell_LastItemOfARateMoved_ItsVatRowIsDeleted()
        {
            // Invoice 1 in the seed data has exactly one item at 21 %.
            var shell = new FakturaUniShell(Shop.Login().SelectByID<FakturaUni>(1));
            shell.Polozky.Single(a => a.ProcentoDPH == 21).ProcentoDPH = 12;
            shell.UpdateSmart();

            // After saving, the invoice's VAT rows must hold only 12 %, so the 21 % row that no
            // item uses any more has been removed.
            Assert.Equal(new[] { 12m }, Shop.Login().SelectByID<FakturaUni>(1).DanovePolozky.Select(a => a.SazbaDPHProc));
        }

        /// <summary>
        /// A new English version of a product, saved with the product, is stored with its own URL.
        /// </summary>
        [Fact]
        public void ProduktShell_NewLanguageVersionSaved_GetsItsUrl()
        {
            var ds = Shop.Login();
            var produkt = new ProduktShell(ds, 2);
            // Language ID 2 is the seed set's English.
            var en = (ProduktLangSpecShell)produkt.CreateLanguageVersionAndInsert(ds.SelectByID<Language>(2), false);
            en.Nazev = "Assam black tea";
            produkt.UpdateSmart();

            // The URL is formed from the name, so "Assam black tea" gives "/assam-black-tea".
            Assert.Equal("/assam-black-tea", Shop.Login().SelectAll<ProduktLangSpec>().Single(a => a.ProduktID == 2).Url.URL);
        }

        /// <summary>
        /// A query whose connection cannot be opened fails when enumerated instead of giving no rows.
        /// </summary>
        [Fact]
        public void DataManagerSQLEnumerable_ConnectionCannotOpen_Throws()
        {
            // The constructor is not public, so it is called through reflection. A 2-second
            // connect timeout keeps the failure short.
            var sql = (DataManagerSQLEnumerable)Activator.CreateInstance(typeof(DataManagerSQLEnumerable), BindingFlags.NonPublic | BindingFlags.Instance,
                null, new object[] { "Data Source=127.0.0.1,9;Connect Timeout=2", "SELECT 1" }, null);

            // Nothing fails at construction: the failure comes only when enumeration opens the
            // connection, and it must surface as an SqlException rather than as an empty result.
            Assert.Throws<System.Data.SqlClient.SqlException>(() => { foreach (var row in sql) { } });
        }
    }
}
