/*
 * Maps one row of the ClankyLangSpecs table to an object that holds the per-language texts of an
 * article (Clanek) and the IDs linking it to the article, a language, editable content and a URL.
 * Values come in through ReadFrom, SetValue or SetImportValue and go out through SaveToDict and
 * SqlToTextBuilder. Each string setter passes its value to Utils__.CheckLength with that column's
 * maximum. Each read of a related object calls DataSource.SelectByID. Insert and Update refresh
 * the fulltext index after the base save, and most language members forward to the parent article.
 */
using FentaNex.Data.Sql;
using ME.EShop.Common;
using FentaNex.Text;
using FentaNex.Sys;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using ME.EShop;
using ME.Ut;
namespace ME.EShop.DataEx
{
	public class ClanekLangSpec :  BaseDataObjectEx<ClanekLangSpec>, IEditableContentLang, IClanekLangSpecData , IHasUrl , ILangCommonData, ICmsGenTemplates
	{
		#region Constants

		public const string TABLE_NAME = "ClankyLangSpecs";
	
		/// <summary>
		/// The column order here matches the order in which SqlToTextBuilder writes values and the
		/// order of DATA_MEMBER_NAMES, so the three must be changed together.
		/// </summary>
		public const string SqlToTextBuilderHeader = "Anotace;ClanekID;EditableContentID;ID;LanguageID;MetaDescription;Nazev;Podtitul;Title;UrlID";
	
		public override string DBTableName { get { return TABLE_NAME; } }
	
		/// <summary>
		/// These limits are passed to Utils__.CheckLength by the matching string setters.
		/// </summary>
		public const int Anotace_MaxLength = 2000;

		public const int MetaDescription_MaxLength = 1000;

		public const int Nazev_MaxLength = 250;

		public const int Podtitul_MaxLength = 500;

		public const int Title_MaxLength = 250;

		#endregion
	#region ReadFrom

	/// <summary>
	/// Columns are read by name, so their order does not matter here; ReadFromFinish runs only
	/// after every property has been assigned.
	/// </summary>
	public override void ReadFrom( SqlDataReader rd) 
	{		
		Anotace = rd.GetString("Anotace");	
		ClanekID = rd.GetInt32("ClanekID");	
		EditableContentID = rd.GetInt32("EditableContentID");	
		ID = rd.GetInt32("ID");	
		LanguageID = rd.GetInt32("LanguageID");	
		MetaDescription = rd.GetString("MetaDescription");	
		Nazev = rd.GetString("Nazev");	
		Podtitul = rd.GetString("Podtitul");	
		Title = rd.GetString("Title");	
		UrlID = rd.GetInt32("UrlID");	
		ReadFromFinish();
	}
	
	#endregion




//! Anotace
    protected string _strAnotace;
			/// <summary>
			///  — Custom format = % Nazev, Anotace — 
			/// </summary>
			public virtual string Anotace { 
			    get { return _strAnotace; }
			    set
			    { 
			    // The length check runs before the field is assigned, and it also runs for values
			    // coming from ReadFrom, SetValue and SetImportValue.
			    Utils__.CheckLength(value, "Anotace", Anotace_MaxLength);
			    _strAnotace= value;  }
			  }

			/// <summary>
			/// vazba na 1 : N, host= Clanek, detail = ClankyLangSpecs, možností je naplnit sloupce ClanekLangSpec.Clanek
			/// </summary>
			public virtual int ClanekID { 
				get; 
				set;
			 }

			/// <summary>
			/// vazba na 1 : N, host= EditableContent, detail = ClankyLangSpecs, možností je naplnit sloupce ClanekLangSpec.EditableContent
			/// </summary>
			public virtual int EditableContentID { 
				get; 
				set;
			 }

