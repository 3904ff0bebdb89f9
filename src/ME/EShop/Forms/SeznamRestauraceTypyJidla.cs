using System;
using System.Linq;
using ME.DataGridEx;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// List window of the dish types (RestauraceTypJidla), read from the cached data manager. Nový/Otevřít open FormRestauraceTypJidla.
	/// </summary>
	public class SeznamRestauraceTypyJidla : FormFullDataGrid
	{
		/// <summary>
		/// Shows the list and disposes the window once ShowIt returns.
		/// </summary>
		public static void RunForm(MasterInfo master)
		{
			using (SeznamRestauraceTypyJidla dlg = new SeznamRestauraceTypyJidla(master))
			{
				dlg.ShowIt(null, null);
			}
		}

		private MasterInfo Master { get; }

		protected override GridFormatter GridFormatter => DataEx.RestauraceTypJidla.GridFormat;

		/// <summary>
		/// All cached rows; a non-null predicate filters them in memory.
		/// </summary>
		protected override object[] GetDataSource(Func<object, bool> funWhere)
		{
			var ret = Master.DataManagerCached.SelectAll<DataEx.RestauraceTypJidla>().ToArray();
			if (funWhere != null)
				ret = ret.Where(a => funWhere(a)).ToArray();
			return ret;
		}

		/// <summary>
		/// Editing form for a single dish type, bound to the same Master as this list.
		/// </summary>
		protected override IFormBasic CreateEditingForm()
		{
			return new FormRestauraceTypJidla(Master);
		}

		public SeznamRestauraceTypyJidla(MasterInfo master)
		{
			this.Master = master;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SeznamRestauraceTypyJidla
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 448);
			this.Name = "SeznamRestauraceTypyJidla";
			this.Text = "Typy jídel";
			this.ResumeLayout(false);
		}
	}
}
