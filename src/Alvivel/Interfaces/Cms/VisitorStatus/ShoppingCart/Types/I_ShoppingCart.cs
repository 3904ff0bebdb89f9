/*
 * Describes a cart that exposes a read-only Country, gives the name and price for an ITypDopravy,
 * and creates ISpecialniHodnotyObjednavky objects. The price comes back as a non-nullable decimal,
 * so it can never be null.
 */
using Alvivel.Interfaces.Cms.DataEx;

namespace Alvivel.Interfaces.Cms.VisitorStatus.ShoppingCart.Types
{
    
    public interface I_ShoppingCart
    {
        
        ICountry Country                                { get; }

        string GetTypDopravyNazev(ITypDopravy typDopravy);
        decimal GetTypDopravyCena(ITypDopravy typDopravy, bool bSDPH);
        ISpecialniHodnotyObjednavky CreateSpecialniHodnotyObjednavky();
    }
}
