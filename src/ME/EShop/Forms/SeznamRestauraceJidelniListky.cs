/*
 * Lists restaurant menus in a grid window and opens an edit form to add or change them. RunForm
 * creates, shows and disposes the window. The base grid class pulls its rows from GetDataSource,
 * its columns from GridFormatter and its editor from CreateEditingForm. Master holds the shared
 * context these overrides read, and the menu items hand New, Open and Delete to the base class's
 * ShowNewForm, ShowEditForm and DeleteSelected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ME.EShop.Data;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// List window of restaurant menus read from the cached data manager. Rows are edited in the
	/// RestauraceJidelniListek form.
	/// </summary>
	public class SeznamRestauraceJidelniListky : ME.WinForm.FormFullDataGrid
	{
		/// <summary>
		/// Shows the list and disposes the window once ShowIt returns.
		/// </summary>
		public static void RunForm(MasterInfo master)
		{
			using (SeznamRestauraceJidelniListky dlg = new SeznamRestauraceJidelniListky(master))
			{
				dlg.ShowIt(null, null);
			}
		}
		// ---------------- Properties ------------------
		private MasterInfo Master
		{
			get; set;
		}

		protected override DataGridEx.GridFormatter GridFormatter
		{
			// The columns come from the static GridFormat of the menu data class, so a change to
			// the grid layout belongs there, not in this window.
			get { return ME.EShop.DataEx.RestauraceJidelniListek.GridFormat; }
		}

		protected override object[] GetDataSource(Func<object, bool> funWhere)
		{
			// The filter runs in memory after SelectAll returns every menu. A null filter returns
			// all rows.
			if (funWhere != null)
				return this.Master.DataManagerCached.SelectAll<ME.EShop.DataEx.RestauraceJidelniListek>().Where(a => funWhere(a)).ToArray();
			else
				return this.Master.DataManagerCached.SelectAll<ME.EShop.DataEx.RestauraceJidelniListek>().ToArray();
		}

		protected override IFormBasic CreateEditingForm()
		{
			// Each call builds a new edit form on the same Master, so the editor reads and writes
			// through the same cached data manager that fills this grid.
			return new RestauraceJidelniListek(this.Master);
		}

		// ---------------- PUBLIC METHODS ----------------------
		public SeznamRestauraceJidelniListky(MasterInfo master)
		{
			// GetDataSource and CreateEditingForm both read Master, so the master passed here
			// serves both loading rows and opening edit forms.
			this.Master = master;

			InitializeComponent();
		}

		protected override void DisposeMainMenu()
		{
			this.mainMenu1.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		///
		/// Required designer variable.
		/// 
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The menu is created outside components, so DisposeMainMenu releases it rather than
		/// components.Dispose.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem_RestauraceJidelniListky_Novy;
		private System.Windows.Forms.MenuItem menuItem_RestauraceJidelniListky_Otevrit;
		private System.Windows.Forms.MenuItem menuItem_RestauraceJidelniListky_Smazat;

		/// 
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// 
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeznamRestauraceJidelniListky));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem_RestauraceJidelniListky_Novy = new System.Windows.Forms.MenuItem();
			this.menuItem_RestauraceJidelniListky_Otevrit = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem_RestauraceJidelniListky_Smazat = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// dataGrid
			// 
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.Size = new System.Drawing.Size(784, 406);
			// 
			// toolBar_Base
			// 
			this.toolBar_Base.Name = "toolBar_Base";
			this.toolBar_Base.Size = new System.Drawing.Size(784, 42);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItem_RestauraceJidelniListky_Novy,
			this.menuItem_RestauraceJidelniListky_Otevrit,
			this.menuItem5,
			this.menuItem_RestauraceJidelniListky_Smazat});
			this.menuItem1.Text = "Jídelní lístky";
			// 
			// menuItem_RestauraceJidelniListky_Novy
			// 
			this.menuItem_RestauraceJidelniListky_Novy.Index = 0;
			this.menuItem_RestauraceJidelniListky_Novy.Text = "Nový";
			this.menuItem_RestauraceJidelniListky_Novy.Click += new System.EventHandler(this.MenuItem_RestauraceJidelniListky_Novy_Click);
			// 
			// menuItem_RestauraceJidelniListky_Otevrit
			// 
			this.menuItem_RestauraceJidelniListky_Otevrit.Index = 1;
			this.menuItem_RestauraceJidelniListky_Otevrit.Text = "Otevřít";
			this.menuItem_RestauraceJidelniListky_Otevrit.Click += new System.EventHandler(this.MenuItem_RestauraceJidelniListky_Otevrit_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// menuItem_RestauraceJidelniListky_Smazat
			// 
			this.menuItem_RestauraceJidelniListky_Smazat.Index = 3;
			this.menuItem_RestauraceJidelniListky_Smazat.Text = "Smazat";
			this.menuItem_RestauraceJidelniListky_Smazat.Click += new System.EventHandler(this.MenuItem_RestauraceJidelniListky_Smazat_Click);
			// 
			// SeznamRestauraceJidelniListky
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 454);
			this.Menu = this.mainMenu1;
			this.Name = "SeznamRestauraceJidelniListky";
			this.Text = "Jídelní lístky";
			this.ResumeLayout(false);
		}
		#endregion

		private void MenuItem_RestauraceJidelniListky_Novy_Click(object sender, EventArgs e)
		{
			// New and Open both pass this window's objInfo through to the edit form.
			this.ShowNewForm(this.objInfo);
		}

		private void MenuItem_RestauraceJidelniListky_Otevrit_Click(object sender, EventArgs e)
		{
			// Open passes objInfo just as New does, so both edit paths get the same context
			// object.
			this.ShowEditForm(this.objInfo);
		}

		private void MenuItem_RestauraceJidelniListky_Smazat_Click(object sender, EventArgs e)
		{
			// Delete adds no steps of its own here and goes straight to the base class's
			// DeleteSelected.
			DeleteSelected();
		}
	}
}
