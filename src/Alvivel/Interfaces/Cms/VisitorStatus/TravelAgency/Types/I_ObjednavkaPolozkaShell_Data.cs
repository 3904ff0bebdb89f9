/*
 * Bundles one Polozka with its two unit prices as full, settable CenaShell objects, where
 * I_ObjednavkaExPolozka_Data holds only their IDs.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_ObjednavkaPolozkaShell_Data
    {
        I_ObjednavkaExPolozka_Data Polozka { get; set; }
        I_CenaShell_Data  CenaJednotkovaNakup { get; set; }
        I_CenaShell_Data  CenaJednotkovaProdej { get; set; }
        
        string NonemptyObject();
    }
}
