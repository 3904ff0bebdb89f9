using System.Linq;
using System.Windows.Forms;
using ME.BaseForms;
using ME.Editor;
using ME.Editor.Forms;
using ME.EShop.DataEx;
using ME.EShop.Forms;
using FentaNex.Cms.WebServer;
using Xunit;
using static ME.EShop.Tests.FormsListTests;

namespace ME.EShop.Tests
{
    /// <summary>What the shop-server stand-in answers, seen through the program's forms and classes.</summary>
    public class ShopServerStandInTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public ShopServerStandInTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// Nastavení objednávek e-shopu on a fresh data folder (its table empty): the values chosen
        /// and confirmed are shown when the form is opened again in the same session.
        /// </summary>
        [Fact]
        public void NastaveniEShopOrder_ChosenValuesAreShownOnReopen()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            Drive(() => NastaveniEShopOrderForm.RunForm(master, null), f =>
            {
                ((Combo40)Ctl(f, "comboEx_Sablona")).SelectedItem = "Základní";
                ((Combo40)Ctl(f, "comboEx_ObchodniPodminkyPage")).SelectedItem = "O nás";
                Ok(f);
            });
            string strSablona = null, strPage = null;
            Drive(() => NastaveniEShopOrderForm.RunForm(master, null), f =>
            {
                strSablona = Ctl(f, "comboEx_Sablona").Text;
                strPage = Ctl(f, "comboEx_ObchodniPodminkyPage").Text;
            });
            Assert.Equal(("Základní", "O nás"), (strSablona, strPage));
        }

        /// <summary>
        /// An old address typed into the main window's address box, redirected (Web → Přesměrování)
        /// to a product's address: the window follows the redirect to the product's page.
        /// </summary>
        [Fact]
        public void Redirect_MainWindowFollowsItToTheTarget()
        {
            var ds = Shop.Login();
            var target = ds.SelectAll<Url>().Single(u => u.URL == "/caje/zeleny-caj-sencha");
            new URLRedirect(ds) { URL = "/stary-caj", TargetUrl = target }.Insert();
            using (var frm = new AppForm())
            {
                var engine = new WebEngine(frm, ds, new CurrentStatusFeederData { DataSource = ds });   // as OtevriWeb
                typeof(AppForm).GetProperty("WebEngine").SetValue(frm, engine);
                frm.Browser.DocumentCompleted += engine.AxWebBrowser_DocumentCompleted;
                engine.RedirectIfUrl("/stary-caj");
                Assert.Contains("/caje/zeleny-caj-sencha", frm.ToolStripTextBox_URL.Text);
                Assert.Equal("Zelený čaj Sencha", engine.CurrentUrl.Produkt.Nazev);
            }
        }

        /// <summary>The invoice's PDF at the address FakturaUni.ShowFakturaPDF opens: a PDF of that invoice.</summary>
        [Fact]
        public void FakturaPdf_IsAPdfOfTheInvoice()
        {
            FakturaUni faktura = Shop.Login().SelectAll<FakturaUni>().First();
            string strPdf = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(new System.Net.WebClient().DownloadData(faktura.GetPdfURL_WithProtocol()));
            Assert.StartsWith("%PDF-", strPdf);
            Assert.Contains("(Faktura " + faktura.CisloFakturyKomplet + ")", strPdf);
        }

        /// <summary>
        /// Hotel → Nastavení → Hlavní nastavení, mail for the reception: the seed's template of type
        /// Novinka is offered and stored with the mail.
        /// </summary>
        [Fact]
        public void HotelNastaveni_MailRecepce_TakesTheSeedsNovinkaTemplate()
        {
            var ds = Shop.Login();
            Drive(() => ME.EShop.FormOld.HotelNastaveni.Run(new MasterInfo { DataManagerCached = ds }),
                f => f.BeginInvoke((System.Action)((Button)Ctl(f, "button_Rezervace")).PerformClick),
                f =>
                {
                    Ctl(f, "textBox_Odesilatel").Text = "obchod@obchod.example";
                    Ctl(f, "textBox_Komu").Text = "recepce@obchod.example";
                    ((Combo40)Ctl(f, "comboEx_Sablona")).SelectedItem = "Novinka";
                    Ok(f);
                },
                Ok);
            Assert.Equal("Novinka", Shop.Login().SelectAll<MailDescriptor>().Single(m => m.Komu == "recepce@obchod.example").Sablona.Nazev);
        }

        /// <summary>
        /// Formát obrázku reopened on a picture (80 × 60) sized 120 × 90, then 40 × 20: ImageInfo
        /// takes the version of exactly that size from the shop, not one fitted into the original.
        /// </summary>
        [Fact]
        public void ImageInfo_ExactSizeFromVersion_IsTheSizeAskedFor()
        {
            var ds = Shop.Login();
            var png = new System.IO.MemoryStream();
            using (var bmp = new System.Drawing.Bitmap(80, 60))
                bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            string strUrl = ImageOriginal.RegisterImageByDataOnClient("pic.png", png.ToArray(), ds)
                .FindOrCreateVersion_FitInner_OnKlient(new System.Drawing.Size(80, 60)).AbsoluteURLWithDomain;
            foreach (var size in new[] { new System.Drawing.Size(120, 90), new System.Drawing.Size(40, 20) })
            {
                var info = new ImageInfo(ds);
                info.SetURLExactSizeFromImageVersion(strUrl, size);
                Assert.Equal(size, info.ImageSize);
            }
        }
    }
}
