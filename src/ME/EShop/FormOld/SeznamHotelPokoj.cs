/*
 * A hotel-room list window built on FormFullDataGrid. It supplies the grid columns, the rows from
 * the cached data manager and the editor form, and the base class uses them. The menu built in
 * InitializeComponent sends new, open and delete requests on to base-class actions. Master is read
 * by GetDataSource and CreateEditingForm, so it must be set first.
 */
using ME.EShop.DataEx;
using ME.EShop.FormsOld;
using ME.WinForm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ME.DataGridEx;
using ME.Ut;
using MenuItem = System.Windows.Forms.MenuItem;

namespace ME.EShop.FormOld
{
	/// <summary>
	/// Seznam objekt?HotelPokoj.
	/// </summary>
	public class SeznamHotelPokoj : FormFullDataGrid
	{
		private MainMenu mainMenu1;
		private MenuItem menuItem1;
		private MenuItem menuItem5;
		private MenuItem menuItem_HotelPokoj_Novy;
		private MenuItem menuItem_HotelPokoj_Otevrit;
		private MenuItem menuItem_HotelPokoj_Smazat;
		private System.ComponentModel.Container components = null;

		private MasterInfo Master { get; }
		/// <summary>
		/// Each read builds a fresh formatter with six columns, keyed by the given member names.
		/// </summary>
		protected override GridFormatter GridFormatter
		{
			get
			{
				GridFormatter gridFormatter = new GridFormatter();
				gridFormatter.AddColumnFormatter("CisloPokoje", "Č. pokoje", typeof(DataGridTextBoxColumn), 40);
				gridFormatter.AddColumnFormatter("TypPokoje.Nazev", "Typ pokoje", typeof(DataGridTextBoxColumn), 80);
				gridFormatter.AddColumnFormatter("PocetLuzek", "Lůžek", typeof(DataGridTextBoxColumn), 40);
				gridFormatter.AddColumnFormatter("PocetPristylek", "Přistýlek", typeof(DataGridTextBoxColumn), 40);
				gridFormatter.AddColumnFormatter("VlastnostiStr", "Vlastnosti", typeof(DataGridTextBoxColumn), 160);
				gridFormatter.AddColumnFormatter("CenyStr", "Ceny za 1,2,3 lůžka", typeof(DataGridTextBoxColumn), 160);
				return gridFormatter;
			}
		}

		/// <summary>
		/// A null funWhere returns every cached room. Otherwise only rooms for which the predicate
		/// returns true are kept.
		/// </summary>
		protected override object[] GetDataSource(Func<object, bool> funWhere)
		{
			if(funWhere != null) return Master.DataManagerCached.SelectAll<DataEx.HotelPokoj>().Where(a => funWhere(a)).ToArray();
			return Master.DataManagerCached.SelectAll<DataEx.HotelPokoj>().ToArray();
		}

		protected override IFormBasic CreateEditingForm()
		{
			return new FormsOld.HotelPokoj(Master);
		}

		/// <summary>
		/// The using block disposes the form as soon as ShowIt returns.
		/// </summary>
		public static void Run(MasterInfo master)
		{
			using(SeznamHotelPokoj form = new SeznamHotelPokoj(master))
			{
				form.ShowIt();
			}
		}

		/// <summary>
		/// Master is assigned before InitializeComponent so it is already set when the designer
		/// setup runs.
		/// </summary>
		public SeznamHotelPokoj(MasterInfo master)
		{
			Master = master;
			InitializeComponent();
		}
		/// <summary>
		/// Only mainMenu1 is disposed here. The menu items hang under it.
		/// </summary>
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
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeznamHotelPokoj));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem_HotelPokoj_Novy = new System.Windows.Forms.MenuItem();
			this.menuItem_HotelPokoj_Otevrit = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem_HotelPokoj_Smazat = new System.Windows.Forms.MenuItem();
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
																					  this.menuItem_HotelPokoj_Novy,
																					  this.menuItem_HotelPokoj_Otevrit,
																					  this.menuItem5,
																					  this.menuItem_HotelPokoj_Smazat});
			this.menuItem1.Text = "Pokoj";
			// 
			// menuItem_HotelPokoj_Novy
			// 
			this.menuItem_HotelPokoj_Novy.Index = 0;
			this.menuItem_HotelPokoj_Novy.Text = "Nový";
			this.menuItem_HotelPokoj_Novy.Click += new System.EventHandler(this.MenuItem_HotelPokoj_Novy_Click);
			// 
			// menuItem_HotelPokoj_Otevrit
			// 
			this.menuItem_HotelPokoj_Otevrit.Index = 1;
			this.menuItem_HotelPokoj_Otevrit.Text = "Otevřít";
			this.menuItem_HotelPokoj_Otevrit.Click += new System.EventHandler(this.MenuItem_HotelPokoj_Otevrit_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// menuItem_HotelPokoj_Smazat
			// 
			this.menuItem_HotelPokoj_Smazat.Index = 3;
			this.menuItem_HotelPokoj_Smazat.Text = "Smazat";
			this.menuItem_HotelPokoj_Smazat.Click += new System.EventHandler(this.MenuItem_HotelPokoj_Smazat_Click);
			// 
			// SeznamHotelPokoj
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 454);
			this.Menu = this.mainMenu1;
			this.Name = "SeznamHotelPokoj";
			this.Text = "Pokoje";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The new and open handlers both pass the inherited objInfo to the base class.
		/// </summary>
		private void MenuItem_HotelPokoj_Novy_Click(object sender, System.EventArgs e)
		{
			ShowNewForm(this.objInfo);
		}

		private void MenuItem_HotelPokoj_Otevrit_Click(object sender, System.EventArgs e)
		{
			ShowEditForm(this.objInfo);
		}

		private void MenuItem_HotelPokoj_Smazat_Click(object sender, System.EventArgs e)
		{
			DeleteSelected();
		}
	} // class
}
