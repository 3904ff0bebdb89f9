/*
 * Holds VAT rates: each CiselnikDPH row is one ProcentoDPH percentage, loaded and saved through
 * the same reader, dictionary and export helpers as the other data classes. The Kids_ properties
 * list the rows of other tables that point at a rate through DphID, or DefaultDphID for
 * currencies. Static helpers derive a rate from a net and a gross price and look it up in the
 * table, either exactly, within a tolerance, or with an error when it is not allowed. The instance
 * and static Compute methods convert prices between net and gross, either exactly or rounded by a
 * currency's own rules.
 */
using System.Linq;

using ME.EShop.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;

using FentaNex.Collections;
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using FentaNex.FileFormat.Css;
using FentaNex.IO;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
	

	/// <summary>
	/// The debugger shows DebugText, for example "DPH 21%" for a 21 percent rate.
	/// </summary>
	[DebuggerDisplay("{DebugText}")]
	public class CiselnikDPH : BaseDataObjectEx<CiselnikDPH>
	{
		// The name of the table for UI scripting
		public const string TABLE_NAME = "CiselnikDPH";
		
		public const string SqlToTextBuilderHeader = "ID;ProcentoDPH";

		#region BaseDataObjectEx

		public override string DBTableName {
			get { return TABLE_NAME; }
		}

		public override void ReadFrom(SqlDataReader rd)
		{
			this.ID = rd.GetInt32("ID");
			this.ProcentoDPH = rd.GetDecimal("ProcentoDPH");
			
			this.ReadFromFinish();
		}
		
		public override void SetValue(string strName, object objValue)
		{
			switch (strName) {
				case "ID": this.ID = objValue.ToIntOrDefault(); break;
				// Object values parse with en-US, imported text in SetImportValue with cs-CZ.
				case "ProcentoDPH": this.ProcentoDPH = objValue.ToDecimalOrDefault(Culture.enUS); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// Only the rate is saved; ID is added when bSaveID is set.
			dict["ProcentoDPH"] = this.ProcentoDPH;
			if (bSaveID) dict["ID"] = this.ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddDecimal(rd["ProcentoDPH"], sb);
		}
		
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName) {
				case "ID": this.ID = strValue.ToIntOrDefault(); break;
				case "ProcentoDPH": this.ProcentoDPH = strValue.ToDecimalOrDefault(Culture.csCZ); break;
			}
		}

		// This data structure is fixed for all time, because of csv export with no names of the columns.
		public override string[] DataMemberNames {
			get { return DATA_MEMBER_NAMES; }
		}
		/// <summary>
		/// Order must match SqlToTextBuilderHeader and SqlToTextBuilder, since the export has no
		/// column names.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = {
			"ID", "ProcentoDPH"
		};
		#endregion

		#region Data fields

		#region ProcentoDPH field

		public virtual decimal ProcentoDPH {
			get; set;
		}

		#endregion

		#endregion

		#region Refnames helpers

		#region Kids

		public virtual CenaJedneMeny[] Kids_CenyJedneMeny {
			get {
				// Every Kids_ property returns an empty array for ID 0 or below and otherwise
				// selects rows whose rate column equals this ID.
				if (ID <= 0) return new CenaJedneMeny[0];
				return DataSource.SelectWhereArray<CenaJedneMeny, int>("DphID", ID, a => a.DphID);
			}
		}

		public virtual DarkovyPoukazPolozka[] Kids_DarkovyPoukazPolozka {
			get {
				if (ID <= 0) return new DarkovyPoukazPolozka[0];
				return DataSource.SelectWhereArray<DarkovyPoukazPolozka, int>("DphID", ID, a => a.DphID);
			}
		}

		public virtual TypDopravySpecialni[] Kids_TypyDopravySpecialni {
			get {
				if (ID <= 0) return new TypDopravySpecialni[0];
				return DataSource.SelectWhereArray<TypDopravySpecialni, int>("DphID", ID, a => a.DphID);
			}
		}

		public virtual TypDopravyCountry[] Kids_TypDopravyCountry {
			get {
				if (ID <= 0) return new TypDopravyCountry[0];
				return DataSource.SelectWhereArray<TypDopravyCountry, int>("DphID", ID, a => a.DphID);
			}
		}

		public virtual FakturaPolozka[] Kids_FakturyPolozky {
			get {
				if (ID <= 0) return new FakturaPolozka[0];
				return DataSource.SelectWhereArray<FakturaPolozka, int>("DphID", ID, a => a.DphID);
			}
		}

		public virtual DarkovyPoukazKampanPolozka[] Kids_DarkovyPoukazKampanPolozka {
			get {
				if (ID <= 0) return new DarkovyPoukazKampanPolozka[0];
				return DataSource.SelectWhereArray<DarkovyPoukazKampanPolozka, int>("DphID", ID, a => a.DphID);
			}
		}

		public virtual Produkt[] Kids_Produkty {
			get {
				if (ID <= 0) return new Produkt[0];
				return DataSource.SelectWhereArray<Produkt, int>("DphID", ID, a => a.DphID);
			}
		}

		public virtual TypPlatbyCountry[] Kids_TypPlatbyCountry {
			get {
				if (ID <= 0) return new TypPlatbyCountry[0];
				return DataSource.SelectWhereArray<TypPlatbyCountry, int>("DphID", ID, a => a.DphID);
			}
		}

		public virtual Currency[] Kids_Currencies {
			get {
				if (ID <= 0) return new Currency[0];
				// Currencies point at a rate through DefaultDphID rather than DphID.
				return DataSource.SelectWhereArray<Currency, int>("DefaultDphID", ID, a => a.DefaultDphID);
			}
		}

		public virtual TypDopravy[] Kids_TypyDopravy {
			get {
				if (ID <= 0) return new TypDopravy[0];
				return DataSource.SelectWhereArray<TypDopravy, int>("DphID", ID, a => a.DphID);
			}
		}

		public virtual TypPlatby[] Kids_TypyPlatby {
			get {
				if (ID <= 0) return new TypPlatby[0];
				return DataSource.SelectWhereArray<TypPlatby, int>("DphID", ID, a => a.DphID);
			}
		}

		#endregion

		#endregion

		protected override bool IsEmptyRaw
		{
			get
			{
				// ID is not part of the test, so a zero rate counts as empty.
				return ProcentoDPH.IsEmpty();
			}
		}

		public override void CopyTo(CiselnikDPH a)
		{
			this.CopyToEx(a);
			a.ID = this.ID;
			a.ProcentoDPH = this.ProcentoDPH;
		}
		
		public override bool Equals(CiselnikDPH b)
		{
			return EqualsDataEx(b);
		}
		public override bool EqualsDataEx(CiselnikDPH b)
		{
			if (b == null) return false;
			if (!this.EqualsEx(b)) return false;
			if (this.ID != b.ID) return false;
			if (this.ProcentoDPH != b.ProcentoDPH) return false;
			return true;
		}
		
		public static decimal DphSazbaHigh
		{
			// These three rates are fixed values, not read from the table.
			get { return 21.0M; }
		}
		
		public static decimal DphSazbaLow
		{
			get { return 15.0M; }
		}

		public static decimal DphSazbaLow2
		{
			get { return 10.0M; }
		}

		public static decimal[] AllProcentoDPH(IDataManager dataSource)
		{
			// Returns the rate of each row in the order SelectAll yields them; equal rates on
			// several rows appear more than once.
			return dataSource.SelectAll<CiselnikDPH>().Select(a => a.ProcentoDPH).ToArray();
		}
		
		static CiselnikDPH HighDPH = null;

		public static CiselnikDPH GetHigh(IDataManager dataSource)
		{
			// Computed once from all rows by the highest ProcentoDPH and held in a static field;
			// later calls return that cached row without a query.
			if (HighDPH == null) HighDPH = Enumerables.GetMax<CiselnikDPH, decimal>(dataSource.SelectAll<CiselnikDPH>(), a => a.ProcentoDPH);
			
			return HighDPH;
		}
		
		public static decimal ComputeProcentoDphZCenRounded(decimal decCenaBezDPH, decimal decCenaSDPH)
		{
			// A net price of zero or less throws before dividing.
			if(decCenaBezDPH<=0) throw new ArgumentOutOfRangeException();
			// Gross over net as a percentage minus 100, then Round0: net 100 and gross 121 give
			// 121 / 100 * 100 - 100 = 21.
			return (decCenaSDPH / decCenaBezDPH * 100 - 100).Round0();
		}
		
		/// <returns>DPH procento</returns>
		public static decimal ComputeProcentoDphZCenRoundedChecked(decimal decCenaBezDPH, decimal decCenaSDPH, IDataManager dataSource)
		{
			// The dataSource check comes first, so the price check in
			// ComputeProcentoDphZCenRounded only runs with a source present.
			if (dataSource == null) throw new ArgumentNullException("dataSource");
			decimal[] arrAllowedDPH = AllProcentoDPH(dataSource);
			decimal decValue = ComputeProcentoDphZCenRounded(decCenaBezDPH, decCenaSDPH);
			// The computed rate must equal a table rate exactly: net 100 and gross 121 pass only
			// when some row holds 21, otherwise this throws.
			if (!arrAllowedDPH.Any(a => a==decValue))
				throw new Exception(string.Format("DPH {0} není povoleno", decValue));
			return decValue;
		}

		public static CiselnikDPH FindByTwoPricesAndTolerance(decimal decCenaBezDPH, decimal decCenaSDPH, decimal decToleranceProcent, IDataManager dataSource)
		{
			decimal decProc = ComputeProcentoDphZCenRounded(decCenaBezDPH, decCenaSDPH);
			// Takes the first row whose rate lies strictly within the tolerance: net 100 and gross
			// 115 give 15, which matches a 15 row for any tolerance above 0. A tolerance of 0
			// matches nothing and throws.
			CiselnikDPH ans = dataSource.SelectAll<CiselnikDPH>().FirstOrDefault(a=> Math.Abs(a.ProcentoDPH - decProc) < decToleranceProcent);
			if(ans == null) throw new Exception(string.Format("Nenalezena sazba DPH pro {0}%", decProc));
			return ans;
		}
		
		public static CiselnikDPH FindByDPHProc(decimal decDphProc, IDataManager dataSource)
		{
			// Exact match on the rate column; no match gives null.
			return dataSource.SelectWhereArray<CiselnikDPH, decimal>("ProcentoDPH", decDphProc, a => a.ProcentoDPH).FirstOrDefault();
		}
		
		public static CiselnikDPH FindByDPHProcWithException(decimal decDphProc, IDataManager dataSource)
		{
			CiselnikDPH ans = FindByDPHProc(decDphProc, dataSource);
			if (ans == null) throw new Exception(string.Format("Nedefinovaná sazba DPH: {0}%", decDphProc));
			return ans;
		}

		#region IEntityForCssJsonExport
		public override JSDict IdentForJsonExport()
		{
			JSDict ans = new JSDict(160);
			// The rate is exported as the identifier instead of ID.
			ans["ProcentoDPH"] = this.ProcentoDPH;
			return ans;
		}
		#endregion IEntityForCssJsonExport

		public override string NazevDoComba
		{
			get { return ProcentoDPH.ToString(); }
		}
		public string DebugText
		{
			get { return $"DPH {ProcentoDPH}%"; }
		}
		
		public decimal NasobiciKoeficient
		{
			// Multiplier from net to gross: a rate of 21 gives 1 + 21 / 100 = 1.21.
			get { return 1.0M + this.ProcentoDPH / 100.0m; }
		}

		public CiselnikDPH(IDataManager dataSource): base(dataSource)
		{
		}
		
		public decimal ComputeCenaSDPH_Presna(decimal decBezDPH)
		{
			return ComputeCenaSDPH_Presna(decBezDPH, ProcentoDPH);
		}
		public decimal ComputeCenaSDPH_RoundByMena(decimal decBezDPH, Currency curr)
		{
			return ComputeCenaSDPH_RoundByMena(decBezDPH, ProcentoDPH, curr);
		}

		public decimal ComputeCenaBezDPH_Presna(decimal decSDPH)
		{
			return ComputeCenaBezDPH_Presna(decSDPH, ProcentoDPH);
		}
		public decimal ComputeCenaBezDPH_RoundByMena(decimal decSDPH, Currency curr)
		{
			return ComputeCenaBezDPH_RoundByMena(decSDPH, ProcentoDPH, curr);
		}
		
		public static decimal ComputeCenaBezDPH_Presna(decimal decSDPH, decimal decProcentoDPH)
		{
			// Not rounded: gross 121 at 21 percent gives 121 * 100 / 121 = 100.
			return decSDPH * 100 / (100 + decProcentoDPH);
		}
		public static decimal ComputeCenaSDPH_Presna(decimal decBezDPH, decimal decProcentoDPH)
		{
			// Net 100 at 15 percent gives 115 * 100 / 100 = 115, then RoundOptimalSudyPocetMist is
			// applied.
			return ((100 + decProcentoDPH) * decBezDPH / 100).RoundOptimalSudyPocetMist();
		}

		public static decimal ComputeCenaBezDPH_RoundByMena(decimal decSDPH, decimal decProcentoDPH, Currency curr)
		{
			// The exact net price is rounded by the currency's RoundBezDPH, and the gross price in
			// the method below by RoundSDPH.
			return curr.RoundBezDPH(ComputeCenaBezDPH_Presna(decSDPH, decProcentoDPH));
		}
		public static decimal ComputeCenaSDPH_RoundByMena(decimal decBezDPH, decimal decProcentoDPH, Currency curr)
		{
			return curr.RoundSDPH(ComputeCenaSDPH_Presna(decBezDPH, decProcentoDPH));
		}
	}
}
