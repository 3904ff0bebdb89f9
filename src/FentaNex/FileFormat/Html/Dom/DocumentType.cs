/*
 * Lists the document kinds HTML, XML, MEX and XSL.
 */
namespace FentaNex.FileFormat.Html.Dom
{
    public enum DocumentType
    {
        HTML, XML, MEX, XSL
    }
}
