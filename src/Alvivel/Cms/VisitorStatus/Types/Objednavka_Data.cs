/*
 * Carries a flat set of settable fields, each of which may be null, and reports whether any field
 * other than ID holds a value. Value-type fields are nullable so that an unset field stays null
 * and can be told apart from 0, false or a default date. NonemptyObject relies on this: it tests
 * the fields one by one and returns the class name at the first non-null field, or null when none
 * is set. The class is internal, so code outside its assembly reaches it only through
 * I_Objednavka_Data.
 */
using System;
using Alvivel.Interfaces.Cms.VisitorStatus.Types;

namespace Alvivel.Cms.VisitorStatus.Types;

/// <summary>
/// Plain properties with no validation and no initial values. A freshly constructed instance has
/// every field null, so calling NonemptyObject on it returns null.
/// </summary>
internal class Objednavka_Data : I_Objednavka_Data
{
	/// <summary>
	/// ID is not among the fields NonemptyObject tests. An instance with only ID set therefore
	/// still reports null.
	/// </summary>
	public int?		ID					{ get; set; }
	public long?	ShiftCislaObjednavky { get; set; }
	public long?	CisloObjednavkyEx	{ get; set; }

	/// <summary>
	/// These strings have no ? in their declaration, yet they start as null, and NonemptyObject
	/// tests them with != null. An empty string is not null, so setting Jmeno = "" with every other
	/// field null already returns "Objednavka_Data".
	/// </summary>
	public string	Jmeno				{ get; set; }
	public string	Prijmeni			{ get; set; }
	public string	Firma				{ get; set; }
	public string	Ulice				{ get; set; }
	public string	CisloPopisne		{ get; set; }
	public string	PSC					{ get; set; }
	public string	Obec				{ get; set; }

	public string	DodaciJmeno			{ get; set; }
	public string	DodaciPrijmeni		{ get; set; }
	public string	DodaciFirma			{ get; set; }
	public string	DodaciUlice			{ get; set; }
	public string	DodaciCisloPopisne	{ get; set; }
	public string	DodaciPSC			{ get; set; }
	public string	DodaciObec			{ get; set; }

	public string	Telefon				{ get; set; }
	public string	Email				{ get; set; }
	public string	IC					{ get; set; }
	public string	DIC					{ get; set; }

	/// <summary>
	/// For the nullable dates and decimals, any value counts as set, including DateTime.MinValue or
	/// 0m. Only null means absent.
	/// </summary>
	public DateTime? DatumVznikuObjednavky { get; set; }
	public decimal?  CenaBezDPH				{ get; set; }
	public decimal?  CenaSDPH				{ get; set; }

	public int?		TypObjednavkyID		{ get; set; }
	public int?		TypDopravyID		{ get; set; }
	public string	TypDopravyNazev		{ get; set; }
	public decimal?	TypDopravyCena		{ get; set; }
	public decimal? TypDopravyDPHProc	{ get; set; }
	public int?		TypDopravySpecialniID { get; set; }
	/// <summary>
	/// A bool? holding false still counts as set. For example, DopravaProKazdyKus = false with
	/// every other field null makes NonemptyObject return "Objednavka_Data".
	/// </summary>
	public bool?   DopravaProKazdyKus	{ get; set; }
	public string	CustomDopravaNazev	{ get; set; }
	public decimal? CustomDopravaCena	{ get; set; }
		
	public string	ParcelshopID		{ get; set; }
	public string	ParcelshopName		{ get; set; }
	public string	ParcelshopAddress	{ get; set; }
	public string	BalikNaPostuProvozovna { get; set; }
	public string	BalikNaPostuAdresa	{ get; set; }
	public string	BalikNaPostuPSC		{ get; set; }
		
	public int?		TypPlatbyID			{ get; set; }
	public string	TypPlatbyNazev		{ get; set; }

	public int?		CustomerID			{ get; set; }
	public string	Poznamka			{ get; set; }
	public string	PoznamkaMajitel		{ get; set; }
	public bool?	JePotvrzovaciMailOdeslan { get; set; }
	public bool?	JeVyexpedovano		{ get; set; }
	public DateTime? DatumVyexpedovani	{ get; set; }
	public bool?	ZakaznikZaplatil	{ get; set; }
	public bool?	ZakaznikVratilZbozi { get; set; }
	public string	DuvodVraceniZbozi	{ get; set; }
	public DateTime? DatumVraceniZbozi	{ get; set; }
	public DateTime? DatumDodani		{ get; set; }
	public DateTime? DatumVyzvednuti	{ get; set; }
	public DateTime? DatumVyzvednuti2	{ get; set; }
	/// <summary>
	/// An ID of 0 here is non-null and so marks the object as non-empty, the same as any other
	/// number.
	/// </summary>
	public int?		StavObjednavkyID	{ get; set; }
	public bool?	SouhlasimSeZasilanimNovinek { get; set; }
	public string	OdkudJsteSeONasDozvedeli { get; set; }

	public string	AdditionalData		{ get; set; }
		
	public string	CurrencyCode		{ get; set; }
	public string	CenovaSkupinaZakaznikuNazev { get; set; }
	public decimal? TypPlatbyDPHProcOrNull { get; set; }
	public decimal? CustomDopravaDPHProcOrNull { get; set; }
	public decimal? TypPlatbyCenaSDPHOrNull { get; set; }
		
	public bool?	SpecialniDoruceni			{ get; set; }
	public string	SpecialniDoruceniNazev		{ get; set; }
	public string	SpecialniDoruceniAdresaRadek1 { get; set; }
	public string	SpecialniDoruceniAdresaRadek2 { get; set; }
	public string	SpecialniDoruceniAdresaRadek3 { get; set; }