			/// <summary>
			/// vazba na 1 : N, host= Language, detail = ClankyLangSpecs, možností je naplnit sloupce ClanekLangSpec.Language
			/// </summary>
			public virtual int LanguageID { 
				get; 
				set;
			 }
//! MetaDescription
    protected string _strMetaDescription;
			/// <summary>
			///  — Custom format = % Nazev, MetaDescription — 
			/// </summary>
			public virtual string MetaDescription { 
			    get { return _strMetaDescription; }
			    set
			    { 
			    Utils__.CheckLength(value, "MetaDescription", MetaDescription_MaxLength);
			    _strMetaDescription= value;  }
			  }
//! Nazev
    protected string _strNazev;
			/// <summary>
			///  — Custom format = % Nazev — 
			/// </summary>
			public virtual string Nazev { 
			    get { return _strNazev; }
			    set
			    { 
			    Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
			    _strNazev= value;  }
			  }
//! Podtitul
    protected string _strPodtitul;
			/// <summary>
			///  — Custom format = % Nazev, Podtitul — 
			/// </summary>
			public virtual string Podtitul { 
			    get { return _strPodtitul; }
			    set
			    { 
			    Utils__.CheckLength(value, "Podtitul", Podtitul_MaxLength);
			    _strPodtitul= value;  }
			  }
//! Title
    protected string _strTitle;
			/// <summary>
			///  — Custom format = % Nazev, Title — 
			/// </summary>
			public virtual string Title { 
			    get { return _strTitle; }
			    set
			    { 
			    Utils__.CheckLength(value, "Title", Title_MaxLength);
			    _strTitle= value;  }
			  }

			/// <summary>
			/// vazba 0:1 na URL tohoto stránkového objektu
			/// </summary>
			public virtual int UrlID { 
				get; 
				set;
			 }





	/// <summary>
	/// donasetovaný objekt, který odkazuje na ClanekLangSpec.ClanekID
	/// </summary>
	public virtual Clanek Clanek {
		// Each read queries DataSource again with the current ClanekID, and the setter stores 0
		// for null or the article's ID otherwise.
		get { return DataSource.SelectByID<Clanek>(ClanekID); }	
		set { ClanekID = value == null ? 0 : value.ID; }
	} // End of ClanekLangSpec_Clanek_ReferencedObjectProperty
	
	/// <summary>
	/// donasetovaný objekt, který odkazuje na ClanekLangSpec.EditableContentID
	/// </summary>
	public virtual EditableContent EditableContent {
		get { return DataSource.SelectByID<EditableContent>(EditableContentID); }	
		set { EditableContentID = value == null ? 0 : value.ID; }
	} // End of ClanekLangSpec_EditableContent_ReferencedObjectProperty
	
	/// <summary>
	/// donasetovaný objekt, který odkazuje na ClanekLangSpec.LanguageID
	/// </summary>
	public virtual Language Language {
		get { return DataSource.SelectByID<Language>(LanguageID); }	
		set { LanguageID = value == null ? 0 : value.ID; }
	} // End of ClanekLangSpec_Language_ReferencedObjectProperty
	
	
	/// <summary>
	/// donasetovaný objekt, který odkazuje na ClanekLangSpec.UrlID
	/// </summary>
	public virtual Url Url {
		get { return DataSource.SelectByID<Url>(UrlID); }	
		set { UrlID = value == null ? 0 : value.ID; }
	} // End of ClanekLangSpec_Url_ReferencedObjectProperty

	public virtual FulltextWordLocation[] Kids_FulltextWordLocation { get  {
				// An ID of 0 or less marks a row not yet stored, so an empty array is returned
				// without querying for locations by ClanekLangSpecID.
				return ID <= 0 ? new FulltextWordLocation[0] : 
						 	DataSource.SelectWhereArray<FulltextWordLocation, int>("ClanekLangSpecID",this.ID, ar => ar.ClanekLangSpecID);
			}}

	/// <summary>
	/// True only when all nine data columns are empty; ID is not part of the test.
	/// </summary>
	protected override bool IsEmptyRaw { get { return 
		Anotace.IsEmpty() &&
		ClanekID.IsEmpty() &&
		EditableContentID.IsEmpty() &&
		LanguageID.IsEmpty() &&
		MetaDescription.IsEmpty() &&
		Nazev.IsEmpty() &&
		Podtitul.IsEmpty() &&
		Title.IsEmpty() &&
		UrlID.IsEmpty();
	}}
	
	/// <summary>
	/// CopyToEx runs first, then every column including ID is copied, so the target ends up
	/// pointing at the same row.
	/// </summary>
	public override void CopyTo(ClanekLangSpec a)
	{
		CopyToEx(a);
		a.Anotace = Anotace;
		a.ClanekID = ClanekID;
		a.EditableContentID = EditableContentID;
		a.ID = ID;
		a.LanguageID = LanguageID;
		a.MetaDescription = MetaDescription;
		a.Nazev = Nazev;
		a.Podtitul = Podtitul;
		a.Title = Title;
		a.UrlID = UrlID;
	}

