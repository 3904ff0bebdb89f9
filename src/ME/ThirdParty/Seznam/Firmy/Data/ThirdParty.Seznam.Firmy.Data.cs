using System.Collections.Generic;

namespace ME.ThirdParty.Seznam.Firmy.Data
{
    /// <summary>
    /// Items of several result pages of one firmy.cz category, in page order.
    /// </summary>
    public class KategorieSekvenceResults
    {
        public List<KategorieSerpItem> Results { get; } = new List<KategorieSerpItem>();
    }

    /// <summary>
    /// Items of one result page and the link to the next page (unset on the last page).
    /// </summary>
    public class KategorieContent
    {
        public List<KategorieSerpItem> Results { get; } = new List<KategorieSerpItem>();
        public string URLNext { get; set; }
    }

    /// <summary>
    /// One company of a category page: its card link, name, description and optional web site.
    /// </summary>
    public class KategorieSerpItem
    {
        public string VizitkaURL { get; set; }
        public string Nazev { get; set; }
        public string Popis { get; set; }
        public string WebURL { get; set; }
    }
}
