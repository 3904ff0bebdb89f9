/*
 * Brings a product's versions into line with the imported ones, matched by ExternalSourceIdent.
 * Each imported version updates or creates a local version and sets its values, marked-up price,
 * stock count, EAN and, when allowed, image. Local versions that do not appear in the import are
 * removed afterwards. Images are cached by source URL on this instance, so a URL shared by several
 * versions is registered once.
 */
using System;
using System.Linq;
using System.Web;
using FentaNex;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace FentaNex.BO
{
    public class VerzeProduktuManager_Import : VerzeProduktuManager
    {
        public bool UpdateAllImages;
        /// <summary>
        /// Multiplier applied to the imported gross price. With 1.2, a price of 100 becomes 120.
        /// Any value below 1 makes every price import throw.
        /// </summary>
        public decimal CenovyKoeficient = decimal.One;
        private readonly SafeDictionary<string, ImageOriginal> _dictImagesBySourcePath = new SafeDictionary<string, ImageOriginal>();

        public VerzeProduktuManager_Import(IDataManager dataSource) : base(dataSource) { }

        public void ImportVerze(IProduktImport produktImport, ProduktCombo produktCombo)
        {
            // Products that do not use versions return before anything changes, so their existing
            // versions stay.
            if (!produktImport.UseVerze) return;
            var dictVerzeByIdent = produktCombo.VerzeCombo.ToSafeDictionary(a => a.ExternalSourceIdent);
            var setUsed = new Mnozina<string>();
            foreach (var iImportedVerze in produktImport.VerzeArray)
            {
                var verze = dictVerzeByIdent[iImportedVerze.UniqueIdent];
                if (verze == null)
                {
                    verze = produktCombo.CreateVerze();
                    verze.ExternalSourceIdent = iImportedVerze.UniqueIdent;
                }
                foreach (var keyvalue in iImportedVerze.HodnotyVerze) verze.SetHodnotaVlastnostiVerze_IfExists(keyvalue.Key, keyvalue.Value);
                {
                    var decCenaFull = PripocitejMarzi(iImportedVerze.CenaSDPH);
                    verze.SetCenaSDPH(decCenaFull, produktImport.Dph);
                }
                verze.PocetKusuSkladem = iImportedVerze.KusuSkladem;
                verze.EAN = iImportedVerze.EAN;
                // The image is set when UpdateAllImages is on, or when the version has no image
                // and a URL is given.
                if (UpdateAllImages || ((verze.Image == null) && iImportedVerze.MasterImageSourceURL.IsNotEmptyTrim()))
                {
                    try
                    {
                        var image = _dictImagesBySourcePath[iImportedVerze.MasterImageSourceURL];
                        if (image == null)
                        {
                            var uriImage = new Uri(iImportedVerze.MasterImageSourceURL);
                            image = ImageOriginal.RegisterImageByUri(uriImage, _dataSource);
                            _dictImagesBySourcePath[iImportedVerze.MasterImageSourceURL] = image;
                        }

                        verze.Image = image;
                    }
                    catch (Exception) { }
                }
                setUsed.Add(verze.ExternalSourceIdent);
            }
            // Iterates over a copy because RemoveVerze changes the collection. Every version whose
            // ident was not seen in this import is removed.
            foreach (var verze in produktCombo.VerzeCombo.ToArray())
            {
                if (setUsed.Contains(verze.ExternalSourceIdent)) continue;
                produktCombo.RemoveVerze(verze);
            }
        }

        private decimal PripocitejMarzi(decimal decCena)
        {
            if (CenovyKoeficient < decimal.One) throw new Exception($"Cenový koeficient nesmí být menší než 1: {CenovyKoeficient}");
            return CenovyKoeficient * decCena;
        }
    }
}
