namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    /// <summary>
    /// Both properties are get-only with no setter or initializer, so they always read null.
    /// </summary>
    public class TravelAgency_Data : I_TravelAgency_Data 
    {
        public I_CKRezervace_Data ReservationCK { get; }
        public I_TravelAgencyReservationShell_Data ReservationShell { get; }
    }
}
