/*
 * Holds the same reservation fields as Rezervace_Data, as plain settable values. It has no
 * NonemptyObject, so reading it never reports whether anything is set.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class TravelAgencyReservationShell_Data : I_TravelAgencyReservationShell_Data
    {
        public int? StavRezervaceID { get; set; }
        public DateTime? DatumVytvoreni { get; set; }
        public int? SchvalilUserID { get; set; }
        public int? ObjednavatelID { get; set; }
        public string PoznamkaObjednatele { get; set; }
        public DateTime? TerminOd { get; set; }
        public DateTime? TerminDo { get; set; }
        public DateTime? DatumSchvaleni { get; set; }
    }
}
