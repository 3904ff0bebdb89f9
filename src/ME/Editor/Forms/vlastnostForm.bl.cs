/*
 * Runs an editor form for a Vlastnost. The constructor wraps the edited object in a
 * VlastnostCombo, and ProcesorInit then binds the form's controls to that combo through a
 * FormProcesorLang. A Bridge connects the combo's list of enumerated values to a grid. The form's
 * event handlers call the public methods here to react to type and quantity changes, to unlock the
 * type combo, and to create, open or delete enumerated values; each of the last three reloads the
 * grid afterwards. An existing property keeps its type locked until ButtonPovolitZmenu is called,
 * while a new one may pick any type from the start.
 */
using System;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.Ut;
using FentaNex.Windows.Forms.DataGrid;
using System.Linq;



namespace ME.Editor.Forms
{
    public class VlastnostForm_BussinessLogic
    {
        VlastnostForm _vlastnostForm;
        VlastnostCombo _combo;
        FormProcesorLang<VlastnostCombo, Vlastnost> _procesor;
        FormProcesorItemCombo40<VlastnostCombo, TypVlastnosti> _itemTyp;
        FormProcesorItemCombo40<VlastnostCombo, Jednotka> _itemJednotka;
        Bridge<HodnotaVyctovaCombo> _bridgeHodnoty;
        /// <summary>
        /// True once the property type may be changed. ProcesorInit sets it to true for a new
        /// property, and ButtonPovolitZmenu sets it for an existing one.
        /// </summary>
        Boolean _zmenaVlastnostiPovolena;
        public VlastnostForm_BussinessLogic(VlastnostForm vlastnostForm, Vlastnost vlastnost)
        {
            // This must be assigned first, because the DataSource property used by CreateNew reads
            // it from the form.
            _vlastnostForm = vlastnostForm;
            // The null-conditional call skips cleanup on the new-property path, where vlastnost is
            // null.
            vlastnost?.Cisteni();
            if (vlastnost != null)
                _combo = VlastnostCombo.CreateFromData(vlastnost, false);
            else
                _combo = VlastnostCombo.CreateNew(DataSource);
            // ProcesorInit needs _combo, so it runs only after the combo has been created.
            ProcesorInit();//Init all Controls
        }

        public Vlastnost StoredValue()
        {
            return _combo.StoredValue();
        }
        public void TypVlastnostiSelectedValueChanged()
        {
            // The pattern match ignores an empty or non-TypVlastnosti selection, so clearing the
            // combo leaves _combo.Typ as it was.
            if (_vlastnostForm.comboBox_TypVlastnosti.Value is TypVlastnosti typVlastnosti)
                _combo.Typ = typVlastnosti;
        }

        public void VelicinaSelectedValueChanged()
        {
            // With no quantity chosen, jednotky stays null and the unit combo is left with only
            // the placeholder. Otherwise it is limited to that quantity's units. ProcesorInit
            // starts it with every unit.
            Jednotka[] jednotky = null;
            if (_vlastnostForm.comboVelicina.Value is Velicina velicina)
                jednotky = velicina.Kids_Jednotky;
            _itemJednotka.ChangeItems(jednotky, "-- nenastaveno --");
        }

        public void ButtonPovolitZmenu()
        {
            // The guard turns repeated calls into no-ops, and the button is disabled after the
            // first call as well.
            if (_zmenaVlastnostiPovolena == false)
            {
                TypVlastnosti[] typVlastnosti = TypVlastnosti.GetAll(DataSource);
                _zmenaVlastnostiPovolena = true;
                // This replaces the single-entry list (the current type) that ProcesorInit gave
                // existing properties with all types.
                _itemTyp.ChangeItems(typVlastnosti, null);
                _vlastnostForm.button_PovolitZmenu.Enabled = false;
                _vlastnostForm.comboBox_TypVlastnosti.Enabled = true;
            }
        }

        #region Hodnoty

        private ME.EShop.Common.IDataManager DataSource => _vlastnostForm.DataSource;


        public void VyctovaHodnota_Smazat()
        {
            // Each selected value is checked in turn, and the first one still used by products or
            // product types stops the loop with an error.
            foreach (var hc in _bridgeHodnoty.SelectedItems)
            {
                Int32 pocet0 = hc.Produkty.Length;
                if (pocet0 > 0)
                {
                    // For example, a value used by 3 products reports the count 3 and the name of
                    // the first of those products.
                    String text0 = $"Hodnotu \"{Convert.ToString(hc.Hodnota)}\" nelze smazat. Používá jí { pocet0} produktů, např. {hc.Produkty[0].Nazev}";
                    Message.Error(text0);
                    return;
                }
                Int32 pocet1 = hc.TypyProduktu.Length;
                if (pocet1 > 0)
                {
                    String text1 = $"Hodnotu \"{Convert.ToString(hc.Hodnota)}\" nelze smazat. Používá jí {pocet1} typů produktů, např. {hc.TypyProduktu[0].Nazev}";
                    Message.Error(text1);
                    return;
                }
                _combo.RemoveHodnotaVyctovaCombo(hc);
            }
            _bridgeHodnoty.LoadAll();
        }

