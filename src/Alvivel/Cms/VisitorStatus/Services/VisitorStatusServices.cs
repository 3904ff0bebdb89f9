/*
 * Converts a visitor-status object to and from JSON text with Newtonsoft.Json, and saves it to or
 * loads it from a file. It also offers a long run of factory methods, each of which builds a
 * concrete data object from its field values. Writing and reading each create fresh serializer
 * settings and register the same MyInterfaceConverter, so text written here is read back under the
 * same rules. The file methods only wrap the string methods. Reading is lenient: a missing file,
 * empty text or a parse failure gives a new empty VisitorStatus_Data instead of an exception,
 * while writing a null object throws.
 */
using Alvivel.Interfaces.Cms.Main;
using Alvivel.Interfaces.Cms.VisitorStatus.Services;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using Alvivel.Interfaces.Cms.VisitorStatus.Types;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;


namespace Alvivel.Cms.VisitorStatus.Services
{
	/// <summary>
	/// The class has no fields, so no state carries over between calls and the methods can be
	/// called in any order.
	/// </summary>
	public class VisitorStatusServices : Alvivel.Interfaces.Cms.VisitorStatus.Services.IVisitorStatusServices
	{
		/// <summary>
		/// Null input fails fast with ArgumentNullException, before any serializer work, and
		/// SerializeToJsonFile relies on this to throw before it touches the disk.
		/// </summary>
		public string SerializeToJsonString(I_VisitorStatus_Data visitorStatus)
		{
			if (visitorStatus == null)
				throw new ArgumentNullException("visitorStatus");


			// Debug.WriteLine is compiled in only when DEBUG is defined and has no effect on the
			// returned JSON.
			Debug.WriteLine("Add empty test");

			// Settings are built anew on each call, so adding a converter never affects other
			// callers or other calls.
			var jsonSettings		= new Newtonsoft.Json.JsonSerializerSettings();

			// Must match the converter list in DeserializeFromJsonString; if the two lists differ,
			// text written here may not read back into the same shape there.
			jsonSettings.Converters.Add(new MyInterfaceConverter());


			// The object overload serializes the runtime type of visitorStatus, so properties of
			// the concrete class are written, not only those declared on the interface.
			return Newtonsoft.Json.JsonConvert.SerializeObject(visitorStatus, jsonSettings);
		}

		/// <summary>
		/// Returns an empty VisitorStatus_Data for null or empty text and for any failure while
		/// parsing, so a caller cannot tell a damaged document from an absent one.
		/// </summary>
		public I_VisitorStatus_Data DeserializeFromJsonString(string json)
		{
			try
			{
				// Only null and "" are caught here; whitespace-only text goes on to the
				// serializer.
				if (string.IsNullOrEmpty(json))
					return new Alvivel.Cms.Main.VisitorStatus_Data();

				// Rebuilt per call for the same reason as in SerializeToJsonString.
				var jsonSettings		= new Newtonsoft.Json.JsonSerializerSettings();

				jsonSettings.Converters.Add(new MyInterfaceConverter());

				// The target is always the concrete VisitorStatus_Data, whatever runtime type was
				// written. For the JSON literal null, Newtonsoft returns null rather than an empty
				// object.
				return Newtonsoft.Json.JsonConvert.DeserializeObject<Alvivel.Cms.Main.VisitorStatus_Data>(json, jsonSettings);
			}
			catch
			{
				// The bare catch drops the exception and its details, including those from
				// malformed JSON and converter errors.
				return new Alvivel.Cms.Main.VisitorStatus_Data();
			}
		}



