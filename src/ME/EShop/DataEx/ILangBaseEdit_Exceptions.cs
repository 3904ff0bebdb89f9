/*
 * Adds two helpers to ILangObjectEdit that find a language version and either read its name or
 * delete it.
 */
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    public static class ILangBaseEdit_Exceptions
    {
        /// <summary>
        /// Returns null both when no version exists for the language and when that version has no
        /// Nazev.
        /// </summary>
        public static string GetNazev(this ILangObjectEdit langObject, Language lang) => ((langObject.FindLang(lang) as IHasNazev)?.Nazev);

        public static void RemoveLanguageVersion<TMaster>(this ILangObjectEdit langObject, Language lang)
        {
            var langSpec = langObject.FindLang(lang);
            
            // A combo version is deleted with DeleteSmart, so its nested objects go too. A version
            // that is neither a combo nor IHasDelete, or a missing version, is left alone.
            if (langSpec is ICombo<TMaster> combo) combo.DeleteSmart();
            else if (langSpec is IHasDelete hasDelete) hasDelete.Delete();
        }
    }
}
