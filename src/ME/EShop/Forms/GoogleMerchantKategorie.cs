/*
 * Shows every e-shop category with its Google Merchant equivalent and lets the user edit that
 * equivalent in a grid. Run builds the nested Seznam list form, which wires a DataGridView bridge
 * for loading, editing and saving Kategorie rows. The list form then hands everything to a
 * SeznamProcesor, which Run shows modally. The outer FormEditBase dialog sends its OK and Storno
 * clicks to the base class, and its Insert and Update hooks call the data object's own methods.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FentaNex;
using FentaNex.Sys;
using ME.EShop.Common;
using ME.EShop.Data;
using ME.EShop.DataEx;
using ME.WinForm;
using ME.Editor;

namespace ME.EShop.Forms
{
	public class GoogleMerchantKategorie : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.TextBox textBox_Nazev;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TreeView treeView_Ekvivalent;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

		public GoogleMerchantKategorie()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Kategorie e-shopu a jejich ekvivalent v Google Merchant (Kategorie.GoogleMerchantEkvivalent)
		/// jako seznam, tak jako HeurekaKategorie.Run: ekvivalent se píše přímo do gridu; uloží ho
		/// Uložit změny nebo zavření okna.
		/// </summary>
		public static void Run(MasterInfo master, ME.IClosingForm caller = null)
		{
			// The using block disposes the list form as soon as ShowRun returns.
			using (var form = new Seznam(master))
			{
				form.Procesor.ShowRun();
			}
		}

		private class Seznam : Form
		{
			public SeznamProcesor<Kategorie> Procesor { get; }

			public Seznam(MasterInfo master)
			{
				var dataGrid = new DataGridView { Dock = DockStyle.Fill, ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize, Name = "dataGrid" };
				var toolStripButton_UlozitZmeny = new ToolStripButton("Uložit změny") { Name = "toolStripButton_UlozitZmeny" };
				var toolStrip1 = new ToolStrip { Name = "toolStrip1" };
				toolStrip1.Items.Add(toolStripButton_UlozitZmeny);   // Mono draws no item given to ToolStrip's constructor
				// The Fill grid is added before the docked tool strip, so the tool strip claims
				// its edge first and the grid takes the remaining area.
				Controls.Add(dataGrid);
				Controls.Add(toolStrip1);
				ClientSize = new Size(784, 564);
				Text = "Kategorie v Google Merchant";

				var bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<Kategorie>(dataGrid);
				// Rows are loaded from the cached data manager and sorted by the FullPath string.
				bridge.SetLoad(() => master.DataManagerCached.SelectAll<Kategorie>().OrderBy(a => a.FullPath));
				// Each row is saved by calling UpdateSmart on its Kategorie, and the toolbar
				// button is passed in to trigger the save.
				bridge.SetSave(a => a.UpdateSmart(), toolStripButton_UlozitZmeny);
				// Only a getter is passed here, unlike the next column, which also gets a setter
				// that writes GoogleMerchantEkvivalent.
				bridge.AddStringColumn("Kategorie v eshopu", a => a.FullPath, 350);
				bridge.AddStringColumn("Kategorie v Google Merchant", a => a.GoogleMerchantEkvivalent, (a, v) => a.GoogleMerchantEkvivalent = v, 350);
				bridge.SetHookOnFormClosing();
				// The processor is created last, after the bridge is fully configured with load,
				// save, columns and the closing hook.
				Procesor = new SeznamProcesor<Kategorie>(this, master.DataManagerCached, bridge, toolStrip1);
			}
		}

		/// <summary>
		/// LoadData runs before the modal ShowDialog, and ShowIt returns when the dialog closes.
		/// </summary>
		public void ShowIt()
		{
			LoadData();
			ShowDialog();
		}

		public void LoadData()
		{
		}

		public void SaveData()
		{
		}

		protected override void Insert(ME.WinForm.IDataObjectBase objData)
		{
			objData.Insert();
		}


		protected override void Update(ME.WinForm.IDataObjectBase objData)
		{
			objData.Update();
		}

		protected override bool SaveDialog()
		{
			// bNoSave comes from the base class and skips SaveData, but true is returned either
			// way, so the dialog can close.
			if (!bNoSave)
				SaveData();

			return true;
		}

		protected override bool CancelDialog()
		{
			// Returning true means a cancel is never blocked.
			return true;
		}


		/// <summary>
		/// Clean up any resources being used.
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.textBox_Nazev = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.treeView_Ekvivalent = new System.Windows.Forms.TreeView();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(528, 584);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(616, 584);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// textBox_Nazev
			// 
			this.textBox_Nazev.Location = new System.Drawing.Point(24, 32);
			this.textBox_Nazev.Name = "textBox_Nazev";
			this.textBox_Nazev.ReadOnly = true;
			this.textBox_Nazev.Size = new System.Drawing.Size(680, 20);
			this.textBox_Nazev.TabIndex = 5;
			this.textBox_Nazev.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Katogorie v eshopu:";
			// 
			// treeView_Ekvivalent
			// 
			this.treeView_Ekvivalent.ImageIndex = -1;
			this.treeView_Ekvivalent.Location = new System.Drawing.Point(24, 80);
			this.treeView_Ekvivalent.Name = "treeView_Ekvivalent";
			this.treeView_Ekvivalent.SelectedImageIndex = -1;
			this.treeView_Ekvivalent.Size = new System.Drawing.Size(680, 488);
			this.treeView_Ekvivalent.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Kategorie v Google Merchant:";
			// 
			// GoogleMerchantKategorie
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(730, 624);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.treeView_Ekvivalent);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_Nazev);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Name = "GoogleMerchantKategorie";
			this.Text = "Kategorie v Google  Merchant";
			this.ResumeLayout(false);

		}
		#endregion

		protected override void UpdateControls()
		{
			try
			{
			}
			catch (Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
		}

		private void Button_OK_Click(object sender, EventArgs e)
		{
			// The OK button goes through the base class's OK handling rather than closing the form
			// directly.
			ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, EventArgs e)
		{
			ManageCancelClick();
		}
	}
}
