/*
 * Persists a numbering series, made of a name of up to 250 characters and a document-type id. It
 * uses the same read, set, save, import and text-export members as the other row objects. A series
 * owns periods (FakturaUniFakturacniRadaObdobi) and invoices (FakturaUni), both fetched by
 * FakturacniRadaID through DataSource on each access. RadyAktivniProDatum, JeAktivniProDatum and
 * AktivniObdobiProDatum test those periods against a date. NoveCisloFa derives the next sequence
 * number from the invoices already in the series.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ME.EShop.Common;
using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Внутреннаяя компонента документаFakturaUni (темплейт)
	/// </summary>
	public class FakturaUniFakturacniRada: BaseDataObjectEx<FakturaUniFakturacniRada>
	{
	/// <summary>
	/// Имя таблицы из базі данных
	/// </summary>
		public const string TABLE_NAME = "FakturaUniFakturacniRada";


		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			TypDokladuID = rd.GetInt32("TypDokladuID");
			ReadFromFinish();
		}
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "ID": this.ID = objValue.ToIntOrDefault(); break;
				// A value that is not a string becomes null here rather than being converted.
				case "Nazev": this.Nazev = objValue as string; break;
				case "TypDokladuID": this.TypDokladuID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Nazev"] = Nazev;
			// The type id goes through NullifyZero; Nazev is written as it is.
			dict["TypDokladuID"] = TypDokladuID.NullifyZero();

			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "ID;Nazev;TypDokladuID";

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb); /* ID */
			Utils.AddString(rd["Nazev"], sb); /* Nazev */
			Utils.AddInt(rd["TypDokladuID"], sb); /* TypDokladuID */
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "ID": this.ID = strValue.ToIntOrDefault(); break;
				case "Nazev": this.Nazev = Utils.ToStringFromExport(strValue); break;
				case "TypDokladuID": this.TypDokladuID = strValue.ToIntOrDefault(); break;
			}
		}
/** **** dotnet DataMembers **** **/
		public static string[] DATA_MEMBER_NAMES = new string[]{"ID","Nazev","TypDokladuID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		protected string _strNazev;

/// <summary>
/// Название шаблона накладной
/// </summary>
		public virtual string Nazev
		{
			get { return _strNazev;}
			set 
			{
				// The length check runs before the field is written, against Nazev_MaxLength of
				// 250.
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}
		public const int Nazev_MaxLength = 250;

/// <summary>
/// Тип платежного документа
/// </summary>
		public virtual int TypDokladuID { get; set; }

		public virtual FakturaUniTypDokladu TypDokladu { get { return DataSource.SelectByID<FakturaUniTypDokladu>(TypDokladuID); } set { TypDokladuID = value?.ID ?? 0; } }
		/// <summary>
		/// While ID is not positive, as on an unsaved series, both child lists return an empty
		/// array without calling DataSource.
		/// </summary>
		public virtual FakturaUni[] Kids_FakturaUni { get { return (ID > 0)? DataSource.SelectWhereArray<FakturaUni, int>("FakturacniRadaID", ID, a => a.FakturacniRadaID): new FakturaUni[0]; } }
		public virtual FakturaUniFakturacniRadaObdobi[] Kids_FakturaUniFakturacniRadaObdobi { get { return (ID > 0)? DataSource.SelectWhereArray<FakturaUniFakturacniRadaObdobi, int>("FakturacniRadaID", ID, a => a.FakturacniRadaID): new FakturaUniFakturacniRadaObdobi[0]; } }

		/// <summary>
		/// Reflekce
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get 
			{
				// Only Nazev and TypDokladuID decide emptiness; ID is ignored.
				return Nazev.IsEmpty() && TypDokladuID.IsEmpty();
			}
		}

		public override void CopyTo(FakturaUniFakturacniRada a)
		{
			CopyToEx(a);
			a.ID = ID;
			a.Nazev = Nazev;
			a.TypDokladuID = TypDokladuID;
		}

		public override bool Equals(FakturaUniFakturacniRada b) { return EqualsDataEx(b); }

		public override bool EqualsDataEx(FakturaUniFakturacniRada b)
		{
			if (b == null) return false; else 
				if (!this.EqualsEx(b)) return false; else
				if (this.ID != b.ID ) return false; else
				if (!this.Nazev.EqualsNotNull(b.Nazev) ) return false; else
				if (this.TypDokladuID != b.TypDokladuID ) return false; else
			return true;
		}

		public FakturaUniFakturacniRada(IDataManager dataSource) : base(dataSource)
		{
		}


		/// <summary>
		/// Все действующие шаблоны
		/// </summary>
		/// <param name="dataSource"></param>
		/// <returns></returns>
		public static FakturaUniFakturacniRada[] RadyAktivniProDatum(DateTime dtDate, IDataManager dataSource)
		{
			// Loads every series and filters in memory; each JeAktivniProDatum call fetches that
			// series' periods through DataSource, so there is one fetch per series.
			return dataSource.SelectAll<FakturaUniFakturacniRada>().Where(a=>a.JeAktivniProDatum(dtDate)).ToArray();
		}
		public FakturaUniFakturacniRadaObdobi[] Obdobi { get { return Kids_FakturaUniFakturacniRadaObdobi; } }
		/// <summary>
		/// LINQ First throws InvalidOperationException when no period covers the date; when periods
		/// overlap, the first in array order wins.
		/// </summary>
		public FakturaUniFakturacniRadaObdobi AktivniObdobiProDatum(DateTime dtDate) { return Obdobi.First(a => a.JeAktivniProDatum(dtDate)); }
		public FakturaUni[] Faktury { get { return Kids_FakturaUni; } }
		public bool JeAktivniProDatum(DateTime dtDate)
		{
			// A series with no periods is never active.
			return Obdobi.Any(a => a.JeAktivniProDatum(dtDate));
		}
		/// <summary>
		/// Spans all invoices of the series, with no filtering by period, so the sequence is not
		/// restarted when a new period begins.
		/// </summary>
		public long MaxUsedCisloFa { get { return Faktury.MaxOrDefault(a => a.CisloFakturyInt); } }
		/// <summary>
		/// If the highest used number is 41, the next one is 42.
		/// </summary>
		public long NoveCisloFa { get { return MaxUsedCisloFa + 1; } }
	}
}
