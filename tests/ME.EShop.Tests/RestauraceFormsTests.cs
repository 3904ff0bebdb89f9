using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ME.EShop.DataEx;
using ME.EShop.Forms;
using Xunit;
using static ME.EShop.Tests.FullDataGridFormsTests;

namespace ME.EShop.Tests
{
    /// <summary>
    /// The list windows whose editors were added last (dish types, dishes, menus, CK partners):
    /// their Nový/Otevřít open the editor, OK saves through the data manager.
    /// </summary>
    public class RestauraceFormsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public RestauraceFormsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// Runs the modal list; once shown, act presses its buttons; each editor it opens gets fill;
        /// message boxes are answered and their texts collected; then the list is closed.
        /// </summary>
        static string[] WhileShown<TList, TEditor>(Action run, Action<TList> act, Action<TEditor> fill) where TList : Form where TEditor : Form
        {
            var messages = new System.Collections.Generic.List<string>();
            Timer Every(Action tick) { var t = new Timer { Interval = 50 }; t.Tick += (s, e) => tick(); t.Start(); return t; }
            bool bActed = false;
            var filled = new System.Collections.Generic.HashSet<Form>();
            using (Every(() =>
            {
                var box = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None);
                if (box == null) return;
                messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.DialogResult = DialogResult.Yes;
            }))
            using (Every(() =>
            {
                var editor = Application.OpenForms.OfType<TEditor>().FirstOrDefault(f => f.Visible && !filled.Contains(f));
                if (editor == null) return;
                filled.Add(editor);
                fill(editor);
            }))
            using (Every(() =>
            {
                var list = Application.OpenForms.OfType<TList>().FirstOrDefault(f => f.Visible);
                if (list == null || bActed) return;
                bActed = true;
                act(list);
                list.Close();
            }))
                run();
            return messages.ToArray();
        }

        /// <summary>Fills the name and presses OK; an editor that refuses it stays open and is closed by Storno.</summary>
        static void NameAndOK(Form editor, string strNazev)
        {
            editor.Controls.Find("textBox_Nazev", true).Single().Text = strNazev;
            editor.Controls.Find("button_OK", true).OfType<Button>().Single().PerformClick();
            if (editor.Visible) editor.Controls.Find("button_Cancel", true).OfType<Button>().Single().PerformClick();
        }

        /// <summary>
        /// Dish types (SeznamRestauraceTypyJidla): Nový inserts the named type, Otevřít on the seed's
        /// "Polévky" renames it, and an empty name is refused with "Nastavte název" (nothing stored).
        /// </summary>
        [Fact]
        public void SeznamRestauraceTypyJidla_NewAndRename_AreSaved_EmptyNameRefused()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            void Run() { using (var f = new SeznamRestauraceTypyJidla(master)) f.ShowIt(null, null); }

            WhileShown<SeznamRestauraceTypyJidla, FormRestauraceTypJidla>(Run, list => Press(list, "toolBarButton_Novy"), f => NameAndOK(f, "Dezerty"));
            Assert.Contains(Shop.Login().SelectAll<RestauraceTypJidla>(), a => a.Nazev == "Dezerty");

            WhileShown<SeznamRestauraceTypyJidla, FormRestauraceTypJidla>(Run, list =>
            {
                var grid = list.Controls.Find("dataGrid", true).OfType<ME.DataGridEx.DataGridView>().Single();
                grid.CurrentRowIndex = Array.FindIndex(grid.GetRowsArray().Cast<object[]>().ToArray(), r => r.Contains("Polévky"));
                Press(list, "toolBarButton_Otevrit");
            }, f => NameAndOK(f, "Polévky a vývary"));
            Assert.Equal("Polévky a vývary", Shop.Login().SelectByID<RestauraceTypJidla>(1).Nazev);

            int nCount = Shop.Login().SelectAll<RestauraceTypJidla>().Count();
            var messages = WhileShown<SeznamRestauraceTypyJidla, FormRestauraceTypJidla>(Run, list => Press(list, "toolBarButton_Novy"), f => NameAndOK(f, "  "));
            Assert.Contains("Nastavte název", messages);
            Assert.Equal(nCount, Shop.Login().SelectAll<RestauraceTypJidla>().Count());
        }

        /// <summary>
        /// Dishes (SeznamRestauraceJidla): Nový with the name of the seed's dish is refused with the
        /// dish's own rule; a new name is inserted.
        /// </summary>
        [Fact]
        public void SeznamRestauraceJidla_New_RefusesADuplicateName()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            void Run() { using (var f = new SeznamRestauraceJidla(master)) f.ShowIt(null, null); }
            var messages = WhileShown<SeznamRestauraceJidla, FormRestauraceJidlo>(Run, list => Press(list, "toolBarButton_Novy"), f => NameAndOK(f, "Čajová polévka"));
            Assert.Contains("Jídlo téhož názvu již existuje: Čajová polévka", messages);
            WhileShown<SeznamRestauraceJidla, FormRestauraceJidlo>(Run, list => Press(list, "toolBarButton_Novy"), f => NameAndOK(f, "Smažený sýr"));
            Assert.Equal(new[] { "Smažený sýr", "Čajová polévka" }.OrderBy(a => a), Shop.Login().SelectAll<RestauraceJidlo>().Select(a => a.Nazev).OrderBy(a => a));
        }

        /// <summary>
        /// Jídla → Typ jídla and Menu → Jídelní lístek list each item by its name (all were
        /// "-- nevíme --" and AddSoft kept one); the second item chosen is stored.
        /// </summary>
        [Fact]
        public void JidloAndMenu_CombosListItemsByName_TheChosenSecondIsStored()
        {
            var ds = Shop.Login();
            var master = new MasterInfo { DataManagerCached = ds };
            var typ = new RestauraceTypJidla(ds) { Nazev = "Hlavní jídla" };
            typ.Insert();
            new ME.EShop.DataEx.RestauraceJidelniListek(ds) { Nazev = "Obědový" }.Insert();
            var listek = new ME.EShop.DataEx.RestauraceJidelniListek(ds) { Nazev = "Večerní" };
            listek.Insert();
            void Choose(Form f, string strCombo, string strItem) { var c = (ComboBox)f.Controls.Find(strCombo, true).Single(); c.SelectedIndex = c.FindStringExact(strItem); }

            WhileShown<SeznamRestauraceJidla, FormRestauraceJidlo>(() => { using (var f = new SeznamRestauraceJidla(master)) f.ShowIt(null, null); }, list =>
            {
                var grid = list.Controls.Find("dataGrid", true).OfType<ME.DataGridEx.DataGridView>().Single();
                grid.CurrentRowIndex = Array.FindIndex(grid.GetRowsArray().Cast<object[]>().ToArray(), r => r.Contains("Čajová polévka"));
                Press(list, "toolBarButton_Otevrit");
            }, f => { Choose(f, "comboEx_TypJidla", "Hlavní jídla"); NameAndOK(f, "Čajová polévka"); });
            Assert.Equal(typ.ID, Shop.Login().SelectByID<RestauraceJidlo>(1).TypJidlaID);

            WhileShown<SeznamRestauraceMenu, FormRestauraceMenu>(() => SeznamRestauraceMenu.RunForm(master), list => Press(list, "toolBarButton_Novy"),
                f => { Choose(f, "comboEx_JidelniListek", "Večerní"); NameAndOK(f, "Polední menu"); });
            Assert.Equal(listek.ID, Shop.Login().SelectAll<RestauraceMenu>().Single(a => a.Nazev == "Polední menu").JidelniListekID);
        }

        /// <summary>
        /// CK partners (SeznamCKPartneru): Nový opens the partner editor; the company name filled in
        /// and OK stores the company and the partner pointing at it.
        /// </summary>
        [Fact]
        public void SeznamCKPartneru_New_InsertsThePartnerWithItsCompany()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            WhileShown<SeznamCKPartneru, FormCKPartner>(() => { using (var f = new SeznamCKPartneru(master)) f.ShowIt(null, null); },
                list => Press(list, "toolBarButton_Novy"), f => NameAndOK(f, "Adria Tours"));
            Assert.Contains(Shop.Login().SelectAll<CKPartner>(), a => a.Nazev == "Adria Tours");
        }
    }
}
