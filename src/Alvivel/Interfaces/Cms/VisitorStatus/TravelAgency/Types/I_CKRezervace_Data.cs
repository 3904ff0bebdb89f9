/*
 * Holds the CK-specific data of one reservation and ties it to its Rezervace through RezervaceID.
 * Every field is nullable and settable. Totals are kept as separate CZK and EUR decimals.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_CKRezervace_Data
    {
        int? RezervaceID { get; set; }
        int? TypStravyID { get; set; }
        bool? JeZajezd { get; set; }
        int? DealerID { get; set; }
        bool? NeobsazovatZadnyPokoj { get; set; }
        string PoznamkaNaRoomingListUbytovani { get; set; }
        string PoznamkaNaRoomingListDoprava { get; set; }
        string PoznamkaNaVoucherDoprava { get; set; }
        int? DopravceID { get; set; }
        decimal? SlevaZahranicniPartnerProc { get; set; }
        decimal? SlevaCestovniKancelarProc { get; set; }
        decimal? CenaCelkemCZK { get; set; }
        decimal? CenaCelkemEUR { get; set; }
        decimal? NakladyPartner { get; set; }
        decimal? NakladyAutobus { get; set; }
        string ExternalSourceIdent { get; set; }
        bool? PouzeProvestBlokaci { get; set; }
        /// <summary>
        /// CisloRezervace is an int? distinct from RezervaceID, and the interface does not link the
        /// two.
        /// </summary>
        int? CisloRezervace { get; set; }
        decimal? SlevaZahranicniPartner { get; set; }
        decimal? SlevaCestovniKancelar { get; set; }
        int? HotelID { get; set; }
        int? TypApartmanuID { get; set; }
        bool? LastMinute { get; set; }
        
        string NonemptyObject();
    }
}
