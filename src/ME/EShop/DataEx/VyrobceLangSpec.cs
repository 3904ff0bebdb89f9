namespace ME.EShop.DataEx {
	using System.Collections.Generic;
	using System.Data.SqlClient;

	using ME.EShop.Common;

	using FentaNex.Sys;
	using FentaNex.Data.Sql;
	using FentaNex.Net;

	#pragma warning disable CS1591,0108,0114,1584,CS0108
	#nullable enable
	
	/// <summary>
	/// This class is proxy of the <c>VyrobciLangSpecs</c> table.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSynthesis", "4.0.9242.33809")]
	public class VyrobceLangSpec : BaseDataObjectEx<VyrobceLangSpec>, IVyrobceLangSpecData, ILangCommonData, IHasLanguage, IHasUrl, IUrlOld, IHasID, ILangObjectEditUrl, ILangObjectEdit, ILangObject, IHasIDataManager, IHasNazev, IHasUpdateSmart, IHasDelete, ILangObjectUrl, ICmsGenTemplates, IComboMaster<VyrobceLangSpec>, IComboComponent<VyrobceLangSpec>, IHasDeleteSmart, IHasStoredValue<VyrobceLangSpec>, IHasInsert, IHasUpdate, IHasChanged, IHasCopyTo<VyrobceLangSpec>, IHasDuplicatingCleanup<VyrobceLangSpec>
	{
		public const string TABLE_NAME = "VyrobciLangSpecs";

		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd) {
			this.ID = rd.GetInt32("ID");
			this.LanguageID = rd.GetInt32("LanguageID");
			this.Nazev = rd.GetString("Nazev");
			this.Popis = rd.GetString("Popis");
			this.UrlID = rd.GetInt32("UrlID");
			this.VyrobceID = rd.GetInt32("VyrobceID");
			this.Web = rd.GetString("Web");
			ReadFromFinish();
		} // ReadFrom

		public override void SetValue(string strName, object? objValue) {
			switch (strName) {
				// vlastnosti
				case "ID": // int
					this.ID = objValue.ToIntOrDefault(); 
					break;
				case "LanguageID": // int
					this.LanguageID = objValue.ToIntOrDefault(); 
					break;
				case "Nazev": // string
					this.Nazev = objValue as string; 
					break;
				case "Popis": // string
					this.Popis = objValue as string; 
					break;
				case "UrlID": // int
					this.UrlID = objValue.ToIntOrDefault(); 
					break;
				case "VyrobceID": // int
					this.VyrobceID = objValue.ToIntOrDefault(); 
					break;
				case "Web": // string
					this.Web = objValue as string; 
					break;
			}
		}

		public override void SaveToDict(IDictionary<string, object?> dict, bool bSaveID) {
			dict["LanguageID"] = this.LanguageID.NullifyZero();
			dict["Nazev"] = this.Nazev;
			dict["Popis"] = this.Popis;
			dict["UrlID"] = this.UrlID.NullifyZero();
			dict["VyrobceID"] = this.VyrobceID.NullifyZero();
			dict["Web"] = this.Web;
			if (bSaveID) dict["ID"] = this.ID;
		} // SaveToDict

		public new const string SqlToTextBuilderHeader = "ID;LanguageID;Nazev;Popis;UrlID;VyrobceID;Web";

		public new static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, FentaNex.Text.TextBuilder sb) {
			Utils.AddInt(rd["ID"], sb); // ID
			Utils.AddInt(rd["LanguageID"], sb); // LanguageID
			Utils.AddString(rd["Nazev"], sb); // Nazev
			Utils.AddString(rd["Popis"], sb); // Popis
			Utils.AddInt(rd["UrlID"], sb); // UrlID
			Utils.AddInt(rd["VyrobceID"], sb); // VyrobceID
			Utils.AddString(rd["Web"], sb); // Web
		} // SqlToTextBuilder

		public override void SetImportValue(string strName, string strValue) {
			switch (strName) {
				// vlastnosti
				case "ID": // int
					this.ID = strValue.ToIntOrDefault(); 
					break;
				case "LanguageID": // int
					this.LanguageID = strValue.ToIntOrDefault(); 
					break;
				case "Nazev": // string
					this.Nazev = strValue.ToStringFromExport();
					break;
				case "Popis": // string
					this.Popis = strValue.ToStringFromExport();
					break;
				case "UrlID": // int
					this.UrlID = strValue.ToIntOrDefault(); 
					break;
				case "VyrobceID": // int
					this.VyrobceID = strValue.ToIntOrDefault(); 
					break;
				case "Web": // string
					this.Web = strValue.ToStringFromExport();
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new[] {"ID", "LanguageID", "Nazev", "Popis", "UrlID", "VyrobceID", "Web"};

		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		// Properties

		public virtual int LanguageID { get; set; }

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

		public virtual string? Popis { get; set; }
		public virtual int UrlID { get; set; }
		public virtual int VyrobceID { get; set; }
		public virtual string? Web { get; set; }

		/// <remarks>
		/// <para>Foreign key referencing column <c>LanguageID</c> to <c>Languages</c>.<c>ID</c> in parent data table.</para>
		/// </remarks>
		public virtual Language? Language {
			get {
				return this.DataSource.SelectByID<Language>(this.LanguageID);
			}
			set {
				this.LanguageID = value?.ID ?? 0;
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
		
		/// <remarks>
		/// <para>Foreign key referencing column <c>VyrobceID</c> to <c>Vyrobci</c>.<c>ID</c> in parent data table.</para>
		/// </remarks>
		public virtual Vyrobce? Vyrobce { 
			get {
				return this.DataSource.SelectByID<Vyrobce>(this.VyrobceID);
			}
			set {
				this.VyrobceID = value?.ID ?? 0;
			}
		}
		
		/// <summary>
		/// <para>Foreign key referencing column <c>VyrobceLangSpecID</c> to <c>FulltextWordLocation</c>.<c>VyrobceLangSpecID</c> in foreign data table.</para>
		/// </summary>
		public virtual FulltextWordLocation[] Kids_FulltextWordLocation { 
			get {
				return this.ID > 0 ? this.DataSource.SelectWhereArray("VyrobceLangSpecID", this.ID, (FulltextWordLocation a) => a.VyrobceLangSpecID) : new FulltextWordLocation[0];
			}
		}

		protected override bool IsEmptyRaw {
			get {
				if (!this.LanguageID.IsEmpty()) return false;
				if (!this.Nazev.IsEmpty()) return false;
				if (!this.Popis.IsEmpty()) return false;
				if (!this.UrlID.IsEmpty()) return false;
				if (!this.VyrobceID.IsEmpty()) return false;
				if (!this.Web.IsEmpty()) return false;
				return true;
			} // get
		}

		public override void CopyTo(VyrobceLangSpec a) {
			this.CopyToEx(a);
			a.ID = this.ID;
			a.LanguageID = this.LanguageID;
			a.Nazev = this.Nazev;
			a.Popis = this.Popis;
			a.UrlID = this.UrlID;
			a.VyrobceID = this.VyrobceID;
			a.Web = this.Web;
		}

		public override bool Equals(VyrobceLangSpec? b) => this.EqualsDataEx(b);

		public override bool EqualsDataEx(VyrobceLangSpec? b) {
			if (b == null) return false;
			if (!this.EqualsEx(b)) return false;
			if (!(this.ID == b.ID)) return false;
			if (!(this.LanguageID == b.LanguageID)) return false;
			if (!this.Nazev.EqualsNotNull(b.Nazev)) return false;
			if (!this.Popis.EqualsNotNull(b.Popis)) return false;
			if (!(this.UrlID == b.UrlID)) return false;
			if (!(this.VyrobceID == b.VyrobceID)) return false;
			if (!this.Web.EqualsNotNull(b.Web)) return false;
			return true;
		}

		public ILangObject MasterLangVersion => this.Vyrobce!;

		public virtual ILangObject[] SlaveLangSpec => this.Vyrobce!.Kids_VyrobciLangSpecs;

		public Template OuterTemplate => this.Vyrobce!.OuterTemplate;

		public Template InnerTemplate => this.Vyrobce!.InnerTemplate;

		public object MainObject => this.Vyrobce!;

		public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) => this.Vyrobce!.CreateLanguageVersionAndInsert(lang, bNastavHodnoty);

		public string? URL {
			get {
				return this.Url?.URL;
			}
		}

		public string TitleSure => this.Nazev!;

		public bool NoDefaultLanguageVersion => this.MasterLangVersion.NoDefaultLanguageVersion;

		public VyrobceLangSpec(IDataManager dataSource) : base(dataSource) {
		} // VyrobceLangSpec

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
			FulltextWordLocation.UpdateVyrobceLangSpec(this);
		} // UpdateFulltext

		public override void Delete() {
			var todel = this.Url;
			this.DataSource!.DeleteRaw(this);
			this.UrlID = 0;
			todel?.DeleteSmart();
		} // Delete
	}
}