		/// <summary>
		/// A null visitorStatus throws from SerializeToJsonString before any file or directory is
		/// touched.
		/// </summary>
		public void SerializeToJsonFile(I_VisitorStatus_Data visitorStatus, string filePath)
		{
			string	json	= SerializeToJsonString(visitorStatus);

			// Blank serializer output counts as nothing to store, so any existing file is removed
			// rather than overwritten with empty text.
			if (string.IsNullOrWhiteSpace(json))
			{
				// File.Delete is guarded by File.Exists, so a missing file in this branch is not
				// an error.
				if (File.Exists(filePath))
					File.Delete(filePath);
			}
			else
			{
				// Example: "data/status.json" gives "data", which is created if it is missing. A
				// bare name such as "status.json" gives an empty string, so the file goes to the
				// current directory and no directory is created.
				string localDir		= Path.GetDirectoryName(filePath);

				// CreateDirectory creates every missing level of the path in one call.
				if (!string.IsNullOrEmpty(localDir) && !Directory.Exists(localDir))
					Directory.CreateDirectory(localDir);

				// WriteAllText creates the file or replaces its whole content.
				File.WriteAllText(filePath, json);
			}
		}

		/// <summary>
		/// A missing file yields an empty object, but I/O errors from reading an existing file,
		/// such as denied access, are not caught here and reach the caller.
		/// </summary>
		public I_VisitorStatus_Data DeserializeFromJsonFile(string filePath)
		{
			if (!File.Exists(filePath))
				return new Alvivel.Cms.Main.VisitorStatus_Data();

			string		json	= System.IO.File.ReadAllText(filePath);

			// Delegating keeps the converter setup and the empty-object fallback in one place for
			// both sources.
			return DeserializeFromJsonString(json);
		}



