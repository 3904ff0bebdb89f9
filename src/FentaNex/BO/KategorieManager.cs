/*
 * Finds and creates product categories in a tree whose root is the category with ParentID 0.
 * GetRoot is the entry point for every path-based operation. It inserts a root when none exists
 * and returns the root when there is exactly one. When there are several roots, it deletes the
 * extras and then throws. Lookups by name and by external source identifier query the data manager
 * directly, while path lookups start from the root.
 */
using System.Linq;
using FentaNex;
using FentaNex.Collections.Generic;
using FentaNex.Net;
using FentaNex.Sys;
using FentaNex.Web;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.EShopCore.DataEx.Modules.EShop.Produkty.BO;

namespace FentaNex.BO
{
    public class KategorieManager
    {
        protected readonly IDataManager _dataSource;

        public KategorieManager(IDataManager dataSource)
        {
            _dataSource = dataSource;
        }

        public Kategorie[] FindByNazev(string strNazev) { return _dataSource.SelectWhereArray<Kategorie, string>("Nazev", strNazev, a => a.Nazev); }

        /// <summary>
        /// Takes the first name match, or null when nothing matches.
        /// </summary>
        public Kategorie FindOneByNazev(string strNazev) { return FindByNazev(strNazev).FirstOrDefault(); }

        public Kategorie GetRoot()
        {
            var arrRoot = _dataSource.SelectAll<Kategorie>().Where(a => a.ParentID == 0).ToArray();
            switch (arrRoot.Length)
            {
                // With an empty table, a root named "\" with Poradi 1 is inserted, so callers
                // always get a root back.
                case 0:
                    {
                        var katRoot = new Kategorie(_dataSource) { ParentID = 0, Nazev = "\\", Poradi = 1 };
                        katRoot.Insert();
                        return katRoot;
                    }
                case 1:
                    return arrRoot[0];
                // Extra roots are deleted first, but the exception is still thrown, so this call
                // fails while a later call can succeed.
                default:
                    RemoveRootDuplicity();
                    throw new ExceptionMessage("Tabulka kategorií je poškozena");
            }
        }

        public Kategorie CreateKategorie(string[] arrPath) { return GetRoot().CreateSubkategorii(arrPath); }


        public void EnsureAllPoradi() { GetRoot().EnsurePoradiOfAllChildren(); }

        public Kategorie FindByPathAnywhere(string strPath)
        {
            var arrCategoryPath = ME.Ut.Text.SplitToSectionsStr(strPath, '/');
            // When splitting yields no sections, null is returned without calling GetRoot.
            // Otherwise the search starts at section index 0.
            return arrCategoryPath.Length > 0 ? GetRoot().FindByPath(arrCategoryPath, 0) : null;
        }

        public Kategorie FindByFullPath(string strPath) { return GetRoot().FindByPathRelativeToMe(strPath); }

        public void RemoveRootDuplicity()
        {
            // Roots are reloaded on every pass because each delete changes the set. On each pass
            // the root with the fewest KidsByPoradiAll is deleted. For example, roots with 0, 3
            // and 5 kids lose the 0 one, then the 3 one, leaving the 5.
            while (true)
            {
                var kats = _dataSource.SelectWhereArray<Kategorie, int>("ParentID", 0, a => a.ParentID);
                if (kats.Length <= 1) break;
                kats = kats.GetSortAsc(a => a.KidsByPoradiAll.Length).ToArray();
                kats[0].Delete();
            }
        }

        /// <summary>
        /// Adds one 380-wide "Název" column that shows each category's FullPath.
        /// </summary>
        public static void SetGridProVyber(Windows.Forms.DataGrid.Bridge<Kategorie> bridge) { bridge.AddStringColumn("Název", a => a.FullPath, null, 380, null); }

        public Kategorie FindOrCreateByExternalSourceIdent(string strNazev, string strExternalSourceIdent, Kategorie katParent)
        {
            // Matching uses the identifier only, so an existing category keeps its own name and
            // parent. The name and parent are used only when a new category is created.
            var kat = FindByExternalSourceIdent_One(strExternalSourceIdent);
            if (kat == null)
            {
                kat = new Kategorie(_dataSource)
                {
                    Nazev = strNazev,
                    ExternalSourceIdent = strExternalSourceIdent,
                    Parent = katParent ?? GetRoot()
                };
                kat.UpdateSmart();
            }
            return kat;
        }

        public Kategorie FindByExternalSourceIdent_One(string strExternalSourceIdent)
        {
            // Takes the first category with that identifier, or null when none has it.
            return FindByExternalSourceIdent(strExternalSourceIdent).FirstOrDefault();
        }

        public Kategorie[] FindByExternalSourceIdent(string strExternalSourceIdent)
        {
            return _dataSource.SelectWhereArray<Kategorie, string>("ExternalSourceIdent", strExternalSourceIdent, a => a.ExternalSourceIdent);
        }
    }
}
