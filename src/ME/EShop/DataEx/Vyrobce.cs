namespace ME.EShop.DataEx {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using ME.EShop.Common;

	using FentaNex.Sys;
	using FentaNex.Collections.Generic;
	using FentaNex.Data.Sql;
	using FentaNex.Net;
	
	#pragma warning disable CS1591,0108,0114,1584,CS0108
	#nullable enable
	
	/// <summary>
	/// This class is proxy of the <c>Vyrobci</c> table.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSynthesis", "4.0.9242.33809")]
	public class Vyrobce : BaseDataObjectEx<Vyrobce>, IVyrobceLangSpecData, ILangCommonData, IHasLanguage, IHasUrl, IUrlOld, IHasID, IHasChanged, IHasStoredValue<Vyrobce>, ICmsGenTemplates, ILangObjectEditUrl, ILangObjectEdit, ILangObject, IHasIDataManager, IHasNazev, IHasUpdateSmart, IHasDelete, ILangObjectUrl
	{
		public const string TABLE_NAME = "Vyrobci";

		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd) {
			this.ExternalSourceIdent = rd.GetString("ExternalSourceIdent");
			this.ID = rd.GetInt32("ID");
			this.ImageMasterID = rd.GetInt32("ImageMasterID");
			this.Nazev = rd.GetString("Nazev");
			this.NoDefaultLanguageVersion = rd.GetBool("NoDefaultLanguageVersion");
			this.Popis = rd.GetString("Popis");
			this.Priorita = rd.GetInt32("Priorita");
			this.UrlID = rd.GetInt32("UrlID");
			this.Web = rd.GetString("Web");
			ReadFromFinish();
		} // ReadFrom

		public override void SetValue(string strName, object? objValue) {
			switch (strName) {
				// vlastnosti
				case "ExternalSourceIdent": // string
					this.ExternalSourceIdent = objValue as string; 
					break;
				case "ID": // int
					this.ID = objValue.ToIntOrDefault(); 
					break;
				case "ImageMasterID": // int
					this.ImageMasterID = objValue.ToIntOrDefault(); 
					break;
				case "Nazev": // string
					this.Nazev = objValue as string; 
					break;
				case "NoDefaultLanguageVersion": // bool
					this.NoDefaultLanguageVersion = objValue.ToBoolOrDefault(); 
					break;
				case "Popis": // string
					this.Popis = objValue as string; 
					break;
				case "Priorita": // int
					this.Priorita = objValue.ToIntOrDefault(); 
					break;
				case "UrlID": // int
					this.UrlID = objValue.ToIntOrDefault(); 
					break;
				case "Web": // string
					this.Web = objValue as string; 
					break;
			}
		}

		public override void SaveToDict(IDictionary<string, object?> dict, bool bSaveID) {
			dict["ExternalSourceIdent"] = this.ExternalSourceIdent;
			dict["ImageMasterID"] = this.ImageMasterID.NullifyZero();
			dict["Nazev"] = this.Nazev;
			dict["NoDefaultLanguageVersion"] = this.NoDefaultLanguageVersion;
			dict["Popis"] = this.Popis;
			dict["Priorita"] = this.Priorita;
			dict["UrlID"] = this.UrlID.NullifyZero();
			dict["Web"] = this.Web;
			if (bSaveID) dict["ID"] = this.ID;
		} // SaveToDict

		public new const string SqlToTextBuilderHeader = "ExternalSourceIdent;ID;ImageMasterID;Nazev;NoDefaultLanguageVersion;Popis;Priorita;UrlID;Web";

		public new static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, FentaNex.Text.TextBuilder sb) {
			Utils.AddString(rd["ExternalSourceIdent"], sb); // ExternalSourceIdent
			Utils.AddInt(rd["ID"], sb); // ID
			Utils.AddInt(rd["ImageMasterID"], sb); // ImageMasterID
			Utils.AddString(rd["Nazev"], sb); // Nazev
			Utils.AddBool(rd["NoDefaultLanguageVersion"], sb); // NoDefaultLanguageVersion
			Utils.AddString(rd["Popis"], sb); // Popis
			Utils.AddInt(rd["Priorita"], sb); // Priorita
			Utils.AddInt(rd["UrlID"], sb); // UrlID
			Utils.AddString(rd["Web"], sb); // Web
		} // SqlToTextBuilder

		public override void SetImportValue(string strName, string strValue) {
			switch (strName) {
				// vlastnosti
				case "ExternalSourceIdent": // string
					this.ExternalSourceIdent = strValue.ToStringFromExport();
					break;
				case "ID": // int
					this.ID = strValue.ToIntOrDefault(); 
					break;
				case "ImageMasterID": // int
					this.ImageMasterID = strValue.ToIntOrDefault(); 
					break;
				case "Nazev": // string
					this.Nazev = strValue.ToStringFromExport();
					break;
				case "NoDefaultLanguageVersion": // bool
					this.NoDefaultLanguageVersion = strValue.ToBoolOrDefault(); 
					break;
				case "Popis": // string
					this.Popis = strValue.ToStringFromExport();
					break;
				case "Priorita": // int
					this.Priorita = strValue.ToIntOrDefault(); 
					break;
				case "UrlID": // int
					this.UrlID = strValue.ToIntOrDefault(); 
					break;
				case "Web": // string
					this.Web = strValue.ToStringFromExport();
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new[] {"ExternalSourceIdent", "ID", "ImageMasterID", "Nazev", "NoDefaultLanguageVersion", "Popis", "Priorita", "UrlID", "Web"};

		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		// Properties

		protected string? _strExternalSourceIdent;
		public const int ExternalSourceIdent_MaxLength = 250;
		public virtual string? ExternalSourceIdent {
			get {
				return _strExternalSourceIdent;
			}

			set {
				Utils__.CheckLength(value, "ExternalSourceIdent", ExternalSourceIdent_MaxLength);
			
				_strExternalSourceIdent = value;
			}
		} // ExternalSourceIdent

		public virtual int ImageMasterID { get; set; }

		protected string? _strNazev;
		public const int Nazev_MaxLength = 256;
		public virtual string? Nazev {
			get {
				return _strNazev;
			}

			set {
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
			
				_strNazev = value;
			}
		} // Nazev

		public virtual bool NoDefaultLanguageVersion { get; set; }
		public virtual string? Popis { get; set; }
		public virtual int Priorita { get; set; }
		public virtual int UrlID { get; set; }
		public virtual string? Web { get; set; }

		/// <remarks>
		/// <para>Foreign key referencing column <c>ImageMasterID</c> to <c>ImageOriginal</c>.<c>ID</c> in parent data table.</para>
		/// </remarks>
		public virtual ImageOriginal? ImageMaster { 
			get {
				return this.DataSource.SelectByID<ImageOriginal>(this.ImageMasterID);
			}
			set {
				this.ImageMasterID = value?.ID ?? 0;
			}
		}
		
		/// <remarks>
		/// <para>Foreign key referencing column <c>UrlID</c> to <c>Url</c>.<c>ID</c> in parent data table.</para>
		/// </remarks>
		public virtual Url? Url { 
			get {
				return this.DataSource.SelectByID<Url>(this.UrlID);
			}
			set {
				this.UrlID = value?.ID ?? 0;
			}
		}
		
		/// <summary>
		/// <para>Foreign key referencing column <c>VyrobceID</c> to <c>VyrobciLangSpecs</c>.<c>VyrobceID</c> in foreign data table.</para>
		/// </summary>
		public virtual VyrobceLangSpec[] Kids_VyrobciLangSpecs { 
			get {
				return this.ID > 0 ? this.DataSource.SelectWhereArray("VyrobceID", this.ID, (VyrobceLangSpec a) => a.VyrobceID) : new VyrobceLangSpec[0];
			}
		}

		/// <summary>
		/// <para>Foreign key referencing column <c>VyrobceID</c> to <c>VyrobciProduktoveRady</c>.<c>VyrobceID</c> in foreign data table.</para>
		/// </summary>
		public virtual ProduktovaRada[] Kids_ProduktoveRady { 
			get {
				return this.ID > 0 ? this.DataSource.SelectWhereArray("VyrobceID", this.ID, (ProduktovaRada a) => a.VyrobceID) : new ProduktovaRada[0];
			}
		}

		/// <summary>
		/// <para>Foreign key referencing column <c>VyrobceID</c> to <c>FulltextWordLocation</c>.<c>VyrobceID</c> in foreign data table.</para>
		/// </summary>
		public virtual FulltextWordLocation[] Kids_FulltextWordLocation { 
			get {
				return this.ID > 0 ? this.DataSource.SelectWhereArray("VyrobceID", this.ID, (FulltextWordLocation a) => a.VyrobceID) : new FulltextWordLocation[0];
			}
		}

		/// <summary>
		/// <para>Foreign key referencing column <c>VyrobceID</c> to <c>VyrobceProdukty</c>.<c>VyrobceID</c> in foreign data table.</para>
		/// </summary>
		public virtual Produkt[] Kids_Produkty { 
			get {
				return this.ID > 0 ? this.DataSource.SelectWhereArray("VyrobceID", this.ID, (Produkt a) => a.VyrobceID) : new Produkt[0];
			}
		}

		/// <summary>
		/// <para>Foreign key referencing column <c>VyrobceID</c> to <c>URLRedirect</c>.<c>VyrobceID</c> in foreign data table.</para>
		/// </summary>
		public virtual URLRedirect[] Kids_URLRedirect { 
			get {
				return this.ID > 0 ? this.DataSource.SelectWhereArray("VyrobceID", this.ID, (URLRedirect a) => a.VyrobceID) : new URLRedirect[0];
			}
		}

		protected override bool IsEmptyRaw {
			get {
				if (!this.ExternalSourceIdent.IsEmpty()) return false;
				if (!this.ImageMasterID.IsEmpty()) return false;
				if (!this.Nazev.IsEmpty()) return false;
				if (!this.NoDefaultLanguageVersion.IsEmpty()) return false;
				if (!this.Popis.IsEmpty()) return false;
				if (!this.Priorita.IsEmpty()) return false;
				if (!this.UrlID.IsEmpty()) return false;
				if (!this.Web.IsEmpty()) return false;
				return true;
			} // get
		}

		public override void CopyTo(Vyrobce a) {
			this.CopyToEx(a);
			a.ExternalSourceIdent = this.ExternalSourceIdent;
			a.ID = this.ID;
			a.ImageMasterID = this.ImageMasterID;
			a.Nazev = this.Nazev;
			a.NoDefaultLanguageVersion = this.NoDefaultLanguageVersion;
			a.Popis = this.Popis;
			a.Priorita = this.Priorita;
			a.UrlID = this.UrlID;
			a.Web = this.Web;
		}

		public override bool Equals(Vyrobce? b) => this.EqualsDataEx(b);

		public override bool EqualsDataEx(Vyrobce? b) {
			if (b == null) return false;
			if (!this.EqualsEx(b)) return false;
			if (!this.ExternalSourceIdent.EqualsNotNull(b.ExternalSourceIdent)) return false;
			if (!(this.ID == b.ID)) return false;
			if (!(this.ImageMasterID == b.ImageMasterID)) return false;
			if (!this.Nazev.EqualsNotNull(b.Nazev)) return false;
			if (!(this.NoDefaultLanguageVersion == b.NoDefaultLanguageVersion)) return false;
			if (!this.Popis.EqualsNotNull(b.Popis)) return false;
			if (!(this.Priorita == b.Priorita)) return false;
			if (!(this.UrlID == b.UrlID)) return false;
			if (!this.Web.EqualsNotNull(b.Web)) return false;
			return true;
		}

		public static Vyrobce? RegisterByNazev(string? strNazev, IDataManager dataSource) {
			if (strNazev!.IsEmptyTrim()) return null;
			var a = FindByNazev(strNazev, dataSource);
			if (a == null) {
				a = new Vyrobce(dataSource);
				a.Nazev = strNazev;
				a.UpdateSmart();
			}
			return a;
		} // RegisterByNazev

		public static Vyrobce? FindByNazev(string? strNazev, IDataManager dataSource) => dataSource.SelectWhereFirst("Nazev", strNazev, (Vyrobce a) => a.Nazev);

		public static Vyrobce? FindByExternalSourceIdent(string? strSourceIdent, IDataManager dataSource) {
			if (strSourceIdent!.IsEmpty()) return null;
			return dataSource.SelectWhereFirst("ExternalSourceIdent", strSourceIdent, (Vyrobce a) => a.ExternalSourceIdent);
		} // FindByExternalSourceIdent

		public static Vyrobce[] VyrobciByNazev(IDataManager dataSource) => dataSource.SelectAll<Vyrobce>().GetSortAsc(a => a.Nazev_ForWeb).ToArray();

		#region IVyrobceLangSpecData Members

		public virtual string NazevLang {
			get {
				return this.CurrentLangSpec.Nazev;
			}
			set {
				this.CurrentLangSpec.Nazev = value;
			}
		} // NazevLang

		public string WebLang {
			get {
				return this.CurrentLangSpec.Web;
			}
			set {
				this.CurrentLangSpec.Web = value;
			}
		} // WebLang

		public string PopisLang {
			get {
				return this.CurrentLangSpec.Popis;
			}
			set {
				this.CurrentLangSpec.Popis = value;
			}
		} // PopisLang

		public IVyrobceLangSpecData CurrentLangSpec => this.FindLang(DataSource!.Status.CurrentLanguage) as IVyrobceLangSpecData;

		#endregion IVyrobceLangSpecData Members

		#region ILangObjectUrl Members

		public void RemoveLanguageVersion(Language lang) {
		}

		public Language Language => DataSource!.Status.CurrentLanguage;

		public ILangObject MasterLangVersion => this;

		public virtual ILangObject[] SlaveLangSpec => this.Kids_VyrobciLangSpecs;

		public Template OuterTemplate => new Template(this.DataSource!.Nastaveni.SablonaVyrobce, null, "default", DataSource);

		public Template InnerTemplate => new Template(this.DataSource!.Nastaveni.SablonaVyrobceContent, null, "stránka", DataSource);

		public object MainObject => this;

		#endregion ILangObjectUrl Members

		public void SetUrl(Url? url) => this.Url = url;

		public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) => this.CreateLanguageVersionEx(lang, bNastavHodnoty);

		public VyrobceLangSpec CreateLanguageVersionEx(Language lang, bool setDefaultValues) {
			var a = this.DataSource!.Status.New_VyrobceLangSpec(this.DataSource);
			a.VyrobceID = this.ID;
			a.LanguageID = lang.ID;
			a.Nazev = this.Nazev;
			a.Web = this.Web;
			a.UrlID = 0;
			a.Insert();
			return a;
		}

		#region IProduct Members

		public string Nazev_ForWeb => this.NazevLang;

		public string Title_ForWeb => this.NazevLang;

		public virtual string URL_ForWeb => this.Url?.URL_ForWeb!;

		public virtual MenuItem[] MenuItems => [];

		public ImageOriginal[] UsedImages => [];

		#endregion IProduct Members

		public string TitleSure => this.NazevLang;

		public Vyrobce(IDataManager dataSource) : base(dataSource) {
		} // Vyrobce

		public override void Insert() {
			base.Insert();
			this.UpdateFulltext();
		} // Insert

		public override void Update() {
			base.Update();
			this.UpdateFulltext();
		} // Update

		public virtual void UpdateFulltext() {
			if (!this.DataSource!.RunsAtServer) return;
			FulltextWordLocation.UpdateVyrobce(this);
		} // UpdateFulltext

		/// <exception cref="ExceptionMessage">Výrobce "" nelze smazat, protože existují jeho produktové řady</exception>
		public override void Delete() {
			if (this.Kids_ProduktoveRady.Length > 0) throw new ExceptionMessage("Výrobce \"" + Nazev + "\" nelze smazat, protože existují jeho produktové řady");
			var i = this.Kids_Produkty.Length;
			if (i > 0) throw new ExceptionMessage("Nelze smazat výrobce \"" + Nazev + "\", protože je k němu přiřazeno " + i.ToString() + " produkt(ů)");
			var todel = this.Url;
			this.DataSource!.DeleteRaw(this);
			this.UrlID = 0;
			todel?.DeleteSmart();
		} // Delete

		/// <exception cref="ArgumentNullException"><c>Nazev</c> is empty.</exception>
		public void EnsureUrlWithSave() {
			if (Url != null) return;

			if (Nazev!.IsEmptyTrim()) throw new ArgumentNullException(nameof(Nazev));
			Url? url = null;

			if (this.ID == 0) this.UpdateSmart();
			if (url == null) {
				url = this.DataSource!.Status.New_Url(UrlType.EType.Vyrobce);
				url.SetURLByNazev(Nazev);
				url.UpdateSmart();
			}
			UrlID = url.ID;
			UpdateSmart(); // zde by už to nemělo dělat žádné rekurze
		} // EnsureUrlWithSave
	}
}
