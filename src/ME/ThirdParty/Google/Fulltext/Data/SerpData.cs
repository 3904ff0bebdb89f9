/*
 * Holds parsed search-result data: SerpContent collects the SingleResult entries taken from one
 * results page, and each entry carries a URL, a rank, an engine and a date.
 */
using ME.ThirdParty.Google.Fulltext.Typ;
using System;
using System.Collections.Generic;
using FentaNex.IO;
using FentaNex.Net;
using FentaNex.Sys;

namespace ME.ThirdParty.Google.Fulltext.Data
{
    public class SerpContent
    {
        public List<SingleResult> FulltextResults = new List<SingleResult>();
    }

    public class SingleResult
    {
        public string URL { get; set; }
        public int Poradi { get; set; }
        public Engine TypEngine { get; set; }
        public DateTime Datum { get; set; }
        /// <summary>
        /// Defaults mark an unfilled result: rank 0, the GoogleCZ engine and DateTime.MinValue as
        /// the date.
        /// </summary>
        public SingleResult()
        {
            Poradi = 0;
            TypEngine = Engine.GoogleCZ;
            Datum = DateTime.MinValue;
        }
    }
}
