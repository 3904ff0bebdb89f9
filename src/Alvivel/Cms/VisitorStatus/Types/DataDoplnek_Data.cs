/*
 * Holds two optional IDs and reports whether either is set.
 */
namespace Alvivel.Cms.VisitorStatus.Types
{
    internal class DataDoplnek_Data : Alvivel.Interfaces.Cms.VisitorStatus.Types.I_DataDoplnek_Data
    {
        public int? SkupinaDoplnku_ID { get; set; }
        public int? Produkt_ID { get; set; }

        /// <summary>
        /// Returns "DataDoplnek_Data" if either ID has a value, otherwise null.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.SkupinaDoplnku_ID.HasValue)
                return "DataDoplnek_Data";
            if (this.Produkt_ID.HasValue)
                return "DataDoplnek_Data";
            return null;
        }
    }
}
