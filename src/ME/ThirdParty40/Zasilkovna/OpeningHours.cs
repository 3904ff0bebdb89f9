/*
 * Reads a branch's openingHours element: three preformatted summary strings, the weekly schedule
 * through Regular, and a list of dated exceptions. Each exception becomes an OpeningException
 * holding a date and an hours text.
 */
using FentaNex.Sys.Globalization;
using System;
using System.Collections.Generic;
using System.Xml;
using FentaNex.FileFormat.Xml;

namespace ME.ThirdParty40.Zasilkovna
{
    public class OpeningException
    {
        public DateTime? Date { get; set; }
        public string Hours { get; set; }

        internal void Load(XmlElement elem)
        {
            // The date must match the exact pattern yyyy-MM-dd, parsed with en-US culture.
            Date = elem["date"].InnerDateExact("yyyy-MM-dd", Culture.enUS);
            Hours = elem["hours"].InnerString();
        }
    }

    public class OpeningHours
    {
        public string CompactShort { get; set; }
        public string CompactLong { get; set; }
        public string TableLong { get; set; }
        public Regular Regular { get; set; } = new Regular();
        public List<OpeningException> Exceptions { get; set; } = new List<OpeningException>();

        internal void Load(XmlElement elem)
        {
            CompactShort = elem["compactShort"].InnerString();
            CompactLong = elem["compactLong"].InnerString();
            TableLong = elem["tableLong"].InnerString();
            var regularElem = elem["regular"];
            // Regular.Load returns early on a null element, so a missing regular child leaves
            // every weekday null.
            Regular.Load(regularElem);
            var exceptionsElem = elem["exceptions"];
            // Exceptions starts empty and each exception child is appended, so a second Load on
            // the same object would add them again.
            foreach( XmlElement exceptionElem in exceptionsElem.Kids("exception") )
            {
                OpeningException e = new OpeningException();
                e.Load(exceptionElem);
                Exceptions.Add(e);
            }
        }
    }
}
