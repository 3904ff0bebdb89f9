/*
 * Adds typed versions of the language lookup for objects that have a Url, returning ILangObjectUrl
 * or the version's Url.
 */
using System;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    public static class ILangObjectUrl_Exceptions
    {
        public static ILangObjectUrl FindLang(this ILangObjectUrl langObjectUrl, Language lang)
        {
            // The general FindLang is called by its class name, because langObjectUrl.FindLang
            // would bind to this more specific method and call itself forever.
            var iObject = ILangObject_Exceptions.FindLang(langObjectUrl, lang);
            if (iObject == null) return null;

            var objUrl = iObject as ILangObjectUrl;
            // A version that exists but lacks ILangObjectUrl counts as an error, not as a missing
            // version.
            if (objUrl == null) throw new Exception($"{langObjectUrl?.GetType()?.FullName} nemá rozhraní ILangObjectUrl");

            return objUrl;
        }

        public static Url GetUrlLang(this ILangObjectUrl langBase, Language lang)
        {
            var iObjectLang = langBase.FindLang(lang);
            // Returns null when the language has no version.
            return iObjectLang?.Url;
        }
    }
}
