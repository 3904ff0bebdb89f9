using System;
using System.Linq;
using ME.DataGridEx;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// List window of the travel agency's invoices (Faktura), read from the cached data manager. Nový/Otevřít open FormFaktura.
	/// </summary>
	public class SeznamFaktur : FormFullDataGrid
	{
		private MasterInfo Master { get; }

		protected override GridFormatter GridFormatter => GridFormat;

		/// <summary>
		/// All cached rows; a non-null predicate filters them in memory.
		/// </summary>
		protected override object[] GetDataSource(Func<object, bool> funWhere)
		{
			var ret = Master.DataManagerCached.SelectAll<DataEx.Faktura>().ToArray();
			if (funWhere != null)
				ret = ret.Where(a => funWhere(a)).ToArray();
			return ret;
		}

		/// <summary>
		/// Editing form for a single invoice, bound to the same Master as this list.
		/// </summary>
		protected override IFormBasic CreateEditingForm()
		{
			return new FormFaktura(Master);
		}

		public SeznamFaktur(MasterInfo master)
		{
			this.Master = master;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SeznamFaktur
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 448);
			this.Name = "SeznamFaktur";
			this.Text = "Faktury";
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
				f.AddColumnFormatter("CisloFaktury", "Číslo faktury", typeof(System.Windows.Forms.DataGridTextBoxColumn), 100);
				f.AddColumnFormatter("DatumVystaveni", "Vystaveno", typeof(System.Windows.Forms.DataGridTextBoxColumn), 90);
				f.AddColumnFormatter("DatumSplatnosti", "Splatnost", typeof(System.Windows.Forms.DataGridTextBoxColumn), 90);
				f.AddColumnFormatter("VariabilniSymbol", "VS", typeof(System.Windows.Forms.DataGridTextBoxColumn), 90);
				f.AddColumnFormatter("ZbyvaUhradit", "Zbývá uhradit", typeof(System.Windows.Forms.DataGridTextBoxColumn), 90);
				f.AddColumnFormatter("Odeslano", "Odesláno", typeof(System.Windows.Forms.DataGridBoolColumn), 60);
				return f;
			}
		}
	}
}
