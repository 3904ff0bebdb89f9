/*
 * Imports categories from an external source into the local tree and maps products onto them.
 * ImportIKategorie walks a source tree depth first. For each node it reuses a local category with
 * the same name or creates one under the given parent, and it records the node's source ID in two
 * dictionaries. The source-ID lookups and ImportKategorieFromProduktImportToProduktCombo depend on
 * that import having run earlier on the same instance. GetKategorie instead builds categories from
 * delimited text. AktivujKategoriePodleProduktu walks the whole tree from the root: it shows
 * categories that have a displayable active product and hides or deletes the others.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using FentaNex;
using FentaNex.Collections.Generic;
using FentaNex.Net;
using FentaNex.Sys;
using FentaNex.Web;
using ME.EShop.Common;
using ME.EShop.DataEx;
using FentaNex.IO;

namespace FentaNex.BO
{
    public class KategorieManager_Import : KategorieManager
    {
        /// <summary>
        /// This is the internal path separator. GetKategorie rewrites any other separator to it
        /// before caching and splitting.
        /// </summary>
        public const char KategorieDelimiter = '»';

        /// <summary>
        /// Cache from normalised category text to category. Only GetKategorie fills it, and it
        /// lives as long as this instance.
        /// </summary>
        readonly SafeDictionary<string, Kategorie> _dictKategorieByCategoryText = new SafeDictionary<string, Kategorie>();
        /// <summary>
        /// Both maps are keyed by the source category ID and are filled by ImportIKategorie.
        /// </summary>
        readonly SafeDictionary<int, Kategorie> _dictKategorieByIKategorieID = new SafeDictionary<int, Kategorie>();
        readonly SafeDictionary<int, IKategorie> _dictIKategorieByIKategorieID = new SafeDictionary<int, IKategorie>();

        public KategorieManager_Import(IDataManager dataSource) : base(dataSource) { }

        public Kategorie GetKategorieFromSourceID(int srcCategoryID)
        {
            return _dictKategorieByIKategorieID[srcCategoryID];
        }

        public IKategorie GetIKategorieFromSourceID(int srcCategoryID)
        {
            return _dictIKategorieByIKategorieID[srcCategoryID];
        }

        public string GetFullPathFromSourceID(int srcCategoryID) 
        {
            // A missing ID gives a null category here, because the callers below test the lookup
            // for null, and ?. then turns that into a null path.
            var kategorie = GetKategorieFromSourceID(srcCategoryID); return kategorie?.FullPath;
        }

        public void ImportIKategorieAll(IEnumerable<IKategorie> arrKategorieSourceKids, Kategorie target, ExternalSource externalSource, ImageManager imageManager)
        { foreach (var childSource in arrKategorieSourceKids) ImportIKategorie(childSource, target, externalSource, imageManager); }

        public void ImportIKategorie(IKategorie source, Kategorie target, ExternalSource externalSource, ImageManager imageManager)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if (target == null) throw new ArgumentNullException(nameof(target));
            if (externalSource == null) throw new ArgumentNullException(nameof(externalSource));
            Kategorie kategorie;
            {
                // Matching is by name across the whole table, not under target. A name that
                // already exists anywhere reuses that category, even under another parent, and its
                // fields are left unchanged.
                kategorie = FindOneByNazev(source.Nazev);
                if (kategorie == null)
                {
                    ImageOriginal masterImage = null;
                    // An image is registered only for a non-blank ImageSrc. imageManager is used
                    // only here, so it is read only when a source has an image.
                    if (source.ImageSrc.IsNotEmptyTrim()) { masterImage = imageManager.RegisterImageBySourceUri(source.ImageSrc); }
                    kategorie = new Kategorie(_dataSource)
                    {
                        ExternalSourceID = externalSource.ID,
                        ExternalSourceIdent = $"{externalSource.Nazev}-{source.ID}",
                        Nazev = source.Nazev,
                        Popis = source.Popis,
                        Poradi = source.Poradi,
                        Nezobrazovana = !source.Zobrazovat,
                        MasterImage = masterImage,
                        Parent = target
                    };
                    kategorie.UpdateSmart();
                }
                // Both maps are set for reused categories as well as new ones. A repeated source
                // ID overwrites its earlier entries.
                _dictIKategorieByIKategorieID[source.ID] = source;
                _dictKategorieByIKategorieID[source.ID] = kategorie;
                // Kids are imported under the category resolved above, whether it was found or
                // just created.
                if ((source.Kids != null) && (source.Kids.Count > 0)) { ImportIKategorieAll(source.Kids, kategorie, externalSource, imageManager); }
            }
        }


        public Kategorie GetKategorie(string categoryText, char cSeparator)
        {
            // The root is fetched before the empty check, so even empty text can insert a missing
            // root.
            var katRoot = GetRoot();
            categoryText = categoryText.TrimSafe();
            if (categoryText.IsEmpty()) return null;
            // For example, " A/B " with '/' is trimmed and becomes "A»B", which is split into "A"
            // and "B" under the root and cached under "A»B".
            if (cSeparator != KategorieDelimiter) categoryText = categoryText.Replace(cSeparator, KategorieDelimiter);
            var kat = _dictKategorieByCategoryText[categoryText];
            if (kat == null)
            {
                var arrKategorieText = categoryText.Split(KategorieDelimiter);
                kat = katRoot.CreateSubkategorii(arrKategorieText);
                _dictKategorieByCategoryText[categoryText] = kat;
            }
            return kat;
        }

        public void ImportKategorieFromProduktImportToProduktCombo(IProduktImport produktImport, ProduktCombo produktCombo)
        {
            var list = new List<Kategorie>();
            foreach (var int_refCategory in produktImport.KategorieIDs)
            {
                // Source IDs that were never imported give null and are skipped, so only mapped
                // categories are passed on.
                var kategorie = _dictKategorieByIKategorieID[int_refCategory];
                if (kategorie == null)
                {
                    continue;
                }
                list.Add(kategorie);
            }
            produktCombo.ImportKategorie(list.ToArray(), true);
        }

        public void AktivujKategoriePodleProduktu(ExternalSource externalSourceToBeDeleted, bool hideEmptyCategories)
        {
            var katRoot = GetRoot();
            AktivujKategoriePodleProduktu(katRoot, externalSourceToBeDeleted, hideEmptyCategories);
        }

        public void AktivujKategoriePodleProduktu(Kategorie kategorie, ExternalSource externalSourceToBeDeleted, bool bHideEmptyCategories)
        {
            // Traces the visited path. Debug.WriteLine calls are left out of release builds.
            Debug.WriteLine($"KAT: {kategorie.FullPath}");
            ZobrazNeboZhasni(kategorie, externalSourceToBeDeleted, bHideEmptyCategories);
            // Kids is copied to an array before recursing, because a child may be deleted during
            // the loop. Each parent is handled before its children.
            foreach (var child in kategorie.Kids.ToArray()) AktivujKategoriePodleProduktu(child, externalSourceToBeDeleted, bHideEmptyCategories);
        }

        private void ZobrazNeboZhasni(Kategorie kategorie, ExternalSource externalSourceToBeDeleted, bool bHideEmptyCategories)
        {
            // A category with a displayable active product is always shown. Otherwise it is hidden
            // only when the flag is set, and deleted only when it came from the given source.
            if (kategorie.MaAsponJedenAktivniProduktKZobrazeni())
            {
                Zobrazuj(kategorie);
            }
            else
            {
                if (bHideEmptyCategories) Nezobrazuj(kategorie);
                // Passing a null source turns off deletion altogether.
                if (externalSourceToBeDeleted != null) DeleteIfFromExternalSource(kategorie, externalSourceToBeDeleted);
            }
        }

        private static void Zobrazuj(Kategorie kategorie)
        {
            kategorie.Nezobrazovana = false;
            kategorie.UpdateSmart();
        }

        private static void Nezobrazuj(Kategorie kategorie)
        {
            kategorie.Nezobrazovana = true;
            kategorie.UpdateSmart();
        }

        private static void DeleteIfFromExternalSource(Kategorie kategorie, ExternalSource externalSourceToBeDeleted)
        {
            // Deletes only when the category's ExternalSourceID equals the given source's ID.
            if (externalSourceToBeDeleted != null)
                if (externalSourceToBeDeleted.ID == kategorie.ExternalSourceID)
                    kategorie.Delete();
        }
    }
}
