/*
 * Declares one service contract with two jobs. The first is to turn the visitor-state object,
 * I_VisitorStatus_Data, into JSON text or a JSON file and back. The second is to provide a set of
 * New factories for the data objects nested inside that state. Flat data objects come from
 * factories whose parameters mirror the properties of the type they return. Composite shells come
 * from factories that take objects already built, so callers work bottom-up. Adresa, Kontakt,
 * BankovniSpojeniShell and LoginAccount feed NewSubjectShell. Its result feeds NewOsobaShell and
 * NewFirmaShell, which then feed NewObjednavkaShell and NewRezervaceShell.
 */
using System;
using System.Collections.Generic;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using Alvivel.Interfaces.Cms.VisitorStatus.Types;
using Alvivel.Interfaces.Cms.Main;

namespace Alvivel.Interfaces.Cms.VisitorStatus.Services
{
    public interface IVisitorStatusServices
    {
        /// <summary>
        /// The string and file forms match in type: each Serialize method takes an
        /// I_VisitorStatus_Data and each Deserialize method returns one. Callers therefore work
        /// only against the interface and never against a concrete class.
        /// </summary>
        string SerializeToJsonString(I_VisitorStatus_Data visitorStatus);
        void SerializeToJsonFile(I_VisitorStatus_Data visitorStatus, string filePath);
        I_VisitorStatus_Data DeserializeFromJsonString(string json);
        I_VisitorStatus_Data DeserializeFromJsonFile(string filePath);

        /// <summary>
        /// Every argument is nullable, so a field can be left unset by passing null instead of a
        /// placeholder such as 0 or DateTime.MinValue. The contract does not tie TerminOd and
        /// TerminDo here to the dates passed to NewRezervaceTermin for the same reservation.
        /// </summary>
        I_Rezervace_Data NewRezervace(int? StavRezervaceID,
                                    DateTime? DatumVytvoreni,
                                    int? SchvalilUserID,
                                    int? ObjednavatelID,
                                    string PoznamkaObjednatele,
                                    DateTime? TerminOd,
                                    DateTime? TerminDo,
                                    DateTime? DatumSchvaleni);
        /// <summary>
        /// Links a Rezervace and an Objednavka by ID only. NewRezervaceShell takes this link object
        /// next to a full ObjednavkaShell, and nothing in the signatures forces the IDs and the
        /// shell to agree.
        /// </summary>
        I_RezervaceObjednavka_Data NewRezervaceObjednavka(int? RezervaceID, int? ObjednavkaID);
        /// <summary>
        /// Parameters follow the property order of I_ObjednavkaEx_Data exactly. Several int?
        /// arguments sit side by side, so passing TypDopravyID where TypObjednavkyID belongs still
        /// compiles; named arguments guard against such a swap.
        /// </summary>
        I_ObjednavkaEx_Data NewObjednavkaEx(int? TypObjednavkyID,
                                        int? TypDopravyID,
                                        int? DodaciAdresaFirmaID,
                                        DateTime? DatumObjednani,
                                        DateTime? TerminDodani,
                                        DateTime? TerminDodani2,
                                        int? CustomerID,
                                        DateTime? DatumVytvoreni,
                                        bool? Neodeslano,
                                        int? StavObjednavkyID,
                                        int? ZpusobDodaniID,
                                        string Poznamka,
                                        int? ModuleNamedID,
                                        int? TypPlatbyID);
        /// <summary>
        /// Pocet is decimal? rather than an integer, so a fractional value such as 1.5 can be
        /// stored. The item holds its two unit prices only as IDs, while NewObjednavkaPolozkaShell
        /// carries them as whole CenaShell objects.
        /// </summary>
        I_ObjednavkaExPolozka_Data NewObjednavkaExPolozka(int? ObjednavkaID,
                                                    int? TypPolozkyID,
                                                    string Nazev,
                                                    int? JednotkovaCenaProdejID,
                                                    int? JednotkovaCenaNakupID,
                                                    decimal? Pocet,
                                                    int? DatovySouborID,
                                                    int? CopyCentrumProjektID);
        /// <summary>
        /// Takes no arguments because I_Cena_Data declares no settable properties. The per-currency
        /// values sit in I_CenaJedneMeny_Data objects, which NewCenaShell bundles with the Cena.
        /// </summary>
        I_Cena_Data  NewCena();
        /// <summary>
        /// Both CenaBezDPH and CenaSDPH are passed in, and nothing in the contract derives one from
        /// the other through DphID or ZaokrouhleniID. A caller that supplies both has to keep them
        /// consistent itself.
        /// </summary>
        I_CenaJedneMeny_Data NewCenaJedneMeny(
                                            int? CenaID,
                                            int? CurrencyID,
                                            int? DphID,
                                            int? ZaokrouhleniID,
                                            decimal? CenaBezDPH,
                                            decimal? CenaSDPH);
        /// <summary>
        /// I_CenaShell_Data exposes Cena and ArrCJM with setters, so either one can also be
        /// replaced after construction.
        /// </summary>
        I_CenaShell_Data NewCenaShell(I_Cena_Data Cena, List<I_CenaJedneMeny_Data> ArrCJM);
        /// <summary>
        /// Takes the Nakup price before the Prodej price. NewObjednavkaExPolozka uses the reverse
        /// order, JednotkovaCenaProdejID then JednotkovaCenaNakupID, so arguments cannot be copied
        /// positionally from one call to the other.
        /// </summary>
        I_ObjednavkaPolozkaShell_Data NewObjednavkaPolozkaShell(I_ObjednavkaExPolozka_Data polozka,
                                                                I_CenaShell_Data cenaJednotkovaNakup,
                                                                I_CenaShell_Data cenaJednotkovaProdej);
        /// <summary>
        /// VS, SS and KS are strings, so they can hold leading zeros. FakturaID and ObjednavkaID
        /// are each nullable on their own, so a Platba can carry either link, both or neither.
        /// </summary>
        I_Platba_Data NewPlatba(DateTime? Datum,
                                int? CurrencyID,
                                decimal? Castka,
                                string VS,
                                string SS,
                                string KS,
                                int? SubjektID,
                                int? FakturaID,
                                int? ObjednavkaID,
                                int? TypPlatbyID);

