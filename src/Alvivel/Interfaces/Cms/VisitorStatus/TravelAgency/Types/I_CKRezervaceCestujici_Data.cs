/*
 * Links one Osoba to one CKRezervace through nullable IDs and holds an optional PojisteniOd to
 * PojisteniDo range. The type declares no methods, so nothing here checks the order of that range.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_CKRezervaceCestujici_Data
    {
        int?        CKRezervaceID       { get; set; }
        int?        OsobaID             { get; set; }
        DateTime?   PojisteniOd         { get; set; }
        DateTime?   PojisteniDo         { get; set; }
        string      PojisteniTyp        { get; set; }
        string      ExternalSourceIdent { get; set; }
        int?        TypPojisteniID      { get; set; }
    }
}
