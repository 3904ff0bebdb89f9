/*
 * Scrapes category listing pages from firmy.cz into items, each with a name, a description, a
 * profile link and an optional website link. Load reads one page and also returns the link to the
 * next page, and LoadMulti follows those links page by page. Any expected element missing from the
 * markup aborts the whole page with a format exception, so none of that page's items are returned.
 */
using ME.Html;
using ME.ThirdParty.Seznam.Firmy.Data;
using FentaNex.Sys;
using System;

namespace ME.ThirdParty.Seznam.Firmy
{
    public class Kategorie
    {
        /// <summary>
        /// Loads at most nCount pages and stops early when a page's next link is empty; an nCount
        /// of 0 makes no request and returns an empty result.
        /// </summary>
        public static KategorieSekvenceResults LoadMulti(string strURL, int nCount)
        {
            KategorieSekvenceResults results = new KategorieSekvenceResults();
            for (int i=0; i < nCount; i++)
            {
                KategorieContent kategories = Kategorie.Load(strURL);
                foreach (KategorieSerpItem item in kategories.Results) results.Results.Add(item);

                strURL = kategories.URLNext;
                if (strURL.IsEmpty()) break;
            }

            return results;
        }

        /// <summary>
        /// Download one page of results and parse it.
        /// </summary>
        /// <param name="strURL">The link to the page to load.</param>
        /// <returns>The parsed items and the link to the next page.</returns>
        public static KategorieContent Load(string strURL)
        {
            KategorieContent results = new KategorieContent();

            // The domain is checked before any download, so links to other sites are rejected
            // without a request.
            Kategorie.CheckURL(strURL);
            Doc doc = FentaNex.Net.HttpClient_HtmlDoc.Download(strURL);
            if (doc == null) throw ExceptionFormat(strURL);

            Element ulResults = doc.GetFirstElement("ul", "data-dot", "results") ;
            if (ulResults == null) throw ExceptionFormat(strURL);

            Element[] arrRozcestniky = ulResults.GetElements("li", "class", "result");
            // A page with a result list but no result items is treated as a format change, not as
            // an empty result.
            if (arrRozcestniky.Length == 0) throw ExceptionFormat(strURL);

            foreach (Element divRozcestnik in arrRozcestniky)
            {
                KategorieSerpItem item = new KategorieSerpItem();

                Element divText = divRozcestnik.GetFirstElement("div", "class", "text");
                if (divText == null) throw ExceptionFormat(strURL);

                Element h3 = divText.GetFirstElementOfType("h3");                
                Element pDesc = divText.GetFirstElement("p", "class", "desc");
                Element pContact = divText.GetFirstElement("p", "class", "info");
                // Name, description and contact block are all required for every item; the website
                // link inside the contact block is optional.
                if ((h3 == null) || (pDesc == null) || (pContact == null)) throw ExceptionFormat(strURL);

                Element a = h3.GetFirstElementOfType("a");
                if (a == null) throw ExceptionFormat(strURL);
                item.VizitkaURL = a.HREF_Absolute;

                item.Nazev = h3.InnerTextTrim;
                item.Popis = pDesc.InnerTextTrim;

                Element aWebsite = pContact.GetFirstElement("a", "class", "url");
                if (aWebsite != null) item.WebURL = aWebsite.HREF_Absolute;

                results.Results.Add(item);
            }

            Element spanNextUrl = doc.GetFirstElement("span", "class", "next");
            // Without a next span, URLNext is left unset; a next span that holds no link is
            // treated as a format change.
            if (spanNextUrl != null)
            {
                Element a = spanNextUrl.GetFirstElementOfType("a");
                if (a == null) throw ExceptionFormat(strURL);
                results.URLNext = a.HREF_Absolute;
            }

            return results;
        }

        static Exception ExceptionFormat(string strURL)
        {
            return new FentaNex.Sys.ExceptionMessage("Firmy.cz změnily formát, nelze načíst: " + strURL);
        }

        static void CheckURL(string strURL)
        {
            // The second-level domain is compared with firmy.cz, so any other host is refused.
            string strDomain2d= FentaNex.IO.Path.GetDomain2Rad(strURL);
            if (strDomain2d != "firmy.cz") throw new Exception("Toto není stránka z www.firmy.cz");
        }

    }
}
