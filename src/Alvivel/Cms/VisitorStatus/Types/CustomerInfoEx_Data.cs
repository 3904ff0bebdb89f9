/*
 * Holds four optional customer-related IDs and reports through NonemptyObject whether any of them
 * is set.
 */
namespace Alvivel.Cms.VisitorStatus.Types
{
    public class CustomerInfoEx_Data : Alvivel.Interfaces.Cms.VisitorStatus.Types.I_CustomerInfoEx_Data 
    {
        public int? CustomerID { get; set; }
        public int? LoginAccountID { get; set; }
        public int? OsobaShellID { get; set; }
        public int? AAPracovnikID { get; set; }

        /// <summary>
        /// Returns the label "CustomerInfoEx" as soon as one ID has a value, and null when all four
        /// are null.
        /// </summary>
        public string NonemptyObject()
        {
            if (CustomerID.HasValue)
                return "CustomerInfoEx";
            if (LoginAccountID.HasValue)
                return "CustomerInfoEx";
            if (OsobaShellID.HasValue)
                return "CustomerInfoEx";
            if (AAPracovnikID.HasValue)
                return "CustomerInfoEx";
            return null;
        }
    }
}
