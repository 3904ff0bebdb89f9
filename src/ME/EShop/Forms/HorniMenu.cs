/*
 * Maps each command of the editor's top menu to one action: opening a list or settings dialog,
 * navigating the embedded page, or inserting an HTML element into the page being edited. Most
 * handlers pass their work as a lambda to one of two private wrappers. TryFunWait shows a wait
 * cursor on the owning form and runs the action through form.TryFun. TryUndoFun hands the action
 * to the engine's AppForm.TryUndoFunWait. The only state is the AppForm given to the constructor,
 * and the Engine property reads that form's WebEngine afresh on each access. Because Engine and
 * its data managers are read inside the lambdas, a failure while reading them is raised inside the
 * wrapper, not in the menu event itself.
 */
using System;
using System.Windows.Forms;
using ME.BaseForms;
using ME.Editor;
using ME.Editor.Forms;
using ME.EShop.DataEx;
using ME.KlientForms.EShop;
using ME.EShop.FormOld;
using ME.WinForm;
using FentaNex.App.Klient.Forms;
using FentaNex.Cms.Forms;
using FentaNex.Windows;
using ME.Editor.Dialog;
using FentaNex.Windows.Forms;

namespace ME.EShop.Forms
{
    /// <summary>
    /// Holds nothing but the form reference and reads nothing from it until a handler runs, so it
    /// can be built as soon as the AppForm exists, even before the form has a WebEngine.
    /// </summary>
    public class HorniMenu
    {
        /// <summary>
        /// The owning window. TryFunWait puts its wait cursor on it and calls its TryFun, and
        /// Engine reads its WebEngine. Nastaveni_Moduly, Web_OtevřítWeb, Web_ZavřítWeb and
        /// Web_Konec also call it directly. The field is public and writable, so assigning another
        /// form redirects every later handler.
        /// </summary>
        public AppForm form;

        public HorniMenu(AppForm form)
        {
            // The reference is stored without any check, so a null form shows up only when a
            // handler first uses it.
            this.form = form;
        }

        #region Navigace


        /// <summary>
        /// The navigation handlers forward straight to the engine. Engine is read inside the
        /// lambda, so a form whose WebEngine is null fails within TryFun rather than before the
        /// wait cursor appears.
        /// </summary>
        public void Zobrazit_JítNaÚvodníStranu()
        {
            TryFunWait(() => Engine.NavigateGoHome());
        }

        public void Zobrazit_JítZpět()
        {
            TryFunWait(() => Engine.NavigateGoBack());
        }

        public void Zobrazit_JítVpřed()
        {
            TryFunWait(() => Engine.NavigateGoForward());
        }

        public void Zobrazit_Obnovit()
        {
            TryFunWait(() => Engine.NavigateReload());
        }

        public void Zobrazit_UkázatVProhlížeči()
        {
            TryFunWait(() => Engine.ShowPageInExplorer());
        }

        #endregion

        #region Katalog produktu

        public void SeznamKategorii()
        {
            // The type is written with its full namespace because this class has its own method
            // named SeznamKategorii, which an unqualified name would resolve to. Both trailing
            // nulls are passed on unchanged.
            TryFunWait(() => ME.Editor.Forms.SeznamKategorii.Run(
                Engine.MasterInfo, null, null));
        }

        public void KategorieX()
        {
            // Opens the same category list with the same arguments as SeznamKategorii, so the two
            // menu entries behave identically.
            TryFunWait(() => ME.Editor.Forms.SeznamKategorii.Run(
                Engine.MasterInfo, null, null));
        }

        public void Produkty()
        {
            TryFunWait(() => SeznamProduktu.Run(
                Engine.MasterInfo, null));
        }

        public void Vyrobci()
        {
            TryFunWait(() => SeznamVyrobcu.Run(
                Engine.MasterInfo, null));
        }

        public void TypyProduktu()
        {
            TryFunWait(() => SeznamTypuProduktu.Run(
                Engine.MasterInfo, null));
        }

        public void VlastnostiProduktu()
        {
            TryFunWait(() => SeznamVlastnosti.Run(
                Engine.MasterInfo, null));
        }

