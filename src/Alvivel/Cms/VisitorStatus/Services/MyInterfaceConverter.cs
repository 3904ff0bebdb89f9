/*
 * Lets Newtonsoft.Json deserialize members declared as TravelAgency data interfaces by putting a
 * concrete class in place of each interface. CanConvert claims a fixed set of interface types by
 * exact type equality. ReadJson maps each of those same interfaces to a concrete class and reads
 * the current JSON value into it through the same serializer. The concrete classes are not
 * claimed, so the nested Deserialize call uses the serializer's normal handling for them and does
 * not come back into this converter. WriteJson accepts only CKRezervace_Data values and throws for
 * anything else.
 */
using Alvivel.Cms.VisitorStatus.TravelAgency.Types;
using Alvivel.Interfaces.Cms.VisitorStatus.Types;

namespace Alvivel.Cms.VisitorStatus.Services;

using Newtonsoft.Json;
using System;

/// <summary>
/// The interface list lives in two places, CanConvert and ReadJson, and both must change together.
/// An interface accepted by CanConvert that has no ReadJson case ends in NotImplementedException.
/// </summary>
public class MyInterfaceConverter : JsonConverter
{
	/// <summary>
	/// Returns true only for the listed interface types themselves. The test is ==, so an
	/// implementing class or a derived interface gets false and is left to default handling. For
	/// example, typeof(I_Cena_Data) gives true, while typeof(Cena_Data) gives false.
	/// </summary>
	public override bool CanConvert(Type type)
	{
		// Debug.WriteLine is compiled only when DEBUG is defined, so release builds drop this
		// trace of the type name being asked about.
		System.Diagnostics.Debug.WriteLine(type.Name);
		// Each guard is an exact equality and no type appears twice, so the order of the cases
		// does not change the answer. A type matching no guard falls through to return false.
		switch (type)
		{
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervace_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Rezervace_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_RezervaceObjednavka_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaShell_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_OsobaShell_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_RezervaceTermin_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaEx_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaPolozkaShell_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Platba_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_FirmaShell_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaExPolozka_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CenaShell_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CenaJedneMeny_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Firma_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_SubjektShell_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_FirmaKontaktniOsobaShell_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Subjekt_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Adresa_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Kontakt_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_BankovniSpojeniShell_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_LoginAccount_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_BankovniSpojeni_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Osoba_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_RezervaceShell_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKApartman_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceCestujiciShell_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceDokument_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceOznameni_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Cena_Data): return true;
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceCestujici_Data): return true;
		}
		return false;
	}

	/// <summary>
	/// Called with an interface type that this converter claimed. It picks the concrete class for
	/// that interface and lets the same serializer read the current token into it, so the
	/// serializer's settings and other registered converters apply to nested members. The result is
	/// what serializer.Deserialize returns for that class: a new instance, or null for a JSON null.
	/// </summary>
	public override object ReadJson(JsonReader reader, Type type, object existingValue, JsonSerializer serializer)
	{
		// The cases mirror CanConvert one for one and in the same order. For example, a property
		// declared as I_Adresa_Data leads to serializer.Deserialize<Adresa_Data>. Because
		// CanConvert(typeof(Adresa_Data)) is false, that inner call uses the default object
		// contract.
		switch (type)
		{
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervace_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.CKRezervace_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Rezervace_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.Rezervace_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_RezervaceObjednavka_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.RezervaceObjednavka_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaShell_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.ObjednavkaShell_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_OsobaShell_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.OsobaShell_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_RezervaceTermin_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.RezervaceTermin_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaEx_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.ObjednavkaEx_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaPolozkaShell_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.ObjednavkaPolozkaShell_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Platba_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.Platba_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_FirmaShell_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.FirmaShell_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaExPolozka_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.ObjednavkaExPolozka_Data>(reader);
			// I_CenaShell_Data here and I_Cena_Data further down resolve to CenaShell_Data and
			// Cena_Data in the Alvivel.Cms.VisitorStatus.TravelAgency.Types namespace; both
			// classes are shown later. Every other case resolves to a class in the Interfaces
			// namespace.
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CenaShell_Data):
				return serializer.Deserialize<Alvivel.Cms.VisitorStatus.TravelAgency.Types.CenaShell_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CenaJedneMeny_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.CenaJedneMeny_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Firma_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.Firma_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_SubjektShell_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.SubjektShell_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_FirmaKontaktniOsobaShell_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.FirmaKontaktniOsobaShell_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Subjekt_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.Subjekt_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Adresa_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.Adresa_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Kontakt_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.Kontakt_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_BankovniSpojeniShell_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.BankovniSpojeniShell_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_LoginAccount_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.LoginAccount_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_BankovniSpojeni_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.BankovniSpojeni_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Osoba_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.Osoba_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_RezervaceShell_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.RezervaceShell_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKApartman_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.CKApartman_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceCestujiciShell_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.CKRezervaceCestujiciShell_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceDokument_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.CKRezervaceDokument_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceOznameni_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.CKRezervaceOznameni_Data>(reader);
			// Cena_Data declares no properties, so the members of the JSON object have nothing to
			// bind to. Under the serializer's default missing-member handling they are skipped,
			// and an empty Cena_Data comes back.
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Cena_Data):
				return serializer.Deserialize<Alvivel.Cms.VisitorStatus.TravelAgency.Types.Cena_Data>(reader);
			case Type t when t == typeof(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceCestujici_Data):
				return serializer.Deserialize<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.CKRezervaceCestujici_Data>(reader);
		}
		// Reached only for a type with no case above. Through CanConvert this cannot happen, since
		// each accepted interface has a branch. A converter attached by attribute, however, is
		// used without consulting CanConvert.
		throw new NotImplementedException();
	}

	/// <summary>
	/// Writes a value only when it is a CKRezervace_Data or a subclass of it. Serialize looks up a
	/// converter by the value's runtime type, and CanConvert rejects the concrete class. The object
	/// is therefore written by the default contract rather than by this method again.
	/// </summary>
	public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
	{
		switch (value)
		{
			case Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.CKRezervace_Data x: { serializer.Serialize(writer, x); return; }
		}
		// Any value that is not a CKRezervace_Data ends here.
		throw new NotImplementedException();
	}
}
