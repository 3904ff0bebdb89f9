/*
 * Shows every order in a grid, highest ID first, and adds invoicing, printing and clipboard export
 * on top of the generic list handling. The constructor resets cached orders and order items, then
 * configures a Bridge with load, save, delete, edit and closing hooks. It then hands the form,
 * data manager, Bridge and toolbar to a SeznamProcesor, whose ShowRun displays the form from Run.
 * The grid selection decides which toolbar buttons are enabled. The invoice buttons act on the
 * selected order only when it is not dirty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FentaNex.Collections.Generic;
using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using ME.EShop;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
	/// <summary>
	/// Summary description for Seznam.
	/// </summary>
	public class SeznamObjednavek : System.Windows.Forms.Form, IClosingForm
	{
		#region Controls
		private DataGridView dataGrid;
		private ToolStrip toolStrip1;
		private ToolStripButton toolStripButton_Otevrit;
		private ToolStripButton toolStripButton_Smazat;
		private ToolStripButton toolStripButton_UlozitZmeny;
		private ToolStripButton toolStripButton_Vytisknout;
		private ToolStripContainer toolStripContainer1;
		private ToolStripButton toolStripButton_ExportVybranychObjednavek;
		private ToolStripButton toolStripButton_Faktura;
		private ToolStripButton toolStripButton_PDFFaktura;
		private ToolStrip toolStrip3;
		private ToolStripLabel toolStripLabel3;
		private ToolStripTextBox toolStripTextBox_Search;
		private ToolStripLabel toolStripLabel2;
		#endregion
		#region BasicSettings

		private MasterInfo Master { get; }
		private Bridge<Objednavka> Bridge { get; }
		private SeznamProcesor<Objednavka> Procesor { get; }
		public IClosingForm _caller { get; set; }
		/// <summary>
		/// Resolved through Master on every access, so it always follows whatever data manager
		/// Master currently caches.
		/// </summary>
		public IDataManager DataSource => Master.DataManagerCached;

		public static void Run(MasterInfo master, IClosingForm caller = null)
		{
			using (var form = new SeznamObjednavek(master, caller))
			{
				form.Procesor.ShowRun();
			}
		}

		#endregion
		#region Ctor(s) + Dispose + CleanUp

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SeznamObjednavek(MasterInfo master, IClosingForm caller)
		{
			this.Master = master;
			this._caller = caller;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// vyčištění
			var dm = master.DataManagerCached;
			// Skipped when no cached data manager exists; otherwise both order types are reset
			// before the Bridge is set up and loads.
			if (dm != null)
			{
				dm.Reset<Objednavka>();
				dm.Reset<PolozkaObjednavky>();
			}

			// I. PŘÍPRAVA
			// 1. NÁSTROJOVÁ LIŠTA
			SetToolbarButtons();

			// 2. TITLE
			this.Bridge = new Bridge<Objednavka>(this.dataGrid, "SeznamObjednavek");
			this.Bridge.ToolStripSearch = toolStripTextBox_Search;

			this.Bridge.FceTitleText = () => string.Format("Seznam objednávek");
			this.Bridge.Text_OznačenouStránku = "označenou objednávku";
			this.Bridge.Text_OznačenéStránky = "označené objednávky";
			this.Bridge.MessageText_1Stránky = "objednávky";
			this.Bridge.MessageText_Stránek = "objednávek";

			// II. NAČÍTÁNÍ
			// 1. NAČÍTÁNÍ
			Bridge.SetLoad(() => DataSource.SelectAll<Objednavka>()
				.GetSortDesc(a => a.ID).ToArray()
			);

			// 3. SAVE
			Bridge.SetSave(a => a.UpdateSmart(), this.toolStripButton_UlozitZmeny);

			Bridge.SetDelete(a => a.Delete(), this.toolStripButton_Smazat, false);

			// 2. EDIT
			Bridge.SetEditRows(a => ObjednavkaForm.RunForm(DataSource, this, a), this.toolStripButton_Otevrit);

			// 3. HOOK ON FORM
			Bridge.SetHookOnFormClosing();

			// III. NASTAVENÍ VZHLEDU TABULKY
			GridSettings.SetGridObjednavkaX(Bridge);

			// IV. DALŠÍ KONTROLY NA ZAČÁTKU
			this.dataGrid.SelectionChanged += DataGrid_SelectionChanged;
			// Called once by hand to set the initial button states. It must stay after the Bridge
			// assignment because the handler reads Bridge.
			DataGrid_SelectionChanged(null, null);
			this.Procesor = new SeznamProcesor<Objednavka>(this, master.DataManagerCached, this.Bridge, toolStrip1);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		private void SetToolbarButtons()
		{
			var data=DataSource.SelectAll<FakturaRada>().ToArray();
			// With no FakturaRada rows at all, the invoice button is removed from the toolbar
			// rather than disabled; the later Enabled assignments still set the detached button.
			if(data.Length==0)toolStripButton_Faktura.RemoveFromOwner();
		}

		private void DataGrid_SelectionChanged(object sender, EventArgs e)
		{
			toolStripButton_Vytisknout.Enabled = Bridge.SelectedItem_NotDirty != null;
			toolStripButton_Faktura.Enabled = this.EnablovatButtonFaktura;
			toolStripButton_PDFFaktura.Enabled = this.SelectedItemFaktura != null;
		}

		/// <summary>
		/// Yields the invoice only when the selected, non-dirty order has exactly one. No
		/// selection, a dirty one, zero invoices or two or more all give null, which disables the
		/// PDF button and changes what the invoice button does.
		/// </summary>
		private FakturaUni SelectedItemFaktura
		{
			get
			{
				var faktury = Bridge.SelectedItem_NotDirty?.Faktury;
				if (faktury != null && faktury.Length == 1) return faktury[0];
				return null;
			}
		}

		/// <summary>
		/// True for an order with a single invoice, which the button then opens, or otherwise for
		/// an order whose JeCoExpedovat is true, for which it creates one; false without a
		/// selection.
		/// </summary>
		private bool EnablovatButtonFaktura
		{
			get
			{
				if (this.SelectedItemFaktura != null) return true;
				if (Bridge.SelectedItem_NotDirty != null)
				{
					return Bridge.SelectedItem_NotDirty.JeCoExpedovat;
				}

				return false;				
			}
		}

		private void ToolStripButton_Vytisknout_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				// Works on every selected row, although enabling looked only at the single
				// non-dirty selection. Each order waits 1.5 s after PripravTisk, so five orders
				// take at least 7.5 s.
				Objednavka[] vybraneObjednavky = Bridge.SelectedItems;
				foreach (var objednavka in vybraneObjednavky)
				{
					objednavka.PripravTisk();
					System.Threading.Thread.Sleep(1500);
				}
			});
		}

		private void ToolStripButton_ExportVybranychObjednavek_Click(object sender, EventArgs e)
		{
			try
			{
				var vybraneObjednavky = Bridge.SelectedItems;

				if (vybraneObjednavky == null || vybraneObjednavky.Length == 0) return;

				// Builds tab-separated text: a header row and a blank line. Then each order gets a
				// row of date, number, customer and price without VAT, followed by one indented
				// row per item, with a blank line between orders.
				var celkem = new StringBuilder();

				celkem.Append("Vytvořeno\t");
				celkem.Append("Č. objednávky\t");
				celkem.Append("Zákazník\t");
				celkem.Append("Cena bez DPH a bez dopravy\t");
				celkem.Append("Uskutečněno ANO/NE\t");
				celkem.Append("Poznámka\n");
				celkem.Append("\n");

				decimal sumaCen;
				sumaCen = 0;

				// Orders are listed by creation date, oldest first, whatever order the grid shows.
				foreach (var item in vybraneObjednavky.GetSortAsc(a => a.DatumVznikuObjednavky))
				{
					celkem.Append(item.DatumVznikuObjednavky.Date.ToShortDateString() + "\t");
					celkem.Append(item.CisloObjednavky.ToString() + "\t");
					celkem.Append(item.CelyNazevZakaznika + "\t");
					celkem.Append(item.CenaPolozekBezDPH.ToString() + " Kč\t");
					celkem.Append("\t");
					celkem.Append("\n");

					foreach (var nekdo in item.Polozky)
					{
						celkem.Append("\t");
						celkem.Append("\t");

						celkem.Append(nekdo.NazevDoObjednavkyPlochy + "(" + nekdo.Pocet.ToString() + " ks)\n");
					}

					celkem.Append("\n");

					sumaCen += item.CenaPolozekBezDPH;
				}

				celkem.Append("\n");
				// The three tabs place the total under the price column; orders of 100 and 250
				// give 350 Kč.
				celkem.Append("Celkem:\t\t\t" + sumaCen.ToString() + " Kč");

				ME.Ut.Clipboard.SetTextToClipboard(celkem.ToString());

				ME.Ut.Message.Info("Objednávky jsou zkopírovány do schránky");
			}
			catch (Exception exc)
			{
				ME.Ut.Message.Error(exc);
			}
		}

		private void ToolStripButton_Faktura_Click(object sender, EventArgs e)
		{
			this.TryFunWait(() =>
			{
				var faktura = this.SelectedItemFaktura;
				if (faktura != null)
				{
					FakturaUniForm.RunForm(DataSource, this, faktura);
					return;
				}

				var objednavka = Bridge.SelectedItem_NotDirty;
				if (objednavka != null && objednavka.JeCoExpedovat)
				{
					if (ME.Ut.Message.QuestionYNC_B(
						    "Chcete vyexpedovat všechno zboží z této objednávky a vystavit na něj fakturu?"))
					{
						// Reuses the first expedition that still has no invoice. Only when none
						// exists is the rest of the order expedited into a new one, and the flag
						// records this so it can be undone.
						var expedice = objednavka.Expedice.Where(a => a.FakturaUni == null).FirstOrDefault();
						var uplne_nove_expedice = false;
						if (expedice == null)
						{
							expedice = objednavka.ExpedujZbytekFaktury();
							uplne_nove_expedice = true;
						}

						var f = FakturaUniForm.RunForm(DataSource, this, expedice);
						// If the invoice form returns nothing or an invoice with ID 0, a newly
						// created expedition is deleted again; a reused one is left as it was.
						if ((f == null || f.ID == 0) & uplne_nove_expedice)
						{
							expedice.DeleteSmart();
							return;
						}

						if (f == null)
							return;
						else
						{
							// The grid is reloaded before the PDF opens, so the list reflects the
							// new invoice.
							Bridge.LoadAll();
							f.ShowFakturaPDF();
						}
					}
				}
			});
		}

		private void ToolStripButton_PDFFaktura_Click(object sender, EventArgs e)
		{
			var faktura = this.SelectedItemFaktura;
			faktura?.ShowFakturaPDF();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeznamObjednavek));
			this.dataGrid = new System.Windows.Forms.DataGridView();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton_Otevrit = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_UlozitZmeny = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Faktura = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_PDFFaktura = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Vytisknout = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Smazat = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_ExportVybranychObjednavek = new System.Windows.Forms.ToolStripButton();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.toolStrip3 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripTextBox_Search = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.toolStrip3.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid
			// 
			this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid.Location = new System.Drawing.Point(0, 0);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.Size = new System.Drawing.Size(784, 320);
			this.dataGrid.TabIndex = 0;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButton_Otevrit,
			this.toolStripButton_UlozitZmeny,
			this.toolStripButton_Faktura,
			this.toolStripButton_PDFFaktura,
			this.toolStripButton_Vytisknout,
			this.toolStripButton_Smazat,
			this.toolStripButton_ExportVybranychObjednavek});
			this.toolStrip1.Location = new System.Drawing.Point(3, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(638, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButton_Otevrit
			// 
			this.toolStripButton_Otevrit.Image = global::ME.KlientForms.Properties.Resources.mail_new;
			this.toolStripButton_Otevrit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_Otevrit.Name = "toolStripButton_Otevrit";
			this.toolStripButton_Otevrit.Size = new System.Drawing.Size(63, 22);
			this.toolStripButton_Otevrit.Text = "Otevřít";
			// 
			// toolStripButton_UlozitZmeny
			// 
			this.toolStripButton_UlozitZmeny.Image = global::ME.KlientForms.Properties.Resources.disk;
			this.toolStripButton_UlozitZmeny.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_UlozitZmeny.Name = "toolStripButton_UlozitZmeny";
			this.toolStripButton_UlozitZmeny.Size = new System.Drawing.Size(95, 22);
			this.toolStripButton_UlozitZmeny.Text = "Uložit změny";
			// 
			// toolStripButton_Faktura
			// 
			this.toolStripButton_Faktura.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Faktura.Image")));
			this.toolStripButton_Faktura.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_Faktura.Name = "toolStripButton_Faktura";
			this.toolStripButton_Faktura.Size = new System.Drawing.Size(66, 22);
			this.toolStripButton_Faktura.Text = "Faktura";
			this.toolStripButton_Faktura.Click += new System.EventHandler(this.ToolStripButton_Faktura_Click);
			// 
			// toolStripButton_PDFFaktura
			// 
			this.toolStripButton_PDFFaktura.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_PDFFaktura.Image")));
			this.toolStripButton_PDFFaktura.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_PDFFaktura.Name = "toolStripButton_PDFFaktura";
			this.toolStripButton_PDFFaktura.Size = new System.Drawing.Size(88, 22);
			this.toolStripButton_PDFFaktura.Text = "PDF faktura";
			this.toolStripButton_PDFFaktura.Click += new System.EventHandler(this.ToolStripButton_PDFFaktura_Click);
			// 
			// toolStripButton_Vytisknout
			// 
			this.toolStripButton_Vytisknout.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Vytisknout.Image")));
			this.toolStripButton_Vytisknout.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_Vytisknout.Name = "toolStripButton_Vytisknout";
			this.toolStripButton_Vytisknout.Size = new System.Drawing.Size(83, 22);
			this.toolStripButton_Vytisknout.Text = "Vytisknout";
			this.toolStripButton_Vytisknout.Click += new System.EventHandler(this.ToolStripButton_Vytisknout_Click);
			// 
			// toolStripButton_Smazat
			// 
			this.toolStripButton_Smazat.Image = global::ME.KlientForms.Properties.Resources.mail_delete1;
			this.toolStripButton_Smazat.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_Smazat.Name = "toolStripButton_Smazat";
			this.toolStripButton_Smazat.Size = new System.Drawing.Size(65, 22);
			this.toolStripButton_Smazat.Text = "Smazat";
			// 
			// toolStripButton_ExportVybranychObjednavek
			// 
			this.toolStripButton_ExportVybranychObjednavek.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton_ExportVybranychObjednavek.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_ExportVybranychObjednavek.Image")));
			this.toolStripButton_ExportVybranychObjednavek.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_ExportVybranychObjednavek.Name = "toolStripButton_ExportVybranychObjednavek";
			this.toolStripButton_ExportVybranychObjednavek.Size = new System.Drawing.Size(166, 22);
			this.toolStripButton_ExportVybranychObjednavek.Text = "Export vybraných objednávek";
			this.toolStripButton_ExportVybranychObjednavek.Click += new System.EventHandler(this.ToolStripButton_ExportVybranychObjednavek_Click);
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.AutoScroll = true;
			this.toolStripContainer1.ContentPanel.Controls.Add(this.dataGrid);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(784, 320);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(784, 370);
			this.toolStripContainer1.TabIndex = 2;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip3);
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
			// 
			// toolStrip3
			// 
			this.toolStrip3.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripLabel3,
			this.toolStripTextBox_Search,
			this.toolStripLabel2});
			this.toolStrip3.Location = new System.Drawing.Point(3, 25);
			this.toolStrip3.Name = "toolStrip3";
			this.toolStrip3.Size = new System.Drawing.Size(235, 25);
			this.toolStrip3.TabIndex = 4;
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size(35, 22);
			this.toolStripLabel3.Text = "Najít:";
			// 
			// toolStripTextBox_Search
			// 
			this.toolStripTextBox_Search.Name = "toolStripTextBox_Search";
			this.toolStripTextBox_Search.Size = new System.Drawing.Size(170, 25);
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripLabel2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLabel2.Image")));
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(16, 22);
			this.toolStripLabel2.Text = "Hledat:";
			// 
			// SeznamObjednavek
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 370);
			this.Controls.Add(this.toolStripContainer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(500, 300);
			this.Name = "SeznamObjednavek";
			this.Text = "Seznam objednávek";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.toolStrip3.ResumeLayout(false);
			this.toolStrip3.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
