/*
 * Groups a BankovniSpojeni record and an Adresa record behind interfaces. Each Create_ method
 * stores a new concrete object in its property and returns that same reference, so the caller
 * fills the stored instance in place. A repeat call replaces the earlier object.
 */
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class BankovniSpojeniShell_Data : I_BankovniSpojeniShell_Data
    {
        #region Property

        public I_BankovniSpojeni_Data BankovniSpojeni { get; set; }
        public I_Adresa_Data Adresa { get; set; }
        #endregion

        #region Methods

        public I_BankovniSpojeni_Data Create_BankovniSpojeni()
        {
            this.BankovniSpojeni = new BankovniSpojeni_Data();
            return this.BankovniSpojeni;
        }

        public I_Adresa_Data Create_Adresa()
        {
            this.Adresa = new Adresa_Data();
            return this.Adresa;
        }
        #endregion

    }
}
