namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    /// <summary>
    /// Both properties can be set and read, so the session holds the reservation parts.
    /// </summary>
    public class TravelAgency_Data : I_TravelAgency_Data 
    {
        public I_CKRezervace_Data ReservationCK { get; set; }
        public I_TravelAgencyReservationShell_Data ReservationShell { get; set; }
    }
}