        /// <summary>
        /// SubjektID refers to a Subjekt by ID, while NewFirmaShell takes a full SubjektShell. The
        /// contract does not check the ID and the shell against each other.
        /// </summary>
        I_Firma_Data NewFirma(int? SubjektID,
                        string Nazev,
                        string IC,
                        string DIC,
                        string ObchodniRejstrik,
                        string Jmeno,
                        string Prijmeni);
        /// <summary>
        /// CountryID is the only non-string field. PSC and CisloPopisne are strings, so they can
        /// hold letters, spaces or leading zeros.
        /// </summary>
        I_Adresa_Data NewAdresa(string Ulice,
                                string CisloPopisne,
                                string Obec,
                                string PSC,
                                int? CountryID);
        /// <summary>
        /// Refers to its Adresa, Kontakt, BankovniSpojeni and LoginAccount only by nullable IDs.
        /// NewSubjectShell carries those parts as objects instead.
        /// </summary>
        I_Subjekt_Data NewSubjekt(int? TypSubjektuID,
                                int? LoginAccountID,
                                int? AdresaID,
                                int? KontaktID,
                                int? BankovniSpojeniID,
                                string Poznamka);
        /// <summary>
        /// Parameters follow the declaration order of I_Kontakt_Data, where Email3 to Email5 come
        /// after Web rather than next to Email1 and Email2. With thirteen adjacent string
        /// parameters, a positional slip compiles without error, so named arguments are the safer
        /// way to call this.
        /// </summary>
        I_Kontakt_Data NewKontakt(string Email1,
                            string Email2,
                            string Telefon1,
                            string Telefon2,
                            string Telefon3,
                            string Mobil1,
                            string Mobil2,
                            string Mobil3,
                            string Fax,
                            string Web,
                            string Email3,
                            string Email4,
                            string Email5);
        /// <summary>
        /// AdresaID refers to an address by ID, while NewBankovniSpojeniShell takes an
        /// I_Adresa_Data object. The contract does not require the two to match.
        /// </summary>
        I_BankovniSpojeni_Data NewBankovniSpojeni(string NazevUctu,
                                                string PredcisliUctu,
                                                string CisloUctu,
                                                string KodBanky,
                                                string NazevBanky,
                                                int? AdresaID,
                                                string IBAN,
                                                string SWIFT);
        I_BankovniSpojeniShell_Data NewBankovniSpojeniShell(I_BankovniSpojeni_Data BankovniSpojeni,
                                                            I_Adresa_Data Adresa);
        /// <summary>
        /// Takes Pass1, Pass2 and a ready PasswordHash together. The signature neither compares
        /// Pass1 with Pass2 nor derives PasswordHash from them, so any such check has to happen
        /// outside it.
        /// </summary>
        I_LoginAccount_Data NewLoginAccount(string Pass1,
                                            string Pass2,
                                            string Name,
                                            byte[] PasswordHash,
                                            DateTime? DatumVzniku);
        /// <summary>
        /// Named NewSubjectShell, although it returns I_SubjektShell_Data. The BankovniSpojeni part
        /// must already be wrapped by NewBankovniSpojeniShell, whereas Adresa and Kontakt are
        /// passed as flat objects.
        /// </summary>
        I_SubjektShell_Data NewSubjectShell(I_Subjekt_Data Subjekt,
                                            I_Adresa_Data Adresa,
                                            I_Kontakt_Data Kontakt,
                                            I_BankovniSpojeniShell_Data BankovniSpojeniShell,
                                            I_LoginAccount_Data Account);

