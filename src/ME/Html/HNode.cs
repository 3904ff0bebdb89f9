/*
 * Abstract base for nodes of an HTML tree: each node keeps its document and parent element, and
 * subclasses supply markup generation, text extraction and type. The string helpers create a CRLF
 * TextBuilder or a string list, run the matching abstract generator and return the result. Sibling
 * lookups go through the parent's node collection, so a node without a parent has no siblings.
 */
using System.Collections.Generic;
using FentaNex.Text;
using FentaNex.Collections.Generic;
using HNodeType = FentaNex.FileFormat.Html.Dom.NodeType;
namespace ME.Html
{
	[System.Diagnostics.DebuggerDisplay("{OuterHTMLDebug}")]
	public abstract class HNode
	{
		public abstract HNodeType Typ { get; }
		public abstract void GenerateOuterHTML(HNodeStatus status, TextBuilder sb);
        public abstract void GenerateInnerHTML(HNodeStatus status, TextBuilder sb);
		public abstract void GenerateInnerText(List<string> arrList, HNodeStatus status);
		public abstract void SetInnerText(string strValue, HNodeStatus status);
		public HDocument Document { get; internal set; }
		public HElement Parent { get; internal set; }
		public bool IsElement { get => Typ == HNodeType.Element; }
		public bool IsText { get => Typ == HNodeType.Text; }
		public bool IsDoctype { get => Typ == HNodeType.Doctype; }
        /// <summary>
        /// Both sibling properties yield null for a node with no parent.
        /// </summary>
        public HNode NextNodeSyblink { get { return this.Parent?.Nodes.GetNextSyblinkOf(this); } }
        public HNode PreviousNodeSyblink { get { return this.Parent?.Nodes.GetPreviousSyblinkOf(this); } }
        /// <summary>
        /// Uses a fresh status so the debugger display can render any node without outside state.
        /// </summary>
        public string OuterHTMLDebug { get => this.OuterHTML(new HNodeStatus()); }
        public HNode(HDocument doc)
        {
            this.Document = doc;
        }
		/// <summary>
		/// Recurses through element children, so an entire subtree is moved to the new document in
		/// one call.
		/// </summary>
		internal void SetDocumentDeep(HDocument newDocument)
		{
			this.Document = newDocument;
			if (this is HElement)
			{
				HElement el = this as HElement;
				foreach (HNode n in el.Nodes)
					n.SetDocumentDeep(newDocument);
			}
		}
        /// <summary>
        /// The status passed in is not used; a fresh one is made for the generation.
        /// </summary>
        public virtual string InnerHTML(HNodeStatus status)
        {
            TextBuilder sb = new TextBuilder(TextBuilderMode.CRLF);
            GenerateInnerHTML(new HNodeStatus(), sb);
            return sb.ToString();
        }

        public virtual string OuterHTML(HNodeStatus status)
        {
            TextBuilder sb = new TextBuilder(TextBuilderMode.CRLF);
            GenerateOuterHTML(status, sb);
            return sb.ToString();            
        }

        public virtual string InnerText(HNodeStatus status)
        {
            List<string> arrList = new List<string>();
            GenerateInnerText(arrList, status);
            // With no collected pieces the result is the empty string rather than a join.
            string strRet = "";
            if (arrList.Count > 0)
                strRet = arrList.JoinStrings();
            return strRet;
        }
    }    
}