	public override bool Equals(ClanekLangSpec b) { return EqualsDataEx(b); }
	 /// <summary>
	 /// The base comparison runs first; strings go through EqualsNotNull, and integer columns
	 /// including ID must match exactly.
	 /// </summary>
	 public override bool EqualsDataEx(ClanekLangSpec b) 
	 {
		if(b==null) return false;
		if (!EqualsEx(b)) return false;
		if ( ! Anotace.EqualsNotNull(b.Anotace)) return false;
		if ( ClanekID != b.ClanekID) return false;
		if ( EditableContentID != b.EditableContentID) return false;
		if ( ID != b.ID) return false;
		if ( LanguageID != b.LanguageID) return false;
		if ( ! MetaDescription.EqualsNotNull(b.MetaDescription)) return false;
		if ( ! Nazev.EqualsNotNull(b.Nazev)) return false;
		if ( ! Podtitul.EqualsNotNull(b.Podtitul)) return false;
		if ( ! Title.EqualsNotNull(b.Title)) return false;
		if ( UrlID != b.UrlID) return false;
		return true;
	}
		
		#region Lang implementation

		/// <summary>
		/// These members load the parent article through the Clanek property on each read, so they
		/// need ClanekID to point at an existing article.
		/// </summary>
		public bool NoDefaultLanguageVersion { get { return Clanek.NoDefaultLanguageVersion;  }}

		public ILangObject MasterLangVersion { get { return Clanek; } }

		public ILangObject[] SlaveLangSpec { get { return Clanek.Kids_ClankyLangSpecs; }}
		public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) => Clanek.CreateLanguageVersionAndInsert(lang, bNastavHodnoty);
		public Template OuterTemplate { get { return Clanek.OuterTemplate; }}						

	    public Template InnerTemplate { get { return Clanek.InnerTemplate; } }

    	public object MainObject { get { return Clanek.MainObject;	} }	


		/// <summary>
		/// Falls back to Nazev when Title is empty; for example, an empty Title and a Nazev of
		/// "Novinky" give "Novinky".
		/// </summary>
		public string TitleSure => Title.IsNotEmpty() ? Title :  Nazev;

		public string TitleLang { get { return Title; } }

		public string MetaDescriptionLang { get { return MetaDescription; } } 
	
		/// <summary>
		/// Reading this property can write: when no editable content is linked, the article's
		/// content is copied and saved, its ID is stored here, and Update saves this row and
		/// refreshes fulltext.
		/// </summary>
		public EditableContent EditableContentSure { get {
					var r = EditableContent;

					if (r == null)
					{
						var c = Clanek.EditableContentSure;
						r = DataEx.EditableContent.CreateCopyAndSave(c);
						this.EditableContentID = r.ID;
						Update();
					}
					return r;
				} }

		#endregion

		public ClanekLangSpec(IDataManager dataSource):base(dataSource)
		{
		}

		/// <summary>
		/// The base insert runs first so the row has its ID before the fulltext locations are built
		/// from it.
		/// </summary>
		public override void Insert() {
            base.Insert();
			UpdateFulltext();
		}

		public override void Update()
		{
			// Every update, including the one made by EditableContentSure, also rebuilds the
			// fulltext entries.
			base.Update();
			UpdateFulltext();
		}

		public virtual void UpdateFulltext() 
		{
			// Fulltext rebuilding happens only when DataSource reports it runs at the server;
			// elsewhere, saving leaves the index untouched.
			if (DataSource.RunsAtServer) FulltextWordLocation.UpdateClanekLangSpec(this);
		}

        /// <summary>
        /// The URL is loaded while UrlID still holds its value, because the Url property looks it
        /// up by UrlID.
        /// </summary>
        public override void Delete() {
            var u = this.Url;
            DataSource.DeleteRaw(this);
            // After the row is deleted, UrlID is cleared and the captured URL, if one existed, is
            // then removed through DeleteSmart.
            UrlID = 0;
            if (u!=null) u.DeleteSmart();
        }


