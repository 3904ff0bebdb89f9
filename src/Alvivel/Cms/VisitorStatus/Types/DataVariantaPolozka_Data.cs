/*
 * Holds one variant item's ID and a decimal Count, and reports whether either is set.
 */
namespace Alvivel.Cms.VisitorStatus.Types
{
    internal class DataVariantaPolozka_Data : Alvivel.Interfaces.Cms.VisitorStatus.Types.I_DataVariantaPolozka_Data 
    {
        public int? ProduktVariantaPolozkaID { get; set; }
        public decimal? Count { get; set; }

        /// <summary>
        /// A Count of 0 still has a value, so it returns the label.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.ProduktVariantaPolozkaID.HasValue)
                return "DataVariantaPolozka_Data";
            if (this.Count.HasValue)
                return "DataVariantaPolozka_Data";
            return null;
        }
    }
}
