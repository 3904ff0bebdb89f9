/*
 * Enumerates tree nodes lazily in depth-first pre-order: each node is yielded before its children,
 * and a TreeView yields every root, in order, with all its descendants.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ME
{
    public static class TreeViewExtensions
    {
        public static IEnumerable<TreeNode> AllNodes(this TreeView view)
        {
            foreach (TreeNode node in view.Nodes)
                foreach (TreeNode kid in AllNodes(node))
                    yield return kid;
        }

        public static IEnumerable<TreeNode> AllNodes(this TreeNode nodeParent)
        {
            yield return nodeParent;
            foreach (TreeNode node in nodeParent.Nodes)
                foreach (TreeNode kid in AllNodes(node))
                    yield return kid;
        }
    }
}
