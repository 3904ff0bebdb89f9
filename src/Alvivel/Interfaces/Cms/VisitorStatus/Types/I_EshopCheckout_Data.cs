/*
 * Extends I_CustomerAccount_Data with KosikPolozka items, two I_Objednavka_Data slots and many
 * nullable ID, string and flag fields. Items are read as an array with GetKosikPolozky and are
 * replaced or extended through SetKosikPolozky, KosikPolozky_Clear and Add_KosikPolozka rather
 * than through a settable property. Objednavka is settable, but OdeslanaObjednavka is get-only.
 * Instead it is paired with MoveObjednavkaToOdeslana, Nullify_OdeslanaObjednavka and
 * OdeslanaObjednavka_Sure.
 */
using System.Collections.Generic;

namespace Alvivel.Interfaces.Cms.VisitorStatus.Types;

/// <summary>
/// I_Address_Data arrives both directly and through I_CustomerAccount_Data. C# merges these into
/// one set of members, so an implementer provides each member only once.
/// </summary>
public interface I_EshopCheckout_Data : I_CustomerAccount_Data, I_Address_Data
{
    I_KosikPolozka_Data[] GetKosikPolozky();

    void SetKosikPolozky(IEnumerable<I_KosikPolozka_Data> src);

    void KosikPolozky_Clear();

    I_KosikPolozka_Data Add_KosikPolozka();

    I_Objednavka_Data Objednavka { get; set; }
    I_Objednavka_Data OdeslanaObjednavka { get; }

    void MoveObjednavkaToOdeslana();

    void Nullify_Objednavka();
    void Nullify_OdeslanaObjednavka();

    I_Objednavka_Data OdeslanaObjednavka_Sure();

    I_Objednavka_Data Objednavka_Sure();

    int? Country_ID { get; set; }
    int? TypDopravy_ID { get; set; }
    int? TypPlatby_ID { get; set; }
    int? Vydejna_ID { get; set; }
    string Parcelshop_ID { get; set; }
    string ParcelshopName { get; set; }
    string ParcelshopAddress { get; set; }
    string BalikNaPostuProvozovna { get; set; }
    string BalikNaPostuAdresa { get; set; }
    string BalikNaPostuPSC { get; set; }
    bool? MaSpecialniDoruceni { get; set; }
    string SpecialniDoruceniNazev { get; set; }
    string SpecialniDoruceniAdresa1 { get; set; }
    string SpecialniDoruceniAdresa2 { get; set; }
    string SpecialniDoruceniAdresa3 { get; set; }
    string SpecialniDoruceniAdresa4 { get; set; }
    string[] SpecialniDoruceniRadkyAdresy { get; }

    bool? SouhlasSPodminkami { get; set; }

    int[] GdprNavrhy { get; set; }

    bool? AddressContactFormOpened { get; set; }
    bool? PplAccessPointSelected { get; set; }
    string SlevovyKod { get; set; }

    bool IsAddressEmpty();

    string NonemptyObject();
}
