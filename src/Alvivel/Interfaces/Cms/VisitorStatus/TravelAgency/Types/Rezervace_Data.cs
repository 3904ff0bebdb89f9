/*
 * Holds reservation state, dates, approver, orderer and orderer note, and reports whether any
 * field is set.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public sealed class Rezervace_Data : I_Rezervace_Data
    {
        public int? StavRezervaceID { get; set; }
        public DateTime? DatumVytvoreni { get; set; }
        public int? SchvalilUserID { get; set; }
        public int? ObjednavatelID { get; set; }
        public string PoznamkaObjednatele { get; set; }
        public DateTime? TerminOd { get; set; }
        public DateTime? TerminDo { get; set; }
        public DateTime? DatumSchvaleni { get; set; }

        /// <summary>
        /// Returns "Rezervace" for the first field found set and null otherwise. For the note the
        /// test is null only, so an empty string already counts.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.StavRezervaceID.HasValue)
                return "Rezervace";
            if (this.DatumVytvoreni.HasValue)
                return "Rezervace";
            if (this.SchvalilUserID.HasValue)
                return "Rezervace";
            if (this.ObjednavatelID.HasValue)
                return "Rezervace";
            if (this.PoznamkaObjednatele != null)
                return "Rezervace";
            if (this.TerminOd.HasValue)
                return "Rezervace";
            if (this.TerminDo.HasValue)
                return "Rezervace";
            if (this.DatumSchvaleni.HasValue)
                return "Rezervace";
            return null;
        }
    }
}
