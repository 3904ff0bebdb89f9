/*
 * Lists the hotel categories held in the cached data manager in a grid laid out by
 * DataEx.CKKategorieHotelu.GridFormat. The New, Open and Delete menu items pass to the base
 * class's ShowNewForm, ShowEditForm and DeleteSelected. The base class gets its rows from
 * GetDataSource and its editor from CreateEditingForm. RunForm opens the list and disposes it when
 * ShowIt returns.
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
	/// Class representing the "CKKategorieHotelu" data list.
	/// </summary>
	public class SeznamCKKategorieHotely : FormFullDataGrid
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem_CKKategorieHotelu_Novy;
		private System.Windows.Forms.MenuItem menuItem_CKKategorieHotelu_Otevrit;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem_CKKategorieHotelu_Smazat;
		private MasterInfo Master { get; }
		/// <summary>
		/// Column layout comes from the data class's static GridFormat, so the grid and the data
		/// type share one definition.
		/// </summary>
		protected override GridFormatter GridFormatter => DataEx.CKKategorieHotelu.GridFormat;
		/// <summary>
		/// A null filter returns every cached record; otherwise only records for which funWhere
		/// returns true are kept, and a filter matching nothing yields an empty array.
		/// </summary>
		protected override object[] GetDataSource(Func<object, bool> funWhere)
		{
			if (funWhere != null)
				return Master.DataManagerCached.SelectAll<DataEx.CKKategorieHotelu>().Where(a => funWhere(a)).ToArray();
			else
				return Master.DataManagerCached.SelectAll<DataEx.CKKategorieHotelu>().ToArray();
		}
		/// <summary>
		/// Each call builds a new editor that shares this window's Master.
		/// </summary>
		protected override IFormBasic CreateEditingForm()
		{
			return new FormCKKategorieHotelu(Master);
		}
		private System.ComponentModel.Container components = null;

		public SeznamCKKategorieHotely( MasterInfo master )
		{
			this.Master = master;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The using block disposes the window once ShowIt returns; both arguments passed to ShowIt
		/// are null.
		/// </summary>
		public static void RunForm( MasterInfo master )
		{
			using( SeznamCKKategorieHotely frm = new SeznamCKKategorieHotely( master ) )
				frm.ShowIt(null,null);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeznamCKKategorieHotely));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem_CKKategorieHotelu_Novy = new System.Windows.Forms.MenuItem();
			this.menuItem_CKKategorieHotelu_Otevrit = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem_CKKategorieHotelu_Smazat = new System.Windows.Forms.MenuItem();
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
																					  this.menuItem_CKKategorieHotelu_Novy,
																					  this.menuItem_CKKategorieHotelu_Otevrit,
																					  this.menuItem5,
																					  this.menuItem_CKKategorieHotelu_Smazat});
			this.menuItem1.Text = "Kategorie hotelu";
			// 
			// menuItem_CKKategorieHotelu_Novy
			// 
			this.menuItem_CKKategorieHotelu_Novy.Index = 0;
			this.menuItem_CKKategorieHotelu_Novy.Text = "Nový";
			this.menuItem_CKKategorieHotelu_Novy.Click += new System.EventHandler(this.MenuItem_CKKategorieHotelu_Novy_Click);
			// 
			// menuItem_CKKategorieHotelu_Otevrit
			// 
			this.menuItem_CKKategorieHotelu_Otevrit.Index = 1;
			this.menuItem_CKKategorieHotelu_Otevrit.Text = "Otevřít";
			this.menuItem_CKKategorieHotelu_Otevrit.Click += new System.EventHandler(this.MenuItem_CKKategorieHotelu_Otevrit_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// menuItem_CKKategorieHotelu_Smazat
			// 
			this.menuItem_CKKategorieHotelu_Smazat.Index = 3;
			this.menuItem_CKKategorieHotelu_Smazat.Text = "Smazat";
			this.menuItem_CKKategorieHotelu_Smazat.Click += new System.EventHandler(this.MenuItem_CKKategorieHotelu_Smazat_Click);
			// 
			// SeznamCKKategorieHotely
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 454);
			this.Menu = this.mainMenu1;
			this.Name = "SeznamCKKategorieHotely";
			this.Text = "Kategorie hotelů";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// objInfo is passed through unchanged to the base new-record and edit handlers.
		/// </summary>
		private void MenuItem_CKKategorieHotelu_Novy_Click(object sender, System.EventArgs e)
		{
			ShowNewForm(objInfo);
		}

		private void MenuItem_CKKategorieHotelu_Otevrit_Click(object sender, System.EventArgs e)
		{
			ShowEditForm(objInfo);
		}

		private void MenuItem_CKKategorieHotelu_Smazat_Click(object sender, System.EventArgs e)
		{
			// Deletion is left entirely to the base class's DeleteSelected.
			DeleteSelected();
		}
	}
}
