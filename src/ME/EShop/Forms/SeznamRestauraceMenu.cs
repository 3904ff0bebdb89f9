using System;
using System.Linq;
using ME.DataGridEx;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// List window of the restaurant's daily menus (RestauraceMenu), read from the cached data manager. Nový/Otevřít open FormRestauraceMenu.
	/// </summary>
	public class SeznamRestauraceMenu : FormFullDataGrid
	{
		/// <summary>
		/// Shows the list and disposes the window once ShowIt returns.
		/// </summary>
		public static void RunForm(MasterInfo master)
		{
			using (SeznamRestauraceMenu dlg = new SeznamRestauraceMenu(master))
			{
				dlg.ShowIt(null, null);
			}
		}

		private MasterInfo Master { get; }

		protected override GridFormatter GridFormatter => DataEx.RestauraceMenu.GridFormat;

		/// <summary>
		/// All cached rows; a non-null predicate filters them in memory.
		/// </summary>
		protected override object[] GetDataSource(Func<object, bool> funWhere)
		{
			var ret = Master.DataManagerCached.SelectAll<DataEx.RestauraceMenu>().ToArray();
			if (funWhere != null)
				ret = ret.Where(a => funWhere(a)).ToArray();
			return ret;
		}

		/// <summary>
		/// Editing form for a single daily menu, bound to the same Master as this list.
		/// </summary>
		protected override IFormBasic CreateEditingForm()
		{
			return new FormRestauraceMenu(Master);
		}

		public SeznamRestauraceMenu(MasterInfo master)
		{
			this.Master = master;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SeznamRestauraceMenu
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 448);
			this.Name = "SeznamRestauraceMenu";
			this.Text = "Menu";
			this.ResumeLayout(false);
		}
	}
}
