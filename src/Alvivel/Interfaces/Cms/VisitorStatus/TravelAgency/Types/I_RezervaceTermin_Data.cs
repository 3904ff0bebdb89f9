/*
 * Holds the date range of one RezervacniJednotkaID as TerminOd to TerminDo, with a second,
 * independent TerminOdSpecial to TerminDoSpecial pair. The reservation link is spelled RezevaceID.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_RezervaceTermin_Data
    {
        int?        RezevaceID              { get; set; }
        int?        RezervacniJednotkaID    { get; set; }
        DateTime?   TerminOd                { get; set; }
        DateTime?   TerminDo                { get; set; }
        DateTime?   TerminOdSpecial         { get; set; }
        DateTime?   TerminDoSpecial         { get; set; }
        
        string NonemptyObject();
    }
}
