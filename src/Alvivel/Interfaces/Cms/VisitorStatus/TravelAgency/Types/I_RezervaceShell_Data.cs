/*
 * Groups a Rezervace with its RezervaceObjednavka link, ObjednavkaShell, ObjednavatelShell and a
 * list of RezervaceTermin rows. All properties are get-only. Single parts come from the Create_
 * methods, and each further ArrTerminy entry comes from Add_ArrTermin, which returns an
 * I_RezervaceTermin_Data.
 */
using System.Collections.Generic;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_RezervaceShell_Data
    {
        I_Rezervace_Data        Rezervace           { get; }
        I_RezervaceObjednavka_Data RezervaceObjednavka { get; }
        I_ObjednavkaShell_Data  ObjednavkaShell     { get; }
        I_OsobaShell_Data       ObjednavatelShell   { get; }
        List<I_RezervaceTermin_Data> ArrTerminy     { get; }

        I_Rezervace_Data        Create_Rezervace();
        I_RezervaceObjednavka_Data Create_RezervaceObjednavka();
        I_ObjednavkaShell_Data  Create_ObjednavkaShell();
        I_OsobaShell_Data       Create_ObjednavatelShell();
        I_RezervaceTermin_Data  Add_ArrTermin();

        string NonemptyObject();
    }
}
