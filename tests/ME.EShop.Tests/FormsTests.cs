using System;
using System.Linq;
using FentaNex.Sys;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using ME.BaseForms;
using ME.Editor;
using ME.EShop.DataEx;
using Xunit;

namespace ME.EShop.Tests
{
    public class FormsTests
    {
        class Row : IHasID
        {
            public int ID { get; set; }
        }

        class Zaznam : IHasChanged, IHasUpdateSmart
        {
            public int Pocet;
            public string Nazev;
            public DateTime Termin;
            public Row Typ;
            public int Ulozeno;
            public bool HasChanged() => true;
            public void UpdateSmart() => Ulozeno++;
        }

        static bool Validating(Control c)
        {
            var e = new CancelEventArgs();
            typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
            return e.Cancel;
        }

        [Fact]
        public void FormProcesor_LoadsTextBoxes_SavesConvertedValues_AndRefusesEmptyRequiredField()
        {
            var rec = new Zaznam { Pocet = 5, Nazev = "Stůl" };
            using (var form = new Form())
            {
                var proc = new FormProcesor<Zaznam>(form, rec);
                TextBox tbPocet = new TextBox(), tbNazev = new TextBox(), tbJenCist = new TextBox();
                proc.AddItem<int>(tbPocet, "Počet", a => a.Pocet, (a, v) => a.Pocet = v);
                proc.AddItemNotNull<string>(tbNazev, "Název", a => a.Nazev, (a, v) => a.Nazev = v);
                proc.AddItem<string>(tbJenCist, "Jen číst", a => a.Nazev);
                proc.EndInit();
                Assert.Equal("5", tbPocet.Text);
                Assert.True(tbJenCist.ReadOnly);

                tbPocet.Text = "7";
                tbNazev.Text = "  Židle ";
                proc.CheckAndSave();
                Assert.Equal(7, rec.Pocet);
                Assert.Equal("Židle", rec.Nazev);
                Assert.Equal(1, rec.Ulozeno);

                tbNazev.Text = "   ";
                var ex = Assert.Throws<ExceptionMessage>(() => proc.CheckAndSave());
                Assert.Contains("Název", ex.Message);
                Assert.Equal(1, rec.Ulozeno);
            }
        }

        [Fact]
        public void FormProcesorDatumACas_ShowsDateAndTime_SavesThem_AndRefusesBadDate()
        {
            var rec = new Zaznam { Termin = new DateTime(2026, 3, 5, 8, 15, 0) };
            using (var form = new Form())
            {
                var proc = new FormProcesor<Zaznam>(form, rec);
                TextBox tbDatum = new TextBox(), tbCas = new TextBox();
                proc.AddItemsDatumCas(tbDatum, tbCas, new Label { Text = "Datum" }, new Label { Text = "Čas" }, a => a.Termin, (a, v) => a.Termin = v);
                proc.EndInit();
                Assert.Equal("08:15", tbCas.Text);
                Assert.Equal(new DateTime(2026, 3, 5), DateTime.Parse(tbDatum.Text, new System.Globalization.CultureInfo("cs-CZ")));

                tbDatum.Text = "6.4.2026";
                tbCas.Text = "17:30";
                proc.SaveToDB();
                Assert.Equal(new DateTime(2026, 4, 6, 17, 30, 0), rec.Termin);

                tbDatum.Text = "32.13.2026";
                Assert.True(Validating(tbDatum));
                Assert.Throws<ExceptionMessage>(() => proc.SaveToDB());
                Assert.Equal(new DateTime(2026, 4, 6, 17, 30, 0), rec.Termin);
            }
        }

        [Fact]
        public void FormProcesorCombo40_OffersNullEntry_LoadsAndSavesTheChosenObject()
        {
            var arr = new[] { new Row { ID = 1 }, new Row { ID = 2 } };
            var rec = new Zaznam { Typ = new Row { ID = 2 } };
            using (var form = new Form())
            using (var combo = new Combo40())
            {
                var proc = new FormProcesor<Zaznam>(form, rec);
                proc.AddComboItem(combo, "Typ", arr, r => "Typ " + r.ID, a => a.Typ, (a, v) => a.Typ = v, "-- žádný --");
                Assert.Equal("-- žádný --", combo.Items[0]);
                proc.EndInit();
                Assert.Equal("Typ 2", combo.Text);

                combo.SelectedIndex = 0;
                proc.SaveToDB();
                Assert.Null(rec.Typ);
                combo.ValueName = "Typ 1";
                proc.SaveToDB();
                Assert.Same(arr[0], rec.Typ);
            }
        }

