using mshtml;
using FentaNex.FileFormat.Html;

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
    }
}
