using System;
using System.Linq;
using ME.DataGridEx;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// List window of the order states (ObjednavkaExStav) by their sort order, read from the cached
	/// data manager. Rows are edited in the ObjednavkaExStav form.
	/// </summary>
	public class SeznamStavuObjednavek : FormFullDataGrid
	{
		/// <summary>
		/// Shows the list and disposes the window once ShowIt returns. The old-style list has no
		/// caller to notify, so caller is not used.
		/// </summary>
		public static void Run(MasterInfo master, IClosingForm caller = null)
		{
			using (SeznamStavuObjednavek dlg = new SeznamStavuObjednavek(master))
			{
				dlg.ShowIt(null, null);
			}
		}

		private MasterInfo Master { get; }

		protected override GridFormatter GridFormatter => DataEx.ObjednavkaExStav.GridFormat;

		/// <summary>
		/// All cached states by Poradi; a non-null predicate filters them in memory.
		/// </summary>
		protected override object[] GetDataSource(Func<object, bool> funWhere)
		{
			var ret = Master.DataManagerCached.SelectAll<DataEx.ObjednavkaExStav>().OrderBy(a => a.Poradi).ToArray();
			if (funWhere != null)
				ret = ret.Where(a => funWhere(a)).ToArray();
			return ret;
		}

		protected override IFormBasic CreateEditingForm()
		{
			return new ObjednavkaExStav(Master);
		}

		public SeznamStavuObjednavek(MasterInfo master)
		{
			this.Master = master;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SeznamStavuObjednavek
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 448);
			this.Name = "SeznamStavuObjednavek";
			this.Text = "Stavy objednávek";
			this.ResumeLayout(false);
		}
	}
}
