/*
 * Holds a tree of named nodes, where each node keeps a link to its parent in Root and its children
 * in a private list. Callers build the tree through AddNode, RegisterNode or AddParsed, and
 * AddParsed turns delimited text into one nested path of nodes, reusing any node that already
 * exists. GetFullName walks back up through Root to rebuild such a path.
 */
using System;
using System.Collections;

namespace ME.EShop.Data
{
    /// <summary>
    /// Template class for user tree view structures.
    /// </summary>
    public class TreeNode
    {
        /// <summary>
        /// Children in the order they were added; AddNode adds without checking names, so duplicate
        /// names can occur, while RegisterNode reuses an existing child.
        /// </summary>
        private ArrayList ArrKids { get; } =
            new ArrayList();

        public string Name { get; }

        public TreeNode Root { get; }

        public TreeNode[] Kids
        {
            get
            {
                // Builds a new array on each call, so changing the returned array leaves the tree
                // as it was.
                return ArrKids.ToArray(typeof(TreeNode)) as TreeNode[];
            }
        }

        /// <summary>
        /// Only stores the parent link; the caller must also add the node to the parent's children,
        /// as AddNode does.
        /// </summary>
        public TreeNode(TreeNode root, string strName)
        {
            Root = root;
            Name = strName;
        }

        /// <summary>
        /// Recurses up to the top node and joins each name with strDelim, leaving out any ancestor
        /// whose full name IsEmptyTrim treats as empty. For example, a top node named "" with child
        /// "A" and grandchild "B" and delimiter "/" gives "A/B" for the grandchild.
        /// </summary>
        public string GetFullName(string strDelim)
        {
            string strAncestorName = null;

            if (Root != null)
                strAncestorName = Root.GetFullName(strDelim);

            if (Ut.Text.IsEmptyTrim(strAncestorName))
                return Name;

            return strAncestorName + strDelim + Name;
        }

        #region AddNode

        public TreeNode AddNode(string strName)
        {
            TreeNode nodeNew = new TreeNode(this, strName);

            ArrKids.Add(nodeNew);
            return nodeNew;
        }

        public TreeNode RegisterNode(string strName)
        {
            // FindNode matches only direct children, by exact and case-sensitive string equality.
            TreeNode node = FindNode(strName);

            if (node == null)
                node = AddNode(strName);

            return node;
        }

        public TreeNode FindNode(string strName)
        {
            foreach (TreeNode node in ArrKids)
            {
                if (node.Name == strName)
                    return node;
            }
            return null;
        }

        /// <summary>
        /// Returns null for text that IsEmptyTrim treats as empty; otherwise it returns the deepest
        /// node reached.
        /// </summary>
        public TreeNode AddParsed(string strText, string strDelim)
        {
            if (Ut.Text.IsEmptyTrim(strText))
                return null;

            string strChildName;
            string strSubText;
            // The part before the delimiter becomes a child of this node, and the trimmed
            // remainder is parsed again under that child, so each delimited segment adds one
            // level.
            Ut.Text.ParseStringBeforeAfter(strText, strDelim, out strChildName, out strSubText);
            strChildName = Ut.Text.Trim(strChildName);
            strSubText = Ut.Text.Trim(strSubText);

            TreeNode node = RegisterNode(strChildName);

            if (!Ut.Text.IsEmptyTrim(strSubText))
                return node.AddParsed(strSubText, strDelim);

            return node;
        }
        #endregion



    }
}
