/*
 * Extension methods on the carrier-type enum answer per-carrier questions: foreign delivery,
 * country coverage, the stored identifier, display labels and whether a delivery-point widget is
 * needed. Each method first calls TryGetCarrierManager on the supplied factory. When that returns
 * a manager, its properties give the answer; otherwise a hard-coded switch does. Every method
 * throws ArgumentNullException when the factory is null. The remaining interfaces describe the
 * carrier managers and their factory, the country and shipping data read by these methods, the
 * visitor's session state, and the services that build checkout and basket objects.
 */
namespace Alvivel.Interfaces.Cms {

using System;
using Alvivel.Interfaces.Cms.Carriers;
using Alvivel.Interfaces.Cms.Carriers.BO;
using Alvivel.Interfaces.Cms.DataEx;

public static class TypDopravce_ETyp_Extensions {
    /// <summary>
    /// Enum.GetValues returns an array whose runtime type is T[], so the cast holds. Its elements
    /// are sorted by unsigned magnitude, so NeznaNepouzivat (-1, stored as 0xFFFFFFFF) comes last,
    /// not first.
    /// </summary>
    static T[] GetValues<T>() where T : Enum => (T[])Enum.GetValues(typeof(T));

    /// <summary>
    /// The result includes NeznaNepouzivat and the three PPL members, so a caller looping over it
    /// must expect GetDBEnumName, GetNazev and GetMaSvouDodaciAdresuProNasFormularDetailuDopravy to
    /// throw for NeznaNepouzivat, and for a PPL member whose factory property is null.
    /// </summary>
    public static ETypDopravce[] GetAll() => GetValues<ETypDopravce>();

    /// <summary>
    /// Only the three PPL members are resolved through the factory, and each can still yield null
    /// if that property is null. Every other member yields null, which sends the calling methods to
    /// their own switch.
    /// </summary>
    public static ICarrierManager? TryGetCarrierManager(this ETypDopravce typ, IClassFactoryCmsCarriers classFactoryCmsCarriers) {
        if (classFactoryCmsCarriers == null) throw new ArgumentNullException(nameof(classFactoryCmsCarriers));

        switch (typ) {
            case ETypDopravce.PPL_Doruceni_na_adresu: return classFactoryCmsCarriers.PPL_DeliveryToAddress;
            case ETypDopravce.PPL_ParcelBox: return classFactoryCmsCarriers.PPL_ParcelBox;
            case ETypDopravce.PPL_ParcelShop: return classFactoryCmsCarriers.PPL_ParcelShop;
            default: return null;
        }
    }

