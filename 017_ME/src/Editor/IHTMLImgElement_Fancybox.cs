using mshtml;
using FentaNex.FileFormat.Html;
using ME.EShop.DataEx;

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
    }
}
