/*
 * Models one hotel room row from table HotelPokoj. It loads from a SqlDataReader, fills itself
 * from named values or text imports, writes back through a dictionary, and copies or compares
 * itself field by field. Related rows are not held in fields: each related-entity getter asks
 * DataSource again using a stored ID, and child arrays come back empty while ID is not positive.
 * Prices are worked out night by night, where a special price covering that night wins over the
 * base price. Availability is judged through the reservations reached via the room's reservation
 * days. Delete clears the base price link first, then removes the child rows and finally the room
 * row.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data.SqlClient;
using System.Linq;

using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Sys;
using FentaNex.Collections.Generic;
using FentaNex.Net;
using FentaNex.Security.Cryptography;
using FentaNex.Drawing;

namespace ME.EShop.DataEx
{
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("{DebugIdent}")]
	public partial class HotelPokoj
		: BaseDataObjectEx<HotelPokoj>
		, FentaNex.FileFormat.JavaScript.ISerializeJSDict
	#region ADDITIONAL INTERFACES
	#endregion ADDITIONAL INTERFACES
	{
		#region Construction and destruction
		public HotelPokoj(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
		{ }
		#endregion Construction and destruction

		#region Database Operations
		public const string TABLE_NAME = "HotelPokoj";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Columns are read by name, so their order in the query does not matter. Popis goes
		/// through its setter and so through the length check, and ReadFromFinish runs only once
		/// every field is set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			CisloPokoje = rd.GetInt32("CisloPokoje");
			FotografieID = rd.GetInt32("FotografieID");
			ID = rd.GetInt32("ID");
			PocetLuzek = rd.GetInt32("PocetLuzek");
			PocetPristylek = rd.GetInt32("PocetPristylek");
			Popis = rd.GetString("Popis");
			TypPokojeID = rd.GetInt32("TypPokojeID");
			ZakladniCenaID = rd.GetInt32("ZakladniCenaID");
			ReadFromFinish();
		}

		/// <summary>
		/// Unknown names fall to the default branch and are ignored. Integer fields go through
		/// ToIntOrDefault, while Popis uses an as-cast, so a value that is not a string sets Popis
		/// to null.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "CisloPokoje":
					CisloPokoje = objValue.ToIntOrDefault();
					break;
				case "FotografieID":
					FotografieID = objValue.ToIntOrDefault();
					break;
				case "ID":
					ID = objValue.ToIntOrDefault();
					break;
				case "PocetLuzek":
					PocetLuzek = objValue.ToIntOrDefault();
					break;
				case "PocetPristylek":
					PocetPristylek = objValue.ToIntOrDefault();
					break;
				case "Popis":
					Popis = objValue as string;
					break;
				case "TypPokojeID":
					TypPokojeID = objValue.ToIntOrDefault();
					break;
				case "ZakladniCenaID":
					ZakladniCenaID = objValue.ToIntOrDefault();
					break;
				default:
					break;
			} // switch name
		}

		/// <summary>
		/// The three foreign keys pass through NullifyZero, so 0 is written as "no related row",
		/// while CisloPokoje and the bed counts keep a plain 0. ID is written only when bSaveID is
		/// true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CisloPokoje"] = CisloPokoje;
			dict["FotografieID"] = FotografieID.NullifyZero();
			dict["PocetLuzek"] = PocetLuzek;
			dict["PocetPristylek"] = PocetPristylek;
			dict["Popis"] = Popis;
			dict["TypPokojeID"] = TypPokojeID.NullifyZero();
			dict["ZakladniCenaID"] = ZakladniCenaID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Semicolon-separated column list in the same order as the values SqlToTextBuilder appends
		/// and as DATA_MEMBER_NAMES; change all three together.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CisloPokoje;FotografieID;ID;PocetLuzek;PocetPristylek;Popis;TypPokojeID;ZakladniCenaID";

		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["CisloPokoje"], sb);
			Utils.AddInt(rd["FotografieID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["PocetLuzek"], sb);
			Utils.AddInt(rd["PocetPristylek"], sb);
			Utils.AddString(rd["Popis"], sb);
			Utils.AddInt(rd["TypPokojeID"], sb);
			Utils.AddInt(rd["ZakladniCenaID"], sb);
		}

		/// <summary>
		/// Text counterpart of SetValue: integers parse with ToIntOrDefault, Popis is decoded with
		/// Utils.ToStringFromExport, and unknown names are ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "CisloPokoje":
					CisloPokoje = strValue.ToIntOrDefault();
					break;
				case "FotografieID":
					FotografieID = strValue.ToIntOrDefault();
					break;
				case "ID":
					ID = strValue.ToIntOrDefault();
					break;
				case "PocetLuzek":
					PocetLuzek = strValue.ToIntOrDefault();
					break;
				case "PocetPristylek":
					PocetPristylek = strValue.ToIntOrDefault();
					break;
				case "Popis":
					Popis = Utils.ToStringFromExport(strValue);
					break;
				case "TypPokojeID":
					TypPokojeID = strValue.ToIntOrDefault();
					break;
				case "ZakladniCenaID":
					ZakladniCenaID = strValue.ToIntOrDefault();
					break;
				default:
					break;
			} // switch name
		}
		#endregion Database Operations

		#region Data Members
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual System.Int32 CisloPokoje { get; set; }
		public virtual System.Int32 FotografieID { get; set; }
		public virtual System.Int32 PocetLuzek { get; set; }
		public virtual System.Int32 PocetPristylek { get; set; }

		public virtual System.String Popis
		{
			get { return _strPopis; }
			set
			{
				// Checked against Popis_MaxLength (2000) on every assignment, including those from
				// ReadFrom, SetValue, imports and CopyTo.
				Utils__.CheckLength(value, "Popis", Popis_MaxLength);
				_strPopis = value;
			}
		}

		public const int Popis_MaxLength = 2000;
		protected String _strPopis;

		public virtual System.Int32 TypPokojeID { get; set; }
		public virtual System.Int32 ZakladniCenaID { get; set; }
		#endregion Data Members

		#region Related Entities
		// Relation: M:0, O:0, R:1
		public virtual ImageOriginal Fotografie
		{
			// Every read queries DataSource by FotografieID; assigning null stores 0, which
			// SaveToDict then writes as null.
			get { return DataSource.SelectByID<ImageOriginal>(FotografieID); }
			set { FotografieID = value?.ID ?? 0; }
		}

		// Relation: M:0, O:0, R:1
		public virtual HotelTypPokoje TypPokoje
		{
			get { return DataSource.SelectByID<HotelTypPokoje>(TypPokojeID); }
			set { TypPokojeID = value?.ID ?? 0; }
		}

		// Relation: M:0, O:0, R:1
		public virtual HotelCenaPokoje ZakladniCena
		{
			get { return DataSource.SelectByID<HotelCenaPokoje>(ZakladniCenaID); }
			set { ZakladniCenaID = value?.ID ?? 0; }
		}

		// Relation: M:1, O:0, R:0
		public virtual HotelRezervaceDen[] Kids_HotelRezervaceDen
		{
			// A room not yet saved (ID 0) gets an empty array without any query; otherwise
			// reservation days are selected by their PokojID column.
			get { return ID > 0
				? DataSource.SelectWhereArray<HotelRezervaceDen, int>("PokojID", this.ID, a => a.PokojID)
				: new HotelRezervaceDen[0]; }
		}

		// Relation: M:1, O:0, R:0
		public virtual HotelCenaPokoje[] Kids_HotelCenaPokoje
		{
			get { return ID > 0
				? DataSource.SelectWhereArray<HotelCenaPokoje, int>("PokojID", this.ID, a => a.PokojID)
				: new HotelCenaPokoje[0]; }
		}

		// Relation: M:1, O:0, R:0
		public virtual HotelPokojLangSpec[] Kids_HotelPokojLangSpec
		{
			// Language rows and property links point back through HotelPokojID, not through
			// PokojID like the reservation days and prices above.
			get { return ID > 0
				? DataSource.SelectWhereArray<HotelPokojLangSpec, int>("HotelPokojID", this.ID, a => a.HotelPokojID)
				: new HotelPokojLangSpec[0]; }
		}

		// Relation: M:1, O:0, R:0
		public virtual HotelPokojVlastnost[] Kids_HotelPokojVlastnost
		{
			get { return ID > 0
				? DataSource.SelectWhereArray<HotelPokojVlastnost, int>("HotelPokojID", this.ID, a => a.HotelPokojID)
				: new HotelPokojVlastnost[0]; }
		}

		#endregion Related Entities

		#region CopyTo Methods
		protected override bool IsEmptyRaw
		{ get {
			// ID is left out, so a room with only an ID and every other field empty still counts
			// as empty here.
			return CisloPokoje.IsEmpty()
			&& FotografieID.IsEmpty()
			&& PocetLuzek.IsEmpty()
			&& PocetPristylek.IsEmpty()
			&& Popis.IsEmpty()
			&& TypPokojeID.IsEmpty()
			&& ZakladniCenaID.IsEmpty()
			;} }

		public override void CopyTo(HotelPokoj a)
		{
			// CopyToEx runs first, then every column, ID included, is overwritten on the target.
			CopyToEx(a);
			a.CisloPokoje = CisloPokoje;
			a.FotografieID = FotografieID;
			a.ID = ID;
			a.PocetLuzek = PocetLuzek;
			a.PocetPristylek = PocetPristylek;
			a.Popis = Popis;
			a.TypPokojeID = TypPokojeID;
			a.ZakladniCenaID = ZakladniCenaID;
		}
		#endregion CopyTo Methods

		#region Equals method
		public override bool Equals(HotelPokoj b)
		{ return EqualsDataEx(b); }

		/// <summary>
		/// Unlike IsEmptyRaw, this compares ID too, so two rooms with equal data but different IDs
		/// are not equal. The first differing field ends the check.
		/// </summary>
		public override bool EqualsDataEx(HotelPokoj b)
		{
			if (b==null) return false;
			if (!EqualsEx(b)) return false;
			if (!CisloPokoje.Equals(b.CisloPokoje)) return false;
			if (!FotografieID.Equals(b.FotografieID)) return false;
			if (!ID.Equals(b.ID)) return false;
			if (!PocetLuzek.Equals(b.PocetLuzek)) return false;
			if (!PocetPristylek.Equals(b.PocetPristylek)) return false;
			if (!Popis.EqualsNotNull(b.Popis)) return false;
			if (!TypPokojeID.Equals(b.TypPokojeID)) return false;
			if (!ZakladniCenaID.Equals(b.ZakladniCenaID)) return false;
			return true;
		}
		#endregion Equals method

		#region Init method
		public virtual void Init(ME.EShop.Common.IDataManager dataSource)
		{
			// An existing DataSource is kept; the argument is used only when none was set.
			if (DataSource == null) DataSource = dataSource;
		}
		#endregion Init method

		#region UpdateFoo methods
		#endregion UpdateFoo methods

		#region object overrides
		/// idents naming convention
		public string Ident
		{
			get
			{
				// For ID 12 this gives "room[12]".
				return "room["+ID+"]";
			}
		}

		public string DebugIdent
		{
			get {
				// Shown through the DebuggerDisplay attribute; it reads TypPokojeNazevLang, so
				// each display queries DataSource for the room type.
				return String.Format("{0} č. {1}, lůžek = {2}", TypPokojeNazevLang, CisloPokoje, PocetLuzek);
			}
		}
		#endregion

		#region Custom methods
		public HotelRezervace[] Rezervace
		{ get {
			// Reservation days of one reservation share a RezervaceID, so entries are keyed by it
			// and the first day seen supplies the object. Three days of reservation 5 and one day
			// of reservation 7 yield two reservations.
			var dict = new SafeDictionary<int, HotelRezervace>();
			foreach (var hrd in Kids_HotelRezervaceDen) {
				if (!dict.ContainsKey(hrd.RezervaceID)) dict[hrd.RezervaceID] = hrd.Rezervace;
			}
			return dict.Values.ToArray();
		} }

		public HotelCenaPokoje[] SpecialniCeny
		{ get {
			// Special prices are the room's price rows flagged JeSpecialni; CenaJedneNociSDPH
			// checks them before the base price.
			return Kids_HotelCenaPokoje.Where(cena => cena.JeSpecialni).ToArray();
		} }

		public SafeDictionary<int, HotelRezervaceDen> RezervacePodleDni
		{ get {
			// Keyed by CisloDne; if two days share a number, the later one in
			// Kids_HotelRezervaceDen replaces the earlier.
			SafeDictionary<int, HotelRezervaceDen> dict = new SafeDictionary<int, HotelRezervaceDen>();
			foreach (var den in Kids_HotelRezervaceDen) dict[den.CisloDne] = den;
			return dict;
		} }

		public HotelVlastnostPokoje[] Vlastnosti
		{ get {
			// Follows each link row to its property and sorts the properties by Poradi ascending.
			return Kids_HotelPokojVlastnost
				.Select(pv => pv.HotelVlastnostPokoje).GetSortAsc(a => a.Poradi).ToArray();
		} }

		public String TypPokojeNazevLang // pomocna property, muze se hodit pro ucely exportu
		{ get {
			// Returns null when the room has no type; the setter looks the type up by its
			// localized name and assigns whatever FindByNazevLang returns.
			return TypPokoje != null ? TypPokoje.NazevLang : null;
		}
			set {
				TypPokoje = HotelTypPokoje.FindByNazevLang(value, DataSource);
			}
		}

		public string VlastnostiStr
		{ get {
			// Localized property names, in Poradi order, joined with ", ".
			return Enumerable.Select(Vlastnosti, a => a.NazevLang).JoinStrings(", ");
		} }

		public string VlastnostiStrZav
		{ get {
			var sVlast = VlastnostiStr;
			// Properties named A and B give "(A, B)"; a room with no properties gives an empty
			// string rather than "()".
			if (sVlast.Length > 0) return "(" + sVlast + ")";
			else return "";
		} }

		public string CenyStr_ForWeb
		{ get {
			// Both this and CenyStr use the currency and customer price group current in
			// DataSource.Status.
			return CenyStrFce(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku);
		} }

		public string CenyStr
		{ get {
			return CenyStrFce(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku);
		} }

		/// <summary>
		/// Returns null when there is no base price. Walks the base price's CenyLuzek in order and
		/// stops at the first null entry or the first entry whose gross price is not positive, so
		/// later entries are never shown: gross prices 1200, 1800, 0, 2500 give "1200, 1800". Each
		/// value is rounded with ME.Ut.Obj.Round0 before printing.
		/// </summary>
		public string CenyStrFce(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			if (ZakladniCena == null) return null;
			string sCeny = "";
			foreach (var cena in ZakladniCena.CenyLuzek) {
				if (cena != null && cena.GetCenaSDPH(currency, skupina) > 0) {
					if (sCeny.Length > 0) sCeny += ", ";
					sCeny += ME.Ut.Obj.Round0(cena.GetCenaSDPH(currency, skupina)).ToString();
				}
				else {
					break;
				}
			}
			return sCeny;
		}

		public static HotelPokoj[] PokojePodleCisla(ME.EShop.Common.IDataManager dataSource)
		{
			// Loads every room and sorts by CisloPokoje ascending.
			return dataSource.SelectAll<HotelPokoj>().GetSortAsc(a => a.CisloPokoje).ToArray();
		}

		public HotelCenaPokoje[] SezonniCeny
		{ get {
			// All prices HotelCenaPokoje.GetCenyPokoje returns for this room except the one set as
			// the base price.
			return HotelCenaPokoje.GetCenyPokoje(this)
				.Where(cena => cena.ID != ZakladniCenaID).ToArray();
		} }

		public static HotelPokoj FindByCisloPokoje(int nCislo, ME.EShop.Common.IDataManager dataSource)
		{
			// Matches on the CisloPokoje column.
			return dataSource.SelectWhereFirst<HotelPokoj, int>("CisloPokoje", nCislo, delegate(HotelPokoj a){ return a.CisloPokoje; });
		}

		public static ME.EShop.Data.HotelSumaVlastnosti GetSumuVlastnostiEx(HotelPokoj[] arrPokoje, ME.EShop.Common.IDataManager dataSource)
		{
			// All given rooms are folded into a single summary.
			ME.EShop.Data.HotelSumaVlastnosti sum = new ME.EShop.Data.HotelSumaVlastnosti(dataSource);
			sum.ID = 1; // nakoulene, pouzivat bude jen text
			foreach (HotelPokoj pokoj in arrPokoje) sum.AddPokoj(pokoj);

			return sum;
		}

		public static ME.EShop.Data.HotelSumaVlastnosti[] GetSumyVlastnosti(HotelPokoj[] arrPokoje, ME.EShop.Common.IDataManager dataSource)
		{
			// Groups rooms by the text of their property list, so rooms with the same properties
			// in the same order share one summary, whose ID is taken from the first room of the
			// group. Rooms with "A, B", "A, B" and "" give two summaries.
			SafeDictionary<String, ME.EShop.Data.HotelSumaVlastnosti> dictSumy = new SafeDictionary<string, ME.EShop.Data.HotelSumaVlastnosti>();
			foreach (HotelPokoj pokoj in arrPokoje) {
				String sIdolSum = pokoj.VlastnostiStr;
				ME.EShop.Data.HotelSumaVlastnosti sum = dictSumy[sIdolSum];
				if (sum == null) {
					sum = new ME.EShop.Data.HotelSumaVlastnosti(dataSource);
					sum.ID = pokoj.ID; // nakoulene, pouzivat bude jen text
					dictSumy.Add(sIdolSum, sum);
				}
				sum.AddPokoj(pokoj);
			}
			return dictSumy.Values.ToArray();
		}
		#endregion

		#region FentaNex.FileFormat.JavaScript.ISerializeJSDict
		/// <summary>
		/// Always null; assignments are ignored.
		/// </summary>
		public string Nazev { get { return null; } set { } }
		/// <summary>
		/// The reason text is ": !IsEmpty" whenever serialization is needed, otherwise null.
		/// </summary>
		public string SerializationNeededReason { get { if (SerializationNeeded) return ": !IsEmpty"; return null; } }
		public bool SerializationNeeded => !IsEmpty;
		/// <summary>
		/// An empty room gives null, and a null dictionary leaves the room unchanged.
		/// </summary>
		public FentaNex.FileFormat.JavaScript.JSDict SerializeToJSDict() => SerializationNeeded ? SaveSimpleDataToJSDict(true) : null;
		public void DeserializeFromJSDict(FentaNex.FileFormat.JavaScript.JSDict dict) { if (dict != null) LoadSimpleDataFromJSDict(dict); }
		#endregion FentaNex.FileFormat.JavaScript.ISerializeJSDict

		#region Public methods
		/// <summary>
		/// Sums one price per night, starting at the arrival date: arrival on the 1st with 3 nights
		/// prices the 1st, 2nd and 3rd, not the departure day. Zero or negative nights give 0.
		/// </summary>
		public decimal ComputeCenaSDPH(Currency currency, CenovaSkupinaZakazniku skupina, DateTime dtDatumNastupu, int nPocetNoci, int nPocetPosteli)
		{
			decimal sum = 0;
			for (int i=0; i<nPocetNoci; i++) {
				DateTime dtDen = dtDatumNastupu.AddDays(i);
				decimal cena = CenaJedneNociSDPH(currency, skupina, dtDen, nPocetPosteli);
				sum += cena;
			}
			return sum;
		}

		public decimal CenaJedneNociSDPH(Currency currency, CenovaSkupinaZakazniku skupina, DateTime dtDatum, int nPosteli)
		{
			// The first special price whose range contains the date wins, in the order
			// SpecialniCeny returns them; the base price is used only when none matches.
			foreach (HotelCenaPokoje cena in SpecialniCeny) {
				if (cena.ObsahujeDatum(dtDatum)) {
					return cena.CenaPokojeSDPH(currency, skupina, nPosteli);
				}
			}
			return ZakladniCena.CenaPokojeSDPH(currency, skupina, nPosteli);
		}

		public HotelRezervaceDen GetRezervaceDen(DateTime dtDate)
		{
			return HotelRezervaceDen.FindForPokojADen(this, dtDate);
		}

		public void Add(HotelVlastnostPokoje vlast)
		{
			// MaVlastnost prevents a second link row for the same property; the new link is stored
			// with UpdateSmart.
			if (!MaVlastnost(vlast)) {
				HotelPokojVlastnost pv = new HotelPokojVlastnost(DataSource);
				pv.HotelPokoj = this;
				pv.HotelVlastnostPokoje = vlast;
				pv.UpdateSmart();
			}
		}

		public void Remove(HotelVlastnostPokoje vlast)
		{
			// Only the first matching link row is deleted; with no link, nothing happens.
			HotelPokojVlastnost pv = HotelPokojVlastnost.GetHPVFor(this, vlast);
			if (pv != null) pv.Delete();
		}

		public bool MaVlastnost(HotelVlastnostPokoje vlast)
		{
			HotelPokojVlastnost pv = HotelPokojVlastnost.GetHPVFor(this, vlast);
			return pv != null;
		}

		public bool JeVolnoVTerminu(DateTime dtPrijezd, int nPocetDni)
		{
			// The room is free only if every one of its reservations reports the term free, so a
			// room without reservations is always free.
			foreach (var rez in Rezervace) {
				if (!rez.JeVolnoVTerminu(dtPrijezd, nPocetDni)) return false;
			}
			return true;
		}

		public bool JeVolnoVeDni(int nCisloDne)
		{
			foreach (var rez in Rezervace) {
				if (!rez.JeVolnoVeDni(nCisloDne)) return false;
			}
			return true;
		}

		public override void Delete()
		{
			// The base price ID is cleared and written first, so the room row stops referring to a
			// price before the room's prices are deleted below.
			ZakladniCenaID = 0;
			DataSource.UpdateRaw<HotelPokoj>(this);
			foreach (HotelPokojVlastnost pv in Kids_HotelPokojVlastnost) pv.DeleteSmart();
			foreach (HotelCenaPokoje cena in Kids_HotelCenaPokoje) cena.DeleteSmart();
			// Reservations are found through the reservation days, so they are deleted before the
			// days themselves two lines below.
			foreach (HotelRezervace rez in Rezervace) rez.DeleteSmart();
			foreach (HotelPokojLangSpec spec in Kids_HotelPokojLangSpec) spec.DeleteSmart();
			foreach (HotelRezervaceDen den in Kids_HotelRezervaceDen) den.DeleteSmart();
			// The room row goes last, after the rows that point to it.
			DataSource.DeleteRaw<HotelPokoj>(this);
		}

		public HotelPokojLangSpec FindLangSpec(Language lang)
		{
			// Returns the first language row whose LanguageID matches, or null when none does.
			return Kids_HotelPokojLangSpec.FirstOrDefault(a => a.LanguageID==lang.ID);
		}
		#endregion Public methods

		#region Private methods
		#endregion Private methods
		/// <summary>
		/// Same order as SqlToTextBuilderHeader.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {
"CisloPokoje", "FotografieID", "ID", "PocetLuzek", "PocetPristylek", "Popis", "TypPokojeID", "ZakladniCenaID" };
	}
}
