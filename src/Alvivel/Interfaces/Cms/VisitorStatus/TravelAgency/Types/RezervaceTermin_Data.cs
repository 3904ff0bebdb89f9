/*
 * Holds a reservation term (IDs plus normal and special from/to dates) and reports whether any
 * part is set.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public sealed class RezervaceTermin_Data : I_RezervaceTermin_Data
    {
        public int? RezevaceID { get; set; }
        public int? RezervacniJednotkaID { get; set; }
        public DateTime? TerminOd { get; set; }
        public DateTime? TerminDo { get; set; }
        public DateTime? TerminOdSpecial { get; set; }
        public DateTime? TerminDoSpecial { get; set; }

        /// <summary>
        /// Returns "RezervaceTermin" once any of the six fields has a value, and null when all are
        /// null. A default DateTime still counts as set.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.RezevaceID.HasValue)
                return "RezervaceTermin";
            if (this.RezervacniJednotkaID.HasValue)
                return "RezervaceTermin";
            if (this.TerminOd.HasValue)
                return "RezervaceTermin";
            if (this.TerminDo.HasValue)
                return "RezervaceTermin";
            if (this.TerminOdSpecial.HasValue)
                return "RezervaceTermin";
            if (this.TerminDoSpecial.HasValue)
                return "RezervaceTermin";
            return null;
        }
    }
}
