using System.Windows.Forms;

namespace ME.WinForm {
	public class TreeViewEx : System.Windows.Forms.TreeView {

		#region Properties
		/// <summary>
		/// An abstraction of the functionality the Customer module needs
		/// to provide in order for this TreeView to be initialized
		/// with nodes for each object
		/// </summary>
		public ITreeViewNotify Provider {
			get { return provider; }
			set { provider = value; }
		}

		/// <summary>
		/// The object responsible for the initialization of the treeview
		/// with correct nodes and handling notifications.
		/// </summary>
		private ITreeViewNotify provider = null;
		#endregion Properties

		#region Auto-Generated Code
		public TreeViewEx() { }
		#endregion Auto-Generated Code

		#region Event Handling
		protected override void OnKeyPress(KeyPressEventArgs e) {
			if (provider != null) {
				// A true result means the provider consumed the key, so the base TreeView never
				// sees it.
				if (provider.NotifyOnKeyPress(e) == true) return;
			}//if
			base.OnKeyPress (e);
		}//meth OnKeyPress
		#endregion Event Handling

	}//class TreeViewEx
}//namespace