    /// <summary>
    /// Without a manager, only Zasilkovna counts as delivering abroad. Every other type returns
    /// false, including NeznaNepouzivat.
    /// </summary>
    public static bool IsForAbroad(this ETypDopravce typ, IClassFactoryCmsCarriers classFactoryCmsCarrier) {
        if (classFactoryCmsCarrier == null) throw new ArgumentNullException(nameof(classFactoryCmsCarrier));
        ICarrierManager? FoundCarrierManager = typ.TryGetCarrierManager(classFactoryCmsCarrier);

        if (FoundCarrierManager != null) return FoundCarrierManager.DeliversAbroad;

        switch (typ) {
            case ETypDopravce.Zasilkovna:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// A null country or the Czech Republic returns true for every type, NeznaNepouzivat included,
    /// before any manager lookup. Otherwise a manager receives the country's two-letter code.
    /// Example: Slovakia with Zasilkovna has no manager, hits the switch and gives true; Slovakia
    /// with GLS gives false.
    /// </summary>
    public static bool IsForCountry(this ETypDopravce typ, ICountry? country, IClassFactoryCmsCarriers classFactoryCmsCarrier) {
        if (classFactoryCmsCarrier == null) throw new ArgumentNullException(nameof(classFactoryCmsCarrier));
        if ((country == null) || country.IsCzechRepublic()) return true;

        ICarrierManager? FoundCarrierManager = typ.TryGetCarrierManager(classFactoryCmsCarrier);

        if (FoundCarrierManager != null) return FoundCarrierManager.DeliversToCountry(country.Get_ISO_3166_A2());

        switch (typ) {
            case ETypDopravce.Zasilkovna:
                if (country.IsCzechRepublic() || country.IsSlovakia()) return true;
                return false;
            default: return false;
        }
    }

    /// <summary>
    /// Managed types return the manager's UniqueIdentifier. In the fallback table two strings
    /// differ from the member names: CeskaPosta_BalikNaPostu maps to "CeskaPosta" and DPD_Pickup to
    /// "DPD". Unlisted values, such as NeznaNepouzivat or a PPL member with no manager, throw
    /// NotImplementedException.
    /// </summary>
    public static string GetDBEnumName(this ETypDopravce typ, IClassFactoryCmsCarriers classFactoryCmsCarrier) {
        if (classFactoryCmsCarrier == null) throw new ArgumentNullException(nameof(classFactoryCmsCarrier));
        ICarrierManager? FoundCarrierManager = typ.TryGetCarrierManager(classFactoryCmsCarrier);

        if (FoundCarrierManager != null) return FoundCarrierManager.UniqueIdentifier;

        return typ switch
        {
            ETypDopravce.CeskaPosta_BalikNaPostu => "CeskaPosta",
            ETypDopravce.CeskaPosta_BalikDoRuky => "CeskaPosta_BalikDoRuky",
            ETypDopravce.DPD_Pickup => "DPD",
            ETypDopravce.DPD_Private => "DPD_Private",
            ETypDopravce.GLS => "GLS",
            ETypDopravce.Online => "Online",
            ETypDopravce.OsobniOdber => "OsobniOdber",
            ETypDopravce.Toptrans => "Toptrans",
            ETypDopravce.Zasilkovna => "Zasilkovna",
            ETypDopravce.Balikovna => "Balikovna",
            _ => throw new NotImplementedException(typ.ToString()),
        };
    }

    /// <summary>
    /// Without a manager, true is returned only for the four pickup-style types listed. Unlisted
    /// values quietly return false instead of throwing.
    /// </summary>
    public static bool GetPotrebujeDetailDopravy(this ETypDopravce typ, IClassFactoryCmsCarriers classFactoryCmsCarrier) {
        if (classFactoryCmsCarrier == null) throw new ArgumentNullException(nameof(classFactoryCmsCarrier));
        ICarrierManager? FoundCarrierManager = typ.TryGetCarrierManager(classFactoryCmsCarrier);

        if (FoundCarrierManager != null) return FoundCarrierManager.NeedsAddressPickingWidget;

        switch (typ) {
            case ETypDopravce.CeskaPosta_BalikNaPostu:
            case ETypDopravce.DPD_Pickup:
            case ETypDopravce.Zasilkovna:
            case ETypDopravce.Balikovna:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// For managed types this reads the same NeedsAddressPickingWidget flag as
    /// GetPotrebujeDetailDopravy, and the four true cases match. The difference is that the six
    /// false cases are listed explicitly, so NeznaNepouzivat or a PPL member whose manager is null
    /// throws instead of returning false.
    /// </summary>
    public static bool GetMaSvouDodaciAdresuProNasFormularDetailuDopravy(this ETypDopravce typ, IClassFactoryCmsCarriers classFactoryCmsCarrier) {
        if (classFactoryCmsCarrier == null) throw new ArgumentNullException(nameof(classFactoryCmsCarrier));
        ICarrierManager? FoundCarrierManager = typ.TryGetCarrierManager(classFactoryCmsCarrier);

        if (FoundCarrierManager != null) return FoundCarrierManager.NeedsAddressPickingWidget;

        switch (typ) {
            case ETypDopravce.CeskaPosta_BalikNaPostu:
            case ETypDopravce.DPD_Pickup:
            case ETypDopravce.Zasilkovna:
            case ETypDopravce.Balikovna:
                return true;
            case ETypDopravce.CeskaPosta_BalikDoRuky:
            case ETypDopravce.DPD_Private:
            case ETypDopravce.GLS:
            case ETypDopravce.Online:
            case ETypDopravce.OsobniOdber:
            case ETypDopravce.Toptrans:
                return false;
            default:
                throw new NotImplementedException($"Neimplementován dopravce: {typ}");
        }
    }

    /// <summary>
    /// Managed types return the manager's UserName. Unlisted values throw a plain Exception, not
    /// NotImplementedException as GetDBEnumName does, so catch blocks must account for both.
    /// </summary>
    public static string GetNazev(this ETypDopravce typ, IClassFactoryCmsCarriers classFactoryCmsCarrier) {
        if (classFactoryCmsCarrier == null) throw new ArgumentNullException(nameof(classFactoryCmsCarrier));
        ICarrierManager? FoundCarrierManager = typ.TryGetCarrierManager(classFactoryCmsCarrier);

        if (FoundCarrierManager != null) return FoundCarrierManager.UserName;

        return typ switch
        {
            ETypDopravce.CeskaPosta_BalikDoRuky => "Česká pošta - Balík do ruky",
            ETypDopravce.CeskaPosta_BalikNaPostu => "Česká pošta - Balík na poštu",
            ETypDopravce.DPD_Pickup => "DPD Pickup",
            ETypDopravce.DPD_Private => "DPD Private",
            ETypDopravce.GLS => "GLS",
            ETypDopravce.Online => "Online",
            ETypDopravce.OsobniOdber => "Osobní odběr",
            ETypDopravce.Toptrans => "Toptrans",
            ETypDopravce.Zasilkovna => "Zásilkovna",
            ETypDopravce.Balikovna => "Balíkovna",
            _ => throw new Exception("Nedefinovaný typ dopravce: " + typ.ToString()),
        };
    }

    /// <summary>
    /// Only four types have a navigation label; all others return null, so callers must handle
    /// null. CeskaPosta_BalikNaPostu gets "Výběr pošty" here but "Česká pošta - Balík na poštu"
    /// from GetNazev. Managed types return the same UserName as GetNazev.
    /// </summary>
    public static string? GetNazevDoNavigace(this ETypDopravce typ, IClassFactoryCmsCarriers classFactoryCmsCarrier) {
        if (classFactoryCmsCarrier == null) throw new ArgumentNullException(nameof(classFactoryCmsCarrier));
        ICarrierManager? FoundCarrierManager = typ.TryGetCarrierManager(classFactoryCmsCarrier);

        if (FoundCarrierManager != null) return FoundCarrierManager.UserName;

        switch (typ) {
            case ETypDopravce.Zasilkovna: return "Zásilkovna";
            case ETypDopravce.CeskaPosta_BalikNaPostu: return "Výběr pošty";
            case ETypDopravce.DPD_Pickup: return "DPD Pickup";
            case ETypDopravce.Balikovna: return "Balíkovna";
            default: return null;
        }
    }
}

public enum ETypDopravce {
    /// <summary>
    /// Neznámý dopravce (typ dopravy bez dopravce); nepoužívat pro nové záznamy.
    /// </summary>
    NeznaNepouzivat = -1,
    CeskaPosta_BalikNaPostu = 0,
    CeskaPosta_BalikDoRuky = 1,
    DPD_Private = 2,
    DPD_Pickup = 3,
    GLS = 4,
    Online = 5,
    OsobniOdber = 6,
    Toptrans = 7,
    Zasilkovna = 8,
    Balikovna = 9,
    /// <summary>
    /// These three members are the only ones TryGetCarrierManager resolves through the factory;
    /// their answers come from ICarrierManager, not from the switches.
    /// </summary>
    PPL_Doruceni_na_adresu = 10,
    PPL_ParcelBox = 11,
    PPL_ParcelShop = 12
}
}

namespace Alvivel.Interfaces.Cms.Carriers {

using Alvivel.Interfaces.Cms.Carriers.BO;
using Alvivel.Interfaces.Cms.Carriers.DO;

/// <summary>
/// All three PPL properties are nullable, and a null one makes every extension method fall back to
/// its switch for that member. GetCarrierManager takes any enum value, whereas the extension
/// methods read the named properties instead.
/// </summary>
public interface IClassFactoryCmsCarriers {
    ICarrierManager? PPL_DeliveryToAddress { get; }
    ICarrierManager? PPL_ParcelBox { get; }
    ICarrierManager? PPL_ParcelShop { get; }

    void UpdateCarrierTypes(ICarrierTypesDataObject dataObject);

    ICarrierManager? GetCarrierManager(ETypDopravce carrierType);
}
}

namespace Alvivel.Interfaces.Cms.Carriers.BO {

/// <summary>
/// The extension methods use UserName for both labels, UniqueIdentifier for GetDBEnumName,
/// NeedsAddressPickingWidget for both widget questions, DeliversAbroad for IsForAbroad, and
/// DeliversToCountry with the code from ICountry.Get_ISO_3166_A2. The widget members supply header
/// script and CSS URLs plus body markup.
/// </summary>
public interface ICarrierManager {
    string UserName { get; }
    string UniqueIdentifier { get; }
    bool NeedsAddressPickingWidget { get; }
    bool DeliversAbroad { get; }
    string CarrierTypeIconPath { get; }
    string PickingSpecialDeliveryAddessPath { get; }

    bool DeliversToCountry(string ISO_Code_A2);

    string[] GetWidgetHeaderScriptUrls();
    string[] GetWidgetHeaderCssUrls();
    string GetWidgetCodeForHtmlBody();
}
}

namespace Alvivel.Interfaces.Cms.Carriers.DO {

/// <summary>
/// Lets the factory's UpdateCarrierTypes check whether a carrier type is already stored and create
/// it when it is not.
/// </summary>
public interface ICarrierTypesDataObject {
    bool CarrierTypeExistsInDB(ETypDopravce carrierType);
    void CreateCarrierType(ETypDopravce carrierType);
}
}

namespace Alvivel.Interfaces.Cms.Carriers.PPL.Enums {

public enum EPPL_Country {
    Czechia,
    Slovakia,
    Poland,
    Germany
}

/// <summary>
/// Filter choices for the PPL widget, alongside the country, language and mode enums in this
/// namespace.
/// </summary>
public enum EPPL_Filter {
    ParcelShop,
    ParcelBox,
    Morning,
    Afternoon,
    Saturday,
    Sunday,
    CardPayment
}

public enum EPPL_WidgetLanguage {
    CS,
    EN
}

public enum EPPL_WidgetMode {
    Static,
    Catalog,
    Default,
}
}

namespace Alvivel.Interfaces.Cms.ClassFactory {

using Alvivel.Interfaces.Cms.VisitorStatus.Services;
using Alvivel.Interfaces.Cms.Carriers;

/// <summary>
/// Gives one entry point to the carrier factory and to the visitor status and checkout services.
/// </summary>
public interface IClassFactoryCms {
    IClassFactoryCmsCarriers Carriers { get; }
    IVisitorStatusServices VisitorStatusServices { get; }
    IVisitorCheckoutServices VisitorCheckoutServices { get; }
}
}

namespace Alvivel.Interfaces.Cms.DataEx {

using System;

/// <summary>
/// IsCzechRepublic drives the early true in IsForCountry. IsSlovakia is read in its Zasilkovna
/// fallback, and Get_ISO_3166_A2 supplies the argument to ICarrierManager.DeliversToCountry.
/// </summary>
public interface ICountry {
    int ID { get; }
    string Code { get; }
    string CeskyNazev { get; }

    bool IsCzechRepublic();
    bool IsSlovakia();
    string Get_ISO_3166_A2();
}

public interface ISpecialniHodnotyObjednavky {
    decimal CenaZboziSDPH { get; }
    /// <summary>
    /// Nullable, so consumers must check it before calling it with a string key to obtain a
    /// decimal.
    /// </summary>
    Func<string, decimal>? FunGetDecimalValue { get; }
}

public interface ITypDopravce {
    ETypDopravce Typ { get; }
}

/// <summary>
/// Exposes both the carrier object and its enum value. The two special methods accept null for the
/// order values and for the country, and bSDPH selects which price variant is returned.
/// </summary>
public interface ITypDopravy {
    ITypDopravce TypDopravce { get; }
    ETypDopravce ETyp { get; }
    bool BalitZboziSamostatne { get; }
    decimal HmotnostniLimitKg { get; }
    string? GetNazevSpecialni(ISpecialniHodnotyObjednavky? specHodnota, ICountry? country);
    decimal GetCenaSpecialni(ISpecialniHodnotyObjednavky? specHodnota, bool bSDPH, ICountry? country);
}
}

namespace Alvivel.Interfaces.Cms.Main {

using System;
using System.Collections.Generic;
using Alvivel.Interfaces.Cms.VisitorStatus.Types;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

/// <summary>
/// Each nullable section property has a matching Ensure_ method whose return type is non-nullable,
/// so callers that need the section call Ensure_ instead of reading the property.
/// </summary>
public interface I_VisitorStatus_Data {
    #region Basic
    /// <summary>
    /// Marked Obsolete, so every use raises a warning.
    /// </summary>
    [Obsolete] int? UserID { get; set; }
    string[]? VisitorAkceFavorites { get; set; }
    string? CaptchaResult { get; set; }
    string? CaptchaQuery { get; set; }
    /// <summary>
    /// Returns a string, unlike the other Basic members, which are plain properties.
    /// </summary>
    string NonemptyObject();
    #endregion

    #region EshopOrder
    I_CustomerInfoEx_Data? CustomerInfoEx { get; }
    I_EshopCheckout_Data? EshopOrder_Data { get; }
    I_CustomerInfoEx_Data Ensure_CustomerInfoEx_Data();
    I_EshopCheckout_Data Ensure_EshopCheckout_Data();
    #endregion

    #region Module_GPWebPay
    I_Module_GPWebPay_Data? Module_GPWebPay_Data { get; }
    I_Module_GPWebPay_Data Ensure_Module_GPWebPay_Data();
    #endregion

    #region CKRezervace
    I_CKRezervaceShell_Data? CKRezervaceShell_Data { get; }
    /// <summary>
    /// Clears the reservation shell so CKRezervaceShell_Data reads null until
    /// Create_CKRezervaceShell_Data is called again.
    /// </summary>
    void Nullify_CKRezervaceShell_Data();
    I_CKRezervaceShell_Data Create_CKRezervaceShell_Data(I_CKRezervace_Data RezervaceCK, I_RezervaceShell_Data RezervaceShell, List<I_CKRezervaceCestujiciShell_Data> ArrCestujici, List<I_CKRezervaceDokument_Data> ArrDokumenty, List<I_CKRezervaceOznameni_Data> ArrOznameni, I_CKApartman_Data Apartman);
    #endregion
}
}

namespace Alvivel.Interfaces.Cms.VisitorStatus.Services {

using System.Collections.Generic;
using Alvivel.Interfaces.Cms.VisitorStatus.Types;

/// <summary>
/// Builds checkout and basket data objects. Basket items nest: item rows go into a variant,
/// variants and accessories go into a product, and that product plus a count becomes a basket item.
/// </summary>
public interface IVisitorCheckoutServices {
    #region Checkout

    I_EshopCheckout_Data New_EshopOrder_Data(string Jmeno, string Prijmeni, string Ulice, string CisloPopisne, string Obec, string PSC, string? Firma, string Telefon, string Email, string IC, string DIC, string Poznamka, string DodaciAdresaNadpis, string DodaciJmeno, string DodaciUlice, string DodaciCisloPopisne, string DodaciObec, string DodaciPSC, string DodaciFirma, string SpecialniDoruceniNadpis, string SpecialniDoruceniAdresa1, string SpecialniDoruceniAdresa2, string SpecialniDoruceniAdresa3, string SpecialniDoruceniAdresa4, bool? SouhlasSPodminkami, int[] GdprNavrhy);

    /// <summary>
    /// Rebuilds checkout data from a JSON string.
    /// </summary>
    I_EshopCheckout_Data Load_EshopCheckout_Data(string json);

    /// <summary>
    /// Copies address data from src into dst; argument order decides which object is overwritten.
    /// </summary>
    void CopyAddress(I_EshopCheckout_Data src, I_EshopCheckout_Data dst);
    #endregion

    #region Putting Products In Visitor Basket
    /// <summary>
    /// Count is nullable, as is Pocet for New_KosikPolozka_Data.
    /// </summary>
    I_DataVariantaPolozka_Data New_DataVariantaPolozka_Data(int? ProduktVariantaPolozka_ID, decimal? Count);

    I_DataVarianta_Data New_DataVarianta_Data(int? Varianta_ID, IEnumerable<I_DataVariantaPolozka_Data> DataVariantaPolozky);

    I_DataDoplnek_Data New_DataDoplnek_Data(int? SkupinaDoplnku_ID, int? Produkt_ID);

    /// <summary>
    /// Unlike the nullable IDs of the inner builders, Produkt_ID and Verze_ID are required here.
    /// </summary>
    I_ZboziSDoplnkyAVariantami_Data New_ZboziSDoplnkyAVariantami_Data(int Produkt_ID, int Verze_ID, List<I_DataDoplnek_Data> Doplnky, List<I_DataVarianta_Data> Varianty);

    I_KosikPolozka_Data New_KosikPolozka_Data(I_ZboziSDoplnkyAVariantami_Data ZboziSDoplnkyAVariantami, decimal? Pocet);

    I_Objednavka_Data New_Objednavka_Data();
    #endregion
}
}
