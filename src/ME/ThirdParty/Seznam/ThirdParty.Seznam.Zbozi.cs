/*
 * Opens a zbozi.cz search for the trimmed product name, passed as the q URL parameter.
 */
using System;

namespace ME.ThirdParty.Seznam
{
    public class Zbozi
    {
        public static void ShowProdukt(string strNazev)
        {
            FentaNex.IO.UrlBuilder builder = new FentaNex.IO.UrlBuilder("http://www.zbozi.cz/");
            builder.AddParam("q", strNazev.Trim());
            Ut.Misc.ShowInExplorer(builder.URL);
        }
    }
}
