/*
 * Keeps rows in the UsedCurrencies table that pair a Currency with a Poradi value and a
 * NevytvaretFyzickyJenPrepocitavatKurzem flag, with the same reader, dictionary, import and
 * text-export paths as other data objects. GetAll returns the stored rows, or, when there are
 * none, one unsaved in-memory row for the status default currency. GetDefault and GetAllCurrencies
 * build on GetAll. CreateForAndSave and CheckMe add rows through UpdateSmart, and FindFor and
 * IsAllowed look a currency up by ID.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using FentaNex.Collections.Generic;
using ME.DataGridEx;
using ME.EShop.Common;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Windows.Forms.DataGrid;


namespace ME.EShop.DataEx
{
	/// <summary>
	/// Poradi satisfies IHasPoradi.
	/// </summary>
	public class UsedCurrency : BaseDataObjectEx<UsedCurrency>, IHasPoradi
	{
		public const string TABLE_NAME = "UsedCurrencies";

		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			CurrencyID = rd.GetInt32("CurrencyID");
			ID = rd.GetInt32("ID");
			NevytvaretFyzickyJenPrepocitavatKurzem = rd.GetBool("NevytvaretFyzickyJenPrepocitavatKurzem");
			Poradi = rd.GetInt32("Poradi");

			ReadFromFinish();
		}



		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "CurrencyID": CurrencyID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "NevytvaretFyzickyJenPrepocitavatKurzem": NevytvaretFyzickyJenPrepocitavatKurzem = objValue.ToBoolOrDefault(); break;
				case "Poradi": Poradi = objValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"CurrencyID", "ID", "NevytvaretFyzickyJenPrepocitavatKurzem", "Poradi" };

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// CurrencyID is passed through NullifyZero, while the flag and Poradi are stored
			// unchanged.
			dict["CurrencyID"] = CurrencyID.NullifyZero();
			dict["NevytvaretFyzickyJenPrepocitavatKurzem"] = NevytvaretFyzickyJenPrepocitavatKurzem;
			dict["Poradi"] = Poradi;

			if (bSaveID) dict["ID"] = ID;
		}



		public const string SqlToTextBuilderHeader = "CurrencyID;ID;NevytvaretFyzickyJenPrepocitavatKurzem;Poradi";

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["CurrencyID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddBool(rd["NevytvaretFyzickyJenPrepocitavatKurzem"], sb);
			Utils.AddInt(rd["Poradi"], sb);
		}


		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "CurrencyID": CurrencyID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "NevytvaretFyzickyJenPrepocitavatKurzem": NevytvaretFyzickyJenPrepocitavatKurzem = strValue.ToBoolOrDefault(); break;
				case "Poradi": Poradi = strValue.ToIntOrDefault(); break;
			}
		}



		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }



		public virtual int CurrencyID { get; set; }

		public virtual bool NevytvaretFyzickyJenPrepocitavatKurzem { get; set; }

		public virtual int Poradi { get; set; }

		/// <summary>
		/// Each get runs a new SelectByID; setting null stores 0.
		/// </summary>
		public virtual Currency Currency
		{
			get { return DataSource.SelectByID<Currency>(CurrencyID); }
			set { CurrencyID = value == null ? 0 : value.ID; }
		}



		protected override bool IsEmptyRaw
		{
			get
			{
				// All three fields must be empty; ID is ignored.
				return CurrencyID.IsEmpty() && NevytvaretFyzickyJenPrepocitavatKurzem.IsEmpty() && Poradi.IsEmpty();
			}
		}



		public override void CopyTo(UsedCurrency a)
		{
			CopyToEx(a);
			a.CurrencyID = CurrencyID;
			a.ID = ID;
			a.NevytvaretFyzickyJenPrepocitavatKurzem = NevytvaretFyzickyJenPrepocitavatKurzem;
			a.Poradi = Poradi;
		}



		public override bool Equals(UsedCurrency b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(UsedCurrency b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (CurrencyID != b.CurrencyID) return false;
			if (ID != b.ID) return false;
			if (NevytvaretFyzickyJenPrepocitavatKurzem != b.NevytvaretFyzickyJenPrepocitavatKurzem) return false;
			if (Poradi != b.Poradi) return false;

			return true;
		}
		#region Legacy

		#region Grid

		/// <summary>
		/// Each column reads through the Currency property, so every cell runs its own SelectByID.
		/// </summary>
		public static void SetGridX(Bridge<UsedCurrency> bridge, IDataManager dataSource)
		{
            Mnozina<string> mnTypyNazvy = new Mnozina<string>(dataSource.SelectAll<TypSablony>().Select(obj => obj.Nazev));
            bridge.AddStringColumn("Název", a => a.Currency.Nazev, null, 150);
            bridge.AddStringColumn("Kód", a => a.Currency.Code, null, 70);
            bridge.AddStringColumn("Symbol", a => a.Currency.Symbol, null, 50);
        }

        #endregion

        #region Zameni

        /// <summary>
        /// True when FindFor finds any row whose CurrencyID equals currency.ID.
        /// </summary>
        public static bool IsAllowed(Currency currency, IDataManager dataSource)
        {
            UsedCurrency order = FindFor(currency, dataSource);
            return (order != null);
        }

        /// <summary>
        /// Uses the same count rule as NeedCountrySelector, but reads UsedCountry rows directly
        /// without the CZ fallback: an empty table gives false, and a single CZ row also gives
        /// false.
        /// </summary>
        public static bool UseSelection(IDataManager dataSource)
		{
			if (dataSource.Status.Modules.MaModulDopravaDoZahranici)
			{
                UsedCountry[] lst = dataSource.SelectAll<UsedCountry>().ToArray();

				if (lst.Length == 0) return false;
				if (lst.Length > 1) return true;

				return !lst[0].Country.IsCZ;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the first matching row, or null when there is none.
		/// </summary>
		public static UsedCurrency FindFor(Currency currency, IDataManager dataSource)
		{
            return dataSource.SelectWhere<UsedCurrency, int>("CurrencyID", currency.ID, a => a.CurrencyID).FirstOrDefault();
		}

		/// <summary>
		/// An existing row is returned unchanged. A new row gets Poradi equal to the current row
		/// count plus one, so with 3 rows it gets 4, and it is saved through UpdateSmart.
		/// </summary>
		public static UsedCurrency CreateForAndSave(Currency curr)
		{
			IDataManager dataSource = curr.DataSource;
			UsedCurrency used = UsedCurrency.FindFor(curr, dataSource);
			if (used == null)
			{
                used = new UsedCurrency(dataSource) { Currency = curr, Poradi = dataSource.SelectAll<UsedCurrency>().Count() + 1 };
				used.UpdateSmart();
			}

			return used;
		}

		/// <summary>
		/// Because it goes through GetAll, an empty table yields the unsaved fallback row. When
		/// rows exist but none uses the default currency, the result is null.
		/// </summary>
		public static UsedCurrency GetDefault(IDataManager dataSource)
		{
			Currency currDef = dataSource.Status.DefaultCurrency;
			return GetAll(dataSource).FirstOrDefault(a => a.CurrencyID == currDef.ID);
		}

		/// <summary>
		/// The fallback row is never inserted; it only lets callers see the default currency when
		/// nothing is configured.
		/// </summary>
		public static UsedCurrency[] GetAll(IDataManager dataSource)
        {
            UsedCurrency[] ret = dataSource.SelectAll<UsedCurrency>().ToArray();
            if (ret.Length != 0) return ret;

            ret = new UsedCurrency[1];
            ret[0] = new UsedCurrency(dataSource) { Currency = dataSource.Status.DefaultCurrency, Poradi = 1 };
            return ret;
        }

        public static Currency[] GetAllCurrencies(IDataManager dataSource)
		{
            return GetAll(dataSource).Select(a => a.Currency).ToArray();
		}

        /// <summary>
        /// Seeds CZK at Poradi 1 only when the table is empty, saving it through UpdateSmart rather
        /// than Insert.
        /// </summary>
        public static void CheckMe(IDataManager dataSource)
		{
			UsedCurrency[] list = dataSource.SelectAll<UsedCurrency>().ToArray();
			if (list.Length == 0)
			{
				UsedCurrency used = new UsedCurrency(dataSource) {CurrencyID = Currency.FindByCode("CZK", dataSource).ID, Poradi = 1 };
				used.UpdateSmart();
			}
        }

        #endregion

        public UsedCurrency(IDataManager dataSource) : base(dataSource) { }

        #endregion
    }
}
