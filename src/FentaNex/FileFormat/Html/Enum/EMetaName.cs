/*
 * Standard names for a META element's name attribute, such as Viewport and Robots.
 */
namespace FentaNex.FileFormat.Html.Enum
{
    public enum EMetaName
    {
        ApplicationName,
        Author,
        Description,
        Generator,
        Keywords,
        Robots,
        Viewport
    }
}
