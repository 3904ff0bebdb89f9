/*
 * Shows the cached CKDestinaceStredisko records in a data grid, with one menu to add, open or
 * delete them. The grid gets its rows from GetDataSource, which reads Master's cached data
 * manager, and its layout from the record type's GridFormat. Editors come from CreateEditingForm,
 * which passes this list to each one. Through IMultiClosingForm, CloseMulti closes this list and
 * then asks its opener to close as well.
 */
using System;
using System.Data;
using System.Linq;

namespace ME.EShop.Forms 
{
	/// <summary>
	/// Seznam středisek destinací.
	/// </summary>
	public class SeznamCKDestinaceStrediska : ME.WinForm.FormFullDataGrid, IMultiClosingForm
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem_CKDestinaceStredisko_Novy;
		private System.Windows.Forms.MenuItem menuItem_CKDestinaceStredisko_Otevrit;
		private System.Windows.Forms.MenuItem menuItem_CKDestinaceStredisko_Smazat;
		
		private MasterInfo Master { get; }
		/// <summary>
		/// Null when nothing opened this list as part of a chain; otherwise it is closed right
		/// after this form.
		/// </summary>
		private IMultiClosingForm FormCaller { get; }

		/// <summary>
		/// Objekt třídy GridFormatter předepisuje nastavení gridu pro dané typy databázových objektů
		/// </summary>
		protected override ME.DataGridEx.GridFormatter GridFormatter 
		{ 
			get { return ME.EShop.DataEx.CKDestinaceStredisko.GridFormat; }
		}
		
		/// <summary>
		/// Metoda poskytuje data pro grid.
		/// </summary>
		/// <param name="funWhere">Funkce filtrující zobrazené objekty, nebo null</param>
		/// <returns>Pole objektů zobrazených v gridu</returns>
		override protected object[] GetDataSource(Func<object, bool> funWhere)
		{
			// Returns the full cached set when funWhere is null; otherwise it keeps only the
			// records the predicate accepts. For example, 4 records with 1 match give an array of
			// length 1.
			if (funWhere == null)
                return Master.DataManagerCached.SelectAll<ME.EShop.DataEx.CKDestinaceStredisko>().ToArray();
            else
                return Master.DataManagerCached.SelectAll<ME.EShop.DataEx.CKDestinaceStredisko>().Where(a => funWhere(a)).ToArray();
		}

		/// <summary>
		/// Each new editor receives this list as well as Master, so it can refer back to the list
		/// that created it.
		/// </summary>
		protected override ME.WinForm.IFormBasic CreateEditingForm()
			{	return new CKDestinaceStrediskoForm(Master, this);	}

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Both references are stored before InitializeComponent runs, and formCaller may be null.
		/// </summary>
		public SeznamCKDestinaceStrediska(MasterInfo master, IMultiClosingForm formCaller) : base()
		{
			Master = master;
			FormCaller = formCaller;
			InitializeComponent();
		}
		
		/// <summary>
		/// Uvolnění hlavního menu
		/// </summary>
		protected override void DisposeMainMenu() 
		{
			mainMenu1.Dispose(); 
		}

		/// <summary>
		/// Uvolnění všech prostředků
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Součásti vygenerované pomocí Návrháře Windows Forms

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeznamCKDestinaceStrediska));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem_CKDestinaceStredisko_Novy = new System.Windows.Forms.MenuItem();
			this.menuItem_CKDestinaceStredisko_Otevrit = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem_CKDestinaceStredisko_Smazat = new System.Windows.Forms.MenuItem();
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
            this.menuItem_CKDestinaceStredisko_Novy,
            this.menuItem_CKDestinaceStredisko_Otevrit,
            this.menuItem5,
            this.menuItem_CKDestinaceStredisko_Smazat});
			this.menuItem1.Text = "Středisko";
			// 
			// menuItem_CKDestinaceStredisko_Novy
			// 
			this.menuItem_CKDestinaceStredisko_Novy.Index = 0;
			this.menuItem_CKDestinaceStredisko_Novy.Text = "Nový";
			this.menuItem_CKDestinaceStredisko_Novy.Click += new System.EventHandler(this.MenuItem_CKDestinaceStredisko_Novy_Click);
			// 
			// menuItem_CKDestinaceStredisko_Otevrit
			// 
			this.menuItem_CKDestinaceStredisko_Otevrit.Index = 1;
			this.menuItem_CKDestinaceStredisko_Otevrit.Text = "Otevřít";
			this.menuItem_CKDestinaceStredisko_Otevrit.Click += new System.EventHandler(this.MenuItem_CKDestinaceStredisko_Otevrit_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// menuItem_CKDestinaceStredisko_Smazat
			// 
			this.menuItem_CKDestinaceStredisko_Smazat.Index = 3;
			this.menuItem_CKDestinaceStredisko_Smazat.Text = "Smazat";
			this.menuItem_CKDestinaceStredisko_Smazat.Click += new System.EventHandler(this.MenuItem_CKDestinaceStredisko_Smazat_Click);
			// 
			// SeznamCKDestinaceStrediska
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 454);
			this.Cursor = System.Windows.Forms.Cursors.No;
			this.Menu = this.mainMenu1;
			this.Name = "SeznamCKDestinaceStrediska";
			this.Text = "Destinace - Střediska";
			this.ResumeLayout(false);

		}
		#endregion

		
		#region Zpracování událostí
		private void MenuItem_CKDestinaceStredisko_Novy_Click(object sender, System.EventArgs e)
		{
			ShowNewForm(this.objInfo);
		}

		private void MenuItem_CKDestinaceStredisko_Otevrit_Click(object sender, System.EventArgs e)
		{
			ShowEditForm(this.objInfo);
		}

		private void MenuItem_CKDestinaceStredisko_Smazat_Click(object sender, System.EventArgs e)
		{
			DeleteSelected();
		}
		#endregion
		
		#region IMultiClosingForm Members

		/// <summary>
		/// The order is fixed: this form closes first and the caller second. When FormCaller is
		/// null, nothing beyond this form is closed.
		/// </summary>
		public void CloseMulti()
		{
			this.Close();
			if (FormCaller != null) FormCaller.CloseMulti();
		}
		#endregion
		
	}
}
