/*
 * Reads a semicolon-separated CSV of post offices into a dictionary keyed by postal code. Each
 * entry holds the code, the municipality and the district, taken from the PSC, OBEC and OKRES
 * columns.
 */
using ME.Csv;
using FentaNex.Sys;
using FentaNex.Collections.Generic;

namespace ME.ThirdParty40.CeskaPosta
{
    public class Posta
    {
        public int PSC { get; set; }
        public string Obec { get; set; }
        public string Okres { get; set; }

        public static FentaNex.Collections.Generic.SafeDictionary<int, Posta> LoadPosty(string strDataPath)
        {
            var arrPosty = new FentaNex.Collections.Generic.SafeDictionary<int, Posta>();

            foreach (var line in CsvReader.ReadFromFile(strDataPath, ';'))
            {
                var posta = new Posta()
                {
                    PSC = line["PSC"].ToInt(),
                    Obec = line["OBEC"],
                    Okres = line["OKRES"],
                };
                // Indexer assignment keeps the last row for a repeated PSC; for example, two rows
                // with 53002 leave only the later one.
                arrPosty[posta.PSC] = posta;
            }
            return arrPosty;
        }
    }
}
