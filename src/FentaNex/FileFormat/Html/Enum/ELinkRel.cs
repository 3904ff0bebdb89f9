/*
 * Relation keywords for a LINK element's rel attribute, from Stylesheet and Icon to resource hints
 * such as Preload.
 */
namespace FentaNex.FileFormat.Html.Enum
{
    public enum ELinkRel
    {
        Alternate,
        Author,
        DnsPrefetch,
        Help,
        Icon,
        License,
        Next,
        Pingback,
        Preconnect,
        Prefetch,
        Preload,
        Prerender,
        Prev,
        Search,
        Stylesheet
    }
}
