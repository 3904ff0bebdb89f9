/*
 * Meta http-equiv names, with underscores where HTML uses hyphens.
 */
namespace FentaNex.FileFormat.Html.Enum
{
    public enum EMetaHttpEquiv
    {
        Content_Type,
        Default_Style,
        Refresh,
        X_UA_Compatible
    }
}
