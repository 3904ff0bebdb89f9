/*
 * Keeps one visitor's checkout state: the cart items, the current order and the sent order, the
 * account and address fields, and the delivery, payment and pickup choices. Interface members hand
 * these out typed as interfaces, while storage uses the concrete types, so any incoming interface
 * value must really be that concrete type. MoveObjednavkaToOdeslana shifts the current order into
 * the sent slot. Three checks report whether anything was entered, each over different fields and
 * with a different test: IsAddressEmpty, IsEmpty and NonemptyObject.
 */
using Alvivel.Interfaces.Cms.VisitorStatus.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvivel.Cms.VisitorStatus.Types
{
    internal class EshopCheckout_Data : 
        Alvivel.Interfaces.Cms.VisitorStatus.Types.I_EshopCheckout_Data,
        Alvivel.Interfaces.Cms.VisitorStatus.Types.I_CustomerAccount_Data,
        Alvivel.Interfaces.Cms.VisitorStatus.Types.I_Address_Data
    {
        #region I_EshopCheckout_Data Members

        /// <summary>
        /// The setter takes null or an Objednavka_Data. Any other I_Objednavka_Data throws
        /// ArgumentOutOfRangeException, because the stored property has the concrete type.
        /// </summary>
        I_Objednavka_Data I_EshopCheckout_Data.Objednavka 
        {
            get { return Objednavka; }
            set 
            { 
                // Null simply clears the current order.
                if (value == null)
                    this.Objednavka = null;
                else
                {                    
                    if (value is Objednavka_Data)
                    {
                        Objednavka = (Objednavka_Data)value;
                    }
                    else
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Read-only through the interface. It changes only through MoveObjednavkaToOdeslana,
        /// Nullify_OdeslanaObjednavka, OdeslanaObjednavka_Sure or the public property.
        /// </summary>
        I_Objednavka_Data I_EshopCheckout_Data.OdeslanaObjednavka
        {
            get { return OdeslanaObjednavka; }
        }

        /// <summary>
        /// Returns a new array copy, or null if the list was never created. An empty list gives an
        /// empty array.
        /// </summary>
        public I_KosikPolozka_Data[] GetKosikPolozky() => KosikPolozky?.ToArray();

        /// <summary>
        /// A null source sets the list to null, not to an empty list. ToList forces the Cast at
        /// once, so an item that is not a KosikPolozka_Data throws InvalidCastException here and
        /// the old list stays in place.
        /// </summary>
        public void SetKosikPolozky(IEnumerable<I_KosikPolozka_Data> src) => KosikPolozky = src?.Cast<KosikPolozka_Data>().ToList();

        /// <summary>
        /// Keeps the list instance and only empties it, and a null list stays null.
        /// </summary>
        public void KosikPolozky_Clear()
        {
            KosikPolozky?.Clear();
        }

        /// <summary>
        /// Creates the list on first use, then appends a new empty item and returns it for the
        /// caller to fill in.
        /// </summary>
        public I_KosikPolozka_Data Add_KosikPolozka()
        {
            if (KosikPolozky == null)
                KosikPolozky = new List<KosikPolozka_Data>();
            var x = new KosikPolozka_Data();
            KosikPolozky.Add(x);
            return x;
        }

        /// <summary>
        /// The copy must come before the clear. Any earlier sent order is overwritten, and if there
        /// is no current order the sent slot becomes null as well.
        /// </summary>
        public void MoveObjednavkaToOdeslana()
        {
            OdeslanaObjednavka = Objednavka;
            Objednavka = null;
        }

        public void Nullify_Objednavka() => Objednavka = null;

        public void Nullify_OdeslanaObjednavka() => OdeslanaObjednavka = null;

        #endregion

        #region Public Members

        /// <summary>
        /// Null until Add_KosikPolozka or SetKosikPolozky creates it.
        /// </summary>
        public List<KosikPolozka_Data> KosikPolozky { get; set; }
        public Objednavka_Data Objednavka { get; set; }
        public Objednavka_Data OdeslanaObjednavka { get; set; }

        /// <summary>
        /// Creates an empty order only when none exists, so repeated calls return the same
        /// instance.
        /// </summary>
        public I_Objednavka_Data Objednavka_Sure()
        {
            if (this.Objednavka == null)
                this.Objednavka = new Objednavka_Data();
            return this.Objednavka;
        }

        /// <summary>
        /// Same lazy creation as Objednavka_Sure, for the sent order.
        /// </summary>
        public I_Objednavka_Data OdeslanaObjednavka_Sure()
        {
            if (this.OdeslanaObjednavka == null)
                this.OdeslanaObjednavka = new Objednavka_Data();
            return this.OdeslanaObjednavka;
        }

        #endregion

        #region I_CustomerAccount_Data Members

        /// <summary>
        /// The same account and address fields as CustomerAccount_Data, which let this class also
        /// satisfy I_CustomerAccount_Data and I_Address_Data.
        /// </summary>
        public string AccountName { get; set; }
        public string Jmeno { get; set; }
        public string Prijmeni { get; set; }
        public string Ulice { get; set; }
        public string CisloPopisne { get; set; }
        public string Obec { get; set; }
        public string PSC { get; set; }
        public string Telefon { get; set; }
        public string Email { get; set; }
        public string DodaciAdresaNadpis { get; set; }
        public bool? JinaDodaciAdresa { get; set; }
        public string DodaciJmeno { get; set; }
        public string DodaciPrijmeni { get; set; }
        public string DodaciUlice { get; set; }
        public string DodaciCisloPopisne { get; set; }
        public string DodaciObec { get; set; }
        public string DodaciPSC { get; set; }
        public string DodaciFirma { get; set; }
        public bool? NakupujiProFirmu { get; set; }
        public string Firma { get; set; }
        public string IC { get; set; }
        public string DIC { get; set; }
        public string Poznamka { get; set; }

        #endregion

        /// <summary>
        /// The delivery, payment and pickup choices start here. NonemptyObject tests all of them
        /// except Vydejna_ID for null, while IsEmpty looks only at the special-delivery and consent
        /// fields among them.
        /// </summary>
        public int? Country_ID { get; set; }

        public int? TypDopravy_ID { get; set; }

        public int? Vydejna_ID { get; set; }

        public int? TypPlatby_ID { get; set; }

        public string Parcelshop_ID { get; set; }

        public string ParcelshopName { get; set; }

        public string ParcelshopAddress { get; set; }

        public string BalikNaPostuProvozovna { get; set; }

        public string BalikNaPostuAdresa { get; set; }

        public string BalikNaPostuPSC { get; set; }

        public bool? MaSpecialniDoruceni { get; set; }

        public string SpecialniDoruceniNazev { get; set; }

        public string SpecialniDoruceniAdresa1 { get; set; }

        public string SpecialniDoruceniAdresa2 { get; set; }

        public string SpecialniDoruceniAdresa3 { get; set; }

        public string SpecialniDoruceniAdresa4 { get; set; }

        public bool? SouhlasSPodminkami { get; set; }

        public int[] GdprNavrhy { get; set; }

        public bool? AddressContactFormOpened { get; set; }

        public bool? PplAccessPointSelected { get; set; }

        public string SlevovyKod { get; set; }

        public string[] SpecialniDoruceniRadkyAdresy
        {
            get
            {
                var w = new List<string>();
                if (!string.IsNullOrWhiteSpace(this.SpecialniDoruceniAdresa1))
                    w.Add(this.SpecialniDoruceniAdresa1);
                if (!string.IsNullOrWhiteSpace(this.SpecialniDoruceniAdresa2))
                    w.Add(this.SpecialniDoruceniAdresa2);
                if (!string.IsNullOrWhiteSpace(this.SpecialniDoruceniAdresa3))
                    w.Add(this.SpecialniDoruceniAdresa3);
                if (!string.IsNullOrWhiteSpace(this.SpecialniDoruceniAdresa4))
                    w.Add(this.SpecialniDoruceniAdresa4);
                return w.ToArray();
            }
        }

        /// <summary>
        /// True only when all eleven contact and billing fields are null or empty. A
        /// whitespace-only value counts as filled, and the delivery fields and Poznamka are not
        /// looked at.
        /// </summary>
        public bool IsAddressEmpty()
        {
            if (!string.IsNullOrEmpty(Jmeno))
                return false;
            if (!string.IsNullOrEmpty(Prijmeni))
                return false;
            if (!string.IsNullOrEmpty(Ulice))
                return false;
            if (!string.IsNullOrEmpty(CisloPopisne))
                return false;
            if (!string.IsNullOrEmpty(Obec))
                return false;
            if (!string.IsNullOrEmpty(PSC))
                return false;
            if (!string.IsNullOrEmpty(Firma))
                return false;
            if (!string.IsNullOrEmpty(Telefon))
                return false;
            if (!string.IsNullOrEmpty(Email))
                return false;
            if (!string.IsNullOrEmpty(IC))
                return false;
            if (!string.IsNullOrEmpty(DIC))
                return false;
            return true;
        }

        /// <summary>
        /// Covers more than IsAddressEmpty: the note, the delivery fields, special delivery,
        /// consent, the GDPR choices and the form-opened flag. The cart, the orders and the
        /// transport and payment IDs are not consulted.
        /// </summary>
        public bool IsEmpty()
        {
            if (!string.IsNullOrEmpty(Jmeno))
                return false;
            if (!string.IsNullOrEmpty(Prijmeni))
                return false;
            if (!string.IsNullOrEmpty(Ulice))
                return false;
            if (!string.IsNullOrEmpty(CisloPopisne))
                return false;
            if (!string.IsNullOrEmpty(Obec))
                return false;
            if (!string.IsNullOrEmpty(PSC))
                return false;
            if (!string.IsNullOrEmpty(Firma))
                return false;
            if (!string.IsNullOrEmpty(Telefon))
                return false;
            if (!string.IsNullOrEmpty(Email))
                return false;
            if (!string.IsNullOrEmpty(IC))
                return false;
            if (!string.IsNullOrEmpty(DIC))
                return false;
            if (!string.IsNullOrEmpty(Poznamka))
                return false;
            if (!string.IsNullOrEmpty(DodaciAdresaNadpis))
                return false;
            if (!string.IsNullOrEmpty(DodaciJmeno))
                return false;
            if (!string.IsNullOrEmpty(DodaciUlice))
                return false;
            if (!string.IsNullOrEmpty(DodaciCisloPopisne))
                return false;
            if (!string.IsNullOrEmpty(DodaciObec))
                return false;
            if (!string.IsNullOrEmpty(DodaciPSC))
                return false;
            if (!string.IsNullOrEmpty(DodaciFirma))
                return false;
            // For nullable flags only true counts as filled, so false and null both leave the
            // state empty.
            if (this.MaSpecialniDoruceni == true)
                return false;
            if (!string.IsNullOrEmpty(SpecialniDoruceniNazev))
                return false;
            if (!string.IsNullOrEmpty(SpecialniDoruceniAdresa1))
                return false;
            if (!string.IsNullOrEmpty(SpecialniDoruceniAdresa2))
                return false;
            if (!string.IsNullOrEmpty(SpecialniDoruceniAdresa3))
                return false;
            if (!string.IsNullOrEmpty(SpecialniDoruceniAdresa4))
                return false;
            if (this.SouhlasSPodminkami == true)
                return false;
            // An empty GdprNavrhy array counts as empty here.
            if (this.GdprNavrhy != null && GdprNavrhy.Length > 0)
                return false;
            if (this.AddressContactFormOpened == true)
                return false;
            return true;
        }

        /// <summary>
        /// Checks the cart items first, then the current order, then the sent order, and passes up
        /// the first nested label found. Otherwise it returns "EshopOrder_Data" if any own field is
        /// non-null. Unlike IsEmpty this is a pure null test: Jmeno = "" makes IsEmpty true, yet
        /// here it returns "EshopOrder_Data", and the same goes for a false flag or an empty
        /// GdprNavrhy.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.KosikPolozky != null)
            {
                // Null items are skipped rather than ending the scan.
                foreach (var x in this.KosikPolozky)
                {
                    var n = x?.NonemptyObject();
                    if (n != null)
                        return n;
                }
            }
            {
                // Passes the property name along and returns whatever label the order gives back.
                var n = this.Objednavka?.NonemptyObject(nameof(Objednavka));
                if (n != null)
                    return n;
            }
            {
                var n = this.OdeslanaObjednavka?.NonemptyObject(nameof(OdeslanaObjednavka));
                if (n != null)
                    return n;
            }
            // No nested part reported anything, so the object's own fields decide from here on.
            if (Jmeno != null)
                return "EshopOrder_Data";
            if (Prijmeni != null)
                return "EshopOrder_Data";
            if (Ulice != null)
                return "EshopOrder_Data";
            if (CisloPopisne != null)
                return "EshopOrder_Data";
            if (Obec != null)
                return "EshopOrder_Data";
            if (PSC != null)
                return "EshopOrder_Data";
            if (Telefon != null)
                return "EshopOrder_Data";
            if (Email != null)
                return "EshopOrder_Data";
            if (DodaciAdresaNadpis != null)
                return "EshopOrder_Data";
            if (JinaDodaciAdresa != null)
                return "EshopOrder_Data";
            if (DodaciJmeno != null)
                return "EshopOrder_Data";
            if (DodaciPrijmeni != null)
                return "EshopOrder_Data";
            if (DodaciUlice != null)
                return "EshopOrder_Data";
            if (DodaciCisloPopisne != null)
                return "EshopOrder_Data";
            if (DodaciObec != null)
                return "EshopOrder_Data";
            if (DodaciPSC != null)
                return "EshopOrder_Data";
            if (DodaciFirma != null)
                return "EshopOrder_Data";
            if (NakupujiProFirmu != null)
                return "EshopOrder_Data";
            if (Firma != null)
                return "EshopOrder_Data";
            if (IC != null)
                return "EshopOrder_Data";
            if (DIC != null)
                return "EshopOrder_Data";
            if (Poznamka != null)
                return "EshopOrder_Data";
            if (Country_ID != null)
                return "EshopOrder_Data";
            if (TypDopravy_ID != null)
                return "EshopOrder_Data";
            if (TypPlatby_ID != null)
                return "EshopOrder_Data";
            if (Parcelshop_ID != null)
                return "EshopOrder_Data";
            if (ParcelshopName != null)
                return "EshopOrder_Data";
            if (ParcelshopAddress != null)
                return "EshopOrder_Data";
            if (BalikNaPostuProvozovna != null)
                return "EshopOrder_Data";
            if (BalikNaPostuAdresa != null)
                return "EshopOrder_Data";
            if (BalikNaPostuPSC != null)
                return "EshopOrder_Data";
            if (MaSpecialniDoruceni != null)
                return "EshopOrder_Data";
            if (SpecialniDoruceniNazev != null)
                return "EshopOrder_Data";
            if (SpecialniDoruceniAdresa1 != null)
                return "EshopOrder_Data";
            if (SpecialniDoruceniAdresa2 != null)
                return "EshopOrder_Data";
            if (SpecialniDoruceniAdresa3 != null)
                return "EshopOrder_Data";
            if (SpecialniDoruceniAdresa4 != null)
                return "EshopOrder_Data";
            if (SouhlasSPodminkami != null)
                return "EshopOrder_Data";
            if (GdprNavrhy != null)
                return "EshopOrder_Data";
            if (AddressContactFormOpened != null)
                return "EshopOrder_Data";
            return null;
        }
    }
}
