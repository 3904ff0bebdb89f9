// Stands in for MSHTML's interop interfaces (Microsoft.mshtml, Internet Explorer's editing DOM),
// which can't be had here: the document, its collections, selection, text ranges and style sheets,
// with only the members that the program's files call, in the interop assembly's shapes.
using System.Collections;

namespace mshtml
{
    public interface IHTMLDocument2
    {
        IHTMLElementCollection all { get; }
        IHTMLElement body { get; }
        IHTMLSelectionObject selection { get; }
        IHTMLStyleSheetsCollection styleSheets { get; }
        /// <summary>
        /// url is read-only in this stub, while MSHTML's IHTMLDocument2.url can also be set.
        /// </summary>
        string url { get; }
        IHTMLElement createElement(string eTag);
        IHTMLElement elementFromPoint(int x, int y);
        bool execCommand(string cmdID, bool showUI = false, object value = null);
    }

    public interface IHTMLDocument3
    {
        IHTMLElement documentElement { get; }
        IHTMLDOMNode createTextNode(string text);
        IHTMLElement getElementById(string v);
    }

    public interface IHTMLChangeSink
    {
        void Notify();
    }

    public interface IHTMLElementCollection : IEnumerable
    {
        int length { get; }
        object item(object name = null, object index = null);
    }

    public interface IHTMLSelectionObject
    {
        string type { get; }
        object createRange();
    }

    public interface IHTMLControlRange
    {
        int length { get; }
        void select();
        IHTMLElement item(int index);
    }

    public interface IHTMLTxtRange
    {
        string htmlText { get; }
        string text { get; set; }
        IHTMLElement parentElement();
        IHTMLTxtRange duplicate();
        bool expand(string Unit);
        void select();
        void pasteHTML(string html);
        void moveToElementText(IHTMLElement element);
        void setEndPoint(string how, IHTMLTxtRange SourceRange);
        int compareEndPoints(string how, IHTMLTxtRange SourceRange);
    }

    /// <summary>
    /// This stub gives style sheets only by enumeration, while MSHTML's IHTMLStyleSheetsCollection
    /// also has length and item.
    /// </summary>
    public interface IHTMLStyleSheetsCollection : IEnumerable
    {
    }

    public interface IHTMLStyleSheet
    {
        IHTMLStyleSheetRulesCollection rules { get; }
    }

    public interface IHTMLStyleSheetRulesCollection
    {
        int length { get; }
        IHTMLStyleSheetRule item(int index);
    }

    public interface IHTMLStyleSheetRule
    {
        string selectorText { get; }
        IHTMLRuleStyle style { get; }
    }
}
