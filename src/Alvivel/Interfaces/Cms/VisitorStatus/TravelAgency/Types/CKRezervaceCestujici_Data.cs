/*
 * Holds CKRezervaceID, OsobaID, the PojisteniOd and PojisteniDo dates, PojisteniTyp,
 * TypPojisteniID and ExternalSourceIdent as nullable properties. It has no emptiness check, so its
 * wrapper decides presence by reference alone.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class CKRezervaceCestujici_Data : I_CKRezervaceCestujici_Data
    {
        #region Property

        public int? CKRezervaceID { get; set; }
        public int? OsobaID { get; set; }
        public DateTime? PojisteniOd { get; set; }
        public DateTime? PojisteniDo { get; set; }
        public string PojisteniTyp { get; set; }
        public string ExternalSourceIdent { get; set; }
        public int? TypPojisteniID { get; set; }

        #endregion
    }
}
