/*
 * Holds a variant ID and its item list, and reports emptiness by checking the ID and then each
 * item.
 */
using Alvivel.Interfaces.Cms.VisitorStatus.Types;
using System.Collections.Generic;

namespace Alvivel.Cms.VisitorStatus.Types
{
    internal class DataVarianta_Data : Alvivel.Interfaces.Cms.VisitorStatus.Types.I_DataVarianta_Data 
    {
        /// <summary>
        /// Copies the list into a new array for interface callers, so the list must be set before
        /// this is read.
        /// </summary>
        I_DataVariantaPolozka_Data[] I_DataVarianta_Data.DataVariantaPolozky => this.DataVariantaPolozky.ToArray();
        public List<DataVariantaPolozka_Data> DataVariantaPolozky { get; set; }
        public int? VariantaID { get; set; }

        /// <summary>
        /// VariantaID wins; otherwise the first item that reports a label passes that label up, and
        /// null items are skipped.
        /// </summary>
        public string NonemptyObject()
        {
            if (VariantaID.HasValue)
                return "DataVarianta_Data";
            if (DataVariantaPolozky != null)
            {
                foreach (var x in DataVariantaPolozky)
                {
                    var n = x?.NonemptyObject();
                    if (n != null)
                        return n;
                }
            }
            return null;
        }
    }
}
