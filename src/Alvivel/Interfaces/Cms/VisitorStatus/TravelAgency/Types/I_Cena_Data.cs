/*
 * Declares only NonemptyObject, so a Cena carries no fields of its own in this contract.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_Cena_Data
    {
        string NonemptyObject();
    }
}
