using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ME.WinForm {
	/// <summary>
	/// UserControl with a TreeView to mimic the implementation of a type-safe tree with a UI
	/// Methods of this class follow type Object because we do not know how to receive the type
	/// of provided nodes.  Thus, interfaces are difficult.  We would need the same function
	/// in the ITreeControlProvider to get a correct casting and that would defeat the purpose
	/// of the TreeControl.
	/// </summary>
	public class TreeControl : System.Windows.Forms.UserControl, ITreeViewNotify
	{
		/// <summary> Instance of type TreeViewEx. </summary>
		private TreeViewEx treeView;

		/// <summary> Reflects the current treeView.SelectedNode. </summary>
		public TreeNode SelectedNode {
			get { return treeView.SelectedNode; }
			set { treeView.SelectedNode = value; }
		}//prop

		/// <summary> Reflects the current treeView.Nodes. </summary>
		public TreeNodeCollection Nodes {
			get { return treeView.Nodes; }
		}//prop

		/// <summary>
		/// Provides access to the Tag associated with the current SelectedNode;
		/// not all tags keep a sync, you need this to get the correct Tag.
		/// </summary>
		public object SelectedTag {
			get {
				TreeNode nodeSelected = treeView.SelectedNode;
				if (nodeSelected != null) return nodeSelected.Tag; else return null;
			}//get
		}//prop SelectedTag

		/// <summary>
		/// Object responsible for providing the TreeControl with required data, such as the hierarchy of objects, their names and ID,
		/// also responsible for providing a context-relevant menu.
		/// </summary>
		private ITreeControlProvider provider = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

		public TreeControl() {
			InitializeComponent();
			treeView.Provider = this;
		}//ctor
		/// <summary>
		/// Loads data using the provided ITreeControlProvider implementation
		/// non-recursively, as we need to save expanded nodes and other useful
		/// information.  So we fill in the nodes recursively ourselves.
		/// </summary>
		/// <param name="provider">The object responsible for providing data via its methods.</param>
		public void LoadData(ITreeControlProvider provider) {
			this.provider = provider;

			// Expanded IDs and the selected ID are captured before Nodes.Clear, since the old
			// nodes are the only record of that state; the ID keys must be comparable with each
			// other for the SortedList.
			SortedList arrExpandedNodes = new SortedList();
			GetExpandedNodes(treeView.Nodes, arrExpandedNodes);
			// The selection is remembered by unique value, not by node, because every node is
			// rebuilt and old references would point at detached nodes.
			ValueType _oSelectedID = SelectedNode != null ? provider.GetUniqueValue(SelectedNode) : null;

			treeView.Nodes.Clear();

			// Load the root object node and all its children recursively.
			object objRoot = provider.GetRoot(); // returns e.g. Area, company, table
			if (objRoot != null) {
				TreeNode nodeRoot = new TreeNode(provider.GetName(objRoot)){Tag = objRoot};
				treeView.Nodes.Add(nodeRoot);
				AddNextLevelKids(nodeRoot, objRoot);
				// Expansion is restored only after the whole subtree exists, because
				// SetExpandedNodes walks the new nodes and needs their children in place.
				SetExpandedNodes(treeView.Nodes, arrExpandedNodes);
				// The root is always expanded, even if it was collapsed before the reload.
				nodeRoot.Expand();
			}//if

			// Select the node matching the selected ID.
			if (_oSelectedID != null) {
				// A missing selected ID leaves nothing selected; the search stops at the first
				// match.
				foreach (TreeNode nodeTop in treeView.Nodes) {
					TreeNode nodeSelected = FindNodeByUniqueID(nodeTop, _oSelectedID);
					if (nodeSelected != null) {
						// Select the node.
						treeView.SelectedNode = nodeSelected;
						break;
					}//if nodeSelected
				}//foreach
			}//if _oSelectedID
		}//meth LoadData

		#region AddQuick methods
		public bool NotifyOnKeyPress(KeyPressEventArgs e) {
			if (provider != null) return provider.NotifyKeyPress(e);
			return false;
		}//meth
		#endregion AddQuick methods

		#region Helper methods
		private System.Windows.Forms.TreeNode FindNodeByUniqueID(TreeNode node, ValueType nodeID) {
			ValueType nodeID2 = provider.GetUniqueValue(node);
			// GetUniqueValue must not return null for any node, or this Equals call throws.
			if (nodeID2.Equals(nodeID)) {
				return node;
			}//if node is the node we are looking for, return it
			else {
				// If not, check all of the nodes below this one recursively.
				foreach (TreeNode childNode in node.Nodes) {
					TreeNode nodeSelected = FindNodeByUniqueID(childNode, nodeID);
					if (nodeSelected != null) return nodeSelected;
				}//foreach
			}
			return null;
		}//meth

		/// <summary>
		/// Method that adds the next level of children objects to a parent TreeNode.
		/// </summary>
		/// <param name="nodeParent">The parent node.</param>
		/// <param name="parent">The parent object.</param>
		private void AddNextLevelKids(TreeNode nodeParent, object parent) {
			// Builds the full depth in one pass with no cycle check, so a provider whose kids lead
			// back to an ancestor recurses without end.
			foreach (object child in provider.GetKids(parent)) {
				TreeNode nodeChild = new TreeNode { Text = provider.GetName(child), Tag = child };
				nodeParent.Nodes.Add(nodeChild);
				AddNextLevelKids(nodeChild, child);
			}//foreach kid
		}//meth

		/// <summary>
		/// Fill the array with expanded node IDs recursively.
		/// </summary>
		/// <param name="arrExpandedNodes"></param>
		private void GetExpandedNodes(TreeNodeCollection nodes, SortedList arrExpandedNodes) {
			foreach (TreeNode node in nodes) {
				// Collapsed nodes are skipped together with their whole subtree, so an expanded
				// child under a collapsed parent is not remembered.
				if (!node.IsExpanded) continue;
				ValueType nodeID = provider.GetUniqueValue(node);
				// Used as a set: key and value are the same, and a repeated ID just overwrites its
				// entry.
				arrExpandedNodes[nodeID] = nodeID;
				GetExpandedNodes(node.Nodes, arrExpandedNodes);
			}//foreach
		}//meth

		/// <summary>
		/// Expand nodes np which ID matches one in the passed arraylist recursively.
		/// </summary>
		/// <param name="arrExpandedNodes"></param>
		private void SetExpandedNodes(TreeNodeCollection nodes, SortedList arrExpandedNodes) {
			foreach (TreeNode node in nodes) {
				ValueType nodeID = provider.GetUniqueValue(node);
				// Descends only into matched nodes, mirroring how GetExpandedNodes recorded them.
				if (arrExpandedNodes.ContainsKey(nodeID)) {
					node.Expand();
					SetExpandedNodes(node.Nodes, arrExpandedNodes);
				}//if
			}//foreach
		}//meth
		#endregion Helper methods

		#region Auto-Generated Code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.treeView = new TreeViewEx();
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.ImageIndex = -1;
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.SelectedImageIndex = -1;
			this.treeView.Size = new System.Drawing.Size(184, 176);
			this.treeView.TabIndex = 0;
			this.treeView.MouseUp += new MouseEventHandler(this.TreeView_MouseUp);
			// 
			// TreeControl
			// 
			this.Controls.Add(this.treeView);
			this.Name = "TreeControl";
			this.Size = new System.Drawing.Size(184, 176);
			this.ResumeLayout(false);
		}//meth InitializeComponent
		#endregion Component Designer generated code
		#endregion Auto-Generated Code

		#region TreeView Handling
		/// <summary> Responsible for sizing the treview to fit the size of the parent TreeControl. </summary>
		protected override void OnSizeChanged(System.EventArgs e) {
			int _iYPosition = treeView.Location.Y;
			// Keeps the tree's current top offset and fills the rest of the client area below it.
			int _iHeight = this.ClientSize.Height - _iYPosition;
			treeView.SetBounds(0, _iYPosition, this.ClientSize.Width, _iHeight);
			base.OnSizeChanged(e);
		}//meth OnSizeChanged

		private void TreeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (e.Button == MouseButtons.Right) {
				Point ptClick = new Point(e.X, e.Y);
				TreeNode nodeSelected = treeView.GetNodeAt(ptClick);
				if (nodeSelected != null) {
					// Select the node.
					treeView.SelectedNode = nodeSelected;
					// Create a context menu for the node.
					ContextMenu contextMenu = provider.GetContextMenu(nodeSelected);
					if (contextMenu != null) contextMenu.Show(treeView, ptClick);
				}//if
			}//if
		}//meth
		#endregion TreeView Handling

	}//class TreeControl
}//namespace
