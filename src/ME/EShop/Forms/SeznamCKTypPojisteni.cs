/*
 * Lists the insurance types held in the cached data manager in a grid laid out by
 * DataEx.CKTypPojisteni.GridFormat. The base class gets its rows from GetDataSource and opens
 * FormCKTypPojisteni through CreateEditingForm. The New, Open and Delete menu items pass to
 * ShowNewForm, ShowEditForm and DeleteSelected. No static launcher is declared here.
 */
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System;
using ME.EShop.Common;
using FentaNex.Sys;
using ME.DataGridEx;
using ME.WinForm;
using System.Linq;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Class representing the "CKTypPojisteni" data list.
	/// </summary>
	public class SeznamCKTypPojisteni : FormFullDataGrid
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem_CKTypPojisteni_Novy;
		private System.Windows.Forms.MenuItem menuItem_CKTypPojisteni_Otevrit;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem_CKTypPojisteni_Smazat;
		private MasterInfo Master { get; }
		protected override GridFormatter GridFormatter => DataEx.CKTypPojisteni.GridFormat;
		/// <summary>
		/// The full cached set is turned into an array first and re-filtered only when funWhere is
		/// not null, so a null filter returns every record.
		/// </summary>
		protected override object[] GetDataSource(Func<object, bool> funWhere)
		{
			var ret = Master.DataManagerCached.SelectAll<DataEx.CKTypPojisteni>().ToArray();
			if (funWhere != null)
				ret = ret.Where(a => funWhere(a)).ToArray();
			return ret;
		}
		/// <summary>
		/// Each call builds a new editor that shares this window's Master.
		/// </summary>
		protected override IFormBasic CreateEditingForm()
		{
			return new FormCKTypPojisteni(Master);
		}
		private System.ComponentModel.Container components = null;

		public SeznamCKTypPojisteni( MasterInfo master )
		{
			this.Master = master;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The menu built in InitializeComponent is not added to components, so it is disposed
		/// here.
		/// </summary>
		protected override void DisposeMainMenu()
		{
			mainMenu1.Dispose();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeznamCKTypPojisteni));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem_CKTypPojisteni_Novy = new System.Windows.Forms.MenuItem();
			this.menuItem_CKTypPojisteni_Otevrit = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem_CKTypPojisteni_Smazat = new System.Windows.Forms.MenuItem();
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
																					  this.menuItem_CKTypPojisteni_Novy,
																					  this.menuItem_CKTypPojisteni_Otevrit,
																					  this.menuItem5,
																					  this.menuItem_CKTypPojisteni_Smazat});
			this.menuItem1.Text = "Typ pojištění";
			// 
			// menuItem_CKTypPojisteni_Novy
			// 
			this.menuItem_CKTypPojisteni_Novy.Index = 0;
			this.menuItem_CKTypPojisteni_Novy.Text = "Nový";
			this.menuItem_CKTypPojisteni_Novy.Click += new System.EventHandler(this.MenuItem_CKTypPojisteni_Novy_Click);
			// 
			// menuItem_CKTypPojisteni_Otevrit
			// 
			this.menuItem_CKTypPojisteni_Otevrit.Index = 1;
			this.menuItem_CKTypPojisteni_Otevrit.Text = "Otevřít";
			this.menuItem_CKTypPojisteni_Otevrit.Click += new System.EventHandler(this.MenuItem_CKTypPojisteni_Otevrit_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// menuItem_CKTypPojisteni_Smazat
			// 
			this.menuItem_CKTypPojisteni_Smazat.Index = 3;
			this.menuItem_CKTypPojisteni_Smazat.Text = "Smazat";
			this.menuItem_CKTypPojisteni_Smazat.Click += new System.EventHandler(this.MenuItem_CKTypPojisteni_Smazat_Click);
			// 
			// SeznamCKTypPojisteni
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 454);
			this.Menu = this.mainMenu1;
			this.Name = "SeznamCKTypPojisteni";
			this.Text = "Typy pojištění";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// objInfo is passed through unchanged to the base new-record and edit handlers.
		/// </summary>
		private void MenuItem_CKTypPojisteni_Novy_Click(object sender, System.EventArgs e)
		{
			ShowNewForm(objInfo);
		}

		private void MenuItem_CKTypPojisteni_Otevrit_Click(object sender, System.EventArgs e)
		{
			ShowEditForm(objInfo);
		}

		/// <summary>
		/// Deletion is left entirely to the base class's DeleteSelected.
		/// </summary>
		private void MenuItem_CKTypPojisteni_Smazat_Click(object sender, System.EventArgs e)
		{
			DeleteSelected();
		}
	}
}
