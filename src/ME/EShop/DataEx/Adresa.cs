/*
 * Maps address rows of the Adresy table and converts them to and from two other forms: a JSDict
 * for JS serialization, and an I_Adresa_Data made through the Cms visitor-status services. Column
 * names come from private constants shared by the read, set, save, export and import members, and
 * the four text fields are length-checked in their setters. CelaAdresa and UliceACP build display
 * strings from the parts. Country, CountryCeskyNazev and the Kids_ arrays load related rows
 * through DataSource on each access. Neither the JSDict form nor the I_Adresa_Data form carries
 * ID.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Sys.Globalization;
using FentaNex.Data.RemoteSql;
using ME.Ut;
using ME.EShop.Common;
using FentaNex.FileFormat.JavaScript;
using ME.EShop.DataEx;
using Alvivel.Interfaces.Cms;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

namespace ME.EShop.DataEx
{
	public class Adresa : BaseDataObjectEx<Adresa>, ISerializeJSDict
	{

		public const string TABLE_NAME = "Adresy";
		public override string DBTableName { get { return TABLE_NAME; } }

		public const int CisloPopisne_MaxLength = 50;
		protected string _strCisloPopisne;
		private const string CISLO_POPISNE = "CisloPopisne";
		public const int Obec_MaxLength = 150;
		protected string _strObec;
		private const string OBEC = "Obec";
		public const int PSC_MaxLength = 20;
		protected string _strPSC;
		private const string _PSC = "PSC";
		public const int Ulice_MaxLength = 150;
		protected string _strUlice;
		private const string ULICE = "Ulice";
		private const string COUNTRY_ID = "CountryID";
		/// <summary>
		/// ReadFromFinish runs last, after the length-checked setters have taken every column.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			CisloPopisne = rd.GetString(CISLO_POPISNE);
			CountryID = rd.GetInt32(COUNTRY_ID);
			ID = rd.GetInt32("ID");
			Obec = rd.GetString(OBEC);
			PSC = rd.GetString(_PSC);
			Ulice = rd.GetString(ULICE);
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case CISLO_POPISNE: CisloPopisne = objValue as string; break;
				case COUNTRY_ID: CountryID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case OBEC: Obec = objValue as string; break;
				case _PSC: PSC = objValue as string; break;
				case ULICE: Ulice = objValue as string; break;
			}
		}

		/// <summary>
		/// Only CountryID passes through NullifyZero, and ID is added only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict[CISLO_POPISNE] = CisloPopisne;
			dict[COUNTRY_ID] = CountryID.NullifyZero();
			dict[OBEC] = Obec;
			dict[_PSC] = PSC;
			dict[ULICE] = Ulice;
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "CisloPopisne;CountryID;ID;Obec;PSC;Ulice";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddString(rd[CISLO_POPISNE], sb);
			Utils.AddInt(rd[COUNTRY_ID], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd[OBEC], sb);
			Utils.AddString(rd[_PSC], sb);
			Utils.AddString(rd[ULICE], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case CISLO_POPISNE: CisloPopisne = Utils.ToStringFromExport(strValue); break;
				case COUNTRY_ID: CountryID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case OBEC: Obec = Utils.ToStringFromExport(strValue); break;
				case _PSC: PSC = Utils.ToStringFromExport(strValue); break;
				case ULICE: Ulice = Utils.ToStringFromExport(strValue); break;
			}
		}

		/// <summary>
		/// Holds the same names as the private constants, written out as literals.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {"CisloPopisne", "CountryID", "ID", "Obec", "PSC", "Ulice"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual string CisloPopisne
		{
			get { return _strCisloPopisne; }
			set { Utils__.CheckLength(value, CISLO_POPISNE, CisloPopisne_MaxLength); _strCisloPopisne = value; }
		}

		public virtual int CountryID {get; set;}
		public virtual string Obec
		{
			get { return _strObec; }
			set { Utils__.CheckLength(value, OBEC, Obec_MaxLength); _strObec = value; }
		}

		public virtual string PSC
		{
			get { return _strPSC; }
			set { Utils__.CheckLength(value, _PSC, PSC_MaxLength); _strPSC = value; }
		}

		public virtual string Ulice
		{
			get { return _strUlice; }
			set { Utils__.CheckLength(value, ULICE, Ulice_MaxLength); _strUlice = value; }
		}


		public virtual Country Country
		{
			get { return DataSource.SelectByID<Country>(CountryID); }
			set { CountryID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Each of these three arrays is a new query for rows whose AdresaID equals this ID. An ID
		/// of 0 or less gives an empty array without a query.
		/// </summary>
		public virtual Subjekt[] Kids_Subjekty { get { return ID > 0 ? DataSource.SelectWhereArray<Subjekt, int>("AdresaID", ID, (Subjekt a) => a.AdresaID) : new Subjekt[0]; } }
		public virtual CKHotel[] Kids_CKHotely { get { return ID > 0 ? DataSource.SelectWhereArray<CKHotel, int>("AdresaID", ID, (CKHotel a) => a.AdresaID) : new CKHotel[0]; } }
		public virtual BankovniSpojeni[] Kids_BankovniSpojeni { get { return ID > 0 ? DataSource.SelectWhereArray<BankovniSpojeni, int>("AdresaID", ID, (BankovniSpojeni a) => a.AdresaID) : new BankovniSpojeni[0]; } }
		/// <summary>
		/// ID is not part of the check, so an address with only an ID counts as empty.
		/// SerializationNeededReason and SerializeToJSDict depend on this.
		/// </summary>
		protected override bool IsEmptyRaw { get { return CisloPopisne.IsEmpty() && CountryID.IsEmpty() && Obec.IsEmpty() && PSC.IsEmpty() && Ulice.IsEmpty(); } }

		public override void CopyTo(Adresa a)
		{
			base.CopyToEx(a);
			a.CisloPopisne = CisloPopisne;
			a.CountryID = CountryID;
			a.ID = ID;
			a.Obec = Obec;
			a.PSC = PSC;
			a.Ulice = Ulice;
		}

		public override bool Equals(Adresa b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(Adresa b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (!CisloPopisne.EqualsNotNull(b.CisloPopisne)) return false;
			if (CountryID != b.CountryID) return false;
			if (ID != b.ID) return false;
			if (!Obec.EqualsNotNull(b.Obec)) return false;
			if (!PSC.EqualsNotNull(b.PSC)) return false;
			if (!Ulice.EqualsNotNull(b.Ulice)) return false;
			return true;
		}


		/// <summary>
		/// Joins Ulice and CisloPopisne with a space, then PSC and Obec with a space, and puts ", "
		/// between the two halves only when both are non-empty. For Ulice "A", CisloPopisne "5", an
		/// empty PSC and Obec "B", the halves are "A 5" and "B", giving "A 5, B". With no street or
		/// number, only "B" is returned. A null Ulice with a number gives just the number, because
		/// concatenating null adds nothing.
		/// </summary>
		public string CelaAdresa
		{
			get
			{
				string strULCP = Ulice;
				if (Ut.Text.IsNotEmpty(CisloPopisne)) { if (Ut.Text.IsNotEmpty(strULCP)) strULCP += " "; strULCP += CisloPopisne; }
				string strPSCObec = PSC;
				if (Ut.Text.IsNotEmpty(Obec)) { if (Ut.Text.IsNotEmpty(strPSCObec)) strPSCObec += " "; strPSCObec += Obec; }
				if (Ut.Text.IsEmpty(strULCP)) return strPSCObec;
				else if (Ut.Text.IsEmpty(strPSCObec)) return strULCP; return strULCP + ", " + strPSCObec;
			}//get
		}//CelaAdresa

		public string UliceACP
		{
			get {
				string strULCP = Ulice;
				if (Ut.Text.IsNotEmpty(CisloPopisne)) { if (Ut.Text.IsNotEmpty(strULCP)) strULCP += " "; strULCP += CisloPopisne; }
				return strULCP;
			}//get
		}//UliceACP

		public string CountryCeskyNazev
		{
			// The check on 0 skips the lookup for an unset country. For a nonzero ID, the Country
			// row is loaded and its CeskyNazev is read.
			get { if (CountryID != 0) return Country.CeskyNazev; else return null; }
		}


		public static ME.DataGridEx.GridFormatter GridFormat
		{
			get
			{
				// A new formatter is built on every access.
				return new ME.DataGridEx.GridFormatter();
			}
		}

		/// <summary>
		/// Returns text only when the address holds data; SerializeToJSDict reads null here as
		/// nothing to write.
		/// </summary>
		public string SerializationNeededReason
		{
			get
			{
				if (!IsEmpty) return "Adresa: !IsEmpty";
				return null;
			}//get
		}//SerializationNeededReason


		public Adresa(IDataManager dataSource) : base(dataSource) { }


		public void SetCountryByCeskyNazev(string strNazev)
		{
			// When no Country matches, this throws ExceptionMessage with a Czech message and the
			// given name, and CountryID stays unchanged.
			Country c = DataEx.Country.FindByCeskyNazev(strNazev, DataSource);
			if (c == null) throw new ExceptionMessage("Země daného názvu nenalezena: " + strNazev);
			Country = c;
		}//SetCountryByCeskyNazev


		public JSDict SerializeToJSDict()
		{
			if (SerializationNeededReason == null) return null;
			JSDict ret = new JSDict(160);
			JSDict items = ret;
			items[ULICE] = Ulice;
			items[CISLO_POPISNE] = CisloPopisne;
			items[OBEC] = Obec;
			items[_PSC] = PSC;
			// A zero CountryID goes through ToIntXOrNullWhenDefault. On reading, GetValueOrDefault
			// turns an absent value back into 0.
			items[COUNTRY_ID] = CountryID.ToIntXOrNullWhenDefault();
			return ret;
		}

		public void DeserializeFromJSDict(JSDict dict)
		{
			// A null dict leaves every field unchanged.
			if (dict == null) return;
			Ulice = dict.GetString(ULICE);
			CisloPopisne = dict.GetString(CISLO_POPISNE);
			Obec = dict.GetString(OBEC);
			PSC = dict.GetString(_PSC);
			CountryID = dict.GetIntX(COUNTRY_ID).GetValueOrDefault();
		}
		
		
		internal I_Adresa_Data SaveToData()
		{
			// Empty strings pass through NullifyEmpty and CountryID through NullifyZero. ID is not
			// passed, so the result carries only the address parts.
			I_Adresa_Data item = DataSource.CF.Cms.VisitorStatusServices.NewAdresa(
				Ulice.NullifyEmpty(),
				CisloPopisne.NullifyEmpty(),
				Obec.NullifyEmpty(),
				PSC.NullifyEmpty(),
				CountryID.NullifyZero()
			);
			return item;
		}
		
		public static Adresa CreateFromData(I_Adresa_Data src, IDataManager dataSource)
		{
			// A null source gives null. Otherwise the new object keeps ID 0, a null CountryID
			// becomes 0, and the strings still go through the length-checking setters.
			if (src == null) return null;
			Adresa ret = new Adresa(dataSource) {
				
				Ulice = src.Ulice,
				CisloPopisne = src.CisloPopisne,
				Obec = src.Obec,
				PSC = src.PSC,
				CountryID = src.CountryID.GetValueOrDefault()
			};
			return ret;
		}


	}//Adresa
} //namespace ME.EShop.DataEx
