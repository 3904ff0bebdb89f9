/*
 * Declares a get/set contract whose value members are all nullable, so an unset ID or date can be
 * told apart from 0 or a default DateTime.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

public interface I_Rezervace_Data
{
    int? StavRezervaceID { get; set; }
    DateTime? DatumVytvoreni { get; set; }
    int? SchvalilUserID { get; set; }
    int? ObjednavatelID { get; set; }
    string PoznamkaObjednatele { get; set; }
    DateTime? TerminOd { get; set; }
    DateTime? TerminDo { get; set; }
    DateTime? DatumSchvaleni { get; set; }
    string NonemptyObject();
}
