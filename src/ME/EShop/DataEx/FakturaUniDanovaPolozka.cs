/*
 * Maps one row of the FakturaUniDanovaPolozka table onto a data object and back: net total, gross
 * total, tax amount, percentage rate and the owning FakturaUni id. Values come in through ReadFrom
 * from a SqlDataReader, through SetValue with en-US number parsing, or through SetImportValue from
 * text with cs-CZ parsing. SaveToDict turns the object back into column/value pairs, and
 * SqlToTextBuilder writes a raw reader row as text in the column order of SqlToTextBuilderHeader.
 * The parent is held only as FakturaUniID, and the FakturaUni property fetches it through
 * DataSource on each get.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using ME.EShop.Common;
using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Внутреннаяя компонента документаFakturaUni
	/// </summary>
	public class FakturaUniDanovaPolozka: BaseDataObjectEx<FakturaUniDanovaPolozka>
	{
	/// <summary>
	/// Имя таблицы из базі данных
	/// </summary>
		public const string TABLE_NAME = "FakturaUniDanovaPolozka";


		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			CelkemBezDPH = rd.GetDecimal("CelkemBezDPH");
			CelkemSDPH = rd.GetDecimal("CelkemSDPH");
			DPH = rd.GetDecimal("DPH");
			FakturaUniID = rd.GetInt32("FakturaUniID");
			ID = rd.GetInt32("ID");
			SazbaDPHProc = rd.GetDecimal("SazbaDPHProc");
			// Called last, once all six columns have been assigned from the reader.
			ReadFromFinish();
		}
		public override void SetValue(string strName, object objValue)
		{
			// Names that match no case fall through the switch and change nothing; decimals are
			// parsed with en-US culture, so a dot is the decimal separator here.
			switch (strName)
			{
				case "CelkemBezDPH": this.CelkemBezDPH = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "CelkemSDPH": this.CelkemSDPH = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "DPH": this.DPH = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "FakturaUniID": this.FakturaUniID = objValue.ToIntOrDefault(); break;
				case "ID": this.ID = objValue.ToIntOrDefault(); break;
				case "SazbaDPHProc": this.SazbaDPHProc = objValue.ToDecimalOrDefault(Culture.enUS); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CelkemBezDPH"] = CelkemBezDPH;
			dict["CelkemSDPH"] = CelkemSDPH;
			dict["DPH"] = DPH;
			// Only the foreign key goes through NullifyZero; the decimal columns are written as
			// they are, including 0.
			dict["FakturaUniID"] = FakturaUniID.NullifyZero();
			dict["SazbaDPHProc"] = SazbaDPHProc;

			// ID is added only when bSaveID is true, so a caller can leave the key out of the
			// dictionary.
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header order must match the order of the Add calls in SqlToTextBuilder, with ID
		/// between FakturaUniID and SazbaDPHProc.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CelkemBezDPH;CelkemSDPH;DPH;FakturaUniID;ID;SazbaDPHProc";

		/// <summary>
		/// Static, and reads the columns from the reader by name, so no object is built for the
		/// exported row.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddDecimal(rd["CelkemBezDPH"], sb); /* CelkemBezDPH */
			Utils.AddDecimal(rd["CelkemSDPH"], sb); /* CelkemSDPH */
			Utils.AddDecimal(rd["DPH"], sb); /* DPH */
			Utils.AddInt(rd["FakturaUniID"], sb); /* FakturaUniID */
			Utils.AddInt(rd["ID"], sb); /* ID */
			Utils.AddDecimal(rd["SazbaDPHProc"], sb); /* SazbaDPHProc */
		}

		public override void SetImportValue(string strName, string strValue)
		{
			// Import text is parsed with cs-CZ culture, unlike SetValue, so a decimal comma as in
			// 21,00 is expected.
			switch (strName)
			{
				case "CelkemBezDPH": this.CelkemBezDPH = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "CelkemSDPH": this.CelkemSDPH = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "DPH": this.DPH = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "FakturaUniID": this.FakturaUniID = strValue.ToIntOrDefault(); break;
				case "ID": this.ID = strValue.ToIntOrDefault(); break;
				case "SazbaDPHProc": this.SazbaDPHProc = strValue.ToDecimalOrDefault(Culture.csCZ); break;
			}
		}
/** **** dotnet DataMembers **** **/
		public static string[] DATA_MEMBER_NAMES = new string[]{"CelkemBezDPH","CelkemSDPH","DPH","FakturaUniID","ID","SazbaDPHProc"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

/// <summary>
/// Celkem bez DPH
/// </summary>
		public virtual decimal CelkemBezDPH { get; set; }
/// <summary>
/// Celkem s DPH
/// </summary>
		public virtual decimal CelkemSDPH { get; set; }
/// <summary>
/// DPH v Kč
/// </summary>
		public virtual decimal DPH { get; set; }
/// <summary>
/// Nadřízený doklad
/// </summary>
		public virtual int FakturaUniID { get; set; }
/// <summary>
/// Sazba DPH v procentech
/// </summary>
		public virtual decimal SazbaDPHProc { get; set; }

		/// <summary>
		/// Setting null stores 0 in FakturaUniID.
		/// </summary>
		public virtual FakturaUni FakturaUni { get { return DataSource.SelectByID<FakturaUni>(FakturaUniID); } set { FakturaUniID = value?.ID ?? 0; } }

		/// <summary>
		/// Reflekce
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get 
			{
				// ID is not checked, so a saved row whose five data columns are all empty still
				// counts as empty.
				return CelkemBezDPH.IsEmpty() && CelkemSDPH.IsEmpty() && DPH.IsEmpty() && FakturaUniID.IsEmpty() && SazbaDPHProc.IsEmpty();
			}
		}

		public override void CopyTo(FakturaUniDanovaPolozka a)
		{
			// Base-class copying runs first, then every column including ID is overwritten on the
			// target.
			CopyToEx(a);
			a.CelkemBezDPH = CelkemBezDPH;
			a.CelkemSDPH = CelkemSDPH;
			a.DPH = DPH;
			a.FakturaUniID = FakturaUniID;
			a.ID = ID;
			a.SazbaDPHProc = SazbaDPHProc;
		}

		/// <summary>
		/// Equality is the full field comparison of EqualsDataEx.
		/// </summary>
		public override bool Equals(FakturaUniDanovaPolozka b) { return EqualsDataEx(b); }

		public override bool EqualsDataEx(FakturaUniDanovaPolozka b)
		{
			// ID is part of the comparison, so two rows with identical amounts but different IDs
			// are not equal.
			if (b == null) return false; else 
				if (!this.EqualsEx(b)) return false; else
				if (this.CelkemBezDPH != b.CelkemBezDPH ) return false; else
				if (this.CelkemSDPH != b.CelkemSDPH ) return false; else
				if (this.DPH != b.DPH ) return false; else
				if (this.FakturaUniID != b.FakturaUniID ) return false; else
				if (this.ID != b.ID ) return false; else
				if (this.SazbaDPHProc != b.SazbaDPHProc ) return false; else
			return true;
		}

		public FakturaUniDanovaPolozka(IDataManager dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Takes DataSource from the invoice and sets FakturaUniID from faktura.ID; a null faktura
		/// fails on faktura.DataSource before anything is set.
		/// </summary>
		public FakturaUniDanovaPolozka(FakturaUni faktura): this(faktura.DataSource)
		{
			this.FakturaUni = faktura;
		}
	}
}