	 /// <summary>
	 /// SubjektID refers to a Subjekt by ID, while NewOsobaShell takes a full SubjektShell. The
	 /// contract does not reconcile the two.
	 /// </summary>
	 I_Osoba_Data NewOsoba(int? SubjektID,
                                    string Jmeno,
                                    string Prijmeni,
                                    string DruheJmeno,
                                    DateTime? DatumNarozeni,
                                    string CisloCestovnihoDokladu,
                                    string TitulPred,
                                    string TitulZa,
                                    string Osloveni);
        I_OsobaShell_Data NewOsobaShell(I_Osoba_Data Osoba, I_SubjektShell_Data SubjektShell);
        /// <summary>
        /// OsobaID and FirmaID tie one Osoba to one Firma. A Firma with several such persons
        /// therefore needs one of these records per person, collected in the list passed to
        /// NewFirmaShell.
        /// </summary>
        I_FirmaKontaktniOsoba_Data NewFirmaKontaktniOsoba(int? OsobaID, int? FirmaID, string PoziceVeFirme, int? Poradi);
        I_FirmaKontaktniOsobaShell_Data NewFirmaKontaktniOsobaShell(I_OsobaShell_Data OsobaShell, I_FirmaKontaktniOsoba_Data Fko);
        /// <summary>
        /// ArrPlatby sits at shell level, beside ArrPolozky rather than inside it, and
        /// I_Platba_Data holds an ObjednavkaID but no item ID. DodaciAdresaFirmaShell is a full
        /// FirmaShell, while the order object itself holds only the int DodaciAdresaFirmaID.
        /// </summary>
        I_ObjednavkaShell_Data NewObjednavkaShell(
                                                I_ObjednavkaEx_Data Objednavka,
                                                List<I_ObjednavkaPolozkaShell_Data> ArrPolozky,
                                                List<I_Platba_Data> ArrPlatby,
                                                I_FirmaShell_Data DodaciAdresaFirmaShell);
        /// <summary>
        /// PojisteniOd and PojisteniDo are independent nullable dates, and nothing here requires
        /// the first to come before the second. PojisteniTyp is free text and sits beside
        /// TypPojisteniID, which is an ID.
        /// </summary>
        I_CKRezervaceCestujici_Data NewCKRezervaceCestujici(
                                        int? CKRezervaceID,
                                        int? OsobaID,
                                        DateTime? PojisteniOd,
                                        DateTime? PojisteniDo,
                                        string PojisteniTyp,
                                        string ExternalSourceIdent,
                                        int? TypPojisteniID);
        I_CKRezervaceCestujiciShell_Data NewCKRezervaceCestujiciShell(
                                        I_CKRezervaceCestujici_Data Cestujici,
                                        I_OsobaShell_Data OsobaShell);
        /// <summary>
        /// The parameter is named RezervaceID, but the matching property on I_RezervaceTermin_Data
        /// is spelled RezevaceID. Code that reads or sets the value after creation must use that
        /// spelling.
        /// </summary>
        I_RezervaceTermin_Data NewRezervaceTermin(
                                                int? RezervaceID,
                                                int? RezervacniJednotkaID,
                                                DateTime? TerminOd,
                                                DateTime? TerminDo,
                                                DateTime? TerminOdSpecial,
                                                DateTime? TerminDoSpecial);
        /// <summary>
        /// The ObjednavatelOsobaShell parameter is exposed on I_RezervaceShell_Data as
        /// ObjednavatelShell. ArrTerminy is a list, so one Rezervace can carry several
        /// RezervaceTermin rows.
        /// </summary>
        I_RezervaceShell_Data NewRezervaceShell(
                            I_Rezervace_Data Rezervace,
                            I_RezervaceObjednavka_Data RezervaceObjednavka,
                            I_ObjednavkaShell_Data ObjednavkaShell,
                            List<I_RezervaceTermin_Data> ArrTerminy,
                            I_OsobaShell_Data ObjednavatelOsobaShell);