    /// <summary>
    /// Unlike Title and MetaDescription, these language members come from the parent article and
    /// not from this row.
    /// </summary>
    public EditableContent EditableContentLang { get { return Clanek.EditableContentLang; }}

    public string NazevLang { get { return Clanek.NazevLang; } }

/// <summary>
/// Writes one raw reader row into the text builder, in the column order of SqlToTextBuilderHeader,
/// using AddString for text columns and AddInt for ID columns.
/// </summary>
public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
{
	Utils.AddString(rd["Anotace"], sb);
	Utils.AddInt(rd["ClanekID"], sb);
	Utils.AddInt(rd["EditableContentID"], sb);
	Utils.AddInt(rd["ID"], sb);
	Utils.AddInt(rd["LanguageID"], sb);
	Utils.AddString(rd["MetaDescription"], sb);
	Utils.AddString(rd["Nazev"], sb);
	Utils.AddString(rd["Podtitul"], sb);
	Utils.AddString(rd["Title"], sb);
	Utils.AddInt(rd["UrlID"], sb);
}


    /// <summary>
    /// Foreign keys go through NullifyZero so an unset link of 0 is not saved as a plain zero
    /// value, and ID is written only when bSaveID is true, as for an existing row.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
{
	dict["Anotace"]=Anotace;
	dict["ClanekID"]=ClanekID.NullifyZero();
	dict["EditableContentID"]=EditableContentID.NullifyZero();
	dict["LanguageID"]=LanguageID.NullifyZero();
	dict["MetaDescription"]=MetaDescription;
	dict["Nazev"]=Nazev;
	dict["Podtitul"]=Podtitul;
	dict["Title"]=Title;
	dict["UrlID"]=UrlID.NullifyZero();
	if(bSaveID) dict["ID"]=ID;
}

public static string[] DATA_MEMBER_NAMES = new string[] {"Anotace","ClanekID","EditableContentID","ID","LanguageID","MetaDescription","Nazev","Podtitul","Title","UrlID"};

public override string[] DataMemberNames => DATA_MEMBER_NAMES;

/// <summary>
/// Names not listed are ignored; a non-string value for a text column becomes null through the as
/// cast, and integer columns fall back to 0 when conversion fails.
/// </summary>
public override void SetValue(string strName, object objValue)
{
	switch(strName)
	{	
	case "Anotace": this.Anotace= objValue as string; break;  		
	case "ClanekID": this.ClanekID= objValue.ToIntOrDefault(0); break;  		
	case "EditableContentID": this.EditableContentID= objValue.ToIntOrDefault(0); break;  		
	case "ID": this.ID= objValue.ToIntOrDefault(0); break;  		
	case "LanguageID": this.LanguageID= objValue.ToIntOrDefault(0); break;  		
	case "MetaDescription": this.MetaDescription= objValue as string; break;  		
	case "Nazev": this.Nazev= objValue as string; break;  		
	case "Podtitul": this.Podtitul= objValue as string; break;  		
	case "Title": this.Title= objValue as string; break;  		
	case "UrlID": this.UrlID= objValue.ToIntOrDefault(0);  break;
	}
}

/// <summary>
/// Text columns are decoded with ToStringFromExport and ID columns are parsed with a default of 0;
/// unknown names leave the object unchanged.
/// </summary>
public override void SetImportValue(string strName, string strValue)
{
	switch(strName)
	{	
	case "Anotace": this.Anotace= strValue.ToStringFromExport();  break;  		
	case "ClanekID": this.ClanekID= strValue.ToIntOrDefault(0);  break;  		
	case "EditableContentID": this.EditableContentID= strValue.ToIntOrDefault(0);  break;  		
	case "ID": this.ID= strValue.ToIntOrDefault(0);  break;  		
	case "LanguageID": this.LanguageID= strValue.ToIntOrDefault(0);  break;  		
	case "MetaDescription": this.MetaDescription= strValue.ToStringFromExport();  break;  		
	case "Nazev": this.Nazev= strValue.ToStringFromExport();  break;  		
	case "Podtitul": this.Podtitul= strValue.ToStringFromExport();  break;  		
	case "Title": this.Title= strValue.ToStringFromExport();  break;  		
	case "UrlID": this.UrlID= strValue.ToIntOrDefault(0);  break;
	}
}
	}
}
