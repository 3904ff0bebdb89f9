/*
 * Builds the concrete checkout, cart-item, product-variant and order data objects behind the
 * interfaces that callers see, and rebuilds checkout data from JSON. Where a factory takes other
 * data objects as interfaces, it casts them back to the concrete classes it creates, so they are
 * meant to be fed only with objects made here or loaded from JSON. The class keeps no state, so
 * its methods can be called in any order. CopyAddress moves the contact, delivery and company
 * fields from one checkout record onto another.
 */
using Alvivel.Interfaces.Cms.VisitorStatus.Services;
using Alvivel.Interfaces.Cms.VisitorStatus.Types;
using Alvivel.Cms.VisitorStatus.Types;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
namespace Alvivel.Cms.VisitorStatus.Services
{
    /// <summary>
    /// With no fields, one instance can serve any number of callers, since each result depends only
    /// on the arguments passed in.
    /// </summary>
    class VisitorCheckoutServices : IVisitorCheckoutServices
    {
        // New_EshopOrder_Data
        public I_EshopCheckout_Data New_EshopOrder_Data(
            string Jmeno,
            string Prijmeni,
            string Ulice,
            string CisloPopisne,
            string Obec,
            string PSC,
            string Firma,
            string Telefon,
            string Email,
            string IC,
            string DIC,
            string Poznamka,
            string DodaciAdresaNadpis,
            string DodaciJmeno,
            string DodaciUlice,
            string DodaciCisloPopisne,
            string DodaciObec,
            string DodaciPSC,
            string DodaciFirma,
            string SpecialniDoruceniNadpis,
            string SpecialniDoruceniAdresa1,
            string SpecialniDoruceniAdresa2,
            string SpecialniDoruceniAdresa3,
            string SpecialniDoruceniAdresa4,
            bool? SouhlasSPodminkami,
            int[] GdprNavrhy)
        {
            // A plain one-to-one mapping, except that SpecialniDoruceniNadpis lands in the
            // property SpecialniDoruceniNazev. JinaDodaciAdresa, DodaciPrijmeni and
            // NakupujiProFirmu have no parameter here, so they keep whatever EshopCheckout_Data
            // sets by default.
            return new EshopCheckout_Data
            {
                Jmeno = Jmeno,
                Prijmeni = Prijmeni,
                Ulice = Ulice,
                CisloPopisne = CisloPopisne,
                Obec = Obec,
                PSC = PSC,
                Firma = Firma,
                Telefon = Telefon,
                Email = Email,
                IC = IC,
                DIC = DIC,
                Poznamka = Poznamka,
                DodaciAdresaNadpis = DodaciAdresaNadpis,
                DodaciJmeno = DodaciJmeno,
                DodaciUlice = DodaciUlice,
                DodaciCisloPopisne = DodaciCisloPopisne,
                DodaciObec = DodaciObec,
                DodaciPSC = DodaciPSC,
                DodaciFirma = DodaciFirma,
                SpecialniDoruceniNazev = SpecialniDoruceniNadpis,
                SpecialniDoruceniAdresa1 = SpecialniDoruceniAdresa1,
                SpecialniDoruceniAdresa2 = SpecialniDoruceniAdresa2,
                SpecialniDoruceniAdresa3 = SpecialniDoruceniAdresa3,
                SpecialniDoruceniAdresa4 = SpecialniDoruceniAdresa4,
                SouhlasSPodminkami = SouhlasSPodminkami,
                GdprNavrhy = GdprNavrhy,                
            };
        }
        // Load_EshopCheckout_Data
        public I_EshopCheckout_Data Load_EshopCheckout_Data( string json)
        {
            // It deserializes into the concrete EshopCheckout_Data because Json.NET cannot create
            // an interface type without a custom converter.
            return JsonConvert.DeserializeObject<EshopCheckout_Data>( json);
        }
        // New_DataVariantaPolozka_Data
        public I_DataVariantaPolozka_Data New_DataVariantaPolozka_Data( int? ProduktVariantaPolozkaID, decimal? Count)
        {
            return new DataVariantaPolozka_Data
            {
                ProduktVariantaPolozkaID = ProduktVariantaPolozkaID,
                Count = Count,
            };
        }
        // New_DataVarianta_Data
        public I_DataVarianta_Data New_DataVarianta_Data( int? Varianta_ID, IEnumerable<I_DataVariantaPolozka_Data> DataVariantaPolozky)
        {
            // A null item sequence gives a null list rather than an empty one. Otherwise Cast plus
            // ToList reads the items once into a new list, and an item of any other
            // I_DataVariantaPolozka_Data class throws InvalidCastException at that point.
            return new DataVarianta_Data
            {
                VariantaID = Varianta_ID,
                DataVariantaPolozky = DataVariantaPolozky?.Cast<DataVariantaPolozka_Data>()?.ToList(),
            };
        }
        // New_DataDoplnek_Data
        public I_DataDoplnek_Data New_DataDoplnek_Data( int? SkupinaDoplnku_ID, int? Produkt_ID)
        {
            return new DataDoplnek_Data
            {
                SkupinaDoplnku_ID = SkupinaDoplnku_ID,
                Produkt_ID = Produkt_ID,
            };
        }
        // New_ZboziSDoplnkyAVariantami_Data
        public I_ZboziSDoplnkyAVariantami_Data New_ZboziSDoplnkyAVariantami_Data( int Produkt_ID, int Verze_ID, List<I_DataDoplnek_Data> Doplnky, List<I_DataVarianta_Data> Varianty)
        {
            // Doplnky and Varianty follow the same rule as the items above: null stays null, and
            // elements not created by this service fail the cast.
            return new ZboziSDoplnkyAVariantami_Data
            {
              Produkt_ID = Produkt_ID,
              Verze_ID = Verze_ID,
              Doplnky = Doplnky?.Cast<DataDoplnek_Data>()?.ToList(),
              Varianty = Varianty?.Cast<DataVarianta_Data>()?.ToList(),
            };
        }
        // New_KosikPolozka_Data
        public I_KosikPolozka_Data New_KosikPolozka_Data( I_ZboziSDoplnkyAVariantami_Data ZboziSDoplnkyAVariantami, decimal? Pocet)
        {
            // The direct cast passes null through, but it throws InvalidCastException for any
            // I_ZboziSDoplnkyAVariantami_Data that is not a ZboziSDoplnkyAVariantami_Data.
            return new KosikPolozka_Data
            {
                ZboziSDoplnkyAVariantami = (ZboziSDoplnkyAVariantami_Data)ZboziSDoplnkyAVariantami,
                Pocet = Pocet,
            };
        }
        // New_Objednavka_Data
        public I_Objednavka_Data New_Objednavka_Data()
        {
            return new Objednavka_Data();   // All parameters are set separately
        }
        // CopyAddress
        public void CopyAddress(I_EshopCheckout_Data src, I_EshopCheckout_Data tgt)
        {
            // Základní informace
            tgt.Jmeno = src.Jmeno;
            // Each target field is overwritten even when the source value is null or empty. The
            // special-delivery fields, SouhlasSPodminkami and GdprNavrhy are never touched, so the
            // target keeps its own consent and delivery choices.
            tgt.Prijmeni = src.Prijmeni;
            tgt.Ulice = src.Ulice;
            tgt.CisloPopisne = src.CisloPopisne;
            tgt.Obec = src.Obec;
            tgt.PSC = src.PSC;
            tgt.Telefon = src.Telefon;
            tgt.Email = src.Email;
            // Dodací adresa
            tgt.DodaciAdresaNadpis = src.DodaciAdresaNadpis;
            // JinaDodaciAdresa is copied along with the delivery fields, so the target takes the
            // same choice about whether those fields apply.
            tgt.JinaDodaciAdresa = src.JinaDodaciAdresa;
            tgt.DodaciJmeno = src.DodaciJmeno;
            tgt.DodaciPrijmeni = src.DodaciPrijmeni;
            tgt.DodaciUlice = src.DodaciUlice;
            tgt.DodaciCisloPopisne = src.DodaciCisloPopisne;
            tgt.DodaciObec = src.DodaciObec;
            tgt.DodaciPSC = src.DodaciPSC;
            tgt.DodaciFirma = src.DodaciFirma;
            // Firemní údaje
            tgt.NakupujiProFirmu = src.NakupujiProFirmu;
            // NakupujiProFirmu goes over with the company fields, keeping the flag in step with
            // Firma, IC and DIC.
            tgt.Firma = src.Firma;
            tgt.IC = src.IC;
            tgt.DIC = src.DIC;
            tgt.Poznamka = src.Poznamka;
        }
    }
}
