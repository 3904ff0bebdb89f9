/*
 * Maps one row of the VlastnostHodnotaUsed table, which links a product type, a property and an
 * enumerated value through three integer keys. ReadFrom fills it from a data reader, SetValue and
 * SetImportValue set one member by name, and SaveToDict writes it back for saving.
 * SqlToTextBuilder writes an export line straight from a reader row without building an object.
 * The navigation properties turn each stored key into an object through DataSource.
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
	/// Records that a product type uses a value (HodnotaVyctova) of a property.
	/// </summary>
	public partial class VlastnostHodnotaUsed : BaseDataObjectEx<VlastnostHodnotaUsed>
	{
		public const string TABLE_NAME = "VlastnostHodnotaUsed";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			HodnotaVyctovaID = rd.GetInt32("HodnotaVyctovaID");
			ID = rd.GetInt32("ID");
			TypProduktuID = rd.GetInt32("TypProduktuID");
			VlastnostID = rd.GetInt32("VlastnostID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				// Unknown names fall through the switch and are ignored, so a misspelled member
				// name changes nothing.
				case "HodnotaVyctovaID": HodnotaVyctovaID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "TypProduktuID": TypProduktuID = objValue.ToIntOrDefault(); break;
				case "VlastnostID": VlastnostID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// A zero key is saved as null rather than as a reference to ID 0.
			dict["HodnotaVyctovaID"] = HodnotaVyctovaID.NullifyZero();
			dict["TypProduktuID"] = TypProduktuID.NullifyZero();
			dict["VlastnostID"] = VlastnostID.NullifyZero();
			// ID is written only when asked, so an insert can leave the key to the database.
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Column order matches the write order below and the alphabetical DATA_MEMBER_NAMES;
		/// changing one means changing all three.
		/// </summary>
		public const string SqlToTextBuilderHeader = "HodnotaVyctovaID;ID;TypProduktuID;VlastnostID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["HodnotaVyctovaID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["TypProduktuID"], sb);
			Utils.AddInt(rd["VlastnostID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				// Text that does not parse as an integer leaves the key at its default instead of
				// throwing.
				case "HodnotaVyctovaID": HodnotaVyctovaID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "TypProduktuID": TypProduktuID = strValue.ToIntOrDefault(); break;
				case "VlastnostID": VlastnostID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"HodnotaVyctovaID", "ID", "TypProduktuID", "VlastnostID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int HodnotaVyctovaID {get; set;}
		public virtual int TypProduktuID {get; set;}
		public virtual int VlastnostID {get; set;}

		/// <summary>
		/// Every read queries DataSource by ID, so keep the result instead of reading it in a loop;
		/// setting null stores 0.
		/// </summary>
		public virtual TypProduktu TypProduktu
		{
			get { return DataSource.SelectByID<TypProduktu>(TypProduktuID); }
			set { TypProduktuID = value == null ? 0 : value.ID; }
		}

		public virtual Vlastnost Vlastnost
		{
			get { return DataSource.SelectByID<Vlastnost>(VlastnostID); }
			set { VlastnostID = value == null ? 0 : value.ID; }
		}

		public virtual HodnotaVyctova HodnotaVyctova
		{
			get { return DataSource.SelectByID<HodnotaVyctova>(HodnotaVyctovaID); }
			set { HodnotaVyctovaID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// ID is left out, so a row with only an ID still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return HodnotaVyctovaID.IsEmpty() && TypProduktuID.IsEmpty() && VlastnostID.IsEmpty(); } }

		public override void CopyTo(VlastnostHodnotaUsed a)
		{
			// ID is copied too, so the copy has the same identity.
			base.CopyToEx(a);
			a.HodnotaVyctovaID = HodnotaVyctovaID;
			a.ID = ID;
			a.TypProduktuID = TypProduktuID;
			a.VlastnostID = VlastnostID;
		}

		public override bool Equals(VlastnostHodnotaUsed b) { return EqualsDataEx(b); }
		/// <summary>
		/// ID is compared, so rows with equal keys but different IDs are not equal.
		/// </summary>
		public override bool EqualsDataEx(VlastnostHodnotaUsed b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (HodnotaVyctovaID != b.HodnotaVyctovaID) return false;
			if (ID != b.ID) return false;
			if (TypProduktuID != b.TypProduktuID) return false;
			if (VlastnostID != b.VlastnostID) return false;
			return true;
		}

		public VlastnostHodnotaUsed(IDataManager dataSource) { DataSource = dataSource; }
	}//VlastnostHodnotaUsed
} //namespace ME.EShop.DataEx
