/*
 * Wraps a CKRezervaceCestujici record and an OsobaShell. Each Create_ method stores a new part and
 * returns it so the caller can fill it.
 */
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class CKRezervaceCestujiciShell_Data : I_CKRezervaceCestujiciShell_Data
    {
        #region Property

        public I_CKRezervaceCestujici_Data Cestujici { get; set; }
        public I_OsobaShell_Data OsobaShell { get; set; }

        #endregion

        #region Methods

        public I_CKRezervaceCestujici_Data Create_Cestujici()
        {
            this.Cestujici = new CKRezervaceCestujici_Data();
            return this.Cestujici;
        }

        public I_OsobaShell_Data Create_OsobaShell()
        {
            this.OsobaShell = new OsobaShell_Data();
            return this.OsobaShell;
        }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// Checks only that each part exists and never asks the parts themselves. So right after
        /// Create_Cestujici or Create_OsobaShell the wrapper already reports
        /// "CKRezervaceCestujiciShell", even though every field is still null.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.Cestujici != null) return ("CKRezervaceCestujiciShell");
            if (this.OsobaShell != null) return ("CKRezervaceCestujiciShell");
            return null;
        }
        #endregion
    }
}
