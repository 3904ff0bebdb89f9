/*
 * Runs the shop server as a child process on a free loopback port with a fresh data folder, shared
 * by every test class that takes ShopServerFixture as an xUnit class fixture, and stops it and
 * deletes the folder when the class is done. The server tests change data through one login and
 * check it through a fresh login, so each check reads what the server stored rather than what a
 * login's cache still holds. DataLayerTransferTests needs no server: it checks the transfer text
 * encoding, table-name lookup and row import on bytes built in the test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using FentaNex.Sys;
using ME.EShop.DataEx;
using Xunit;

namespace ME.EShop.Tests
{
    /// <summary>
    /// The shop-server stand-in (stubs/ShopServer, built by build/test.sh) on a free 127.0.0.1
    /// port with a fresh data folder made from its seed set.
    /// </summary>
    public sealed class ShopServerFixture : IDisposable
    {
        /// <summary>
        /// Child process running the server; Dispose kills it if it is still alive.
        /// </summary>
        readonly Process Server;
        /// <summary>
        /// A GUID-named folder under the system temp path, so separate fixture instances never
        /// share server data.
        /// </summary>
        readonly string DataDir;
        public readonly string Url;

        public ShopServerFixture()
        {
            // Binding to port 0 makes the OS pick a free port. The listener is stopped at once so
            // that the server can bind the same port.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int nPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            Url = "http://127.0.0.1:" + nPort;
            DataDir = Path.Combine(Path.GetTempPath(), "shop-data-" + Guid.NewGuid().ToString("N"));
            // Climbs five folders up from the test binaries to reach the server build, so it
            // depends on the test output layout.
            string strDll = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/ShopServer/bin/Debug/net10.0/ShopServer.dll"));
            // The paths are quoted so that a temp or build path with spaces stays one argument.
            Server = Process.Start(new ProcessStartInfo("dotnet", $"\"{strDll}\" --port {nPort} --data \"{DataDir}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            // Redirected output and error are read and dropped. Without reading them, the child
            // could block once a pipe buffer fills.
            Server.OutputDataReceived += (s, e) => { };
            Server.ErrorDataReceived += (s, e) => { };
            Server.BeginOutputReadLine();
            Server.BeginErrorReadLine();
            // Polls up to 200 times, 100 ms apart (about 20 seconds), until a TCP connect
            // succeeds. The first accepted connection ends the constructor.
            for (int i = 0; i < 200; i++)
            {
                try { using (var c = new TcpClient("127.0.0.1", nPort)) return; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            // Reached only if no connect succeeded in all 200 tries.
            throw new Exception("shop-server stand-in did not start");
        }

        /// <summary>
        /// The tests call this again to get a read that does not share an earlier login's cached
        /// tables; see CachedTable_ShowsAnotherClientsChangeOnlyAfterReset.
        /// </summary>
        public DataManagerCached Login(string strPassword = "shop123") =>
            DataManagerCached_ForCommandLineApps.Create(Url, "admin", strPassword);

        public void Dispose()
        {
            // Failures while killing an exiting process and while deleting a folder with held
            // files are swallowed, so cleanup goes on.
            try { if (!Server.HasExited) Server.Kill(); } catch { }
            Server.Dispose();
            try { Directory.Delete(DataDir, true); } catch { }
        }
    }

    public class DataLayerServerTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public DataLayerServerTests(ShopServerFixture shop) { Shop = shop; }

        [Fact]
        public void LoginReadInsertChangeDelete_EachChangeSeenInAFreshRead()
        {
            var ds = Shop.Login();
            // Relies on the product that the server's seed data holds.
            Assert.Contains(ds.SelectAll<Produkt>(), p => p.Nazev == "Zelený čaj Sencha");

            var produkt = new Produkt(ds) { Nazev = "Čaj Gyokuro", Code = "CAJ-009", TypProduktuID = 1 };
            produkt.Insert();
            Assert.True(produkt.ID > 0);
            // Reads through a fresh login, so the check sees the stored row and not the object
            // that ds holds.
            Assert.Equal("Čaj Gyokuro", Shop.Login().SelectByID<Produkt>(produkt.ID).Nazev);

            produkt.Nazev = "Čaj Gyokuro; 50 g";
            produkt.Update();
            Assert.Equal("Čaj Gyokuro; 50 g", Shop.Login().SelectByID<Produkt>(produkt.ID).Nazev);

            produkt.Delete();
            // A deleted ID is expected to give null, not an exception.
            Assert.Null(Shop.Login().SelectByID<Produkt>(produkt.ID));
        }

        [Fact]
        public void WrongPassword_IsRefusedWithTheProgramsMessage()
        {
            // A wrong password must fail at login itself, with the program's own message type.
            var ex = Assert.Throws<ExceptionMessage>(() => Shop.Login("spatne-heslo"));
            Assert.Contains("chybné jméno nebo heslo", ex.Message);
        }

        [Fact]
        public void CachedTable_ShowsAnotherClientsChangeOnlyAfterReset()
        {
            var ds = Shop.Login();
            // This first read fills ds's cached Produkt table.
            Assert.Equal("Černý čaj Assam", ds.SelectByID<Produkt>(2).Nazev);

            var other = Shop.Login().SelectByID<Produkt>(2);
            other.Nazev = "Černý čaj Assam TGFOP";
            // The change goes through a separate login, so ds is not told about it.
            other.Update();

            // ds still answers from its cached table, so it shows the old name.
            Assert.Equal("Černý čaj Assam", ds.SelectByID<Produkt>(2).Nazev);
            // Reset drops the cached Produkt table, so the next read goes to the server.
            ds.Reset<Produkt>();
            Assert.Equal("Černý čaj Assam TGFOP", ds.SelectByID<Produkt>(2).Nazev);
        }

        [Fact]
        public void PrilohaLangSpec_Update_KeepsTheRowAndSavesTheNewFile()
        {
            var spec = new PrilohaLangSpec(Shop.Login()) { Popis = "Ceník", Data = new byte[] { 1, 2, 3 } };
            spec.Insert();
            spec.Popis = "Ceník 2025";
            spec.Data = new byte[] { 4, 5 };
            // Update changes the name and replaces the stored bytes on the same row. The fresh
            // read below must return the second array, not the first.
            spec.Update();

            var fresh = Shop.Login().SelectByID<PrilohaLangSpec>(spec.ID);
            Assert.Equal("Ceník 2025", fresh.Popis);
            Assert.Equal(new byte[] { 4, 5 }, fresh.GetDataSure());
        }

        /// <summary>
        /// A table dropped from the cache (as MakeChanges does when the shop reports changes) and
        /// not read since: deleting one of its rows removes it and does not fail.
        /// </summary>
        [Fact]
        public void Delete_AfterTheTableWasDroppedFromTheCache_RemovesTheRow()
        {
            var ds = Shop.Login();
            var produkt = new Produkt(ds) { Nazev = "Čaj Bancha", Code = "CAJ-010", TypProduktuID = 1 };
            produkt.Insert();
            // Drops the table from the cache between Insert and Delete, so Delete runs with no
            // cached table to remove the row from.
            ds.Reset<Produkt>();
            produkt.Delete();
            Assert.Null(Shop.Login().SelectByID<Produkt>(produkt.ID));
        }

        /// <summary>
        /// The events calendar with an event that has no web address: the event is listed, without
        /// a link.
        /// </summary>
        [Fact]
        public void Akce_CalendarEvent_WithoutUrl_IsListedWithoutLink()
        {
            var ds = Shop.Login();
            var poradatel = new AkcePoradatel(ds) { Nazev = "Čajovna U Lípy", Barva = "#336699" };
            poradatel.Insert();
            var akce = new Akce(ds) { Nazev = "Degustace", Zacatek = new DateTime(2026, 12, 21, 17, 0, 0), Konec = new DateTime(2026, 12, 21, 19, 0, 0), AkcePoradatelID = poradatel.ID };

            // The event is never inserted, so the conversion works on the object alone. The first
            // element of the returned array is that event's dictionary.
            var udalost = (FentaNex.FileFormat.JavaScript.JSDict)Akce.CalendarEventJSArray(new[] { akce })[0];

            Assert.Equal("Degustace", udalost["title"]);
            // An event with no web address gives no url value, so the calendar shows no link.
            Assert.Null(udalost["url"]);
        }

        /// <summary>
        /// A file taken in from another web: it is saved as an attachment, and taking it in again
        /// gives the same attachment.
        /// </summary>
        [Fact]
        public void Priloha_Domestikuj_SavesTheFileOnceAndGivesItsAddress()
        {
            byte[] arr = { 1, 2, 3 };
            // The local server answers every request with arr, whatever the path.
            using (var web = new LocalHttpServer((req, body, resp) => arr))
            {
                var ds = Shop.Login();
                // Downloads the file and returns its address under /soubory/. FindByURLRel then
                // finds the stored attachment through a fresh login.
                string strURL = Priloha.Domestikuj(web.Url + "Letak.pdf", "/soubory/", ds);
                Assert.Equal(arr, Priloha.FindByURLRel(strURL, Shop.Login()).GetDataSure());
                // A second call with the same source URL gives back the same address.
                Assert.Equal(strURL, Priloha.Domestikuj(web.Url + "Letak.pdf", "/soubory/", ds));
            }
        }

        /// <summary>
        /// The same file taken in twice as a language version of an attachment: the second time
        /// the first attachment is given back.
        /// </summary>
        [Fact]
        public void PrilohaLangSpecShell_Domestikuj_TheSameFileAgain_GivesTheFirstAttachment()
        {
            using (var web = new LocalHttpServer((req, body, resp) => new byte[] { 4, 5, 6 }))
            {
                var ds = Shop.Login();
                string strURL = PrilohaLangSpecShell.Domestikuj(web.Url + "katalog.pdf", "/soubory/", ds);
                Assert.Equal(strURL, PrilohaLangSpecShell.Domestikuj(web.Url + "katalog.pdf", "/soubory/", ds));
            }
        }

        /// <summary>
        /// A language taken into use after a first login read the allowed codes: a new login
        /// names it too.
        /// </summary>
        [Fact]
        public void LanguageCodesAllowed_OfANewLogin_NamesALanguageTakenIntoUseSince()
        {
            // The seed data allows cz and en, in that order.
            Assert.Equal(new[] { "cz", "en" }, Language.LanguageCodesAllowed(Shop.Login()));
            var ds = Shop.Login();
            var de = new Language(ds) { LangCode = "de", Nazev = "Deutsch", CeskyNazev = "německy" };
            de.Insert();
            // Only after this UsedLanguage row exists is de expected in a new login's list.
            var used = new UsedLanguage(ds) { LanguageID = de.ID, Poradi = 3 };
            used.Insert();

            Assert.Equal(new[] { "cz", "en", "de" }, Language.LanguageCodesAllowed(Shop.Login()));
            // Cleanup removes the link before the language it points to, so that later tests on
            // the shared server see only cz and en again.
            used.Delete();
            de.Delete();
        }
    }

    public class DataLayerTransferTests
    {
        [Fact]
        public void EncodeForTransfer_HidesLineBreaksAndSemicolons_DecodeBringsThemBack()
        {
            // A semicolon becomes ＃, CR becomes ！ and LF becomes ＂, so "a;b\r\nc" encodes to
            // "a＃b！＂c" and decoding reverses it.
            string strEncoded = Shopconnect.EncodeForTransfer("a;b\r\nc");
            Assert.Equal("a＃b！＂c", strEncoded);
            Assert.Equal("a;b\r\nc", Shopconnect.DecodeFromTransfer(strEncoded));
            // text holding the escape characters themselves but nothing to hide passes as it is
            Assert.Equal("x＃y", Shopconnect.EncodeForTransfer("x＃y"));
        }

        [Fact]
        public void TableNames_FollowTheClasses()
        {
            // The names follow no single rule (Produkty, Adresy, URLs), so each class carries its
            // own table name.
            Assert.Equal("Produkty", ClassFactoryAutogen.GetTableName<Produkt>());
            Assert.Equal("Adresy", ClassFactoryAutogen.GetTableName<Adresa>());
            Assert.Equal("URLs", ClassFactoryAutogen.GetTableName<Url>());
        }

        [Fact]
        public void Import_ReadsAValueOfEachColumnType()
        {
            // The connection is constructed but never contacted: the import below only parses the
            // bytes given to it.
            var shopconnect = new Shopconnect("http://127.0.0.1:9", "admin", "x", a => { }, a => { });
            var ds = new DataManager_Shopconnect_Client(shopconnect, new DataExClassFactory());
            // A header row of column names and then one data row. The text uses ＃ for its
            // semicolon, the decimal uses a comma and the date is written day.month.year.
            byte[] arr = Encoding.UTF8.GetBytes(
                "ID;HodnotaText;HodnotaInt;HodnotaDec;HodnotaDateTime;NoDefaultLanguageVersion\n" +
                "7;malý＃velký;42;1,5;24.12.2026 18:30:00;True\n");

            var h = Shopconnect.BinaryToArrayEx<HodnotaVyctova>(arr, ds).Single();

            Assert.Equal(7, h.ID);
            // The import decodes ＃ back to a semicolon.
            Assert.Equal("malý;velký", h.HodnotaText);
            Assert.Equal(42, h.HodnotaInt);
            Assert.Equal(1.5m, h.HodnotaDec);
            Assert.Equal(new DateTime(2026, 12, 24, 18, 30, 0), h.HodnotaDateTime);
            Assert.True(h.NoDefaultLanguageVersion);
        }
    }
}
