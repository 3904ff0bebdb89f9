using System;
using System.Linq;
using System.Windows.Forms;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor
{
    /// <summary>
    /// A window that shows the web in one of its languages and switches to another one.
    /// </summary>
    public interface ILanguagedForm
    {
        void SwitchLanguageTo(Language lang);
    }

    /// <summary>
    /// The "Jazyk" menu of a window: one item per language the web uses (in its order), the
    /// current one checked; choosing one switches the window to it. With a single language the
    /// menu stays hidden.
    /// </summary>
    public class LanguageMenuHelper
    {
        private readonly ILanguagedForm form;
        private readonly MenuStrip mainMenu;
        private readonly ToolStripMenuItem menuItem;

        public LanguageMenuHelper(ILanguagedForm form, MenuStrip mainMenu, ToolStripMenuItem menuItem)
        {
            this.form = form;
            this.mainMenu = mainMenu;
            this.menuItem = menuItem;
        }

        public void UpdateMenu(IDataManager dataSource)
        {
            Language[] arrLanguages = UsedLanguage.Languages(dataSource).ToArray();
            Language langCurrent = dataSource.Status.CurrentLanguage;
            this.menuItem.DropDownItems.Clear();
            foreach (Language lang in arrLanguages)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(lang.CeskyNazev) { Tag = lang };
                item.Click += (sender, e) => this.form.SwitchLanguageTo((Language)((ToolStripItem)sender).Tag);
                this.menuItem.DropDownItems.Add(item);
            }
            this.menuItem.Visible = arrLanguages.Length > 1;
            SetLanguage(langCurrent);
        }

        /// <summary>
        /// Checks the item of the given language (none for null); items without a language (a
        /// designer's placeholder before the first UpdateMenu) stay unchecked.
        /// </summary>
        public void SetLanguage(Language lang)
        {
            foreach (ToolStripMenuItem item in this.menuItem.DropDownItems.OfType<ToolStripMenuItem>())
                item.Checked = lang != null && item.Tag is Language langItem && langItem.ID == lang.ID;
            this.mainMenu.Invalidate();
        }
    }
}
