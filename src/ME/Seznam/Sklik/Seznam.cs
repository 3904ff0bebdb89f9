/*
 * Collects search statistics for keyword phrases, one entry per phrase, and writes them to text.
 * When a phrase is added again, Add keeps the entry with the higher Hledanost. Dump sorts the
 * entries by Hledanost, highest first, and writes one tab-separated line per entry.
 */
using ME.Html;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ME.Seznam.Sklik
{
    public class KeywordStat
    {
        public String Fraze = null;
        public int Hledanost = 0;
        public decimal PrumCena = 0;
        public int Navstevnost = 0;

        public KeywordStat()
        {
        }

        public void Dump(TextWriter writer)
        {
            // Numbers are turned to text with ToString, so the decimal separator in PrumCena
            // follows the current culture.
            writer.WriteLine(this.Fraze + "\t" + this.Hledanost.ToString() + "\t" + this.PrumCena.ToString() + "\t" + this.Navstevnost.ToString());
        }

    }

    public class KeywordStatistics
    {
        class CompareKS : IComparer<KeywordStat>
        {
            public int Compare(KeywordStat x, KeywordStat y)
            {
                // Puts the larger Hledanost first: with x 50 and y 80 the result is 30, so y sorts
                // before x.
                return y.Hledanost - x.Hledanost;
            }
        }

        Dictionary<String, KeywordStat> ArrStats { get; } = new Dictionary<string, KeywordStat>();

        public KeywordStatistics()
        {
        }

        public KeywordStat FindByKeyword(String strKW)
        {
            if (this.ArrStats.ContainsKey(strKW)) return this.ArrStats[strKW];
            return null;

        }

        /// <summary>
        /// A new entry replaces an existing one when its Hledanost is the same or higher: with 100
        /// stored, a new 100 replaces it and a new 90 is ignored.
        /// </summary>
        public void Add(KeywordStat stat)
        {
            bool bAdd = false;

            if (this.ArrStats.ContainsKey(stat.Fraze))
            {
                KeywordStat curStat = this.ArrStats[stat.Fraze];
                if (curStat.Hledanost <= stat.Hledanost) bAdd = true;
            }
            else
            {
                bAdd = true;
            }

            if (bAdd) this.ArrStats[stat.Fraze] = stat;
        }

        /// <summary>
        /// Sorts a fresh copy by Hledanost, highest first, and leaves the dictionary unchanged.
        /// </summary>
        public List<KeywordStat> GetByNavstevnost()
        {
            List<KeywordStat> arr = this.GetList();
            arr.Sort(new CompareKS());
            return arr;
        }

        public List<KeywordStat> GetList()
        {
            List<KeywordStat> arr = new List<KeywordStat>();
            foreach (KeywordStat ks in ArrStats.Values)    arr.Add(ks);
            return arr;
        }

        public void Dump(string strFilePath)
        {
            // Creates the target folder first; the file is overwritten rather than appended to,
            // and written as UTF-8.
            FentaNex.IO.Directory.CreateDirForFile(strFilePath);

            using (StreamWriter writer = new StreamWriter(strFilePath, false, Encoding.UTF8))
            {
                this.Dump(writer);
            }
        }

        public void Dump(TextWriter writer)
        {
            List<KeywordStat > arr = this.GetByNavstevnost();
            foreach (KeywordStat stat in arr) stat.Dump(writer);
        }
    }
}
