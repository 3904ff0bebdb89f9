/*
 * Joins one Cena with its list of CenaJedneMeny rows in ArrCJM. Both properties are settable, so
 * either can be replaced whole.
 */
using System.Collections.Generic;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_CenaShell_Data
    {
        I_Cena_Data                     Cena        { get; set; }
        List<I_CenaJedneMeny_Data>      ArrCJM      { get; set; }
        
     
        string NonemptyObject();
    }
    
}
