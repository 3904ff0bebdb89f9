/*
 * Represents one hotel reservation row. It loads the row from a SqlDataReader or takes values by
 * column name, from objects or from export text. It writes the row to a dictionary, to export text
 * or to a JS dictionary, and reads it back from a JS dictionary. Linked payment, price and orderer
 * records are resolved through DataSource from the stored IDs. Dates, nights, rooms, availability
 * and total price are all derived from the child HotelRezervaceDen day records, which are queried
 * again on every read. PrvniVolneCisloRezervace hands out new reservation numbers by advancing a
 * counter kept in HotelNastaveni.
 */
using System;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using ME.EShop.Common;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Scalar fields live in plain properties and four length-checked strings. Relations are not
	/// stored as objects: only their IDs are kept, and the related records are looked up again on
	/// every access.
	/// </summary>
	public class HotelRezervace : BaseDataObjectEx<HotelRezervace>, FentaNex.FileFormat.JavaScript.ISerializeJSDict
	{
		public const string TABLE_NAME = "HotelRezervace";
		/// <summary>
		/// Column order here matches the order SqlToTextBuilder writes values and the order of
		/// DATA_MEMBER_NAMES. A new column must be added in the same position in all three, and
		/// also to SetImportValue.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CelkovaCenaID;CenaDite;CenaDospely;CisloRezervace;FakturaURL;ID;ObjednavatelID;PlatbaKartouResult;PocetDeti;PocetDospelych;PouzeBlokace;Poznamka;Stat;UseSimpleCena;ZpusobPlatbyID";
		/// <summary>
		/// These limits are passed to Utils__.CheckLength by the matching string setters, so every
		/// assignment path is checked against them.
		/// </summary>
		public const int FakturaURL_MaxLength = 250;
		public const int PlatbaKartouResult_MaxLength = 1000;
		public const int Poznamka_MaxLength = 2000;
		public const int Stat_MaxLength = 250;
		protected string _strFakturaURL;
		/// <summary>
		/// Protected data for use in accessors.
		/// </summary>
		protected string _strPlatbaKartouResult;
		protected string _strPoznamka;
		protected string _strStat;
		/// <summary>
		/// Column-name keys shared by the reader, SetValue, SaveToDict, export, import and JS
		/// serialization. The ID column uses the literal "ID" everywhere instead.
		/// </summary>
		private const string OBJEDNAVATEL_ID = "ObjednavatelID";
		private const string CISLO_REZERVACE = "CisloRezervace";
		private const string POUZE_BLOKACE = "PouzeBlokace";
		private const string ZPUSOB_PLATBYID = "ZpusobPlatbyID";
		private const string POZNAMKA = "Poznamka";
		private const string CELKOVA_CENA_ID = "CelkovaCenaID";
		private const string FAKTURA_URL = "FakturaURL";
		private const string STAT = "Stat";
		private const string PLATBA_KARTOU_RESULT = "PlatbaKartouResult";
		private const string POCET_DETI = "PocetDeti";
		private const string POCET_DOSPELYCH = "PocetDospelych";
		private const string CENA_DOSPELY = "CenaDospely";
		private const string CENA_DITE = "CenaDite";
		private const string USE_SIMPLE_CENA = "UseSimpleCena";


		/// <summary>
		/// Name of the database table.
		/// </summary>
		public override string DBTableName => TABLE_NAME;

		/// <summary>
		/// Read from sql datareader.
		/// </summary>
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			// Columns are read by name, so the order of reads is free. ReadFromFinish is called
			// only after all fields are assigned.
			CelkovaCenaID = rd.GetInt32(CELKOVA_CENA_ID);
			CenaDite = rd.GetDecimal(CENA_DITE);
			CenaDospely = rd.GetDecimal(CENA_DOSPELY);
			CisloRezervace = rd.GetInt32(CISLO_REZERVACE);
			FakturaURL = rd.GetString(FAKTURA_URL);
			ID = rd.GetInt32("ID");
			ObjednavatelID = rd.GetInt32(OBJEDNAVATEL_ID);
			PlatbaKartouResult = rd.GetString(PLATBA_KARTOU_RESULT);
			PocetDeti = rd.GetInt32(POCET_DETI);
			PocetDospelych = rd.GetInt32(POCET_DOSPELYCH);
			PouzeBlokace = rd.GetBool(POUZE_BLOKACE);
			Poznamka = rd.GetString(POZNAMKA);
			Stat = rd.GetString(STAT);
			UseSimpleCena = rd.GetBool(USE_SIMPLE_CENA);
			ZpusobPlatbyID = rd.GetInt32(ZPUSOB_PLATBYID);
			ReadFromFinish();
		}

		/// <summary>
		/// Sets value by column name.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			// A name that matches no case is ignored without error. Numbers and bools that cannot
			// be converted fall back to 0 or false. A value that is not a string becomes null for
			// the text fields, because of the as cast.
			switch (strName)
			{
				case CELKOVA_CENA_ID:
					CelkovaCenaID = objValue.ToIntOrDefault(0);
					break;
				case CENA_DITE:
					// Object values are converted with en-US culture, where the decimal separator
					// is a dot. Import text in SetImportValue uses cs-CZ instead, where the
					// separator is a comma.
					CenaDite = objValue.ToDecimalOrDefault(FentaNex.Sys.Globalization.Culture.enUS, 0m);
					break;
				case CENA_DOSPELY:
					CenaDospely = objValue.ToDecimalOrDefault(FentaNex.Sys.Globalization.Culture.enUS, 0m);
					break;
				case CISLO_REZERVACE:
					CisloRezervace = objValue.ToIntOrDefault(0);
					break;
				case FAKTURA_URL:
					FakturaURL = objValue as string;
					break;
				case "ID":
					ID = objValue.ToIntOrDefault(0);
					break;
				case OBJEDNAVATEL_ID:
					ObjednavatelID = objValue.ToIntOrDefault(0);
					break;
				case PLATBA_KARTOU_RESULT:
					PlatbaKartouResult = objValue as string;
					break;
				case POCET_DETI:
					PocetDeti = objValue.ToIntOrDefault(0);
					break;
				case POCET_DOSPELYCH:
					PocetDospelych = objValue.ToIntOrDefault(0);
					break;
				case POUZE_BLOKACE:
					PouzeBlokace = objValue.ToBoolOrDefault(false);
					break;
				case POZNAMKA:
					Poznamka = objValue as string;
					break;
				case STAT:
					Stat = objValue as string;
					break;
				case USE_SIMPLE_CENA:
					UseSimpleCena = objValue.ToBoolOrDefault(false);
					break;
				case ZPUSOB_PLATBYID:
					ZpusobPlatbyID = objValue.ToIntOrDefault(0);
					break;
			}
		}

		/// <summary>
		/// Save to dictionary.
		/// </summary>
		public override void SaveToDict(System.Collections.Generic.IDictionary<string, object> dict, bool bSaveID)
		{
			// Only the three foreign-key columns go through NullifyZero; counts and prices are
			// stored exactly as held.
			dict[CELKOVA_CENA_ID] = CelkovaCenaID.NullifyZero(true);
			dict[CENA_DITE] = CenaDite;
			dict[CENA_DOSPELY] = CenaDospely;
			dict[CISLO_REZERVACE] = CisloRezervace;
			dict[FAKTURA_URL] = FakturaURL;
			dict[OBJEDNAVATEL_ID] = ObjednavatelID.NullifyZero(true);
			dict[PLATBA_KARTOU_RESULT] = PlatbaKartouResult;
			dict[POCET_DETI] = PocetDeti;
			dict[POCET_DOSPELYCH] = PocetDospelych;
			dict[POUZE_BLOKACE] = PouzeBlokace;
			dict[POZNAMKA] = Poznamka;
			dict[STAT] = Stat;
			dict[USE_SIMPLE_CENA] = UseSimpleCena;
			dict[ZPUSOB_PLATBYID] = ZpusobPlatbyID.NullifyZero(true);
			// ID is written only when asked, so the same method can fill values both for a new row
			// and for an existing one.
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Create big sql text for import/export.
		/// </summary>
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			// Values are taken from the reader by name but appended in header order, so the output
			// lines up with SqlToTextBuilderHeader column for column.
			Utils.AddInt(rd[CELKOVA_CENA_ID], sb);
			Utils.AddDecimal(rd[CENA_DITE], sb);
			Utils.AddDecimal(rd[CENA_DOSPELY], sb);
			Utils.AddInt(rd[CISLO_REZERVACE], sb);
			Utils.AddString(rd[FAKTURA_URL], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd[OBJEDNAVATEL_ID], sb);
			Utils.AddString(rd[PLATBA_KARTOU_RESULT], sb);
			Utils.AddInt(rd[POCET_DETI], sb);
			Utils.AddInt(rd[POCET_DOSPELYCH], sb);
			Utils.AddBool(rd[POUZE_BLOKACE], sb);
			Utils.AddString(rd[POZNAMKA], sb);
			Utils.AddString(rd[STAT], sb);
			Utils.AddBool(rd[USE_SIMPLE_CENA], sb);
			Utils.AddInt(rd[ZPUSOB_PLATBYID], sb);
		}
		/// <summary>
		/// Sets value by column name for export/import.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			// Counterpart of SetValue for export text. Decimals parse with Czech culture, so
			// "12,5" gives 12.5, and unparsable numbers give 0. Strings pass through
			// Utils.ToStringFromExport rather than being taken raw.
			switch (strName)
			{
				case CELKOVA_CENA_ID:
					CelkovaCenaID = strValue.ToIntOrDefault(0);
					break;
				case CENA_DITE:
					CenaDite = strValue.ToDecimalOrDefault(Culture.csCZ, 0m);
					break;
				case CENA_DOSPELY:
					CenaDospely = strValue.ToDecimalOrDefault(Culture.csCZ, 0m);
					break;
				case CISLO_REZERVACE:
					CisloRezervace = strValue.ToIntOrDefault(0);
					break;
				case FAKTURA_URL:
					FakturaURL = Utils.ToStringFromExport(strValue);
					break;
				case "ID":
					ID = strValue.ToIntOrDefault(0);
					break;
				case OBJEDNAVATEL_ID:
					ObjednavatelID = strValue.ToIntOrDefault(0);
					break;
				case PLATBA_KARTOU_RESULT:
					PlatbaKartouResult = Utils.ToStringFromExport(strValue);
					break;
				case POCET_DETI:
					PocetDeti = strValue.ToIntOrDefault(0);
					break;
				case POCET_DOSPELYCH:
					PocetDospelych = strValue.ToIntOrDefault(0);
					break;
				case POUZE_BLOKACE:
					PouzeBlokace = strValue.ToBoolOrDefault(false);
					break;
				case POZNAMKA:
					Poznamka = Utils.ToStringFromExport(strValue);
					break;
				case STAT:
					Stat = Utils.ToStringFromExport(strValue);
					break;
				case USE_SIMPLE_CENA:
					UseSimpleCena = strValue.ToBoolOrDefault(false);
					break;
				case ZPUSOB_PLATBYID:
					ZpusobPlatbyID = strValue.ToIntOrDefault(0);
					break;
			}
		}

		/// <summary>
		/// List of data members - intended for ME.EShop data structure resolution.
		/// </summary>
		public override string[] DataMemberNames => DATA_MEMBER_NAMES;

		/// <summary>
		/// Same names and order as SqlToTextBuilderHeader; exposed per instance through
		/// DataMemberNames.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {
			CELKOVA_CENA_ID,
			CENA_DITE,
			CENA_DOSPELY,
			CISLO_REZERVACE,
			FAKTURA_URL,
			"ID",
			OBJEDNAVATEL_ID,
			PLATBA_KARTOU_RESULT,
			POCET_DETI,
			POCET_DOSPELYCH,
			POUZE_BLOKACE,
			POZNAMKA,
			STAT,
			USE_SIMPLE_CENA,
			ZPUSOB_PLATBYID
		};


		public virtual int CelkovaCenaID { get; set; }
		public virtual decimal CenaDite { get; set; }
		public virtual decimal CenaDospely { get; set; }
		/// <summary>
		/// Cislo rezervace v HotelSystemu.<br />
		/// </summary>
		public virtual int CisloRezervace { get; set; }
		/// <summary>
		/// The length check runs before the field is stored, so ReadFrom, SetValue, import and JS
		/// deserialization all go through it.
		/// </summary>
		public virtual string FakturaURL
		{
			get => _strFakturaURL;
			set
			{
				Utils__.CheckLength(value, FAKTURA_URL, FakturaURL_MaxLength);
				_strFakturaURL = value;
			}
		}
		public virtual int ObjednavatelID { get; set; }
		public virtual string PlatbaKartouResult
		{
			get => _strPlatbaKartouResult;
			set
			{
				Utils__.CheckLength(value, PLATBA_KARTOU_RESULT, PlatbaKartouResult_MaxLength);
				_strPlatbaKartouResult = value;
			}
		}
		public virtual int PocetDeti { get; set; }
		public virtual int PocetDospelych { get; set; }
		/// <summary>
		/// True pokud rezervace je pouze blokace.<br />
		/// </summary>
		public virtual bool PouzeBlokace { get; set; }
		public virtual string Poznamka
		{
			get => _strPoznamka;
			set
			{
				Utils__.CheckLength(value, "Poznamka", Poznamka_MaxLength);
				_strPoznamka = value;
			}
		}
		public virtual string Stat
		{
			get => _strStat;
			set
			{
				Utils__.CheckLength(value, "Stat", Stat_MaxLength);
				_strStat = value;
			}
		}
		/// <summary>
		/// Use simple cena
		/// </summary>
		public virtual bool UseSimpleCena { get; set; }
		public virtual int ZpusobPlatbyID { get; set; }

		/// <summary>
		/// Nacte zaznam podle ID.<br />
		/// pokud je null, ulozi ID=0<br />
		/// </summary>
		public virtual Cena CelkovaCena
		{
			// Each read issues a fresh SelectByID with the current ID. Callers that need the
			// record more than once should hold it in a local, as ZpusobPlatbyTyp does.
			get => DataSource.SelectByID<Cena>(CelkovaCenaID);
			set => CelkovaCenaID = value?.ID ?? 0;
		}
		/// <summary>
		/// Nacte zaznam podle ID.<br />
		/// pokud je null, ulozi ID=0<br />
		/// </summary>
		public virtual Osoba Objednavatel
		{
			get => DataSource.SelectByID<Osoba>(ObjednavatelID);
			set => ObjednavatelID = value?.ID ?? 0;
		}
		/// <summary>
		/// Nacte zaznam podle ID.<br />
		/// pokud je null, ulozi ID=0<br />
		/// </summary>
		public virtual HotelZpusobPlatby ZpusobPlatby
		{
			get => DataSource.SelectByID<HotelZpusobPlatby>(ZpusobPlatbyID);
			set => ZpusobPlatbyID = value?.ID ?? 0;
		}
		/// <summary>
		/// All linked HotelRezervaceDen - all HotelRezervaceDen records where RezervaceID is this ID
		/// </summary>
		public virtual HotelRezervaceDen[] Kids_HotelRezervaceDen => ID > 0 ? DataSource.SelectWhereArray<HotelRezervaceDen, int>("RezervaceID", ID, a => a.RezervaceID) : new HotelRezervaceDen[] { };


		/// <summary>
		/// *INTERNAL* for IsEmpty access
		/// </summary>
		protected override bool IsEmptyRaw
		{
			// Checks only data fields, not ID, so a record with just an ID assigned still counts
			// as empty.
			get
			{
				// The trailing true lets every field line end with &&, so lines can be added or
				// removed without touching the last one.
				return
					CelkovaCenaID.IsEmpty() &&
					CenaDite.IsEmpty() &&
					CenaDospely.IsEmpty() &&
					CisloRezervace.IsEmpty() &&
					FakturaURL.IsEmpty() &&
					ObjednavatelID.IsEmpty() &&
					PlatbaKartouResult.IsEmpty() &&
					PocetDeti.IsEmpty() &&
					PocetDospelych.IsEmpty() &&
					PouzeBlokace.IsEmpty() &&
					Poznamka.IsEmpty() &&
					Stat.IsEmpty() &&
					UseSimpleCena.IsEmpty() &&
					ZpusobPlatbyID.IsEmpty() &&
					true;
			}
		}

		/// <summary>
		/// Copy all fields to target instance
		/// </summary>
		public override void CopyTo(HotelRezervace a)
		{
			// Base fields are copied by CopyToEx first, then every data field including ID. The
			// target therefore ends up with the same identity.
			CopyToEx(a);
			a.CelkovaCenaID = CelkovaCenaID;
			a.CenaDite = CenaDite;
			a.CenaDospely = CenaDospely;
			a.CisloRezervace = CisloRezervace;
			a.FakturaURL = FakturaURL;
			a.ID = ID;
			a.ObjednavatelID = ObjednavatelID;
			a.PlatbaKartouResult = PlatbaKartouResult;
			a.PocetDeti = PocetDeti;
			a.PocetDospelych = PocetDospelych;
			a.PouzeBlokace = PouzeBlokace;
			a.Poznamka = Poznamka;
			a.Stat = Stat;
			a.UseSimpleCena = UseSimpleCena;
			a.ZpusobPlatbyID = ZpusobPlatbyID;
		}

		/// <summary>
		/// Compares only data fields
		/// </summary>
		public override bool Equals(HotelRezervace b)
		{
			// Equality is data equality; it delegates fully to EqualsDataEx.
			return EqualsDataEx(b);
		}

		/// <summary>
		/// Compares only data fields - with private
		/// </summary>
		public override bool EqualsDataEx(HotelRezervace b)
		{
			// A null argument gives false. The base fields are checked through EqualsEx before any
			// field here. Strings are compared with EqualsNotNull and all other fields with ==,
			// and the first mismatch returns false.
			if (b == null)
				return false;
			else if (!EqualsEx(b))
				return false;
			else if (!(CelkovaCenaID == b.CelkovaCenaID))
				return false;
			else if (CenaDite != b.CenaDite)
				return false;
			else if (CenaDospely != b.CenaDospely)
				return false;
			else if (!(CisloRezervace == b.CisloRezervace))
				return false;
			else if (!FakturaURL.EqualsNotNull(b.FakturaURL))
				return false;
			else if (!(ID == b.ID))
				return false;
			else if (!(ObjednavatelID == b.ObjednavatelID))
				return false;
			else if (!PlatbaKartouResult.EqualsNotNull(b.PlatbaKartouResult))
				return false;
			else if (!(PocetDeti == b.PocetDeti))
				return false;
			else if (!(PocetDospelych == b.PocetDospelych))
				return false;
			else if (!(PouzeBlokace == b.PouzeBlokace))
				return false;
			else if (!Poznamka.EqualsNotNull(b.Poznamka))
				return false;
			else if (!Stat.EqualsNotNull(b.Stat))
				return false;
			else if (!(UseSimpleCena == b.UseSimpleCena))
				return false;
			else if (!(ZpusobPlatbyID == b.ZpusobPlatbyID))
				return false;
			else
				return true;
		}

		/// <summary>
		/// On get, the linked payment record is resolved once; if there is none, the result is
		/// ETyp.NN. On set, the record for the type is looked up through GetZpusobPlatby and its ID
		/// is stored, or 0 when the lookup yields null.
		/// </summary>
		public HotelZpusobPlatby.ETyp ZpusobPlatbyTyp
		{
			get
			{
				var z = ZpusobPlatby;
				if (z != null)
					return z.Typ;
				else
					return HotelZpusobPlatby.ETyp.NN;
			}
			set
			{
				var z = HotelZpusobPlatby.GetZpusobPlatby(value, DataSource);
				ZpusobPlatby = z;
			}
		}
		/// <summary>
		/// Allocates the next reservation number. All reservations are loaded into a dictionary
		/// keyed by CisloRezervace. The settings counter is then incremented until it hits a number
		/// not in use, and the settings are saved. Example: counter 10 with numbers 11 and 12 taken
		/// steps to 11, then 12, then 13, stores 13 and returns 13.
		/// </summary>
		public static int PrvniVolneCisloRezervace(IDataManager dataSource)
		{
			var nastaveni = HotelNastaveni.GetNastaveni(dataSource);
			SafeDictionary<int, HotelRezervace> dict = new SafeDictionary<int, HotelRezervace>();
			foreach (var c in dataSource.SelectAll<HotelRezervace>())
				dict.Add(c.CisloRezervace, c);
			do { nastaveni.PosledniCisloRezervace++; } while (dict.ContainsKey(nastaveni.PosledniCisloRezervace));
			nastaveni.UpdateSmart();
			return nastaveni.PosledniCisloRezervace;
		}
		private bool InUse { get; } = false;
		public HotelRezervace(IDataManager dataSource)
			: base(dataSource)
		{
		}
		/// <summary>
		/// Vymaze vsechny dny rezervace a potom rezervaci.<br />
		/// </summary>
		public override void Delete()
		{
			// The child day records are deleted one by one before the reservation row itself.
			foreach (HotelRezervaceDen a in Kids_HotelRezervaceDen)
				a.DeleteSmart();
			base.Delete();
		}
		/// <summary>
		/// Zmena terminu rezervace=zmeni datum nastupu a pocet noci<br />
		/// vsech zadanych pokoju rezervace.<br />
		/// </summary>
		/// <param name="dtDatumNastupu">Nove datum nastupu.<br />
		/// </param>
		/// <param name="nPocetNoci">Novy pocet noci.<br />
		/// </param>
		public void SetDatumAPocetNoci(ME.EShop.Data.HotelRezervacePokoj[] arrHotRez, DateTime dtDatumNastupu, int nPocetNoci)
		{
			// All DataSource caches are cleared once, before any room is updated. Each room is
			// then asked to rewrite its day records for the new arrival date and night count,
			// passing itself as the last argument.
			DataSource.Status.ClearAllCaches();
			foreach (var pokoj in arrHotRez)
			{
				pokoj.UpdateRezervaceDny(dtDatumNastupu, nPocetNoci, pokoj);
			}
		}

		/// <summary>
		/// Vrati true pokud rezervace je ve volnem terminu (tj.  ostatni<br />
		/// rezervac nema tim me pokojem co muj pobyt)<br />
		/// </summary>
		public bool JeVolnoVTerminu(DateTime dtPrijezd, int nPocetDni)
		{
			// Returns false at the first day record that reports a clash for the given arrival and
			// length. A reservation with no day records, including one with ID 0, is always
			// reported free.
			foreach (var i in Kids_HotelRezervaceDen)
				if (!i.JeVolnyVTerminu(dtPrijezd, nPocetDni))
					return false;
			return true;
		}

		/// <summary>
		/// Vrati true pokud je rezervace volna v danem dni<br />
		/// </summary>
		public bool JeVolnoVeDni(int nCisloDne)
		{
			// Same scan as JeVolnoVTerminu, but for a single day number; no day records gives
			// true.
			foreach (var i in Kids_HotelRezervaceDen)
				if (!i.JeVolnoVeDni(nCisloDne))
					return false;
			return true;
		}

		/// <summary>
		/// For this reservation computes sum of prices of HotelRezervacePokoj objects.
		/// </summary>
		public decimal TotalPriceSDPH(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			// Sums one price per distinct room from RezervacePokoje, using the reservation-wide
			// arrival date and night count plus that room's bed count. Example: rooms priced 1500
			// and 2000 give 3500. No rooms gives 0. DatumNastupu and PocetNoci query the day
			// records again on every iteration.
			decimal nSum = 0;
			foreach (var c in RezervacePokoje)
			{
				HotelPokoj pokoj = c.Pokoj;
				decimal nPrice = pokoj.ComputeCenaSDPH(currency, skupina, DatumNastupu, PocetNoci, c.PocetLuzek);
				nSum += nPrice;
			}
			return nSum;
		}

		#region ISerializeJSDict Members

		public JSDict SerializeToJSDict()
		{
			// When every field holds its default, null is returned instead of a dictionary.
			// Callers must handle a null result.
			if (!SerializationNeeded)
				return null;
			// The argument is an initial capacity only. Zero and false values are passed through
			// ToNullWhenDefault with the type's default. ID is not part of this dictionary.
			JSDict dict = new JSDict(160);
			dict[OBJEDNAVATEL_ID] = ObjednavatelID.ToNullWhenDefault(0);
			dict[CISLO_REZERVACE] = CisloRezervace.ToNullWhenDefault(0);
			dict[POUZE_BLOKACE] = PouzeBlokace.ToNullWhenDefault(false);
			dict[ZPUSOB_PLATBYID] = ZpusobPlatbyID.ToNullWhenDefault(0);
			dict[POZNAMKA] = Poznamka;
			dict[CELKOVA_CENA_ID] = CelkovaCenaID.ToNullWhenDefault(0);
			dict[FAKTURA_URL] = FakturaURL;
			dict[STAT] = Stat;
			dict[PLATBA_KARTOU_RESULT] = PlatbaKartouResult;
			dict[POCET_DETI] = PocetDeti.ToNullWhenDefault(0);
			dict[POCET_DOSPELYCH] = PocetDospelych.ToNullWhenDefault(0);
			dict[CENA_DOSPELY] = CenaDospely.ToNullWhenDefault(0m);
			dict[CENA_DITE] = CenaDite.ToNullWhenDefault(0m);
			dict[USE_SIMPLE_CENA] = UseSimpleCena.ToNullWhenDefault(false);
			return dict;
		}

		public void DeserializeFromJSDict(JSDict dict)
		{
			if (dict == null)
				return;
			// A null dictionary leaves the object unchanged. Missing numeric or bool keys fall
			// back to 0 or false through GetValueOrDefault. ID is not restored here, so the caller
			// must keep it.
			ObjednavatelID = dict.GetIntX(OBJEDNAVATEL_ID).GetValueOrDefault();
			CisloRezervace = dict.GetIntX(CISLO_REZERVACE).GetValueOrDefault();
			PouzeBlokace = dict.GetBoolX(POUZE_BLOKACE).GetValueOrDefault();
			ZpusobPlatbyID = dict.GetIntX(ZPUSOB_PLATBYID).GetValueOrDefault();
			Poznamka = dict.GetString(POZNAMKA);
			CelkovaCenaID = dict.GetIntX(CELKOVA_CENA_ID).GetValueOrDefault();
			FakturaURL = dict.GetString(FAKTURA_URL);
			Stat = dict.GetString(STAT);
			PlatbaKartouResult = dict.GetString(PLATBA_KARTOU_RESULT);
			PocetDeti = dict.GetIntX(POCET_DETI).GetValueOrDefault();
			PocetDospelych = dict.GetIntX(POCET_DOSPELYCH).GetValueOrDefault();
			CenaDospely = dict.GetDecimalX(CENA_DOSPELY).GetValueOrDefault();
			CenaDite = dict.GetDecimalX(CENA_DITE).GetValueOrDefault();
			UseSimpleCena = dict.GetBoolX(USE_SIMPLE_CENA).GetValueOrDefault();
		}
		#endregion
		/// <summary>
		/// Datum nastupu<br />
		/// </summary>
		public DateTime DatumNastupu { get { HotelRezervaceDen[] r = Kids_HotelRezervaceDen; return HotelRezervaceDen.GetDatumNastupu(r); } }
		/// <summary>
		/// Derived from the current day records by the static helper on every read; nothing is
		/// cached.
		/// </summary>
		public int PocetNoci { get { HotelRezervaceDen[] r = Kids_HotelRezervaceDen; return HotelRezervaceDen.GetPocetNoci(r); } }
		/// <summary>
		/// All pokoje in rezervace
		/// </summary>
		public HotelPokoj[] Pokoje
		{
			get
			{
				// Keyed by PokojID, so a room that appears on several days is listed once, with
				// the Pokoj taken from the first day record met.
				FentaNex.Collections.Generic.SafeDictionary<int, HotelPokoj> arr = new FentaNex.Collections.Generic.SafeDictionary<int, HotelPokoj>();
				foreach (var den in Kids_HotelRezervaceDen)
					if (!arr.ContainsKey(den.PokojID))
						arr.Add(den.PokojID, den.Pokoj);
				return arr.Values.ToArray();
			}
		}
		/// <summary>
		/// All rezervace/pokoje for this rezervace.<br />
		/// </summary>
		public ME.EShop.Data.HotelRezervacePokoj[] RezervacePokoje
		{
			get
			{
				// Builds new, unsaved HotelRezervacePokoj objects on every read, one per distinct
				// room. Bed count comes from the first day record seen for that room. Pokoj and
				// PokojOrig start as the same instance.
				FentaNex.Collections.Generic.SafeDictionary<int, ME.EShop.Data.HotelRezervacePokoj> arr = new FentaNex.Collections.Generic.SafeDictionary<int, ME.EShop.Data.HotelRezervacePokoj>();
				foreach (var den in Kids_HotelRezervaceDen)
					if (!arr.ContainsKey(den.PokojID))
					{
						var pokoj = den.Pokoj;
						var pokojNew = new ME.EShop.Data.HotelRezervacePokoj(this) { Pokoj = pokoj, PokojOrig = pokoj, PocetLuzek = den.PocetPosteli };
						arr.Add(den.PokojID, pokojNew);
					}
				return arr.Values.ToArray();
			}
		}
		/// <summary>
		/// The reason is the single text "Is not empty", or null when no serialization is needed.
		/// </summary>
		public string SerializationNeededReason
		{
			get
			{
				if (SerializationNeeded)
					return "Is not empty";
				return null;
			}
		}
		/// <summary>
		/// Checks the same fields SerializeToJSDict writes, against the same defaults. A field
		/// added there must be added here too, or a record holding only that field serializes to
		/// null. Strings count as set whenever they are not null, so an empty string still returns
		/// true.
		/// </summary>
		public bool SerializationNeeded
		{
			get
			{
				if (InUse)
					return true;
				if (ObjednavatelID != 0)
					return true;
				if (CisloRezervace != 0)
					return true;
				if (PouzeBlokace)
					return true;
				if (ZpusobPlatbyID != 0)
					return true;
				if (Poznamka != null)
					return true;
				if (CelkovaCenaID != 0)
					return true;
				if (FakturaURL != null)
					return true;
				if (Stat != null)
					return true;
				if (PlatbaKartouResult != null)
					return true;
				if (PocetDeti != 0)
					return true;
				if (PocetDospelych != 0)
					return true;
				if (CenaDospely != 0)
					return true;
				if (CenaDite != 0)
					return true;
				if (UseSimpleCena)
					return true;
				return false;
			}
		}
		/// <summary>
		/// Vrati HotelRezervace s danym CisloRezervace<br />
		/// </summary>
		/// <param name="nCislo">Hledane CisloRezervace.<br />
		/// </param>
		public static HotelRezervace FindByCisloRezervace(int nCislo, IDataManager dataSource)
		{
			// Returns whatever SelectWhereFirst yields for that number, meaning the first match
			// when several reservations share it.
			return dataSource.SelectWhereFirst<HotelRezervace, int>(CISLO_REZERVACE, nCislo, a => a.CisloRezervace);
		}
	}
}
