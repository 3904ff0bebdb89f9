/*
 * Joins a Firma with its SubjektShell and a settable list of I_FirmaKontaktniOsobaShell_Data
 * entries, each of which carries its own OsobaShell.
 */
using System.Collections.Generic;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_FirmaShell_Data
    {
        I_Firma_Data Firma { get; set; }
        I_SubjektShell_Data SubjektShell { get; set; }
        List<I_FirmaKontaktniOsobaShell_Data> ArrKontaktniOsobyFirmy { get; set; }
        string NonemptyObject();
    }
}
