/*
 * Lists dealers in a full data grid. GetDataSource supplies the rows, GridFormatter returns
 * CKDealer.GridFormat for the columns, and CreateEditingForm returns a CKDealerForm built with the
 * same MasterInfo. The Dealer menu's New, Open and Delete items call the base ShowNewForm,
 * ShowEditForm and DeleteSelected.
 */
using System;
using System.Drawing;
using System.Resources;

using System.Windows.Forms;

using System.Linq;
using ME.Ut;

using ME.DataGridEx;

using ME.WinForm;
using ME.EShop.Common;
using ME.EShop.DataEx;


namespace ME.EShop.Forms
{
	/// <summary>
	/// List of all dealers. Opening or creating a dealer uses CKDealerForm.
	/// </summary>
	public class SeznamCKDealeri : ME.WinForm.FormFullDataGrid
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem_CKDealer_Novy;
		private System.Windows.Forms.MenuItem menuItem_CKDealer_Otevrit;
		private System.Windows.Forms.MenuItem menuItem_CKDealer_Smazat;
		private MasterInfo Master { get; }

		protected override GridFormatter GridFormatter
		{
			get { return CKDealer.GridFormat; }
		}

		/// <summary>
		/// A null funWhere returns every dealer. Otherwise the filter runs in memory over the
		/// cached SelectAll result.
		/// </summary>
		protected override object[] GetDataSource(Func<object, bool> funWhere)
		{
			// Both branches copy the query into a new array. A filter that admits no dealer gives
			// an empty array, not null.
			if (funWhere != null)
				return Master.DataManagerCached.SelectAll<CKDealer>().Where(a => funWhere(a)).ToArray();
			else
				return Master.DataManagerCached.SelectAll<CKDealer>().ToArray();
		}

		protected override IFormBasic CreateEditingForm()
		{
			// Each call creates a fresh form that shares this list's MasterInfo.
			return new CKDealerForm(Master);
		}

		private readonly System.ComponentModel.Container components = null;

		public SeznamCKDealeri(MasterInfo master)
		{
			this.Master = master;

			InitializeComponent();
		}

		protected override void DisposeMainMenu()
		{
			mainMenu1.Dispose();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeznamCKDealeri));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem_CKDealer_Novy = new System.Windows.Forms.MenuItem();
            this.menuItem_CKDealer_Otevrit = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem_CKDealer_Smazat = new System.Windows.Forms.MenuItem();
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
                                                                                      this.menuItem_CKDealer_Novy,
                                                                                      this.menuItem_CKDealer_Otevrit,
                                                                                      this.menuItem5,
                                                                                      this.menuItem_CKDealer_Smazat});
            this.menuItem1.Text = "Dealer";
            // 
            // menuItem_CKDealer_Novy
            // 
            this.menuItem_CKDealer_Novy.Index = 0;
            this.menuItem_CKDealer_Novy.Text = "Nový";
            this.menuItem_CKDealer_Novy.Click += new System.EventHandler(this.MenuItem_CKDealer_Novy_Click);
            // 
            // menuItem_CKDealer_Otevrit
            // 
            this.menuItem_CKDealer_Otevrit.Index = 1;
            this.menuItem_CKDealer_Otevrit.Text = "Otevřít";
            this.menuItem_CKDealer_Otevrit.Click += new System.EventHandler(this.MenuItem_CKDealer_Otevrit_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 2;
            this.menuItem5.Text = "-";
            // 
            // menuItem_CKDealer_Smazat
            // 
            this.menuItem_CKDealer_Smazat.Index = 3;
            this.menuItem_CKDealer_Smazat.Text = "Smazat";
            this.menuItem_CKDealer_Smazat.Click += new System.EventHandler(this.MenuItem_CKDealer_Smazat_Click);
            // 
            // SeznamCKDealeri
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(784, 454);
            this.Menu = this.mainMenu1;
            this.Name = "SeznamCKDealeri";
            this.Text = "Dealeři";
            this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Opens an empty dealer form with the current objInfo.
		/// </summary>
		private void MenuItem_CKDealer_Novy_Click(object sender, System.EventArgs e)
		{
			ShowNewForm(objInfo);
		}

		/// <summary>
		/// Opening passes the same objInfo as creating, so both dialogs receive identical context.
		/// </summary>
		private void MenuItem_CKDealer_Otevrit_Click(object sender, System.EventArgs e)
		{
			ShowEditForm(objInfo);
		}

		private void MenuItem_CKDealer_Smazat_Click(object sender, System.EventArgs e)
		{
			DeleteSelected();
		}

	}
}
