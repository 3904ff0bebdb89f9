/*
 * Names four DOM node kinds: doctype, element, text and comment.
 */
namespace FentaNex.FileFormat.Html.Dom
{
    public enum NodeType
    {
        Doctype, Element, Text, Comment
    }
}
