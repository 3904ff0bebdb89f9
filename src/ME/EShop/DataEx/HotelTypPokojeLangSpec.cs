/*
 * Maps one row of the HotelTypPokojeLangSpec table to an object with two foreign keys
 * (HotelTypPokojeID, LanguageID), two text columns and its ID. Data comes in through ReadFrom from
 * a SqlDataReader, through SetValue from loose objects, or through SetImportValue from exported
 * text. It goes out through SaveToDict for writing and through SqlToTextBuilder for text export.
 * The same five column names appear in DATA_MEMBER_NAMES, the header constant and every switch, so
 * a new column has to be added to all of them. The navigation properties call the shared
 * DataSource on every read.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public class HotelTypPokojeLangSpec : BaseDataObjectEx<HotelTypPokojeLangSpec>
	{
		public const string TABLE_NAME = "HotelTypPokojeLangSpec";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Column order here must match the order of the Utils.Add* calls in SqlToTextBuilder,
		/// which write one value per column for each row.
		/// </summary>
		public const string SqlToTextBuilderHeader = "HotelTypPokojeID;ID;LanguageID;Nazev;Popis";

		public override void ReadFrom(SqlDataReader rd)
		{
			HotelTypPokojeID = rd.GetInt32("HotelTypPokojeID");
			ID = rd.GetInt32("ID");
			LanguageID = rd.GetInt32("LanguageID");
			Nazev = rd.GetString("Nazev");
			Popis = rd.GetString("Popis");

			// Called only after every column has been assigned, so new columns belong above this
			// call.
			ReadFromFinish();
		}

		/// <summary>
		/// Names not in the switch are ignored. A value for Nazev or Popis that is not a string
		/// becomes null through the as cast.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "HotelTypPokojeID":
					HotelTypPokojeID = objValue.ToIntOrDefault(); break;
				case "ID":
					ID = objValue.ToIntOrDefault(); break;
				case "LanguageID":
					LanguageID = objValue.ToIntOrDefault(); break;
				case "Nazev":
					Nazev = objValue as string; break;
				case "Popis":
					Popis = objValue as string; break;
			}
		}

		/// <summary>
		/// Foreign keys pass through NullifyZero(true), while text goes in as it is. ID is written
		/// only when bSaveID is true; otherwise the dictionary gets no ID entry at all.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["HotelTypPokojeID"] = HotelTypPokojeID.NullifyZero(true);
			dict["LanguageID"] = LanguageID.NullifyZero(true);
			dict["Nazev"] = Nazev;
			dict["Popis"] = Popis;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Static method that reads straight from the reader, so export needs no entity objects.
		/// The calls follow SqlToTextBuilderHeader order.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["HotelTypPokojeID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["LanguageID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddString(rd["Popis"], sb);
		}

		/// <summary>
		/// 0 is the default handed to ToIntOrDefault for the integer columns. Text goes through
		/// Utils.ToStringFromExport before it is assigned.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "HotelTypPokojeID":
					HotelTypPokojeID = strValue.ToIntOrDefault(0); break;
				case "ID":
					ID = strValue.ToIntOrDefault(0); break;
				case "LanguageID":
					LanguageID = strValue.ToIntOrDefault(0); break;
				case "Nazev":
					Nazev = Utils.ToStringFromExport(strValue); break;
				case "Popis":
					Popis = Utils.ToStringFromExport(strValue); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = {
			"HotelTypPokojeID", "ID", "LanguageID", "Nazev", "Popis"
		};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int HotelTypPokojeID { get; set; }
		public virtual int LanguageID { get; set; }

		public const int Nazev_MaxLength = 250;
		protected string _strNazev;
		/// <summary>
		/// The length check against Nazev_MaxLength (250) runs before the field is stored. It
		/// applies to every path that sets Nazev, including ReadFrom, SetImportValue and the target
		/// of CopyTo.
		/// </summary>
		public virtual string Nazev { get { return _strNazev; } set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); _strNazev = value; } }
		public virtual string Popis { get; set; }

		/// <summary>
		/// Setting null stores 0 as the key. The getter looks the row up again by the current key
		/// each time it is read.
		/// </summary>
		public virtual HotelTypPokoje HotelTypPokoje
		{
			get { return DataSource.SelectByID<HotelTypPokoje>(HotelTypPokojeID); }
			set { HotelTypPokojeID = value == null ? 0 : value.ID; }
		}

		public virtual Language Language
		{
			get { return DataSource.SelectByID<Language>(LanguageID); }
			set { LanguageID = value == null ? 0 : value.ID; }
		}

		public virtual HotelTypPokojeLangSpecPriloha[] Kids_HotelTypPokojeLangSpecPriloha
		{
			// A non-positive ID returns an empty array without a query. Otherwise the rows whose
			// HotelTypPokojeLangSpecID equals this ID are fetched, and the lambda supplies the key
			// used for matching.
			get { return (ID <= 0) ? new HotelTypPokojeLangSpecPriloha[0] : DataSource.SelectWhereArray<HotelTypPokojeLangSpecPriloha, int>("HotelTypPokojeLangSpecID", ID, (a)=>a.HotelTypPokojeLangSpecID); }
		}

		/// <summary>
		/// ID is left out, so a row with only an ID set still counts as empty by this test.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return HotelTypPokojeID.IsEmpty()
					&& LanguageID.IsEmpty()
					&& Nazev.IsEmpty()
					&& Popis.IsEmpty();
			}
		}

		public override void CopyTo(HotelTypPokojeLangSpec a)
		{
			// Base-level state is copied first, then the columns. Nazev goes through the target's
			// setter and its length check.
			CopyToEx(a);

			a.HotelTypPokojeID = HotelTypPokojeID;
			a.ID = ID;
			a.LanguageID = LanguageID;
			a.Nazev = Nazev;
			a.Popis = Popis;
		}

		public override bool Equals(HotelTypPokojeLangSpec b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(HotelTypPokojeLangSpec b)
		{
			if (b == null) return false;
			// EqualsEx compares base-level state before any column. Text columns use EqualsNotNull
			// rather than ==.
			if (!EqualsEx(b)) return false;

			if (!(HotelTypPokojeID == b.HotelTypPokojeID)) return false;
			if (!(ID == b.ID)) return false;
			if (!(LanguageID == b.LanguageID)) return false;
			if (!(Nazev.EqualsNotNull(b.Nazev))) return false;
			if (!(Popis.EqualsNotNull(b.Popis))) return false;

			return true;
		}

		public HotelTypPokojeLangSpec(IDataManager dataSource) : base(dataSource) { }
	}
}
