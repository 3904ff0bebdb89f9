/*
 * Defines a flat record of IDs, numbers, contact and Dodaci address strings, prices, TypDopravy,
 * TypPlatby, Parcelshop and BalikNaPostu details, flags and dates. Every value member is nullable,
 * so an unset price, flag or date can be told apart from 0, false or a default DateTime. Amounts
 * use decimal, which avoids binary floating-point rounding.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.Types;

public interface I_Objednavka_Data
{
    int? ID { get; set; }
    /// <summary>
    /// This and CisloObjednavkyEx are long?, while ID is int?, so copying them into an int can
    /// overflow.
    /// </summary>
    long? ShiftCislaObjednavky { get; set; }
    long? CisloObjednavkyEx { get; set; }
    string Jmeno { get; set; }
    string Prijmeni { get; set; }
    string Firma { get; set; }
    string Ulice { get; set; }
    string CisloPopisne { get; set; }
    string PSC { get; set; }
    string Obec { get; set; }
    string DodaciJmeno { get; set; }
    string DodaciPrijmeni { get; set; }
    string DodaciFirma { get; set; }
    string DodaciUlice { get; set; }
    string DodaciCisloPopisne { get; set; }
    string DodaciPSC { get; set; }
    string DodaciObec { get; set; }
    string Telefon { get; set; }
    string Email { get; set; }
    string IC { get; set; }
    string DIC { get; set; }
    DateTime? DatumVznikuObjednavky { get; set; }
    decimal? CenaBezDPH { get; set; }
    decimal? CenaSDPH { get; set; }
    int? TypObjednavkyID { get; set; }
    int? TypDopravyID { get; set; }
    string TypDopravyNazev { get; set; }
    decimal? TypDopravyCena { get; set; }
    decimal? TypDopravyDPHProc { get; set; }
    int? TypDopravySpecialniID { get; set; }
    bool? DopravaProKazdyKus { get; set; }
    string CustomDopravaNazev { get; set; }
    decimal? CustomDopravaCena { get; set; }
    /// <summary>
    /// This is ParcelshopID here but Parcelshop_ID on I_EshopCheckout_Data. Likewise TypDopravyID
    /// and TypPlatbyID differ from TypDopravy_ID and TypPlatby_ID, so a member-by-member copy
    /// between the two must map these names by hand.
    /// </summary>
    string ParcelshopID { get; set; }
    string ParcelshopName { get; set; }
    string ParcelshopAddress { get; set; }
    string BalikNaPostuProvozovna { get; set; }
    string BalikNaPostuAdresa { get; set; }
    string BalikNaPostuPSC { get; set; }
    int? TypPlatbyID { get; set; }
    string TypPlatbyNazev { get; set; }
    int? CustomerID { get; set; }
    string Poznamka { get; set; }
    string PoznamkaMajitel { get; set; }
    bool? JePotvrzovaciMailOdeslan { get; set; }
    bool? JeVyexpedovano { get; set; }
    DateTime? DatumVyexpedovani { get; set; }
    bool? ZakaznikZaplatil { get; set; }
    bool? ZakaznikVratilZbozi { get; set; }
    string DuvodVraceniZbozi { get; set; }
    DateTime? DatumVraceniZbozi { get; set; }
    DateTime? DatumDodani { get; set; }
    DateTime? DatumVyzvednuti { get; set; }
    DateTime? DatumVyzvednuti2 { get; set; }
    int? StavObjednavkyID { get; set; }
    bool? SouhlasimSeZasilanimNovinek { get; set; }
    string OdkudJsteSeONasDozvedeli { get; set; }
    string AdditionalData { get; set; }
    string CurrencyCode { get; set; }
    string CenovaSkupinaZakaznikuNazev { get; set; }

    decimal? TypPlatbyDPHProcOrNull { get; set; }
    decimal? CustomDopravaDPHProcOrNull { get; set; }
    decimal? TypPlatbyCenaSDPHOrNull { get; set; }
    /// <summary>
    /// This record has three address-line properties, while I_EshopCheckout_Data has four, and its
    /// flag here is named SpecialniDoruceni rather than MaSpecialniDoruceni. A copy between the two
    /// therefore cannot map line for line.
    /// </summary>
    bool? SpecialniDoruceni { get; set; }
    string SpecialniDoruceniNazev { get; set; }
    string SpecialniDoruceniAdresaRadek1 { get; set; }
    string SpecialniDoruceniAdresaRadek2 { get; set; }
    string SpecialniDoruceniAdresaRadek3 { get; set; }

    /// <summary>
    /// Unlike the parameterless NonemptyObject on the other contracts, this one takes a name
    /// string.
    /// </summary>
    string NonemptyObject(string name);
}
