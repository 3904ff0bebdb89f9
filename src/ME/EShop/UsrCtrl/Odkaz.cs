/*
 * A user control for choosing a link target. The user picks a target type in comboEx_TypOdkazu and
 * then one object of that type in ComboEx_Odkaz, and can also set a display name and an
 * open-in-new-window flag. LoadData must run first, because it stores the dataSource that every
 * list builder queries. Each change of type rebuilds the object list, and the Last* fields let a
 * previous choice come back when the user returns to that type. UrlTarget maps the selected object
 * to its Url.
 */
namespace ME.EShop.UsrCtrl
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    using ME.EShop.Common;
    using ME.EShop.DataEx;
    using ME.WinForm;
    using ME.EShop.Forms;

    public partial class Odkaz : UserControl
    {
        /// <summary>
        /// Read-only view of the name box. It changes only through LoadData, through the user, or
        /// through auto-filling from the selected object.
        /// </summary>
        public string Nazev
        { 
            get
            { 
                return textBox_Nazev.Text;
            }
        }

        public bool OtevritVNovemOkne
        {
            get
            { 
                return checkBox_OpenNewWindow.Checked;
            }
        }

        /// <summary>
        /// Backing value for JenUrl; the getter returns it unchanged.
        /// </summary>
        private bool bJenUrl = false;

        /// <summary>
        /// When true, the name box, its label and the new-window checkbox are hidden, leaving only
        /// the target choice; false shows them again.
        /// </summary>
        public bool JenUrl
        {
            set
            {
                bJenUrl = value;
                if ( bJenUrl )
                {
                    textBox_Nazev.Hide();
                    checkBox_OpenNewWindow.Hide();
                    Label_Nazev.Hide();
                }
                else
                {
                    textBox_Nazev.Show();
                    checkBox_OpenNewWindow.Show();
                    Label_Nazev.Show();
                }
            }
            get { return bJenUrl; }
        }

        /// <summary>
        /// Set only by LoadData. Every list builder reads it, so LoadData must be called before the
        /// type combo can change.
        /// </summary>
        private IDataManager dataSource;
        /// <summary>
        /// While true, picking an object does not overwrite the name box. LoadData sets it so that
        /// restoring the stored target keeps the name passed in.
        /// </summary>
        private bool bAutoChangeNazevBlocked = false;

        public Odkaz()
        {
            InitializeComponent();
        }

        public void LoadData( String strNazev, Url urlTarget, bool bOpenInNewWindow, IDataManager dataSource )
        {
            this.dataSource = dataSource;

            textBox_Nazev.Text = strNazev;

            // Each query is turned into an array only to count it. The counts decide which target
            // types are offered.
            int nKategoriesCount = (dataSource.SelectAll<Kategorie>()).ToArray().Length;
            int nAkceCount = (dataSource.SelectAll<Akce>()).ToArray().Length;
            int nClanekCount = (dataSource.SelectAll<Clanek>()).ToArray().Length;
            int nProduktCount = (dataSource.SelectAll<Produkt>()).ToArray().Length;
            int nAttachmentCount = (dataSource.SelectAll<Priloha>()).ToArray().Length;
            int nVyrobceCount = (dataSource.SelectAll<Vyrobce>()).ToArray().Length;

            comboEx_TypOdkazu.Init();
            comboEx_TypOdkazu.AddSoft( "Stránka", UrlType.EType.Page );
            // Kategorie needs more than one category, while the other types need at least one
            // object. With exactly one category, Kategorie is not offered. Stránka is always
            // offered.
            if ( nKategoriesCount > 1 ) comboEx_TypOdkazu.AddSoft( "Kategorie", UrlType.EType.Kategorie );
            if ( nClanekCount > 0 ) comboEx_TypOdkazu.AddSoft( "Článek", UrlType.EType.Clanek );
            if ( nAkceCount > 0 ) comboEx_TypOdkazu.AddSoft( "Akce", UrlType.EType.Akce );
            if ( nProduktCount > 0 ) comboEx_TypOdkazu.AddSoft( "Produkt", UrlType.EType.Produkt);
            if ( nAttachmentCount > 0 ) comboEx_TypOdkazu.AddSoft( "Příloha", UrlType.EType.Priloha );
            if ( nVyrobceCount > 0 ) comboEx_TypOdkazu.AddSoft( "Výrobce", UrlType.EType.Vyrobce );
            comboEx_TypOdkazu.FlushAdded();

            // Fills the object list with every page whose NazevLang is not null, before any type
            // is applied.
            LoadPageList();

            {
                // The old flag is restored in finally, so an exception from SetAnchorURL cannot
                // leave name auto-filling switched off.
                bool bWasBlocked = bAutoChangeNazevBlocked;
                try
                {
                    bAutoChangeNazevBlocked = true;
                    SetAnchorURL( urlTarget );
                }
                finally
                {
                    bAutoChangeNazevBlocked = bWasBlocked;
                }
            }

            checkBox_OpenNewWindow.Checked = bOpenInNewWindow;
        }

        /// <summary>
        /// Moves focus to the object combo and throws a user-facing message when no object is
        /// selected. Callers can run this before reading UrlTarget, which returns null in that
        /// case.
        /// </summary>
        public void CheckData()
        {
            if ( ComboEx_Odkaz.Value == null )
            {
                ComboEx_Odkaz.Focus();
                throw new FentaNex.Sys.ExceptionMessage( "Nastavte odkaz" );
            }
        }

        /// <summary>
        /// Selects the type from urlTarget.UrlTyp.Typ and the object from BaseObjectLangMulti. A
        /// null target clears both combos.
        /// </summary>
        private void SetAnchorURL( Url urlTarget )
        {
            if ( urlTarget != null )
            {
                comboEx_TypOdkazu.Value = urlTarget.UrlTyp.Typ;
                ComboEx_Odkaz.Value = urlTarget.BaseObjectLangMulti;
            }
            else
            {
                comboEx_TypOdkazu.Value = null;
                ComboEx_Odkaz.Value = null;
            }
        } 

        
        private void LoadPageList()
        {
            ComboEx_Odkaz.Init();

            foreach ( Page page in dataSource.SelectAll<Page>())
            {
                String strNazev = page.NazevLang;
                if ( strNazev != null )
                    ComboEx_Odkaz.AddSoft( strNazev, page );
            }

            ComboEx_Odkaz.FlushAdded();
        }

        #region Vyber Kategorii, Clanky, Produktu
        /// <summary>
        /// Errors are reported through Message.Error instead of escaping the UI event.
        /// </summary>
        private void ComboEx_TypOdkazu_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                UpdateComboOdkaz();
            }
            catch (Exception ex)
            {
                ME.Ut.Message.Error(ex);
            }
        }

        private void ComboEx_Odkaz_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if ( !bAutoChangeNazevBlocked )
                    textBox_Nazev.Text = GetDefaultNazev();
            }
            catch (Exception ex)
            {
                ME.Ut.Message.Error(ex);
            }
        }

        private void UpdateComboOdkaz()
        {
            // Computed before the list is rebuilt. The name is replaced only if it is empty or
            // still equals the default name of the current object. Example: the name "Kontakt" on
            // a page named "Kontakt" is replaced on a type switch, but a name the user edited is
            // kept.
            bool bUpdateName = ME.Ut.Text.IsEmpty( textBox_Nazev.Text ) || GetDefaultNazev() == textBox_Nazev.Text;

            // Clearing the type empties the object list and leaves the name as it is.
            if ( comboEx_TypOdkazu.Value == null )
            {
                ComboEx_Odkaz.Init();
            }
            else
            {
                UrlType.EType type = (UrlType.EType)comboEx_TypOdkazu.Value;

                // Must run before the Init* call, because Init clears the combo and would lose the
                // current selection.
                SaveLastValue();

                switch( type )
                {
                    case UrlType.EType.Clanek:
                        InitClanky();
                        break;
                    case UrlType.EType.Akce:
                        InitAkce();
                        break;
                    case UrlType.EType.Page:
                        InitPages();
                        break;
                    case UrlType.EType.Kategorie:
                        InitKategorie();
                        break;
                    case UrlType.EType.Produkt:
                        InitProdukty();
                        break;
                    case UrlType.EType.Priloha:
                        InitPrilohy();
                        break;
                    case UrlType.EType.External:
                        ComboEx_Odkaz.Init();
                        break;
                    default:
                        throw new Exception( "Undefined: " + type );
                }

                if ( bUpdateName )
                    textBox_Nazev.Text = GetDefaultNazev();
            }
        }

        /// <summary>
        /// Matches the exact runtime type name, so a subclass or any type not listed here, such as
        /// Akce, yields null.
        /// </summary>
        private String GetDefaultNazev()
        {
            Object oValue = ComboEx_Odkaz.Value;

            if ( oValue == null )
                return null;

            switch( oValue.GetType().FullName )
            {
                case "ME.EShop.DataEx.Page": return ((Page)oValue).Nazev;
                case "ME.EShop.DataEx.PageLangSpec": return ((PageLangSpec)oValue).Nazev;
                case "ME.EShop.DataEx.Clanek": return ((Clanek)oValue).Nazev;
                case "ME.EShop.DataEx.ClanekLangSpec": return ((ClanekLangSpec)oValue).Nazev;
                case "ME.EShop.DataEx.Kategorie": return ((Kategorie)oValue).Nazev;
                case "ME.EShop.DataEx.KategorieLangSpec": return ((KategorieLangSpec)oValue).Nazev;
                case "ME.EShop.DataEx.Produkt": return ((Produkt)oValue).Nazev;
                case "ME.EShop.DataEx.ProduktLangSpec": return ((ProduktLangSpec)oValue).Nazev;
                case "ME.EShop.DataEx.Priloha": return ((Priloha)oValue).Nazev;
                default: return null;
            }
        }

        /// <summary>
        /// One remembered selection per target type. Each list builder matches it by ID and then
        /// overwrites it with whatever it selected.
        /// </summary>
        Clanek LastClanek = null;
        Akce LastAkce = null;
        Page LastPage = null;
        Produkt LastProdukt = null;
        Kategorie LastKategorie = null;
        Priloha LastPriloha = null;

        private void InitClanky()
        {
            Clanek test = null;
            // ID 0 stands for no previous choice.
            int nLastID = LastClanek != null ? LastClanek.ID : 0;

            Language lang = dataSource.Status.CurrentLanguage;

            ComboEx_Odkaz.Init();
            
            // Only articles that have a version in the current language are listed. Akce and
            // Priloha lists are not filtered this way.
            foreach ( Clanek clanek in dataSource.SelectAll<Clanek>().Where(a=>ILangObject_Exceptions.HasLanguageVersion(a,lang)))
            {
                ComboEx_Odkaz.AddSoftEx( clanek.NazevLang, clanek, "" );

                if ( clanek.ID == nLastID ) 
                    test = clanek; 
            }

            ComboEx_Odkaz.FlushAdded();

            // test stays null when the remembered article is no longer listed. The combo is then
            // left with no selection and the memory is cleared.
            ComboEx_Odkaz.Value = test;
            LastClanek = test;
        }

        private void InitAkce()
        {
            Akce test = null;
            int nLastID = LastAkce != null ? LastAkce.ID : 0;

            ComboEx_Odkaz.Init();
            foreach ( Akce akce in dataSource.SelectAll<Akce>())
            {
                ComboEx_Odkaz.AddSoftEx( akce.NazevLang, akce, "" );
                if ( akce.ID == nLastID ) test = akce;
            }

            ComboEx_Odkaz.FlushAdded();
            ComboEx_Odkaz.Value = test;
            LastAkce = test;
        }
        private void InitPages()
        {
            Page test = null;
            int nLastID = LastPage != null ? LastPage.ID : 0;

            Language lang = dataSource.Status.CurrentLanguage;

            ComboEx_Odkaz.Init();
            foreach ( Page page in dataSource.SelectAll<Page>().Where(a=>ILangObject_Exceptions.HasLanguageVersion(a,lang) ))
            {
                // Pages pass their URL as the third argument, while the other lists pass an empty
                // string.
                ComboEx_Odkaz.AddSoftEx( page.NazevLang, page, page.URL );
                if ( page.ID == nLastID ) test = page;
            }

            ComboEx_Odkaz.FlushAdded();
            ComboEx_Odkaz.Value = test;

            LastPage = test;
        }

        private void InitKategorie()
        {
            Kategorie test = null;
            int nLastID = LastKategorie != null ? LastKategorie.ID : 0;

            Language lang = dataSource.Status.CurrentLanguage;

            ComboEx_Odkaz.Init();
            foreach ( Kategorie kat in dataSource.SelectAll<Kategorie>().Where(a=>ILangObject_Exceptions.HasLanguageVersion(a,lang) ))
            {
                ComboEx_Odkaz.AddSoftEx( kat.NazevLang, kat, "" );
                if ( kat.ID == nLastID) test = kat;
            }

            ComboEx_Odkaz.FlushAdded();
            ComboEx_Odkaz.Value = test;

            LastKategorie = test;
        }

        private void InitProdukty()
        {
            Produkt test = null;
            int nLastID = LastProdukt != null ? LastProdukt.ID : 0;

            Language lang = dataSource.Status.CurrentLanguage;

            ComboEx_Odkaz.Init();
            foreach ( Produkt produkt in dataSource.SelectAll<Produkt>().Where(a=>ILangObject_Exceptions.HasLanguageVersion(a,lang)) )
            {
                ComboEx_Odkaz.AddSoftEx( produkt.NazevLang, produkt, "" );

                if ( produkt.ID == nLastID ) 
                    test = produkt; 
            }

            ComboEx_Odkaz.FlushAdded();
            ComboEx_Odkaz.Value = test;

            LastProdukt = test;
        }

        private void InitPrilohy()
        {
            Priloha test = null;
            int nLastID = LastPriloha != null ? LastPriloha.ID : 0;

            ComboEx_Odkaz.Init();
            
            foreach ( Priloha priloha in dataSource.SelectAll<Priloha>())
            {
                ComboEx_Odkaz.AddSoftEx( priloha.NazevLang, priloha, "" );

                if ( priloha.ID == nLastID ) 
                    test = priloha; 
            }

            ComboEx_Odkaz.FlushAdded();

            ComboEx_Odkaz.Value = test;
            LastPriloha = test;
        }

        /// <summary>
        /// Stores the current object in the Last* field for its type. A null value or an unlisted
        /// type stores nothing.
        /// </summary>
        private void SaveLastValue()
        {
            Object oValue = ComboEx_Odkaz.Value;

            if ( oValue is Clanek )
            {
                LastClanek = oValue as Clanek;
                return;
            }

            Akce akce = oValue as Akce;
            if ( akce != null )
            {
                LastAkce = akce;
            }

            if ( oValue is Page )
            {
                LastPage = oValue as Page;
                return;
            }

            if ( oValue is Kategorie )
            {
                LastKategorie = oValue as Kategorie;
                return;
            }

            if ( oValue is Produkt )
            {
                LastProdukt = oValue as Produkt;
                return;
            }

            if ( oValue is Priloha )
            {
                LastPriloha = oValue as Priloha;
                return;
            }
        }
        #endregion 

        private void Button_OtevriStranku_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the type and the object. The name box and the checkbox keep their values.
        /// </summary>
        private void Button_Vynulovat_Click(object sender, EventArgs e)
        {
            try
            {
                comboEx_TypOdkazu.Value = null;
                ComboEx_Odkaz.Value = null;
            }
            catch (Exception ex)
            {
                ME.Ut.Message.Error(ex);
            }
        }

        /// <summary>
        /// Uses the same exact-type matching as GetDefaultNazev and also covers Akce. Returns null
        /// when nothing is selected or the type is not listed.
        /// </summary>
        public ME.EShop.DataEx.Url UrlTarget
        {
            get
            {
                object oOdkaz = ComboEx_Odkaz.Value;
                if ( oOdkaz == null )
                    return null;

                switch (oOdkaz.GetType().FullName)
                {
                    case "ME.EShop.DataEx.Page":                return ((Page)oOdkaz).Url;
                    case "ME.EShop.DataEx.PageLangSpec":        return ((PageLangSpec)oOdkaz).Url;
                    case "ME.EShop.DataEx.Clanek":              return ((Clanek)oOdkaz).Url;
                    case "ME.EShop.DataEx.ClanekLangSpec":      return ((ClanekLangSpec)oOdkaz).Url;
                    case "ME.EShop.DataEx.Kategorie":           return ((Kategorie)oOdkaz).Url;
                    case "ME.EShop.DataEx.KategorieLangSpec":   return ((KategorieLangSpec)oOdkaz).Url;
                    case "ME.EShop.DataEx.Produkt":             return ((Produkt)oOdkaz).Url;
                    case "ME.EShop.DataEx.ProduktLangSpec":     return ((ProduktLangSpec)oOdkaz).Url;
                    case "ME.EShop.DataEx.Priloha":             return ((Priloha)oOdkaz).Url;
                    case "ME.EShop.DataEx.Akce":                return ((Akce)oOdkaz).Url;
                    default:                                    return null;
                }
            }
        }
    }
}
