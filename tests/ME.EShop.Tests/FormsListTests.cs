using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ME.Editor.Forms;
using ME.EShop.DataEx;
using ME.EShop.Forms;
using Xunit;

namespace ME.EShop.Tests
{
    public class FormsListTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public FormsListTests(ShopServerFixture shop) { Shop = shop; }

        [Fact]
        public void SeznamAutoSenderGroups_ListsTheGroupsOfTheDataManager()
        {
            var ds = Shop.Login();
            new ME.EShop.DataEx.AutoSenderGroup(ds) { Nazev = "Novinky" }.Insert();

            string[] nazvy = null;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var form = Application.OpenForms.OfType<SeznamAutoSenderGroups>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                Application.Idle -= idle;
                var grid = form.Controls.Find("dataGrid", true).OfType<ME.DataGridEx.DataGridView>().Single();
                nazvy = grid.GetAllObjects().OfType<ME.EShop.DataEx.AutoSenderGroup>().Select(a => a.Nazev).ToArray();
                form.Close();
            };
            Application.Idle += idle;
            SeznamAutoSenderGroups.RunForm(new MasterInfo { DataManagerCached = ds });

            Assert.Equal(new[] { "Novinky" }, nazvy);
        }

        /// <summary>
        /// The lists edited in their grid (Nová adds a row, Uložit změny saves, Smazat deletes after
        /// the question): each step is seen in a fresh read of the shop. TypyProduktu has one
        /// column (re-selecting the saved row once threw there).
        /// </summary>
        [Theory]
        [InlineData("TypyProduktu")]
        [InlineData("SlevoveSkupiny")]
        [InlineData("TypyDopravy")]
        [InlineData("DarkovePoukazy")]
        public void GridList_AddChangeDelete_IsSavedToTheShop(string strList)
        {
            var ds = Shop.Login();
            var master = new MasterInfo { DataManagerCached = ds };
            var (run, names) = new Dictionary<string, (Action, Func<DataManagerCached, IEnumerable<string>>)>
            {
                ["TypyProduktu"] = (() => SeznamTypuProduktu.Run(master), d => d.SelectAll<TypProduktu>().Select(a => a.Nazev)),
                ["SlevoveSkupiny"] = (() => SeznamSlevovychSkupin.Run(master), d => d.SelectAll<SlevovaSkupina>().Select(a => a.Nazev)),
                ["TypyDopravy"] = (() => SeznamTypuDopravy.Run(master), d => d.SelectAll<TypDopravy>().Select(a => a.Nazev)),
                ["DarkovePoukazy"] = (() => FentaNex.App.Klient.Forms.SeznamDarkovyPoukazKampan.Run(ds), d => d.SelectAll<DarkovyPoukazKampan>().Select(a => a.Nazev)),
            }[strList];
            var seen = new List<string[]>();
            Drive(run,
                f => { Click(f, "toolStripButton_Nova"); },
                f => { var g = Grid(f); Type(g, g.CurrentCell, "Nový"); Click(f, "toolStripButton_UlozitZmeny"); },
                f => { seen.Add(names(Shop.Login()).ToArray()); var g = Grid(f); Type(g, Row(g, "Nový").Cells[0], "Změněný"); Click(f, "toolStripButton_UlozitZmeny"); },
                f => { seen.Add(names(Shop.Login()).ToArray()); var g = Grid(f); g.CurrentCell = Row(g, "Změněný").Cells[0]; Click(f, "toolStripButton_Smazat"); },
                f => { Assert.Contains("Opravdu chcete smazat", BoxText(f)); f.DialogResult = DialogResult.Yes; },
                f => f.Close());
            Assert.Contains("Nový", seen[0]);
            Assert.Equal(("Změněný", false), (seen[1].Single(a => a.StartsWith("Změněný")), seen[1].Contains("Nový")));
            Assert.DoesNotContain("Změněný", names(Shop.Login()));
        }

        /// <summary>
        /// The SMS menu: a new circle goes through its editor, which refuses an empty name with the
        /// program's message and stays open; the named circle is saved.
        /// </summary>
        [Fact]
        public void SmsOkruhy_NewCircleThroughTheEditor_IsSaved()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            string strRefused = null;
            Drive(() => SeznamSmsOkruhu.Run(master),
                f => Click(f, "toolStripButton_Nova"),
                f => { Assert.IsType<ME.EShop.Forms.SmsOkruh>(f); Ok(f); },
                f => { strRefused = BoxText(f); f.Close(); },
                f => { Assert.IsType<ME.EShop.Forms.SmsOkruh>(f); Ctl(f, "textBox_Nazev").Text = "Noví zákazníci"; Ok(f); },
                f => f.Close());
            Assert.Equal("Nastavte název", strRefused);
            Assert.Contains(Shop.Login().SelectAll<ME.EShop.DataEx.SmsOkruh>(), a => a.Nazev == "Noví zákazníci");
        }

        /// <summary>
        /// SMS: the settings show the shop's account (stored encoded) decoded; the gateway account
        /// typed into them is what SmsOdeslat sends with, through
        /// the program's gateway client to the gateway stand-in; a too short text is refused first;
        /// the sent message is logged with its circle.
        /// </summary>
        [Fact]
        public void SmsOdeslat_SendsToTheCircleThroughTheGateway_AndLogsIt()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            using (new SmsGatewayTests())   // the gateway stand-in (account eshop/tajne), SMSBRANA_URL points at it
            {
                string strUser = null;
                Drive(() => SmsNastaveni.RunForm(master),
                    f => { strUser = Ctl(f, "textBox_UserName").Text; Ctl(f, "textBox_UserName").Text = "eshop"; Ctl(f, "textBox_Password").Text = "tajne"; Ok(f); });
                var boxes = new List<string>();
                Drive(() => SmsOdeslat.RunForm(master),
                    f => { var okruh = (ComboBox)Ctl(f, "comboEx_Okruh"); okruh.SelectedIndex = okruh.FindStringExact("Stálí zákazníci"); Ctl(f, "textBox_TextSMS").Text = "Ahoj"; f.BeginInvoke((Action)(() => ((Button)Ctl(f, "button_Odeslat")).PerformClick())); },
                    f => { boxes.Add(BoxText(f)); f.Close(); },
                    f => { Ctl(f, "textBox_TextSMS").Text = "Nové čaje jsou tu"; f.BeginInvoke((Action)(() => ((Button)Ctl(f, "button_Odeslat")).PerformClick())); },
                    f => { boxes.Add(BoxText(f)); f.DialogResult = DialogResult.Yes; },
                    f => { boxes.Add(BoxText(f)); f.Close(); });   // sent: the form closes itself
                Assert.Equal("obchod", strUser);
                Assert.Equal("Odesílaná zpráva je příliš krátká", boxes[0]);
                Assert.Equal("SMS byla úspěšně odeslána", boxes[2]);
            }
            var sent = Assert.Single(Shop.Login().SelectAll<SmsMessageSent>());
            Assert.Equal(("Nove caje jsou tu", "Stálí zákazníci", 1), (sent.MessageText, sent.OkruhNazev, sent.PocetSMS));
        }

        /// <summary>
        /// Runs a modal form; on each timer tick the topmost visible form goes to the next step
        /// (a step that opens a modal dialog does so after the tick returns: Click, Ok).
        /// </summary>
        internal static void Drive(Action run, params Action<Form>[] steps)
        {
            int i = 0;
            Exception error = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (form == null) return;
                    if (i >= steps.Length || error != null) { form.BeginInvoke((Action)form.Close); return; }
                    try { steps[i++](form); } catch (Exception ex) { error = ex; }
                };
                timer.Start();
                run();
            }
            if (error != null) throw new Exception("step " + i, error);
            Assert.Equal(steps.Length, i);
        }

        internal static DataGridView Grid(Form f) => f.Controls.Find("dataGrid", true).OfType<DataGridView>().Single();
        internal static DataGridViewRow Row(DataGridView g, string strText) => g.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].FormattedValue?.ToString() == strText);
        internal static Control Ctl(Form f, string strName) => f.Controls.Find(strName, true).Single();

        /// <summary>Types into a grid cell as the user does: edit mode, text, end of edit.</summary>
        internal static void Type(DataGridView g, DataGridViewCell cell, string strText)
        {
            g.CurrentCell = cell;
            g.BeginEdit(true);
            g.EditingControl.Text = strText;
            g.EndEdit();
        }

        internal static void Click(Form f, string strButton) => f.BeginInvoke((Action)(() =>
            f.Controls.OfType<Control>().SelectMany(AllToolStrips).SelectMany(t => t.Items.Cast<ToolStripItem>())
                .Single(a => string.Equals(a.Name, strButton, StringComparison.OrdinalIgnoreCase)).PerformClick()));
        internal static void Ok(Form f) => f.BeginInvoke((Action)(() => ((Button)Ctl(f, "button_OK")).PerformClick()));

        static IEnumerable<ToolStrip> AllToolStrips(Control c) =>
            (c is ToolStrip t ? new[] { t } : new ToolStrip[0]).Concat(c.Controls.OfType<Control>().SelectMany(AllToolStrips));

        /// <summary>The text of Mono's message box (its form keeps it in msgbox_text).</summary>
        internal static string BoxText(Form f) =>
            f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(f) as string;
    }
}
