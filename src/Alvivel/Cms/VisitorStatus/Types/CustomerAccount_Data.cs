/*
 * A plain settable holder for a customer's account name, contact and billing address, a second set
 * of Dodaci delivery fields, company fields and a Poznamka note, exposed through
 * I_CustomerAccount_Data and I_Address_Data. It has no logic of its own, so every check of whether
 * the data is filled in is done by whoever reads it.
 */
namespace Alvivel.Cms.VisitorStatus.Types
{
    internal class CustomerAccount_Data : 
        Alvivel.Interfaces.Cms.VisitorStatus.Types.I_CustomerAccount_Data,
        Alvivel.Interfaces.Cms.VisitorStatus.Types.I_Address_Data
    {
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
        /// <summary>
        /// Nullable, so it has three states: true, false and null for never set.
        /// </summary>
        public bool? JinaDodaciAdresa { get; set; }
        public string DodaciJmeno { get; set; }
        public string DodaciPrijmeni { get; set; }
        public string DodaciUlice { get; set; }
        public string DodaciCisloPopisne { get; set; }
        public string DodaciObec { get; set; }
        public string DodaciPSC { get; set; }
        public string DodaciFirma { get; set; }
        /// <summary>
        /// Nullable like JinaDodaciAdresa, so null can be told apart from an explicit false.
        /// </summary>
        public bool? NakupujiProFirmu { get; set; }
        public string Firma { get; set; }
        public string IC { get; set; }
        public string DIC { get; set; }
        public string Poznamka { get; set; }
    }
}
