/*
 * Holds contact strings: five Email slots, three Telefon, three Mobil, Fax and Web. Each is
 * independent and settable, with no format check or emptiness method.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class Kontakt_Data : I_Kontakt_Data
    {
        #region Property

        public string Email1 { get; set; }
        public string Email2 { get; set; }
        public string Telefon1 { get; set; }
        public string Telefon2 { get; set; }
        public string Telefon3 { get; set; }
        public string Mobil1 { get; set; }
        public string Mobil2 { get; set; }
        public string Mobil3 { get; set; }
        public string Fax { get; set; }
        public string Web { get; set; }
        public string Email3 { get; set; }
        public string Email4 { get; set; }
        public string Email5 { get; set; }

        #endregion
    }
}
