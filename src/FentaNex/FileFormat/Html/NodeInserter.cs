/*
 * Places DOM nodes one after another: the first goes into Parent or through FunInsertFirst, and
 * each later one is placed with InsertMeBehind against the node inserted before it. A child
 * inserter targets its parent inserter's last node, so nested content can go under it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using mshtml;

namespace FentaNex.FileFormat.Html
{
    public class NodeInserter
    {
        private IHTMLElement Parent { get; set; }
        private IHTMLDOMNode PrevSiblink { get; set; }
        public Action<IHTMLDOMNode> FunInsertFirst { get; set; }

        public NodeInserter(NodeInserter inserterParent)
        {
            this.FunInsertFirst = inserterParent.FunInsertFirst;
            // Null if the parent inserter's last node is not an element or nothing was inserted
            // yet; the first Insert then falls back to FunInsertFirst.
            this.Parent = inserterParent.PrevSiblink as IHTMLElement;
        }

        public NodeInserter(Action<IHTMLDOMNode> funInsertFirst)
        {
            this.FunInsertFirst = funInsertFirst;
        }


        public void Insert(IHTMLElement elem)
        {
            Insert(elem as IHTMLDOMNode);
        }

        public void Insert(IHTMLDOMNode node)
        {
            if (PrevSiblink != null)
            {
                node.InsertMeBehind(PrevSiblink);
                PrevSiblink = node;
                return;
            }

            if (Parent != null)
            {
                // Appending is only expected into an empty parent, so the appended node becomes
                // its first child.
                Debug.Assert(Parent.ChildNodes().Count() == 0);
                Parent.AppendChild(node);
                PrevSiblink = node;
                return;
            }

            FunInsertFirst(node);
            PrevSiblink = node;
        }


    }
}
