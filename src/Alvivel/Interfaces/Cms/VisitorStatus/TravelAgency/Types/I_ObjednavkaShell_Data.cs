/*
 * Groups one ObjednavkaEx with settable lists of item shells and payments and with a FirmaShell in
 * DodaciAdresaFirmaShell. Payments belong to the order as a whole, not to single items.
 */
using System.Collections.Generic;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_ObjednavkaShell_Data
    {
        I_ObjednavkaEx_Data Objednavka { get; set; }
        List<I_ObjednavkaPolozkaShell_Data> ArrPolozky { get; set; }
        List<I_Platba_Data> ArrPlatby { get; set; }
        I_FirmaShell_Data DodaciAdresaFirmaShell { get; set; }
        
        string NonemptyObject();
    }
}