        [Fact]
        public void FormProcesorCenaSDPH_ShowsNetRateAndGross_AndSavesThemAsShown()
        {
            var ds = new DataManager_Shopconnect_Client(new Shopconnect("http://127.0.0.1:9", "admin", "x", a => { }, a => { }), new DataExClassFactory());
            var dph21 = new CiselnikDPH(ds) { ID = 1, ProcentoDPH = 21 };
            var dph12 = new CiselnikDPH(ds) { ID = 2, ProcentoDPH = 12 };
            var cena = new CenaPlusDph { CenaBezDPH = 100, SazbaDPH = dph21, CenaSDPH = dph21.ComputeCenaSDPH_Presna(100) };
            using (var form = new Form())
            {
                var proc = new FormProcesor<Zaznam>(form, new Zaznam());
                NumericUpDown nudBez = new NumericUpDown { Maximum = 100000, DecimalPlaces = 2 }, nudS = new NumericUpDown { Maximum = 100000, DecimalPlaces = 2 };
                var comboDph = new ComboBox();
                comboDph.Items.AddRange(new object[] { dph21, dph12 });
                Assert.Throws<ArgumentNullException>(() => new FormProcesorItemCenaSDPH<Zaznam>(proc, nudBez, comboDph, nudS, null, null, null, a => cena, null));
                proc.AddFormItem(new FormProcesorItemCenaSDPH<Zaznam>(proc, nudBez, comboDph, nudS, new Label(), new Label(), new Label(), a => cena, (a, v) => cena = v));
                proc.EndInit();
                Assert.Equal(new object[] { 100m, dph21, 121m }, new object[] { nudBez.Value, comboDph.SelectedItem, nudS.Value });

                nudBez.Value = 200;
                comboDph.SelectedItem = dph12;
                nudS.Value = dph12.ComputeCenaSDPH_Presna(200);
                proc.SaveToDB();
                Assert.Equal(new object[] { 200m, dph12, 224m }, new object[] { cena.CenaBezDPH, cena.SazbaDPH, cena.CenaSDPH });
            }
        }

        class Zaznam2 : IModelessIdent
        {
            public int ID { get; set; }
            public string UniqueIdent { get; } = Guid.NewGuid().ToString();
        }

        [Fact]
        public void MasterInfo_OpensOneModelessFormPerRecord_NewRecordKeepsItsFormAfterGettingID()
        {
            var master = new MasterInfo();
            int nCreated = 0;
            Form Open(IModelessIdent rec)
            {
                Form opened = null;
                master.RegisterModelessForm<Form>(rec, () => { nCreated++; return new Form(); }, f => { opened = f; f.Show(); });
                return opened;
            }
            var recNew = new Zaznam2();
            Form form = Open(recNew);
            Open(recNew);
            recNew.ID = 5;
            Open(recNew);
            Open(new Zaznam2 { ID = 5 });
            Assert.Equal(1, nCreated);

            form.Close();
            Open(new Zaznam2 { ID = 5 }).Close();
            Assert.Equal(2, nCreated);
            master.Dispose();
        }

        [Fact]
        public void Combo40_FindsValueByID_IgnoresDuplicateNames_AndReadOnlyKeepsOnlySelection()
        {
            using (var combo = new Combo40())
            {
                combo.Init(new[] { new Row { ID = 1 }, new Row { ID = 2 }, new Row { ID = 3 } }, r => "Řádek " + r.ID);
                combo.AddSoft("Řádek 2", new Row { ID = 99 });
                combo.FlushAdded();
                Assert.Equal(3, combo.Items.Count);

                combo.Value = new Row { ID = 2 };   // another instance, same ID
                Assert.Equal("Řádek 2", combo.Text);
                Assert.Equal(2, ((Row)combo.Value).ID);

                combo.Value = new Row { ID = 7 };   // not in the list: nothing selected
                Assert.Equal(-1, combo.SelectedIndex);

                combo.ValueName = "Řádek 3";
                combo.ReadOnly = true;
                Assert.Equal(new object[] { "Řádek 3" }, combo.Items.Cast<object>().ToArray());
                Assert.Equal(3, ((Row)combo.Value).ID);
            }
        }
    }
}
