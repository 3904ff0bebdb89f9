/*
 * Holds Jmeno, DruheJmeno, Prijmeni, TitulPred, TitulZa, Osloveni, DatumNarozeni and
 * CisloCestovnihoDokladu as separate settable fields, with SubjektID as the only link to another
 * record. The type declares no combined display form, so callers that build one must handle null
 * parts themselves.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_Osoba_Data
    {
        int?            SubjektID                 { get; set; }
        string          Jmeno                     { get; set; }
        string          Prijmeni                  { get; set; }
        string          DruheJmeno                { get; set; }
        DateTime?       DatumNarozeni             { get; set; }
        string          CisloCestovnihoDokladu    { get; set; }
        string          TitulPred                 { get; set; }
        string          TitulZa                   { get; set; }
        string          Osloveni                  { get; set; }

        string NonemptyObject();
    }
}
