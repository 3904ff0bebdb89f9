/*
 * Maps a HotelTypPokojeVariantaObsazeni row, which joins a HotelTypPokoje to a
 * HotelVariantaObsazeniPokoje and carries an integer Poradi. Data comes in through ReadFrom,
 * SetValue or SetImportValue and goes out through SaveToDict or SqlToTextBuilder, always under the
 * four names in DATA_MEMBER_NAMES. HotelVariantaObsazeniPokoje.Kids_HotelTypPokojeVariantaObsazeni
 * selects these rows by HotelVariantaObsazeniID. The HotelVariantaObsazeni property here resolves
 * that same key back to its HotelVariantaObsazeniPokoje row.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public class HotelTypPokojeVariantaObsazeni : BaseDataObjectEx<HotelTypPokojeVariantaObsazeni>
	{
		public const string TABLE_NAME = "HotelTypPokojeVariantaObsazeni";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Must stay in step with SqlToTextBuilder, which writes HotelTypPokojeID,
		/// HotelVariantaObsazeniID, ID and Poradi in that order.
		/// </summary>
		public const string SqlToTextBuilderHeader = "HotelTypPokojeID;HotelVariantaObsazeniID;ID;Poradi";

		public override void ReadFrom(SqlDataReader rd)
		{
			HotelTypPokojeID = rd.GetInt32("HotelTypPokojeID");
			HotelVariantaObsazeniID = rd.GetInt32("HotelVariantaObsazeniID");
			ID = rd.GetInt32("ID");
			Poradi = rd.GetInt32("Poradi");

			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "HotelTypPokojeID":
					HotelTypPokojeID = objValue.ToIntOrDefault(); break;
				case "HotelVariantaObsazeniID":
					HotelVariantaObsazeniID = objValue.ToIntOrDefault(); break;
				case "ID":
					ID = objValue.ToIntOrDefault(); break;
				case "Poradi":
					Poradi = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Keys go through NullifyZero(true). Poradi is written raw, so 0 stays 0. ID is added only
		/// with bSaveID.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["HotelTypPokojeID"] = HotelTypPokojeID.NullifyZero(true);
			dict["HotelVariantaObsazeniID"] = HotelVariantaObsazeniID.NullifyZero(true);
			dict["Poradi"] = Poradi;
			if (bSaveID) dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["HotelTypPokojeID"], sb);
			Utils.AddInt(rd["HotelVariantaObsazeniID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["Poradi"], sb);
		}

		/// <summary>
		/// Each of the four columns is parsed with 0 as the ToIntOrDefault default. Other names are
		/// ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "HotelTypPokojeID":
					HotelTypPokojeID = strValue.ToIntOrDefault(0); break;
				case "HotelVariantaObsazeniID":
					HotelVariantaObsazeniID = strValue.ToIntOrDefault(0); break;
				case "ID":
					ID = strValue.ToIntOrDefault(0); break;
				case "Poradi":
					Poradi = strValue.ToIntOrDefault(0); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = {
			"HotelTypPokojeID", "HotelVariantaObsazeniID", "ID", "Poradi"
		};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int HotelTypPokojeID { get; set; }
		public virtual int HotelVariantaObsazeniID { get; set; }
		public virtual int Poradi { get; set; }

		/// <summary>
		/// Setting null stores key 0. The getter queries DataSource by HotelTypPokojeID each time
		/// it is read.
		/// </summary>
		public virtual HotelTypPokoje HotelTypPokoje
		{
			get { return DataSource.SelectByID<HotelTypPokoje>(HotelTypPokojeID); }
			set { HotelTypPokojeID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// The property name differs from its type name, but the key is HotelVariantaObsazeniID and
		/// the lookup goes to HotelVariantaObsazeniPokoje.
		/// </summary>
		public virtual HotelVariantaObsazeniPokoje HotelVariantaObsazeni
		{
			get { return DataSource.SelectByID<HotelVariantaObsazeniPokoje>(HotelVariantaObsazeniID); }
			set { HotelVariantaObsazeniID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// The row counts as empty when both keys and Poradi all test empty, whatever its ID.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return HotelTypPokojeID.IsEmpty()
					&& HotelVariantaObsazeniID.IsEmpty()
					&& Poradi.IsEmpty();
			}
		}

		/// <summary>
		/// CopyToEx copies base state first. The four columns follow, ID included, so the target
		/// ends up with the same key.
		/// </summary>
		public override void CopyTo(HotelTypPokojeVariantaObsazeni a)
		{
			CopyToEx(a);

			a.HotelTypPokojeID = HotelTypPokojeID;
			a.HotelVariantaObsazeniID = HotelVariantaObsazeniID;
			a.ID = ID;
			a.Poradi = Poradi;
		}

		public override bool Equals(HotelTypPokojeVariantaObsazeni b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(HotelTypPokojeVariantaObsazeni b)
		{
			if (b == null) return false;
			// Null returns false, then base state is compared. After that, every integer column
			// must match, and the first mismatch returns false.
			if (!EqualsEx(b)) return false;

			if (!(HotelTypPokojeID == b.HotelTypPokojeID)) return false;
			if (!(HotelVariantaObsazeniID == b.HotelVariantaObsazeniID)) return false;
			if (!(ID == b.ID)) return false;
			if (!(Poradi == b.Poradi)) return false;

			return true;
		}

		public HotelTypPokojeVariantaObsazeni(IDataManager dataSource) : base(dataSource) { }
	}
}