        /// <summary>
        /// Each New method below only constructs its concrete class and assigns each argument to
        /// the property of the same name, without validation or copying. Reference arguments such
        /// as lists, arrays and nested shells are stored as the same instances the caller passed.
        /// </summary>
        public I_Rezervace_Data NewRezervace(int? StavRezervaceID, DateTime? DatumVytvoreni, int? SchvalilUserID, int? ObjednavatelID, string PoznamkaObjednatele, DateTime? TerminOd, DateTime? TerminDo,DateTime? DatumSchvaleni)
            => new Rezervace_Data() { StavRezervaceID = StavRezervaceID, DatumVytvoreni = DatumVytvoreni, SchvalilUserID = SchvalilUserID, ObjednavatelID = ObjednavatelID, PoznamkaObjednatele = PoznamkaObjednatele, TerminOd = TerminOd, TerminDo = TerminDo, DatumSchvaleni = DatumSchvaleni };
        public I_RezervaceObjednavka_Data NewRezervaceObjednavka(int? RezervaceID, int? ObjednavkaID)
            => new RezervaceObjednavka_Data() { RezervaceID = RezervaceID, ObjednavkaID = ObjednavkaID };
        /// <summary>
        /// Many adjacent int? parameters share one type, so a positional call can swap two IDs
        /// without a compile error; named arguments avoid this.
        /// </summary>
        public I_ObjednavkaEx_Data NewObjednavkaEx(int? TypObjednavkyID, int? TypDopravyID, int? DodaciAdresaFirmaID, DateTime? DatumObjednani, DateTime? TerminDodani, DateTime? TerminDodani2, int? CustomerID, DateTime? DatumVytvoreni, bool? Neodeslano, int? StavObjednavkyID, int? ZpusobDodaniID, string Poznamka, int? ModuleNamedID, int? TypPlatbyID)
            => new ObjednavkaEx_Data() { TypObjednavkyID = TypObjednavkyID, TypDopravyID = TypDopravyID, DodaciAdresaFirmaID = DodaciAdresaFirmaID, DatumObjednani = DatumObjednani, TerminDodani = TerminDodani, TerminDodani2 = TerminDodani2, CustomerID = CustomerID, DatumVytvoreni = DatumVytvoreni, Neodeslano = Neodeslano, StavObjednavkyID = StavObjednavkyID, ZpusobDodaniID = ZpusobDodaniID, Poznamka = Poznamka, ModuleNamedID = ModuleNamedID, TypPlatbyID = TypPlatbyID };
        public I_ObjednavkaExPolozka_Data NewObjednavkaExPolozka(int? ObjednavkaID, int? TypPolozkyID, string Nazev, int? JednotkovaCenaProdejID, int? JednotkovaCenaNakupID, decimal? Pocet, int? DatovySouborID, int? CopyCentrumProjektID)
                 => new ObjednavkaExPolozka_Data() { ObjednavkaID = ObjednavkaID, TypPolozkyID = TypPolozkyID, Nazev = Nazev, JednotkovaCenaProdejID = JednotkovaCenaProdejID, JednotkovaCenaNakupID = JednotkovaCenaNakupID, Pocet = Pocet, DatovySouborID = DatovySouborID, CopyCentrumProjektID = CopyCentrumProjektID };
        /// <summary>
        /// Takes no values and returns a Cena_Data with default property values; the type is fully
        /// qualified to pick the TravelAgency.Types class.
        /// </summary>
        public I_Cena_Data NewCena()
                 => new Alvivel.Cms.VisitorStatus.TravelAgency.Types.Cena_Data();
        public I_CenaJedneMeny_Data NewCenaJedneMeny(int? CenaID, int? CurrencyID, int? DphID, int? ZaokrouhleniID, decimal? CenaBezDPH, decimal? CenaSDPH)
                 => new CenaJedneMeny_Data() { CenaID = CenaID, CurrencyID = CurrencyID, DphID = DphID, ZaokrouhleniID = ZaokrouhleniID, CenaBezDPH = CenaBezDPH, CenaSDPH = CenaSDPH };
        /// <summary>
        /// ArrCJM is stored by reference, so later changes the caller makes to that list show in
        /// the shell.
        /// </summary>
        public I_CenaShell_Data NewCenaShell(I_Cena_Data Cena, List<I_CenaJedneMeny_Data> ArrCJM)
                 => new Alvivel.Cms.VisitorStatus.TravelAgency.Types.CenaShell_Data() { Cena = Cena, ArrCJM = ArrCJM };
        public I_ObjednavkaPolozkaShell_Data NewObjednavkaPolozkaShell(I_ObjednavkaExPolozka_Data Polozka, I_CenaShell_Data CenaJednotkovaNakup, I_CenaShell_Data CenaJednotkovaProdej)
                 => new ObjednavkaPolozkaShell_Data() { Polozka = Polozka, CenaJednotkovaNakup = CenaJednotkovaNakup, CenaJednotkovaProdej = CenaJednotkovaProdej };
        public I_Platba_Data NewPlatba(DateTime? Datum, int? CurrencyID, decimal? Castka, string VS, string SS, string KS, int? SubjektID, int? FakturaID, int? ObjednavkaID, int? TypPlatbyID)
                 => new Platba_Data() { Datum = Datum, CurrencyID = CurrencyID, Castka = Castka, VS = VS, SS = SS, KS = KS, SubjektID = SubjektID, FakturaID = FakturaID, ObjednavkaID = ObjednavkaID, TypPlatbyID = TypPlatbyID };
        public I_Firma_Data NewFirma(int? SubjektID, string Nazev, string IC, string DIC, string ObchodniRejstrik, string Jmeno, string Prijmeni)
                 => new Firma_Data() { SubjektID = SubjektID, Nazev = Nazev, IC = IC, DIC = DIC, ObchodniRejstrik = ObchodniRejstrik, Jmeno = Jmeno, Prijmeni = Prijmeni };
        public I_Adresa_Data NewAdresa(string Ulice, string CisloPopisne, string Obec, string PSC, int? CountryID)
                 => new Adresa_Data() { Ulice = Ulice, CisloPopisne = CisloPopisne, Obec = Obec, PSC = PSC, CountryID = CountryID };
        public I_Subjekt_Data NewSubjekt(int? TypSubjektuID, int? LoginAccountID, int? AdresaID, int? KontaktID, int? BankovniSpojeniID, string Poznamka)
                 => new Subjekt_Data() { TypSubjektuID = TypSubjektuID, LoginAccountID = LoginAccountID, AdresaID = AdresaID, KontaktID = KontaktID, BankovniSpojeniID = BankovniSpojeniID, Poznamka = Poznamka };
        /// <summary>
        /// Email3, Email4 and Email5 come after Web in the parameter order, not beside Email1 and
        /// Email2, so positional callers must follow this order.
        /// </summary>
        public I_Kontakt_Data NewKontakt(string Email1, string Email2, string Telefon1, string Telefon2, string Telefon3, string Mobil1, string Mobil2, string Mobil3, string Fax, string Web, string Email3, string Email4, string Email5)
                 => new Kontakt_Data() { Email1 = Email1, Email2 = Email2, Telefon1 = Telefon1, Telefon2 = Telefon2, Telefon3 = Telefon3, Mobil1 = Mobil1, Mobil2 = Mobil2, Mobil3 = Mobil3, Fax = Fax, Web = Web, Email3 = Email3, Email4 = Email4, Email5 = Email5 };
        /// <summary>
        /// All parameters except AdresaID are strings, so transposed account or bank codes compile
        /// silently.
        /// </summary>
        public I_BankovniSpojeni_Data NewBankovniSpojeni(string NazevUctu, string PredcisliUctu, string CisloUctu, string KodBanky, string NazevBanky, int? AdresaID, string IBAN, string SWIFT)
                 => new BankovniSpojeni_Data() { NazevUctu = NazevUctu, PredcisliUctu = PredcisliUctu, CisloUctu = CisloUctu, KodBanky = KodBanky, NazevBanky = NazevBanky, AdresaID = AdresaID, IBAN = IBAN, SWIFT = SWIFT };
        public I_BankovniSpojeniShell_Data NewBankovniSpojeniShell(I_BankovniSpojeni_Data BankovniSpojeni, I_Adresa_Data Adresa)
                 => new BankovniSpojeniShell_Data() { BankovniSpojeni = BankovniSpojeni, Adresa = Adresa };
        /// <summary>
        /// The PasswordHash array is stored as the same instance; changing it afterwards changes
        /// the account object too.
        /// </summary>
        public I_LoginAccount_Data NewLoginAccount(string Pass1, string Pass2, string Name, byte[] PasswordHash, DateTime? DatumVzniku)
                 => new LoginAccount_Data() { Pass1 = Pass1, Pass2 = Pass2, Name = Name, PasswordHash = PasswordHash, DatumVzniku = DatumVzniku };
        /// <summary>
        /// The Account argument is stored in the LoginAccount property.
        /// </summary>
        public I_SubjektShell_Data NewSubjectShell(I_Subjekt_Data Subjekt, I_Adresa_Data Adresa, I_Kontakt_Data Kontakt, I_BankovniSpojeniShell_Data BankovniSpojeniShell, I_LoginAccount_Data Account)
                 => new SubjektShell_Data() { Subjekt = Subjekt, Adresa = Adresa, Kontakt = Kontakt, BankovniSpojeniShell = BankovniSpojeniShell, LoginAccount = Account };
        public I_Osoba_Data NewOsoba(int? SubjektID, string Jmeno, string Prijmeni, string DruheJmeno, DateTime? DatumNarozeni, string CisloCestovnihoDokladu, string TitulPred, string TitulZa, string Osloveni)
                 => new Osoba_Data() { SubjektID = SubjektID, Jmeno = Jmeno, Prijmeni = Prijmeni, DruheJmeno = DruheJmeno, DatumNarozeni = DatumNarozeni, CisloCestovnihoDokladu = CisloCestovnihoDokladu, TitulPred = TitulPred, TitulZa = TitulZa, Osloveni = Osloveni };
        public I_OsobaShell_Data NewOsobaShell(I_Osoba_Data Osoba, I_SubjektShell_Data SubjektShell)
                 => new OsobaShell_Data() { Osoba = Osoba, SubjektShell = SubjektShell };
        public I_FirmaKontaktniOsoba_Data NewFirmaKontaktniOsoba(int? OsobaID, int? FirmaID, string PoziceVeFirme, int? Poradi)
                 => new FirmaKontaktniOsoba_Data() { OsobaID = OsobaID, FirmaID = FirmaID, PoziceVeFirme = PoziceVeFirme, Poradi = Poradi };
        public I_FirmaKontaktniOsobaShell_Data NewFirmaKontaktniOsobaShell(I_OsobaShell_Data OsobaShell, I_FirmaKontaktniOsoba_Data Fko)
                 { return new FirmaKontaktniOsobaShell_Data() { OsobaShell = OsobaShell, Fko = Fko }; }
        /// <summary>
        /// ArrKontaktniOsobyFirmy is kept as the caller's list instance, as with the other list
        /// arguments.
        /// </summary>
        public I_FirmaShell_Data NewFirmaShell(I_Firma_Data Firma, I_SubjektShell_Data SubjektShell, List<I_FirmaKontaktniOsobaShell_Data> ArrKontaktniOsobyFirmy)
                 { return new FirmaShell_Data() { Firma = Firma, SubjektShell = SubjektShell, ArrKontaktniOsobyFirmy = ArrKontaktniOsobyFirmy }; }
        /// <summary>
        /// The order and its items, payments and delivery-company shell are linked only by
        /// reference. No IDs are copied between them, so ObjednavkaID values on items and payments
        /// must be set by the caller.
        /// </summary>
        public I_ObjednavkaShell_Data NewObjednavkaShell(I_ObjednavkaEx_Data Objednavka, List<I_ObjednavkaPolozkaShell_Data> ArrPolozky, List<I_Platba_Data> ArrPlatby, I_FirmaShell_Data DodaciAdresaFirmaShell)
                 { return new ObjednavkaShell_Data() { Objednavka = Objednavka, ArrPolozky = ArrPolozky, ArrPlatby = ArrPlatby, DodaciAdresaFirmaShell = DodaciAdresaFirmaShell }; }
        public I_CKRezervaceCestujici_Data NewCKRezervaceCestujici(int? CKRezervaceID, int? OsobaID, DateTime? PojisteniOd, DateTime? PojisteniDo, string PojisteniTyp, string ExternalSourceIdent, int? TypPojisteniID)
                 { return new CKRezervaceCestujici_Data() { CKRezervaceID = CKRezervaceID, OsobaID = OsobaID, PojisteniOd = PojisteniOd, PojisteniDo = PojisteniDo, PojisteniTyp = PojisteniTyp, ExternalSourceIdent = ExternalSourceIdent, TypPojisteniID = TypPojisteniID }; }
        public I_CKRezervaceCestujiciShell_Data NewCKRezervaceCestujiciShell(I_CKRezervaceCestujici_Data Cestujici, I_OsobaShell_Data OsobaShell)
                 { return new CKRezervaceCestujiciShell_Data() { Cestujici = Cestujici, OsobaShell = OsobaShell }; }
        /// <summary>
        /// The RezervaceID argument is written to the property named RezevaceID.
        /// </summary>
        public I_RezervaceTermin_Data NewRezervaceTermin(int? RezervaceID, int? RezervacniJednotkaID, DateTime? TerminOd, DateTime? TerminDo, DateTime? TerminOdSpecial, DateTime? TerminDoSpecial)
                 { return new RezervaceTermin_Data() { RezevaceID = RezervaceID, RezervacniJednotkaID = RezervacniJednotkaID, TerminOd = TerminOd, TerminDo = TerminDo, TerminOdSpecial = TerminOdSpecial, TerminDoSpecial = TerminDoSpecial }; }
        /// <summary>
        /// ObjednavatelOsobaShell is stored in the property ObjednavatelShell.
        /// </summary>
        public I_RezervaceShell_Data NewRezervaceShell(I_Rezervace_Data Rezervace, I_RezervaceObjednavka_Data RezervaceObjednavka, I_ObjednavkaShell_Data ObjednavkaShell, List<I_RezervaceTermin_Data> ArrTerminy, I_OsobaShell_Data ObjednavatelOsobaShell)
                 { return new RezervaceShell_Data() { Rezervace = Rezervace, RezervaceObjednavka = RezervaceObjednavka, ObjednavkaShell = ObjednavkaShell, ArrTerminy = ArrTerminy, ObjednavatelShell = ObjednavatelOsobaShell }; }
        /// <summary>
        /// Percent and absolute discounts share the decimal? type and sit apart in the list, e.g.
        /// SlevaZahranicniPartnerProc and SlevaZahranicniPartner, so named arguments help keep them
        /// from being swapped.
        /// </summary>
        public I_CKRezervace_Data NewCKRezervace(int? RezervaceID, int? TypStravyID, bool? JeZajezd, int? DealerID, bool? NeobsazovatZadnyPokoj, string PoznamkaNaRoomingListUbytovani, string PoznamkaNaRoomingListDoprava, string PoznamkaNaVoucherDoprava, int? DopravceID, decimal? SlevaZahranicniPartnerProc, decimal? SlevaCestovniKancelarProc, decimal? CenaCelkemCZK, decimal? CenaCelkemEUR, decimal? NakladyPartner, decimal? NakladyAutobus, string ExternalSourceIdent, bool? PouzeProvestBlokaci, int? CisloRezervace, decimal? SlevaZahranicniPartner, decimal? SlevaCestovniKancelar, int? HotelID, int? TypApartmanuID, bool? LastMinute)
                 { return new CKRezervace_Data() { RezervaceID = RezervaceID, TypStravyID = TypStravyID, JeZajezd = JeZajezd, DealerID = DealerID, NeobsazovatZadnyPokoj = NeobsazovatZadnyPokoj, PoznamkaNaRoomingListUbytovani = PoznamkaNaRoomingListUbytovani, PoznamkaNaRoomingListDoprava = PoznamkaNaRoomingListDoprava, PoznamkaNaVoucherDoprava = PoznamkaNaVoucherDoprava, DopravceID = DopravceID, SlevaZahranicniPartnerProc = SlevaZahranicniPartnerProc, SlevaCestovniKancelarProc = SlevaCestovniKancelarProc, CenaCelkemCZK = CenaCelkemCZK, CenaCelkemEUR = CenaCelkemEUR, NakladyPartner = NakladyPartner, NakladyAutobus = NakladyAutobus, ExternalSourceIdent = ExternalSourceIdent, PouzeProvestBlokaci = PouzeProvestBlokaci, CisloRezervace = CisloRezervace, SlevaZahranicniPartner = SlevaZahranicniPartner, SlevaCestovniKancelar = SlevaCestovniKancelar, HotelID = HotelID, TypApartmanuID = TypApartmanuID, LastMinute = LastMinute }; }
        public I_CKRezervaceDokument_Data NewCKRezervaceDokument(int? CKRezervaceID, int? TypDokumentuID, int? VystavilUserID, DateTime? DatumVystaveni)
                 { return new CKRezervaceDokument_Data() { CKRezervaceID = CKRezervaceID, TypDokumentuID = TypDokumentuID, VystavilUserID = VystavilUserID, DatumVystaveni = DatumVystaveni }; }
        /// <summary>
        /// Email is stored as given, with no format check.
        /// </summary>
        public I_CKRezervaceOznameni_Data NewCKRezervaceOznameni(int? CKRezervaceID, int? TypOznameniID, int? VystavilUserID, string Email, DateTime? DatumVystaveni)
                 { return new CKRezervaceOznameni_Data() { CKRezervaceID = CKRezervaceID, TypOznameniID = TypOznameniID, VystavilUserID = VystavilUserID, Email = Email, DatumVystaveni = DatumVystaveni }; }
        public I_CKApartman_Data NewCKApartman(int? HotelID, int? RezervacniJednotkaID, int? TypApartmanuID, string CisloApartmanu)
                 { return new CKApartman_Data() { HotelID = HotelID, RezervacniJednotkaID = RezervacniJednotkaID, TypApartmanuID = TypApartmanuID, CisloApartmanu = CisloApartmanu }; }

