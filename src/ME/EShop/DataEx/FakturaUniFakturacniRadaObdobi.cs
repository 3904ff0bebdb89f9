/*
 * Persists one validity period of a numbering series: a DatumOd to DatumDo range, the parent
 * FakturacniRadaID and a Vzor pattern of up to 50 characters. JeAktivniProDatum tests a date
 * against the range with both ends included. PlneCisloFaktury builds a full document number by
 * passing the pattern, a sequence number and a date to NaplnVzor. NaplnVzor fills the year (R),
 * month (M) and counter (C) runs in that order. InsertRaw and UpdateRaw call CheckVzor before the
 * base write, so a pattern NaplnVzor rejects throws before the row is stored.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ME.EShop.Common;
using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Внутреннаяя компонента документаFakturaUni (темплейт)
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("{DebugText}")]
	public class FakturaUniFakturacniRadaObdobi: BaseDataObjectEx<FakturaUniFakturacniRadaObdobi>
	{
	/// <summary>
	/// Имя таблицы из базі данных
	/// </summary>
		public const string TABLE_NAME = "FakturaUniFakturacniRadaObdobi";


		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			DatumDo = rd.GetDateTime("DatumDo");
			DatumOd = rd.GetDateTime("DatumOd");
			FakturacniRadaID = rd.GetInt32("FakturacniRadaID");
			ID = rd.GetInt32("ID");
			Vzor = rd.GetString("Vzor");
			ReadFromFinish();
		}
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				// Dates are parsed with en-US culture here and with cs-CZ culture in
				// SetImportValue.
				case "DatumDo": this.DatumDo = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "DatumOd": this.DatumOd = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "FakturacniRadaID": this.FakturacniRadaID = objValue.ToIntOrDefault(); break;
				case "ID": this.ID = objValue.ToIntOrDefault(); break;
				case "Vzor": this.Vzor = objValue as string; break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["DatumDo"] = DatumDo;
			dict["DatumOd"] = DatumOd;
			// Only the parent key goes through NullifyZero.
			dict["FakturacniRadaID"] = FakturacniRadaID.NullifyZero();
			dict["Vzor"] = Vzor;

			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "DatumDo;DatumOd;FakturacniRadaID;ID;Vzor";

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddDateTime(rd["DatumDo"], sb); /* DatumDo */
			Utils.AddDateTime(rd["DatumOd"], sb); /* DatumOd */
			Utils.AddInt(rd["FakturacniRadaID"], sb); /* FakturacniRadaID */
			Utils.AddInt(rd["ID"], sb); /* ID */
			Utils.AddString(rd["Vzor"], sb); /* Vzor */
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "DatumDo": this.DatumDo = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "DatumOd": this.DatumOd = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "FakturacniRadaID": this.FakturacniRadaID = strValue.ToIntOrDefault(); break;
				case "ID": this.ID = strValue.ToIntOrDefault(); break;
				case "Vzor": this.Vzor = Utils.ToStringFromExport(strValue); break;
			}
		}
