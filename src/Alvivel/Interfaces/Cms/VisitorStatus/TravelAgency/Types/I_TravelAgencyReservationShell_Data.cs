/*
 * Repeats the eight properties of I_Rezervace_Data with the same names and types, but shares no
 * base type with it and has no NonemptyObject, so a change to one does not reach the other.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

public interface I_TravelAgencyReservationShell_Data
{
    int? StavRezervaceID { get; set; }
    DateTime? DatumVytvoreni { get; set; }
    int? SchvalilUserID { get; set; }
    int? ObjednavatelID { get; set; }
    string PoznamkaObjednatele { get; set; }
    DateTime? TerminOd { get; set; }
    DateTime? TerminDo { get; set; }
    DateTime? DatumSchvaleni { get; set; }

}
