/*
 * Holds one ObjednavkaEx's header fields as nullable, settable values, including TypObjednavkyID,
 * TypDopravyID, ZpusobDodaniID, TypPlatbyID, CustomerID, a Poznamka and two independent dates,
 * TerminDodani and TerminDodani2. Items and payments are not properties here; they sit beside the
 * order in I_ObjednavkaShell_Data.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_ObjednavkaEx_Data
    {
        int? TypObjednavkyID { get; set; }
        int? TypDopravyID { get; set; }
        int? DodaciAdresaFirmaID { get; set; }
        DateTime? DatumObjednani { get; set; }
        DateTime? TerminDodani { get; set; }
        DateTime? TerminDodani2 { get; set; }
        int? CustomerID { get; set; }
        DateTime? DatumVytvoreni { get; set; }
        /// <summary>
        /// Neodeslano is bool?, so null, true and false are three distinct states.
        /// </summary>
        bool? Neodeslano { get; set; }
        int? StavObjednavkyID { get; set; }
        int? ZpusobDodaniID { get; set; }
        string Poznamka { get; set; }
        int? ModuleNamedID { get; set; }
        int? TypPlatbyID { get; set; }

        string NonemptyObject();
    }
}
