/*
 * Shows a fixed-size dialog with a three-row financial summary of reservations. ShowIt first sums
 * every reservation from CKRezervace.GetAktivniRezervace into a tour row or a non-tour row, and
 * also into a totals row. It then fills the grid and opens the form modally. The nested Prehled
 * class holds one row's sums and also defines the grid columns, so column layout and row values
 * live in one place.
 */
#pragma warning disable CS1591, CS1573, CS0419, CS1574, CS8618, CS0067
using System.Windows.Forms;
using System.Diagnostics;
using ME.WinForm;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.DataGridEx;

namespace ME.EShop.Forms
{
	public class CKFinancniStatistikaForm : Form
	{
		private System.Windows.Forms.Label label1;
		private ME.DataGridEx.DataGridView dataGridView_CelkovyPrehled;
		private System.Windows.Forms.Button button_OK;

		/// <summary>
		/// The data manager comes from the constructor and is read only when ComputeCelkovyPrehled
		/// fetches reservations.
		/// </summary>
		private IDataManager DataSource { get; }

		/// <summary> Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

		public CKFinancniStatistikaForm(IDataManager dataSource)
		{
			DataSource = dataSource;
			InitializeComponent();
		}

		/// <summary>
		/// Data is loaded before ShowDialog because ShowDialog blocks until the dialog closes;
		/// calling ShowIt again would run FillDataGridView on the same grid a second time.
		/// </summary>
		public void ShowIt()
		{
			LoadData();
			ShowDialog();
		}

		private void LoadData()
		{
			Prehled[] arrPrehled = ComputeCelkovyPrehled();
			Prehled.FillDataGridView(arrPrehled, dataGridView_CelkovyPrehled);
		}

		private Prehled[] ComputeCelkovyPrehled()
		{
			// Index 0 collects tours, index 1 everything else, and index 2 the sum of both; with
			// no reservations all three rows stay at zero.
			Prehled[] arrPrehled = new[]
			{
				new Prehled(),
				new Prehled(),
				new Prehled(),
			};
			arrPrehled[0].Nazev = "Zájezdy";
			arrPrehled[1].Nazev = "Nezájezdy";
			arrPrehled[2].Nazev = "Celkem";

			Prehled allP = arrPrehled[2];

			CKRezervace[] arrAR = CKRezervace.GetAktivniRezervace(DataSource);
			foreach (CKRezervace aRez in arrAR)
			{
				// Each amount is added twice, once to its category row and once to the totals row.
				// For a tour priced at 1000 and another reservation at 500, Celkem reads 1000, 500
				// and 1500.
				Prehled p = (aRez.JeZajezd) ? arrPrehled[0] : arrPrehled[1];
				p.Uhrazene += aRez.Zaplaceno_Default;
				p.Neuhrazene += aRez.ZbyvaDoplatit_Majitel_Default;
				p.Celkem += aRez.CelkovaCenaSDPH_Default;

				allP.Uhrazene += aRez.Zaplaceno_Default;
				allP.Neuhrazene += aRez.ZbyvaDoplatit_Majitel_Default;
				allP.Celkem += aRez.CelkovaCenaSDPH_Default;

				// This debug trace prints CelkovaCenaSDPH_Majitel_Default rather than the
				// CelkovaCenaSDPH_Default summed above, so its figures need not match the grid.
				Debug.WriteLine
				(
					aRez.CisloRezervace + "\t"
					+ aRez.ObjednavatelNazev + "\t"
					+ aRez.TerminOd.ToShortDateString() + "\t"
					+ aRez.TerminDo.ToShortDateString() + "\t"
					+ aRez.CelkovaCenaSDPH_Majitel_Default + " Kč" + "\t"
					+ aRez.Zaplaceno_Default + " Kč"
				);
			}

			return arrPrehled;
		}

		#region private class Prehled -------------------------------------------------------------

		private class Prehled
		{
			private string strNazev;
			private decimal decUhrazene;
			private decimal decNeuhrazene;
			private decimal decCelkem;
			private decimal decVyplaceneProvize;

			public string Nazev
			{
				get { return strNazev; }
				set { strNazev = value; }
			}

			public decimal Uhrazene
			{
				get { return decUhrazene; }
				set { decUhrazene = value; }
			}

			public decimal Neuhrazene
			{
				get { return decNeuhrazene; }
				set { decNeuhrazene = value; }
			}

			public decimal Celkem
			{
				get { return decCelkem; }
				set { decCelkem = value; }
			}

			public decimal VyplaceneProvize
			{
				get { return decVyplaceneProvize; }
				set { decVyplaceneProvize = value; }
			}

			/// <summary>
			/// Columns are added between EnterDesignMode and FinishDesignMode. Each row's values
			/// must follow the column order, and the last cell holds the Prehled object itself for
			/// the object column.
			/// </summary>
			public static void FillDataGridView(Prehled[] arrPrehled, ME.DataGridEx.DataGridView dataGrid)
			{
				dataGrid.EnterDesignMode();
				dataGrid.ReadOnly = true;
				dataGrid.AddTextColumn("Název", 110, false, false);
				dataGrid.AddDecimalColumn("Uhrazené", 70, "N2", false, false);
				dataGrid.AddDecimalColumn("Neuhrazené", 70, "N2", false, false);
				dataGrid.AddDecimalColumn("Celkem", 70, "N2", false, false);
				dataGrid.AddObjectColumn(typeof(Prehled));
				dataGrid.FinishDesignMode();

				foreach (Prehled p in arrPrehled)
					dataGrid.AddRow(new object[] { p.Nazev, p.Uhrazene, p.Neuhrazene, p.Celkem, p });
			}
		}
		#endregion

		#region Form Designer -------------------------------------------------------------------

		/// <summary> Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.dataGridView_CelkovyPrehled = new ME.DataGridEx.DataGridView();
			this.button_OK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_CelkovyPrehled)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Celkový přehled:";
			// 
			// dataGridView_CelkovyPrehled
			// 
			this.dataGridView_CelkovyPrehled.CaptionVisible = false;
			this.dataGridView_CelkovyPrehled.DataMember = "";
			this.dataGridView_CelkovyPrehled.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridView_CelkovyPrehled.Location = new System.Drawing.Point(24, 40);
			this.dataGridView_CelkovyPrehled.Name = "dataGridView_CelkovyPrehled";
			this.dataGridView_CelkovyPrehled.Size = new System.Drawing.Size(667, 104);
			this.dataGridView_CelkovyPrehled.Sort = "";
			this.dataGridView_CelkovyPrehled.TabIndex = 45;
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(592, 160);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 46;
			this.button_OK.Text = "OK";
			// 
			// CKFinancniStatistika
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(722, 200);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.dataGridView_CelkovyPrehled);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CKFinancniStatistika";
			this.Text = "Finanční statistika";
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_CelkovyPrehled)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
