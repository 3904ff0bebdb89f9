using System;
using System.Linq;
using ME.DataGridEx;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// List window of the travel agency's payments (Platba), read from the cached data manager. Nový/Otevřít open FormPlatba.
	/// </summary>
	public class SeznamPlateb : FormFullDataGrid
	{
		private MasterInfo Master { get; }

		protected override GridFormatter GridFormatter => GridFormat;

		/// <summary>
		/// All cached rows; a non-null predicate filters them in memory.
		/// </summary>
		protected override object[] GetDataSource(Func<object, bool> funWhere)
		{
			var ret = Master.DataManagerCached.SelectAll<DataEx.Platba>().ToArray();
			if (funWhere != null)
				ret = ret.Where(a => funWhere(a)).ToArray();
			return ret;
		}

		/// <summary>
		/// Editing form for a single payment, bound to the same Master as this list.
		/// </summary>
		protected override IFormBasic CreateEditingForm()
		{
			return new FormPlatba(Master);
		}

		public SeznamPlateb(MasterInfo master)
		{
			this.Master = master;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SeznamPlateb
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 448);
			this.Name = "SeznamPlateb";
			this.Text = "Platby";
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
				f.AddColumnFormatter("Datum", "Datum", typeof(System.Windows.Forms.DataGridTextBoxColumn), 90);
				f.AddColumnFormatter("Castka", "Částka", typeof(System.Windows.Forms.DataGridTextBoxColumn), 90);
				f.AddColumnFormatter("VS", "VS", typeof(System.Windows.Forms.DataGridTextBoxColumn), 90);
				f.AddColumnFormatter("KS", "KS", typeof(System.Windows.Forms.DataGridTextBoxColumn), 50);
				f.AddColumnFormatter("SS", "SS", typeof(System.Windows.Forms.DataGridTextBoxColumn), 90);
				f.AddColumnFormatter("Subjekt.Email", "E-mail plátce", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
				return f;
			}
		}
	}
}
