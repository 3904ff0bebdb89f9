/*
 * Lists reservation travellers in a full data grid, with columns from
 * CKRezervaceCestujici.GridFormat. Existing rows open in a FormCKRezervaceCestujici built with the
 * same MasterInfo. The menu offers only Open, which passes the list's objInfo to the base
 * ShowEditForm. The constructor disables the New and Delete toolbar buttons.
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
	/// List of reservation travellers. It only opens existing entries, and creating or deleting
	/// from here is switched off.
	/// </summary>
	public class SeznamCKRezervaceCestujici : ME.WinForm.FormFullDataGrid
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem_CKRezervaceCestujici_Otevrit;
		private MasterInfo Master { get; }

		protected override GridFormatter GridFormatter
		{
			get { return CKRezervaceCestujici.GridFormat; }
		}

		/// <summary>
		/// Without a filter, the rows come from RezervaceVyberObjednatele.GetCestujici. With a
		/// filter, they come from SelectAll, so the two lists are built from different sources.
		/// </summary>
		protected override object[] GetDataSource(Func<object, bool> funWhere)
		{
			// The filter is applied in memory to every traveller returned by SelectAll, and the
			// matches are copied with ToArray. If nothing matches, the result is an empty array.
			if (funWhere != null)
				return Master.DataManagerCached.SelectAll<CKRezervaceCestujici>().Where(a => funWhere(a)).ToArray();
			else
				return RezervaceVyberObjednatele.GetCestujici(Master.DataManagerCached);
		}

		protected override IFormBasic CreateEditingForm()
		{
			// Each call creates a fresh editing form that shares this list's MasterInfo.
			return new FormCKRezervaceCestujici(Master);
		}

		private readonly System.ComponentModel.Container components = null;

		public SeznamCKRezervaceCestujici(MasterInfo master)
		{
			this.Master = master;

			InitializeComponent();

			// These buttons are disabled after InitializeComponent, since the base toolbar creates
			// them enabled.
			toolBarButton_Novy.Enabled = false;
			toolBarButton_Smazat.Enabled = false;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeznamCKRezervaceCestujici));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem_CKRezervaceCestujici_Otevrit = new System.Windows.Forms.MenuItem();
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
                                                                                      this.menuItem_CKRezervaceCestujici_Otevrit});
            this.menuItem1.Text = "Cestující";
            // 
            // menuItem_CKRezervaceCestujici_Otevrit
            // 
            this.menuItem_CKRezervaceCestujici_Otevrit.Index = 0;
            this.menuItem_CKRezervaceCestujici_Otevrit.Text = "Otevřít";
            this.menuItem_CKRezervaceCestujici_Otevrit.Click += new System.EventHandler(this.MenuItem_CKRezervaceCestujici_Otevrit_Click);
            // 
            // SeznamCKRezervaceCestujici
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(784, 454);
            this.Menu = this.mainMenu1;
            this.Name = "SeznamCKRezervaceCestujici";
            this.Text = "Cestující";
            this.ResumeLayout(false);

		}

		#endregion

		private void MenuItem_CKRezervaceCestujici_Novy_Click(object sender, System.EventArgs e)
		{
			ShowNewForm(objInfo);
		}

		private void MenuItem_CKRezervaceCestujici_Otevrit_Click(object sender, System.EventArgs e)
		{
			// The list's objInfo is handed on unchanged to the editing form.
			ShowEditForm(objInfo);
		}

	}
}