	 /// <summary>
	 /// Takes twenty-three parameters in property order. SlevaZahranicniPartner and
	 /// SlevaCestovniKancelar each appear twice, once with the Proc suffix and once without, far
	 /// apart in the list. CenaCelkemCZK and CenaCelkemEUR are separate arguments, so the contract
	 /// does no conversion between them.
	 /// </summary>
	 I_CKRezervace_Data NewCKRezervace(
                                        int? RezervaceID,
                                        int? TypStravyID,
                                        bool? JeZajezd,
                                        int? DealerID,
                                        bool? NeobsazovatZadnyPokoj,
                                        string PoznamkaNaRoomingListUbytovani,
                                        string PoznamkaNaRoomingListDoprava,
                                        string PoznamkaNaVoucherDoprava,
                                        int? DopravceID,
                                        decimal? SlevaZahranicniPartnerProc,
                                        decimal? SlevaCestovniKancelarProc,
                                        decimal? CenaCelkemCZK,
                                        decimal? CenaCelkemEUR,
                                        decimal? NakladyPartner,
                                        decimal? NakladyAutobus,
                                        string ExternalSourceIdent,
                                        bool? PouzeProvestBlokaci,
                                        int? CisloRezervace,
                                        decimal? SlevaZahranicniPartner,
                                        decimal? SlevaCestovniKancelar,
                                        int? HotelID,
                                        int? TypApartmanuID,
                                        bool? LastMinute
                                        );
        /// <summary>
        /// CKRezervaceID, TypDokumentuID and VystavilUserID are three int? parameters in a row, so
        /// they accept each other's values without a compiler error. Named arguments keep them
        /// straight.
        /// </summary>
        I_CKRezervaceDokument_Data NewCKRezervaceDokument(int? CKRezervaceID,
                                                            int? TypDokumentuID,
                                                            int? VystavilUserID,
                                                            DateTime? DatumVystaveni);
        /// <summary>
        /// Has the same shape as NewCKRezervaceDokument, with TypOznameniID in place of
        /// TypDokumentuID and an extra Email string before DatumVystaveni.
        /// </summary>
        I_CKRezervaceOznameni_Data NewCKRezervaceOznameni(int? CKRezervaceID,
                                                            int? TypOznameniID,
                                                            int? VystavilUserID,
                                                            string Email,
                                                            DateTime? DatumVystaveni);
        /// <summary>
        /// HotelID and TypApartmanuID also exist on I_CKRezervace_Data. The contract does not keep
        /// those copies in step with these.
        /// </summary>
        I_CKApartman_Data NewCKApartman(int? HotelID,
                            int? RezervacniJednotkaID,
                            int? TypApartmanuID,
                            string CisloApartmanu);
        /// <summary>
        /// Each entry of ArrKontaktniOsobyFirmy carries its own OsobaShell, and with it a
        /// SubjektShell separate from the Firma's own SubjektShell.
        /// </summary>
        I_FirmaShell_Data NewFirmaShell(
                                        I_Firma_Data Firma,
                                        I_SubjektShell_Data SubjektShell,
                                        List<I_FirmaKontaktniOsobaShell_Data> ArrKontaktniOsobyFirmy);
        /// <summary>
        /// Takes OsobaShellID as an int? reference, not as an OsobaShell object, unlike the shell
        /// factories above.
        /// </summary>
        I_CustomerInfoEx_Data NewCustomerInfoEx(
                                        int? CustomerID,
                                        int? LoginAccountID,
                                        int? OsobaShellID,
                                        int? AAPracovnikID);

        /// <summary>
        /// Wraps a plain List&lt;int&gt; of IDs. Its result is the only input NewModule_GPWebPay
        /// takes, so this call has to come first.
        /// </summary>
        I_ListPaymentRequests_Data New_ListPaymentRequests(List<int> listObjednavkaPaymentRequestID);
        I_Module_GPWebPay_Data NewModule_GPWebPay(I_ListPaymentRequests_Data ListPaymentRequests);
        /// <summary>
        /// Takes every field flat instead of building Adresa or Firma objects, including a second,
        /// Dodaci-prefixed set of name and address fields. JinaDodaciAdresa and NakupujiProFirmu
        /// are bool?, so null is a third state beside true and false.
        /// </summary>
        I_CustomerAccount_Data NewCustomerAccount(
                        string AccountName,
                        string Jmeno,
                        string Prijmeni,
                        string Ulice,
                        string CisloPopisne,
                        string Obec,
                        string PSC,
                        string Telefon,
                        string Email,
                        string DodaciAdresaNadpis,
                        bool? JinaDodaciAdresa,
                        string DodaciJmeno,
                        string DodaciPrijmeni,
                        string DodaciUlice,
                        string DodaciCisloPopisne,
                        string DodaciObec,
                        string DodaciPSC,
                        string DodaciFirma,
                        bool? NakupujiProFirmu,
                        string Firma,
                        string IC,
                        string DIC,
                        string Poznamka);
        I_Module_UniversalForms_Data NewModule_UniversalForms(I_UniversalForms_Data UniversalForms);
    }
}
