/*
 * Shows a hotel's room occupancy in a grid and lets the user open or create a reservation from it.
 * LoadData fetches the rows from the hotel, either per day or per term, and fills the grid. A
 * right-click on a room cell stores the clicked row, that room's reservation and its apartment in
 * three fields, then shows a context menu. The menu handler reads those fields and clears them
 * afterwards. ShowTable must run first, because it stores the hotel that the view switches and the
 * reload after editing reuse.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FentaNex.Data;
using ME.WinForm;
using ME.EShop.DataEx;
using ME.Ut;
using Message = ME.Ut.Message;

namespace ME.EShop.Forms
{
	public class SeznamCKRezervaceObsazeni : FormDataGridView
	{
		/// <summary>
		/// Chooses whether occupancy rows are built per day or per term; the form starts in
		/// PoTerminech.
		/// </summary>
		enum ETypZobrazeni
		{
			PoDnech,
			PoTerminech				
		};
		ETypZobrazeni eTypZobrazeni = ETypZobrazeni.PoTerminech;

		/// <summary>
		/// Rows currently bound to the grid; replaced on every LoadData.
		/// </summary>
		CKRezervaceObsazeni[] arrObsazeni = null;
		/// <summary>
		/// Selection captured by DataGrid_MouseUp for the context menu; reset both there and after
		/// the menu action.
		/// </summary>
		CKRezervace rezervaceActual = null;
		CKRezervaceObsazeni rezObsActual = null;
		CKApartman apartmanActual = null;
		
		/// <summary>
		/// Stored by LoadData so that view switches and the refresh after editing can reload
		/// without the caller passing the hotel again.
		/// </summary>
		CKHotel hotel = null;

		private MainMenu mainMenu1;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem menuItem_OtevritRezervaci;
		private System.Windows.Forms.MenuItem menuItem_Zobrazeni;
		private System.Windows.Forms.MenuItem menuItem_ZobrazeniPoDnech;
		private System.Windows.Forms.MenuItem menuItem_ZobrazeniPoTerminech;
		private MasterInfo Master { get; }

		/// <summary>
		/// No generic editing form is provided; reservations are opened only through the context
		/// menu handler.
		/// </summary>
		protected override FormBase CreateEditingForm()
		{
			return null;
		}

		public SeznamCKRezervaceObsazeni(MasterInfo master) : base(false)
		{
			this.Master = master;
			InitializeComponent();
		}
				
		/// <summary>
		/// Loads before the modal dialog opens, so the hotel field is already set when any menu
		/// handler runs.
		/// </summary>
		public void ShowTable(CKHotel hotel)
		{
			LoadData(hotel);
			base.ShowDialog();
		}

		void SetZobrazeni(ETypZobrazeni eTyp)
		{
			this.eTypZobrazeni = eTyp;
			LoadData(hotel);
		}		

		void LoadData(CKHotel hotel)
		{
			this.hotel = hotel;
			// The flag passed is true only in PoDnech mode.
			arrObsazeni = hotel.GetRezervaceObsazeni(eTypZobrazeni == ETypZobrazeni.PoDnech);
			CKRezervaceObsazeni.FillDataGrid(hotel, arrObsazeni, DataGrid);
			Text = "Obsazení pokojů - " + hotel.Nazev;
		}

		protected override void DisposeMainMenu()
		{
			mainMenu1.Dispose();
		}

		#region Windows Form Designer generated code

		// Clean up any resources being used.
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeznamCKRezervaceObsazeni));
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem_Zobrazeni = new System.Windows.Forms.MenuItem();
			this.menuItem_ZobrazeniPoDnech = new System.Windows.Forms.MenuItem();
			this.menuItem_ZobrazeniPoTerminech = new System.Windows.Forms.MenuItem();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItem_OtevritRezervaci = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).BeginInit();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// DataGrid
			// 
			this.DataGrid.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
			this.DataGrid.Size = new System.Drawing.Size(784, 454);
			this.DataGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DataGrid_MouseUp);
			// 
			// ImageList1
			// 
			this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
			this.ImageList1.Images.SetKeyName(0, "");
			this.ImageList1.Images.SetKeyName(1, "");
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(784, 454);
			this.toolStripContainer1.Size = new System.Drawing.Size(784, 454);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.menuItem_Zobrazeni});
			// 
			// menuItem_Zobrazeni
			// 
			this.menuItem_Zobrazeni.Index = 0;
			this.menuItem_Zobrazeni.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.menuItem_ZobrazeniPoDnech,
																									this.menuItem_ZobrazeniPoTerminech});
			this.menuItem_Zobrazeni.Text = "Zobrazení";
			this.menuItem_Zobrazeni.Popup += new System.EventHandler(this.MenuItem_Zobrazeni_Popup);
			// 
			// menuItem_ZobrazeniPoDnech
			// 
			this.menuItem_ZobrazeniPoDnech.Index = 0;
			this.menuItem_ZobrazeniPoDnech.Text = "Po dnech";
			this.menuItem_ZobrazeniPoDnech.Click += new System.EventHandler(this.MenuItem_ZobrazeniPoDnech_Click);
			// 
			// menuItem_ZobrazeniPoTerminech
			// 
			this.menuItem_ZobrazeniPoTerminech.Index = 1;
			this.menuItem_ZobrazeniPoTerminech.Text = "Po termínech";
			this.menuItem_ZobrazeniPoTerminech.Click += new System.EventHandler(this.MenuItem_ZobrazeniPoTerminech_Click);
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									   this.menuItem_OtevritRezervaci});
			// 
			// menuItem_OtevritRezervaci
			// 
			this.menuItem_OtevritRezervaci.Index = 0;
			this.menuItem_OtevritRezervaci.Text = "Otevřít rezervaci";
			this.menuItem_OtevritRezervaci.Click += new System.EventHandler(this.MenuItem_OtevritRezervaci_Click);
			// 
			// SeznamCKRezervaceObsazeni
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 454);
			this.Menu = this.mainMenu1;
			this.Name = "SeznamCKRezervaceObsazeni";
			this.Text = "Obsazení pokojů";
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion


		#region Menu events	
		private void MenuItem_CKRezervaceObsazeni_Novy_Click(object sender, System.EventArgs e)
		{
			base.ShowNewForm(objInfo);		
		}
		private void MenuItem_CKRezervaceObsazeni_Otevrit_Click(object sender, System.EventArgs e)
		{		
			base.ShowEditForm(objInfo);			
		}
		#endregion

		private void MenuItem_OtevritRezervaci_Click(object sender, System.EventArgs e)
		{
			using(new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					using(FormCKRezervace form = new FormCKRezervace(Master))
					{
						CKRezervaceShell rezervace = null;
						// An existing reservation in the clicked room takes precedence; otherwise
						// a new one is pre-filled from the clicked row.
						if(rezervaceActual != null)
						{
							rezervace = new CKRezervaceShell(Master.DataManagerCached, rezervaceActual);
						}
						else if(rezObsActual != null)
						{
							rezervace = new CKRezervaceShell(Master.DataManagerCached, 0);
							rezervace.Hotel = this.hotel;
							rezervace.Apartman = apartmanActual;
							CKTerminVSezone degTermin = rezObsActual.Termin;
							// The new reservation gets the row's term dates for the apartment's
							// reservation unit, with 1 passed as the last argument.
							rezervace.AddTerminACenovePolozky(apartmanActual.RezervacniJednotka, degTermin.TerminOd, degTermin.TerminDo, 1);
						}
						if(rezervace != null)
						{
							form.ShowEdit(rezervace, null);
							// Reloads after the edit dialog closes so the grid shows any saved
							// change.
							LoadData(hotel);
						}
					}
				}			
				catch(Exception ex)
				{
					Message.Error(ex);
				}
				finally
				{
					// Clears the captured selection even when an exception occurred, so the next
					// action cannot reuse it.
					rezervaceActual = null;
					rezObsActual = null;
					apartmanActual = null;
				}
			}
		}

		private void DataGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{	
				// Cleared first so that every early return below leaves no selection from an
				// earlier click.
				rezervaceActual = null;
				rezObsActual = null;
				apartmanActual = null;
				if(e.Button != MouseButtons.Right) return;
				rezObsActual = DataGrid.GetObject(e) as CKRezervaceObsazeni;
				if(rezObsActual == null) return;
				DataGridColumnStyle columnStyle = DataGrid.GetColumnStyle(e);
				if(columnStyle == null) return;
				// The click point is in grid coordinates; the grid's offset is added because the
				// menu is shown relative to the form.
				System.Drawing.Point pt = new System.Drawing.Point(e.X + DataGrid.Bounds.X, e.Y + DataGrid.Bounds.Y);

				// A negative index means the column is not a room column, so no menu appears.
				int roomNo = CKRezervaceObsazeni.GetRoomNo(columnStyle.MappingName);							
				if(roomNo >= 0)
				{					
					// The same index selects from both arrays; a null reservation means the room
					// is free, so the item is relabelled to create one.
					rezervaceActual = rezObsActual.Rezervace[roomNo];
					apartmanActual = rezObsActual.Apartmany[roomNo];						
					
					if(rezervaceActual != null)
						menuItem_OtevritRezervaci.Text = "Otevřít rezervaci";					
					else
						menuItem_OtevritRezervaci.Text = "Vytvořit rezervaci";

					contextMenu.Show(this, pt);
				}
			}
			catch(Exception ex)
			{
				Message.Error(ex);
			}
		}

		private void MenuItem_ZobrazeniPoDnech_Click(object sender, System.EventArgs e)
		{
			using(new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					// Selecting the mode already shown does not reload.
					if(eTypZobrazeni != ETypZobrazeni.PoDnech)
						SetZobrazeni(ETypZobrazeni.PoDnech);
				}			
				catch(Exception ex)
				{
					Message.Error(ex);
				}				
			}			
		}

		private void MenuItem_ZobrazeniPoTerminech_Click(object sender, System.EventArgs e)
		{
			using(new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					if(eTypZobrazeni != ETypZobrazeni.PoTerminech)
						SetZobrazeni(ETypZobrazeni.PoTerminech);
				}			
				catch(Exception ex)
				{
					Message.Error(ex);
				}
			}
		}

		private void MenuItem_Zobrazeni_Popup(object sender, System.EventArgs e)
		{
			try
			{
				// The check marks are refreshed each time the menu opens, so they always match the
				// current mode.
				menuItem_ZobrazeniPoDnech.Checked = eTypZobrazeni == ETypZobrazeni.PoDnech;
				menuItem_ZobrazeniPoTerminech.Checked = eTypZobrazeni == ETypZobrazeni.PoTerminech;
			}			
			catch(Exception ex)
			{
				Message.Error(ex);
			}			
		}
	}
}
