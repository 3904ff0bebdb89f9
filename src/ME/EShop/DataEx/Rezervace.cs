/*
 * Represents a reservation row from the Rezervace table and converts it to and from several forms.
 * These are a SqlDataReader (ReadFrom), named values and exported text (SetValue, SetImportValue),
 * save dictionaries (SaveToDict), a JSDict (SerializeToJSDict, DeserializeFromJSDict) and
 * I_Rezervace_Data service objects (SaveToData, CreateFromData). Most column names come from
 * private constants used by these paths. SqlToTextBuilderHeader and DATA_MEMBER_NAMES repeat them
 * as literals, so a rename must touch both. Navigation properties walk from the reservation's
 * terms to units, apartments and hotels, and from the linked order to prices and items, each step
 * loaded through DataSource. Delete removes linked orders and terms first, then the row itself,
 * then the orderer person.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using FentaNex.IO;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;
using ME.DataGridEx;
using ME.EShop.Common;
using ME.EShop.Data;
using ME.EShop.DataEx;
using Alvivel.Interfaces.Cms;

namespace ME.EShop.DataEx
{	
	public class Rezervace : BaseDataObjectEx<Rezervace>, ISerializeJSDict
	{		
		public const string TABLE_NAME = "Rezervace";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			this.DatumSchvaleni = rd.GetDateTime(DATUM_SCHVALENI);
			this.DatumVytvoreni = rd.GetDateTime(DATUM_VYTVORENI);
			this.ID = rd.GetInt32("ID");
			this.ObjednavatelID = rd.GetInt32(OBJEDNAVATEL_ID);
			this.PoznamkaObjednatele = rd.GetString(POZNAMKA_OBJEDNATELE);
			this.SchvalilUserID = rd.GetInt32(SCHVALIL_USER_ID);
			this.StavRezervaceID = rd.GetInt32(STAV_REZERVACE_ID);
			this.TerminDo = rd.GetDateTime(TERMIN_DO);
			this.TerminOd = rd.GetDateTime(TERMIN_OD);
			// ReadFromFinish runs only after all nine columns are assigned.
			this.ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case DATUM_SCHVALENI:
					// Values set by name parse dates with the en-US culture, while SetImportValue
					// uses cs-CZ, so the same date text can read differently on the two paths.
					this.DatumSchvaleni = objValue.ToDateTimeOrDefault(Culture.enUS);
					break;
				case DATUM_VYTVORENI:
					this.DatumVytvoreni = objValue.ToDateTimeOrDefault(Culture.enUS);
					break;
				case "ID":
					this.ID = objValue.ToIntOrDefault();
					break;
				case OBJEDNAVATEL_ID:
					this.ObjednavatelID = objValue.ToIntOrDefault();
					break;
				case POZNAMKA_OBJEDNATELE:
					this.PoznamkaObjednatele = objValue as string;
					break;
				case SCHVALIL_USER_ID:
					this.SchvalilUserID = objValue.ToIntOrDefault();
					break;
				case STAV_REZERVACE_ID:
					this.StavRezervaceID = objValue.ToIntOrDefault();
					break;
				case TERMIN_DO:
					this.TerminDo = objValue.ToDateTimeOrDefault(Culture.enUS);
					break;
				case TERMIN_OD:
					this.TerminOd = objValue.ToDateTimeOrDefault(Culture.enUS);
					break;							
			}
		}
		
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict[DATUM_SCHVALENI] = this.DatumSchvaleni;
			dict[DATUM_VYTVORENI] = this.DatumVytvoreni;
			// The three foreign-key IDs pass through NullifyZero. Zero is what the navigation
			// setters store when given a null reference.
			dict[OBJEDNAVATEL_ID] = this.ObjednavatelID.NullifyZero();
			dict[POZNAMKA_OBJEDNATELE] = this.PoznamkaObjednatele;
			dict[SCHVALIL_USER_ID] = this.SchvalilUserID.NullifyZero();
			dict[STAV_REZERVACE_ID] = this.StavRezervaceID.NullifyZero();
			dict[TERMIN_DO] = this.TerminDo;
			dict[TERMIN_OD] = this.TerminOd;

			if (bSaveID) dict["ID"] = this.ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			// Values are appended in the order of SqlToTextBuilderHeader: alphabetical by column,
			// with ID third.
			Utils.AddDateTime(rd[DATUM_SCHVALENI], sb);
			Utils.AddDateTime(rd[DATUM_VYTVORENI], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd[OBJEDNAVATEL_ID], sb);
			Utils.AddString(rd[POZNAMKA_OBJEDNATELE], sb);
			Utils.AddInt(rd[SCHVALIL_USER_ID], sb);
			Utils.AddInt(rd[STAV_REZERVACE_ID], sb);
			Utils.AddDateTime(rd[TERMIN_DO], sb);
			Utils.AddDateTime(rd[TERMIN_OD], sb);
		}

		public const string SqlToTextBuilderHeader = "DatumSchvaleni;DatumVytvoreni;ID;ObjednavatelID;PoznamkaObjednatele;SchvalilUserID;StavRezervaceID;TerminDo;TerminOd";
		
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case DATUM_SCHVALENI:
					// Imported dates are parsed with the cs-CZ culture, unlike the en-US culture
					// used by SetValue.
					this.DatumSchvaleni = strValue.ToDateTimeOrDefault(Culture.csCZ);
					break;
				case DATUM_VYTVORENI:
					this.DatumVytvoreni = strValue.ToDateTimeOrDefault(Culture.csCZ);
					break;
				case "ID":
					this.ID = strValue.ToIntOrDefault();
					break;
				case OBJEDNAVATEL_ID:
					this.ObjednavatelID = strValue.ToIntOrDefault();
					break;
				case POZNAMKA_OBJEDNATELE:
					this.PoznamkaObjednatele = Utils.ToStringFromExport(strValue);
					break;
				case SCHVALIL_USER_ID:
					this.SchvalilUserID = strValue.ToIntOrDefault();
					break;
				case STAV_REZERVACE_ID:
					this.StavRezervaceID = strValue.ToIntOrDefault();
					break;
				case TERMIN_DO:
					this.TerminDo = strValue.ToDateTimeOrDefault(Culture.csCZ);
					break;
				case TERMIN_OD:
					this.TerminOd = strValue.ToDateTimeOrDefault(Culture.csCZ);
					break;							
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[]{"DatumSchvaleni","DatumVytvoreni","ID","ObjednavatelID","PoznamkaObjednatele","SchvalilUserID","StavRezervaceID","TerminDo","TerminOd"};
		
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		
		public virtual DateTime DatumSchvaleni { get; set; }
		
		public virtual DateTime DatumVytvoreni { get; set; }
		
		public virtual int ObjednavatelID { get; set; }
		
		protected string _strPoznamkaObjednatele;
		public const int PoznamkaObjednatele_MaxLength = 4000;
		public virtual string PoznamkaObjednatele
		{
			get { return _strPoznamkaObjednatele; }
			set{
				// Notes longer than PoznamkaObjednatele_MaxLength (4000) are checked before the
				// field is stored.
				Utils__.CheckLength(value, POZNAMKA_OBJEDNATELE, PoznamkaObjednatele_MaxLength);
				_strPoznamkaObjednatele = value;
			}
		}
		
		public virtual int SchvalilUserID { get; set; }
		
		public virtual int StavRezervaceID { get; set; }
		
		public virtual DateTime TerminDo { get; set; }
		
		public virtual DateTime TerminOd { get; set; }
		
		/// <summary>
		/// The getter looks up the Osoba by ObjednavatelID on every access. The setter stores only
		/// the ID, or 0 for null.
		/// </summary>
		public virtual Osoba Objednavatel { get { return DataSource.SelectByID<Osoba>(ObjednavatelID); } set { ObjednavatelID = (value == null ? 0 : value.ID); } }
		
		public virtual User SchvalilUser { get { return DataSource.SelectByID<User>(SchvalilUserID); } set { SchvalilUserID = (value == null ? 0 : value.ID); } }
		
		public virtual RezervaceStav StavRezervace { get { return DataSource.SelectByID<RezervaceStav>(StavRezervaceID); } set { StavRezervaceID = (value == null ? 0 : value.ID); } }

		public CKHotel Hotel
		{
			get
			{
				// Hotely is ordered by hotel ID, so this returns the hotel with the lowest ID, or
				// null when there are none.
				CKHotel[] ch = this.Hotely;
				if (ch.Length > 0)
					return ch[0];
				return null;
			}
		}

		public RezervaceStav.ETyp StavRezervaceTyp
		{
			get
			{
				return this.StavRezervace.Typ;
			}
			set
			{
				// The setter looks up the state record for the given type and stores its ID
				// through the StavRezervace setter.
				this.StavRezervace = RezervaceStav.FindByTyp(value, this.DataSource);
			}
		}

		public DateTime DatumExpirace
		{
			get
			{
				// Expiry is always five days after creation. For example, a reservation created on
				// day 1 at 10:00 expires on day 6 at 10:00.
				return this.DatumVytvoreni.AddDays(5);
			}
		}

		public CKApartman Apartman
		{
			get
			{
				// This returns the apartment with the lowest ID, because Apartmany is sorted by
				// ID.
				CKApartman[] ca = this.Apartmany;
				if (ca.Length>0)
					return ca[0];
				return null;						
			}
		}

		public CKHotel[] Hotely
		{
			get
			{
				// Hotels are keyed by ID in a SortedList, so duplicates collapse and the result is
				// ordered by ID. For example, apartments in hotels 7, 3 and 7 give hotels [3, 7].
				// Apartments without a hotel are skipped. Each access rebuilds the whole chain
				// from terms through units and apartments.
				SortedList a = new SortedList();
				foreach (CKApartman apt in this.Apartmany)
				{
					CKHotel h = apt.Hotel;
					if (h == null)
						continue;
					a[h.ID] = h;
				}
				return ME.Ut.List.ValuesToArray(a, typeof(CKHotel)) as CKHotel[];
			}
		}

		public CKApartman[] Apartmany
		{
			get
			{
				// Uses the same pattern one level down: apartments of all reservation units,
				// deduplicated and sorted by apartment ID, skipping units with no apartment.
				SortedList a = new SortedList();
				foreach (RezervacniJednotka rj in this.RezervacniJednotky)
				{
					CKApartman apt = rj.Apartman;
					if (apt == null)
						continue;
					a[apt.ID] = apt;
				}
				return ME.Ut.List.ValuesToArray(a, typeof(CKApartman)) as CKApartman[];
			}
		}

		public RezervacniJednotka[] RezervacniJednotky
		{
			get
			{
				// Reservation units come from this reservation's terms, deduplicated and sorted by
				// unit ID, skipping terms with no unit.
				SortedList a = new SortedList();
				foreach (RezervaceTermin rt in this.RezervaceTerminy)
				{
					RezervacniJednotka rj = rt.RezervacniJednotka;
					if (rj == null)
						continue;
					a[rj.ID] = rj;
				}
				return ME.Ut.List.ValuesToArray(a, typeof(RezervacniJednotka)) as RezervacniJednotka[];
			}
		}

		public RezervaceTermin[] RezervaceTerminy
		{
			get
			{
				return this.Kids_RezervaceTerminy;
			}
		}

		public RezervaceObjednavka RezervaceObjednavka
		{
			get
			{
				// Takes the first linked order record in the order returned by the query, or null
				// when none is linked.
				RezervaceObjednavka[] a = this.Kids_RezervaceObjednavky;
				if (a.Length == 0)
					return null;
				return a[0];
			}
		}

		public ObjednavkaEx Objednavka
		{
			get
			{
				RezervaceObjednavka ro = this.RezervaceObjednavka;
				if (ro != null)
					return ro.Objednavka;
				return null;
			}
		}

		public CKRezervace CKRezervace
		{
			get
			{
				CKRezervace[] a = this.Kids_CKRezervace;
				if (a.Length > 0)
					return a[0];
				return null;
			}
		}

		public decimal CelkovaCenaSDPH()
		{
			// With no linked order, the total price, paid amount and item list fall back to 0 and
			// an empty array.
			ObjednavkaEx o = this.Objednavka;
			if (o != null)
				return o.CelkovaCenaZboziSDPH();
			return 0M;
		}

		public decimal Zaplaceno
		{
			get
			{
				ObjednavkaEx o = this.Objednavka;
				if (o != null)
					return o.Zaplaceno;
				return 0M;
			}
		}

		public ObjednavkaExPolozka[] ObjednanePolozky
		{
			get
			{
				ObjednavkaEx o = this.Objednavka;
				if (o != null)
					return o.Polozky;
				return new ObjednavkaExPolozka[0];
			}
		}
		
		/// <summary>
		/// Each child query returns an empty array for an unsaved reservation (ID 0 or less)
		/// without touching the database.
		/// </summary>
		public virtual RezervaceObjednavka[] Kids_RezervaceObjednavky { get { return ID > 0 ? DataSource.SelectWhereArray<RezervaceObjednavka, int>("RezervaceID", this.ID, a => a.RezervaceID) : new RezervaceObjednavka[0]; } }
		
		/// <summary>
		/// Filters on the RezevaceID column and property of RezervaceTermin, not on RezervaceID as
		/// the other two child lists do.
		/// </summary>
		public virtual RezervaceTermin[] Kids_RezervaceTerminy { get { return ID > 0 ? DataSource.SelectWhereArray<RezervaceTermin, int>("RezevaceID", this.ID, a => a.RezevaceID) : new RezervaceTermin[0]; } }
		
		public virtual CKRezervace[] Kids_CKRezervace { get { return ID > 0 ? DataSource.SelectWhereArray<CKRezervace, int>("RezervaceID", this.ID, a => a.RezervaceID) : new CKRezervace[0]; } }
		
		protected override bool IsEmptyRaw
		{
			get
			{
				// Empty only when all eight data columns are empty; ID is not considered.
				return DatumSchvaleni.IsEmpty() && DatumVytvoreni.IsEmpty() && ObjednavatelID.IsEmpty() && PoznamkaObjednatele.IsEmpty() && SchvalilUserID.IsEmpty() && StavRezervaceID.IsEmpty() && TerminDo.IsEmpty() && TerminOd.IsEmpty();
			}
		}

		public override void CopyTo(Rezervace a)
		{
			// Base state is copied first, then every column including ID.
			base.CopyToEx(a);
			
			a.DatumSchvaleni = this.DatumSchvaleni;
			a.DatumVytvoreni = this.DatumVytvoreni;
			a.ID = this.ID;
			a.ObjednavatelID = this.ObjednavatelID;
			a.PoznamkaObjednatele = this.PoznamkaObjednatele;
			a.SchvalilUserID = this.SchvalilUserID;
			a.StavRezervaceID = this.StavRezervaceID;
			a.TerminDo = this.TerminDo;
			a.TerminOd = this.TerminOd;
		}

		public override bool Equals(Rezervace b) { return EqualsDataEx(b); }

		public override bool EqualsDataEx(Rezervace b)
		{
			if (b == null)
				return false;

			if (!base.EqualsEx(b))
				return false;

			if (this.DatumSchvaleni != b.DatumSchvaleni)
				return false;

			if (this.DatumVytvoreni != b.DatumVytvoreni)
				return false;

			if (this.ID != b.ID)
				return false;

			if (this.ObjednavatelID != b.ObjednavatelID)
				return false;

			if (!this.PoznamkaObjednatele.EqualsNotNull(b.PoznamkaObjednatele))
				return false;

			if (this.SchvalilUserID != b.SchvalilUserID)
				return false;

			if (this.StavRezervaceID != b.StavRezervaceID)
				return false;

			if (this.TerminDo != b.TerminDo)
				return false;

			if (this.TerminOd != b.TerminOd)
				return false;


			return true;
		}
		
		public static GridFormatter GridFormat
		{
			get
			{
				GridFormatter gf = new GridFormatter();
				gf.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
				return gf;
			}
		}

		public Rezervace(IDataManager dataSource) : base(dataSource)
		{
		}
		
		public override void Delete()
		{
			// Each order link deletes its order first, but only when ObjednavkaID is not 0; 0
			// means no order is attached, so none is loaded. The link itself is deleted
			// afterwards.
			foreach (RezervaceObjednavka roa in this.Kids_RezervaceObjednavky)
			{
				if (roa.ObjednavkaID != 0)
					roa.Objednavka.Delete();
				roa.Delete();
			}
			foreach (RezervaceTermin rt in this.Kids_RezervaceTerminy)
				rt.Delete();

			// The orderer is read while ObjednavatelID is still available. It is deleted only
			// after the reservation row that refers to it is gone.
			Osoba objednavatel = this.Objednavatel;
			DataSource.DeleteRaw(this);
			
			if (objednavatel != null)
				objednavatel.Delete();
		}

		private const string STAV_REZERVACE_ID = "StavRezervaceID";
		private const string DATUM_VYTVORENI = "DatumVytvoreni";
		private const string SCHVALIL_USER_ID = "SchvalilUserID";
		private const string OBJEDNAVATEL_ID = "ObjednavatelID";
		private const string POZNAMKA_OBJEDNATELE = "PoznamkaObjednatele";
		private const string TERMIN_OD = "TerminOd";
		private const string TERMIN_DO = "TerminDo";
		private const string DATUM_SCHVALENI = "DatumSchvaleni";

		public JSDict SerializeToJSDict()
		{
			// An empty reservation serializes to null. ID is never written to the dictionary.
			if (this.SerializationNeededReason == null)
				return null;

			JSDict dict = new JSDict(160);
			// Zero IDs become null here, and DeserializeFromJSDict maps a missing or null ID back
			// to 0.
			dict[STAV_REZERVACE_ID] = this.StavRezervaceID.ToIntXOrNullWhenDefault();
			dict[SCHVALIL_USER_ID] = this.SchvalilUserID.ToIntXOrNullWhenDefault();
			dict[OBJEDNAVATEL_ID] = this.ObjednavatelID.ToIntXOrNullWhenDefault();
			dict[POZNAMKA_OBJEDNATELE] = this.PoznamkaObjednatele;
			dict.SetDateTimeYYYY_MM_DD_HH_MM_SS_MIL(DATUM_VYTVORENI, this.DatumVytvoreni);
			dict.SetDateTimeYYYY_MM_DD_HH_MM_SS_MIL(TERMIN_OD, this.TerminOd);
			dict.SetDateTimeYYYY_MM_DD_HH_MM_SS_MIL(TERMIN_DO, this.TerminDo);
			dict.SetDateTimeYYYY_MM_DD_HH_MM_SS_MIL(DATUM_SCHVALENI, this.DatumSchvaleni);

			return dict;
		}

		public void DeserializeFromJSDict(JSDict dict)
		{
			// Missing keys fall back to 0 and DateTime.MinValue. ID is left unchanged.
			this.StavRezervaceID = dict.GetIntX(STAV_REZERVACE_ID)??0;
			this.DatumVytvoreni = dict.GetDateTimeYYYY_MM_DD_HH_MM_SS_MIL(DATUM_VYTVORENI)??DateTime.MinValue;
			this.SchvalilUserID = dict.GetIntX(SCHVALIL_USER_ID)??0;
			this.ObjednavatelID = dict.GetIntX(OBJEDNAVATEL_ID)??0;
			this.PoznamkaObjednatele = dict.GetString(POZNAMKA_OBJEDNATELE);
			this.TerminOd = dict.GetDateTimeYYYY_MM_DD_HH_MM_SS_MIL(TERMIN_OD)??DateTime.MinValue;
			this.TerminDo = dict.GetDateTimeYYYY_MM_DD_HH_MM_SS_MIL(TERMIN_DO)??DateTime.MinValue;
			this.DatumSchvaleni = dict.GetDateTimeYYYY_MM_DD_HH_MM_SS_MIL(DATUM_SCHVALENI) ?? DateTime.MinValue;
		}
		/// <summary>
		/// Non-null exactly when the reservation is not empty, which gates SerializeToJSDict.
		/// </summary>
		public string SerializationNeededReason { get { return this.IsEmpty ? null : "Rezervace: !IsEmpty"; } }

		internal I_Rezervace_Data SaveToData()
		{
			// The service object receives the eight data columns but not ID.
			I_Rezervace_Data dst =
				this.DataSource.CF.Cms.VisitorStatusServices.NewRezervace(
					StavRezervaceID: this.StavRezervaceID,
					DatumVytvoreni: this.DatumVytvoreni,
					SchvalilUserID: this.SchvalilUserID,
					ObjednavatelID: this.ObjednavatelID,
					PoznamkaObjednatele: this.PoznamkaObjednatele,
					TerminOd: this.TerminOd,
					TerminDo: this.TerminDo,
					DatumSchvaleni: this.DatumSchvaleni
				);
			return dst;
		}

		internal static Rezervace CreateFromData(I_Rezervace_Data src, IDataManager dataSource)
		{
			// A null source gives null. Null fields become 0 or DateTime.MinValue, and ID keeps
			// its default.
			if (src == null)
				return null;
			return new Rezervace(dataSource)
			{
				StavRezervaceID = src.StavRezervaceID??0,
				DatumVytvoreni = src.DatumVytvoreni??DateTime.MinValue,
				SchvalilUserID = src.SchvalilUserID??0,
				ObjednavatelID = src.ObjednavatelID??0,
				PoznamkaObjednatele = src.PoznamkaObjednatele,
				TerminOd = src.TerminOd??DateTime.MinValue,
				TerminDo = src.TerminDo??DateTime.MinValue,
				DatumSchvaleni = src.DatumSchvaleni??DateTime.MinValue
			};
		}
	} //end of class Rezervace.generated
} //end of namespace ME.EShop.DataEx
