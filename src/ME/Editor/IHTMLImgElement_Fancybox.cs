using mshtml;
using FentaNex.FileFormat.Html;
using ME.EShop.DataEx;
using ME.Calrora;

namespace ME.Editor
{
    /// <summary>
    /// The lightbox ("fancybox") link around an image of the edited page.
    /// </summary>
    public static class IHTMLImgElement_Fancybox
    {
        /// <summary>
        /// The image's direct parent anchor when it is joined to the fancybox, else null.
        /// </summary>
        public static IHTMLAnchorElement FindFancyboxAnchor(this IHTMLImgElement img)
        {
            return img.AsElement().parentElement is IHTMLAnchorElement anchor && anchor.IsFancyboxJoined() ? anchor : null;
        }

        /// <summary>
        /// Joins the image to the fancybox: an anchor around it (the image's own, else a new one)
        /// leads to the original's native picture.
        /// </summary>
        public static void SetFancybox(this IHTMLImgElement img, ImageOriginal imgOrig)
        {
            IHTMLAnchorElement anchor = img.FindFancyboxAnchor();
            if (anchor == null)
            {
                anchor = ((IHTMLDocument2)img.AsElement().document).createElement("A") as IHTMLAnchorElement;
                anchor.AsElement().InsertAround(img.AsElement());
            }
            anchor.SetHRef(imgOrig.NativeURLForWeb);
            anchor.JoinFancybox();
        }

        /// <summary>
        /// How a click on the image enlarges it: the fancybox anchor around it (ObrázekModerně), an
        /// onclick ShowImage('url', width, height) (ObrázekVNovémOkně), else not at all.
        /// </summary>
        public static EImageShowType DetectShowType(this IHTMLImgElement img)
        {
            if (img.FindFancyboxAnchor() != null)
                return EImageShowType.ObrázekModerně;
            string strOnclick = img.AsElement().GetAttribute("onclick");
            if (strOnclick != null && strOnclick.TrimStart().StartsWith("ShowImage("))
                return EImageShowType.ObrázekVNovémOkně;
            return EImageShowType.Nezvětšovat;
        }

        /// <summary>
        /// Sets how a click on the image enlarges it to the original (see DetectShowType); the other
        /// ways are removed.
        /// </summary>
        public static void SetShowType(this IHTMLImgElement img, ImageOriginal imgOrig, EImageShowType eShowType)
        {
            IHTMLAnchorElement anchor = img.FindFancyboxAnchor();
            if (anchor != null && eShowType != EImageShowType.ObrázekModerně)
                ((IHTMLDOMNode)anchor).removeNode(false);
            if (eShowType == EImageShowType.ObrázekVNovémOkně)
                img.AsElement().SetAttribute("onclick", "ShowImage('" + imgOrig.NativeURLForWeb + "', " + imgOrig.Width + ", " + imgOrig.Height + ")");
            else
                img.AsElement().removeAttribute("onclick", 0);
            if (eShowType == EImageShowType.ObrázekModerně)
                img.SetFancybox(imgOrig);
        }
    }
}
