/*
 * Has the same shape as I_CKRezervaceDokument_Data, with TypOznameniID in place of TypDokumentuID
 * and one extra Email string per entry.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_CKRezervaceOznameni_Data
    {
        int?        CKRezervaceID           { get; set; }
        int?        TypOznameniID           { get; set; }
        int?        VystavilUserID          { get; set; }
        string      Email                   { get; set; }
        DateTime?   DatumVystaveni          { get; set; }

        string NonemptyObject();
    }
}
