/*
 * Lists every CKHotel from the cached data manager in the grid provided by FormDataGridView,
 * filling in that base class's hooks. LoadData fetches the rows, CreateEditingForm supplies the
 * editor, and DeleteObjectsInternal removes selected hotels after a prompt for each one. Menu
 * items route to the base helpers for new, open and delete, while a separate item opens the
 * room-occupancy table for the selected hotel. CloseMulti closes this form and then passes the
 * call on to the form that opened it.
 */
#pragma warning disable CS1591, CS1573, CS0419, CS1574, CS8618, CS0067
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ME.WinForm;
using ME.EShop.DataEx;

namespace ME.EShop.Forms
{
	/// <summary> Seznam hotelů.
	/// </summary>
	public class SeznamCKHotely : FormDataGridView, IMultiClosingForm
	{
		private readonly MasterInfo master;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem_CKHotel_Novy;
		private System.Windows.Forms.MenuItem menuItem_CKHotel_Otevrit;
		private System.Windows.Forms.MenuItem menuItem_CKHotel_Smazat;
		private System.Windows.Forms.MenuItem menuItem_ObsazeniPokoju;
		private System.Windows.Forms.MenuItem menuItem_ObsazeniPokoju_Otevrit;

		/// <summary>
		/// This is the form that opened the list; when it is null, CloseMulti closes only this
		/// form.
		/// </summary>
		private readonly IMultiClosingForm formCaller = null;

		/// <summary> Konstruktor.
		/// </summary>
		public SeznamCKHotely(MasterInfo master, IMultiClosingForm formCaller)
		{
			this.master = master;
			this.formCaller = formCaller;
			InitializeComponent();
			ClearToolstrip(); //kvuli jinemu chovani noveho formulare
		}

		/// <summary> Načtení dat.
		/// </summary>
		protected override void LoadData()
		{
			CKHotel[] arrCKHotel =
				master.DataManagerCached.SelectAll<CKHotel>().ToArray();

			CKHotel.FillDataGrid(arrCKHotel, this.DataGrid);
		}

		/// <summary> Vytvoření formuláře v režimu editace/ zobrazení.
		/// </summary>
		/// <returns></returns>
		protected override FormBase CreateEditingForm()
		{
			return new FormCKHotel(master, null);
		}

		protected override void DeleteObjectsInternal(IDataObjectBase[] arrData)
		{
			// Each selected hotel gets its own confirmation. Declining one stops the loop, so the
			// hotels after it are kept, while those already confirmed have already been deleted.
			// Every item is cast to CKHotel.
			foreach (CKHotel aObj in arrData)
			{
				if (ME.Ut.Message.WarningYNC_B("Chcete opravdu smazat hotel " + aObj.Nazev + "?"))
					aObj.DeleteSmart();
				else
					break;
			}
		}

		protected override void DisposeMainMenu()
		{
			mainMenu1.Dispose();
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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

		#region Designer

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(SeznamCKHotely));
			this.mainMenu1 = new System.Windows.Forms.MainMenu(components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem_CKHotel_Novy = new System.Windows.Forms.MenuItem();
			this.menuItem_CKHotel_Otevrit = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem_CKHotel_Smazat = new System.Windows.Forms.MenuItem();
			this.menuItem_ObsazeniPokoju = new System.Windows.Forms.MenuItem();
			this.menuItem_ObsazeniPokoju_Otevrit = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// DataGrid
			// 
			this.DataGrid.Size = new System.Drawing.Size(784, 454);
			// 
			// imageList1
			// 
			this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.ImageList1.Images.SetKeyName(0, "");
			this.ImageList1.Images.SetKeyName(1, "");
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem_ObsazeniPokoju});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_CKHotel_Novy,
            this.menuItem_CKHotel_Otevrit,
            this.menuItem5,
            this.menuItem_CKHotel_Smazat});
			this.menuItem1.Text = "Ubytování";
			// 
			// menuItem_CKHotel_Novy
			// 
			this.menuItem_CKHotel_Novy.Index = 0;
			this.menuItem_CKHotel_Novy.Text = "Nové";
			this.menuItem_CKHotel_Novy.Click += new System.EventHandler(this.MenuItem_CKHotel_Novy_Click);
			// 
			// menuItem_CKHotel_Otevrit
			// 
			this.menuItem_CKHotel_Otevrit.Index = 1;
			this.menuItem_CKHotel_Otevrit.Text = "Otevřít";
			this.menuItem_CKHotel_Otevrit.Click += new System.EventHandler(this.MenuItem_CKHotel_Otevrit_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// menuItem_CKHotel_Smazat
			// 
			this.menuItem_CKHotel_Smazat.Index = 3;
			this.menuItem_CKHotel_Smazat.Text = "Smazat";
			this.menuItem_CKHotel_Smazat.Click += new System.EventHandler(this.MenuItem_CKHotel_Smazat_Click);
			// 
			// menuItem_ObsazeniPokoju
			// 
			this.menuItem_ObsazeniPokoju.Index = 1;
			this.menuItem_ObsazeniPokoju.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_ObsazeniPokoju_Otevrit});
			this.menuItem_ObsazeniPokoju.Text = "Obsazení pokojů";
			// 
			// menuItem_ObsazeniPokoju_Otevrit
			// 
			this.menuItem_ObsazeniPokoju_Otevrit.Index = 0;
			this.menuItem_ObsazeniPokoju_Otevrit.Text = "Otevřít";
			this.menuItem_ObsazeniPokoju_Otevrit.Click += new System.EventHandler(this.MenuItem_ObsazeniPokoju_Otevrit_Click);
			// 
			// SeznamCKHotely
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 454);
			this.Menu = this.mainMenu1;
			this.Name = "SeznamCKHotely";
			this.Text = "Ubytování";
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary> Event po vyvolání nového záznamu.
		/// </summary>
		public override bool ShowNew(object objInfo)
		{
			ShowNewForm(objInfo);
			return false; //to say that it didn't load data
		}

		private void MenuItem_CKHotel_Novy_Click(object sender, System.EventArgs e)
		{
			ShowNewForm(objInfo);
		}

		private void MenuItem_CKHotel_Otevrit_Click(object sender, System.EventArgs e)
		{
			ShowEditForm(objInfo);
		}

		private void MenuItem_CKHotel_Smazat_Click(object sender, System.EventArgs e)
		{
			DeleteSelected();
		}

		public void CloseMulti()
		{
			Close();
			if (formCaller != null)
				formCaller.CloseMulti();
		}

		/// <summary> Otevření dialogového okna s tabulkou, ve které se zobrazuje plánovací rada.
		/// </summary>
		private void MenuItem_ObsazeniPokoju_Otevrit_Click(object sender, EventArgs e)
		{
			// The CursorWait object is disposed when this block ends, including after the early
			// return or a caught exception, because the try/catch sits inside it.
			using (new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					CKHotel hotel = DataGrid.SelectedItem as CKHotel;
					// If the selection is empty or not a CKHotel, the handler returns without any
					// message.
					if (hotel == null) return;

					// The occupancy form is disposed as soon as ShowTable returns.
					using (SeznamCKRezervaceObsazeni sc =
						new SeznamCKRezervaceObsazeni(master))
					{
						sc.ShowTable(hotel);
					}
				}
				catch (Exception ex)
				{
					// Any exception from building or showing the table goes to ME.Ut.Message.Error
					// instead of propagating out of the click handler.
					ME.Ut.Message.Error(ex);
				}
			}
		}
	}
}
