/*
 * Maps a HotelVariantaObsazeniPokoje row: two integer counts, Deti and Dospelych, plus the ID,
 * with no foreign keys of its own. The read, set, import, save and export methods all use the
 * three names in DATA_MEMBER_NAMES. Other rows point at it: Kids_HotelTypPokojeVariantaObsazeni
 * lists the HotelTypPokojeVariantaObsazeni rows whose HotelVariantaObsazeniID equals this ID.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public class HotelVariantaObsazeniPokoje : BaseDataObjectEx<HotelVariantaObsazeniPokoje>
	{
		public const string TABLE_NAME = "HotelVariantaObsazeniPokoje";
		public override string DBTableName { get { return TABLE_NAME; } }

		public const string SqlToTextBuilderHeader = "Deti;Dospelych;ID";

		public override void ReadFrom(SqlDataReader rd)
		{
			Deti = rd.GetInt32("Deti");
			Dospelych = rd.GetInt32("Dospelych");
			ID = rd.GetInt32("ID");

			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "Deti":
					Deti = objValue.ToIntOrDefault(); break;
				case "Dospelych":
					Dospelych = objValue.ToIntOrDefault(); break;
				case "ID":
					ID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Both counts are stored raw, not through NullifyZero, so 0 is written as a real value. ID
		/// is added only with bSaveID.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Deti"] = Deti;
			dict["Dospelych"] = Dospelych;
			if (bSaveID) dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["Deti"], sb);
			Utils.AddInt(rd["Dospelych"], sb);
			Utils.AddInt(rd["ID"], sb);
		}

		/// <summary>
		/// All three columns use 0 as the ToIntOrDefault default. Unknown names are ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "Deti":
					Deti = strValue.ToIntOrDefault(0); break;
				case "Dospelych":
					Dospelych = strValue.ToIntOrDefault(0); break;
				case "ID":
					ID = strValue.ToIntOrDefault(0); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = {
			"Deti", "Dospelych", "ID"
		};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int Deti { get; set; }
		public virtual int Dospelych { get; set; }

		/// <summary>
		/// An ID of 0 or below gives an empty array without a query. Otherwise every read queries
		/// DataSource again for rows whose HotelVariantaObsazeniID equals this ID.
		/// </summary>
		public virtual HotelTypPokojeVariantaObsazeni[] Kids_HotelTypPokojeVariantaObsazeni
		{
			get { return (ID <= 0) ? new HotelTypPokojeVariantaObsazeni[0] : DataSource.SelectWhereArray<HotelTypPokojeVariantaObsazeni, int>("HotelVariantaObsazeniID", ID, (a)=>a.HotelVariantaObsazeniID); }
		}

		/// <summary>
		/// Emptiness ignores ID, so a row with an ID set and both counts empty still tests empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return Deti.IsEmpty()
					&& Dospelych.IsEmpty();
			}
		}

		public override void CopyTo(HotelVariantaObsazeniPokoje a)
		{
			CopyToEx(a);

			a.Deti = Deti;
			a.Dospelych = Dospelych;
			a.ID = ID;
		}

		public override bool Equals(HotelVariantaObsazeniPokoje b) { return EqualsDataEx(b); }
		/// <summary>
		/// Null gives false. Then EqualsEx runs, and both counts and the ID must match. For
		/// example, Deti 1 and Dospelych 2 compared with Deti 2 and Dospelych 1 is unequal.
		/// </summary>
		public override bool EqualsDataEx(HotelVariantaObsazeniPokoje b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;

			if (!(Deti == b.Deti)) return false;
			if (!(Dospelych == b.Dospelych)) return false;
			if (!(ID == b.ID)) return false;

			return true;
		}

		public HotelVariantaObsazeniPokoje(IDataManager dataSource) : base(dataSource) { }
	}
}
