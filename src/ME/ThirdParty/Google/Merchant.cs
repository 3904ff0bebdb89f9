/*
 * Builds a google.cz shopping-search URL (tbm=shop, safe search off) with the trimmed product name
 * as both q and oq, then hands it to ME.Ut.Misc.ShowInExplorer.
 */
using FentaNex.IO;
using System;

namespace ME.ThirdParty.Google
{
    public class Merchant
    {
        public static void ShowProdukt(string strNazev)
        {
            UrlBuilder ub = new UrlBuilder("https://www.google.cz/search");

            ub.AddParam("safe", "off");
            ub.AddParam("output", "search");
            ub.AddParam("tbm", "shop");
            ub.AddParam("q", strNazev.Trim());
            ub.AddParam("oq", strNazev.Trim());

            ME.Ut.Misc.ShowInExplorer(ub.URL);
        }

        public Merchant()
        {
        }
    }
}
