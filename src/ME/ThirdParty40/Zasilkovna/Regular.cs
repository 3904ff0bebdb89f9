/*
 * Holds a branch's weekly opening hours as one text per weekday, which Load reads from the
 * lowercase day-named children of the regular element.
 */
using System.Xml;
using FentaNex.FileFormat.Xml;

namespace ME.ThirdParty40.Zasilkovna
{
    public class Regular
    {

        public string Monday { get; set; }
        public string Tuesday { get; set; }
        public string Wednesday { get; set; }
        public string Thursday { get; set; }
        public string Friday { get; set; }
        public string Saturday { get; set; }
        public string Sunday { get; set; }

        internal void Load(XmlElement elem)
        {
            // A null element is accepted: Load returns without assigning anything, so on a new
            // instance every day stays null. OpeningHours.Load relies on this when the regular
            // element is missing.
            if (elem == null)
                return;

            Monday = elem["monday"].InnerString();
            Tuesday = elem["tuesday"].InnerString();
            Wednesday = elem["wednesday"].InnerString();
            Thursday = elem["thursday"].InnerString();
            Friday = elem["friday"].InnerString();
            Saturday = elem["saturday"].InnerString();
            Sunday = elem["sunday"].InnerString();
        }
    }
}
