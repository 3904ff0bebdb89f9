/*
 * Represents one node of a category tree stored in the Kategorie table, where ParentID links each
 * row to its parent and a ParentID of 0 marks the root. Column values move between the object and
 * the database reader, name/value setters, dictionaries and semicolon-separated export text, all
 * in the same fixed column order. Related rows are fetched by ID through DataSource on every
 * property read, and language-dependent texts come from the lang-spec data found for
 * DataSource.Status.CurrentLanguage. Saving first ensures a single root (when the data manager is
 * cached), a Url and an EditableContent, then writes the row. Deleting walks the subtree and
 * removes or detaches dependent rows before the category row, with its Url removed last.
 */
namespace ME.EShop.DataEx
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Data.SqlClient;
    using FentaNex.Data.Sql;
	using ME.EShop.Common;
    using System.Diagnostics;
    using FentaNex.Text;
    using FentaNex.Collections.Generic;
    using FentaNex.Data.RemoteSql;
    using FentaNex.Data.RemoteSql.Strategy;
    using FentaNex.Sys;
    using FentaNex.FileFormat.Html;
    using ME.Ut;
    using System.Linq;
    using FentaNex.BO;
    using ME.WinForm;

	/// <summary>
	/// The debugger shows FullPath, which walks the whole parent chain, so inspecting a node in a
	/// deep or broken tree triggers one lookup per ancestor.
	/// </summary>
	[DebuggerDisplay("{FullPath}")]
	public class Kategorie : 
		BaseDataObjectEx<Kategorie>, // generovano
        IKategorieLangSpecData, // ručně
        IHasID, ILangCommonData, IHasLanguage, IHasNazev, IHasMetaDescription, IHasUrl, IEditableContentLang, IUrlOld,
        ITreeNodeProvider, ILangObjectEditUrl, ILangObjectEdit, ILangObject, IHasIDataManager, IHasUpdateSmart, IHasDelete,
        ILangObjectUrl, ICmsGenTemplates, ICmsGenHeaderTags, IDrobeckovaNavigace, IMenuLike
	{
		/// <summary>
		/// Always we will have to protect against the infinite cycle loops - it is really dangerous.
		/// </summary>
        class ExceptionCyclic : Exception
        {
        }

		/// <summary>
		/// Used by DBTableName and by both transactional delete paths, so the table name is defined
		/// in one place.
		/// </summary>
		public const string TABLE_NAME = "Kategorie";    // generovano

		/// <summary>
		/// Limits passed to Utils__.CheckLength in the setters of the matching string properties;
		/// GoogleMerchantEkvivalent, HeurekaEkvivalent and Popis have no limit and skip that check.
		/// </summary>
		public const int ExternalSourceIdent_MaxLength = 250;
		public const int MetaDescription_MaxLength = 1000;
		public const int Nadpis_MaxLength = 250;
		public const int Nazev_MaxLength = 250;
		public const int Title_MaxLength = 250;

		/// <summary>
		/// Backing stores for the length-checked properties; writing these fields directly bypasses
		/// the CheckLength call in the setters.
		/// </summary>
		protected string _strExternalSourceIdent;
		protected string _strMetaDescription;
		protected string _strNadpis;
		protected string _strNazev;
		protected string _strTitle;

		public override string DBTableName { get { return TABLE_NAME; } }    // generovano

		//*******************************************************************

        public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)    // generovano
		{
			// Each column is read by name, so column order in the query does not matter;
			// ReadFromFinish must stay last because it runs after every field is set.
			EditableContentID = rd.GetInt32("EditableContentID");
			ExternalSourceID = rd.GetInt32("ExternalSourceID");
			ExternalSourceIdent = rd.GetString("ExternalSourceIdent");
			GoogleMerchantEkvivalent = rd.GetString("GoogleMerchantEkvivalent");
			HeurekaEkvivalent = rd.GetString("HeurekaEkvivalent");
			ID = rd.GetInt32("ID");
			ImportSourceID = rd.GetInt32("ImportSourceID");
			MasterImageID = rd.GetInt32("MasterImageID");
			MetaDescription = rd.GetString("MetaDescription");
			Nadpis = rd.GetString("Nadpis");
			Nazev = rd.GetString("Nazev");
			Nezobrazovana = rd.GetBool("Nezobrazovana");
			NoDefaultLanguageVersion = rd.GetBool("NoDefaultLanguageVersion");
			ParentID = rd.GetInt32("ParentID");
			Popis = rd.GetString("Popis");
			Poradi = rd.GetInt32("Poradi");
			PreferovatProFeedXml = rd.GetBool("PreferovatProFeedXml");
			SablonaContentID = rd.GetInt32("SablonaContentID");
			SablonaID = rd.GetInt32("SablonaID");
			Title = rd.GetString("Title");
			UrlID = rd.GetInt32("UrlID");
			ReadFromFinish();
		}    // generovano

		/// <summary>
		/// Names not listed fall through the switch and are ignored. Numeric and boolean values go
		/// through ToIntOrDefault/ToBoolOrDefault, while strings use "as string", so a non-string
		/// value for a text column becomes null rather than being converted.
		/// </summary>
		public override void SetValue(string strName, object objValue)    // generovano
		{
			switch (strName)
			{
				case "EditableContentID": EditableContentID = objValue.ToIntOrDefault(); break;
				case "ExternalSourceID": ExternalSourceID = objValue.ToIntOrDefault(); break;
				case "ExternalSourceIdent": ExternalSourceIdent = objValue as string; break;
				case "GoogleMerchantEkvivalent": GoogleMerchantEkvivalent = objValue as string; break;
				case "HeurekaEkvivalent": HeurekaEkvivalent = objValue as string; break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "ImportSourceID": ImportSourceID = objValue.ToIntOrDefault(); break;
				case "MasterImageID": MasterImageID = objValue.ToIntOrDefault(); break;
				case "MetaDescription": MetaDescription = objValue as string; break;
				case "Nadpis": Nadpis = objValue as string; break;
				case "Nazev": Nazev = objValue as string; break;
				case "Nezobrazovana": Nezobrazovana = objValue.ToBoolOrDefault(); break;
				case "NoDefaultLanguageVersion": NoDefaultLanguageVersion = objValue.ToBoolOrDefault(); break;
				case "ParentID": ParentID = objValue.ToIntOrDefault(); break;
				case "Popis": Popis = objValue as string; break;
				case "Poradi": Poradi = objValue.ToIntOrDefault(); break;
				case "PreferovatProFeedXml": PreferovatProFeedXml = objValue.ToBoolOrDefault(); break;
				case "SablonaContentID": SablonaContentID = objValue.ToIntOrDefault(); break;
				case "SablonaID": SablonaID = objValue.ToIntOrDefault(); break;
				case "Title": Title = objValue as string; break;
				case "UrlID": UrlID = objValue.ToIntOrDefault(); break;
			}
		}    // generovano

		/// <summary>
		/// Key columns pass through NullifyZero(true) while Poradi and the booleans are written
		/// unchanged. ID is added only when bSaveID is true, so the dictionary otherwise holds just
		/// the data columns.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)    // generovano
		{
			dict["EditableContentID"] = EditableContentID.NullifyZero(true);
			dict["ExternalSourceID"] = ExternalSourceID.NullifyZero(true);
			dict["ExternalSourceIdent"] = ExternalSourceIdent;
			dict["GoogleMerchantEkvivalent"] = GoogleMerchantEkvivalent;
			dict["HeurekaEkvivalent"] = HeurekaEkvivalent;
			dict["ImportSourceID"] = ImportSourceID.NullifyZero(true);
			dict["MasterImageID"] = MasterImageID.NullifyZero(true);
			dict["MetaDescription"] = MetaDescription;
			dict["Nadpis"] = Nadpis;
			dict["Nazev"] = Nazev;
			dict["Nezobrazovana"] = Nezobrazovana;
			dict["NoDefaultLanguageVersion"] = NoDefaultLanguageVersion;
			dict["ParentID"] = ParentID.NullifyZero(true);
			dict["Popis"] = Popis;
			dict["Poradi"] = Poradi;
			dict["PreferovatProFeedXml"] = PreferovatProFeedXml;
			dict["SablonaContentID"] = SablonaContentID.NullifyZero(true);
			dict["SablonaID"] = SablonaID.NullifyZero(true);
			dict["Title"] = Title;
			dict["UrlID"] = UrlID.NullifyZero(true);
			if (bSaveID) dict["ID"] = ID;
		}   // generovano

		/// <summary>
		/// Appends the columns straight from the reader in the same order as SqlToTextBuilderHeader
		/// and DATA_MEMBER_NAMES; a new column has to be added to all three at the same position or
		/// exported values shift under the wrong header.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)    // generovano
		{
			Utils.AddInt(rd["EditableContentID"], sb);
			Utils.AddInt(rd["ExternalSourceID"], sb);
			Utils.AddString(rd["ExternalSourceIdent"], sb);
			Utils.AddString(rd["GoogleMerchantEkvivalent"], sb);
			Utils.AddString(rd["HeurekaEkvivalent"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ImportSourceID"], sb);
			Utils.AddInt(rd["MasterImageID"], sb);
			Utils.AddString(rd["MetaDescription"], sb);
			Utils.AddString(rd["Nadpis"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddBool(rd["Nezobrazovana"], sb);
			Utils.AddBool(rd["NoDefaultLanguageVersion"], sb);
			Utils.AddInt(rd["ParentID"], sb);
			Utils.AddString(rd["Popis"], sb);
			Utils.AddInt(rd["Poradi"], sb);
			Utils.AddBool(rd["PreferovatProFeedXml"], sb);
			Utils.AddInt(rd["SablonaContentID"], sb);
			Utils.AddInt(rd["SablonaID"], sb);
			Utils.AddString(rd["Title"], sb);
			Utils.AddInt(rd["UrlID"], sb);
		}   // generovano

		/// <summary>
		/// Counterpart of the text export: text columns are decoded with Utils.ToStringFromExport,
		/// numbers and booleans parsed with the OrDefault helpers; unknown names are ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)    // generovano
		{
			switch (strName)
			{
				case "EditableContentID": EditableContentID = strValue.ToIntOrDefault(); break;
				case "ExternalSourceID": ExternalSourceID = strValue.ToIntOrDefault(); break;
				case "ExternalSourceIdent": ExternalSourceIdent = Utils.ToStringFromExport(strValue); break;
				case "GoogleMerchantEkvivalent": GoogleMerchantEkvivalent = Utils.ToStringFromExport(strValue); break;
				case "HeurekaEkvivalent": HeurekaEkvivalent = Utils.ToStringFromExport(strValue); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "ImportSourceID": ImportSourceID = strValue.ToIntOrDefault(); break;
				case "MasterImageID": MasterImageID = strValue.ToIntOrDefault(); break;
				case "MetaDescription": MetaDescription = Utils.ToStringFromExport(strValue); break;
				case "Nadpis": Nadpis = Utils.ToStringFromExport(strValue); break;
				case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
				case "Nezobrazovana": Nezobrazovana = strValue.ToBoolOrDefault(); break;
				case "NoDefaultLanguageVersion": NoDefaultLanguageVersion = strValue.ToBoolOrDefault(); break;
				case "ParentID": ParentID = strValue.ToIntOrDefault(); break;
				case "Popis": Popis = Utils.ToStringFromExport(strValue); break;
				case "Poradi": Poradi = strValue.ToIntOrDefault(); break;
				case "PreferovatProFeedXml": PreferovatProFeedXml = strValue.ToBoolOrDefault(); break;
				case "SablonaContentID": SablonaContentID = strValue.ToIntOrDefault(); break;
				case "SablonaID": SablonaID = strValue.ToIntOrDefault(); break;
				case "Title": Title = Utils.ToStringFromExport(strValue); break;
				case "UrlID": UrlID = strValue.ToIntOrDefault(); break;
			}
		}    // generovano

		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }    // generovano
		/// <summary>
		/// Alphabetical list of every persisted column, matching the header and the export order;
		/// X_ZboziCategoryText and ChciSmazatRoot are not in it.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES =     // generovano
		{ 
			"EditableContentID", "ExternalSourceID", "ExternalSourceIdent", "GoogleMerchantEkvivalent", "HeurekaEkvivalent", 
			"ID", "ImportSourceID", "MasterImageID", "MetaDescription", "Nadpis", "Nazev", "Nezobrazovana", "NoDefaultLanguageVersion", 
			"ParentID", "Popis", "Poradi", "PreferovatProFeedXml", "SablonaContentID", "SablonaID", "Title", "UrlID"
		};

        /// <summary>
        /// Semicolon-separated header line, one entry per column written by SqlToTextBuilder, in
        /// the same order.
        /// </summary>
        public const string SqlToTextBuilderHeader = "EditableContentID;ExternalSourceID;ExternalSourceIdent;GoogleMerchantEkvivalent;HeurekaEkvivalent;ID;ImportSourceID;MasterImageID;MetaDescription;Nadpis;Nazev;Nezobrazovana;NoDefaultLanguageVersion;ParentID;Popis;Poradi;PreferovatProFeedXml;SablonaContentID;SablonaID;Title;UrlID";

		//*******************************************************************

		public virtual int EditableContentID { get; set; }

		public virtual int ExternalSourceID { get; set; }

		/// <summary>
		/// The length check runs before the field is assigned, so a value rejected by CheckLength
		/// never reaches the backing field.
		/// </summary>
		public virtual string ExternalSourceIdent
		{
			get { return _strExternalSourceIdent; }
			set
			{
				Utils__.CheckLength(value, "ExternalSourceIdent", ExternalSourceIdent_MaxLength);
				_strExternalSourceIdent = value;
			}
		}

		public virtual string GoogleMerchantEkvivalent { get; set; }

		public virtual string HeurekaEkvivalent { get; set; }

		public virtual int ImportSourceID { get; set; }

		public virtual int MasterImageID { get; set; }

		public virtual string MetaDescription
		{
			get { return _strMetaDescription; }
			set
			{
				Utils__.CheckLength(value, "MetaDescription", MetaDescription_MaxLength);
				_strMetaDescription = value;
			}
		}

		public virtual string Nadpis
		{
			get { return _strNadpis; }
			set
			{
				Utils__.CheckLength(value, "Nadpis", Nadpis_MaxLength);
				_strNadpis = value;
			}
		}

		public virtual string Nazev
		{
			get { return _strNazev; }
			set
			{
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}

		public virtual bool Nezobrazovana { get; set; }

		public virtual bool NoDefaultLanguageVersion { get; set; }

		public virtual int ParentID { get; set; }

		public virtual string Popis { get; set; }

		public virtual int Poradi { get; set; }

		public virtual bool PreferovatProFeedXml { get; set; }

		public virtual int SablonaContentID { get; set; }

		public virtual int SablonaID { get; set; }

		public virtual string Title
		{
			get { return _strTitle; }
			set
			{
				Utils__.CheckLength(value, "Title", Title_MaxLength);
				_strTitle = value;
			}
		}

		public virtual int UrlID { get; set; }

		/// <summary>
		/// Each navigation property queries DataSource by the stored ID on every read; assigning
		/// null stores 0 in the ID column.
		/// </summary>
		public virtual EditableContent EditableContent
		{
			get { return DataSource.SelectByID<EditableContent>(EditableContentID); }
			set { EditableContentID = value?.ID ?? 0; }
		}

		public virtual ExternalSource ExternalSource
		{
			get { return DataSource.SelectByID<ExternalSource>(ExternalSourceID); }
			set { ExternalSourceID = value?.ID ?? 0; }
		}

		public virtual ImportSource ImportSource
		{
			get { return DataSource.SelectByID<ImportSource>(ImportSourceID); }
			set { ImportSourceID = value?.ID ?? 0; }
		}

		public virtual ImageOriginal MasterImage
		{
			get { return DataSource.SelectByID<ImageOriginal>(MasterImageID); }
			set { MasterImageID = value?.ID ?? 0; }
		}

		/// <summary>
		/// A ParentID of 0 means this node is the root, which IsRoot and the path-walking loops
		/// rely on.
		/// </summary>
		public virtual Kategorie Parent
		{
			get { return DataSource.SelectByID<Kategorie>(ParentID); }
			set { ParentID = value?.ID ?? 0; }
		}

		public virtual Sablona SablonaContent
		{
			get { return DataSource.SelectByID<Sablona>(SablonaContentID); }
			set { SablonaContentID = value?.ID ?? 0; }
		}

		public virtual Sablona Sablona
		{
			get { return DataSource.SelectByID<Sablona>(SablonaID); }
			set { SablonaID = value?.ID ?? 0; }
		}

		public virtual Url Url
		{
			get { return DataSource.SelectByID<Url>(UrlID); }
			set { UrlID = value?.ID ?? 0; }
		}

		/// <summary>
		/// An unsaved object (ID 0) returns an empty array without querying, because no row can
		/// reference it yet.
		/// </summary>
		public virtual FulltextWordLocation[] Kids_FulltextWordLocation
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<FulltextWordLocation, int>("KategorieID", ID, a => a.KategorieID) : new FulltextWordLocation[0]; }
		}

		public virtual ProduktKategorie[] Kids_ProduktyKategorie
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<ProduktKategorie, int>("KategorieID", ID, a => a.KategorieID) : new ProduktKategorie[0]; }
		}

		public virtual URLRedirect[] Kids_URLRedirect
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<URLRedirect, int>("KategorieID", ID, a => a.KategorieID) : new URLRedirect[0]; }
		}

		public virtual MenuItem[] Kids_MenuItems
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<MenuItem, int>("KategorieID", ID, a => a.KategorieID) : new MenuItem[0]; }
		}

		public virtual KategorieLangSpec[] Kids_KategorieLangSpecs
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<KategorieLangSpec, int>("KategorieID", ID, a => a.KategorieID) : new KategorieLangSpec[0]; }
		}

		/// <summary>
		/// Direct children only, found by their ParentID; order is whatever SelectWhereArray
		/// returns, so callers needing display order use KidsByPoradiAll.
		/// </summary>
		public virtual Kategorie[] Kids_Kategorie
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<Kategorie, int>("ParentID", ID, a => a.ParentID) : new Kategorie[0]; }
		}

		/// <summary>
		/// True only when every column, including ID-like foreign keys and the booleans, is empty
		/// according to its IsEmpty extension.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return EditableContentID.IsEmpty() && ExternalSourceID.IsEmpty() && ExternalSourceIdent.IsEmpty()
					&& GoogleMerchantEkvivalent.IsEmpty() && HeurekaEkvivalent.IsEmpty() && ImportSourceID.IsEmpty()
					&& MasterImageID.IsEmpty() && MetaDescription.IsEmpty() && Nadpis.IsEmpty() && Nazev.IsEmpty()
					&& Nezobrazovana.IsEmpty() && NoDefaultLanguageVersion.IsEmpty() && ParentID.IsEmpty() && Popis.IsEmpty()
					&& Poradi.IsEmpty() && PreferovatProFeedXml.IsEmpty() && SablonaContentID.IsEmpty() && SablonaID.IsEmpty()
					&& Title.IsEmpty() && UrlID.IsEmpty();
			}
		}

		/// <summary>
		/// CopyToEx runs first, then every column including ID is copied; ChciSmazatRoot and
		/// X_ZboziCategoryText are not columns and are not copied.
		/// </summary>
		public override void CopyTo(Kategorie a)
		{
			CopyToEx(a);
			a.EditableContentID = EditableContentID;
			a.ExternalSourceID = ExternalSourceID;
			a.ExternalSourceIdent = ExternalSourceIdent;
			a.GoogleMerchantEkvivalent = GoogleMerchantEkvivalent;
			a.HeurekaEkvivalent = HeurekaEkvivalent;
			a.ID = ID;
			a.ImportSourceID = ImportSourceID;
			a.MasterImageID = MasterImageID;
			a.MetaDescription = MetaDescription;
			a.Nadpis = Nadpis;
			a.Nazev = Nazev;
			a.Nezobrazovana = Nezobrazovana;
			a.NoDefaultLanguageVersion = NoDefaultLanguageVersion;
			a.ParentID = ParentID;
			a.Popis = Popis;
			a.Poradi = Poradi;
			a.PreferovatProFeedXml = PreferovatProFeedXml;
			a.SablonaContentID = SablonaContentID;
			a.SablonaID = SablonaID;
			a.Title = Title;
			a.UrlID = UrlID;
		}

		public override bool Equals(Kategorie b)
		{
			return EqualsDataEx(b);
		}

		/// <summary>
		/// A null argument is unequal. EqualsEx is checked before the columns, and strings are
		/// compared with EqualsNotNull while numbers and booleans use ==.
		/// </summary>
		public override bool EqualsDataEx(Kategorie b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (EditableContentID != b.EditableContentID) return false;
			if (ExternalSourceID != b.ExternalSourceID) return false;
			if (!ExternalSourceIdent.EqualsNotNull(b.ExternalSourceIdent)) return false;
			if (!GoogleMerchantEkvivalent.EqualsNotNull(b.GoogleMerchantEkvivalent)) return false;
			if (!HeurekaEkvivalent.EqualsNotNull(b.HeurekaEkvivalent)) return false;
			if (ID != b.ID) return false;
			if (ImportSourceID != b.ImportSourceID) return false;
			if (MasterImageID != b.MasterImageID) return false;
			if (!MetaDescription.EqualsNotNull(b.MetaDescription)) return false;
			if (!Nadpis.EqualsNotNull(b.Nadpis)) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			if (Nezobrazovana != b.Nezobrazovana) return false;
			if (NoDefaultLanguageVersion != b.NoDefaultLanguageVersion) return false;
			if (ParentID != b.ParentID) return false;
			if (!Popis.EqualsNotNull(b.Popis)) return false;
			if (Poradi != b.Poradi) return false;
			if (PreferovatProFeedXml != b.PreferovatProFeedXml) return false;
			if (SablonaContentID != b.SablonaContentID) return false;
			if (SablonaID != b.SablonaID) return false;
			if (!Title.EqualsNotNull(b.Title)) return false;
			if (UrlID != b.UrlID) return false;
			return true;
		}

		/// <summary>
		/// The lang-spec rows of this category serve as its language versions.
		/// </summary>
		public virtual ILangObject[] SlaveLangSpec { get { return this.Kids_KategorieLangSpecs; } }  // ručně
		public virtual string NazevProVyber	// ručně
		{
			// Combines the separator-joined path with the base URL, e.g. "A » B (x)" for a node B
			// under A whose Url is x.
			get { return this.FullPath + " (" + this.URL + ")"; }
		}

		public virtual MenuItem[] MenuItems    // generovano
		{
			get { return Kids_MenuItems; }
		}    // generovano

		public virtual EditableContent EditableContentLang    // ručně
		{
			// Uses EditableContentSure of the current-language data, which can create and save
			// content on first access.
			get { return this.CurrentLangSpecData.EditableContentSure; }
		}

		public virtual EditableContent EditableContentSure { get { return GetEditableContentSure(); } }

		/// <summary>
		/// Resolves the Url for the current language and lets DataSource.Status turn it into the
		/// web address.
		/// </summary>
		public virtual string URLForWeb { get { return DataSource.Status.GetURLForWeb(this.UrlLang.URL); } }

		public virtual string URLLang { get { return URLForWeb; } }	// ručně

        public virtual Url UrlLang  // ručně
        { 
			get
			{
				return this.GetUrlLang(DataSource.Status.CurrentLanguage);
			}
        }

		public virtual string URL { get { return this.Url.URL; } }	// ručně

		/// <summary>
		/// The root gives "/"; other nodes join ancestor Nazev values with " » ".
		/// </summary>
		public virtual string FullPath { get { return GetFullPath('»'); } }   // ručně

		/// <summary>
		/// Builds a new KategorieManager on every read to look the root up, rather than walking the
		/// parent chain.
		/// </summary>
		public virtual Kategorie Root { get { KategorieManager a = new KategorieManager(DataSource); return a.GetRoot(); } }	// ručně

		public virtual bool IsRoot { get { return this.ParentID == 0; } }	// ručně

		public virtual string NadpisSure { get { return GetNadpisSure(); } }

		public virtual string NazevForWeb { get { return this.NazevLang; } }	// ručně

		public virtual string TitleSure { get { return GetTitleSure(); } }

		/// <summary>
		/// From bottom to root. The root is not included.
		/// </summary>
		public virtual Kategorie[] ParentsWithoutRootFromBottom { get { return GetParentsWithoutRootFromBottom(); } }   // ručně

		/// <summary>
		/// The same ancestors as ParentsWithoutRootFromBottom, reversed so the one nearest the root
		/// comes first.
		/// </summary>
		public virtual Kategorie[] ParentsWithoutRootFromTop { get { return Enumerable.Reverse(ParentsWithoutRootFromBottom).ToArray(); } }   // ručně

		/// <summary>
		/// Včetně mě.
		/// </summary>
		public virtual int[] AllKidsAndSelfID { get { return this.AllKidsAndSelf.Select(a => a.ID).ToArray(); } }	// ručně

		public virtual Kategorie[] Kids { get { return Kids_Kategorie; } }    // generovano

		public virtual Kategorie[] KidsByPoradiAll { get { return GetKidsByPoradiAll(); } }	// ručně

		public virtual Kategorie[] KidsByPoradiExceptCurrent { get { return GetKidsByPoradiExceptCurrent(); } }    // ručně

        public virtual Kategorie[] Kids_ForWeb { get { return KidsByPoradi; } } // generovano

		/// <summary>
		/// Hidden categories (Nezobrazovana) are dropped after sorting, so the remaining order
		/// still follows Poradi.
		/// </summary>
		public virtual Kategorie[] KidsByPoradi { get { return KidsByPoradiAll.Where(a => !a.Nezobrazovana).ToArray(); } }	// ručně

		/// <summary>
		/// Loads all products of the category just to show their count.
		/// </summary>
		public virtual string NazevDevelopment { get { return string.Format("{0} [Produktů: {1}]", NazevLangCorr, Produkty.Length); } }	// ručně

        public virtual string NazevLangCorrUnique { get { return GetNazevLangCorrUnique(); } }	// ručně

		/// <summary>
		/// Recursive: the root yields "", a child A yields "/A", and its child B yields "/A/B",
		/// using the corrected language names.
		/// </summary>
		public virtual string NazevLangFull { get { if (this.IsRoot) return ""; else return this.Parent.NazevLangFull + "/" + this.NazevLangCorr; } }	// ručně

		/// <summary>
		/// Added string [neaktivní] to the NazevLangCorr.
		/// </summary>
		public virtual string NazevLangCorr_Extended { get { return this.Nezobrazovana ? (NazevLangCorr + "   [neaktivní]") : NazevLangCorr; } }

		public virtual string NazevLangCorr { get { return GetNazevLangCorr(); } }	// ručně

		public virtual string NazevLang    // ručně
		{
			get
			{
                // These language getters return null when no language data exists for the current
                // language; they never fall back to the base columns.
                IKategorieLangSpecData a = this.CurrentLangSpecData;
                if (a != null) return a.Nazev; else return null;
			}
			set { SetNazevLang(value); }
		}

		public virtual string NadpisLang	// ručně
		{
			get
			{
                IKategorieLangSpecData a = this.CurrentLangSpecData;
                if (a != null) return a.Nadpis; else return null;
			}
			set { SetNadpisLang(value); }
		}

		public virtual string MetaDescriptionLang    // ručně
		{
			get
			{
                IKategorieLangSpecData a = this.CurrentLangSpecData;
                if (a != null) return a.MetaDescription; else return null;
			}
			set { SetMetaDescriptionLang(value); }
		}

		public virtual string TitleLang	// ručně
		{
			get
			{
                IKategorieLangSpecData a = this.CurrentLangSpecData;
                if (a != null) return a.Title; else return null;
			}
			set { SetTitleLang(value); }
		}

		public virtual string TitleLangSure { get { return GetTitleLangSure(); } }	// ručně

		public virtual Produkt PrvniProdukt { get { return GetPrvniProdukt(); } }	// ručně

		public virtual Produkt[] ProduktyProdano { get { return Produkty.Where(a => a.Prodano).ToArray(); } }	// ručně

		public virtual Produkt[] ProduktyByPeference { get { return GetProduktyByPreference(); } }	// ručně

		/// <summary>
		/// Maps each join row to its Produkt and orders by Preference descending.
		/// </summary>
		public virtual Produkt[] Produkty { get { return Kids_ProduktyKategorie.Select(a => a.Produkt).GetSortDesc(a => a.Preference).ToArray(); } }	// ručně

		/// <summary>
		/// Produkty pouze aktivní.
		/// </summary>
        public virtual Produkt[] ProduktyProWeb { get { return ProduktyAktivniByPreference; } }

        public virtual Produkt[] ProduktyAktivniByPreference { get { return GetProduktyAktivniByPreference(); } }	// ručně

        public virtual Produkt[] ProduktyVcetnePodkategorii { get { return GetProduktyVcetnePodkategorii(); } }

		/// <summary>
		/// Lazy pre-order walk: this node first, then each child's subtree in turn.
		/// </summary>
		public virtual IEnumerable<Kategorie> AllKidsAndSelf { get { return GetAllKidsAndSelf(); } }    // ručně
		// recursive

		public ILangObject MasterLangVersion { get { return this; } }	// ručně

		/// <summary>
		/// Builds a Template from this category's Sablona, the shop-wide category template and the
		/// name "default", the same three sources GetVnejsiSablona tries in order.
		/// </summary>
		public Template OuterTemplate { get { return new Template(this.Sablona, DataSource.Nastaveni.SablonaKategorie, "default", DataSource); } }	// nově pridano

		/// <summary>
		/// Same pattern for the inner template, using SablonaContent, the shop-wide content
		/// template and the name "kategorie".
		/// </summary>
		public Template InnerTemplate { get { return new Template(this.SablonaContent, DataSource.Nastaveni.SablonaKategorieContent, "kategorie", DataSource); } }	// nově pridano

        /// <summary>
        /// If true, then it is allowed to delete a root category. Delete a root category is forbidden by default. 
        /// </summary>
        public bool ChciSmazatRoot { get; set; }

        public object MainObject { get { return this; } }  // ručně

        /// <summary>
        /// Looked up again on every access because the result depends on the language currently set
        /// in DataSource.Status.
        /// </summary>
        public IKategorieLangSpecData CurrentLangSpecData	// nově pridano
        {
            get
            {
                return GetCurrentLangSpecData();
            }
        }

        /// <summary>
        /// Root depth is 0, its children 1, and so on; computed recursively through Parent on each
        /// read.
        /// </summary>
        public int Depth    // nově pridano
        {
            get
            {
                return GetDepth();
            }
        }

        public DrobeckovaNavigaceItem DrobeckovaNavigaceItemIfExists	// nově pridano
        {
            get
            {
                return GetDrobeckovaNavigaceItemIfExists();
            }
        }

		public string FullPathForFeed	// nově pridano
		{
			get
			{
				return GetFullPathForFeed();
			}
		}

		public string HeurekaEkvivalentSafe{ get { return GetHeurekaEkvivalentSafe(); } }	// nově pridano

		public Url IUrlLang { get { return this.UrlLang; } }	// nově pridano

		public MenuLikeType MenuLikeTyp { get { return MenuLikeType.Kategorie; } }	// nově pridano

        public string MenuLikeNazev { get { return this.NazevForWeb; } }	// nově pridano

		/// <summary>
		/// Null when there is no Url for the current language.
		/// </summary>
		public string MenuLikeURL { get { return this.UrlLang?.URL; } }	// nově pridano

		/// <summary>
		/// Open in a new window.
		/// </summary>
		public bool MenuLikeOtevritVNovemOkne { get { return false; } }	// nově pridano

		/// <summary>
		/// For ID 42 this yields "menu-kategorie-id-42".
		/// </summary>
		public string MenuLikeID { get { return string.Format("menu-kategorie-id-{0}", this.ID); } }	// nově pridano

		public string MenuLikeTitle { get { return this.TitleLang; } }	// ručně, nově pridano

        public bool Aktivni { get { return !Nezobrazovana; } }	// ručně

        public int NejvyssiPoradi { get { return GetNejvyssiPoradi(); } }

        public Sablona VnitrniSablona { get { return GetVnitrniSablona(); } }

        public Sablona VnejsiSablona { get { return GetVnejsiSablona(); } }

        #region IMenuLike members

        public IEnumerable<IMenuLike> MenuLikeKids { get { return GetMenuLikeKids(); } } // nově pridano

		/// <summary>
		/// Always the default language, not the current one, even though the language texts follow
		/// CurrentLanguage.
		/// </summary>
		public Language Language	// nově pridano
		{
			get
			{
				return DataSource.Status.DefaultLanguage;
			}
		}

		#endregion

        public Kategorie(IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// A new root is refused only when DataSource is a DataManagerCached; its cache is reset
        /// first so the count of rows with ParentID 0 reflects the database. Url and
        /// EditableContent are created before the raw insert so their IDs are written into the new
        /// row, and the fulltext index is updated only after the row exists.
        /// </summary>
        public override void Insert()
        {
            if (ParentID == 0)
            {
                DataManagerCached dc = DataSource as DataManagerCached;
                if (dc != null)
                {
					dc.Reset<Kategorie>();	// There can be a changes

                    int nCnt = DataSource.SelectAll<Kategorie>().Where(a => a.ParentID == 0).Count();
                    if (nCnt > 0)
                        throw new Exception("Pokus o vytvoření duplicitní kořenové kategorie");
                }
            }

			this.CheckURL();	// nove pridano
			
			EnsureEditableContentLight();

            DataSource.InsertRaw<Kategorie>(this);

			UpdateFulltext();
        }

		/// <summary>
		/// A missing Url is created from Nazev and saved with UpdateSmart before being assigned, so
		/// the category stores a real Url ID.
		/// </summary>
		private void CheckURL()
		{
            if (this.UrlID == 0)
            {
				Url url = new Url(UrlType.EType.Kategorie, DataSource, Nazev, null);
				url.UpdateSmart();
				Url = url;
			}
		}

        /// <summary>
        /// Unlike Insert, no Url is created here; only missing EditableContent is added before the
        /// raw update.
        /// </summary>
        public override void Update()
        {
			EnsureEditableContentLight();

            DataSource.UpdateRaw<Kategorie>(this);

			UpdateFulltext();
        }

        /// <summary>
        /// Recurses depth-first so children go before their parent; Delete also deletes children,
        /// so this mainly sets the order.
        /// </summary>
        public void DeleteWithKids()
        {
            foreach (Kategorie kid in this.Kids)
                kid.DeleteWithKids();
            Delete();
        }

        /// <summary>
        /// Fulltext rows are removed only when running at the server. Child categories go first
        /// through DeleteSmart. Menu items are detached and saved instead of deleted, while product
        /// links, redirects and lang-spec rows are deleted. The Url is read before the row is
        /// removed and deleted afterwards, so the category row no longer references it.
        /// </summary>
        public override void Delete()
        {
            if (DataSource.RunsAtServer)
            {
                foreach (FulltextWordLocation a in this.Kids_FulltextWordLocation)
                    a.Delete();
            }
            foreach (Kategorie kid in this.Kids_Kategorie)
                kid.DeleteSmart();
            if (this.IsRoot && !this.ChciSmazatRoot)
                throw new Exception("Nelze smazat root kategorii");
            foreach (MenuItem mi in Kids_MenuItems)
            {
                mi.Kategorie = null;
                mi.UpdateSmart();
            }
            foreach (ProduktKategorie a in Kids_ProduktyKategorie)
                a.Delete();
            foreach (URLRedirect r in Kids_URLRedirect)
                r.Delete();
            foreach (KategorieLangSpec a in this.Kids_KategorieLangSpecs)
                a.DeleteSmart();
            Url url = this.Url;
            DataSource.DeleteRaw<Kategorie>(this);
            if (url != null)
                url.Delete();
        }

        /// <summary>
        /// Assigns a Poradi at the end of the siblings when none is set, before the base class
        /// decides between insert and update.
        /// </summary>
        public override void UpdateSmart()
        {
            EnsurePoradi();
            base.UpdateSmart();
        }

		/// <summary>
		/// Falls back to the language name when the language title is empty.
		/// </summary>
		private string GetTitleSure()
		{
			string title = TitleLang;
			if (title.IsNotEmpty()) return title;
			else return NazevLang;
		}

		/// <summary>
		/// Unlike GetTitleSure, this falls back to the base Nazev column, not the language name.
		/// </summary>
		private string GetNadpisSure()
		{
			string nadpis = NadpisLang;
			if (nadpis.IsNotEmpty()) return nadpis;
			else return Nazev;
		}

		/// <summary>
		/// Checking whether this node is the new parent or one of its ancestors stops a node from
		/// being moved under itself or its own subtree. A null parent gets past the cycle check and
		/// then throws ArgumentNullException.
		/// </summary>
		public void SetParentSafe(Kategorie parent)
		{
			if (parent != null && parent.IsItMyParentOrSelf(this))
				throw new Exception("Pokus o zacyklení kategorií");
			if (parent == null)
				throw new ArgumentNullException("parent");
			Parent = parent;
		}

        /// <summary>
        /// Call when some item is updated.
        /// </summary>
        public virtual void UpdateFulltext()
        {
            // The fulltext word locations are maintained only on the server side; elsewhere this
            // does nothing.
            if (DataSource.RunsAtServer)
                FulltextWordLocation.UpdateKategorie(this);
        }

        /// <summary>
        /// Returns the language name when present. A category whose base Nazev is a single
        /// backslash is shown as is. Otherwise it shows the base name in brackets with the
        /// upper-cased language code, e.g. "[Boty]   (EN verze neexistuje)".
        /// </summary>
        public string GetNodeName()		// ručně, nově pridano
        {
            string s = NazevLang;
            if (ME.Ut.Text.IsNotEmpty(s)) return s;
            else if (Nazev == "\\") return Nazev;
            else
			{
				string strLang = DataSource.Status.CurrentLanguage.LangCode.ToUpper();
				return "[" + Nazev + "]" + "   (" + strLang + " verze neexistuje)";
			}
        }

        /// <summary>
        /// Visible subcategories come first in Poradi order, followed by the active products that
        /// have a version in the current language.
        /// </summary>
        private IEnumerable<IMenuLike> GetMenuLikeKids()	// ručně, nově pridano
        {
            foreach (Kategorie kid in this.KidsByPoradi)
            {
                yield return kid;
            }
            Produkt[] arrProdukty = this.GetProduktyAktivniByPreference();
            foreach (var prod in arrProdukty)
            {
                yield return prod;
            }
        }

		/// <summary>
		/// An empty HeurekaEkvivalent falls back to the " | "-joined path built by
		/// GetFullPathForFeed.
		/// </summary>
		private string GetHeurekaEkvivalentSafe()
		{
			return this.HeurekaEkvivalent.IsNotEmpty() ? this.HeurekaEkvivalent : this.FullPathForFeed;
		}

		/// <summary>
		/// Guarantees a content row: if none exists, it is created and the category is saved before
		/// returning it.
		/// </summary>
		private EditableContent GetEditableContentSure()
		{
			EnsureEditableContent();
			return this.EditableContent;
		}

		/// <summary>
		/// Update is needed only when new content was created, so its ID reaches the database;
		/// Update calls EnsureEditableContentLight again, which then returns false.
		/// </summary>
		private void EnsureEditableContent()
		{
            if (EnsureEditableContentLight())
                Update();
		}

		/// <summary>
		/// Return value: there was a change.
		/// </summary>
		private bool EnsureEditableContentLight()
		{
			// Already linked content means no change. Otherwise a new EditableContent is inserted
			// and its ID set in memory only; callers must save the category afterwards.
			if (this.EditableContentID != 0)
                return false;
            EditableContent ec = new EditableContent(this.DataSource);
            ec.Insert();
            EditableContentID = ec.ID;
			return true;
		}

		/// <summary>
		/// Collects products of this node and then of each child subtree, keyed by product ID, so a
		/// product in several categories is kept once, from the first category that reaches it.
		/// </summary>
		private void GetProduktyVcetnePodkategorii(FentaNex.Collections.Generic.SafeDictionary<int, Produkt> arrDict)
		{
			foreach (Produkt a in this.Produkty)
				if (!arrDict.ContainsKey(a.ID))
					arrDict[a.ID] = a;
			foreach (Kategorie kid in this.Kids)
				kid.GetProduktyVcetnePodkategorii(arrDict);
		}

        /// <summary>
        /// Returns the first active product among this category's links, in the order
        /// FindForKategorie gives; only if none is found does it search children depth-first, each
        /// through its own PrvniProdukt.
        /// </summary>
        private Produkt GetPrvniProdukt()
        {
            // Nejdrive projdu produkty kategorie
            foreach (ProduktKategorie a in ProduktKategorie.FindForKategorie(this))
            {
                Produkt p = a.Produkt;
                if (p.Aktivni) return p;
            }

            foreach (Kategorie a in this.Kids)
            {
                Produkt p = a.PrvniProdukt;
                if (p != null) return p;
            }
                
            return null;
        }

        /// <summary>
        /// Ziskani produktu pro web. 
        /// </summary>
        /// <returns></returns>
        private Produkt[] GetProduktyAktivniByPreference()
        {
			// Keeps only products that are active and have a version in the current language.
			Language lang = DataSource.Status.CurrentLanguage;
			return this.GetProduktyByPreference().Where(a => a.Aktivni && a.HasLanguageVersion(lang)).ToArray();	// omezeni na pozadovany jazyk
        }

		private Produkt[] GetProduktyByPreference()
		{
            return this.Produkty.GetSortDesc(a => a.Preference).ToArray();
		}

		/// <summary>
		/// True if this category or any descendant has at least one product shown on the web; the
		/// recursion stops at the first hit.
		/// </summary>
		public bool MaAsponJedenAktivniProduktKZobrazeni()
		{
			if (this.ProduktyProWeb.Length > 0)
				return true;
			Kategorie[] kids = this.Kids_Kategorie;
			if (kids.Any(a => a.MaAsponJedenAktivniProduktKZobrazeni())) return true;
			return false;
		}

        /// <summary>
        /// Merges products from the whole subtree into one collection without duplicates.
        /// </summary>
        private Produkt[] GetProduktyVcetnePodkategorii()
        {
			FentaNex.Collections.Generic.SafeDictionary<int, Produkt> arrDict = new FentaNex.Collections.Generic.SafeDictionary<int, Produkt>();
			this.GetProduktyVcetnePodkategorii(arrDict);
			return arrDict.Values.ToArray();
        }

        /// <summary>
        /// Idempotent: an existing link for this product and category means nothing is created.
        /// </summary>
        public void AddProdukt(Produkt prod)
        {
            var existing = ProduktKategorie.FindForProduktKategorie(prod, this);
			if (existing != null)
                return;
            ProduktKategorie a = new ProduktKategorie(DataSource) { Produkt = prod, Kategorie = this };
            a.UpdateSmart();
        }

        /// <summary>
        /// Does nothing when the product is not linked to this category.
        /// </summary>
        public void RemoveProdukt(Produkt prod)
        {
            var existing = ProduktKategorie.FindForProduktKategorie(prod, this);
			if (existing == null)
                return;
            existing.DeleteSmart();
        }

        public bool JeMymClenem(Produkt prod)
        {
            var a = ProduktKategorie.FindForProduktKategorie(prod, this);
            return a != null;
        }

		/// <summary>
		/// Collects nodes from this one up to, but excluding, the root, then appends them from the
		/// top down with " | ". For root → A → B, called on B, the result is "A | B"; the root
		/// itself gives "".
		/// </summary>
		private string GetFullPathForFeed()	// ručně, nově pridano
		{
			if (this.IsRoot)
				return "";
			var arrTemp = new List<Kategorie>();
			Kategorie kat = this;
			while (kat.ParentID != 0)
			{
				arrTemp.Add(kat);
				kat = kat.Parent;
			}

			TextBuilder sb = new TextBuilder(TextBuilderMode.CRLF);
			for (int i = arrTemp.Count - 1; i >= 0; i--)
			{
				Kategorie navKat = arrTemp[i];
				sb.Append(navKat.Nazev);
				if (i > 0)
					sb.Append(" | ");
			}
			return sb.ToString();
		}

        /// <summary>
        /// Builds an HTML trail from the top-level category down to this one, joined by " » ", with
        /// names HTML-encoded. Each node with a Url for the current language becomes a link. When
        /// bStartFromParent is true, this node itself, the last item, is plain text.
        /// </summary>
        public string GetCestaSOdkazyHTML(bool bStartFromParent)
        {
			if (this.IsRoot)
				return "";
			var arrTemp = new List<Kategorie>();

			Kategorie kat = this;
			while (kat.ParentID != 0)
			{
				arrTemp.Add(kat);
				kat = kat.Parent;
			}

            StringBuilder sb = new StringBuilder();

			for (int i = arrTemp.Count - 1; i >= 0; i--)
			{
				Kategorie navKat = arrTemp[i];

                if (bStartFromParent && i == 0)
                {
                    sb.Append(System.Net.WebUtility.HtmlEncode(navKat.NazevLang));
                }
                else
                {
                    Url url = navKat.UrlLang;
                    if (url != null)
                    {
                        sb.Append("<a ").HtmlAttrNN("href", url.URLForWeb).Append(">");
                        sb.Append(System.Net.WebUtility.HtmlEncode(navKat.NazevLang)); 
                        sb.Append("</a>");
                    }
                    else
                    {
                        sb.Append(System.Net.WebUtility.HtmlEncode(navKat.NazevLang));
                    }
                }

                if (i > 0)
					sb.Append(" » ");
			}

            return sb.ToString();
        }

        /// <summary>
        /// Vraci '/' pokud je v roote.
        /// </summary>
        private string GetFullPath(char cDelimiter)
        {
			// Same top-down walk as GetFullPathForFeed, but with base names and the given
			// delimiter padded by spaces; for root → A → B and '»' it yields "A » B".
			if (this.IsRoot)
				return "/";
			var arrTemp = new List<Kategorie>();

			Kategorie kat = this;
			while (kat.ParentID != 0)
			{
				arrTemp.Add(kat);
				kat = kat.Parent;
			}

            StringBuilder sb = new StringBuilder();
			string delimiter = " " + cDelimiter.ToString() + " ";
			for (int i = arrTemp.Count - 1; i >= 0; i--)
			{
				Kategorie navKat = arrTemp[i];
				sb.Append(navKat.Nazev);
				if (i > 0)
					sb.Append(delimiter);
			}

            return sb.ToString();
        }

		/// <summary>
		/// Own template first, then the shop-wide category template, then the template named
		/// "default".
		/// </summary>
		private Sablona GetVnejsiSablona()
		{
			if (this.SablonaID > 0)
				return this.Sablona;
			NastaveniEshop nastaveni = DataSource.Status.Nastaveni;
			if (nastaveni.SablonaKategorieID > 0)
				return nastaveni.SablonaKategorie;
			return Sablona.FindByNazev("default", this.DataSource);
		}

		/// <summary>
		/// Same precedence as for the outer template, ending with an exact-name lookup of
		/// "kategorie".
		/// </summary>
		private Sablona GetVnitrniSablona()
		{
			if (this.SablonaContentID > 0)
				return this.SablonaContent;
			NastaveniEshop nastaveni = DataSource.Status.Nastaveni;
			if (nastaveni.SablonaKategorieContentID > 0)
				return nastaveni.SablonaKategorieContent;
			return Sablona.FindByNazevExact("kategorie", this.DataSource);
		}

		/// <summary>
		/// The current language data is cast to IHasUrl; the null-conditionals give null when there
		/// is no data, no Url or no web URL.
		/// </summary>
		public string GetURLForWeb() { return ((IHasUrl)GetCurrentLangSpecData())?.Url?.URLForWeb; }	// nově pridano

		#region IKategorieLangSpecData members

		/// <summary>
		/// Shown only when the category is not hidden and has a version in the current language.
		/// </summary>
		public bool ZobrazitNaWebu() { return !Nezobrazovana && this.HasLanguageVersion(this.DataSource.Status.CurrentLanguage); }

		/// <summary>
		/// Finds the language-specific data of this category for the current language through
		/// FindLangCommonData.
		/// </summary>
		public IKategorieLangSpecData GetCurrentLangSpecData() { return this.FindLangCommonData<Kategorie, IKategorieLangSpecData>(this.DataSource.Status.CurrentLanguage); }

		#endregion

		/// <summary>
		/// Checks this category and its direct children only; grandchildren and deeper are not
		/// searched.
		/// </summary>
		public bool JeMymClenemNeboPodkategorie(Produkt prod)
        {
            if (this.JeMymClenem(prod))
                return true;
            foreach (Kategorie kat in this.Kids)
                if (kat.JeMymClenem(prod))
                    return true;
            return false;
        }

		/// <summary>
		/// Resolves names one level per call, e.g. ["A","B"] from index 0 finds child A, then A's
		/// child B. Any missing name gives null, and nStart must be a valid index.
		/// </summary>
		public Kategorie FindByPath(String[] arrNames, int nStart)
		{
			string strNazev = arrNames[nStart];
			Kategorie katFound = FindKidByNazev(strNazev);
			if (katFound == null)
				return null;
			if (nStart + 1 >= arrNames.Length)
				return katFound;
			return katFound.FindByPath(arrNames, nStart+1);
		}

		/// <summary>
		/// Only direct kids
		/// </summary>
		public Kategorie FindKidByNazev(string strNazev)
		{
			// Exact, case-sensitive match on the base Nazev; with duplicate names the first child
			// returned wins.
			return this.Kids.FirstOrDefault(a => a.Nazev == strNazev);
		}

        /// <summary>
        /// Ocekava cestu od aktualni kategori.
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public Kategorie FindByPathRelativeToMe(string strPath)
        {
            // A path that splits into no sections gives null instead of this category.
            string[] arrNames = ME.Ut.Text.SplitToSectionsStr(strPath, '/');
            if (arrNames.Length == 0)
                return null;
            return FindByPath(arrNames, 0);
        }

		/// <summary>
		/// Возвращает массив всех подкатегорий, без учета существования у них товаров.
		/// </summary>
		public Kategorie[] GetPodkategorieAll()
		{
			// This category is included first, followed by all descendants in pre-order.
			List<Kategorie> arrTemp = new List<Kategorie>();
			GetPodkategorieInternal(arrTemp);
			return arrTemp.ToArray();
		}

		private void GetPodkategorieInternal(List<Kategorie> arrTemp)
		{
			arrTemp.Add(this);
			foreach (Kategorie kat in this.Kids)
			{
				kat.GetPodkategorieInternal(arrTemp);
			}
		}

		/// <summary>
		/// Same = i am also parent.
		/// </summary>
		/// <param name="katParent"></param>
		/// <returns></returns>
		public bool IsItMyParentOrSelf(Kategorie katParent)
		{
			// A cycle in the parent chain is reported as false rather than letting the recursion
			// run forever.
			Mnozina<int> mnoz = new Mnozina<int>();
			try
			{
				return IsItMyParentOrSelfInternal(katParent, mnoz);	
			}
			catch (ExceptionCyclic)
			{
				return false;
			}
		}

		/// <summary>
		/// Walks up from this node comparing IDs with the target and recording each visited ID. If
		/// a node is seen twice, e.g. A's parent is B and B's parent is A, the second visit to A
		/// throws ExceptionCyclic. Reaching a node with ParentID 0 without a match gives false.
		/// </summary>
		private bool IsItMyParentOrSelfInternal(Kategorie katParent, Mnozina<int> arrUsed)
		{
			if (katParent == null)
				return false;

            if (this.ID == katParent.ID)
                return true;

			if (this.ParentID > 0)
			{
                if (arrUsed.Contains(this.ID))
                    throw new ExceptionCyclic();

                arrUsed.Add(this.ID);
 				return this.Parent.IsItMyParentOrSelfInternal(katParent, arrUsed);
			}
			return false;
		}

		#region CreateLanguageVersion methods

		/// <summary>
		/// The boolean parameter is not used; the new version is always inserted.
		/// </summary>
		public virtual ILangObject CreateLanguageVersionAndInsert(Language lang, bool a)	// ručně
		{
			return CreateLanguageVersionEx(lang);
		}

		/// <summary>
		/// The new lang-spec row copies the base texts and starts without a Url. After the insert,
		/// reading EditableContentSure makes sure its content exists before the final Update saves
		/// the row.
		/// </summary>
		public KategorieLangSpec CreateLanguageVersionEx(Language lang)
		{
			KategorieLangSpec s = new KategorieLangSpec(this.DataSource)
			{
				LanguageID = lang.ID,
				KategorieID = this.ID,
				MetaDescription = this.MetaDescription,
				Nazev = this.Nazev,
				Nadpis = this.Nadpis,
				Title = this.Title,
				UrlID = 0
			};
			s.Insert();
			EditableContent ec = s.EditableContentSure;

			s.Update();
			return s;
		}

		#endregion

		/// <summary>
		/// Scans every category; if another one shows the same corrected name, the full path is
		/// appended, e.g. "Boty (/Muzi/Boty)", to tell them apart.
		/// </summary>
		private string GetNazevLangCorrUnique()
		{
			string strNameLangCorr = NazevLangCorr;
			bool bDuplicita = false;

			foreach (var kat in this.DataSource.SelectAll<Kategorie>())
			{
				if (kat.NazevLangCorr == strNameLangCorr && kat.ID != ID)
				{
					bDuplicita = true;
					break;
				}
			}

			if (bDuplicita)
			{
				return strNameLangCorr + " (" + this.NazevLangFull + ")";
			}
			else
				return strNameLangCorr;
		}

		/// <summary>
		/// The root gives "/". In a non-default language without a version, the base name is
		/// returned with a note naming the language code; otherwise the language name, or the base
		/// name when it is empty.
		/// </summary>
		private string GetNazevLangCorr()
		{
			if (this.IsRoot)
				return "/";
			string nazevKat = NazevLang;
			Language lang = DataSource.Status.CurrentLanguage;
			if (this.HasLanguageVersion(lang) == false && lang.IsDefaultLanguage == false)
				return this.Nazev + " [CZ Verze, nutno přidat verzi " + lang.LangCode + "]";
			else
				return nazevKat.IsNotEmpty() ? nazevKat : this.Nazev;
		}

		/// <summary>
		/// Without language data for the current language the value is dropped silently.
		/// </summary>
		private void SetNazevLang(string value)
		{
			IKategorieLangSpecData d = CurrentLangSpecData;
			if (d != null) 
				d.Nazev = value;
		}

		/// <summary>
		/// Like the other language setters, this is a no-op when no current-language data exists.
		/// </summary>
		private void SetNadpisLang(string value)
		{
			if (CurrentLangSpecData != null) 
				CurrentLangSpecData.Nadpis = value;
		}


		private void SetMetaDescriptionLang(string value)
		{
			IKategorieLangSpecData d = CurrentLangSpecData;
			if (d != null) 
				d.MetaDescription = value;
		}

		private void SetTitleLang(string value)
		{
			IKategorieLangSpecData d = CurrentLangSpecData;
			if (d != null) 
				d.Title = value;
		}

		/// <summary>
		/// Uses IsNotEmptyTrim, so a whitespace-only title also falls back to the language name,
		/// unlike GetTitleSure.
		/// </summary>
		private string GetTitleLangSure()
		{
			string nadpis = TitleLang;
			if (nadpis.IsNotEmptyTrim())
				return nadpis;
			return NazevLang;
		}

		#region Drobecova navigace

		/// <summary>
		/// The trail built from the parents is returned when it is non-null; the Url-based
		/// navigation is the other branch.
		/// </summary>
		public DrobeckovaNavigace GetDrobeckovaNavigace(EDrobeckovaNavigaceSelect eSelect, string strDefaultHomeNameCZ)	// nově pridano
		{
			DrobeckovaNavigace a = GetDrobeckovaNavigaceFromParents(strDefaultHomeNameCZ);
			if (a != null)
				return a;
			else
				return this.Url.GetDrobeckovaNavigace(eSelect, strDefaultHomeNameCZ);
		}

		/// <summary>
		/// An item is produced only when this category has a non-empty web URL in the current
		/// language. Its Title is the base column, not the language title.
		/// </summary>
		private DrobeckovaNavigaceItem GetDrobeckovaNavigaceItemIfExists()
		{
			string strURLForWeb = this.UrlLang?.URLForWeb;
			if (strURLForWeb.IsEmpty())
				return null;
			return new DrobeckovaNavigaceItem(null, null, null) 
			{
				Nazev = NazevLang,
				URLForWeb = strURLForWeb,
				Title = Title
			};
		}

        /// <summary>
        /// Adds an item for each ancestor below the root, top-down, skipping those without a web
        /// URL, then this category itself unless it is the root.
        /// </summary>
        private DrobeckovaNavigace GetDrobeckovaNavigaceFromParents(string strDefaultHomeNameCZ)
		{
			DrobeckovaNavigace a = new DrobeckovaNavigace(DataSource, strDefaultHomeNameCZ);

            foreach (Kategorie kat in this.ParentsWithoutRootFromTop)
            {
                DrobeckovaNavigaceItem item = kat.DrobeckovaNavigaceItemIfExists;
                if (item != null)
                    a.Items.Add(item);
            }

            if (!this.IsRoot)
            {
                DrobeckovaNavigaceItem my = DrobeckovaNavigaceItemIfExists;
                if (my != null)
                    a.Items.Add(my);
            }

			return a;
		}

		#endregion

		/// <summary>
		/// Scratch sort key used only inside SetPoradiAndRecomputeSiblinks to break ties in favour
		/// of the moved category.
		/// </summary>
		private int TempInt { get; set; }

		/// <summary>
		/// Largest Poradi among the direct children; 0 when there are none or all values are 0 or
		/// less.
		/// </summary>
		private int GetNejvyssiPoradi()
		{
			int nMax = 0;
			foreach (Kategorie kat in Kids_Kategorie)
				if (kat.Poradi > nMax)
					nMax = kat.Poradi;
			return nMax;
		}
        
        #region OptionalCleanUp

        public void EnsurePoradiOfAllChildren()
        {
            // The subtree is copied into an array first, so the lazy walk is complete before any
            // child is renumbered and saved.
            foreach (Kategorie kat in this.AllKidsAndSelf.ToArray())
                kat.EnsurePoradiOfKids();
        }

        /// <summary>
        /// Renumbers the direct children 1..n in their current Poradi order and saves only the ones
        /// whose value changed and that already have an ID; e.g. values 3, 7, 7 become 1, 2, 3.
        /// </summary>
        public void EnsurePoradiOfKids()
        {
            Kategorie[] kids = this.KidsByPoradiAll;
            for(int i=0;i<kids.Length;i++)
            {
                int nPoradi = i + 1;
                Kategorie kat = kids[i];
                if(kat.Poradi != nPoradi)
                {
                    kat.Poradi = nPoradi;
                    if( kat.ID != 0 )
                        kat.UpdateSmart();
                }
            }
        }

		#endregion

		public void EnsurePoradi()
		{
			// Only unsaved-order nodes (Poradi 0) get a value, and the root is skipped because it
			// has no siblings. With siblings at 1, 2 and 5, the new value is 6.
			if (this.Poradi != 0 || this.ParentID == 0)
				return;
			int nMax = this.Parent.GetMaxPoradiInKids();
			Poradi = nMax + 1;
		}

		/// <summary>
		/// Saves the new position, then reloads the siblings and sorts them by Poradi, with this
		/// category's TempInt of -1 putting it before a sibling holding the same value. The list is
		/// renumbered 1..n and changed rows are saved. With A=1, B=2, C=3 and C moved to 1, the
		/// sort gives C, A, B, stored as 1, 2, 3.
		/// </summary>
		public void SetPoradiAndRecomputeSiblinks(int nPoradi)
		{
			if (this.Poradi == nPoradi || this.Parent == null)
				return;
			this.Poradi = nPoradi;
			this.UpdateSmart();
			var arrBrothers = this.Parent.Kids.ToList();
			arrBrothers.ForEach(a => a.TempInt = 0);
			Kategorie katForMe = arrBrothers.FirstOrDefault(a => a.ID == this.ID);
			if (katForMe != null)
			{
				katForMe.TempInt = -1;
			}

			arrBrothers = arrBrothers.GetSortAsc(a => a.Poradi, b => b.TempInt);
			for (int i = 0; i < arrBrothers.Count; i++)
			{
				Kategorie a = arrBrothers[i];
				int nPoradiNow = i + 1;
				if (a.Poradi != nPoradiNow)
				{
					System.Diagnostics.Debug.WriteLine(string.Format("Pořadí {0} => {1} pro {2}", a.Poradi, nPoradiNow, a.FullPath));
					a.Poradi = nPoradiNow;
					a.UpdateSmart();
				}
			}
		}

		/// <summary>
		/// Pokud neobsahuje Kids, vráti 0;
		/// </summary>
		/// <returns></returns>
		public int GetMaxPoradiInKids()
		{
			// Same computation as GetNejvyssiPoradi; EnsurePoradi adds 1 to this value.
			int nMax = 0;
			foreach (Kategorie kat in Kids_Kategorie)
				if (kat.Poradi > nMax)
					nMax = kat.Poradi;
			return nMax;
		}

		public bool IsKidOrSelf(int nMatchID)
		{
			// True when the ID is this node or any ancestor, found by walking up through Parent
			// until there is none.
			if (nMatchID == this.ID)
				return true;
			Kategorie katPar = Parent;
			if (katPar != null)
				return katPar.IsKidOrSelf(nMatchID);
			return false;
		}

		/// <summary>
		/// From bottom to root. The root or self are not included.
		/// </summary>
		private Kategorie[] GetParentsWithoutRootFromBottom()
		{
			// Starts at the parent and stops at the root or at a missing parent, so for root → A →
			// B → C, called on C, the result is [B, A].
			List<Kategorie> a = new List<Kategorie>();

			for(Kategorie b = this.Parent; b != null && !b.IsRoot; b = b.Parent)
			{
				a.Add(b);
			}

			return a.ToArray();
		}

		private int GetDepth()
		{
			// Each level adds one through the parent's own Depth, so the cost grows with the
			// distance to the root.
			Kategorie parent = Parent;
			if (parent != null)
				return parent.Depth + 1;
			return 0;
		}

		/// <summary>
		/// Zarad k zobrazeni vsechny prarodice.
		/// </summary>
		public void ZobrazitAzDoRootu()
		{
			// Makes this category and every ancestor visible, saving only those that were hidden.
			if (this.Nezobrazovana)
			{
				this.Nezobrazovana = false;
				this.UpdateSmart();
			}
            if(Parent != null)
    			this.Parent.ZobrazitAzDoRootu();
		} 

		/// <summary>
		/// Children are copied into an array before any deletion. A child matching the predicate is
		/// deleted with its whole subtree; otherwise the search continues inside it.
		/// </summary>
		public void DeleteKidsBySelection(Predicate<Kategorie> funDelete)
		{
			foreach(Kategorie kid in this.Kids.ToArray())
			{
				if(funDelete(kid))
					kid.DeleteWithKids();
				else
					kid.DeleteKidsBySelection(funDelete);
			}
		}

		/// <summary>
		/// Vyhleda nebo vytvori pokud neexistuje kategorii.
		/// </summary>
		/// <param name="strNazev"></param>
		/// <returns></returns>
		public Kategorie FindOrCreateKid(string strNazev)
		{
			// An existing direct child with this exact name is reused. Otherwise the new child is
			// saved through UpdateSmart, which gives it the next Poradi and, on insert, a Url and
			// content.
			Kategorie kat = FindKidByNazev(strNazev);
			if (kat != null)
				return kat;

			// Vytvořím novu kategorii.

			kat = new Kategorie(DataSource) { Parent = this, Nazev = strNazev };

		    kat.UpdateSmart();
			return kat;
		}

		public Kategorie CreateSubkategorii(string strFullPath, char cDelimiter)
		{
			// The parts are not trimmed here; the array overload trims each name before matching
			// or creating.
			string[] arr = strFullPath.Split(cDelimiter);
			return CreateSubkategorii(arr);
		}

        /// <summary>
        /// If my part of path will not exists, I am going to create it.
        /// </summary>
        /// <param name="arrPath"></param>
        /// <returns></returns>
        public Kategorie CreateSubkategorii(string[] arrPath)
		{
			// Descends one path segment at a time, reusing or creating each level, e.g. ["A","B"]
			// finds or creates A under this node, then B under A. An empty array returns this
			// category.
			Kategorie katNow = this;
			foreach(string strNazev in arrPath)
			{
				string strNazevCheesed = strNazev.Trim();
				Kategorie katFound = katNow.FindKidByNazev(strNazevCheesed);
                if(katFound == null)
                {
                    katFound = new Kategorie(DataSource) { Parent = katNow, Nazev = strNazevCheesed };
                    katFound.UpdateSmart();
                }

				katNow = katFound;
			}
			return katNow;
		}

		#region Poradi

		private Kategorie[] GetKidsByPoradiAll()
		{
			// Ascending by Poradi over all direct children, hidden ones included.
			return this.Kids_Kategorie.GetSortAsc(a => a.Poradi).ToArray();
		}

		#endregion

		private IEnumerable<Kategorie> GetAllKidsAndSelf()	// ručně, nově pridano
        {
            // Yields this node before recursing, so parents always precede their descendants.
            yield return this;
            foreach (Kategorie kid in this.Kids_Kategorie)
            {
                foreach(Kategorie k in kid.AllKidsAndSelf)
                    yield return k;
            }
        }

		private Kategorie[] GetKidsByPoradiExceptCurrent()
		{
            // Without a current Url or its category, all visible children are returned.
            Url urlNow = DataSource.Status.CurrentUrl;
            if (urlNow == null)
                return this.KidsByPoradi;

            Kategorie currKat = urlNow.Kategorie;
            if (currKat == null)
                return this.KidsByPoradi;

            // Drops the child that is the current page's category or one of its ancestors, so the
            // branch already being viewed is not offered again.
            return this.KidsByPoradi.Where(a => currKat.IsItMyParentOrSelf(a) == false).ToArray();
		}

        #region Delete specific

        public static void DeleteRange(IEnumerable<Kategorie> arrKategorie, TransactionRequest request)
        {
            // Every category adds its own operations to one shared strategy, which then writes
            // them into the request in a single step.
            StrategyForDelete s = new StrategyForDelete();

            foreach (Kategorie kat in arrKategorie)
                kat.UpdateStrategyForDelete(s, 0);
            s.FillRequest(request);
        }

		public void UpdateStrategyForDelete(StrategyForDelete strategy, long nDepth)
		{
			// The root guard runs before anything is added, so a refused root leaves the strategy
			// unchanged by this call.
			if (this.IsRoot && !this.ChciSmazatRoot)
				throw new Exception("Nelze smazat root kategorii");
			// The category row is deleted at nDepth, while its fulltext rows, product links,
			// redirects, lang-spec rows and subcategories are registered at nDepth + 1 or deeper,
			// so dependents have higher depths than the rows they hang on.
			strategy.AddNullifyByID(TABLE_NAME, "ParentID", ID);
			strategy.AddNullifyByID(TABLE_NAME, "UrlID", ID);

			strategy.AddDeleteObjectWhereID("FulltextWordLocation", "KategorieID", ID, nDepth + 1);

			foreach (Kategorie kat in this.Kids_Kategorie)
				kat.UpdateStrategyForDelete(strategy, nDepth + 1);

			// Menu items are not deleted; only their KategorieID is nullified.
			foreach (MenuItem mi in this.Kids_MenuItems)
				strategy.AddNullifyByID(mi.DBTableName, "KategorieID", mi.ID);

			strategy.AddDeleteObjectWhereID("ProduktyKategorie", "KategorieID", ID, nDepth + 1);
			foreach (URLRedirect r in this.Kids_URLRedirect)
				r.UpdateStrategyForDelete(strategy, nDepth + 1);
			foreach (KategorieLangSpec a in this.Kids_KategorieLangSpecs)
				a.UpdateStrategyForDelete(strategy, nDepth + 1);

            // The Url's own delete operations are added without a depth value.
            if(this.Url != null)
    			this.Url.UpdateStrategyForDelete(strategy);

            strategy.AddDeleteObjectID(TABLE_NAME, ID, nDepth);
		}

        #endregion

        #region Specifické funkce UpdateSmart, Insert, Update, Delete

        public void UpdateSmart(TransactionRequest transactionRequest)
        {
			// Writes only when something changed; a zero ID selects insert, otherwise update.
			// Unlike the parameterless UpdateSmart, it does not assign a Poradi first.
			if (HasChanged())
            {
                if (ID == 0)
                    Insert(transactionRequest);
                else
                    Update(transactionRequest);
            }
        }

        public void Insert(TransactionRequest transactionRequest)
        {
            // Same root uniqueness check, Url creation and content creation as Insert, but the row
            // is queued in the transaction and the fulltext index is not updated.
            if (ParentID == 0)
            {
                DataManagerCached dc = DataSource as DataManagerCached;
                if (dc != null)
                {
					dc.Reset<Kategorie>();	// There can be a changes

                    int nCnt = DataSource.SelectAll<Kategorie>().Where(a => a.ParentID == 0).Count();
                    if (nCnt > 0)
                        throw new Exception("Pokus o vytvoření duplicitní kořenové kategorie");
                }
            }

			this.CheckURL();	// nove pridano
			
            EnsureEditableContentLight();

            InsertRaw(transactionRequest);
        }

        public void Update(TransactionRequest transactionRequest)
        {
            // Missing content is created and inserted immediately, before the category update is
            // queued.
            EnsureEditableContentLight();
            UpdateRaw(transactionRequest);
        }

        public void Delete(TransactionRequest transactionRequest, Mnozina<int> mnozAlreadyDeletedID)
        {
			// Subcategories are queued for deletion first, recursively, before the root guard and
			// this category's own dependents.
			foreach(Kategorie kid in this.Kids_Kategorie)
				kid.Delete(transactionRequest, mnozAlreadyDeletedID);

			if (this.IsRoot && !this.ChciSmazatRoot)
				throw new Exception("Nelze smazat root kategorii");
			foreach (MenuItem mi in Kids_MenuItems)
			{
				mi.Kategorie = null;
				mi.UpdateRaw(transactionRequest);
			}
			foreach (ProduktKategorie a in Kids_ProduktyKategorie)
				a.DeleteRaw(transactionRequest);
			foreach (URLRedirect r in Kids_URLRedirect)
				r.DeleteRaw(transactionRequest);
			foreach (KategorieLangSpec a in this.Kids_KategorieLangSpecs)
				a.Delete(transactionRequest);

			// Unlike Delete, fulltext rows are removed here regardless of RunsAtServer.
			foreach(FulltextWordLocation a in this.Kids_FulltextWordLocation)
				a.DeleteRaw(transactionRequest);
			// The Url is read before the row deletion is queued and queued for deletion after it.
			Url url = this.Url;
			transactionRequest.DeleteByID(TABLE_NAME, ID);
			if (url != null)
				url.Delete(transactionRequest);
        }

        #endregion

        /// <summary>
        /// In-memory only: it is not among the column names, so reading, saving, copying, comparing
        /// and exporting all ignore it.
        /// </summary>
        public string X_ZboziCategoryText { get; set; }
	}
}
