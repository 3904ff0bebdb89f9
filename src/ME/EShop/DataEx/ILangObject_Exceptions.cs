/*
 * Adds language-lookup helpers to ILangObject. GetAllVersions lists the master version followed by
 * the language-specific ones. FindLang picks the version for a Language by ID. Every other helper
 * here builds on FindLang.
 */
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ME.EShop.DataEx
{
    public static class ILangObject_Exceptions
    {
        public static IEnumerable<ILangObject> GetAllVersions(this ILangObject langObject)
        {
            // The master version always comes first, so it wins when it and a language-specific
            // object share a language.
            yield return langObject.MasterLangVersion;
            // SlaveLangSpec may be null, and then only the master version is returned.
            if (langObject.SlaveLangSpec != null)
            {
                foreach (var kid in langObject.SlaveLangSpec)
                    yield return kid;
            }
        }


        public static ILangObject FindLang(this ILangObject langObject, Language lang)
        {
            // Versions are matched by Language.ID, not by object identity, so a different Language
            // instance with the same ID still matches.
            var arrLangVersions = GetAllVersions(langObject).ToArray();

            var iObjectVersion = arrLangVersions.FirstOrDefault(a => a.Language.ID == lang.ID);
            var iObjectLang = iObjectVersion?.Language;

            return iObjectVersion;
        }

        /// <summary> Najde TCommon uvnitř jazykových verzí daného objektu </summary>
        public static TCommon FindLangCommonData<TMain, TCommon>(this TMain mainObj, Language lang)
            where TMain : ILangObject, TCommon
            where TCommon : class, ILangCommonData
        {
            var iObjectVersion = mainObj.FindLang(lang);
            // A missing version gives null; a version of the wrong type throws instead.
            if (iObjectVersion == null) return default(TCommon);

            var iObjectCastedToCommon = iObjectVersion as TCommon;
            if (iObjectCastedToCommon == null) throw new Exception("TCommon má nekompatibilní typ");

            return iObjectCastedToCommon;
        }

        public static bool HasLanguageVersion(this ILangObject langObject, Language lang) => (langObject.FindLang(lang) != null);

        /// <summary>
        /// A version can be created only when none exists for that language.
        /// </summary>
        public static bool CanCreateLanguageVersion(this ILangObject langObject, Language lang) => !HasLanguageVersion(langObject, lang);


        /// <summary> Pokud pro daný jazyk neexistuje jazyková verze objektu, tak se vytvoří a vloží do DB </summary>
        public static ILangObject FindOrCreateLanguageVersion(this ILangObject langObjectSrc, Language lang, bool bNastavHodnoty)
        {
            // An existing version is returned without changes, so bNastavHodnoty applies only when
            // a new version is created.
            var langObject = langObjectSrc.FindLang(lang);
            if (langObject != null) return langObject;

            return langObjectSrc.CreateLanguageVersionAndInsert(lang, bNastavHodnoty);
        }
    }
}
