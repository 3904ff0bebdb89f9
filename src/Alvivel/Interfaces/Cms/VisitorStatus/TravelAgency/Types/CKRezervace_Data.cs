/*
 * Holds the values of one CKRezervace, from IDs and bool? flags through note strings and decimal
 * amounts. All of them are nullable, so an unset value can be told apart from zero or false.
 * NonemptyObject is the only logic here, and CKRezervaceShell_Data asks it first.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class CKRezervace_Data : I_CKRezervace_Data
    {
        #region Property

        public int? RezervaceID { get; set; }
        public int? TypStravyID { get; set; }
        public bool? JeZajezd { get; set; }
        public int? DealerID { get; set; }
        public bool? NeobsazovatZadnyPokoj { get; set; }
        public string PoznamkaNaRoomingListUbytovani { get; set; }
        public string PoznamkaNaRoomingListDoprava { get; set; }
        public string PoznamkaNaVoucherDoprava { get; set; }
        public int? DopravceID { get; set; }
        public decimal? SlevaZahranicniPartnerProc { get; set; }
        public decimal? SlevaCestovniKancelarProc { get; set; }
        public decimal? CenaCelkemCZK { get; set; }
        public decimal? CenaCelkemEUR { get; set; }
        public decimal? NakladyPartner { get; set; }
        public decimal? NakladyAutobus { get; set; }
        public string ExternalSourceIdent { get; set; }
        public bool? PouzeProvestBlokaci { get; set; }
        public int? CisloRezervace { get; set; }
        public decimal? SlevaZahranicniPartner { get; set; }
        public decimal? SlevaCestovniKancelar { get; set; }
        public int? HotelID { get; set; }
        public int? TypApartmanuID { get; set; }
        public bool? LastMinute { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// Tests the fields one by one and returns "CKRezervace" at the first non-null one, or
        /// null. Every branch returns the same label, so the order only decides how soon the method
        /// stops.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.RezervaceID != null) return ("CKRezervace");
            if (this.TypStravyID != null) return ("CKRezervace");
            // A bool? that is false still counts as set, so JeZajezd = false alone makes the
            // record non-empty.
            if (this.JeZajezd != null) return ("CKRezervace");
            if (this.DealerID != null) return ("CKRezervace");
            if (this.NeobsazovatZadnyPokoj != null) return ("CKRezervace");
            if (this.PoznamkaNaRoomingListUbytovani != null) return ("CKRezervace");
            if (this.PoznamkaNaRoomingListDoprava != null) return ("CKRezervace");
            if (this.PoznamkaNaVoucherDoprava != null) return ("CKRezervace");
            if (this.DopravceID != null) return ("CKRezervace");
            // A decimal of zero is also non-null. With only SlevaZahranicniPartnerProc = 0m set,
            // the earlier checks fall through to this one and the method returns "CKRezervace".
            if (this.SlevaZahranicniPartnerProc != null) return ("CKRezervace");
            if (this.SlevaCestovniKancelarProc != null) return ("CKRezervace");
            if (this.CenaCelkemCZK != null) return ("CKRezervace");
            if (this.CenaCelkemEUR != null) return ("CKRezervace");
            if (this.NakladyPartner != null) return ("CKRezervace");
            if (this.NakladyAutobus != null) return ("CKRezervace");
            // Strings are only compared with null, so an empty ExternalSourceIdent counts as
            // content.
            if (this.ExternalSourceIdent != null) return ("CKRezervace");
            if (this.PouzeProvestBlokaci != null) return ("CKRezervace");
            if (this.CisloRezervace != null) return ("CKRezervace");
            if (this.SlevaZahranicniPartner != null) return ("CKRezervace");
            if (this.SlevaCestovniKancelar != null) return ("CKRezervace");
            if (this.HotelID != null) return ("CKRezervace");
            if (this.TypApartmanuID != null) return ("CKRezervace");
            if (this.LastMinute != null) return ("CKRezervace");
            // Reached only when all 23 properties are null, for example on a fresh instance from
            // Create_CKRezervace.
            return null;
        }
        #endregion
    }
}
