/*
 * Shows every cached automatic-message group in a data grid, with a main menu to create, open or
 * delete groups. GetDataSource fills the grid from Master's cached data manager, and GridFormatter
 * gives the column layout for the group record type. CreateEditingForm builds the editor that the
 * inherited ShowNewForm and ShowEditForm calls work with. The Master passed to the constructor is
 * the only shared state and is used for both the data and the editor. RunForm creates an instance,
 * shows it with ShowIt and disposes it as soon as that call returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace ME.EShop.Forms 
{
	/// <summary>
	/// Seznam skupin automatických zpráv.
	/// </summary>
	public class SeznamAutoSenderGroups : ME.WinForm.FormFullDataGrid
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem_AutoSenderGroup_Novy;
		private System.Windows.Forms.MenuItem menuItem_AutoSenderGroup_Otevrit;
		private System.Windows.Forms.MenuItem menuItem_AutoSenderGroup_Smazat;
		private System.Windows.Forms.MenuItem menuItem_SkupinyZprav;
		private System.Windows.Forms.MenuItem menuItem_Zpravy;
		private System.Windows.Forms.MenuItem menuItem_Ukazat;
		private System.Windows.Forms.MenuItem menuItem_Specialni;
		private System.Windows.Forms.MenuItem menuItem_Synchronizace;
		
		/// <summary>
		/// Assigned once in the constructor and read-only afterwards; it supplies both the cached
		/// data manager and the editor's context.
		/// </summary>
		private MasterInfo Master { get; }
		
		/// <summary>
		/// Objekt třídy GridFormatter předepisuje nastavení gridu pro dané typy databázových objektů
		/// </summary>
		protected override ME.DataGridEx.GridFormatter GridFormatter 
		{ 
			get { return ME.EShop.DataEx.AutoSenderGroup.GridFormatter; }
		}
		
		/// <summary>
		/// Metoda poskytuje data pro grid.
		/// </summary>
		/// <param name="funWhere">Funkce filtrující zobrazené objekty, nebo null</param>
		/// <returns>Pole objektů zobrazených v gridu</returns>
		override protected object[] GetDataSource(Func<object, bool> funWhere)
		{
			// A null filter returns every cached group. Otherwise each record is passed to
			// funWhere as an object and kept when it returns true, so 5 cached groups with 2
			// matches give an array of 2.
			if (funWhere == null)
                return Master.DataManagerCached.SelectAll<ME.EShop.DataEx.AutoSenderGroup>().ToArray();
            else
                return Master.DataManagerCached.SelectAll<ME.EShop.DataEx.AutoSenderGroup>().Where(a => funWhere(a)).ToArray();
		}

		/// <summary>
		/// The unqualified AutoSenderGroup here is the editing form, returned as IFormBasic, not
		/// the ME.EShop.DataEx record type shown in the grid.
		/// </summary>
		protected override ME.WinForm.IFormBasic CreateEditingForm()
			{	return new AutoSenderGroup(Master);	}

		private System.ComponentModel.Container components = null;
		
		public SeznamAutoSenderGroups(MasterInfo master):base() 
		{
			Master = master;
			InitializeComponent();
		}

		/// <summary>
		/// Spustí nový formulář se seznamem a počká na jeho zavření
		/// </summary>
		/// <param name="master">Master pro form</param>
		public static void RunForm(MasterInfo master)
		{
			using (SeznamAutoSenderGroups seznam = new SeznamAutoSenderGroups(master))
				seznam.ShowIt(null, null);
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
			// The designer container is disposed only on an explicit Dispose call; the base class
			// is then always given its turn.
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Součásti vygenerované pomocí Návrháře Windows Forms
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem_SkupinyZprav = new System.Windows.Forms.MenuItem();
            this.menuItem_AutoSenderGroup_Novy = new System.Windows.Forms.MenuItem();
            this.menuItem_AutoSenderGroup_Otevrit = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem_AutoSenderGroup_Smazat = new System.Windows.Forms.MenuItem();
            this.menuItem_Zpravy = new System.Windows.Forms.MenuItem();
            this.menuItem_Ukazat = new System.Windows.Forms.MenuItem();
            this.menuItem_Specialni = new System.Windows.Forms.MenuItem();
            this.menuItem_Synchronizace = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // dataGrid
            // 
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.Size = new System.Drawing.Size(784, 406);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_SkupinyZprav,
            this.menuItem_Zpravy,
            this.menuItem_Specialni});
            // 
            // menuItem_SkupinyZprav
            // 
            this.menuItem_SkupinyZprav.Index = 0;
            this.menuItem_SkupinyZprav.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_AutoSenderGroup_Novy,
            this.menuItem_AutoSenderGroup_Otevrit,
            this.menuItem5,
            this.menuItem_AutoSenderGroup_Smazat});
            this.menuItem_SkupinyZprav.Text = "Skupina zpráv";
            // 
            // menuItem_AutoSenderGroup_Novy
            // 
            this.menuItem_AutoSenderGroup_Novy.Index = 0;
            this.menuItem_AutoSenderGroup_Novy.Text = "Nová";
            this.menuItem_AutoSenderGroup_Novy.Click += new System.EventHandler(this.MenuItem_AutoSenderGroup_Novy_Click);
            // 
            // menuItem_AutoSenderGroup_Otevrit
            // 
            this.menuItem_AutoSenderGroup_Otevrit.Index = 1;
            this.menuItem_AutoSenderGroup_Otevrit.Text = "Otevřít";
            this.menuItem_AutoSenderGroup_Otevrit.Click += new System.EventHandler(this.MenuItem_AutoSenderGroup_Otevrit_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 2;
            this.menuItem5.Text = "-";
            // 
            // menuItem_AutoSenderGroup_Smazat
            // 
            this.menuItem_AutoSenderGroup_Smazat.Index = 3;
            this.menuItem_AutoSenderGroup_Smazat.Text = "Smazat";
            this.menuItem_AutoSenderGroup_Smazat.Click += new System.EventHandler(this.MenuItem_AutoSenderGroup_Smazat_Click);
            // 
            // menuItem_Zpravy
            // 
            this.menuItem_Zpravy.Index = 1;
            this.menuItem_Zpravy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_Ukazat});
            this.menuItem_Zpravy.Text = "Zprávy";
            // 
            // menuItem_Ukazat
            // 
            this.menuItem_Ukazat.Index = 0;
            this.menuItem_Ukazat.Text = "Ukázat";
            // 
            // menuItem_Specialni
            // 
            this.menuItem_Specialni.Index = 2;
            this.menuItem_Specialni.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_Synchronizace});
            this.menuItem_Specialni.Text = "Speciální";
            // 
            // menuItem_Synchronizace
            // 
            this.menuItem_Synchronizace.Index = 0;
            this.menuItem_Synchronizace.Text = "Synchronizace";
            // 
            // SeznamAutoSenderGroups
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(784, 454);
            this.Menu = this.mainMenu1;
            this.Name = "SeznamAutoSenderGroups";
            this.Text = "Skupiny automatických zpráv";
            this.ResumeLayout(false);
        }
		#endregion
		
		#region Zpracování událostí
		/// <summary>
		/// Each menu handler forwards to an inherited base-form operation; New and Open pass the
		/// inherited objInfo.
		/// </summary>
		private void MenuItem_AutoSenderGroup_Novy_Click(object sender, System.EventArgs e)
		{
			ShowNewForm(this.objInfo);
		}
		private void MenuItem_AutoSenderGroup_Otevrit_Click(object sender, System.EventArgs e)
		{
			ShowEditForm(this.objInfo);
		}

		private void MenuItem_AutoSenderGroup_Smazat_Click(object sender, System.EventArgs e)
		{
			DeleteSelected();
		}
		#endregion	
	}
}
