/*
 * Holds a settings row with two references, an outer template (Sablona) and a page (Page), each
 * stored only as an integer ID. ReadFrom, SetValue, SetImportValue and SqlToTextBuilder move those
 * IDs between database rows, dictionaries and text, keyed by the names in DATA_MEMBER_NAMES. The
 * two object properties resolve the IDs through DataSource on every read. A zero ID stands for no
 * reference: the setters store 0 for null, and SaveToDict passes both IDs through NullifyZero.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Sys.Globalization;
using FentaNex.Data.RemoteSql;
using ME.Ut;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Settings of the modern order system: the outer template of its pages and the terms-and-conditions page.
	/// </summary>
	public partial class NastaveniEShopOrder : BaseDataObjectEx<NastaveniEShopOrder>
	{
		public const string TABLE_NAME = "NastaveniEShopOrder";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// ReadFromFinish runs only after ID and both reference IDs are set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			ModerniObjednavkovySystemVnejsiSablonaID = rd.GetInt32("ModerniObjednavkovySystemVnejsiSablonaID");
			ObchodniPodminkyPageID = rd.GetInt32("ObchodniPodminkyPageID");
			ReadFromFinish();
		}

		/// <summary>
		/// Names not in the switch are ignored.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "ModerniObjednavkovySystemVnejsiSablonaID": ModerniObjednavkovySystemVnejsiSablonaID = objValue.ToIntOrDefault(); break;
				case "ObchodniPodminkyPageID": ObchodniPodminkyPageID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Each reference ID is handed to NullifyZero rather than written as is, so an unset
		/// reference (0) is treated apart from a real ID. ID is added only when bSaveID is set.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["ModerniObjednavkovySystemVnejsiSablonaID"] = ModerniObjednavkovySystemVnejsiSablonaID.NullifyZero();
			dict["ObchodniPodminkyPageID"] = ObchodniPodminkyPageID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header and the writer below must keep the same order, and both follow
		/// DATA_MEMBER_NAMES.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;ModerniObjednavkovySystemVnejsiSablonaID;ObchodniPodminkyPageID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ModerniObjednavkovySystemVnejsiSablonaID"], sb);
			Utils.AddInt(rd["ObchodniPodminkyPageID"], sb);
		}

		/// <summary>
		/// Text counterpart of SetValue. A value that ToIntOrDefault cannot read gives that
		/// helper's default.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "ModerniObjednavkovySystemVnejsiSablonaID": ModerniObjednavkovySystemVnejsiSablonaID = strValue.ToIntOrDefault(); break;
				case "ObchodniPodminkyPageID": ObchodniPodminkyPageID = strValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Adding a column means extending this array, both switches, SaveToDict and the export
		/// header together.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "ModerniObjednavkovySystemVnejsiSablonaID", "ObchodniPodminkyPageID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int ModerniObjednavkovySystemVnejsiSablonaID {get; set;}
		public virtual int ObchodniPodminkyPageID {get; set;}

		/// <summary>
		/// Looks the template up by ID on each get. Assigning null stores 0.
		/// </summary>
		public virtual Sablona ModerniObjednavkovySystemVnejsiSablona
		{
			get { return DataSource.SelectByID<Sablona>(ModerniObjednavkovySystemVnejsiSablonaID); }
			set { ModerniObjednavkovySystemVnejsiSablonaID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Same pattern as the template property: one lookup per read, and 0 stored for null.
		/// </summary>
		public virtual Page ObchodniPodminkyPage
		{
			get { return DataSource.SelectByID<Page>(ObchodniPodminkyPageID); }
			set { ObchodniPodminkyPageID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Empty when neither reference is set. ID is ignored.
		/// </summary>
		protected override bool IsEmptyRaw { get { return ModerniObjednavkovySystemVnejsiSablonaID.IsEmpty() && ObchodniPodminkyPageID.IsEmpty(); } }

		public override void CopyTo(NastaveniEShopOrder a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.ModerniObjednavkovySystemVnejsiSablonaID = ModerniObjednavkovySystemVnejsiSablonaID;
			a.ObchodniPodminkyPageID = ObchodniPodminkyPageID;
		}

		public override bool Equals(NastaveniEShopOrder b) { return EqualsDataEx(b); }
		/// <summary>
		/// Compares ID and the two reference IDs only, so the referenced objects are never loaded.
		/// </summary>
		public override bool EqualsDataEx(NastaveniEShopOrder b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (ModerniObjednavkovySystemVnejsiSablonaID != b.ModerniObjednavkovySystemVnejsiSablonaID) return false;
			if (ObchodniPodminkyPageID != b.ObchodniPodminkyPageID) return false;
			return true;
		}

		public NastaveniEShopOrder(IDataManager dataSource) { DataSource = dataSource; }
	}//NastaveniEShopOrder
} //namespace ME.EShop.DataEx
