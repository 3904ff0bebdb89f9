/*
 * Combines a Firma record, a SubjektShell and a list of contact entries, all typed by interface.
 * ObjednavkaShell_Data relies on its NonemptyObject when checking DodaciAdresaFirmaShell.
 */
using System.Collections.Generic;

using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class FirmaShell_Data : I_FirmaShell_Data
    {
        #region Property

        public I_Firma_Data Firma { get; set; }
        public I_SubjektShell_Data SubjektShell { get; set; }
        public List<I_FirmaKontaktniOsobaShell_Data> ArrKontaktniOsobyFirmy { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// The order is Firma, then SubjektShell, then the list entries in list order. A null or
        /// empty list and null entries add nothing, so null comes back only when every part is
        /// empty or absent.
        /// </summary>
        public string NonemptyObject()
        {
            string a;
            a = this.Firma?.NonemptyObject();
            if (a is object) return a;

            a = this.SubjektShell?.NonemptyObject();
            if (a is object) return a;

            if (this.ArrKontaktniOsobyFirmy != null) foreach (I_FirmaKontaktniOsobaShell_Data b in this.ArrKontaktniOsobyFirmy)
                {
                    a = b?.NonemptyObject();
                    if (a is object) return a;
                }

            return null;
        }
        #endregion
    }
}