        /// <summary>
        /// Qualified with VisitorStatus.Types to select that namespace's CustomerInfoEx_Data.
        /// </summary>
        public I_CustomerInfoEx_Data NewCustomerInfoEx(int? CustomerID, int? LoginAccountID, int? OsobaShellID, int? AAPracovnikID)
            => new Alvivel.Cms.VisitorStatus.Types.CustomerInfoEx_Data() { CustomerID = CustomerID, LoginAccountID = LoginAccountID, OsobaShellID = OsobaShellID, AAPracovnikID = AAPracovnikID };

        /// <summary>
        /// The ID list is kept by reference; adding IDs to it later changes the object returned
        /// here.
        /// </summary>
        public I_ListPaymentRequests_Data New_ListPaymentRequests(List<int> listObjednavkaPaymentRequestID)
            => new Alvivel.Cms.VisitorStatus.Types.ListPaymentRequests_Data() { ListObjednavkaPaymentRequestID = listObjednavkaPaymentRequestID };

        /// <summary>
        /// Wraps an already built payment-request list, so New_ListPaymentRequests is normally
        /// called first.
        /// </summary>
        public I_Module_GPWebPay_Data NewModule_GPWebPay(I_ListPaymentRequests_Data ListPaymentRequests)
            => new Alvivel.Cms.VisitorStatus.Types.Module_GPWebPay_Data() { ListPaymentRequests = ListPaymentRequests };

