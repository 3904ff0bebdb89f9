// Stands in for MSHTML's interop interfaces (Microsoft.mshtml, Internet Explorer's editing DOM),
// which can't be had here: elements and DOM nodes, with only the members that the program's files
// call, in the interop assembly's shapes (VARIANT properties as object, BSTR as string).
using System.Collections;

namespace mshtml
{
    public interface IHTMLElement
    {
        string className { get; set; }
        string id { get; set; }
        string tagName { get; }
        IHTMLElement parentElement { get; }
        IHTMLStyle style { get; }
        object onclick { get; set; }
        object onmousedown { get; set; }
        object onmouseup { get; set; }
        object onmouseover { get; set; }
        object onmouseout { get; set; }
        object document { get; }
        string title { get; set; }
        int sourceIndex { get; }
        int offsetWidth { get; }
        int offsetHeight { get; }
        string innerHTML { get; set; }
        string innerText { get; set; }
        string outerHTML { get; }
        object children { get; }
        object all { get; }
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1);
        object getAttribute(string strAttributeName, int lFlags = 0);
        bool removeAttribute(string strAttributeName, int lFlags = 1);
    }

    public interface IHTMLElement2
    {
        IHTMLCurrentStyle currentStyle { get; }
        IHTMLRect getBoundingClientRect();
    }

    public interface IHTMLRect
    {
        /// <summary>
        /// These four are read-only in this stub, while MSHTML's IHTMLRect lets each be set.
        /// </summary>
        int left { get; }
        int top { get; }
        int right { get; }
        int bottom { get; }
    }

    public interface IHTMLDOMNode
    {
        int nodeType { get; }
        IHTMLDOMNode parentNode { get; }
        object attributes { get; }
        object nodeValue { get; set; }
        IHTMLDOMNode firstChild { get; }
        IHTMLDOMNode lastChild { get; }
        IHTMLDOMNode previousSibling { get; }
        IHTMLDOMNode nextSibling { get; }
        IHTMLDOMNode insertBefore(IHTMLDOMNode newChild, object refChild = null);
        IHTMLDOMNode removeChild(IHTMLDOMNode oldChild);
        IHTMLDOMNode replaceChild(IHTMLDOMNode newChild, IHTMLDOMNode oldChild);
        IHTMLDOMNode cloneNode(bool fDeep);
        IHTMLDOMNode removeNode(bool fDeep = false);
        IHTMLDOMNode swapNode(IHTMLDOMNode otherNode);
        IHTMLDOMNode appendChild(IHTMLDOMNode newChild);
    }

    public interface IHTMLDOMTextNode
    {
        string data { get; set; }
    }

    /// <summary>
    /// This stub gives attributes only by enumeration, while MSHTML's IHTMLAttributeCollection also
    /// has length and item.
    /// </summary>
    public interface IHTMLAttributeCollection : IEnumerable
    {
    }

    public interface IHTMLDOMAttribute2
    {
        string name { get; }
    }

    public interface IHTMLBodyElement
    {
        IHTMLTxtRange createTextRange();
    }

    /// <summary>The BODY element's coclass interface (scroll position).</summary>
    public interface HTMLBody
    {
        int scrollLeft { get; set; }
        int scrollTop { get; set; }
    }

    public interface IHTMLGenericElement
    {
    }

    public interface IHTMLUnknownElement
    {
    }

    public interface IHTMLAnchorElement
    {
        string href { get; set; }
        string target { get; set; }
    }

    public interface IHTMLImgElement
    {
        string src { get; set; }
        /// <summary>
        /// width and height are read-only in this stub, while MSHTML's IHTMLImgElement lets both be
        /// set.
        /// </summary>
        int width { get; }
        int height { get; }
    }

    public interface IHTMLFormElement
    {
        string action { get; set; }
        string method { get; set; }
        string name { get; set; }
    }

    public interface IHTMLInputElement
    {
        /// <summary>
        /// type is read-only in this stub, while MSHTML's IHTMLInputElement.type can also be set.
        /// </summary>
        string type { get; }
        string value { get; set; }
        string name { get; set; }
    }

    public interface IHTMLTextAreaElement
    {
        /// <summary>
        /// name is read-only in this stub, while MSHTML's IHTMLTextAreaElement.name can also be
        /// set.
        /// </summary>
        string name { get; }
    }

    public interface IHTMLSelectElement
    {
        string name { get; set; }
        string value { get; set; }
    }

    public interface IHTMLOptionElement
    {
        string value { get; set; }
        bool defaultSelected { get; set; }
        string text { get; }
    }

    public interface IHTMLTable
    {
        object cellSpacing { get; set; }
        object cellPadding { get; set; }
        IHTMLElementCollection rows { get; }
        object insertRow(int index = -1);
    }

    public interface IHTMLTableRow
    {
        int rowIndex { get; }
        IHTMLElementCollection cells { get; }
        object insertCell(int index = -1);
        void deleteCell(int index = -1);
    }

    public interface IHTMLTableCell
    {
        int colSpan { get; set; }
        int cellIndex { get; }
    }
}