/** **** dotnet DataMembers **** **/
		public static string[] DATA_MEMBER_NAMES = new string[]{"DatumDo","DatumOd","FakturacniRadaID","ID","Vzor"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

/// <summary>
/// Дата обмеження періоду
/// </summary>
		public virtual DateTime DatumDo { get; set; }
/// <summary>
/// Дата початку періоду
/// </summary>
		public virtual DateTime DatumOd { get; set; }
/// <summary>
/// Накладная
/// </summary>
		public virtual int FakturacniRadaID { get; set; }
		protected string _strVzor;

/// <summary>
/// Паттерн для номера документа
/// </summary>
		public virtual string Vzor
		{
			get { return _strVzor;}
			set 
			{
				Utils__.CheckLength(value, "Vzor", Vzor_MaxLength);
				_strVzor = value;
			}
		}
		public const int Vzor_MaxLength = 50;

		public virtual FakturaUniFakturacniRada FakturacniRada { get { return DataSource.SelectByID<FakturaUniFakturacniRada>(FakturacniRadaID); } set { FakturacniRadaID = value?.ID ?? 0; } }

		/// <summary>
		/// Reflekce
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get 
			{
				// ID is ignored; all four data members must be empty.
				return DatumDo.IsEmpty() && DatumOd.IsEmpty() && FakturacniRadaID.IsEmpty() && Vzor.IsEmpty();
			}
		}

		public override void CopyTo(FakturaUniFakturacniRadaObdobi a)
		{
			CopyToEx(a);
			a.DatumDo = DatumDo;
			a.DatumOd = DatumOd;
			a.FakturacniRadaID = FakturacniRadaID;
			a.ID = ID;
			a.Vzor = Vzor;
		}

		public override bool Equals(FakturaUniFakturacniRadaObdobi b) { return EqualsDataEx(b); }

		public override bool EqualsDataEx(FakturaUniFakturacniRadaObdobi b)
		{
			if (b == null) return false; else 
				if (!this.EqualsEx(b)) return false; else
				if (this.DatumDo != b.DatumDo ) return false; else
				if (this.DatumOd != b.DatumOd ) return false; else
				if (this.FakturacniRadaID != b.FakturacniRadaID ) return false; else
				if (this.ID != b.ID ) return false; else
				if (!this.Vzor.EqualsNotNull(b.Vzor) ) return false; else
			return true;
		}

		public FakturaUniFakturacniRadaObdobi(IDataManager dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// The comparison includes the time of day, so with DatumDo at midnight on the last day, a
		/// dtDate later that same day falls outside.
		/// </summary>
		public bool JeAktivniProDatum(DateTime dtDate) { return DatumOd <= dtDate && dtDate <= DatumDo; }


		public string DebugText
		{
			get
			{
				// Shown by the DebuggerDisplay attribute on the class.
				return DatumOd.ToShortDateString() + " - " + DatumDo.ToShortDateString() + " : " + Vzor;
			}
		}

		/// <summary>
		/// Получить полный номер документа по паттерну и номеру по порядку
		/// </summary>
		/// <param name="nCisloFa"></param>
		/// <param name="dtDatum"></param>
		/// <returns></returns>
		public string PlneCisloFaktury(long nCisloFa, DateTime dtDatum)
		{
			return NaplnVzor(Vzor, nCisloFa, dtDatum);
		}

		public void CheckVzor(string strVzor)
		{
			// Runs the pattern with sample values and discards the result; only the exceptions
			// matter. A pattern CCC with 123 gives 123.
			NaplnVzor(strVzor, 123, DateTime.Today);
		}

		public override void InsertRaw()
		{
			// Validation comes first, so an invalid pattern never reaches base.InsertRaw;
			// UpdateRaw does the same.
			CheckVzor(Vzor);
			base.InsertRaw();
		}

		public override void UpdateRaw()
		{
			CheckVzor(Vzor);
			base.UpdateRaw();
		}

		#region Переработать Vzor для формирования номера документа

		/// <summary>
		/// Конструирует номер документа из паттерна, заполняя года, месяца
		/// и порядковый номер
		/// </summary>
		private static string NaplnVzor(string strVzor, long nCisloFa, DateTime dtDatum)
		{
			// An empty pattern is rejected before any placeholder is examined.
			if (strVzor.IsEmpty()) throw new ArgumentNullException("strVzor");
			string strResult = strVzor;

			// Each step counts letters in strResult, and strVzor only feeds the error messages.
			// Substituted digits contain no R, M or C, so later counts are not disturbed. An
			// uppercase R, M or C in the fixed text counts too: FR-RRRR-CCC has five R and is
			// rejected.
			ComputeRok(strVzor, ref strResult, dtDatum);
			ComputeMesic(strVzor, ref strResult, dtDatum);
			ComputeSekvencniCislo(strVzor, ref strResult, nCisloFa);

			return strResult;
		}

		/// <summary>
		/// 2020- => 20
		/// RRRR- => 2020
		/// 0 - ignorů parametrů
		/// </summary>
		private static void ComputeRok(string strVzor, ref string strResult, DateTime dtDatum)
		{
			// A count of 2 or 4 is accepted only when all the R are adjacent: RR-RR has four R but
			// no RRRR run, so it drops to the throw. Any count other than 0, 2 or 4 throws as
			// well.
			var nCount = strResult.CountChars('R');
			switch (nCount)
			{
				case 2: case 4:
					{
						var strTemplate = new string('R', nCount);
						if (strResult.Contains(strTemplate))
						{
							// Since the run length equals the total count, exactly one occurrence
							// is replaced, by the year padded to that width; RRRR with a 2020 date
							// gives 2020.
							strResult = strResult.Replace(strTemplate, dtDatum.Year.ToStringFillZeroLeft(nCount));
							return;
						}
					} break;

				case 0: // ignorů parametrů
					return;
			}
			throw new ExceptionMessage("Počet 'R' ve vzoru " + strVzor + " musí být 4, 2 nebo 0 a musí jít bezprostředně za sebou");
		}

		/// <summary>
		/// Mesic (jen 2 MM)
		/// MM => 07 | 0 - ignorů parametrů
		/// </summary>
		private static void ComputeMesic(string strVzor, ref string strResult, DateTime dtDatum)
		{
			// Only a single adjacent MM is allowed, replaced by the month padded to two digits, so
			// July gives 07; a count of 0 leaves the result unchanged.
			var nCount = strResult.CountChars('M');
			switch (nCount)
			{
				case 2:
					if (strResult.Contains("MM"))
					{
						strResult = strResult.Replace("MM", dtDatum.Month.ToStringFillZeroLeft(2));
						return;
					}
					break;

				case 0: // ignorů parametrů
					return;
			}
			throw new ExceptionMessage("Počet 'M' ve vzoru " + strVzor + " musí být 2 nebo 0 a musí jít bezprostředně za sebou");
		}

		/// <summary>
		/// Sekvenční čislo 
		/// CCCC => 0099 | čislo by nemělo být delší, než vykazuje minimální požadovaný dlya počet CCCC
		/// CCCCC => 00999
		/// </summary>
		private static void ComputeSekvencniCislo(string strVzor, ref string strResult, long nCisloFa)
		{
			// Unlike year and month, the counter is required: fewer than three C throws.
			var nCount = strResult.CountChars('C');
			if (nCount < 3) throw new ExceptionMessage("Vzor " + strVzor + " musí obsahovat aspoň 3 znanky 'C' jdoucí za sebou");
			var strTemplate = new string('C', nCount);
			if (!strResult.Contains(strTemplate)) throw new ExceptionMessage("Všechny znaky 'C' ve vzoru " + strVzor + " musí jít bezprostředně za sebou");
			// The whole run is replaced by the number zero-padded to the run width; CCCC with 123
			// gives 0123, and FV-RRRRMM-CCCC for July 2020 and 42 gives FV-202007-0042.
			strResult = strResult.Replace(strTemplate, nCisloFa.ToStringFillZeroLeft(nCount));
		}

		#endregion
	}
}
