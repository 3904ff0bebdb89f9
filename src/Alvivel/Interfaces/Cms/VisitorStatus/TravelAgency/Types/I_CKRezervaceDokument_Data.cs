/*
 * Ties a TypDokumentuID, VystavilUserID and DatumVystaveni to one CKRezervaceID, each nullable and
 * settable.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_CKRezervaceDokument_Data
    {
        int?        CKRezervaceID           { get; set; }
        int?        TypDokumentuID          { get; set; }
        int?        VystavilUserID          { get; set; }
        DateTime?   DatumVystaveni          { get; set; }
        
        string NonemptyObject();
    }
}
