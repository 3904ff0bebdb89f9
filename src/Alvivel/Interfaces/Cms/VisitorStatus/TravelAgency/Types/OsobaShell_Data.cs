/*
 * Joins an Osoba record with a SubjectShell. Each Create_ method stores a new concrete part and
 * returns it, and NonemptyObject reports the first part that holds data. It is reused as a part by
 * CKRezervaceCestujiciShell_Data, FirmaKontaktniOsobaShell_Data and RezervaceShell_Data.
 */
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class OsobaShell_Data : I_OsobaShell_Data
    {
        #region Property

        public I_Osoba_Data Osoba { get; set; }
        public I_SubjektShell_Data SubjektShell { get; set; }
        #endregion
        #region Methods

        public I_Osoba_Data Create_Osoba()
        {
            this.Osoba = new Osoba_Data();
            return this.Osoba;
        }

        public I_SubjektShell_Data Create_SubjektShell()
        {
            this.SubjektShell = new SubjektShell_Data();
            return SubjektShell;
        }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// Osoba is asked first, so its label wins over SubjektShell's when both hold data.
        /// </summary>
        public string NonemptyObject()
        {
            string a;
            a = this.Osoba?.NonemptyObject();
            if (a is object) return a;

            a = this.SubjektShell?.NonemptyObject();
            if (a is object) return a;

            return null;
        }
        #endregion
    }
}
