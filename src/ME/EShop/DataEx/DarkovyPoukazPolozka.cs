/*
 * Maps one row of the DarkovyPoukazPolozka table onto an object and back. ReadFrom fills it from a
 * SqlDataReader, SetValue and SetImportValue set single columns by name, SaveToDict writes the
 * columns out for storage, and SqlToTextBuilder writes a raw reader row as text. The foreign keys
 * DarkovyPoukazID and DphID are resolved through the shared DataSource on each access. Prices with
 * VAT are not stored; they are derived from CenaBezDPH, the Dph record and Mnozstvi.
 */
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data.SqlClient;
using ME.DataGridEx;
using ME.EShop.Common;
using ME.EShop.Data;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Net;
using FentaNex.Security.Cryptography;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;
using FentaNex.Text;
using FentaNex.FileFormat.Css;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Web;
using FentaNex.Drawing;


namespace ME.EShop.DataEx
{
	public class DarkovyPoukazPolozka : BaseDataObjectEx<DarkovyPoukazPolozka>
	{
		public const string TABLE_NAME = "DarkovyPoukazPolozka";
		public override string DBTableName { get { return TABLE_NAME; } }
		
		/// <summary>
		/// Every column is read by name, and ReadFromFinish is called only after all properties are
		/// set. Nazev goes through its setter, so a stored value also passes the length check.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			CenaBezDPH = rd.GetDecimal("CenaBezDPH");
			DarkovyPoukazID = rd.GetInt32("DarkovyPoukazID");
			DphID = rd.GetInt32("DphID");
			ID = rd.GetInt32("ID");
			Mnozstvi = rd.GetDecimal("Mnozstvi");
			Nazev = rd.GetString("Nazev");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			// Names not listed here are ignored without error. Decimals are parsed with
			// Culture.enUS, while SetImportValue uses Culture.csCZ, so the same text can parse
			// differently on the two paths.
			switch (strName)
			{
				case "CenaBezDPH":
					CenaBezDPH = objValue.ToDecimalOrDefault(Culture.enUS);
					break;
				case "DarkovyPoukazID":
					DarkovyPoukazID = objValue.ToIntOrDefault();
					break;
				case "DphID":
					DphID = objValue.ToIntOrDefault();
					break;
				case "ID":
					ID = objValue.ToIntOrDefault();
					break;
				case "Mnozstvi":
					Mnozstvi = objValue.ToDecimalOrDefault(Culture.enUS);
					break;
				case "Nazev":
					Nazev = objValue as string;
					break;
			}
		}
		
		/// <summary>
		/// The order here must match the Add calls in SqlToTextBuilder, so change both together.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CenaBezDPH;DarkovyPoukazID;DphID;ID;Mnozstvi;Nazev";
		
		/// <summary>
		/// ID is added only when bSaveID is set. The two foreign keys pass through
		/// NullifyZero(true), while the decimals are stored as they are.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CenaBezDPH"] = CenaBezDPH;
			dict["DarkovyPoukazID"] = DarkovyPoukazID.NullifyZero(true);
			dict["DphID"] = DphID.NullifyZero(true);
			dict["Mnozstvi"] = Mnozstvi;
			dict["Nazev"] = Nazev;
			if (bSaveID)
				dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddDecimal(rd["CenaBezDPH"], sb);
			Utils.AddInt(rd["DarkovyPoukazID"], sb);
			Utils.AddInt(rd["DphID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddDecimal(rd["Mnozstvi"], sb);
			Utils.AddString(rd["Nazev"], sb);
		}
		
		/// <summary>
		/// Import strings are parsed with Culture.csCZ. Nazev is passed through
		/// Utils.ToStringFromExport before its setter checks the length.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "CenaBezDPH":
					CenaBezDPH = strValue.ToDecimalOrDefault(Culture.csCZ);
					break;
				case "DarkovyPoukazID":
					DarkovyPoukazID = strValue.ToIntOrDefault();
					break;
				case "DphID":
					DphID = strValue.ToIntOrDefault();
					break;
				case "ID":
					ID = strValue.ToIntOrDefault();
					break;
				case "Mnozstvi":
					Mnozstvi = strValue.ToDecimalOrDefault(Culture.csCZ);
					break;
				case "Nazev":
					Nazev = Utils.ToStringFromExport(strValue);
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = {"CenaBezDPH", "DarkovyPoukazID", "DphID", "ID", "Mnozstvi", "Nazev"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual decimal CenaBezDPH { get; set; }
		public virtual int DarkovyPoukazID { get; set; }
		public virtual int DphID { get; set; }
		public virtual decimal Mnozstvi { get; set; }
		
		public const int Nazev_MaxLength = 250;
		protected string _strNazev;
		public virtual string Nazev
		{
			get { return _strNazev; }
			set
			{
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}

		/// <summary>
		/// Nothing is cached: every get runs SelectByID with the current DarkovyPoukazID, and
		/// setting null stores 0.
		/// </summary>
		public virtual DarkovyPoukaz DarkovyPoukaz
		{
			get { return DataSource.SelectByID<DarkovyPoukaz>(DarkovyPoukazID); }
			set { DarkovyPoukazID = value?.ID ?? 0; }
		}
		public virtual CiselnikDPH Dph
		{
			get { return DataSource.SelectByID<CiselnikDPH>(DphID); }
			set { DphID = value?.ID ?? 0; }
		}
		
		protected override bool IsEmptyRaw
		{
			get
			{
				// ID is left out, so an object holding only an ID still counts as empty.
				return CenaBezDPH.IsEmpty() && DarkovyPoukazID.IsEmpty() && DphID.IsEmpty() && Mnozstvi.IsEmpty() && Nazev.IsEmpty();
			}
		}

		/// <summary>
		/// CopyToEx runs first, then every column including ID is copied. Nazev goes through the
		/// target's setter and is length-checked again.
		/// </summary>
		public override void CopyTo(DarkovyPoukazPolozka a)
		{
			CopyToEx(a);
			
			a.CenaBezDPH = CenaBezDPH;
			a.DarkovyPoukazID = DarkovyPoukazID;
			a.DphID = DphID;
			a.ID = ID;
			a.Mnozstvi = Mnozstvi;
			a.Nazev = Nazev;
		}

		public override bool Equals(DarkovyPoukazPolozka b) { return this.EqualsDataEx(b); }
		public override bool EqualsDataEx(DarkovyPoukazPolozka b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			
			if (CenaBezDPH != b.CenaBezDPH) return false;
			if (DarkovyPoukazID != b.DarkovyPoukazID) return false;
			if (DphID != b.DphID) return false;
			if (ID != b.ID) return false;
			if (Mnozstvi != b.Mnozstvi) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			
			return true;
		}
			
		/// <summary>
		/// Loads the Dph record on each access and lets it convert the net unit price into a price
		/// with VAT.
		/// </summary>
		public decimal CenaSDPHJednotkova { get { return Dph.ComputeCenaSDPH_Presna(CenaBezDPH); } }
		/// <summary>
		/// The total is the unit price with VAT times Mnozstvi; for example, 121 times 2 gives 242.
		/// Each read repeats the Dph lookup.
		/// </summary>
		public decimal CenaSDPHCelkova { get { return CenaSDPHJednotkova*Mnozstvi; } }
		
		public DarkovyPoukazPolozka(IDataManager dataSource) : base(dataSource) { }
	}
}
