/*
 * Assembles a CKRezervace record, a RezervaceShell, an apartment and three lists: Cestujici,
 * Dokumenty and Oznameni. Create_ methods replace one part with a new concrete object and return
 * it, and Add_ methods append a new element to a list that is created on demand. NonemptyObject
 * walks every part and returns the label of the first one holding data, or null when nothing is
 * filled in.
 */
using System.Collections.Generic;

using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class CKRezervaceShell_Data : I_CKRezervaceShell_Data
    {
        #region Property

        public I_CKRezervace_Data RezervaceCK { get; set; }
        public I_RezervaceShell_Data RezervaceShell { get; set; }
        public I_CKApartman_Data Apartman { get; set; }
        public List<I_CKRezervaceCestujiciShell_Data> Cestujici { get; set; }
        public List<I_CKRezervaceDokument_Data> Dokumenty { get; set; }
        public List<I_CKRezervaceOznameni_Data> Oznameni { get; set; }

        #endregion

        #region Methods

        public I_CKRezervace_Data Create_CKRezervace()
        {
            this.RezervaceCK = new CKRezervace_Data();
            return this.RezervaceCK;
        }

        public I_RezervaceShell_Data Create_RezervaceShell()
        {
            this.RezervaceShell = new RezervaceShell_Data();
            return this.RezervaceShell;
        }

        public I_CKApartman_Data Create_CKApartman()
        {
            this.Apartman = new CKApartman_Data();
            return this.Apartman;
        }

        /// <summary>
        /// Each of these three sets its list to a new empty one, which drops any entries already
        /// added.
        /// </summary>
        public void Create_Cestujici() => this.Cestujici = new List<I_CKRezervaceCestujiciShell_Data>();

        public void Create_Dokumenty() => this.Dokumenty = new List<I_CKRezervaceDokument_Data>();

        public void Create_Oznameni() => this.Oznameni = new List<I_CKRezervaceOznameni_Data>();


        /// <summary>
        /// Creates the list on first use, so callers need not call Create_Cestujici first. The
        /// element is added before it is returned, so filling it in later also changes the stored
        /// entry.
        /// </summary>
        public I_CKRezervaceCestujiciShell_Data Add_Cestujici()
        {
            if (this.Cestujici==null) this.Create_Cestujici();
            CKRezervaceCestujiciShell_Data a = new CKRezervaceCestujiciShell_Data();
            this.Cestujici.Add(a);
            return a;
        }
        public I_CKRezervaceDokument_Data Add_Dokument()
        {
            if (this.Dokumenty == null) this.Create_Dokumenty();
            CKRezervaceDokument_Data a = new CKRezervaceDokument_Data();
            this.Dokumenty.Add(a);
            return a;
        }
        public I_CKRezervaceOznameni_Data Add_Oznameni()
        {
            if (this.Oznameni == null) this.Create_Oznameni();
            CKRezervaceOznameni_Data a = new CKRezervaceOznameni_Data();
            this.Oznameni.Add(a);
            return a;
        }


        #endregion
        #region NonemptyObject()

        /// <summary>
        /// Checks the parts in a fixed order: RezervaceCK, RezervaceShell, Apartman, then each list
        /// in turn. It returns the first label found, so a filled RezervaceCK hides everything
        /// after it. Example: if only one Dokumenty element has DatumVystaveni set, every earlier
        /// check yields null and the result is "CKRezervaceDokument".
        /// </summary>
        public string NonemptyObject()
        {
            string a;
            a = this.RezervaceCK?.NonemptyObject();
            if (a is object) return a;

            a = this.RezervaceShell?.NonemptyObject();
            if (a is object) return a;

            a = this.Apartman?.NonemptyObject();
            if (a is object) return a;

            if (this.Cestujici != null) foreach (I_CKRezervaceCestujiciShell_Data b in this.Cestujici)
                {
                    // A null list element is skipped through the null-conditional call instead of
                    // throwing.
                    a = b?.NonemptyObject();
                    if (a is object) return a;
                }
            if (this.Dokumenty != null) foreach (I_CKRezervaceDokument_Data b in this.Dokumenty)
                {
                    a = b?.NonemptyObject();
                    if (a is object) return a;
                }
            if (this.Oznameni != null) foreach (I_CKRezervaceOznameni_Data b in this.Oznameni)
                {
                    a = b?.NonemptyObject();
                    if (a is object) return a;
                }

            return null;
        }
        #endregion
    }
}
