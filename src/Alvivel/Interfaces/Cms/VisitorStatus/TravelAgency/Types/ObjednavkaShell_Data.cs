/*
 * Combines an ObjednavkaEx record, a list of item shells, a list of Platba records and a
 * DodaciAdresaFirmaShell. NonemptyObject walks them to find the first part holding data, and
 * RezervaceShell_Data calls it through its ObjednavkaShell property.
 */
using System.Collections.Generic;

using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class ObjednavkaShell_Data : I_ObjednavkaShell_Data
    {
        #region Property

        public I_ObjednavkaEx_Data Objednavka { get; set; }
        public List<I_ObjednavkaPolozkaShell_Data> ArrPolozky { get; set; }
        public List<I_Platba_Data> ArrPlatby { get; set; }
        public I_FirmaShell_Data DodaciAdresaFirmaShell { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// DodaciAdresaFirmaShell is checked before ArrPolozky, although it is declared after it.
        /// So a filled DodaciAdresaFirmaShell label wins over a filled item. Null lists and null
        /// entries are skipped.
        /// </summary>
        public string NonemptyObject()
        {
            string a;
            a = this.Objednavka?.NonemptyObject();
            if (a is object) return a;

            a = this.DodaciAdresaFirmaShell?.NonemptyObject();
            if (a is object) return a;

            if (this.ArrPolozky != null) foreach (I_ObjednavkaPolozkaShell_Data b in this.ArrPolozky)
                {
                    a = b?.NonemptyObject();
                    if (a is object) return a;
                }

            if (this.ArrPlatby != null) foreach (I_Platba_Data b in this.ArrPlatby)
                {
                    a = b?.NonemptyObject();
                    if (a is object) return a;
                }

            return null;
        }
        #endregion
    }
}
