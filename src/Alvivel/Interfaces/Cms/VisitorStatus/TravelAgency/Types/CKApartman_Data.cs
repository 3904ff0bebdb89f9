/*
 * Holds four nullable apartment fields. Its NonemptyObject lets CKRezervaceShell_Data find filled
 * content through the Apartman property.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class CKApartman_Data : I_CKApartman_Data
    {
        #region Property

        public int? HotelID { get; set; }
        public int? RezervacniJednotkaID { get; set; }
        public int? TypApartmanuID { get; set; }
        public string CisloApartmanu { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// Returns "CKApartman" at the first non-null field and null otherwise. Only null is
        /// tested, so an empty CisloApartmanu string still counts as set.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.HotelID != null) return ("CKApartman");
            if (this.RezervacniJednotkaID != null) return ("CKApartman");
            if (this.TypApartmanuID != null) return ("CKApartman");
            if (this.CisloApartmanu != null) return ("CKApartman");
            return null;
        }
        #endregion
    }
}
