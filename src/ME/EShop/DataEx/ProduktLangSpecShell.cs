/*
 * Edit wrapper for one language variant of a product. It loads a ProduktLangSpec by ID or creates
 * one, and holds its Url in a field, creating a new Url of the language-variant type when none is
 * stored. Language-object members pass through to the owning ProduktShell. UpdateSmart works in
 * this order: it recomputes the URL from name and language, saves the Url, copies editable parts
 * from the product's own Url on the first save, and then links and saves the record.
 */
using ME.DataGridEx;
using ME.EShop.Common;
using ME.WinForm;
using System.Windows.Forms;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
	//*******************************************************
	public class ProduktLangSpecShell : IDataObjectBase, ILangObjectEdit
    {
        public bool NoDefaultLanguageVersion
        {
            get { return this.Produkt.NoDefaultLanguageVersion; }
        }
        /// <summary>
        /// The owning ProduktShell is the master version, and its variants are the slaves. Creating
        /// a new version goes through it.
        /// </summary>
        public ILangObject MasterLangVersion {  get { return this.ProduktShell; } }
        public ILangObject[] SlaveLangSpec {  get { return ProduktShell.SlaveLangSpec; } }
        public ILangObject CreateLanguageVersionAndInsert(Language lang , bool bNastavHodnoty) => ProduktShell.CreateLanguageVersionAndInsert(lang , bNastavHodnoty);

        //--------------------------
        public ProduktShell ProduktShell { get; }
        /// <summary>
        /// A null record becomes ID 0, which leads to a new ProduktLangSpec.
        /// </summary>
        public ProduktLangSpecShell(ProduktShell produktShell , ProduktLangSpec spec ) : this(produktShell , spec != null ? spec.ID : 0)
        {
        }
        public ProduktLangSpec ProduktLangSpec { get; private set; } = null;
        public ProduktLangSpecShell(ProduktShell produktShell, int nSpecID)
        {
            this.ProduktShell = produktShell;
            DataSource =produktShell.DataSource;
            this.ProduktLangSpec = DataSource.SelectByID<ProduktLangSpec>(nSpecID);
            if (this.ProduktLangSpec == null) this.ProduktLangSpec = new ProduktLangSpec(DataSource);

            // The Url setter also assigns the value back to ProduktLangSpec.Url.
            this.Url = this.ProduktLangSpec.Url;

            if (this.Url == null)
            {
                // The new Url stays unsaved until UpdateSmart.
                this.Url = new Url( DataSource) {  UrlTyp = UrlType.GetByType(UrlType.EType.ProduktLangSpec, DataSource) } ;
            }
        }        
        public ProduktLangSpecShell Duplicate()
        {
            // Starts from ID 0, and the new record and Url are then replaced by duplicates of this
            // object's parts.
            ProduktLangSpecShell ret = new ProduktLangSpecShell(this.ProduktShell, 0);

            // The record is replaced before the Url, so the Url setter links the duplicated Url to
            // the duplicated record and not to the discarded one.
            ret.ProduktLangSpec = this.ProduktLangSpec.Duplicate();
            ret.Url = this.Url.Duplicate();

            return ret;
        }
		
		public bool HasChanged()
		{
			if (this.ProduktLangSpec.HasChanged()) return true; 

			if (this.Url.HasChanged()) return true;
				
			return false;
		}
		public string Nazev
		{
			get
			{
				return this.ProduktLangSpec.Nazev; 
			}
			set
			{
                this.ProduktLangSpec.Nazev = value;
			}
		}
        public Language Language
        {
            get
            {
                return this.ProduktLangSpec.Language;
            }
            set
            {
                this.ProduktLangSpec.Language = value;
            }
        }
        public Produkt Produkt
        {
            get
            {
                return this.ProduktLangSpec.Produkt;
            }
            set
            {
                this.ProduktLangSpec.Produkt = value;
            }
        }

        public string Popis
        {
            get
            {
                return this.ProduktLangSpec.Popis;
            }
            set
            {
                this.ProduktLangSpec.Popis = value;
            }
        }
        public string Title
        {
            get
            {
                return this.ProduktLangSpec.Title;
            }
            set
            {
                this.ProduktLangSpec.Title = value;
            }
        }
        public string MetaDescription
        {
            get
            {
                return this.ProduktLangSpec.MetaDescription;
            }
            set
            {
                this.ProduktLangSpec.MetaDescription = value;
            }
        }
        public string URL
        {
            get
            {
                return this.Url.URL;
            }
            set
            {
                this.Url.URL = value;
            }
        }
        public IDataManager DataSource { get; }
        public bool SetURLByNazev()
        {
            return this.Url.SetURLByNazev(this.Nazev);
        }
        public void UpdateSmart()
        {
            // The URL is recomputed from the name and language before every save.
            this.Url.SetURLByNazevAndLang(this.Nazev, this.Language);
            // The ID is taken before saving: 0 means the Url is being inserted now, and only then
            // are editable parts copied from the product's Url.
            int nUrl = this.Url.ID;
            this.Url.UpdateSmart();
            if (nUrl == 0) this.Url.CopyEditablesFrom(this.Produkt.Url);
            // Assigned again after saving, so the record refers to the Url's saved ID.
            this.ProduktLangSpec.Url = this.Url;
            this.ProduktLangSpec.UpdateSmart();
        }

        //*****************************************************
        #region Data
        public void Insert()
        {
            this.UpdateSmart();
        }
        public void Update()
        {
            this.UpdateSmart();
        }
        public void Delete()
        {
            // Deletes the record first and then its Url.
            this.ProduktLangSpec.Delete();
            this.Url.Delete();
        }
        public IDataObjectBase CloneX()
        {
            System.Diagnostics.Debug.Assert(false, "Unimplemented"); return null;
        }
		public string NazevDoComba
		{
			get
			{
				return this.ProduktLangSpec.Nazev;
			}
		}
        /// <summary>
        /// ID is the record's ID; setting it has no effect.
        /// </summary>
        public int ID { get { return this.ProduktLangSpec.ID; } set { } }
        public int UrlID
        {
            get { return this.ProduktLangSpec.UrlID; }
            // Writes the ID straight to the record and leaves the held Url field unchanged.
            set { this.ProduktLangSpec.UrlID = value; }
        }
        /// <summary>
        /// Held here: ProduktLangSpec.Url loads a fresh copy by ID on every read, and none for a new
        /// URL (ID 0), so edits made through it would be lost.
        /// </summary>
        private Url url;
        public Url Url
        {
            get { return this.url; }
            // Keeps the field and the record's Url in step on every assignment.
            set { this.url = value; this.ProduktLangSpec.Url = value; }
        }
        #endregion
    }
}
