/*
 * A sealed pair of a nullable RezervaceID and a nullable ObjednavkaID. Its NonemptyObject returns
 * "RezervaceObjednavka" once either is set, and null when both are null.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public sealed class RezervaceObjednavka_Data : I_RezervaceObjednavka_Data
    {
        #region Property

        public int? RezervaceID { get; set; }
        public int? ObjednavkaID { get; set; }
        #endregion
        #region NonemptyObject()

        public string NonemptyObject()
        {
            if (this.RezervaceID != null) return ("RezervaceObjednavka");
            if (this.ObjednavkaID != null) return ("RezervaceObjednavka");
            return null;
        }
        #endregion
    }
}