        public void VyctovaHodnota_Vytvorit()
        {
            // Null is passed where VyctovaHodnota_Otevrit passes the selected value, and _combo is
            // passed so the dialog works against the edited property.
            _procesor.RunWithSaveLoadEx(_combo, () =>
            {
                var result = HodnotaVyctovaComboForm.RunForm(DataSource, _vlastnostForm, null, _combo);
            });
            // The grid reloads from _combo.HodnotyVyctoveComba, so anything the dialog changed
            // shows up in it.
            _bridgeHodnoty.LoadAll();
        }

        public void VyctovaHodnota_Otevrit()
        {
            // The selection is read before the processor run, which may change the grid state.
            var hv = _bridgeHodnoty.SelectedItem_NotDirty;
            _procesor.RunWithSaveNoClone(_combo, () =>
            {
                var result = HodnotaVyctovaComboForm.RunForm(DataSource, _vlastnostForm, hv, _combo);
            });
            _bridgeHodnoty.LoadAll();
        }
        #endregion
        private void ProcesorInit()
        {
            // The processor edits _combo. The toolbar combo and button give it language switching
            // and deletion of a language version.
            _procesor = new FormProcesorLang<VlastnostCombo, Vlastnost>(_vlastnostForm, DataSource, _combo)
            {
                LanguageCombo = _vlastnostForm.toolStripComboBox_Jazyk,
                LanguageButtonSmazatVerzi = _vlastnostForm.toolStripButton_SmazatJazykovouVerzi,
            };
            // The title is computed on demand from the current, trimmed name text, so it follows
            // edits.
            _procesor.FceTitleText = () => "Vlastnost \"" + _vlastnostForm.textBox_Nazev.Text.Trim() + "\"";
            _procesor.TextPrepinameDoCestiny = "Upozornění: při vytváření nové vlastnosti přepínáme do české jazykové verze";
            _procesor.TextChceteVytvorit = "{0} jazyková verze této vlastnosti zatím neexistuje. Chcete ji vytvořit?";
            _procesor.TextChceteSmazat = "Opravdu chcete smazat {0} jazykovou verzi této vlastnosti?";

            //hodnoty////////////////////////////////////
            InitHodnoty();


            _zmenaVlastnostiPovolena = false;
            _vlastnostForm.button_PovolitZmenu.Enabled = true;

            Velicina[] vel = DataSource.SelectAll<Velicina>().ToArray();
            Jednotka[] jednotky = DataSource.SelectAll<Jednotka>().ToArray();
            TypVlastnosti[] typy;
            // ID 0 is treated as a new property. It gets every type and an enabled type combo,
            // while an existing one gets only its current type and a locked combo.
            if (_combo.ID == 0)
            {
                _zmenaVlastnostiPovolena = true;
                _vlastnostForm.button_PovolitZmenu.Enabled = false;
                _vlastnostForm.comboBox_TypVlastnosti.Enabled = true;
                typy = TypVlastnosti.GetAll(DataSource);
            }
            else
            {
                _zmenaVlastnostiPovolena = false;
                typy = new TypVlastnosti[] { _combo.Typ};
            }

            // The name is registered with AddItemNotNull, while the other text and check fields
            // use AddItem.
            _procesor.AddItemNotNull(_vlastnostForm.textBox_Nazev, "Název",
                (VlastnostCombo obj) => (obj as Vlastnost).NazevLang,
                (VlastnostCombo obj, string val) => (obj as Vlastnost).NazevLang = val);
            _procesor.AddItem(_vlastnostForm.checkBox_Nezobrazovat, "Nezobrazovat",
                (VlastnostCombo obj) => (obj as Vlastnost).Nezobrazovat,
                (VlastnostCombo obj, Boolean val) => (obj as Vlastnost).Nezobrazovat = val);
            _procesor.AddItem(_vlastnostForm.checkBox_CenovaPolozka, "Cenová položka",
                (VlastnostCombo obj) => (obj as Vlastnost).JeCenovaPolozka,
                (VlastnostCombo obj, Boolean val) => (obj as Vlastnost).JeCenovaPolozka = val);

            _procesor.AddItem(_vlastnostForm.checkBox_PouzitObrazekZVerzeProduktu, "Použít obrázek z verze produktu",
                a => a.PouzitObrazekZVerzeProduktu,
                (a, v) => a.PouzitObrazekZVerzeProduktu = v);

            _procesor.AddComboItem(_vlastnostForm.comboVelicina, "Veličina",
                vel,
                v => v.Nazev,
               (VlastnostCombo v) => v.Velicina,
               (VlastnostCombo v, Velicina val) => v.Velicina = val, "-- nenastaveno --");
            // The handler is attached after the combo has been filled, so
            // VelicinaSelectedValueChanged narrows the units only when the user changes the value.
            _vlastnostForm.comboVelicina.SelectedValueChanged += _vlastnostForm.ComboBox_Velicina_SelectedValueChanged;

            _itemTyp = _procesor.AddComboItem(_vlastnostForm.comboBox_TypVlastnosti, "TypVlastnosti",
                typy,
                t => t.NazevEx,
                (VlastnostCombo obj) => (obj as Vlastnost).Typ,
                (VlastnostCombo obj, TypVlastnosti val) => (obj as Vlastnost).Typ = val);
            // The comparison is by ID, so the stored Typ matches its list entry even when it is a
            // different instance.
            _vlastnostForm.comboBox_TypVlastnosti.FceEquals = (a, b) => (a as TypVlastnosti).ID == (b as TypVlastnosti).ID;
            _vlastnostForm.comboBox_TypVlastnosti.SelectedValueChanged += _vlastnostForm.ComboBox_TypVlastnosti_SelectedValueChanged;

            _itemJednotka = _procesor.AddComboItem(_vlastnostForm.comboJednotka, "Jednotka",
                jednotky,
                a => a.Zkratka,
               (VlastnostCombo a) => a.Jednotka,
               (VlastnostCombo a, Jednotka val) => a.Jednotka = val, "-- nenastaveno --");

            // _bridgeHodnoty was created by InitHodnoty earlier in this method, and it must exist
            // before it is registered here.
            _procesor.AddItemBridge(_bridgeHodnoty, "Hodnoty");

            _procesor.AddItem(_vlastnostForm.textBoxPreferovaneRazeniHodnot, "Preferované řazení hodnot",
                            a => a.PreferovaneRazeniHodnot,
                            (a, v) => a.PreferovaneRazeniHodnot = v);

            //Ovládání viditelnosti prvků
            _procesor.AddTabPageCondition(_vlastnostForm.tabControl_Main, _vlastnostForm.tabPageHodnoty, () => MamUkazatHodnoty(), GetPageHodnotyTabIndex);

            _procesor.JoinWidthHeight(_vlastnostForm.tabControl_Main);
            _procesor.JoinWidthHeight(_vlastnostForm.textBoxPreferovaneRazeniHodnot);
            _procesor.JoinXY(_vlastnostForm.button_OK);
            _procesor.JoinXY(_vlastnostForm.button_Cancel);


            // EndInit comes after every item, tab condition and layout join has been registered.
            _procesor.EndInit();
        }