	/// <summary>
	/// Tests the fields in declaration order, leaving out ID, and returns nameof(Objednavka_Data),
	/// which is the constant string "Objednavka_Data", at the first non-null field. Every hit
	/// returns the same string, so the order only decides how many checks run, not what is
	/// returned.
	/// </summary>
	public string? NonemptyObject(string name)
	{
		// A field added to the class must also get a line in this chain to take part in the check.
		// A field that is left out, like ID, never makes the result non-null.
		if (ShiftCislaObjednavky != null) return nameof(Objednavka_Data);
		if (CisloObjednavkyEx != null) return nameof(Objednavka_Data);
		if (Jmeno != null) return nameof(Objednavka_Data);
		if (Prijmeni != null) return nameof(Objednavka_Data);
		if (Firma != null) return nameof(Objednavka_Data);
		if (Ulice != null) return nameof(Objednavka_Data);
		if (CisloPopisne != null) return nameof(Objednavka_Data);
		if (PSC != null) return nameof(Objednavka_Data);
		if (Obec != null) return nameof(Objednavka_Data);
		if (DodaciJmeno != null) return nameof(Objednavka_Data);
		if (DodaciPrijmeni != null) return nameof(Objednavka_Data);
		if (DodaciFirma != null) return nameof(Objednavka_Data);
		if (DodaciUlice != null) return nameof(Objednavka_Data);
		if (DodaciCisloPopisne != null) return nameof(Objednavka_Data);
		if (DodaciPSC != null) return nameof(Objednavka_Data);
		if (DodaciObec != null) return nameof(Objednavka_Data);
		if (Telefon != null) return nameof(Objednavka_Data);
		if (Email != null) return nameof(Objednavka_Data);
		if (IC != null) return nameof(Objednavka_Data);
		if (DIC != null) return nameof(Objednavka_Data);
		if (DatumVznikuObjednavky != null) return nameof(Objednavka_Data);
		if (CenaBezDPH != null) return nameof(Objednavka_Data);
		if (CenaSDPH != null) return nameof(Objednavka_Data);
		if (TypObjednavkyID != null) return nameof(Objednavka_Data);
		if (TypDopravyID != null) return nameof(Objednavka_Data);
		if (TypDopravyNazev != null) return nameof(Objednavka_Data);
		if (TypDopravyCena != null) return nameof(Objednavka_Data);
		if (TypDopravyDPHProc != null) return nameof(Objednavka_Data);
		if (TypDopravySpecialniID != null) return nameof(Objednavka_Data);
		if (DopravaProKazdyKus != null) return nameof(Objednavka_Data);
		if (CustomDopravaNazev != null) return nameof(Objednavka_Data);
		if (CustomDopravaCena != null) return nameof(Objednavka_Data);
		if (ParcelshopID != null) return nameof(Objednavka_Data);
		if (ParcelshopName != null) return nameof(Objednavka_Data);
		if (ParcelshopAddress != null) return nameof(Objednavka_Data);
		if (BalikNaPostuProvozovna != null) return nameof(Objednavka_Data);
		if (BalikNaPostuAdresa != null) return nameof(Objednavka_Data);
		if (BalikNaPostuPSC != null) return nameof(Objednavka_Data);
		if (TypPlatbyID != null) return nameof(Objednavka_Data);
		if (TypPlatbyNazev != null) return nameof(Objednavka_Data);
		if (CustomerID != null) return nameof(Objednavka_Data);
		if (Poznamka != null) return nameof(Objednavka_Data);
		if (PoznamkaMajitel != null) return nameof(Objednavka_Data);
		if (JePotvrzovaciMailOdeslan != null) return nameof(Objednavka_Data);
		if (JeVyexpedovano != null) return nameof(Objednavka_Data);
		if (DatumVyexpedovani != null) return nameof(Objednavka_Data);
		if (ZakaznikZaplatil != null) return nameof(Objednavka_Data);
		if (ZakaznikVratilZbozi != null) return nameof(Objednavka_Data);
		if (DuvodVraceniZbozi != null) return nameof(Objednavka_Data);
		if (DatumVraceniZbozi != null) return nameof(Objednavka_Data);
		if (DatumDodani != null) return nameof(Objednavka_Data);
		if (DatumVyzvednuti != null) return nameof(Objednavka_Data);
		if (DatumVyzvednuti2 != null) return nameof(Objednavka_Data);
		if (StavObjednavkyID != null) return nameof(Objednavka_Data);
		if (SouhlasimSeZasilanimNovinek != null) return nameof(Objednavka_Data);
		if (OdkudJsteSeONasDozvedeli != null) return nameof(Objednavka_Data);
		if (AdditionalData != null) return nameof(Objednavka_Data);
		if (CurrencyCode != null) return nameof(Objednavka_Data);
		if (CenovaSkupinaZakaznikuNazev != null) return nameof(Objednavka_Data);
		if (TypPlatbyDPHProcOrNull != null) return nameof(Objednavka_Data);
		if (CustomDopravaDPHProcOrNull != null) return nameof(Objednavka_Data);
		if (TypPlatbyCenaSDPHOrNull != null) return nameof(Objednavka_Data);
		if (SpecialniDoruceni != null) return nameof(Objednavka_Data);
		if (SpecialniDoruceniNazev != null) return nameof(Objednavka_Data);
		if (SpecialniDoruceniAdresaRadek1 != null) return nameof(Objednavka_Data);
		if (SpecialniDoruceniAdresaRadek2 != null) return nameof(Objednavka_Data);
		if (SpecialniDoruceniAdresaRadek3 != null) return nameof(Objednavka_Data);
		// Reached only when every tested field is null.
		return null;
	}
}
