/*
 * Maps a row of the TypProduktuParametrVerze table, which ties a product type to a property at
 * position Poradi, to an object and back. ReadFrom loads it from a SqlDataReader and SaveToDict
 * writes it out for storage. SetValue and SetImportValue set members by name from objects or
 * exported strings, and SqlToTextBuilder writes a reader row in the order of its header. The
 * TypProduktu and Vlastnost properties fetch the linked records by ID through DataSource.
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
	/// A property (Vlastnost) that the versions of products of a product type are parametrised by, in order.
	/// </summary>
	public partial class TypProduktuParametrVerze : BaseDataObjectEx<TypProduktuParametrVerze>, IHasPoradi
	{
		public const string TABLE_NAME = "TypProduktuParametrVerze";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			// Every column, ID included, is read before ReadFromFinish runs.
			ID = rd.GetInt32("ID");
			Poradi = rd.GetInt32("Poradi");
			TypProduktuID = rd.GetInt32("TypProduktuID");
			VlastnostID = rd.GetInt32("VlastnostID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "Poradi": Poradi = objValue.ToIntOrDefault(); break;
				case "TypProduktuID": TypProduktuID = objValue.ToIntOrDefault(); break;
				case "VlastnostID": VlastnostID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Poradi"] = Poradi;
			// Both references go through NullifyZero, while Poradi is stored as is, even when
			// zero.
			dict["TypProduktuID"] = TypProduktuID.NullifyZero();
			dict["VlastnostID"] = VlastnostID.NullifyZero();
			// ID is written only when the caller asks for it.
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The order here must match the order of the appends in SqlToTextBuilder, or exported
		/// values fall under the wrong column.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;Poradi;TypProduktuID;VlastnostID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["Poradi"], sb);
			Utils.AddInt(rd["TypProduktuID"], sb);
			Utils.AddInt(rd["VlastnostID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "Poradi": Poradi = strValue.ToIntOrDefault(); break;
				case "TypProduktuID": TypProduktuID = strValue.ToIntOrDefault(); break;
				case "VlastnostID": VlastnostID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "Poradi", "TypProduktuID", "VlastnostID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int Poradi {get; set;}
		public virtual int TypProduktuID {get; set;}
		public virtual int VlastnostID {get; set;}

		public virtual TypProduktu TypProduktu
		{
			get { return DataSource.SelectByID<TypProduktu>(TypProduktuID); }
			// Assigning null stores 0 in TypProduktuID. Reading the property looks the record up
			// again by that ID.
			set { TypProduktuID = value == null ? 0 : value.ID; }
		}

		public virtual Vlastnost Vlastnost
		{
			get { return DataSource.SelectByID<Vlastnost>(VlastnostID); }
			// Assigning null stores 0 in VlastnostID.
			set { VlastnostID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// ID does not count, so only Poradi and the two references decide whether the record is
		/// empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return Poradi.IsEmpty() && TypProduktuID.IsEmpty() && VlastnostID.IsEmpty(); } }

		public override void CopyTo(TypProduktuParametrVerze a)
		{
			// The base state is copied before the fields, and the copy keeps this record's ID.
			base.CopyToEx(a);
			a.ID = ID;
			a.Poradi = Poradi;
			a.TypProduktuID = TypProduktuID;
			a.VlastnostID = VlastnostID;
		}

		public override bool Equals(TypProduktuParametrVerze b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(TypProduktuParametrVerze b)
		{
			if (b == null) return false;
			// The base comparison runs first, then ID and the three stored values must all match.
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (Poradi != b.Poradi) return false;
			if (TypProduktuID != b.TypProduktuID) return false;
			if (VlastnostID != b.VlastnostID) return false;
			return true;
		}

		public TypProduktuParametrVerze(IDataManager dataSource) { DataSource = dataSource; }
	}//TypProduktuParametrVerze
} //namespace ME.EShop.DataEx
