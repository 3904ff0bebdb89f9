/*
 * Holds one cart item: a product-with-extras-and-variants object plus a decimal Pocet.
 */
using Alvivel.Cms.VisitorStatus.Types;
using Alvivel.Interfaces.Cms.VisitorStatus.Types;

namespace Alvivel.Cms.VisitorStatus.Types
{
    internal class KosikPolozka_Data : Alvivel.Interfaces.Cms.VisitorStatus.Types.I_KosikPolozka_Data 
    {
        /// <summary>
        /// Hands out the stored object as the interface type, which may be null.
        /// </summary>
        I_ZboziSDoplnkyAVariantami_Data I_KosikPolozka_Data.ZboziSDoplnkyAVariantami => this.ZboziSDoplnkyAVariantami;

        /// <summary>
        /// Creates the product object only on first need and returns the same instance on later
        /// calls.
        /// </summary>
        public I_ZboziSDoplnkyAVariantami_Data Ensure_ZboziSDoplnkyAVariantami()
        {
            if (this.ZboziSDoplnkyAVariantami == null)
                this.ZboziSDoplnkyAVariantami = new ZboziSDoplnkyAVariantami_Data();
            return this.ZboziSDoplnkyAVariantami;
        }

        public ZboziSDoplnkyAVariantami_Data ZboziSDoplnkyAVariantami { get; set; }
        public decimal? Pocet { get; set; }

        /// <summary>
        /// A label from the nested product takes priority; otherwise any set Pocet, even 0, gives
        /// "KosikPolozka_Data".
        /// </summary>
        public string NonemptyObject()
        {
            {
                var n = this.ZboziSDoplnkyAVariantami?.NonemptyObject();
                if (n != null)
                    return n;
            }
            if (this.Pocet.HasValue)
                return "KosikPolozka_Data";
            return null;
        }
    }
}
