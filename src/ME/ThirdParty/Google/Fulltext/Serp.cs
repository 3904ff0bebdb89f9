/*
 * Fetches Google result pages for a query and turns them into ranked SingleResult entries.
 * SearchAndFind builds each page URL with GetSearchingURL, waits on the throttle in
 * WaitForRequestAllowed, downloads the HTML and passes it to ParseSerp. ParseSerp keeps result
 * links and resolves Google redirect links to their targets. The throttle state is static and
 * guarded by a lock on the Serp type, so it is shared by every caller in the process. Some
 * unrecognized link layouts raise an exception instead of being skipped.
 */
using ME.ThirdParty.Google.Fulltext.Data;
using ME.ThirdParty.Google.Fulltext.Typ;
using FentaNex.IO;
using FentaNex.Net;
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ME.ThirdParty.Google.Fulltext
{
    public class Serp
    {
        /// <summary>
        /// Earliest time the next request may go out; it starts at type initialization, so the
        /// first calls never wait.
        /// </summary>
        static DateTime dtNextRequest = DateTime.Now;
        static int nTotalCalls = 0;

        /// <summary>
        /// Polls every 100 ms while holding the lock, so concurrent callers queue on the lock and
        /// pass one at a time. nTotalCalls is checked before it is incremented, so the first 21
        /// calls run unthrottled. From the 22nd call on, each call pushes the next allowed time 80
        /// seconds ahead.
        /// </summary>
        public static void WaitForRequestAllowed()
        {
            lock (typeof(Serp))
            {
                while (DateTime.Now < dtNextRequest)
                    Thread.Sleep(100);

                if (nTotalCalls > 20)
                    dtNextRequest = DateTime.Now.AddSeconds(80);

                nTotalCalls++;
            }
        }

        /// <summary>
        /// Fetches pages of nNum results until the round limit is reached, and returns the
        /// collected results through arrSingleResults. At least one page is always fetched, even
        /// when nMaxSearchCount is 0 or less.
        /// </summary>
        public static int SearchAndFind(string strQuestion, int nMinSearchCount, int nMaxSearchCount,
            Engine typEngine, out SingleResult[] arrSingleResults)
        {
            List<SingleResult> arrRes = new List<SingleResult>();

            int nFrom = 0;
            int nNum = 100;
            // nRounds counts pages already fetched, and nFrom is the start offset of the next
            // page.
            int nRounds = 1;
            // -1 means no total is known. Within this method it is never reassigned inside the
            // loop, so the second break condition does not fire and nMaxSearchCount alone ends the
            // loop. For example, a limit of 3 fetches pages starting at 0, 100 and 200.
            int nTotalCount = -1;
            while (true)
            {
                string strUrl = GetSearchingURL(strQuestion, nFrom, typEngine, nNum);

                WaitForRequestAllowed();
                var doc = HttpClient_HtmlDoc.Download(strUrl);

                // A failed download aborts the whole search, and results from earlier pages are
                // discarded with it.
                if (doc == null)
                    throw new Exception("Nelze načíst URL: " + strUrl);

                var serpContent = ParseSerp(typEngine, nFrom, strUrl, doc);
                arrRes.AddRange(serpContent.FulltextResults);

                if (nRounds >= nMaxSearchCount || (nTotalCount > 0 && nRounds >= nMinSearchCount))
                    break;

                nFrom += nNum;
                nRounds++;
            }
            arrSingleResults = arrRes.ToArray();

            // With no known total, the return value is the negated result count. For example, 250
            // collected results return -250, and no results return 0.
            if (nTotalCount < 0)
                nTotalCount = -arrSingleResults.Length;

            return nTotalCount;
        }

        /// <summary>
        /// Ranks results by their position among kept entries, offset by nFrom, so skipped list
        /// items don't use up rank numbers.
        /// </summary>
        static SerpContent ParseSerp(Engine typEngine, int nFrom, string strURL, ME.Html.Doc doc)
        {
            SerpContent serpContent = new SerpContent();

            string strDomain2 = Path.GetDomain2Rad(strURL);
            // Each result is an li element with class g, and list items without that class are
            // never looked at.
            var divs = doc.GetElements("li", "class", "g");

            foreach (var div in divs)
            {
                // Items that contain a blockquote are skipped as a whole.
                var blockquota = div.GetElementsOfType("blockquote");
                if (blockquota.Length > 0)
                    continue;

                ME.Html.Element[] hrefs = div.GetElementsOfType("a");
                if (hrefs.Length == 0)
                    continue; // je jen obrazek

                // Only the first anchor of an item is examined, and HREF_Absolute turns it into a
                // full URL so the prefix checks below can match.
                string strHref = hrefs[0].HREF_Absolute;

                // Odkazy do map
                if (strHref.StartsWith("http://maps." + strDomain2 + "/maps?"))
                    continue;

                // Odkazy na obrázky
                if (strHref.StartsWith("http://www." + strDomain2 + "/images?"))
                    continue;

                // Odkazy na další hledání
                if (strHref.StartsWith("http://www." + strDomain2 + "/search?"))
                    continue;

                // Kniha na seznamu
                if (strHref.StartsWith("http://books." + strDomain2 + "/books?"))
                    continue;

                // Zkopíruji přesměrovací tam a zpátky
                if (strHref.StartsWith("http://www." + strDomain2 + "/interstitial?"))
                {
                    // The interstitial link carries its target in the url parameter. If that
                    // parameter is empty, the page layout is treated as unknown and the method
                    // throws.
                    strHref = FentaNex.IO.Path.GetURLParam(strHref, "url");
                    if (ME.Ut.Text.IsEmpty(strHref))
                        throw new Exception("Google změnil formát SERP, uvědomte programátora: " + strURL);
                }
                else if (strHref.StartsWith("http://www." + strDomain2 + "/url?q="))
                {
                    // Redirect links carry the target in the q parameter, with the same
                    // empty-value rule as above.
                    strHref = FentaNex.IO.Path.GetURLParam(strHref, "q");
                    if (ME.Ut.Text.IsEmpty(strHref))
                        throw new Exception("Google změnil formát SERP, uvědomte programátora: " + strURL);
                }
                else
                {
                    // A link that is neither kind of redirect is skipped when it is the item's
                    // only anchor. With two or more anchors it throws.
                    if(hrefs.Length ==1)
                        continue;

                    // Na ostatní formáty jsme nepřipraveni.
                    throw new Exception("Google změnil formát SERP, uvědomte programátora: " + strURL);
                }

                // This is a second filter applied after redirect resolution, because a decoded
                // target can itself point to Google images on google.cz.
                if (strHref == null || strHref.StartsWith("http://www.google.cz/images"))
                    continue;

                SingleResult sr = new SingleResult()
                {
                    URL = strHref,
                    Poradi = nFrom + serpContent.FulltextResults.Count + 1,
                    Datum = DateTime.Today,
                    TypEngine = typEngine,
                };

                serpContent.FulltextResults.Add(sr);
            }

            return serpContent;
        }

        /// <summary>
        /// Builds the search URL for one page. The domain and the hl language are chosen by the
        /// engine, and the method throws for any engine not listed in the switch.
        /// </summary>
        private static string GetSearchingURL(string strQuestion, int nFrom, Engine typEngine, int nNum)
        {
            // Only page sizes of 10 or 100 are accepted.
            if (nNum != 10 && nNum != 100)
                throw new ExceptionMessage("GetSearchingURL: Špatný parametr nNum");

            // The offset must be a multiple of 10; SearchAndFind keeps this rule by stepping in
            // nNum.
            if (nFrom % 10 != 0)
                throw new ArgumentException("Špatný \"From\" parametr");

            string strEngine;
            string strLang;

            switch (typEngine)
            {
                case Engine.GoogleCZ:
                    strEngine = "http://www.google.cz/search";
                    strLang = "cs";
                    break;
                case Engine.GoogleCOM:
                    strEngine = "http://www.google.com/search";
                    strLang = "en";
                    break;
                case Engine.GoogleDE:
                    strEngine = "http://www.google.de/search";
                    strLang = "de";
                    break;
                case Engine.GoogleSK:
                    strEngine = "http://www.google.sk/search";
                    strLang = "sk";
                    break;
                case Engine.GoogleHU:
                    strEngine = "http://www.google.hu/search";
                    strLang = "hu";
                    break;
                case Engine.GoogleAT:
                    strEngine = "http://www.google.at/search";
                    strLang = "at";
                    break;
                case Engine.GoogleCO_UK:
                    strEngine = "http://www.google.co.uk/search";
                    strLang = "en";
                    break;
                case Engine.GoogleRU:
                    strEngine = "http://www.google.ru/search";
                    strLang = "ru";
                    break;
                case Engine.GoogleIT:
                    strEngine = "http://www.google.it/search";
                    strLang = "it";
                    break;
                default:
                    throw new Exception("Nezimplementováno: GoogleSearch.GetSearchingURL() - " + typEngine.ToString());
            }

            UrlBuilder ub = new UrlBuilder(strEngine);

            ub.AddParam("q", strQuestion);
            ub.AddParam("hl", strLang);
            // lr is sent empty, and num sets the page size that matches the offset steps.
            ub.AddParam("lr", "");
            ub.AddParam("start", nFrom.ToString());
            ub.AddParam("sa","N");
            ub.AddParam("num", nNum.ToString());
            
            return ub.URL;
        }
    }
}
