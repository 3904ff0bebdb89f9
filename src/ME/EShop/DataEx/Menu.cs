/*
 * Menus rows map to Menu objects that load from SQL readers, take values by name from objects or
 * exported text, write to dictionaries and CSV text, and copy or compare themselves. The foreign
 * keys RootItemID and SablonaID are kept as ints, and their navigation properties query DataSource
 * on every read. On top of the mapping, InitNew gives a new menu a default template,
 * GetOrCreateRootItem creates and saves a "/" root item when none exists, and Delete removes the
 * root item, then the remaining items, then the menu row.
 */
using FentaNex.Data.Sql;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using ME.EShop.Common;
using FentaNex.Collections.Generic;
using FentaNex.IO;
using FentaNex.Sys;
using System.Linq;
using ME.EShop;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
	public class Menu : BaseDataObjectEx<Menu>, FentaNex.Sys.IHasChanged, FentaNex.Sys.IHasStoredValue<Menu>
	{
		public const string TABLE_NAME = "Menus";
		public override string DBTableName		{		get { return TABLE_NAME; }		}

		/// <summary>
		/// Columns are assigned through the property setters, so the length checks also apply to
		/// rows loaded from the database; ReadFromFinish runs after every field is set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			this.ExternalSourceIdent = rd.GetString("ExternalSourceIdent");
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			this.RootItemID = rd.GetInt32("RootItemID");
			this.SablonaID = rd.GetInt32("SablonaID");

			ReadFromFinish();
		}

		/// <summary>
		/// Names not listed fall through the switch and are ignored; the integer fields use 0 as
		/// the default through ToIntOrDefault.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName)
			{
				case "ExternalSourceIdent":
					ExternalSourceIdent = objValue as string;
					break;
				case "ID":
					ID = objValue.ToIntOrDefault(0);
					break;
				case "Nazev":
					Nazev = objValue as string;
					break;
				case "RootItemID":
					this.RootItemID = objValue.ToIntOrDefault(0);
					break;
				case "SablonaID":
					this.SablonaID = objValue.ToIntOrDefault(0);
					break;
			}

		}

		/// <summary>
		/// ID is added only when bSaveID is set, so callers can leave the key out of the
		/// dictionary.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["ExternalSourceIdent"] = ExternalSourceIdent;
			dict["Nazev"] = Nazev;
			dict["RootItemID"] = RootItemID.NullifyZero(true);
			dict["SablonaID"] = SablonaID.NullifyZero(true);
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Přečte data jako je uložena v SQL ve stejném pořadí jako je v tabulce.
		/// Používá se pro zápis do CSV souborů.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddString(rd["ExternalSourceIdent"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddInt(rd["RootItemID"], sb);
			Utils.AddInt(rd["SablonaID"], sb);
		}

		/// <summary>
		/// The header's column order matches SqlToTextBuilder and DATA_MEMBER_NAMES; a new column
		/// has to be added to all three in the same position.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ExternalSourceIdent;ID;Nazev;RootItemID;SablonaID";

		/// <summary>
		/// Text values go through Utils.ToStringFromExport, the import counterpart of the CSV
		/// output above; unknown names are ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName)
			{
				case "ExternalSourceIdent":
					ExternalSourceIdent = Utils.ToStringFromExport(strValue);
					break;
				case "ID":
					ID = strValue.ToIntOrDefault(0);
					break;
				case "Nazev":
					Nazev = Utils.ToStringFromExport(strValue);
					break;
				case "RootItemID":
					this.RootItemID = strValue.ToIntOrDefault(0);
					break;
				case "SablonaID":
					this.SablonaID = strValue.ToIntOrDefault(0);
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {
			"ExternalSourceIdent", "ID", "Nazev", "RootItemID", "SablonaID"};

		public override string[] DataMemberNames	{	get { return DATA_MEMBER_NAMES;}	}

		public const int ExternalSourceIdent_MaxLength = 150;
		protected string _strExternalSourceIdent;

		public const int Nazev_MaxLength = 250;
		protected string _strNazev;

		public virtual string ExternalSourceIdent
		{
			get { return _strExternalSourceIdent; }
			// Utils__.CheckLength runs against the 150-character limit before the value is stored,
			// and the same applies to Nazev with 250.
			set {
				Utils__.CheckLength(value, "ExternalSourceIdent", ExternalSourceIdent_MaxLength);
				_strExternalSourceIdent = value;
			}
		}

		public virtual string Nazev
		{
			get { return _strNazev; }
			set {
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}

		public virtual int RootItemID { get; set; }

		public virtual int SablonaID { get; set; }

		public virtual MenuItem RootItem
		{
			// Every read runs a lookup by RootItemID, so callers that need the item repeatedly
			// should keep the result; assigning null stores 0.
			get { return DataSource.SelectByID<MenuItem>(RootItemID); }
			set { RootItemID = value?.ID ?? 0; }
		}

		public virtual Sablona Sablona
		{
			get { return DataSource.SelectByID<Sablona>(SablonaID); }
			set { SablonaID = value?.ID ?? 0; }
		}

		// Kids, které odkazují na mne
		public virtual UrlMenu[] Kids_UrlMenu
		{
			// With ID 0 the menu has no row yet, so an empty array is returned without a query;
			// the same holds for Kids_MenuItems.
			get { return (ID>0) ? DataSource.SelectWhereArray<UrlMenu,int>("MenuID", ID, a=>a.MenuID) : new UrlMenu[0]; }
		}
		public virtual MenuItem[] Kids_MenuItems
		{
			get { return (ID>0) ? DataSource.SelectWhereArray<MenuItem,int>("MenuID", ID, a=>a.MenuID) : new MenuItem[0]; }
		}

		protected override bool IsEmptyRaw
		{
			// ID is not part of the check, so a menu counts as empty when all of its data fields
			// are empty, whatever its ID.
			get { return
				ExternalSourceIdent.IsEmpty() &&
				Nazev.IsEmpty() &&
				RootItemID.IsEmpty() &&
				SablonaID.IsEmpty();
			}
		}

		public override void CopyTo(Menu a)
		{
			CopyToEx(a);
			a.ExternalSourceIdent = ExternalSourceIdent;
			a.ID = ID;
			a.Nazev = Nazev;
			a.RootItemID = this.RootItemID;
			a.SablonaID = this.SablonaID;
		}

		public override bool Equals(Menu b)
		{
			return (EqualsDataEx(b));
		}

		/// <summary>
		/// Null is unequal; otherwise the base part must match through EqualsEx, then every field
		/// including ID.
		/// </summary>
		public override bool EqualsDataEx(Menu b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (!ExternalSourceIdent.EqualsNotNull(b.ExternalSourceIdent)) return false;
			if (!(this.ID == b.ID)) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			if (!(RootItemID == b.RootItemID)) return false;
			if (!(SablonaID == b.SablonaID)) return false;
			return true;
		}

		public Menu(IDataManager dataSource): base(dataSource)
		{
		}



		public MenuItem[] Items => Kids_MenuItems;

		/// <summary>
		/// Only a new menu (ID 0) without a template gets one: the template type named "Menu" is
		/// looked up, its templates listed, and the first one taken. If that type is missing the
		/// query runs with ID 0, and if no template matches, Sablona is set to null, which stores
		/// 0.
		/// </summary>
		public void InitNew()
		{
			if (ID == 0 && Sablona == null)
			{
				var menuSablonaType = DataSource.SelectWhereFirst<TypSablony, string>(
				                              nameof(TypSablony.Nazev), "Menu", a => a.Nazev);
				var menusTemplates = DataSource.SelectWhereArray<Sablona, int>(nameof(Sablona.TypSablonyID),
				                                                               menuSablonaType?.ID ?? 0, a => a.TypSablonyID);
				Sablona = menusTemplates.FirstOrDefault();
			}
		}

		/// <summary>
		/// An existing root item is returned unchanged; a menu with ID 0 returns null, because the
		/// new item has to point at a saved menu.
		/// </summary>
		public MenuItem GetOrCreateRootItem()
		{
			var menuItem = RootItem;
			if (menuItem != null) return menuItem;

			if (ID == 0) return null;

			// Vytvořím a nastavím
			menuItem = new MenuItem(DataSource)
			{
				Nazev = "/",
				Menu = this,
			};
			// The item is saved before it is assigned, so RootItemID takes the ID the item holds
			// after saving; the menu is then saved to keep that link.
			menuItem.UpdateSmart();
			RootItem = menuItem;
			UpdateSmart();
			return menuItem;
		}

		public static Menu FindByExternalSourceIdent(string strExternalSourceIdent, IDataManager dataSource)
			=> dataSource.SelectWhereFirst<Menu, string>(nameof(ExternalSourceIdent), strExternalSourceIdent, a => a.ExternalSourceIdent);

		public static Menu FindByNazev(string strNazev, IDataManager dataSource)
			=> dataSource.SelectWhereFirst<Menu, string>(nameof(Nazev), strNazev, a => a.Nazev);

		/// <summary>
		/// RootItemID is cleared and the menu updated before the root item is deleted, so the menu
		/// row no longer refers to it at that point; the other items follow, and DeleteRaw removes
		/// the menu row last.
		/// </summary>
		public override void Delete()
		{
			// Smazat root item
			var itemRoot = RootItem;
			if (itemRoot != null)
			{
				RootItemID = 0;
				Update();
				itemRoot.Delete();
			}

			// Smazat menuItemy
			var menuItems = DataSource.SelectWhereArray<MenuItem, int>(nameof(MenuItem.MenuID), ID, a => a.MenuID);
			// The query runs after the root item is gone, so it returns only the remaining items
			// of this menu.
			foreach (var a in menuItems)
				a.DeleteSmart();

			// Smazat menu
			DataSource.DeleteRaw(this);
		}
	}
}
