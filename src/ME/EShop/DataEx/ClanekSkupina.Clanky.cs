/*
 * Extends the article group with a query that returns its active articles in the current language.
 * The query can keep only those marked Tip, re-sort them by one of three date fields and cut the
 * list to a limit. The starting list comes from ClankyPodleDataZverejneni in the other part of the
 * class, so it is already newest-published-first before any re-sort. The OrderBy text is checked
 * strictly, and bad input raises ExceptionMessage instead of falling back to a default.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ME.EShop.Common;
using FentaNex.Sys;
using FentaNex.Collections.Generic;

namespace ME.EShop.DataEx
{
    public partial class ClanekSkupina
    {
        #region Constructors
        public ClanekSkupina(IDataManager dataSource) : base(dataSource)
        {
        }
        #endregion // Constructors



        #region Public methods
        #region NazevDoComba
        /// <summary>
        /// Text shown for the group in combo boxes is its name.
        /// </summary>
        public override string NazevDoComba => Nazev;
        #endregion // NazevDoComba
        #region GetOrderedLimitedClanky
        /// <summary>
        /// Steps run as filter, then sort, then limit, so the limit takes the first items of the
        /// final order. For example, strOrderBy "DatumClanku DESC" and limit 3 give the three Tip
        /// or non-Tip articles with the latest DatumClanku. A null limit returns all, and an empty
        /// or blank OrderBy keeps the publication-date-descending order.
        /// </summary>
        public List<Clanek> GetOrderedLimitedClanky(string strOrderBy, int? nxLimit, bool bJenTip)
        {
            var arrClanky = ClankyPodleDataZverejneni.ToList();

            // Filtering before Take means the limit counts only Tip articles, not the whole group.
            if(bJenTip)
                arrClanky = arrClanky.Where(a => a.Tip).ToList();

            if(strOrderBy.IsNotEmptyTrim())
                arrClanky = OrderClanky(arrClanky, strOrderBy);

            // Take on a limit of zero or less yields an empty list.
            if(nxLimit != null)
                arrClanky = arrClanky.Take(nxLimit.Value).ToList();

            return arrClanky;
        }
        #endregion // GetOrderedLimitedClanky
        #region OrderClanky
        /// <summary>
        /// Parses OrderBy as a field name with an optional direction. "DatumVytvoreni" sorts
        /// ascending, and "DatumVytvoreni desc" sorts descending because the direction is
        /// upper-cased before matching. The field name is matched case-sensitively against the
        /// three constants below. Any word count other than one or two throws.
        /// </summary>
        private List<Clanek> OrderClanky(List<Clanek> arrClanky, string strOrderBy)
        {
            var arrWords = strOrderBy.SplitByWhiteSpaces();
            string poleRazeni;
            string poleSmery = null;
            switch(arrWords.Length)
            {
                case 1:
                    poleRazeni = arrWords[0].Trim();
                    break;
                case 2:
                    poleRazeni = arrWords[0].Trim();
                    poleSmery = arrWords[1];
                    break;
                default: throw new ExceptionMessage("Syntaktická chyba v parametru 'OrderBy'");
            }

            var emodeSmer = ESortMode.ASC;
            // A missing direction word gives null and falls into the ASC case, as does an empty
            // word.
            switch(poleSmery?.ToUpper())
            {
                case null:
                case "":
                case "ASC":
                    break;
                case "DESC":
                    emodeSmer = ESortMode.DESC;
                    break;
                default: throw new ExceptionMessage("Syntaktická chyba v parametru 'OrderBy': " + poleSmery);
            }


            switch(poleRazeni)
            {
                case DATUM_CLANKU: return arrClanky.GetSort(a => a.DatumClanku, emodeSmer);
                case DATUM_VYTVORENI: return arrClanky.GetSort(a => a.DatumVytvoreni, emodeSmer);
                case DATUM_ZVEREJNENI: return arrClanky.GetSort(a => a.DatumZverejneni, emodeSmer);
                default: throw new ExceptionMessage("Syntaktická chyba v parametru 'OrderBy': " + poleRazeni + ".\nPovolené hodnoty: " + DATUM_CLANKU + ", " + DATUM_VYTVORENI + ", " + DATUM_ZVEREJNENI);
            }
        }

        /// <summary>
        /// These three names are the only field values OrderClanky accepts, and its error message
        /// lists them for the caller.
        /// </summary>
        public const string DATUM_CLANKU = "DatumClanku";
        public const string DATUM_VYTVORENI = "DatumVytvoreni";
        public const string DATUM_ZVEREJNENI = "DatumZverejneni";
        #endregion // OrderClanky
        #endregion // Public methods
    }
}