        public void KurzyMen()
        {
            TryFunWait(() =>
            {
                // Builds the dialog itself instead of calling a static Run. The using block
                // disposes it once ShowIt returns or throws, and the wait cursor stays until that
                // block has ended.
                using (var form1 = new NastaveniUser(Engine.MasterInfo))
                {
                    form1.ShowIt();
                }
            });
        }

        public void SkupinyDoplnku()
        {
            TryFunWait(() =>
                SeznamSkupinDoplnku.Run(
                    Engine.MasterInfo
                    , null));
        }

        public void DoplnkoveSluzby()
        {
            TryFunWait(() =>
                SeznamDoplnkovychSluzeb.Run(
                    Engine.MasterInfo
                    , null));
        }

        /// <summary>
        /// The menu item Tag must hold a ProduktAKategorie. If sender is not a ToolStripMenuItem,
        /// or its Tag is another type, the casts yield null and the dereference throws inside
        /// TryFunWait, where TryFun catches it. The same applies to SmazatProdukt, Produkt and
        /// FceKategorieClick. Upravit produkt and Vytvořit kopii read the tag's product again by its ID,
        /// so each open starts from what is stored, not from the page's copy.
        /// </summary>
        public void VytvoritKopiiProduktu(object sender)
        {
            TryFunWait(() =>
                ME.Editor.Forms.ProduktForm.RunFormDuplicate(
                Engine.DataManagerCached,
                null,
                Engine.DataManagerCached.SelectByID<Produkt>(((sender as ToolStripMenuItem).Tag as ProduktAKategorie).Produkt.ID)));
        }

        public void SmazatProdukt(object sender)
        {
            // Unlike the edit and copy handlers, deletion passes the tag's own Produkt object with
            // no reload by ID, so the form receives whatever copy the menu item was holding.
            TryFunWait(() =>
                ME.Editor.Forms.ProduktForm.RunSmazat(
                ((sender as ToolStripMenuItem).Tag as ProduktAKategorie).Produkt));
        }

        public void Produkt(object sender)
        {
            TryFunWait(() =>
                ME.Editor.Forms.ProduktForm.RunForm(
                Engine.DataManagerCached,
                null,
                Engine.DataManagerCached.SelectByID<Produkt>(((sender as ToolStripMenuItem).Tag as ProduktAKategorie).Produkt.ID)));
        }

        public void FceKategorieClick(object sender)
        {
            // Passes the tag's Kategorie object directly, without a lookup, so the form receives
            // the instance stored on the menu item.
            TryFunWait(() =>
                ME.Editor.Forms.KategorieForm.RunForm(Engine.DataManagerCached, null, ((sender as ToolStripMenuItem).Tag as ProduktAKategorie).Kategorie));
        }


        public void Zakaznici()
        {
            TryFunWait(() =>
                SeznamZakazniku.Run(
                    Engine.MasterInfo
                    , null));
        }

        public void Zakaznici_ZákaznickeSkupiny()
        {
            // This handler and a few others use the DataManagerCached property, which yields null
            // when Engine is null. Handlers that write Engine.DataManagerCached throw at that
            // point instead. What a list form does with a null manager is decided inside that
            // form.
            TryFunWait(() =>
                Seznam_CustomerGroup.Run(
                    DataManagerCached
                    ));
        }

        public void Zakaznici_CenoveSkupinyZakazniku()
        {
            TryFunWait(() =>
                Seznam_CenovaSkupinaZakazniku.Run(
                    DataManagerCached
                    ));
        }

        public void SMS_Zakaznici()
        {
            // The SMS lists take MasterInfo plus a null, while the SMS settings and send dialogs
            // take MasterInfo alone through RunForm.
            TryFunWait(() =>
                SeznamSmsZakaznici.Run(
                    Engine.MasterInfo
                    , null));
        }

        public void SMS_Okruhy()
        {
            TryFunWait(() =>
                SeznamSmsOkruhu.Run(
                    Engine.MasterInfo
                    , null));
        }

        public void SMS_Odeslane()
        {
            TryFunWait(() =>
                SeznamSmsZprav.Run(
                    Engine.MasterInfo
                    , null));
        }

        public void SMS_Nastaveni()
        {
            TryFunWait(() =>
                SmsNastaveni.RunForm(
                    Engine.MasterInfo));
        }

