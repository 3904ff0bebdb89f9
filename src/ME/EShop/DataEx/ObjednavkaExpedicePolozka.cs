/*
 * Represents one row of the ObjednavkaExpedicePolozka table, which links an ObjednavkaExpedice to
 * a PolozkaObjednavky with a decimal quantity Pocet. Values come in through ReadFrom for database
 * rows, SetValue for objects, or SetImportValue for text. They go out through SaveToDict and
 * SqlToTextBuilder. The price and VAT properties at the end are derived on each read from the
 * linked order item and the matching CiselnikDPH entry, and none of them is stored.
 */
using System.Collections.Generic;
using FentaNex.Text;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Data.RemoteSql;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using System.Web;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Objekt s daty pro db tabulku ObjednavkaExpedicePolozka
	/// </summary>
	public class ObjednavkaExpedicePolozka : BaseDataObjectEx<ObjednavkaExpedicePolozka>
	{
		public const string TABLE_NAME = "ObjednavkaExpedicePolozka";

		/// <summary>
		/// Lists the columns in the same order that SqlToTextBuilder writes them, so the two must
		/// be changed together.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ExpediceID;ID;Pocet;PolozkaObjednavkyID";

		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Every column is assigned before ReadFromFinish, so that final call sees a fully loaded
		/// object.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ExpediceID = rd.GetInt32("ExpediceID");
			ID = rd.GetInt32("ID");
			Pocet = rd.GetDecimal("Pocet");
			PolozkaObjednavkyID = rd.GetInt32("PolozkaObjednavkyID");

			ReadFromFinish();
		}

		/// <summary>
		/// Names that match no case are ignored. A Pocet value that cannot be converted becomes 0
		/// and is parsed with the enUS culture.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "ExpediceID": ExpediceID = objValue.ToIntOrDefault(); break; 
				case "ID": ID = objValue.ToIntOrDefault(); break; 
				case "Pocet": Pocet = objValue.ToDecimalOrDefault(Culture.enUS, 0m); break; 
				case "PolozkaObjednavkyID": PolozkaObjednavkyID = objValue.ToIntOrDefault(); break; 
			}
		}

		/// <summary>
		/// ID is written only when bSaveID is set. The two key columns pass through NullifyZero,
		/// which matches the reference setters that store 0 for null. Pocet is stored as is.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["ExpediceID"] = ExpediceID.NullifyZero();
			dict["Pocet"] = Pocet;
			dict["PolozkaObjednavkyID"] = PolozkaObjednavkyID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ExpediceID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddDecimal(rd["Pocet"], sb);
			Utils.AddInt(rd["PolozkaObjednavkyID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "ExpediceID": ExpediceID = strValue.ToIntOrDefault(); break; 
				case "ID": ID = strValue.ToIntOrDefault(); break; 
				// Import text is parsed with the csCZ culture, unlike SetValue, which uses enUS,
				// so the same Pocet text can convert differently on the two paths.
				case "Pocet": Pocet = strValue.ToDecimalOrDefault(Culture.csCZ, 0m); break; 
				case "PolozkaObjednavkyID": PolozkaObjednavkyID = strValue.ToIntOrDefault(); break; 
			}
		}

		public static string[] DATA_MEMBER_NAMES = { "ExpediceID", "ID", "Pocet", "PolozkaObjednavkyID" };
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int ExpediceID { get; set; }

		public virtual decimal Pocet { get; set; }

		public virtual int PolozkaObjednavkyID { get; set; }

		/// <summary>
		/// Only the ID is stored. Each read of the getter calls DataSource.SelectByID again, and
		/// assigning null sets ExpediceID to 0.
		/// </summary>
		public virtual ObjednavkaExpedice Expedice
		{
			get { return DataSource.SelectByID<ObjednavkaExpedice>(ExpediceID); }
			set { ExpediceID = (value != null ? value.ID : 0); }
		}

		public virtual PolozkaObjednavky PolozkaObjednavky
		{
			get { return DataSource.SelectByID<PolozkaObjednavky>(PolozkaObjednavkyID); }
			set { PolozkaObjednavkyID = (value != null ? value.ID : 0); }
		}



		/// <summary>
		/// ID is left out, so a row with only its ID set still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return ExpediceID.IsEmpty() &&
					Pocet.IsEmpty() &&
					PolozkaObjednavkyID.IsEmpty();
			}
		}

		public override void CopyTo(ObjednavkaExpedicePolozka a)
		{
			CopyToEx(a);
			a.ExpediceID = ExpediceID;
			a.ID = ID;
			a.Pocet = Pocet;
			a.PolozkaObjednavkyID = PolozkaObjednavkyID;
		}

		public override bool Equals(ObjednavkaExpedicePolozka b) { return EqualsDataEx(b); }

		/// <summary>
		/// EqualsEx is checked first, and the comparison stops at the first field that differs.
		/// </summary>
		public override bool EqualsDataEx(ObjednavkaExpedicePolozka b)
		{
			if (b == null) return false;
			else if (!EqualsEx(b)) return false;
			else if (ExpediceID != b.ExpediceID) return false;
			else if (ID != b.ID) return false;
			else if (Pocet != b.Pocet) return false;
			else if (PolozkaObjednavkyID != b.PolozkaObjednavkyID) return false;
			return true; // shodne
		}

		public ObjednavkaExpedicePolozka(Common.IDataManager dataSource)
			: base(dataSource)
		{
		}

		/// <summary>
		/// Uses decimal Math.Round, which rounds halves to even: Pocet 2.5 gives 2 and 3.5 gives 4.
		/// The setter stores the whole number as a decimal.
		/// </summary>
		public int PocetInt
		{
			get { return (int)System.Math.Round(Pocet); }
			set { Pocet=value; }
		}

		/// <summary>
		/// Each read loads PolozkaObjednavky again through DataSource, and so do CenaBezDPH,
		/// DPHProc and everything built on them.
		/// </summary>
		public decimal JednotkovaCena
		{
			get { return PolozkaObjednavky.JednotkovaCena; }
		}

		public decimal CenaBezDPH // bez DPH
		{
			// For example, JednotkovaCena 120.50 and Pocet 3 give 361.50.
			get { return JednotkovaCena*Pocet; }
		}

		/// <summary>
		/// Vrací odpovídající záznam v DB číselníku DPH
		/// </summary>		
		public CiselnikDPH Dph
		{
			get { return CiselnikDPH.FindByDPHProc(DPHProc, DataSource); }
		}

		public decimal CenaSDPH // s DPH
		{
			// The VAT rate comes from Dph, found by the order item's DPHProc, and is applied to
			// CenaBezDPH.
			get { return Dph.ComputeCenaSDPH_Presna(CenaBezDPH); }
		}

		public decimal DPHProc
		{
			get { return PolozkaObjednavky.DPHProc; }
		}

		public decimal DPH // vraci Kč
		{
			// This is the difference between the two totals: with CenaBezDPH 361.50 and CenaSDPH
			// 437.42, DPH is 75.92.
			get { return CenaSDPH-CenaBezDPH; }
		}

		public string NazevKompaktni
		{
			// Cisteni is called on the order item before NazevKompaktni is read from it.
			get { PolozkaObjednavky.Cisteni(); return PolozkaObjednavky.NazevKompaktni; }
		}
	}
}
