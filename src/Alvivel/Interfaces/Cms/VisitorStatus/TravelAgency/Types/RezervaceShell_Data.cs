/*
 * Assembles a Rezervace record, a RezervaceObjednavka link, an ObjednavkaShell, an
 * ObjednavatelShell and a list of ArrTerminy entries. Create_ methods replace one part with a new
 * concrete object and return it, Add_ArrTermin appends to a list created on demand, and
 * NonemptyObject finds the first part with data. CKRezervaceShell_Data holds one of these as its
 * RezervaceShell.
 */
using System.Collections.Generic;

using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class RezervaceShell_Data : I_RezervaceShell_Data
    {
        #region Property

        public I_Rezervace_Data Rezervace { get; set; }
        public I_RezervaceObjednavka_Data RezervaceObjednavka { get; set; }
        public I_ObjednavkaShell_Data ObjednavkaShell { get; set; }
        public I_OsobaShell_Data ObjednavatelShell { get; set; }
        public List<I_RezervaceTermin_Data> ArrTerminy { get; set; }
        #endregion
        #region Methods

        public I_Rezervace_Data Create_Rezervace()
        {
            this.Rezervace = new Rezervace_Data();
            return this.Rezervace;
        }

        public I_RezervaceObjednavka_Data Create_RezervaceObjednavka()
        {
            this.RezervaceObjednavka = new RezervaceObjednavka_Data();
            return this.RezervaceObjednavka;
        }

        public I_ObjednavkaShell_Data Create_ObjednavkaShell()
        {
            this.ObjednavkaShell = new ObjednavkaShell_Data();
            return this.ObjednavkaShell;
        }

        /// <summary>
        /// ObjednavatelShell is an OsobaShell_Data, so it has the same Osoba and SubjektShell parts
        /// as the other OsobaShell holders.
        /// </summary>
        public I_OsobaShell_Data Create_ObjednavatelShell()
        {
            this.ObjednavatelShell = new OsobaShell_Data();
            return this.ObjednavatelShell;
        }

        /// <summary>
        /// No method here resets the list. It is created on first use, and each call appends one
        /// more new entry.
        /// </summary>
        public I_RezervaceTermin_Data Add_ArrTermin()
        {
            if (this.ArrTerminy == null) this.ArrTerminy = new List<I_RezervaceTermin_Data>();
            RezervaceTermin_Data a = new RezervaceTermin_Data();
            this.ArrTerminy.Add(a);
            return a;
        }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// The order is Rezervace, RezervaceObjednavka, ObjednavkaShell, ObjednavatelShell, then
        /// the ArrTerminy entries, and the first non-null label is returned. So if only an
        /// ArrTerminy entry is filled, every earlier check gives null before that entry's label
        /// comes back.
        /// </summary>
        public string NonemptyObject()
        {
            string a;
            a = this.Rezervace?.NonemptyObject();
            if (a is object) return a;

            a = this.RezervaceObjednavka?.NonemptyObject();
            if (a is object) return a;

            a = this.ObjednavkaShell?.NonemptyObject();
            if (a is object) return a;

            a = this.ObjednavatelShell?.NonemptyObject();
            if (a is object) return a;

            if (this.ArrTerminy != null) foreach (I_RezervaceTermin_Data b in this.ArrTerminy)
                {
                    a = b?.NonemptyObject();
                    if (a is object) return a;
                }

            return null;
        }
        #endregion
    }
}
