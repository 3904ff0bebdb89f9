/*
 * Maps a HotelTypPokojeLangSpecPriloha row, which ties one HotelTypPokojeLangSpec row to one
 * Priloha row by their keys and carries an integer Poradi. The read, set, import, save and export
 * methods all use the same four column names, which are also listed in DATA_MEMBER_NAMES and
 * SqlToTextBuilderHeader. HotelTypPokojeLangSpec.Kids_HotelTypPokojeLangSpecPriloha finds these
 * rows through HotelTypPokojeLangSpecID. The two navigation properties here resolve the keys back
 * through DataSource.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public class HotelTypPokojeLangSpecPriloha : BaseDataObjectEx<HotelTypPokojeLangSpecPriloha>
	{
		public const string TABLE_NAME = "HotelTypPokojeLangSpecPriloha";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Order matches the four Utils.AddInt calls in SqlToTextBuilder; change both together.
		/// </summary>
		public const string SqlToTextBuilderHeader = "HotelTypPokojeLangSpecID;ID;Poradi;PrilohaID";

		public override void ReadFrom(SqlDataReader rd)
		{
			HotelTypPokojeLangSpecID = rd.GetInt32("HotelTypPokojeLangSpecID");
			ID = rd.GetInt32("ID");
			Poradi = rd.GetInt32("Poradi");
			PrilohaID = rd.GetInt32("PrilohaID");

			ReadFromFinish();
		}

		/// <summary>
		/// Names outside the four columns are ignored.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "HotelTypPokojeLangSpecID":
					HotelTypPokojeLangSpecID = objValue.ToIntOrDefault(); break;
				case "ID":
					ID = objValue.ToIntOrDefault(); break;
				case "Poradi":
					Poradi = objValue.ToIntOrDefault(); break;
				case "PrilohaID":
					PrilohaID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Both keys go through NullifyZero(true), but Poradi is stored as it is, so a Poradi of 0
		/// is written as 0. ID is added only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["HotelTypPokojeLangSpecID"] = HotelTypPokojeLangSpecID.NullifyZero(true);
			dict["Poradi"] = Poradi;
			dict["PrilohaID"] = PrilohaID.NullifyZero(true);
			if (bSaveID) dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["HotelTypPokojeLangSpecID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["Poradi"], sb);
			Utils.AddInt(rd["PrilohaID"], sb);
		}

		/// <summary>
		/// Every column here is an integer, and 0 is the default handed to ToIntOrDefault for each
		/// one. Names not listed are ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "HotelTypPokojeLangSpecID":
					HotelTypPokojeLangSpecID = strValue.ToIntOrDefault(0); break;
				case "ID":
					ID = strValue.ToIntOrDefault(0); break;
				case "Poradi":
					Poradi = strValue.ToIntOrDefault(0); break;
				case "PrilohaID":
					PrilohaID = strValue.ToIntOrDefault(0); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = {
			"HotelTypPokojeLangSpecID", "ID", "Poradi", "PrilohaID"
		};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int HotelTypPokojeLangSpecID { get; set; }
		public virtual int Poradi { get; set; }
		public virtual int PrilohaID { get; set; }

		/// <summary>
		/// Assigning an object changes only HotelTypPokojeLangSpecID, and null stores 0. Nothing is
		/// written until the row itself is saved.
		/// </summary>
		public virtual HotelTypPokojeLangSpec HotelTypPokojeLangSpec
		{
			get { return DataSource.SelectByID<HotelTypPokojeLangSpec>(HotelTypPokojeLangSpecID); }
			set { HotelTypPokojeLangSpecID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Same pattern for Priloha: the setter stores value.ID or 0, and the getter queries by
		/// PrilohaID on every read.
		/// </summary>
		public virtual Priloha Priloha
		{
			get { return DataSource.SelectByID<Priloha>(PrilohaID); }
			set { PrilohaID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Poradi counts towards emptiness alongside both keys; ID does not.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return HotelTypPokojeLangSpecID.IsEmpty()
					&& Poradi.IsEmpty()
					&& PrilohaID.IsEmpty();
			}
		}

		public override void CopyTo(HotelTypPokojeLangSpecPriloha a)
		{
			CopyToEx(a);

			a.HotelTypPokojeLangSpecID = HotelTypPokojeLangSpecID;
			a.ID = ID;
			a.Poradi = Poradi;
			a.PrilohaID = PrilohaID;
		}

		public override bool Equals(HotelTypPokojeLangSpecPriloha b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(HotelTypPokojeLangSpecPriloha b)
		{
			if (b == null) return false;
			// Base-level comparison runs first. After that, all four integers must match exactly,
			// ID included.
			if (!EqualsEx(b)) return false;

			if (!(HotelTypPokojeLangSpecID == b.HotelTypPokojeLangSpecID)) return false;
			if (!(ID == b.ID)) return false;
			if (!(Poradi == b.Poradi)) return false;
			if (!(PrilohaID == b.PrilohaID)) return false;

			return true;
		}

		public HotelTypPokojeLangSpecPriloha(IDataManager dataSource) : base(dataSource) { }
	}
}
