namespace ME.Ut
{
    using System;
    using FentaNex.Sys;

    /// <summary>
    /// Výběr objektů ze seznamu (nabízí jen ty, které ještě vybrané nejsou).
    /// </summary>
    public static class Vyber
    {
        /// <summary>
        /// Offers arrData less the already chosen items (compared by ID) and returns those the user
        /// picked; empty after Storno. strTitle and strAkce name the choice for the caller; the shared
        /// selector (BaseForms.VyberObjektu) has no place to show them.
        /// </summary>
        public static TObject[] RunVyber<TObject>(TObject[] arrData, TObject[] arrVybrane, Func<TObject, int> fceGetID, Func<TObject, string> fceGetName, string strTitle, string strAkce) where TObject : class, IHasID
        {
            return BaseForms.VyberObjektu.RunVyberExceptMany(arrData, arrVybrane, fceGetID, fceGetName);
        }
    }
}
