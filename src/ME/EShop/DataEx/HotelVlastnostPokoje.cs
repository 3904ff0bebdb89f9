/*
 * Maps a HotelVlastnostPokoje row with a Nazev and a Poradi, and adds per-language text on top of
 * it. NazevLang reads and writes the name for DataSource.Status.CurrentLanguage. GetLangSpec looks
 * through Kids_HotelVlastnostPokojeLangSpec for that language's row, and when none is found the
 * code falls back to the base Nazev. GetAllByPoradi loads every row and sorts by Poradi, and
 * Delete removes the language rows before the row itself. The remaining methods follow the shared
 * column contract of ID, Nazev and Poradi.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using FentaNex.Collections.Generic;
using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public class HotelVlastnostPokoje : BaseDataObjectEx<HotelVlastnostPokoje>
	{
		public const string TABLE_NAME = "HotelVlastnostPokoje";
		public override string DBTableName { get { return TABLE_NAME; } }

		public const string SqlToTextBuilderHeader = "ID;Nazev;Poradi";

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			Poradi = rd.GetInt32("Poradi");

			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "ID":
					ID = objValue.ToIntOrDefault(); break;
				case "Nazev":
					Nazev = objValue as string; break;
				case "Poradi":
					Poradi = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Nazev and Poradi are stored as they are. ID is added only with bSaveID.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Nazev"] = Nazev;
			dict["Poradi"] = Poradi;
			if (bSaveID) dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddInt(rd["Poradi"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "ID":
					ID = strValue.ToIntOrDefault(0); break;
				case "Nazev":
					Nazev = Utils.ToStringFromExport(strValue); break;
				case "Poradi":
					Poradi = strValue.ToIntOrDefault(0); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = {
			"ID", "Nazev", "Poradi"
		};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public const int Nazev_MaxLength = 250;
		protected string _strNazev;
		/// <summary>
		/// CheckLength against 250 runs before the store, on every assignment, including ReadFrom,
		/// import and NazevLang's fallback path.
		/// </summary>
		public virtual string Nazev { get { return _strNazev; } set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); _strNazev = value; } }
		public virtual int Poradi { get; set; }

		/// <summary>
		/// A non-positive ID returns an empty array with no query. Otherwise rows with a matching
		/// HotelVlastnostPokojeID are fetched on every read.
		/// </summary>
		public virtual HotelPokojVlastnost[] Kids_HotelPokojVlastnost
		{
			get { return (ID <= 0) ? new HotelPokojVlastnost[0] : DataSource.SelectWhereArray<HotelPokojVlastnost, int>("HotelVlastnostPokojeID", ID, (a)=>a.HotelVlastnostPokojeID); }
		}

		public virtual HotelVlastnostPokojeLangSpec[] Kids_HotelVlastnostPokojeLangSpec
		{
			get { return (ID <= 0) ? new HotelVlastnostPokojeLangSpec[0] : DataSource.SelectWhereArray<HotelVlastnostPokojeLangSpec, int>("HotelVlastnostPokojeID", ID, (a)=>a.HotelVlastnostPokojeID); }
		}

		protected override bool IsEmptyRaw
		{
			get
			{
				return Nazev.IsEmpty()
					&& Poradi.IsEmpty();
			}
		}

		public override void CopyTo(HotelVlastnostPokoje a)
		{
			CopyToEx(a);

			a.ID = ID;
			a.Nazev = Nazev;
			a.Poradi = Poradi;
		}

		public override bool Equals(HotelVlastnostPokoje b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(HotelVlastnostPokoje b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;

			if (!(ID == b.ID)) return false;
			if (!(Nazev.EqualsNotNull(b.Nazev))) return false;
			if (!(Poradi == b.Poradi)) return false;

			return true;
		}

		public string NazevLang
		{
			get
			{
				// A language row wins only when its Nazev is not empty. For the default language
				// GetLangSpec returns null, so the base Nazev is used. Example: if the current
				// language has a row whose Nazev is empty, the base Nazev comes back.
				HotelVlastnostPokojeLangSpec a = GetLangSpec(DataSource.Status.CurrentLanguage);
				if (a != null && ME.Ut.Text.IsNotEmpty(a.Nazev)) return a.Nazev;
				return Nazev;
			}
			set
			{
				// With a language row, the value goes there and UpdateSmart is called on that row.
				// Without one (default language, or no row for it), only the base Nazev property
				// is set, and nothing here writes it out.
				HotelVlastnostPokojeLangSpec a = GetLangSpec(DataSource.Status.CurrentLanguage);
				if (a != null)
				{
					a.Nazev = value;
					a.UpdateSmart();
				}
				else Nazev = value;
			}
		}

		public static HotelVlastnostPokoje[] GetAllByPoradi(IDataManager dataSource)
		{
			// SelectAll loads the whole table, and the sort by Poradi, ascending, happens in
			// memory.
			return dataSource.SelectAll<HotelVlastnostPokoje>().GetSortAsc((a) => a.Poradi).ToArray();
		}

		public HotelVlastnostPokoje(IDataManager dataSource) : base(dataSource) { }

		public HotelVlastnostPokojeLangSpec GetLangSpec(Language lang)
		{
			// The default language always gets null, so its text stays in the base Nazev. A null
			// lang throws, because IsDefaultLanguage is read first.
			if (lang.IsDefaultLanguage) return null;
			// Linear scan over a fresh query. If there is more than one row for a language, the
			// first one found is returned.
			foreach (HotelVlastnostPokojeLangSpec d in Kids_HotelVlastnostPokojeLangSpec)
				if (d.LanguageID == lang.ID) return d;
			return null;
		}

		public override void Delete()
		{
			// Each language row is removed through DeleteSmart before the base delete runs, so the
			// parent goes last.
			foreach (HotelVlastnostPokojeLangSpec c in Kids_HotelVlastnostPokojeLangSpec) c.DeleteSmart();
			base.Delete();
		}
	}
}
