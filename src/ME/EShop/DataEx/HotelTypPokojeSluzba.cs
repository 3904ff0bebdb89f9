/*
 * Maps a HotelTypPokojeSluzba row, a link that holds one HotelSluzba key and one HotelTypPokoje
 * key plus its own ID. ReadFrom, SetValue, SetImportValue, SaveToDict and SqlToTextBuilder each
 * handle HotelSluzbaID, HotelTypPokojeID and ID, matching DATA_MEMBER_NAMES and the export header.
 * The two navigation properties turn the keys into objects through DataSource on every read.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public class HotelTypPokojeSluzba : BaseDataObjectEx<HotelTypPokojeSluzba>
	{
		public const string TABLE_NAME = "HotelTypPokojeSluzba";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Same order as the three calls in SqlToTextBuilder.
		/// </summary>
		public const string SqlToTextBuilderHeader = "HotelSluzbaID;HotelTypPokojeID;ID";

		public override void ReadFrom(SqlDataReader rd)
		{
			HotelSluzbaID = rd.GetInt32("HotelSluzbaID");
			HotelTypPokojeID = rd.GetInt32("HotelTypPokojeID");
			ID = rd.GetInt32("ID");

			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "HotelSluzbaID":
					HotelSluzbaID = objValue.ToIntOrDefault(); break;
				case "HotelTypPokojeID":
					HotelTypPokojeID = objValue.ToIntOrDefault(); break;
				case "ID":
					ID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// The saved row holds only the two keys, plus the ID when bSaveID is set. Both keys go
		/// through NullifyZero(true).
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["HotelSluzbaID"] = HotelSluzbaID.NullifyZero(true);
			dict["HotelTypPokojeID"] = HotelTypPokojeID.NullifyZero(true);
			if (bSaveID) dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["HotelSluzbaID"], sb);
			Utils.AddInt(rd["HotelTypPokojeID"], sb);
			Utils.AddInt(rd["ID"], sb);
		}

		/// <summary>
		/// 0 is the default given to ToIntOrDefault for all three columns. Unknown names are
		/// ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "HotelSluzbaID":
					HotelSluzbaID = strValue.ToIntOrDefault(0); break;
				case "HotelTypPokojeID":
					HotelTypPokojeID = strValue.ToIntOrDefault(0); break;
				case "ID":
					ID = strValue.ToIntOrDefault(0); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = {
			"HotelSluzbaID", "HotelTypPokojeID", "ID"
		};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int HotelSluzbaID { get; set; }
		public virtual int HotelTypPokojeID { get; set; }

		/// <summary>
		/// A null object stores key 0. The getter passes the stored key to SelectByID unchanged, so
		/// a key of 0 reaches the data source as it is.
		/// </summary>
		public virtual HotelSluzba HotelSluzba
		{
			get { return DataSource.SelectByID<HotelSluzba>(HotelSluzbaID); }
			set { HotelSluzbaID = value == null ? 0 : value.ID; }
		}

		public virtual HotelTypPokoje HotelTypPokoje
		{
			get { return DataSource.SelectByID<HotelTypPokoje>(HotelTypPokojeID); }
			set { HotelTypPokojeID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// The link counts as empty when both keys test empty; the ID alone does not make it
		/// non-empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return HotelSluzbaID.IsEmpty()
					&& HotelTypPokojeID.IsEmpty();
			}
		}

		public override void CopyTo(HotelTypPokojeSluzba a)
		{
			CopyToEx(a);

			a.HotelSluzbaID = HotelSluzbaID;
			a.HotelTypPokojeID = HotelTypPokojeID;
			a.ID = ID;
		}

		/// <summary>
		/// Equality compares data: base state through EqualsEx, then both keys and the ID.
		/// </summary>
		public override bool Equals(HotelTypPokojeSluzba b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(HotelTypPokojeSluzba b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;

			if (!(HotelSluzbaID == b.HotelSluzbaID)) return false;
			if (!(HotelTypPokojeID == b.HotelTypPokojeID)) return false;
			if (!(ID == b.ID)) return false;

			return true;
		}

		public HotelTypPokojeSluzba(IDataManager dataSource) : base(dataSource) { }
	}
}
