/*
 * Token kinds for the markup parser: doctype, element tag, end tag, text and remark.
 */
namespace FentaNex.FileFormat.Html.Dom.Parser
{
    public enum TokenType
    {
        Doctype,
        ElementTag,
        EndTag,
        Text,
        Remark
    }
}