        //Pokud nastavím PageHodnoty.Visible = false,
        //je nahrazena jinou stranou. 
        //Reflektuji to u všech tabPages, které jsou v tomto tabControlu
        private int GetPageHodnotyTabIndex()
        {
            // A fixed position of 1 is returned for the values tab inside tabControl_Main.
            return 1;
        }

        void InitHodnoty()
        {
            _bridgeHodnoty = new Bridge<HodnotaVyctovaCombo>(_vlastnostForm.dataGrid_Hodnoty)
            {
                MessageText_1Stránky = "menu",
                MessageText_Stránek = "menu"
            };
            // Rows are loaded from the combo's in-memory list, so adds and removes show before
            // anything is saved.
            _bridgeHodnoty.SetLoad(() => _combo.HodnotyVyctoveComba);
            // On save, UpdateSmart is called on each row object.
            _bridgeHodnoty.SetSave(a => a.UpdateSmart());
            // New grid rows come from CreateHVS, which also attaches them to _combo.
            _bridgeHodnoty.SetCreateRows(this.CreateHVS);
            // Multi-delete in the grid runs the usage check of VyctovaHodnota_Smazat: a value still
            // used by products or product types stops the delete with a message.
            _bridgeHodnoty.SetDelete(a =>
            {
                if (a.Produkty.Length > 0 || a.TypyProduktu.Length > 0)
                    throw new FentaNex.Sys.ExceptionMessage($"Hodnotu \"{Convert.ToString(a.Hodnota)}\" nelze smazat. Používá jí {a.Produkty.Length} produktů a {a.TypyProduktu.Length} typů produktů");
                _combo.RemoveHodnotaVyctovaCombo(a);
            }, isMultiDelete: true);
            GridSettings.SetGridHodnotaVyctovaComboX(_bridgeHodnoty, DataSource);
        }

        HodnotaVyctovaCombo CreateHVS()
        {
            // The new value is wrapped, linked back to _combo and added to its list, so the next
            // LoadAll includes it.
            var hv = new HodnotaVyctovaCombo(
                new HodnotaVyctova(DataSource), false)
            {
                Vlastnost = _combo
            } ;
            _combo.AddHodnotaVyctovaCombo(hv);
            return hv;
        }


        Boolean MamUkazatHodnoty()
        {
            // The live combo selection decides when it holds a type. For example, choosing a
            // VycetHodnot type shows the values tab.
            if (_vlastnostForm.comboBox_TypVlastnosti.Value is TypVlastnosti typ)
            {
                return typ.Typ == TypVlastnosti_ETyp.VycetHodnot;
            }
            else
            {
                // With no typed selection, this falls back to the stored type or to the combo's
                // displayed text, so the tab can still show for an unsaved or unresolved
                // selection.
                return _combo.Typ?.Typ == TypVlastnosti_ETyp.VycetHodnot ||
                    _vlastnostForm.comboBox_TypVlastnosti.Text == "Výčet hodnot";
            }
        }
    }
}
