/*
 * Drives a modal list form whose rows come from a Bridge, with an optional language combo that
 * changes the data manager's current language. ShowRun hooks and fills the combo, loads all rows
 * and then shows the form as a dialog. A combo change asks bridge.OnClosing first. If that returns
 * false, it sets Status.CurrentLanguage and reloads the rows and title. The combo is refilled
 * after each bridge edit and after every action run through TryFun.
 */
using ME.EShop.Common;
using FentaNex.Sys;
using FentaNex.Windows.Forms;
using System;
using System.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using ME.EShop.DataEx;
using System.Linq;

namespace ME.Editor
{
    public class SeznamProcesor<TDataObject> : IDisposable    where TDataObject : class, IHasID
    {
        private Form                                                  form;
        private Bridge<TDataObject>                                   bridge;
        private IDataManager                                          dataSource;
        public  ToolStripComboBox                                     LanguageCombo { get; set; }
        public  ToolStrip                                             LanguageToolStrip { get; set; }
        public  Func<string>                                          FceTitleText { get; set; }
        /// <summary>
        /// Guards the combo handler against re-entry, for example when NastavJazykyDoMenu sets
        /// SelectedIndex during a switch.
        /// </summary>
        private bool                                                  bHandlerInUse        = false;
        private bool                                                  disposedValue        = false;

        public SeznamProcesor(Form form, IDataManager dataSource, Bridge<TDataObject> bridge, ToolStrip languageToolStrip)
        {
            this.form                        = form;
            this.bridge                      = bridge;
            this.dataSource                  = dataSource;
            this.LanguageToolStrip           = languageToolStrip;
            FormPersist.Register(form);
            // After each edit through the bridge, the combo is rebuilt, since an edit can change
            // the used languages.
            this.bridge.FceAfterEdit = () => NastavJazykyDoMenu();
        }

        public void ShowRun()
        {
            Init();
            LoadData();
            form.ShowDialog();
        }

        public void TryFun(Action func)
        {
            // Shows a wait cursor while func runs and reports any exception. The combo is refilled
            // even when func fails.
            using (new FentaNex.Windows.Forms.CursorWait(this.form))
            {
                try
                {
                    func();
                }
                catch (Exception ex)
                {
                    ME.BaseForms.Message.Error(ex);
                }
                finally
                {
                    NastavJazykyDoMenu();
                }
            }
        }

        private void Init()
        {
            if (this.LanguageCombo != null)           LanguageCombo.SelectedIndexChanged += this.ToolStripJazyk_SelectedIndexChanged;

            NastavJazykyDoMenu();
        }

        private void ToolStripJazyk_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.form.TryFun(() =>
              {
                  if (this.bHandlerInUse) return;
                  try
                  {
                      this.bHandlerInUse   = true;
                      var lang_new         = this.GetLanguageFromCombo();
                      var lang             = this.dataSource.Status.CurrentLanguage;
                      // Selecting the language already current does nothing.
                      if (lang.ID == lang_new.ID) return;
                      // A true result from OnClosing cancels the switch, and the combo is reset to
                      // the current language.
                      if (this.bridge.OnClosing())
                      {
                          this.NastavJazykyDoMenu();
                          return;
                      }
                      this.dataSource.Status.CurrentLanguage = lang_new;
                      this.LoadData();
                  }
                  finally
                  {
                      this.bHandlerInUse = false;
                  }
              });
        }

        private Language GetLanguageFromCombo()
        {
            if (!MaLanguages()) return dataSource.Status.DefaultLanguage;
            string  s          = LanguageCombo.SelectedItem as string;
            foreach (Language lang in dataSource.SelectAll<Language>()){
                // Matches the combo text against the plain CeskyNazev, with no suffix, the same
                // text NastavJazykyDoMenu puts in the combo.
                string sLang   = lang.CeskyNazev;
                if (sLang == s) return lang;
            }
            return dataSource.Status.DefaultLanguage;
        }

        private bool MaLanguages()
        {
            if (Modules.GetModule(dataSource).MaCizojazycneVerze) return true;
            var langs = dataSource.SelectAll<UsedLanguage>().ToArray();
            return langs.Length > 1;
        }

        private void LoadData()
        {
            var lang = dataSource.Status.CurrentLanguage;
            NastavJazykyDoMenu();
            this.bridge.LoadAll();
            // The title is recomputed after the rows load, so it can reflect the new language.
            if (this.FceTitleText != null) this.form.Text = FceTitleText();
        }

        private bool NastavJazykyDoMenu()
        {
            // Returns false when no combo is set. When MaLanguages is false, it also takes the
            // combo off LanguageToolStrip.
            if (LanguageCombo == null) return false;
            if (!MaLanguages()){
                if (LanguageCombo != null)  LanguageToolStrip.Items.Remove(LanguageCombo);
                return false;
            }
            UsedLanguage[] aLangs = UsedLanguage.UsedLanguagesSorted(dataSource); ;
            Language lang         = dataSource.Status.CurrentLanguage;
            // With no current language, the first used language is selected. This assumes at least
            // one used language exists.
            if (lang == null) lang = aLangs[0].Language;
            string sLang          = lang.CeskyNazev;
            int iLast             = 0;
            LanguageCombo.Items.Clear();
            foreach (UsedLanguage ul in aLangs)
            {
                string s = ul.Language.CeskyNazev;
                // iLast takes the count before Add, which is the index the item is about to get.
                // For example, a match on the third name gives 2.
                if (sLang == s) iLast = LanguageCombo.Items.Count;
                LanguageCombo.Items.Add(s);

            }
            LanguageCombo.SelectedIndex = iLast;
            return true;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                }
                // Only the references are dropped; the form is neither closed nor disposed here.
                this.form            = null;
                this.bridge          = null;
                this.dataSource      = null;
                this.LanguageCombo   = null;
                this.LanguageToolStrip = null;
                this.disposedValue   = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }

}
