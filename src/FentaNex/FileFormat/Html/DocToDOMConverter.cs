/*
 * Represents an insertion point in an MSHTML document, either relative to an element or at a
 * character offset inside a text node, so that DOM nodes can be inserted there. Both position
 * classes derive from MarkupPosition, whose constructor takes the owning document and the node.
 * GetMarkupPosition, in the other part of this partial class, reads the context to the left of a
 * markup pointer and decides which of the two classes to build. MarkupPositionElement inserts
 * through element helpers. MarkupPositionTextNode splits its text node at the offset and chains
 * the new nodes after the first half.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using mshtml;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Html { 
    public static partial class IMarkupPointer_Extensions
    {
        public class DocToDOMConverter
        {
        }

        [DebuggerDisplay("{DebugText}")]
        public class MarkupPositionElement : MarkupPosition
        {
            /// <summary>
            /// FirstChild means the position is just inside the element's begin tag; NextSiblink
            /// means it is just after the element's end tag.
            /// </summary>
            public enum ETypVlozeni { FirstChild,NextSiblink };

            public ETypVlozeni TypVlozeni { get; private set; }

            public IHTMLElement Element { get { return Node as IHTMLElement; } }

            /// <summary>
            /// The base class receives the element's document and the element as a DOM node, and
            /// Element casts Node back, so Node and Element always name the same object.
            /// </summary>
            public MarkupPositionElement(IHTMLElement elem, ETypVlozeni typVlozeni)
                : base(elem.Document(), elem as IHTMLDOMNode)
            {
                TypVlozeni = typVlozeni;
            }

            public override IMarkupPointer2 GetMarkupPointer()
            {
                switch (TypVlozeni)
                {
                    case ETypVlozeni.FirstChild:
                        // Pointer placed after the element's begin tag.
                        return Element.CreateMarkupPointerAfterBegin();
                    // This is the pointer just after the element's end tag, which lies before any
                    // following sibling.
                    case ETypVlozeni.NextSiblink:
                        return Element.CreateMarkupPointerAfterEnd();
                    default:
                        // This is reachable only with an enum value outside the two declared
                        // members.
                        throw new NotImplementedException();
                }
            }

            /// <summary>
            /// Element positions never strip whitespace, so callers are always told that nothing
            /// was removed.
            /// </summary>
            public override bool RemoveWhitespacesIfAtPosition()
            {
                return false;
                
            }

            public override void InsertNodes(IEnumerable<IHTMLDOMNode> arrNodes)
            {
                // This chooses between the two insert paths the same way GetMarkupPointer chooses
                // its pointer.
                switch (TypVlozeni)
                {
                    case ETypVlozeni.FirstChild:
                        InsertAsFirstChild(arrNodes);
                        break;
                    case ETypVlozeni.NextSiblink:
                        InsertAsNextSiblink(arrNodes);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();

                }

            }

            /// <summary>
            /// The arrow stands before the outer HTML for FirstChild and after it for NextSiblink,
            /// for example ↑&lt;b&gt;x&lt;/b&gt; or &lt;b&gt;x&lt;/b&gt;↑.
            /// </summary>
            string DebugText
            {
                get
                {
                    switch (TypVlozeni)
                    {
                        case ETypVlozeni.FirstChild:
                            return "↑" + Element.outerHTML;
                        case ETypVlozeni.NextSiblink:
                            return Element.outerHTML + "↑";
                    }
                    return TypVlozeni.ToString();
                }
            }

            void InsertAsFirstChild(IEnumerable<IHTMLDOMNode> arrNodes)
            {
                Element.InsertFirst(arrNodes);
            }


            void InsertAsNextSiblink(IEnumerable<IHTMLDOMNode> arrNodes)
            {
                Element.InsertBehindMe(arrNodes);
            }
        }

        /// <summary>
        /// A position inside a text node, kept as the text that precedes it. PositionInData is that
        /// text's length, so TextBeforePosition must stay a prefix of Data, which Check asserts
        /// before and after each change.
        /// </summary>
        [DebuggerDisplay("{DbgText}")]
        public class MarkupPositionTextNode : MarkupPosition
        {
            public int PositionInData { get { return TextBeforePosition.Length; } }

            public string Data { get { return TextNode.data; } }

            /// <summary>
            /// This starts as all text left of the pointer and can span several sibling text nodes
            /// until SetPosition trims it to the part inside the current node.
            /// </summary>
            string TextBeforePosition;
            public IHTMLDOMTextNode TextNode { get { return Node as IHTMLDOMTextNode; } }


            public string TextAfterPosition { get { return Data.Substring(PositionInData); } }

            string DbgText { get { return TextBeforePosition + "↑" + TextAfterPosition; } }

            /// <summary>
            /// strTextToPosition is the text left of the markup pointer as GetPositionText reads
            /// it. SetPosition then moves Node forward if that text is longer than the given node's
            /// data.
            /// </summary>
            public MarkupPositionTextNode(IHTMLDOMNode node, string strTextToPosition, IMarkupPointer2 markup)
                : base(markup.Document(), node)
            {
                this.TextBeforePosition = strTextToPosition;
                SetPosition(); //Zpřesní node
            }

            public override IMarkupPointer2 GetMarkupPointer()
            {
                // A pointer is started before the parent element's begin tag and stepped right by
                // up to 1000 chars at a time. At each stop a MarkupPosition is rebuilt, until one
                // resolves to this same node or the parent's end position is passed.
                IHTMLElement elem = Node.parentNode as IHTMLElement;
                IMarkupPointer2 markupEnd = elem.CreateMarkupPointerAfterEnd();
                int nMaxPos = markupEnd.Position();

                IMarkupPointer2 markupBegin = elem.CreateMarkupPointerBeforeBegin();
                IMarkupPointer2 markupFound = null;
                MovingData poCemJSem = null;
                while (markupBegin.Position() <= nMaxPos)
                {
                    MarkupPosition pos = markupBegin.GetMarkupPosition();
                    if (pos.Node == this.Node)
                    {
                        markupFound = markupBegin;
                        break;
                    }

                    poCemJSem = markupBegin.RightMove(1000);
                }

                // The scan ended without resolving to this node.
                if (markupFound == null)
                    throw new ExceptionMessage("Internal error:  + MarkupPositionTextNode:GetMarkupPointer() - 1"); // Nemělo by nastat, neměl by si najít děravou pozici. Mělo by se to zde nacházet.

                if (poCemJSem == null)
                    poCemJSem = markupBegin.RightNotMove(1000);
                // Pointer steps continue context by context until text lies to the right, so that
                // the result does not sit in front of nested tags.
                while(poCemJSem.ContextType != _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text)   // Např. při textu: <b><i>x</i></b> 
                    poCemJSem = markupBegin.RightMoveToNextContext();


                return markupBegin;
            }

            /// <summary>
            /// First the node is split at the offset, so Node keeps only the text before the
            /// position. Each new node then goes behind the previous one, which keeps the given
            /// order. Example: with Data "abcd", offset 2 and nodes X and Y, the split gives "ab"
            /// and "cd", then "ab", X, "cd", then "ab", X, Y, "cd".
            /// </summary>
            public override void InsertNodes(IEnumerable<IHTMLDOMNode> arrNodes)
            {
                Check();
                SplitNodeIfNeeded();

                IHTMLDOMNode node = Node;
                foreach (IHTMLDOMNode nodeVkladat in arrNodes)
                {
                    nodeVkladat.InsertMeBehind(node);
                    node = nodeVkladat;
                }

                Check();
            }

            public override bool RemoveWhitespacesIfAtPosition()
            {
                // Whitespace is checked only when there is a character left of the position; at
                // offset 0 the method returns false.
                if (PositionInData > 0 &&
                    Data[PositionInData - 1].IsWhiteSpaceHtml())
                {
                    RemoveCurrentWhitespaces();
                    return true;
                }
                return false;
            }

            void Check()
            {
                Debug.Assert(Data.StartsWith(this.TextBeforePosition));
            }

            void RemoveCurrentWhitespaces()
            {
                Check();
                // nSeekPos scans left and nSimulatePos scans right from the character before the
                // position, so the whole whitespace run is found. The run is removed and the
                // position moves to the run's start. Example: in "a  b" at offset 2, nSeekPos
                // stays 1 and nSimulatePos reaches 2. Two characters go, the data becomes "ab",
                // and the offset becomes 1.
                int nSeekPos = PositionInData - 1;
                int nSimulatePos = PositionInData - 1;
                Debug.Assert(Data[nSeekPos].IsWhiteSpaceHtml());
                while (nSeekPos > 0 && Data[nSeekPos - 1].IsWhiteSpaceHtml()) nSeekPos--;
                while ((nSimulatePos < Data.Length - 1) && Data[nSimulatePos + 1].IsWhiteSpaceHtml()) nSimulatePos++;
                int nDeleteChars = nSimulatePos - nSeekPos + 1;
                // This count is at least 1, because nSeekPos only decreases and nSimulatePos only
                // increases from the same start.
                if (nDeleteChars > 0)
                {
                    string data = Data.Remove(nSeekPos, nDeleteChars);
                    TextNode.data = data;
                    TextBeforePosition = data.Substring(0, nSeekPos);
                }
                Check();
            }

            /// <summary>
            /// When the preceding text is longer than this node's data, the node's data is stripped
            /// from its front and Node moves to the next sibling. This repeats until the remainder
            /// fits. Example: the text "abcd" over sibling nodes "ab" and "cd" leaves Node on "cd"
            /// with TextBeforePosition "cd", which is offset 2.
            /// </summary>
            void SetPosition()
            {
                Debug.Assert(Node.IsTextNode());
                IHTMLDOMTextNode textNode = Node as IHTMLDOMTextNode;
                Debug.Assert(textNode.data != null);
                while (TextBeforePosition.Length > textNode.data.Length)
                {
                    Debug.Assert(TextBeforePosition.StartsWith(textNode.data));
                    TextBeforePosition = TextBeforePosition.Substring(textNode.data.Length); // odstraní začátek do nového stringu
                    Node = Node.NextSyblink();
                    Debug.Assert(Node != null);
                    textNode = Node as IHTMLDOMTextNode;
                }
                Check();
            }

            /// <summary>
            /// Splitne node nebo nesplitne. 
            /// </summary>
            void SplitNodeIfNeeded()
            {
                // No split happens when the position is at the end of the data. Otherwise the tail
                // becomes a new text node right after this one, and Node keeps the head.
                if (TextNode.data.Length > PositionInData)
                {
                    string strRest = TextNode.data.Substring(PositionInData);
                    TextNode.data = TextNode.data.Substring(0, PositionInData);

                    IHTMLDOMNode nodeNewText = this.axDoc.CreateTextNode(strRest);
                    nodeNewText.InsertMeBehind(Node);
                }
            }
        }
    }
}
