/*
 * Wraps one ClanekLangSpec, the language version of a Clanek, together with its Url and
 * EditableContent, and answers language-version questions by delegating to the master article and
 * its ClanekShell. Both constructors load or create the spec and then take its Url and
 * EditableContent, creating new ones when either is missing. UpdateSmart rebuilds the URL from the
 * name and language, saves the Url, inserts the content if it is new, and then saves the spec with
 * both links set.
 */
namespace ME.EShop.DataEx
{
	using System.Windows.Forms;
	using ME.EShop.Common;
    using ME.WinForm;

	/// <summary>Obal nad ClanekLangSpec</summary>
	public class ClanekLangSpecShell:ILangObjectEdit,ILangObject,IDataObjectBase,ME.EShop.Common.IHasIDataManager,IHasLanguage,FentaNex.Sys.IHasNazev,FentaNex.Sys.IHasUpdateSmart
	{
		/// <summary>
		/// Language-version queries are answered by the master Clanek, and new versions are created
		/// through ClanekShell.
		/// </summary>
		public bool NoDefaultLanguageVersion { get => Clanek.NoDefaultLanguageVersion; }
		public ILangObject MasterLangVersion { get => Clanek; }
		public ILangObject[] SlaveLangSpec { get => Clanek.SlaveLangSpec; }
		public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) => ClanekShell.CreateLanguageVersionAndInsert(lang, bNastavHodnoty);
		public ClanekShell ClanekShell { get; }
		
		/// <summary>
		/// The wrapper counts as changed when either the spec or its Url has changed.
		/// </summary>
		public bool HasChanged()
		{
			if( ClanekLangSpec.HasChanged() ) return true;
			else if( Url.HasChanged() ) return true;
			else return false;
		}

		public string Nazev
		{
			get { return ClanekLangSpec.Nazev; }
			set { ClanekLangSpec.Nazev=value; }
		}
		
		public Language Language
		{
			get { return ClanekLangSpec.Language; }
			set { ClanekLangSpec.Language=value; }
		}
		public Clanek Clanek
		{
			get { return ClanekLangSpec.Clanek; }
			set { ClanekLangSpec.Clanek=value; }
		}
		public string Title
		{
			get { return ClanekLangSpec.Title; }
			set { ClanekLangSpec.Title=value; }
		}
		public string MetaDescription
		{
			get { return ClanekLangSpec.MetaDescription; }
			set { ClanekLangSpec.MetaDescription=value; }
		}
		public string Anotace
		{
			get { return ClanekLangSpec.Anotace; }
			set { ClanekLangSpec.Anotace=value; }
		}
		public string URL
		{
			get { return Url.URL; }
			set { Url.URL=value; }
		}
		public ME.EShop.Common.IDataManager DataSource{get;} 
		/// <summary>
		/// The chained constructor loads by ID, and the body then replaces that result with the
		/// passed instance and re-reads its Url and content, so unsaved edits on the instance are
		/// kept.
		/// </summary>
		public ClanekLangSpecShell(ClanekShell clanekShell,ClanekLangSpec spec) : this(clanekShell, spec != null ? spec.ID : 0)
		{
			if (spec == null) return;
			ClanekLangSpec = spec;
			Url=ClanekLangSpec.Url;
			if (Url == null) Url=new Url(UrlType.EType.ClanekLangSpec, DataSource);
			editableContent=ClanekLangSpec.EditableContent;
			if (editableContent == null) editableContent=new EditableContent(DataSource);
		}

		public ClanekLangSpec ClanekLangSpec { get; } = null;
		public Url Url { get; } = null;
		private readonly EditableContent editableContent = null;
		
		public ClanekLangSpecShell(ClanekShell clanekShell, int nSpecID)
		{
			ClanekShell=clanekShell;
			DataSource=clanekShell.DataSource;
			ClanekLangSpec = DataSource.SelectByID<ClanekLangSpec>(nSpecID);
			if (ClanekLangSpec == null) ClanekLangSpec = new ClanekLangSpec(DataSource);
			Url=ClanekLangSpec.Url;
			if (Url == null) Url=new Url(UrlType.EType.ClanekLangSpec, DataSource);
			editableContent=ClanekLangSpec.EditableContent;
			if (editableContent == null) editableContent=new EditableContent(DataSource);
		}

		/// <summary>Updatuje/Insertuje entitu a v ni zdroj tak, aby se pozdeji vsecko nacetlo. Neti chyba pokud jsou propojena neulozena data.</summary>		
		public void UpdateSmart()
		{
			// The URL is built from the version's name; if that name is empty, the article's Nazev
			// is used, so an unnamed version still gets a URL.
			string url=ClanekLangSpec.Nazev;
			if (ME.Ut.Text.IsEmpty(url)) url=Clanek.Nazev;
			Url.SetURLByNazevAndLang(url, ClanekLangSpec.Language);
			// The Url is saved before the spec, so the spec is stored with a Url that has already
			// been saved.
			Url.UpdateSmart();

			// An ID of 0 marks content that has not been inserted; after insertion its new ID is
			// written into the spec.
			if (editableContent.ID == 0)
			{
				editableContent.Insert();
				ClanekLangSpec.EditableContentID = editableContent.ID;
			}
			ClanekLangSpec.Url=Url;
			ClanekLangSpec.UpdateSmart();
		}

		public void Insert()
		{
			UpdateSmart();
		}

		public void Update()
		{
			UpdateSmart();
		}

		public void Delete()
		{
			ClanekLangSpec.Delete();
			Url.Delete();
		}

		public IDataObjectBase CloneX()
		{
			System.Diagnostics.Debug.Assert(false,"Unimplemented"+"");
			return null;
		}
		
		public string NazevDoComba { get { return ClanekLangSpec.Nazev; } }		
		public int ID { 
			get { return 0; }
			set {}
		}
	}
}
