/*
 * Groups a subject with its address, contact, bank connection and login account, all stored as
 * interfaces. Each Create_ method builds a new concrete part and stores it. NonemptyObject looks
 * only at whether a part is attached, never at its contents.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class SubjektShell_Data : I_SubjektShell_Data 
    {
        public I_Subjekt_Data Subjekt { get; set; }
        public I_Adresa_Data Adresa { get; set; }
        public I_Kontakt_Data Kontakt { get; set; }
        public I_BankovniSpojeniShell_Data BankovniSpojeniShell { get; set; }
        public I_LoginAccount_Data LoginAccount { get; set; }

        /// <summary>
        /// Unlike the Ensure_ methods elsewhere, every Create_ call replaces any existing part with
        /// a fresh empty one.
        /// </summary>
        public I_Subjekt_Data Create_Subjekt()
        {
            this.Subjekt = new Subjekt_Data();
            return this.Subjekt;
        }

        public I_Adresa_Data Create_Adresa()
        {
            this.Adresa = new Adresa_Data();
            return this.Adresa;
        }

        public I_Kontakt_Data Create_Kontakt()
        {
            this.Kontakt = new Kontakt_Data();
            return this.Kontakt;
        }

        public I_BankovniSpojeniShell_Data Create_BankovniSpojeniShell()
        {
            this.BankovniSpojeniShell = new BankovniSpojeniShell_Data();
            return this.BankovniSpojeniShell;
        }

        public I_LoginAccount_Data Create_LoginAccount()
        {
            this.LoginAccount = new LoginAccount_Data();
            return this.LoginAccount;
        }

        /// <summary>
        /// A part counts even when all its own fields are unset; "SubjektShell_Data" comes back if
        /// any of the five references is non-null.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.Subjekt != null)
                return "SubjektShell_Data";
            if (this.Adresa != null)
                return "SubjektShell_Data";
            if (this.Kontakt != null)
                return "SubjektShell_Data";
            if (this.BankovniSpojeniShell != null)
                return "SubjektShell_Data";
            if (this.LoginAccount != null)
                return "SubjektShell_Data";
            return null;
        }
    }
}
