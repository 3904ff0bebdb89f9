/*
 * Models a position in an MSHTML document anchored to a DOM node; subclasses supply node
 * insertion, whitespace removal at the position and a markup pointer. The constructor stores the
 * document and node and sets IsElement once, so later reassigning Node in a subclass leaves
 * IsElement unchanged.
 */
using System.Collections.Generic;
using mshtml;

namespace FentaNex.FileFormat.Html
{
    /// <summary>
    /// Values match the standard DOM nodeType codes.
    /// </summary>
    public enum DomNodeType
    {
        Element = 1,
        Text = 3,
        Comment = 8
    }

    public abstract class MarkupPosition
    {
        protected IHTMLDocument2 axDoc;
        public IHTMLDOMNode Node { get; protected set; }
        public bool IsElement { get; private set; }
        public IHTMLElement ParentElement
        {
            get { return Node.parentNode as IHTMLElement; }
        }
        public void InsertNode(IHTMLDOMNode node)
        {
            IHTMLDOMNode[] arrNodes = { node };
            this.InsertNodes(arrNodes);
        }
        public abstract void InsertNodes(IEnumerable<IHTMLDOMNode> arrNodes);
        public abstract bool RemoveWhitespacesIfAtPosition();
        public abstract IMarkupPointer2 GetMarkupPointer();

        protected MarkupPosition(IHTMLDocument2 doc, IHTMLDOMNode node)
        {
            axDoc = doc;
            Node = node;
            IsElement = node is IHTMLElement;
        }
    }
}
