/*
 * Maps strings to integer IDs stored as TextToInt rows. All rows are cached in memory on first
 * use, and a new row is inserted when a text is unknown.
 */
using System.Collections.Generic;
using System.Linq;
using ME.EShop.DataEx;
using ME.EShop.Common;

namespace ME.EShopCore
{
    public class ManagerTextToInt
    {

        private List<TextToInt> X_ListAll { get; set; }

        private IDataManager DataSource { get; }

        /// <summary>
        /// Loaded once per instance, so rows inserted elsewhere afterwards are not seen.
        /// </summary>
        private List<TextToInt> ListAll
        {
            get
            {
                if (X_ListAll == null)
                    X_ListAll = DataSource.SelectAll<TextToInt>().ToList();

                return X_ListAll;
            }
        }

        public ManagerTextToInt(IDataManager dataSource)
        {
            DataSource = dataSource;
        }

        /// <summary>
        /// Matches with ordinal ==. An unknown text is inserted, added to the cache, and the ID
        /// read after Insert is returned.
        /// </summary>
        public int GetTextID(string strText)
        {
            TextToInt ti = ListAll.FirstOrDefault(a => (a.Text == strText));

            if (ti != null)
                return ti.ID;

            ti = new TextToInt(DataSource) { Text = strText };

            ti.Insert();

            ListAll.Add(ti);

            return ti.ID;
        }

        /// <summary>
        /// Returns null when no cached row has this ID.
        /// </summary>
        public string GetTextFromID(int nID)
        {
            TextToInt ti = ListAll.FirstOrDefault(a => (a.ID == nID));

            return ti?.Text;
        }
    }
}
