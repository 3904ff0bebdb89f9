/*
 * Lists cached destination areas in a data grid, with a menu to create, open or delete them. It
 * also belongs to a chain of forms that are closed together through IMultiClosingForm.
 * GetDataSource reads the area records from Master's cached data manager, GridFormatter supplies
 * their column layout, and CreateEditingForm hands this list to each editor it builds. CloseMulti
 * closes this form and then passes the call on to the form that opened it.
 */
using FentaNex.Sys;

using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ME.EShop.Forms 
{
	/// <summary>
	/// Seznam oblastí destinací.
	/// </summary>
	public class SeznamCKDestinaceOblasti : ME.WinForm.FormFullDataGrid, IMultiClosingForm
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem_CKDestinaceOblast_Novy;
		private System.Windows.Forms.MenuItem menuItem_CKDestinaceOblast_Otevrit;
		private System.Windows.Forms.MenuItem menuItem_CKDestinaceOblast_Smazat;
		private System.Windows.Forms.MenuItem menuItem_DestinaceOblast;
		
		private MasterInfo Master { get; }
		/// <summary>
		/// The form that opened this list, or null; it is used only by CloseMulti.
		/// </summary>
		private IMultiClosingForm FormCaller { get; }

		/// <summary>
		/// Objekt třídy GridFormatter předepisuje nastavení gridu pro dané typy databázových objektů
		/// </summary>
		protected override ME.DataGridEx.GridFormatter GridFormatter 
		{ 
			get { return ME.EShop.DataEx.CKDestinaceOblast.GridFormat; }
		}
		
		/// <summary>
		/// Metoda poskytuje data pro grid.
		/// </summary>
		/// <param name="funWhere">Funkce filtrující zobrazené objekty, nebo null</param>
		/// <returns>Pole objektů zobrazených v gridu</returns>
		override protected object[] GetDataSource(Func<object, bool> funWhere)
		{
			// With no filter, all cached areas are returned; with one, only those for which
			// funWhere returns true.
			if (funWhere == null)
                return Master.DataManagerCached.SelectAll<ME.EShop.DataEx.CKDestinaceOblast>().ToArray();
            else
                return Master.DataManagerCached.SelectAll<ME.EShop.DataEx.CKDestinaceOblast>().Where(a => funWhere(a)).ToArray();
		}

		/// <summary>
		/// Passes this list along with Master, so the editor keeps a reference back to it.
		/// </summary>
		protected override ME.WinForm.IFormBasic CreateEditingForm() 
			{	return new CKDestinaceOblastForm(Master, this);	}

		public SeznamCKDestinaceOblasti(MasterInfo master, IMultiClosingForm formCaller) : base()
		{
			Master = master;
			FormCaller = formCaller;
			InitializeComponent();
		}
		
		/// <summary>
		/// Uvolnění hlavního menu
		/// </summary>
		protected override void DisposeMainMenu() 
			{	mainMenu1.Dispose(); }
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Součásti vygenerované pomocí Návrháře Windows Forms
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeznamCKDestinaceOblasti));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem_DestinaceOblast = new System.Windows.Forms.MenuItem();
			this.menuItem_CKDestinaceOblast_Novy = new System.Windows.Forms.MenuItem();
			this.menuItem_CKDestinaceOblast_Otevrit = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem_CKDestinaceOblast_Smazat = new System.Windows.Forms.MenuItem();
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
            this.menuItem_DestinaceOblast});
			// 
			// menuItem_DestinaceOblast
			// 
			this.menuItem_DestinaceOblast.Index = 0;
			this.menuItem_DestinaceOblast.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_CKDestinaceOblast_Novy,
            this.menuItem_CKDestinaceOblast_Otevrit,
            this.menuItem5,
            this.menuItem_CKDestinaceOblast_Smazat});
			this.menuItem_DestinaceOblast.Text = "Destinace - Oblast";
			// 
			// menuItem_CKDestinaceOblast_Novy
			// 
			this.menuItem_CKDestinaceOblast_Novy.Index = 0;
			this.menuItem_CKDestinaceOblast_Novy.Text = "Nová";
			this.menuItem_CKDestinaceOblast_Novy.Click += new System.EventHandler(this.MenuItem_CKDestinaceOblast_Novy_Click);
			// 
			// menuItem_CKDestinaceOblast_Otevrit
			// 
			this.menuItem_CKDestinaceOblast_Otevrit.Index = 1;
			this.menuItem_CKDestinaceOblast_Otevrit.Text = "Otevřít";
			this.menuItem_CKDestinaceOblast_Otevrit.Click += new System.EventHandler(this.MenuItem_CKDestinaceOblast_Otevrit_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// menuItem_CKDestinaceOblast_Smazat
			// 
			this.menuItem_CKDestinaceOblast_Smazat.Index = 3;
			this.menuItem_CKDestinaceOblast_Smazat.Text = "Smazat";
			this.menuItem_CKDestinaceOblast_Smazat.Click += new System.EventHandler(this.MenuItem_CKDestinaceOblast_Smazat_Click);
			// 
			// SeznamCKDestinaceOblasti
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 454);
			this.Menu = this.mainMenu1;
			this.Name = "SeznamCKDestinaceOblasti";
			this.Text = "Destinace - Oblasti";
			this.ResumeLayout(false);

		}
		#endregion

		
		#region Zpracování událostí
		private void MenuItem_CKDestinaceOblast_Novy_Click(object sender, System.EventArgs e)
		{
			ShowNewForm(this.objInfo);
		}

		private void MenuItem_CKDestinaceOblast_Otevrit_Click(object sender, System.EventArgs e)
		{
			ShowEditForm(this.objInfo);
		}

		private void MenuItem_CKDestinaceOblast_Smazat_Click(object sender, System.EventArgs e)
		{
			DeleteSelected();
		}
		#endregion
		
		#region IMultiClosingForm Members

		/// <summary>
		/// This form closes before its caller. If the caller is another such list it does the same,
		/// so a chain A opened B opened C closes C, then B, then A. A null FormCaller ends the
		/// chain here.
		/// </summary>
		public void CloseMulti()
		{
			this.Close();
			if (FormCaller != null) FormCaller.CloseMulti();
		}
		#endregion
		
	}
}
