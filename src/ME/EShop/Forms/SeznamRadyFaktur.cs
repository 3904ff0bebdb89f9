using System;
using System.Linq;
using ME.DataGridEx;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// List window of the invoice number series (FakturaRada) with the template each prints with, read from the cached data manager. Nový/Otevřít open FormFakturaRada.
	/// </summary>
	public class SeznamRadyFaktur : FormFullDataGrid
	{
		private MasterInfo Master { get; }

		protected override GridFormatter GridFormatter => GridFormat;

		/// <summary>
		/// All cached rows; a non-null predicate filters them in memory.
		/// </summary>
		protected override object[] GetDataSource(Func<object, bool> funWhere)
		{
			var ret = Master.DataManagerCached.SelectAll<DataEx.FakturaRada>().ToArray();
			if (funWhere != null)
				ret = ret.Where(a => funWhere(a)).ToArray();
			return ret;
		}

		/// <summary>
		/// Editing form for a single series, bound to the same Master as this list.
		/// </summary>
		protected override IFormBasic CreateEditingForm()
		{
			return new FormFakturaRada(Master);
		}

		public SeznamRadyFaktur(MasterInfo master)
		{
			this.Master = master;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SeznamRadyFaktur
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 448);
			this.Name = "SeznamRadyFaktur";
			this.Text = "Řady faktur";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Columns of the list (the data class has no GridFormat of its own).
		/// </summary>
		private static GridFormatter GridFormat
		{
			get
			{
				var f = new GridFormatter();
				f.AddColumnFormatter("ID", "Řada", typeof(System.Windows.Forms.DataGridTextBoxColumn), 60);
				f.AddColumnFormatter("Sablona.Nazev", "Šablona", typeof(System.Windows.Forms.DataGridTextBoxColumn), 200);
				return f;
			}
		}
	}
}
