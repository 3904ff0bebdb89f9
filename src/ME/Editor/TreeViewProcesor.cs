/*
 * Fills a TreeView from a root item and callbacks for children, names, IDs, images, tooltips and
 * context menus, keeping each item in its node's Tag. LoadData rebuilds the whole tree but keeps
 * expanded branches and the selection, matched by the values FceGetItemID returns. UpdateNodes
 * refreshes text, images and tooltips in place, optionally replacing each item with a fresh one. A
 * right-click selects the node under the mouse and shows whatever menu FceGetContextMenu returns
 * for its item.
 */
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Windows.Forms;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ME.Editor
{
    public class TreeViewProcesor<TMain, TItem>
    {
        private TMain                             Main            { get; }
        private TreeView                          TreeView        { get; }
        
        public Func<TMain, TItem>                 FceGetRoot      { get; set; }
        public Func<TItem, int>                   FceGetItemID {get;set;}
        public Func<TItem, string>                FceGetItemName  { get; set; }
        public Func<TItem, TItem[]>               FceGetKids      { get; set; }
        public Func<TItem, ContextMenuStrip>      FceGetContextMenu { get; set; }
        public Func<TreeNode, int>                FceGetImageIndex { get; set; }
        public Func<TreeNode, int>                FceGetSelectedImageIndex { get; set; }
        public Func<TItem, string>                FceGetTooltipText { get; set; }
        public TItem                              SelectedItem // Spravuje mi node, item si uklada primo do nodu
        {
            get {
                return GetItem(this.TreeView.SelectedNode);
            }
            set {
                // Values that are not IHasID are ignored. Every node's Tag must implement IHasID,
                // and the first node with the same ID is selected.
                var v = value as IHasID;
                if (v == null) return;
                var nodes = this.TreeView.AllNodes().ToArray();
                foreach(var node in nodes)
                {
                    IHasID nv = node.Tag as IHasID;
                    if (nv.ID == v.ID) {
                        this.TreeView.SelectedNode = node;
                        break;
                    }
                }
            }
        }
        
        public TreeViewProcesor(TreeView treeView, TMain main)
        {
            this.TreeView = treeView;
            this.Main     = main;
            // Right-clicks on the tree are handled for the context menu.
            treeView.MouseUp += TreeView_MouseUp;
        }

        public TreeViewProcesor<TMain, TItem> LoadData()
        {
            // Expanded IDs and the selected ID are captured before Clear, because Clear discards
            // the nodes they are read from.
            Mnozina<int>        arrExpandedNodes    = new Mnozina<int>();
            GetExpandedNodes(this.TreeView.Nodes, arrExpandedNodes);
            int?                iOldSelectedNodeID  = this.SelectedNode == null ? null : GetUniqueValue(this.SelectedNode);
            
            this.TreeView.Nodes.Clear();
            TItem               data                = FceGetRoot(this.Main);
            if (data != null)
            {
                // The root gets only its name. Images and tooltips are applied to its descendants
                // through UpdateNode.
                TreeNode            nodeRoot            = new TreeNode(FceGetItemName(data));
                this.SetItem(nodeRoot, data);
                this.TreeView.Nodes.Add(nodeRoot);
                AddNextLevelKids(nodeRoot, data);

                // Expansion is restored only down chains of expanded nodes. For example, if IDs 3
                // and 5 were saved but 5's parent was collapsed, node 5 stays collapsed. The root
                // is then expanded regardless.
                SetExpandedNodes(this.TreeView.Nodes, arrExpandedNodes);
                nodeRoot.Expand();
            }
            if (iOldSelectedNodeID != null) // pokud mula nejaka oznacena, zkus ho vybrat znovu
            {
                // The old selection is found again by ID with a depth-first search, and the first
                // match wins.
                foreach (TreeNode node in TreeView.Nodes)
                {
                    TreeNode nodeSelected = FindNodeByUniqueID(node, iOldSelectedNodeID.Value);
                    if (nodeSelected != null)
                    {
                        TreeView.SelectedNode = nodeSelected;
                        break;
                    }
                }
            }
            // Returns this so calls can be chained after configuring the callbacks.
            return this;
        }

        private void TreeView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            Point           pointClient     = new Point(e.X, e.Y);
            TreeNode        pointNode       = TreeView.GetNodeAt(pointClient);
            if (pointNode == null) return;
            TreeNode        treeActiveNode  = TreeView.SelectedNode;
            // The node under the pointer becomes selected even when no menu is returned for it.
            TreeView.SelectedNode           = pointNode;
            TItem           item            = GetItem(pointNode);
            ContextMenuStrip contextMenu     = FceGetContextMenu(item);
            if (contextMenu == null) return;
            // The menu opens at the click position in the tree's client coordinates.
            contextMenu.Show(this.TreeView, pointClient);
        }

        private TreeNode FindNodeByUniqueID(TreeNode node, int nodeID)
        {
            int iID = this.GetUniqueValue(node);
            // Depth-first search: the node itself is checked before its children, and null means
            // no match in this subtree.
            if (iID == nodeID) return node;
            foreach (TreeNode nodeChild in node.Nodes)
            {
                TreeNode nodeFound = FindNodeByUniqueID(nodeChild, nodeID);
                if (nodeFound != null) return nodeFound;
            }
            return null;
        }

        private void SetExpandedNodes(TreeNodeCollection nodes, Mnozina<int> arrExpandedNodes)
        {
            foreach (TreeNode node in nodes)
            {
                int iUnique = GetUniqueValue(node);
                // Children of a collapsed or unknown node are not visited.
                if (arrExpandedNodes.Contains(iUnique))
                {
                    node.Expand();
                    SetExpandedNodes(node.Nodes, arrExpandedNodes);
                }
            }
        }

        /// <summary>
        /// Obnoveni vsech nodu ze stejnych dat, je potreba pokud jsou data jen v pameti a ne v DB, kde by pak byla zmena jmena atd. 
        /// </summary>
        /// <param name="GetFreshItem">fce, ktera dava item, ktery je nutno vzit jako cerstvy</param>
        public void UpdateNodes(Func<TItem, TItem> GetFreshItem)
        {
            // Walks every root and all descendants.
            foreach (TreeNode rootNode in TreeView.Nodes) UpdateNodeWithKids(rootNode, GetFreshItem);
        }

        public void UpdateNodeWithKids(TreeNode node, Func<TItem, TItem> GetFreshItem)
        {
            UpdateNode(node, GetFreshItem);
            foreach (TreeNode kid in node.Nodes) UpdateNodeWithKids(kid, GetFreshItem);
        }

        public void UpdateNode(TreeNode node, Func<TItem, TItem> GetFreshItem)
        {
            var item   = GetItem(node);
            if (item != null){
                // With a null GetFreshItem, the node keeps its item and only its display is
                // refreshed.
                if (GetFreshItem != null) {
                    item   = GetFreshItem(item);
                    SetItem(node, item);
                }

                node.Text  = FceGetItemName(item);
                if (FceGetImageIndex != null) node.ImageIndex = FceGetImageIndex(node);
                // Without FceGetSelectedImageIndex, the selected image is the same as the normal
                // image.
                if (FceGetSelectedImageIndex != null) node.SelectedImageIndex = FceGetSelectedImageIndex(node); else node.SelectedImageIndex = node.ImageIndex; 
                var sTooltip = FceGetTooltipText?.Invoke(item);
                // An empty tooltip leaves any earlier tooltip on the node. A non-empty one also
                // turns on tooltips for the whole tree.
                if (sTooltip.IsNotEmpty())
                {
                    node.ToolTipText                  = sTooltip;
                    node.TreeView.ShowNodeToolTips    = true;
                }
            }
        }

        private void AddNextLevelKids(TreeNode nodeParent, TItem parent)
        {
            var kids   = FceGetKids(parent);
            foreach (TItem item in kids)
            {
                TreeNode nodeKid   = new TreeNode() { Tag = item };
                // The node is added before UpdateNode runs, so node.TreeView is available for the
                // tooltip setting.
                nodeParent.Nodes.Add(nodeKid);
                this.UpdateNode(nodeKid, null);
                AddNextLevelKids(nodeKid, item);
            }
        }

        private TItem GetItem(TreeNode node)
        {
            // A null node, such as no selection, gives default(TItem).
            if (node != null) return (TItem) node.Tag;
            return default(TItem);
        }

        private void SetItem(TreeNode node, TItem item)
        {
            node.Tag =  item;
        }

        public TreeNode SelectedNode
        {
            get { return this.TreeView.SelectedNode; }
            set { this.TreeView.SelectedNode = value; }
        }

        
        private void GetExpandedNodes(TreeNodeCollection nodes, Mnozina<int> arrExpandedNodes)
        {
            foreach (TreeNode node in nodes)
            {
                // Collapsed nodes and all of their descendants are skipped.
                if (!node.IsExpanded) continue;
                arrExpandedNodes.Add(GetUniqueValue(node));
                GetExpandedNodes(node.Nodes, arrExpandedNodes);
            }
        }

        public int GetUniqueValue(TreeNode node)
        {
            // This ID keys both expansion and selection restore. Nodes sharing an ID share
            // expansion state, and only the first one found is reselected.
            return FceGetItemID(this.GetItem(node));
        }
    }
}
