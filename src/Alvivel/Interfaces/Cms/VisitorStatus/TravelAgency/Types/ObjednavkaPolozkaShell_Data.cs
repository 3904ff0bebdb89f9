/*
 * Groups a Polozka record with two price shells, CenaJednotkovaNakup and CenaJednotkovaProdej, and
 * reports the first part that holds data.
 */
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class ObjednavkaPolozkaShell_Data : I_ObjednavkaPolozkaShell_Data
    {
        #region Property

        public I_ObjednavkaExPolozka_Data Polozka { get; set; }
        public I_CenaShell_Data CenaJednotkovaNakup { get; set; }
        public I_CenaShell_Data CenaJednotkovaProdej { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// Checks Polozka, then the Nakup price, then the Prodej price. A null part is skipped
        /// through ?., so three null parts yield null.
        /// </summary>
        public string NonemptyObject()
        {
            string a;
            a = this.Polozka?.NonemptyObject();
            if (a is object) return a;

            a = this.CenaJednotkovaNakup?.NonemptyObject();
            if (a is object) return a;

            a = this.CenaJednotkovaProdej?.NonemptyObject();
            if (a is object) return a;

            return null;
        }
        #endregion
    }
}
