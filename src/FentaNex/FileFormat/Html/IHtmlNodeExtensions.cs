/*
 * Extension methods on MSHTML DOM nodes that walk and rearrange a document tree. ChildNodes lazily
 * follows firstChild and nextSibling, and AllKids and AllKidsWithSelf recurse through it in
 * pre-order. NextNodeDeep and NextNodeRightOrUp step through the same pre-order one node at a
 * time, and NextTextNodeDeep repeats that step until it reaches a text node. The editing helpers
 * call the live DOM directly, so a walk over children that are being moved must first be copied,
 * as MoveChildrenTo does.
 */
using mshtml;
using System;
using System.Collections;
using System.Collections.Generic;
using FentaNex.Collections.Generic;
using System.Linq;

namespace FentaNex.FileFormat.Html
{
    public static class IHtmlNodeExtensions
    {
        /// <summary>
        /// Null entries in the attribute collection are skipped.
        /// </summary>
        public static string[] AttributeNames(this IHTMLDOMNode node)
        {
            List<string> result = new List<string>();
            foreach (IHTMLDOMAttribute2 attr in node.attributes as IHTMLAttributeCollection)
                if (attr != null)
                    result.Add(attr.name);
            return result.ToArray();
        }

        public static void MoveChildrenTo(this IHTMLDOMNode nodeSrc, IHTMLDOMNode nodeTgt)
        {
            // Copied first because appendChild detaches each child from nodeSrc, so a lazy walk
            // would read the moved child's nextSibling inside nodeTgt and stop early.
            IHTMLDOMNode[] arrChildren = nodeSrc.ChildNodes().ToArray();
            foreach (IHTMLDOMNode child in arrChildren)
                nodeTgt.appendChild(child);
        }

        /// <summary>
        /// Each step reads nextSibling live, so moving or removing the current node during
        /// enumeration changes what comes next.
        /// </summary>
        public static IEnumerable<IHTMLDOMNode> ChildNodes(this IHTMLDOMNode node)
        {
            node = node.firstChild;
            while (node != null)
            {
                yield return node;
                node = node.nextSibling;
            }
        }

        public static void InsertFirst(this IHTMLDOMNode node, IEnumerable<IHTMLDOMNode> arrChildren)
        {
            // Each child goes to the front in turn, so reversing keeps the given order: for a, b,
            // c the inserts run c, b, a and leave a, b, c first.
            List<IHTMLDOMNode> lstChildren = new List<IHTMLDOMNode>(arrChildren);
            lstChildren.Reverse();
            foreach (IHTMLDOMNode child in lstChildren)
                node.InsertFirst(child);
        }

        public static void InsertFirst(this IHTMLDOMNode node, IHTMLDOMNode child)
        {
            // An empty node has no first child to insert before, so it appends instead.
            if (node.firstChild == null)
                node.appendChild(child);
            else
                child.InsertMeBefore(node.firstChild);
        }

        /// <summary>
        /// Returns sibling which is previous or one in the parent in case of no previous sibling exists.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static IHTMLDOMNode PreviousNode(this IHTMLDOMNode node)
        {
            if (node.previousSibling != null)
                return node.previousSibling;

            // Here node is its parent's first child, so the loop normally stops at the
            // grandparent, whose firstChild is a different node.
            IHTMLDOMNode parent = node.parentNode;
            while (parent != null && parent.firstChild == node)
                parent = parent.parentNode;

            // Reached when node or its parent has no parent.
            if (parent == null)
                throw new Exception("Vnitřní chyba: PreviousNode()");

            // In pre-order a first child comes right after its parent, so the entry before node is
            // normally node's parent; a missing node (-1) or index 0 gives null.
            IHTMLDOMNode[] arr = parent.AllKids().ToArray();
            int index = Array.IndexOf(arr, node);
            if (index <= 0)
                return null;
            return arr[index - 1];
        }

        /// <summary>
        /// Returns first child if exists, next sibling if exists, next sibling of parent if exists etc.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static IHTMLDOMNode NextNodeDeep(this IHTMLDOMNode node)
        {
            if (node.firstChild != null)
                return node.firstChild;

            return node.NextNodeRightOrUp();
        }

        public static IHTMLDOMNode NextNodeRightOrUp(this IHTMLDOMNode node)
        {
            IHTMLDOMNode siblink = node.nextSibling;
            if (siblink != null)
                return siblink;

            IHTMLElement self;
            IHTMLDOMTextNode selfText;
            IHTMLDOMNode parent;
            while (node != null)
            {
                self = node as IHTMLElement;
                selfText = node as IHTMLDOMTextNode;

                parent = node.parentNode;
                IHTMLElement parentE = parent as IHTMLElement;
                if (parent == null)
                    return null;

                // Finds node among the parent's children by reference; First throws if it is
                // absent.
                IHTMLDOMNode selfidink = parent.ChildNodes().First(a => a == node);
                IHTMLElement selfidinksE = selfidink as IHTMLElement;

                siblink = selfidink.nextSibling;
                IHTMLElement siblinkE = siblink as IHTMLElement;
                IHTMLDOMTextNode siblinkText = siblink as IHTMLDOMTextNode;

                if (siblink != null)
                    return siblink;

                // No sibling at this level, so the search repeats one level up; passing the
                // topmost node returns null.
                node = parent;
            }
            return null;
        }

