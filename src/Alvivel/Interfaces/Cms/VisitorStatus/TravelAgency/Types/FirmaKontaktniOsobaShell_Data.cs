/*
 * Joins an OsobaShell with a FirmaKontaktniOsoba record. It lets FirmaShell_Data detect content in
 * each of its contact entries.
 */
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class FirmaKontaktniOsobaShell_Data : I_FirmaKontaktniOsobaShell_Data
    {
        #region Property

        public I_OsobaShell_Data OsobaShell { get; set; }
        public I_FirmaKontaktniOsoba_Data Fko { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// OsobaShell is asked first, so its label wins when both parts hold data. A null part is
        /// skipped.
        /// </summary>
        public string NonemptyObject()
        {
            string a;
            a = this.OsobaShell?.NonemptyObject();
            if (a is object) return a;

            a = this.Fko?.NonemptyObject();
            if (a is object) return a;

            return null;
        }
        #endregion
    }
}
