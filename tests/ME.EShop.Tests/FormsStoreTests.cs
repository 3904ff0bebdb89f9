using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ME.Editor.Forms;
using ME.EShop.DataEx;
using ME.EShop.Forms;
using Xunit;
using static ME.EShop.Tests.FormsListTests;

namespace ME.EShop.Tests
{
    /// <summary>
    /// Forms that store what the user gave them: each is driven as the menu opens it, and the
    /// shop-server stand-in (and the SMS gateway stand-in) is read afterwards.
    /// </summary>
    public class FormsStoreTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public FormsStoreTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>Web → Externí odkazy: a changed external link keeps its address, no redirect is added.</summary>
        [Fact]
        public void ExternalLinks_ChangedLink_KeepsItsAddress()
        {
            Drive(() => SeznamExternalLinks.Run(new MasterInfo { DataManagerCached = Shop.Login() }),
                f => { var g = Grid(f); Type(g, Row(g, "https://www.example.org/caj").Cells[0], "https://www.example.org/caje"); Click(f, "toolStripButton_UlozitZmeny"); },
                f => f.Close());
            var fresh = Shop.Login();
            Assert.Equal("https://www.example.org/caje", fresh.SelectByID<Url>(12).URL);
            Assert.DoesNotContain(12, fresh.SelectAll<URLRedirect>().Select(a => a.TargetUrlID));
        }

        /// <summary>
        /// Produkty → Smazat and Aktuální produkt → Smazat produkt: the product goes with its
        /// category rows and its address.
        /// </summary>
        [Fact]
        public void ProductDelete_BothPaths_DeleteItsCategoriesAndUrl()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            Drive(() => SeznamProduktu.Run(master),
                f => { var g = Grid(f); g.CurrentCell = Row(g, "CAJ-001").Cells[0]; Click(f, "toolStripButton_Smazat"); },
                f => f.DialogResult = DialogResult.Yes,
                f => f.Close());
            Drive(() => ProduktForm.RunSmazat(master.DataManagerCached.SelectByID<Produkt>(2)),
                f => f.DialogResult = DialogResult.Yes);
            var fresh = Shop.Login();
            // (ids only: xunit would print the data objects through all their lazy properties)
            Assert.Equal(new[] { 3 }, fresh.SelectAll<Produkt>().Select(a => a.ID));
            Assert.Equal(new[] { 3 }, fresh.SelectAll<ProduktKategorie>().Select(a => a.ProduktID));
            Assert.Empty(fresh.SelectAll<Url>().Select(a => a.ID).Intersect(new[] { 5, 6 }));
        }

        /// <summary>SMS → Zákazníci → Nová: the new customer is stored with the number typed into its row.</summary>
        [Fact]
        public void SmsZakaznici_New_StoresItsNumber()
        {
            Drive(() => SeznamSmsZakaznici.Run(new MasterInfo { DataManagerCached = Shop.Login() }),
                f => Click(f, "toolStripButton_Nova"),
                f => { var g = Grid(f); Type(g, g.CurrentCell, "777111222"); Click(f, "toolStripButton_UlozitZmeny"); },
                f => f.Close());
            var telefony = Shop.Login().SelectAll<ME.EShop.DataEx.SmsZakaznik>().Select(a => a.Telefon ?? "").ToArray();
            Assert.Contains("777111222", telefony);
            Assert.DoesNotContain("", telefony);
        }

        /// <summary>SMS → Okruhy → Nová: a customer added to the new circle is its member.</summary>
        [Fact]
        public void SmsOkruhy_NewCircleWithNewCustomer_HasTheMember()
        {
            Drive(() => SeznamSmsOkruhu.Run(new MasterInfo { DataManagerCached = Shop.Login() }),
                f => Click(f, "toolStripButton_Nova"),
                f => { Ctl(f, "textBox_Nazev").Text = "Novinky"; f.BeginInvoke((Action)(() => ((Button)Ctl(f, "button_NovyZakaznik")).PerformClick())); },
                f => { Assert.IsType<SmsNovyZakaznik>(f); Ctl(f, "textBox_Telefon").Text = "777888999"; Ok(f); },
                f => Ok(f),
                f => f.Close());
            var okruh = Shop.Login().SelectAll<ME.EShop.DataEx.SmsOkruh>().Single(a => a.Nazev == "Novinky");
            Assert.Equal(new[] { "777888999" }, okruh.SmsZakaznici.Select(a => a.Telefon));
        }

        /// <summary>
        /// SMS → Odeslat SMS: a send the gateway refuses shows its error only, stores nothing and
        /// the form stays open; the next send is stored and Nastavení shows the credit the gateway
        /// answered.
        /// </summary>
        [Fact]
        public void SmsOdeslat_RefusedSend_NotReportedNorStored_CreditFromTheGateway()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            var boxes = new List<string>();
            string strKredit = null;
            using (new SmsGatewayTests())   // the gateway stand-in: account eshop/tajne, credit 100
            {
                var nastaveni = ME.EShop.DataEx.SmsNastaveni.GetNastaveni(master.DataManagerCached);
                nastaveni.UserName = "eshop";
                nastaveni.Password = "spatne";
                nastaveni.Update();
                Action<Form> send = f => f.BeginInvoke((Action)(() => ((Button)Ctl(f, "button_Odeslat")).PerformClick()));
                Drive(() => SmsOdeslat.RunForm(master),
                    f => { var okruh = (ComboBox)Ctl(f, "comboEx_Okruh"); okruh.SelectedIndex = okruh.FindStringExact("Stálí zákazníci"); Ctl(f, "textBox_TextSMS").Text = "Nove caje jsou tu"; send(f); },
                    f => f.DialogResult = DialogResult.Yes,
                    f => { boxes.Add(BoxText(f)); f.Close(); },
                    f => { Assert.IsType<SmsOdeslat>(f); Assert.Empty(Shop.Login().SelectAll<SmsMessageSent>().Select(a => a.ID)); nastaveni.Password = "tajne"; nastaveni.Update(); send(f); },
                    f => f.DialogResult = DialogResult.Yes,
                    f => { boxes.Add(BoxText(f)); f.Close(); });
                Drive(() => ME.EShop.DataEx.SmsNastaveni.RunForm(master),
                    f => { strKredit = Ctl(f, "textBox_Kredit").Text; f.Close(); });
            }
            Assert.Equal(new[] { "SMS manager - chyba č. 3", "SMS byla úspěšně odeslána" }, boxes);
            Assert.Single(Shop.Login().SelectAll<SmsMessageSent>().Select(a => a.MessageText));
            Assert.Equal((100m - 1.10m).ToString("N2"), strKredit);
        }

        /// <summary>SMS → Odeslané zprávy → Otevřít: the sent message opens in its form.</summary>
        [Fact]
        public void SmsOdeslaneZpravy_Open_ShowsTheMessage()
        {
            var ds = Shop.Login();
            new SmsMessageSent(ds) { MessageText = "Ochutnavka v sobotu", DatumOdeslani = DateTime.Now, OkruhNazev = "Stálí zákazníci", PocetSMS = 1 }.Insert();
            string strText = null;
            Drive(() => SeznamSmsZprav.Run(new MasterInfo { DataManagerCached = ds }),
                f => { var g = Grid(f); g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[2].FormattedValue?.ToString() == "Ochutnavka v sobotu").Cells[0]; Click(f, "toolStripButton_Otevrit"); },
                f => { Assert.IsType<SmsMessageSentForm>(f); strText = Ctl(f, "textBox_Zprava").Text; f.Close(); },
                f => f.Close());
            Assert.Equal("Ochutnavka v sobotu", strText);
        }
    }
}
