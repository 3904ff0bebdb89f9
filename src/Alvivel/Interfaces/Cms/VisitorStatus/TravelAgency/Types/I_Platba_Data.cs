/*
 * Holds one Platba: a Datum, a Castka in the currency given by CurrencyID, the strings VS, SS and
 * KS, and nullable links to SubjektID, FakturaID, ObjednavkaID and TypPlatbyID. Castka is a
 * decimal?, so it stays exact in base ten, and each link can be null on its own.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_Platba_Data
    {
        DateTime?           Datum               { get; set; }
        int?                CurrencyID          { get; set; }
        decimal?            Castka              { get; set; }
        string              VS                  { get; set; }
        string              SS                  { get; set; }
        string              KS                  { get; set; }
        int?                SubjektID           { get; set; }
        int?                FakturaID           { get; set; }
        int?                ObjednavkaID        { get; set; }
        int?                TypPlatbyID         { get; set; }
        
        string NonemptyObject();
    }
}
