/*
 * MenuItemLangSpec holds a menu item's name and title for one language, stored in
 * MenuItemsLangSpecs with the language and the item as int foreign keys. The mapping members
 * follow the same pattern as the other data classes: reader, name-based setters, dictionary, CSV
 * text, copy and equality. The language-object members at the end defer to the parent MenuItem,
 * which serves as the master version while this record is listed among its slave versions.
 */
using FentaNex.Data.Sql;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using ME.EShop.Common;
using FentaNex.Collections.Generic;
using FentaNex.IO;
using FentaNex.Sys;
using ME.EShop;

namespace ME.EShop.DataEx
{
	public class MenuItemLangSpec : BaseDataObjectEx<MenuItemLangSpec>, IMenuItemLangSpecData, ILangCommonData, IHasLanguage, ILangObject, ME.EShop.Common.IHasIDataManager, ILangObjectEdit, FentaNex.Sys.IHasNazev, FentaNex.Sys.IHasID, FentaNex.Sys.IHasUpdateSmart, FentaNex.Sys.IHasDelete
	{
		public const string TABLE_NAME = "MenuItemsLangSpecs";
		public override string DBTableName		{		get { return TABLE_NAME; }		}

		/// <summary>
		/// Values go through the setters, so the 250-character Nazev and 150-character Title limits
		/// are checked for loaded rows too; ReadFromFinish follows the last field.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			this.LanguageID = rd.GetInt32("LanguageID");
			this.MenuItemID = rd.GetInt32("MenuItemID");
			this.Nazev = rd.GetString("Nazev");
			this.Title = rd.GetString("Title");

			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName)
			{
				case "ID":
					ID = objValue.ToIntOrDefault(0);
					break;
				case "LanguageID":
					this.LanguageID = objValue.ToIntOrDefault(0);
					break;
				case "MenuItemID":
					this.MenuItemID = objValue.ToIntOrDefault(0);
					break;
				case "Nazev":
					Nazev = objValue as string;
					break;
				case "Title":
					Title = objValue as string;
					break;
			}

		}

		/// <summary>
		/// Both foreign keys go through NullifyZero before being stored, and ID is added only when
		/// bSaveID is set.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["LanguageID"] = LanguageID.NullifyZero(true);
			dict["MenuItemID"] = MenuItemID.NullifyZero(true);
			dict["Nazev"] = Nazev;
			dict["Title"] = Title;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Přečte data jako je uložena v SQL ve stejném pořadí jako je v tabulce.
		/// Používá se pro zápis do CSV souborů.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["LanguageID"], sb);
			Utils.AddInt(rd["MenuItemID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddString(rd["Title"], sb);
		}

		/// <summary>
		/// Same column order as SqlToTextBuilder and DATA_MEMBER_NAMES; the three have to stay in
		/// step.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;LanguageID;MenuItemID;Nazev;Title";

		/// <summary>
		/// Unknown names are ignored; integers default to 0 and strings are turned back from export
		/// form by Utils.ToStringFromExport.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName)
			{
				case "ID":
					ID = strValue.ToIntOrDefault(0);
					break;
				case "LanguageID":
					this.LanguageID = strValue.ToIntOrDefault(0);
					break;
				case "MenuItemID":
					this.MenuItemID = strValue.ToIntOrDefault(0);
					break;
				case "Nazev":
					Nazev = Utils.ToStringFromExport(strValue);
					break;
				case "Title":
					Title = Utils.ToStringFromExport(strValue);
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {
			"ID", "LanguageID", "MenuItemID", "Nazev", "Title"};

		public override string[] DataMemberNames	{	get { return DATA_MEMBER_NAMES;}	}

		public const int Nazev_MaxLength = 250;
		protected string _strNazev;

		public const int Title_MaxLength = 150;
		protected string _strTitle;

		public virtual int LanguageID { get; set; }

		public virtual int MenuItemID { get; set; }

		public virtual string Nazev
		{
			get { return _strNazev; }
			set {
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}

		public virtual string Title
		{
			get { return _strTitle; }
			set {
				Utils__.CheckLength(value, "Title", Title_MaxLength);
				_strTitle = value;
			}
		}

		public virtual Language Language
		{
			// Each read queries DataSource by LanguageID; assigning null stores 0, and MenuItem
			// below works the same way.
			get { return DataSource.SelectByID<Language>(LanguageID); }
			set { LanguageID = value?.ID ?? 0; }
		}

		public virtual MenuItem MenuItem
		{
			get { return DataSource.SelectByID<MenuItem>(MenuItemID); }
			set { MenuItemID = value?.ID ?? 0; }
		}

		protected override bool IsEmptyRaw
		{
			// ID is left out, so a record counts as empty when language, item, name and title are
			// all empty.
			get { return
				LanguageID.IsEmpty() &&
				MenuItemID.IsEmpty() &&
				Nazev.IsEmpty() &&
				Title.IsEmpty();
			}
		}

		public override void CopyTo(MenuItemLangSpec a)
		{
			CopyToEx(a);
			a.ID = ID;
			a.LanguageID = this.LanguageID;
			a.MenuItemID = this.MenuItemID;
			a.Nazev = Nazev;
			a.Title = Title;
		}

		public override bool Equals(MenuItemLangSpec b)
		{
			return (EqualsDataEx(b));
		}

		public override bool EqualsDataEx(MenuItemLangSpec b)
		{
			// Null compares unequal; after the base check through EqualsEx, ID and each data field
			// must match.
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (!(this.ID == b.ID)) return false;
			if (!(LanguageID == b.LanguageID)) return false;
			if (!(MenuItemID == b.MenuItemID)) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			if (!Title.EqualsNotNull(b.Title)) return false;
			return true;
		}

		public MenuItemLangSpec(IDataManager dataSource): base(dataSource)
		{
		}


		/// <summary>
		/// These members read MenuItem afresh, so each access is a lookup by MenuItemID and depends
		/// on that ID pointing at an existing item.
		/// </summary>
		public bool NoDefaultLanguageVersion =>
		        this.MenuItem.NoDefaultLanguageVersion;
		public ILangObject MasterLangVersion =>
		        this.MenuItem;
		/// <summary>
		/// The slave list is the parent's Kids_MenuItemsLangSpecs rather than anything stored on
		/// this record.
		/// </summary>
		public ILangObject[] SlaveLangSpec =>
		        this.MenuItem.Kids_MenuItemsLangSpecs;

		/// <summary>
		/// Creating a language version is handed to the parent item with the same arguments, so
		/// calling it on any language record acts on the shared master.
		/// </summary>
		public virtual ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) =>
		        this.MenuItem.CreateLanguageVersionAndInsert(lang, bNastavHodnoty);

	}
}
