using System.Linq;
using ME.EShop.DataEx;
using mshtml;

namespace ME.Editor.Dialog
{
    /// <summary>
    /// Vložení galerie obrázků (Vložit → Galerii obrázků): uživatel vybere fotogalerii webu a její
    /// obrázky se vloží na místo výběru, každý ve verzi počátečního rozměru (VlozitImgElem) a
    /// připojený k fancyboxu, jako při vkládání více obrázků (ImageMultiInsertForm).
    /// </summary>
    public static class Galerie
    {
        /// <summary>
        /// Storno ve výběru, nebo galerie bez obrázků, nevloží nic. Volá se uvnitř undo boxu
        /// (HorniMenu.Vlozit_GaleriiObrazku).
        /// </summary>
        public static void MenuInsertGalerie(WebEngine engine)
        {
            var galerie = ME.Ut.Vyber.RunVyber(engine.DataManagerCached.SelectAll<Fotogalerie>().ToArray(), new Fotogalerie[0],
                a => a.ID, a => a.FullPath, "Galerie obrázků", "Vložit").FirstOrDefault();
            if (galerie == null)
                return;

            engine.Selection.EnsureEditability();
            var axDoc = engine.Browser.AxDoc;
            IHTMLElement elemPrev = null;
            foreach (var obrazek in galerie.Obrazky)
            {
                ImageOriginal image = obrazek.Obrazek;
                if (image == null)
                    continue;
                elemPrev = ME.Editor.Forms.ImageMultiInsertForm.InsertImage(axDoc, image, elemPrev);
            }
        }
    }
}
