using System;
using System.Linq;
using ME.DataGridEx;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// List window of the travel agency's partners (CKPartner), read from the cached data manager. Nový/Otevřít open FormCKPartner (its company through a CKPartnerShell).
	/// </summary>
	public class SeznamCKPartneru : FormFullDataGrid
	{
		private MasterInfo Master { get; }

		protected override GridFormatter GridFormatter => DataEx.CKPartner.GridFormat;

		/// <summary>
		/// All cached rows; a non-null predicate filters them in memory.
		/// </summary>
		protected override object[] GetDataSource(Func<object, bool> funWhere)
		{
			var ret = Master.DataManagerCached.SelectAll<DataEx.CKPartner>().ToArray();
			if (funWhere != null)
				ret = ret.Where(a => funWhere(a)).ToArray();
			return ret;
		}

		/// <summary>
		/// Editing form for a single partner, bound to the same Master as this list.
		/// </summary>
		protected override IFormBasic CreateEditingForm()
		{
			return new FormCKPartner(Master);
		}

		public SeznamCKPartneru(MasterInfo master)
		{
			this.Master = master;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SeznamCKPartneru
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 448);
			this.Name = "SeznamCKPartneru";
			this.Text = "Partneři";
			this.ResumeLayout(false);
		}
	}
}
