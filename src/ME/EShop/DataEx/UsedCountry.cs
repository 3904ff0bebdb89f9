/*
 * Keeps rows in the UsedCountries table that pair a Country with a Poradi value, and decides which
 * countries the web side offers. UsedCountriesForWeb returns the configured countries only when
 * MaModulDopravaDoZahranici is on and rows exist; otherwise it returns CZ alone.
 * NeedCountrySelector and UsedCountriesForWeb_ExceptCZ both build on that list. CheckMe seeds a
 * single CZ row when the table is empty.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ME.DataGridEx;
using ME.EShop.Common;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Text;


namespace ME.EShop.DataEx
{
	public class UsedCountry : BaseDataObjectEx<UsedCountry>
	{
		public const string TABLE_NAME = "UsedCountries";

		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			CountryID = rd.GetInt32("CountryID");
			ID = rd.GetInt32("ID");
			Poradi = rd.GetInt32("Poradi");

			ReadFromFinish();
		}



		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "CountryID": CountryID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "Poradi": Poradi = objValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"CountryID", "ID", "Poradi" };

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// CountryID is passed through NullifyZero before it is stored, while Poradi is stored
			// as is; the Country setter turns a null country into 0.
			dict["CountryID"] = CountryID.NullifyZero();
			dict["Poradi"] = Poradi;

			if (bSaveID) dict["ID"] = ID;
		}



		public const string SqlToTextBuilderHeader = "CountryID;ID;Poradi";

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["CountryID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["Poradi"], sb);
		}


		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "CountryID": CountryID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "Poradi": Poradi = strValue.ToIntOrDefault(); break;
			}
		}



		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }



		public virtual int CountryID { get; set; }

		public virtual int Poradi { get; set; }

		/// <summary>
		/// Each get runs a new SelectByID for CountryID; setting null stores 0.
		/// </summary>
		public virtual Country Country
		{
			get { return DataSource.SelectByID<Country>(CountryID); }
			set { CountryID = value == null ? 0 : value.ID; }
		}



		protected override bool IsEmptyRaw
		{
			get
			{
				// The row counts as empty only when both CountryID and Poradi are empty; ID is
				// ignored.
				return CountryID.IsEmpty() && Poradi.IsEmpty();
			}
		}



		public override void CopyTo(UsedCountry a)
		{
			CopyToEx(a);
			a.CountryID = CountryID;
			a.ID = ID;
			a.Poradi = Poradi;
		}



		public override bool Equals(UsedCountry b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(UsedCountry b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (CountryID != b.CountryID) return false;
			if (ID != b.ID) return false;
			if (Poradi != b.Poradi) return false;

			return true;
		}
		#region Legacy

		/// <summary>
		/// Getting the value returns null when Country does not resolve. Setting null clears the
		/// country. A name that FindByCeskyNazev cannot find throws ArgumentException and leaves
		/// CountryID unchanged.
		/// </summary>
		public string CeskyNazev
		{
			get
            {
                return Country?.CeskyNazev;
			}
			set
            {
                if (value == null)
                {
                    Country = null;
                    return;
                }

                Country currency = Country.FindByCeskyNazev(value, DataSource);
                if (currency == null) throw new ArgumentException("Neznámý název země: " + value);
                Country = currency;
            }
		}


		#region Zameni

		/// <summary>
		/// Seeds only an empty table, with CZ at Poradi 1; once any row exists, nothing is changed.
		/// </summary>
		public static void CheckMe(IDataManager dataSource)
		{
			UsedCountry[] list = dataSource.SelectAll<UsedCountry>().ToArray();
			if (list.Length == 0)
			{
				Country cz = Country.FindByCode("CZ", dataSource);

				UsedCountry used = new UsedCountry(dataSource) { CountryID = cz.ID, Poradi = 1};
				used.Insert();
			}
		}

		/// <summary>
		/// No countries gives false, a single country gives true only when it is not CZ, and two or
		/// more give true. With the module off, the list is just [CZ], so the result is false.
		/// </summary>
		public static bool NeedCountrySelector(IDataManager dataSource)
		{
			Country[] countries = UsedCountriesForWeb(dataSource);
			switch (countries.Length)
			{
				case 0:
					return false;
				case 1:
					return !countries[0].IsCZ;
				default:
					return true;
			}
		}

		public static Country[] UsedCountriesForWeb_ExceptCZ(IDataManager dataSource)
        {
            return UsedCountriesForWeb(dataSource).Where(a => !a.IsCZ).ToArray();
        }

		/// <summary>
		/// Returns rows in SelectAll order, with no sort by Poradi. The CZ fallback covers both the
		/// module being off and an empty table.
		/// </summary>
		public static Country[] UsedCountriesForWeb(IDataManager dataSource)
		{
			if (dataSource.Modules.MaModulDopravaDoZahranici)
			{
                UsedCountry[] lst = dataSource.SelectAll<UsedCountry>().ToArray();

				if (lst.Length != 0)
					return lst.Select(a => a.Country).ToArray();
			}

			return new[] { ME.EShop.DataEx.Country.CZ(dataSource) };
		}

		#endregion

		#region Grid

		/// <summary>
		/// A new formatter is built on each access, with a single "Nazev" text column 150 wide.
		/// </summary>
		public static GridFormatter GridFormat
		{
			get
			{
				GridFormatter formatter = new GridFormatter();
				formatter.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);

				return formatter;
			}
		}

		#endregion



        public UsedCountry(IDataManager dataSource) : base(dataSource) { }

        #endregion
    }
}
