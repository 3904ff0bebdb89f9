using System;
using System.Linq;
using ME.DataGridEx;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// List window of the travel agency's orderers (CKZakaznik), read from the cached data manager. Nový/Otevřít open CKZakaznikForm.
	/// </summary>
	public class SeznamObjednavatelu : FormFullDataGrid
	{
		private MasterInfo Master { get; }

		protected override GridFormatter GridFormatter => DataEx.CKZakaznik.GridFormat;

		/// <summary>
		/// All cached rows; a non-null predicate filters them in memory.
		/// </summary>
		protected override object[] GetDataSource(Func<object, bool> funWhere)
		{
			var ret = Master.DataManagerCached.SelectAll<DataEx.CKZakaznik>().ToArray();
			if (funWhere != null)
				ret = ret.Where(a => funWhere(a)).ToArray();
			return ret;
		}

		/// <summary>
		/// Editing form for a single orderer, bound to the same Master as this list.
		/// </summary>
		protected override IFormBasic CreateEditingForm()
		{
			return new CKZakaznikForm(Master);
		}

		public SeznamObjednavatelu(MasterInfo master)
		{
			this.Master = master;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SeznamObjednavatelu
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 448);
			this.Name = "SeznamObjednavatelu";
			this.Text = "Objednatelé";
			this.ResumeLayout(false);
		}
	}
}