        /// <summary>
        /// The main address, the Dodaci delivery fields and the company fields are all stored side
        /// by side. The JinaDodaciAdresa and NakupujiProFirmu flags are stored as given, and
        /// nothing here makes the Dodaci or company fields depend on them.
        /// </summary>
        public I_CustomerAccount_Data NewCustomerAccount(string AccountName, string Jmeno, string Prijmeni, string Ulice, string CisloPopisne, string Obec, string PSC, string Telefon, string Email, string DodaciAdresaNadpis,
                                                            bool? JinaDodaciAdresa,
                                                            string DodaciJmeno, string DodaciPrijmeni, string DodaciUlice, string DodaciCisloPopisne, string DodaciObec, string DodaciPSC, string DodaciFirma,
                                                            bool? NakupujiProFirmu, string Firma, string IC, string DIC, string Poznamka)
           => new Alvivel.Cms.VisitorStatus.Types.CustomerAccount_Data
           {
               AccountName = AccountName,
               Jmeno = Jmeno,
               Prijmeni = Prijmeni,
               Ulice = Ulice,
               CisloPopisne = CisloPopisne,
               Obec = Obec,
               PSC = PSC,
               Telefon = Telefon,
               Email = Email,
               DodaciAdresaNadpis = DodaciAdresaNadpis,
               JinaDodaciAdresa = JinaDodaciAdresa,
               DodaciJmeno = DodaciJmeno,
               DodaciPrijmeni = DodaciPrijmeni,
               DodaciUlice = DodaciUlice,
               DodaciCisloPopisne = DodaciCisloPopisne,
               DodaciObec = DodaciObec,
               DodaciPSC = DodaciPSC,
               DodaciFirma = DodaciFirma,
               NakupujiProFirmu = NakupujiProFirmu,
               Firma = Firma,
               IC = IC,
               DIC = DIC,
               Poznamka = Poznamka
           };

        /// <summary>
        /// Wraps the given UniversalForms object by reference, in the same way NewModule_GPWebPay
        /// wraps its payment-request list.
        /// </summary>
        public I_Module_UniversalForms_Data NewModule_UniversalForms(I_UniversalForms_Data UniversalForms)
            => new Alvivel.Cms.VisitorStatus.Types.Module_UniversalForms_Data() { UniversalForms = UniversalForms };

    }
}
