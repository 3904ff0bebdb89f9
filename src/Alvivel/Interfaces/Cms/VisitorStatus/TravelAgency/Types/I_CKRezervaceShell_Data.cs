using System.Collections.Generic;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    /// <summary>
    /// Groups one CKRezervace with its RezervaceShell, an Apartman and three lists: Cestujici,
    /// Dokumenty and Oznameni. Every property is get-only. No factory in IVisitorStatusServices
    /// returns this type, so its parts are obtained through its own Create_ and Add_ methods.
    /// </summary>
    public interface I_CKRezervaceShell_Data
    {
        I_CKRezervace_Data                  RezervaceCK		{ get; }
        I_RezervaceShell_Data               RezervaceShell		{ get; }
        I_CKApartman_Data                   Apartman		{ get; }
        List<I_CKRezervaceCestujiciShell_Data> Cestujici		{ get; }
        List<I_CKRezervaceDokument_Data> Dokumenty              { get; }
        List<I_CKRezervaceOznameni_Data> Oznameni               { get; }
        
        I_CKRezervace_Data Create_CKRezervace();
        I_RezervaceShell_Data Create_RezervaceShell();
        I_CKApartman_Data  Create_CKApartman();
        /// <summary>
        /// Unlike the Create_ methods above, these three return void, so the list has to be read
        /// back through its property. Each Add_ method returns one element of the matching type.
        /// </summary>
        void Create_Cestujici();
        void Create_Dokumenty();
        void Create_Oznameni();
        I_CKRezervaceCestujiciShell_Data Add_Cestujici();
        I_CKRezervaceDokument_Data       Add_Dokument();
        I_CKRezervaceOznameni_Data       Add_Oznameni();

        string NonemptyObject();
    }
}