        public static IHTMLDOMTextNode NextTextNodeDeep(this IHTMLDOMNode node)
        {
            while (node != null)
            {
                // The starting node is never returned; non-text nodes are skipped after their tag
                // name goes to debug output.
                node = node.NextNodeDeep();
                if (node == null)
                    return null;

                if (node.IsTextNode())
                    return node as IHTMLDOMTextNode;
                IHTMLElement aa = node as IHTMLElement;
                System.Diagnostics.Debug.WriteLine(aa.tagName);
            }
            return null;
        }

        #region > přejmenování
        public static IHTMLDOMNode NextSyblink(this IHTMLDOMNode node)
        {
            return node.nextSibling;
        }
        public static IHTMLDOMNode PreviousSyblink(this IHTMLDOMNode node)
        {
            return node.previousSibling;
        }

        public static IHTMLElement PreviousElement(this IHTMLDOMNode node)
        {
            node = node.previousSibling;
            // Non-element siblings such as text are skipped; null when no earlier sibling is an
            // element.
            while (node != null && !node.IsElement())
                node = node.previousSibling;
            return node as IHTMLElement;
        }
        #endregion

        #region > objová rétorika
        public static DomNodeType GetNodeType(this IHTMLDOMNode node)
        {
            return (DomNodeType)node.nodeType;
        }

        public static bool IsElement(this IHTMLDOMNode node)
        {
            return GetNodeType(node) == DomNodeType.Element;
        }

        public static bool IsTextNode(this IHTMLDOMNode node)
        {
            return GetNodeType(node) == DomNodeType.Text;
        }

        public static bool IsTextNodeContainer(this IHTMLDOMNode node)
        {
            // Only direct children are checked.
            return node.ChildNodes().FirstOrDefault(a => a.IsTextNode()) != null;
        }

        /// <summary>
        /// Yields node first, then each child's subtree recursively; AllKids does the same without
        /// node itself.
        /// </summary>
        public static IEnumerable<IHTMLDOMNode> AllKidsWithSelf(this IHTMLDOMNode node)
        {
            yield return node;
            foreach (IHTMLDOMNode child in node.ChildNodes())
                foreach (IHTMLDOMNode kid in AllKidsWithSelf(child))
                    yield return kid;
        }

        public static IEnumerable<IHTMLDOMNode> AllKids(this IHTMLDOMNode node)
        {
            foreach (IHTMLDOMNode child in node.ChildNodes())
            {
                yield return child;
                foreach (IHTMLDOMNode kid in AllKids(child))
                    yield return kid;
            }
        }
        #endregion

        #region > vrací seznam uzlů, které mají vlastní textové děti
        public static IEnumerable<IHTMLDOMNode> TextNodeContainers(this IHTMLDOMNode node)
        {
            // The nodes are copied at once, but the filter runs only when the result is
            // enumerated, against the DOM as it is then.
            IHTMLDOMNode[] arrAll = node.AllKidsWithSelf().ToArray();
            return arrAll.Where(a => a.IsTextNodeContainer());
        }
        #endregion

        #region > operace s kontejnery
        public static void InsertMeBefore(this IHTMLDOMNode nodeNew, IHTMLDOMNode nodeRef)
        {
            // nodeRef must have a parent; nodeNew becomes its preceding sibling.
            IHTMLDOMNode parent = nodeRef.parentNode;
            parent.insertBefore(nodeNew, nodeRef); //nodeNew gets part of generated docum
        }

        public static void InsertMeBehind(this IHTMLDOMNode nodeNew, IHTMLDOMNode nodeRef)
        {
            // Inserting before and then swapping puts nodeNew after nodeRef: r becomes n, r, and
            // the swap gives r, n.
            nodeNew.InsertMeBefore(nodeRef);
            nodeNew.swapNode(nodeRef);
        }

        public static void ReplaceMeBy(this IHTMLDOMNode nodeOld, IHTMLDOMNode nodeNew)
        {
            IHTMLDOMNode parent = nodeOld.parentNode;
            parent.replaceChild(nodeNew, nodeOld); //nodeNew gets part of generated docum
        }

        public static void InsertLastChild(this IHTMLDOMNode node, IHTMLDOMNode nodeChild)
        {
            node.appendChild(nodeChild); //nodeChild gets part of generated docum
        }

        public static void RemoveAllChildren(this IHTMLDOMNode node)
        {
            // Removes the current first child until none remains, so no sibling chain is walked
            // while it changes.
            while (node.firstChild != null)
                node.removeChild(node.firstChild);
        }

        public static void Remove(this IHTMLDOMNode node)
        {
            // removeNode(true) removes the node together with its subtree.
            node.removeNode(true);
        }

        public static void RemoveJustMe(this IHTMLDOMNode node)
        {
            // removeNode(false) removes only the node; its children stay in the document where it
            // was.
            node.removeNode(false);
        }
        #endregion
    }


}
