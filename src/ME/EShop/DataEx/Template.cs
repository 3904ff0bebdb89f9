/*
 * Builds an in-memory Template from a stored Sablona record by copying its ID, Nazev and Data into
 * ID, Name and Content and keeping the record itself. When no record is available, only Name is
 * set, to the requested or default name, leaving ID at 0 and Content null. Lookups by exact name
 * go through the data source passed in.
 */
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    public class Template
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
        public ME.EShop.DataEx.Sablona Sablona { get; set; }

        /// <summary>
        /// The result is never null: if the exact-name lookup finds nothing, the Template still
        /// carries strNazev as its Name.
        /// </summary>
        public static ME.EShop.DataEx.Template CreateTemplateByNazevExact(IDataManager dataSource, string strNazev)
        {
            ME.EShop.DataEx.Template item;
            ME.EShop.DataEx.Sablona html = ME.EShop.DataEx.Sablona.FindByNazevExact(strNazev, dataSource);
            if (html == null) { item = new ME.EShop.DataEx.Template(); item.Name = strNazev;  }
            else item = new ME.EShop.DataEx.Template(html);
            return item;
        }

        public Template()
        {
        }
        public Template(string strName)
        {
            this.Name = strName;
        }

        public Template(ME.EShop.DataEx.Sablona sablona)
        {
            ID = sablona.ID;
            Name = sablona.Nazev;
            Content = sablona.Data;
            Sablona = sablona;
        }
        public Template(ME.EShop.DataEx.Sablona sablona, string strDefault)
        {
            if (sablona != null)
            {
                ID = sablona.ID;
                Name = sablona.Nazev;
                Content = sablona.Data;
                Sablona = sablona;
            }
            else
            {
                Name = strDefault;
            }
        }
        /// <summary>
        /// Records are tried in order: sablona1, then sablona2, then a lookup of strDefault, and
        /// finally strDefault as a bare Name.
        /// </summary>
        public Template(ME.EShop.DataEx.Sablona sablona1, ME.EShop.DataEx.Sablona sablona2, string strDefault, IDataManager dataSource)
        {
            if (sablona1 != null)
            {
                ID = sablona1.ID;
                Name = sablona1.Nazev;
                Content = sablona1.Data;
                Sablona = sablona1;
            }
            else
            {
                // The lookup runs only when no second record was supplied and strDefault is not
                // empty.
                if ((sablona2 == null) && (strDefault.IsNotEmpty())) sablona2 = ME.EShop.DataEx.Sablona.FindByNazevExact(strDefault, dataSource);
                if (sablona2 != null)
                {
                    ID = sablona2.ID;
                    Name = sablona2.Nazev;
                    Content = sablona2.Data;
                    Sablona = sablona2;
                }
                else Name = strDefault;
            }
        }
    }
}
