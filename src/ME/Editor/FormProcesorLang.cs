/*
 * Adds switching between language versions of the edited object to the data-source form processor.
 * EndInit loads the data. When the language-versions module is on, it hooks the language combo and
 * the delete button and switches to the status's current language; otherwise it removes those
 * controls. A switch first validates the form and saves it into the object for the previously
 * shown language. It then offers to create a missing version, sets Status.CurrentLanguage, reloads
 * the form and refills the combo. LangLastLoaded records which language the form shows, and
 * Status.CurrentLanguage is restored from it when a switch is declined or validation fails.
 */
using FentaNex.Sys;
using FentaNex.Windows.Forms;
using ME.EShop.DataEx;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ME.Editor
{
    /// <summary>
    /// TMaster is the type argument passed to RemoveLanguageVersion when a language version is
    /// deleted.
    /// </summary>
    public class FormProcesorLang<TCombo, TMaster>  : FormProcessorDataSource<TCombo>, IDisposable
        where TCombo  : class, TMaster
        where TMaster : class, FentaNex.Sys.IHasChanged, FentaNex.Sys.IHasStoredValue<TMaster>, FentaNex.Sys.IHasUpdateSmart, ILangObjectEdit
    {
        public ToolStripComboBox  LanguageCombo             { get; set; }
        public ToolStripLabel     LanguageLabel             { get; set; }
        public ToolStripButton    LanguageButtonSmazatVerzi { get; set; }
        public string             TextPrepinameDoCestiny    { get; set; }
        /// <summary>
        /// Format string whose {0} is the language's Název_Česká. When it is empty, a missing
        /// version is created without asking.
        /// </summary>
        public string             TextChceteVytvorit        { get; set; }
        /// <summary>
        /// Format string whose {0} is the lowercased Název_Česká of the language being deleted.
        /// </summary>
        public string             TextChceteSmazat          { get; set; }
        public bool               EndInitCalled             { get; private set; }
        /// <summary>
        /// The language whose data the form currently shows. It stays null until the first
        /// SwitchLanguageTo.
        /// </summary>
        private Language          LangLastLoaded = null;

        public FormProcesorLang(Form form, ME.EShop.Common.IDataManager dataSource, TCombo obj) : base(form, dataSource, obj) 
        {
            this.EndInitCalled = false;
        }

        public override void EndInit()
        {
            this.LoadData();

            if (DataSource.Status.Modules.MaCizojazycneVerze)
            {
                if (this.LanguageCombo != null)             LanguageCombo.SelectedIndexChanged += this.LanguageCombo_SelectedIndexChanged;
                if (this.LanguageButtonSmazatVerzi != null) LanguageButtonSmazatVerzi.Click += this.LanguageButtonSmazatVerzi_Click;

                // On this first switch LangLastLoaded is null, so nothing is saved back. It
                // becomes the current language, a missing version may be created, and the data is
                // loaded again for that language.
                this.SwitchLanguageTo(this.DataSource.Status.CurrentLanguage);
            }
            else
            {
                // Without the module, the language controls are taken off their owners.
                this.LanguageCombo?.RemoveFromOwner();
                this.LanguageButtonSmazatVerzi?.RemoveFromOwner();
                this.LanguageLabel?.RemoveFromOwner();
            }
            SetBgColors();
            EndInitCalled = true;
        }

        public override void Dispose()
        {
            this.LanguageCombo             = null;
            this.LanguageButtonSmazatVerzi = null;
            this.LanguageLabel             = null;
            base.Dispose();
        }

        /// <summary>
        /// Refills the combo in sorted used-language order and selects the current language, or
        /// index 0 if none is current. Returns false and removes the combo when MaLanguages is
        /// false. Setting SelectedIndex can raise SelectedIndexChanged, and HandlerInUse keeps that
        /// from re-entering a running switch.
        /// </summary>
        private bool NastavJazykyDoMenu()
        {
            if (!MaLanguages())
            {
                LanguageCombo?.RemoveFromOwner();
                return false;
            }
            int              iLast = 0;
            UsedLanguage[]   aLangs= GetUsedLanguages();

            LanguageCombo.Items.Clear();
            foreach(var lang in aLangs)
            {
                string s = GetLangNazevEx(lang.Language);
                LanguageCombo.Items.Add(s);
                // Example: with used languages A, B, C and B current, iLast is 1.
                if (lang.Language.IsCurrentLanguage) iLast = LanguageCombo.Items.Count - 1;
            }
            LanguageCombo.SelectedIndex = iLast;
            return true; 
        }

        private UsedLanguage[] GetUsedLanguages()
        {
            return UsedLanguage.UsedLanguagesSorted(this.DataSource);
        }

        private void LanguageButtonSmazatVerzi_Click(object sender, EventArgs e)
        {
            Control.TryFun(() => SmazatJazykovouVerzi());
        }

        private void SmazatJazykovouVerzi()
        {
            Language lang   = DataSource.Status.CurrentLanguage;
            // The default language version cannot be deleted.
            if (lang.IsDefaultLanguage) return;
            var strMessage  = string.Format(this.TextChceteSmazat, lang.Název_Českou.ToLower());

            if (ME.Ut.Message.WarningYNC_B(strMessage))
            {
                DataObject.RemoveLanguageVersion<TMaster>(lang);
                // After deletion the status falls back to the default language before the combo is
                // rebuilt.
                DataSource.Status.CurrentLanguage = DataSource.Status.DefaultLanguage;
                NastavJazykyDoMenu();

                // When the object has a URL and the master info is a MasterInfo, its ShowUrl
                // callback is called with that URL.
                if (this.DataObject is IHasUrl hasUrl && DataSource.Status.IMasterInfo is ME.EShop.MasterInfo masterInfo)
                {
                    masterInfo.ShowUrl.Invoke(hasUrl.Url);
                }
            }
        }

        public string GetLangNazevEx(Language lang)
        {
            string s  = lang.CeskyNazev;
            // The " (vytvořit)" suffix marks languages the object has no version for.
            // GetLanguageFromCombo compares against this same decorated text, so both must build
            // names through this method.
            if (!DataObject.HasLanguageVersion(lang)){ //chybi jazykova verze
                s += " (vytvořit)";
            }
            return s;
        }

        private void LanguageCombo_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Ignores changes raised while a switch is already running, including those from
            // NastavJazykyDoMenu setting SelectedIndex.
            if (HandlerInUse) return;
            try
            {
                this.HandlerInUse = true;
                this.SwitchLanguageTo(this.GetLanguageFromCombo());
                // The delete button is enabled only when the current language is not the default.
                if (this.LanguageButtonSmazatVerzi != null) LanguageButtonSmazatVerzi.Enabled = (this.DataSource.Status.DefaultLanguage.ID != this.DataSource.Status.CurrentLanguage.ID);
            }
            catch (Exception ex)
            {
                ME.Ut.Message.Error(ex);
            }
            finally
            {
                this.HandlerInUse = false;
            }

        }

        private Language GetLanguageFromCombo()
        {
            if (!MaLanguages()) return DataSource.Status.DefaultLanguage;
            string s           = LanguageCombo.SelectedItem as string;
            // Returns the first language whose decorated name equals the selected combo text.
            // Returns the default language when nothing matches or the combo is not in use.
            foreach (Language lang in DataSource.SelectAll<Language>())
            {
                string sLang   = GetLangNazevEx(lang);
                if (sLang == s) return lang;
            }
            return DataSource.Status.DefaultLanguage;
        }

        private bool MaLanguages()
        {
            // True when the module is on or more than one UsedLanguage exists. For example, with
            // the module off and one used language, this is false.
            if (Modules.GetModule(DataSource).MaCizojazycneVerze) return true;
            var langs = DataSource.SelectAll<UsedLanguage>().ToArray();
            return langs.Length > 1;
        }
        
        /// <summary>
        /// nastavi pozadovany jazyk do menu a prepne data na pozadovany jazyk
        /// </summary>
        public void SwitchLanguageToCurrent()
        {
            SwitchLanguageTo(this.DataSource.Status.CurrentLanguage);
        }

        private void SwitchLanguageTo(Language langNew)
        {
            // Same language as the one shown, so only the combo is refreshed.
            if (this.LangLastLoaded != null && this.LangLastLoaded.ID == langNew.ID) 
            {
                NastavJazykyDoMenu();
                return; //neni co resit
            }
            // bChange is false on the first call, so no form data is saved back then.
            bool bChange = this.LangLastLoaded != null;
            if (this.LangLastLoaded == null) this.LangLastLoaded = this.DataSource.Status.CurrentLanguage;
            if (this.LangLastLoaded != null && this.DataObject.HasLanguageVersion(this.LangLastLoaded) && bChange)
            {
                // If validation throws, the switch stops here with the language and combo
                // restored.
                this.ProverObsahFormulare();
                this.SaveDataFromFormToObject();
            }

            //zeptat se jestli vyrobit lang verzi
            if (VyrobNovouVerziPokudJetreba(langNew))
            {
                this.DataSource.Status.CurrentLanguage = this.LangLastLoaded; //zustaneme stejne
            }
            else if (langNew != null)
            {
                this.DataSource.Status.CurrentLanguage = langNew;
                this.LoadData();
                // LangLastLoaded follows the status only after the reload succeeds.
                this.LangLastLoaded                    = this.DataSource.Status.CurrentLanguage;
            }
            NastavJazykyDoMenu();
        }

        protected void ProverObsahFormulare()
        {
            if (this.LangLastLoaded != null)
            {
                try
                {
                    // On failure the status and combo go back to the shown language and the
                    // exception is rethrown for the caller to report.
                    this.CheckData();
                }
                catch (Exception)
                {
                    this.DataSource.Status.CurrentLanguage = this.LangLastLoaded; //zustaneme stejne
                    this.NastavJazykyDoMenu();
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns true only when the version is missing, a prompt text is set and the user
        /// declines. In every other case a missing version is created and the method returns false.
        /// </summary>
        private bool VyrobNovouVerziPokudJetreba(Language langNew)
        {
            if (!this.DataObject.HasLanguageVersion(langNew))
            {
                if (TextChceteVytvorit.IsNotEmpty()) //je zadano hlaseni
                {
                    var s = string.Format(TextChceteVytvorit, langNew.Název_Česká);
                    if (ME.Ut.Message.QuestionYNC_B(s)) //automaticky vyrob?
                    {
                        DataObject.FindOrCreateLanguageVersion(langNew, false);     //vyrob
                    }
                    else return true;
                }
                else
                {
                    DataObject.FindOrCreateLanguageVersion(langNew, false);         //vyrob
                }
            }
            return false;
        }
    }
}