        public void SMS_Odeslat()
        {
            TryFunWait(() =>
                SmsOdeslat.RunForm(
                    Engine.MasterInfo));
        }

        public void Objednavky_SeznamObjednavek()
        {
            TryFunWait(() => ME.Editor.Forms.SeznamObjednavek.Run(
                Engine.MasterInfo, null));
        }

        public void Objednavky_SeznamFaktur()
        {
            // Opens the same invoice list with the same arguments as Faktury further down, so both
            // entries lead to one form.
            TryFunWait(() => SeznamFakturaUni.Run(
                Engine.DataManagerCached, null));
        }

        public void Objednavky_TypyPlateb()
        {
            TryFunWait(() => SeznamTypuPlateb.Run(
                Engine.MasterInfo, null));
        }

        public void Objednavky_TypyDopravy()
        {
            TryFunWait(() => SeznamTypuDopravy.Run(
                Engine.MasterInfo, null));
        }

        public void Objednavky_NastaveníObjednávek()
        {
            // Nastaveni_NastaveniEshopOrder opens this same form with the same arguments.
            TryFunWait(() => NastaveniEShopOrderForm.RunForm(
                Engine.MasterInfo, null));
        }

        #endregion

        #region Web

        public void Nastaveni_EditovatelneSekce()
        {
            TryFunWait(() => SeznamEditableSection.Run(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_PresmerovaniURL()
        {
            // Web_Přesměrování opens the same redirect list with the same arguments.
            TryFunWait(() => SeznamUrlRedirect.Run(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_Uzivatele()
        {
            TryFunWait(() => SeznamUsers.Run(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_UzivatelskeSkupiny()
        {
            TryFunWait(() => SeznamUserGroups.Run(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_FyzikalniVeliciny()
        {
            // This list receives only the cached data manager, not MasterInfo, and it gets no
            // second argument.
            TryFunWait(() => Seznam_Velicina.Run(
                Engine.DataManagerCached));
        }

        public void Nastaveni_Jednotky()
        {
            TryFunWait(() => SeznamJednotek.Run(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_Sablony()
        {
            TryFunWait(() => SeznamSablon.Run(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_NastaveniEshopu()
        {
            TryFunWait(() => NastaveniEshopForm.RunForm(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_NastaveniEshopOrder()
        {
            TryFunWait(() => NastaveniEShopOrderForm.RunForm(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_NastaveniZakaznickyAdmin()
        {
            TryFunWait(() => NastaveniCustomerLoginForm.RunForm(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_NastaveniGPWebpay()
        {
            TryFunWait(() => NastaveniGPWebpayForm.RunForm(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_Moduly()
        {
            TryFunWait(() =>
            {
                // Opens the modules dialog first; the menu rebuild on the next line depends on
                // this step finishing.
                ModulesForm.RunForm(
                    Engine.MasterInfo, null);
                // Runs only after RunForm returns, so the menu is rebuilt from whatever the
                // modules dialog left behind. If RunForm throws, this call is skipped and the menu
                // keeps its earlier items.
                form.UpdateMenu();
            });
        }

        public void Nastaveni_MěnyAKurzy()
        {
            TryFunWait(() => SeznamCurrencies.Run(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_SmtpUcty()
        {
            TryFunWait(() =>
                SeznamSmtpAccounts.Run(DataManagerCached, null));
        }

        public void Nastaveni_TestovacíRežim()
        {
            // Reads the current mode once, when the dialog opens. It passes SetTestovacíRežim as a
            // delegate bound to the Engine instance read at that moment. Any write-back through
            // the delegate therefore reaches that engine even if the form swaps engines later.
            TryFunWait(() => Form_TestovacíRežim.Run(Engine.GetTestovacíRežim(), Engine.SetTestovacíRežim));
        }

        public void Nastaveni_Formuláře()
        {
        }

        public void Nastaveni_Jazyky()
        {
            TryFunWait(() => SeznamLanguages.Run(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_PoužitéJazyky()
        {
            TryFunWait(() => SeznamUsedLanguages.Run(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_UsedCountries()
        {
            TryFunWait(() => SeznamUsedCountries.Run(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_Staty()
        {
            TryFunWait(() => SeznamCountries.Run(
                Engine.MasterInfo, null));
        }

        public void Nastaveni_StahnoutObrazky()
        {
            // No dialog is involved here. The wait cursor covers the call only until
            // DownloadAllImages returns.
            TryFunWait(() => ImageOriginal.DownloadAllImages(Engine.DataManagerCached));
        }

        internal void Web_Recenze()
        {
            TryFunWait(() => SeznamRecenzi.Run(
                Engine.MasterInfo, null));
        }

        #endregion

        #region Prodej

        internal void ProdejniJednotky()
        {
            // The selling-unit list takes only the cached data manager, like the other list types
            // whose names end in _Seznam or start with Seznam_.
            TryFunWait(() => SellingUnit_Seznam.Run(Engine.DataManagerCached));
        }

        #endregion

        #region Restaurace

        public void Restaurace_Menu()
        {
            TryFunWait(() =>
                SeznamRestauraceMenu.RunForm(Engine.MasterInfo));
        }

        public void Restaurace_Jidla()
        {
            TryFunWait(() =>
                SeznamRestauraceJidla.RunForm(Engine.MasterInfo));
        }

        public void Restaurace_TypyJídel()
        {
            TryFunWait(() =>
                SeznamRestauraceTypyJidla.RunForm(Engine.MasterInfo));
        }

        public void Restaurace_JidelniListky()
        {
            TryFunWait(() =>
                SeznamRestauraceJidelniListky.RunForm(Engine.MasterInfo));
        }

        #endregion

        #region CK

        public void CK_Zeme()
        {
            TryFunWait(() =>
            {
                // Each CK handler builds its list form directly and wraps it in using, so the form
                // is disposed when ShowIt returns or throws. Some constructors take a second null
                // argument, and others take MasterInfo only.
                using (var frm = new SeznamCKDestinaceCountries(Engine.MasterInfo, null))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_Hotely()
        {
            TryFunWait(() =>
            {
                using (var frm = new SeznamCKHotely(Engine.MasterInfo, null))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_Zajezdy()
        {
        }

        public void CK_Rezervace()
        {
            TryFunWait(() =>
            {
                using (var frm = new SeznamCKRezervaci(Engine.MasterInfo))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_Objednatele()
        {
            TryFunWait(() =>
            {
                using (var frm = new SeznamObjednavatelu(Engine.MasterInfo))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_Cestujici()
        {
            TryFunWait(() =>
            {
                using (var frm = new SeznamCKRezervaceCestujici(Engine.MasterInfo))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_Faktury()
        {
            TryFunWait(() =>
            {
                using (var frm = new SeznamFaktur(Engine.MasterInfo))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_Platby()
        {
            TryFunWait(() =>
            {
                using (var frm = new SeznamPlateb(Engine.MasterInfo))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_Oblasti()
        {
            TryFunWait(() =>
            {
                using (var frm = new SeznamCKDestinaceOblasti(Engine.MasterInfo, null))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_Strediska()
        {
            TryFunWait(() =>
            {
                using (var frm = new SeznamCKDestinaceStrediska(Engine.MasterInfo, null))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_Dealeri()
        {
            TryFunWait(() =>
            {
                using (var frm = new SeznamCKDealeri(Engine.MasterInfo))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_Partneri()
        {
            TryFunWait(() =>
            {
                using (var frm = new SeznamCKPartneru(Engine.MasterInfo))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_Dopravci()
        {
            TryFunWait(() =>
            {
                using (var frm = new SeznamCKDopravcu(Engine.MasterInfo))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_TypyPokoju()
        {
            TryFunWait(() =>
            {
                using (var frm = new SeznamCKTypyApartmanu(Engine.MasterInfo))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_RadyFaktur()
        {
            TryFunWait(() =>
            {
                using (var frm = new SeznamRadyFaktur(Engine.MasterInfo))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_Ostatni()
        {
            TryFunWait(() =>
            {
                using (var frm = new FormCKNastaveni(Engine.MasterInfo))
                {
                    // This settings form is shown through ShowEdit rather than ShowIt, unlike the
                    // CK list forms around it.
                    frm.ShowEdit();
                }
            });
        }

        public void CK_TypyPojisteni()
        {
            TryFunWait(() =>
            {
                using (var frm = new SeznamCKTypPojisteni(Engine.MasterInfo))
                {
                    frm.ShowIt();
                }
            });
        }

        public void CK_KategorieHotelu()
        {
            TryFunWait(() =>
            {
                // Uses a static RunForm, so no form instance is created or disposed in this
                // handler.
                SeznamCKKategorieHotely.RunForm(Engine.MasterInfo);
            });
        }

        #endregion

        #region Reklama

        public void GoogleMerchant()
        {
            // The advertising category lists take MasterInfo plus a null, like most older list
            // forms.
            TryFunWait(() =>
                GoogleMerchantKategorie.Run(
                    Engine.MasterInfo
                    , null));
        }

        public void Heureka()
        {
            TryFunWait(() =>
                HeurekaKategorie.Run(
                    Engine.MasterInfo
                    , null));
        }

        public void AutomatickeRozesilani()
        {
            TryFunWait(() =>
            {
                SeznamAutoSenderGroups.RunForm(
                    Engine.MasterInfo);
            });
        }

        #endregion

        internal void DarkovePoukazy()
        {
            // The internal handlers are reachable only from inside this assembly. Otherwise they
            // follow the same TryFunWait pattern as the public ones.
            TryFunWait(() =>
                SeznamDarkovyPoukazKampan.Run(
                    DataManagerCached
                    , null));
        }

        internal void FakturacniRady()
        {
            TryFunWait(() =>
                FakturaUniFakturacniRada_Form.RunSeznam(
                    DataManagerCached));
        }

        internal void Faktury()
        {
            TryFunWait(() =>
                SeznamFakturaUni.Run(
                    Engine.DataManagerCached
                    , null));
        }


        internal void GdprNavrhy()
        {
            TryFunWait(() => GdprNavrhForm.RunSeznam(DataManagerCached));
        }

        internal void SlevoveKody()
        {
            TryFunWait(() => SeznamEshopDiscountCodes
                .RunSeznam(
                    DataManagerCached));
        }

        #region Hotel

        public void Hotel_Pokoje()
        {
            // The room list and the occupancy view take MasterInfo alone, while the room-type and
            // room-property lists below also take a null.
            TryFunWait(() =>
                SeznamHotelPokoj.Run(
                Engine.MasterInfo));
        }

        public void Hotel_ObsazeniPokoju()
        {
            TryFunWait(() =>
                HotelObsazeniPokoju.Run(
                Engine.MasterInfo));
        }

        public void Hotel_Nastaveni_TypyPokoju()
        {
            TryFunWait(() =>
                ME.Editor.Forms.SeznamHotelTypyPokoju.Run(Engine.MasterInfo, null));
        }

        public void Hotel_Nastaveni_VlastnostiPokoju()
        {
            TryFunWait(() =>
                ME.Editor.Forms.SeznamHotelVlastnostPokoje.Run(Engine.MasterInfo, null));
        }

        public void Hotel_Nastaveni_HlavniNastaveni()
        {
            TryFunWait(() =>
                ME.EShop.FormOld.HotelNastaveni.Run(
                Engine.MasterInfo));
        }

        #endregion

        #region Vlozit na web

        public void Vlozit_Obrazek()
        {
            // Insert commands skip TryFunWait. Their action goes to TryUndoFun, so this class sets
            // no wait cursor for them and the engine's AppForm wrapper runs them.
            TryUndoFun(() =>
            {
                Engine.ActionsHtml.VlozitObrazek();
            });
        }

        public void Vlozit_Tabulku()
        {
            TryUndoFun(() =>
            {
                Engine.ActionsHtml.VlozitTabulku();
            });
        }

        public void Vlozit_Hypertext()
        {
            TryUndoFun(() =>
            {
                Engine.ActionsHtml.VlozitAnchor();
            });
        }

        #endregion

        #region Vlozit

        public void Vlozit_Formular_OdesilaciNaMail()
        {
            // Both this handler and Vlozit_Form_Form call Form_Form, this one through
            // MenuInsertOdesilaciFormular and the other through MenuInsertForm.
            TryUndoFun(() =>
                Form_Form.MenuInsertOdesilaciFormular(Engine));
        }

        public void Vlozit_GaleriiObrazku()
        {
            TryUndoFun(() =>
                Galerie.MenuInsertGalerie(Engine));
        }

        public void Vlozit_TextovePole()
        {
            TryUndoFun(() =>
                DivBlock.MenuInsertDivBlock(Engine));
        }

        public void Vlozit_VodorovnouCaru()
        {
            TryUndoFun(() =>
                HorizLine.MenuInsertHorizLine(Engine));
        }

        public void Vlozit_Form_Form()
        {
            TryUndoFun(() =>
                Form_Form.MenuInsertForm(Engine));
        }

        public void Vlozit_Form_Text()
        {
            TryUndoFun(() =>
                Form_TextField.MenuInsertTextField(Engine));
        }

        public void Vlozit_Form_CheckBox()
        {
            TryUndoFun(() =>
                Form_CheckBox.MenuInsertCheckBox(Engine));
        }

        public void Vlozit_Form_Radio()
        {
            TryUndoFun(() =>
                Form_RadioButton.MenuInsertRadioButton(Engine));
        }

        public void Vlozit_Form_Button_Submit()
        {
            // The string selects the button kind. "submit", "reset" and "button" match the HTML
            // button type values, and "image" matches the input type of an image button. The four
            // button handlers differ only in this string.
            TryUndoFun(() =>
                Form_Button.MenuInsertButton("submit", Engine));
        }

        public void Vlozit_Form_Button_Reset()
        {
            TryUndoFun(() =>
                Form_Button.MenuInsertButton("reset", Engine));
        }

        public void Vlozit_Form_Button_Button()
        {
            TryUndoFun(() =>
                Form_Button.MenuInsertButton("button", Engine));
        }

        public void Vlozit_Form_Button_Image()
        {
            TryUndoFun(() =>
                Form_Button.MenuInsertButton("image", Engine));
        }

        public void Vlozit_Form_Select()
        {
            TryUndoFun(() =>
                Form_Select.MenuInsertSelect(Engine));
        }

        public void Vlozit_Form_TextArea()
        {
            TryUndoFun(() =>
                Form_TextArea.MenuInsertTextArea(Engine));
        }

        #endregion

        #region Vlozit tabulka

        public void Tabulka_Vlozit_Tabulku()
        {
            // Each table handler passes only the engine, so where rows or columns are inserted is
            // decided inside Table from the engine's state, not from arguments given here.
            TryUndoFun(() =>
                Table.MenuInsertTable(Engine));
        }

        public void Tabulka_Vlozit_RadkyNad()
        {
            TryUndoFun(() =>
                Table.MenuInsertRowsAbove(Engine));
        }

        public void Tabulka_Vlozit_RadkyPod()
        {
            TryUndoFun(() =>
                Table.MenuInsertRowsBelow(Engine));
        }

        public void Tabulka_Vlozit_SloupceNalevo()
        {
            TryUndoFun(() =>
                Table.MenuInsertColumnOnLeft(Engine));
        }

        public void Tabulka_Vlozit_SloupceNapravo()
        {
            TryUndoFun(() =>
                Table.MenuInsertColumnOnRight(Engine));
        }

        #endregion

        public void FinancniPrehled()
        {
            TryFunWait(() =>
            {
                // Built from Engine.DataManagerCached rather than MasterInfo, and disposed when
                // ShowIt returns or throws.
                using (var f = new CKFinancniStatistikaForm(Engine.DataManagerCached))
                {
                    f.ShowIt();
                }
            });
        }

        public void StavyObjednavek()
        {
            TryFunWait(() => SeznamStavuObjednavek.Run(
                Engine.MasterInfo, null));
        }

        public void SlevoveSkupiny()
        {
            TryFunWait(() => SeznamSlevovychSkupin.Run(
                Engine.MasterInfo, null));
        }

        #region Zavolat web

        public void Web_OtevřítWeb()
        {
            // Goes through the form rather than the engine. Every later Engine read passes through
            // form.WebEngine, so handlers pick up whichever engine the form holds after this call.
            TryFunWait(() => form.OtevriWeb(false));
        }

        public void Web_ZavřítWeb()
        {
            // The method group is bound to form when this method runs. A null form therefore
            // throws while the delegate is built, before TryFunWait sets any cursor.
            TryFunWait(form.ZavriWeb);
        }

        public void Web_Menu()
        {
            // Whatever SeznamMenu.Run returns goes straight into RedirectIfUrl, so the list's
            // result decides whether the engine redirects. Web_Akce does the same with
            // Seznam_Akce.
            TryFunWait(() => Engine.RedirectIfUrl(SeznamMenu.Run(
                DataManagerCached, null)));
        }

        public void Web_Stránky()
        {
            TryFunWait(() => SeznamPages.Run(
                Engine.MasterInfo, null));
        }

        public void Web_Články()
        {
            TryFunWait(() => SeznamSkupinClanku.Run(
                Engine.MasterInfo, null));
        }

        public void Web_Fotogalerie()
        {
            TryFunWait(() => SeznamFotogalerii.Run(
                Engine.MasterInfo, null));
        }

        public void Web_Přílohy()
        {
            TryFunWait(() => SeznamPriloh.Run(
                Engine.DataManagerCached, null));
        }

        public void Web_Diskuze()
        {
            TryFunWait(() => SeznamDiskuzi.Run(
                Engine.MasterInfo, null));
        }

        public void Web_Ankety()
        {
            TryFunWait(() => SeznamAnket.Run(
                Engine.MasterInfo, null));
        }

        public void Web_Akce()
        {
            TryFunWait(() => Engine.RedirectIfUrl(Seznam_Akce.Run(
                Engine.DataManagerCached
                )));
        }

        public void Web_JazykoveVerze_Produkty()
        {
            TryFunWait(() => SeznamLanguageVersions.RunProdukty(
                Engine.MasterInfo, null));
        }

        public void Web_JazykoveVerze_Stranky()
        {
            TryFunWait(() => { });
        }

        public void Web_URL()
        {
            TryFunWait(
                () => SeznamUrl.Run(
                    Engine.MasterInfo, null));
        }

        public void Web_ExterníOdkazy()
        {
            TryFunWait(() => SeznamExternalLinks.Run(
                Engine.MasterInfo, null));
        }

        public void Web_Přesměrování()
        {
            TryFunWait(() => SeznamUrlRedirect.Run(
                Engine.MasterInfo, null));
        }

        /// <summary>
        /// Runs the client update against the update server (a fixed address, or the one that the
        /// environment variable ME_UPDATE_SERVER names). The call is synchronous, so the wait cursor
        /// stays on until it returns.
        /// </summary>
        public void Web_Instalovat()
        {
            TryFunWait(() =>
            DataEx.Shopconnect.ProcessKlientVersionUpdate40(Environment.GetEnvironmentVariable("ME_UPDATE_SERVER") ?? "http://www.update-server.example"));
        }

        public void Web_OAplikaci()
        {
            TryFunWait(() => ME.Editor.Forms.OAplikaciForm.Run());
        }

        public void Web_Konec()
        {
            // form.Close runs inside the wait cursor, and the CursorWait on this same form is
            // disposed only after Close has returned.
            TryFunWait(form.Close);
        }

        #endregion

        #region

        /// <summary>
        /// Sets the wait cursor on form and runs the action through form.TryFun. Disposing
        /// CursorWait restores the cursor when TryFun returns, and also when it throws, because the
        /// using block guarantees the disposal.
        /// </summary>
        private void TryFunWait(Action action)
        {
            // The cursor object is created before the action runs, so the wait cursor is already
            // visible while the action reads Engine or opens its dialog.
            using (new CursorWait(form))
            {
                form.TryFun(action);
            }
        }

        /// <summary>
        /// Sets no cursor here and does not call form. It reads Engine outside any lambda, so the
        /// target is form.WebEngine.AppForm, which need not be the same object as form. A null
        /// WebEngine throws here, in the caller, outside every wrapper.
        /// </summary>
        private void TryUndoFun(Action action)
        {
            Engine.AppForm.TryUndoFunWait(action);
        }

        #endregion

        /// <summary>
        /// Not cached: each access reads form.WebEngine again. The value follows the form when it
        /// swaps or drops its engine, and it is null whenever the form's WebEngine is null.
        /// </summary>
        public WebEngine Engine
        {
            get { return form.WebEngine; }
        }

        /// <summary>
        /// The null-conditional operator makes this null when Engine is null, instead of throwing
        /// as Engine.DataManagerCached does in the other handlers.
        /// </summary>
        public DataManagerCached DataManagerCached => Engine?.DataManagerCached;
    }
}
