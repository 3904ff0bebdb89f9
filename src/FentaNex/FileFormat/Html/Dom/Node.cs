/*
 * Defines the abstract node of an HTML tree and the collection that holds an element's children.
 * Subclasses fill a StringBuilder or string list through the abstract Get methods, and the base
 * class wraps each in a property or method that returns one string. NodeCollection keeps each
 * node's Parent in step with the list it sits in when nodes go through Append and Remove.
 */
using FentaNex.Collections.Generic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace FentaNex.FileFormat.Html.Dom
{
    // ----------------------------------------------------------------------------
    //yee,1:1,------------------------------ NODE ---------------------------------
    // ----------------------------------------------------------------------------

    [DebuggerDisplay("{OuterSource}")]
    public abstract class Node
    {
        /// <summary>
        /// The base of the tree. Each node renders itself into HTML, source or plain text, and
        /// belongs to at most one parent collection.
        /// </summary>
        public abstract NodeType Typ { get; }

        /// <summary>
        /// Each string-returning wrapper below calls one of these with a new builder or list; the
        /// HTML and text forms take a NodeStatus, the source forms do not.
        /// </summary>
        public abstract void GetOuterHTML(NodeStatus status, StringBuilder sb);
        public abstract void GetInnerHTML(NodeStatus status, StringBuilder sb);
        public abstract void GetInnerText(List<string> arrList, NodeStatus status);
        public abstract void SetInnerText(string strValue, NodeStatus status);
        public abstract void GetOuterSource(StringBuilder sb);
        public abstract void GetInnerSource(StringBuilder sb);
        public Document Document { get; internal set; }
        /// <summary>
        /// In the shown code Parent is written only by NodeCollection.Append and Remove, so it
        /// stays null until the node is appended.
        /// </summary>
        public Element Parent { get; internal set; }

        public Node(Document doc)
        {
            this.Document = doc;
        }

        /// <summary>
        /// These checks only compare Typ, so each subclass's Typ override decides them.
        /// </summary>
        public bool IsElement { get { return Typ == NodeType.Element; } }
        public bool IsText { get { return Typ == NodeType.Text; } }
        public bool IsDoctype { get { return Typ == NodeType.Doctype; } }

        /// <summary>
        /// A default NodeStatus is built on every read, so this shows output for default status,
        /// not for any status a caller is using.
        /// </summary>
        public string OuterHTMLDebug
        {
            get
            {
                NodeStatus status = new NodeStatus();
                return this.OuterHTML(status);
            }
        }


        public virtual string OuterHTML(NodeStatus status)
        {
            StringBuilder sb = new StringBuilder();
            this.GetOuterHTML(status, sb);

            return sb.ToString();
        }

        public virtual string InnerHTML
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // The getter always uses a fresh NodeStatus. The setter always throws.
                this.GetInnerHTML(new NodeStatus(), sb);
                return sb.ToString();
            }

            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// When no pieces were collected the result is an empty string and JoinStrings is not
        /// called.
        /// </summary>
        public virtual string InnerText(NodeStatus status)
        {
            List<string> arr = new List<string>();
            this.GetInnerText(arr, status);

            string str = "";
            if (arr.Count > 0)
                str = arr.JoinStrings();

            return str;
        }

        /// <summary>
        /// DebuggerDisplay reads this property, so the debugger runs a full GetOuterSource walk
        /// whenever it displays the node.
        /// </summary>
        public virtual string OuterSource
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                this.GetOuterSource(sb);
                return sb.ToString();
            }
        }

        public virtual string InnerSource
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                this.GetInnerSource(sb);
                return sb.ToString();
            }
        }
    }

    public class NodeCollection : IEnumerable<Node>
    {
        private List<Node> ArrList { get; }
        public Element Owner { get; private set; }

        public NodeCollection(Element owner)
        {
            this.ArrList = new List<Node>();
            this.Owner = owner;
        }

        /// <summary>
        /// Appending a node that is already in this collection removes it and re-adds it, moving it
        /// to the end: with children A, B, C, Append(A) gives B, C, A.
        /// </summary>
        public Node Append(Node node)
        {
            // Appending moves the node: it is taken out of its previous parent first, so a node
            // never sits in two collections.
            if (node.Parent != null) node.Parent.Nodes.Remove(node);

            node.Parent = this.Owner;
            ArrList.Add(node);

            return node;
        }

        /// <summary>
        /// Only the list is emptied; the removed nodes keep their old Parent value.
        /// </summary>
        public void Clear()
        {
            ArrList.Clear();
        }

        public void Remove(Node node)
        {
            // Does nothing when the node belongs to another owner.
            if (node.Parent == Owner)
            {
                // List.Remove drops only the first matching entry.
                ArrList.Remove(node);
                node.Parent = null;
            }
        }

        // ------------------------------------------------------------------------------------------

        public IEnumerator<Node> GetEnumerator()
        {
            // This is the List's own enumerator, so appending or removing while iterating throws
            // InvalidOperationException.
            return this.ArrList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.ArrList.GetEnumerator();
        }

        /// <summary>
        /// Returns -1 when the element is not in this collection.
        /// </summary>
        public int IndexOf(Element element)
        {
            return this.ArrList.IndexOf(element);
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException, as List does.
        /// </summary>
        public Node this[int nIndex]
        {
            get => ArrList[nIndex];
            // The indexer setter neither updates Parent nor detaches the previous node, unlike
            // Append.
            set => ArrList[nIndex] = value;
        }
    }
}
