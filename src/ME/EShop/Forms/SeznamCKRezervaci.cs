/*
 * Lists active reservations in a grid, newest reservation number first, and edits them through
 * FormCKRezervace. Deleting works in two ways: the base-class override deletes a batch after one
 * confirmation, and the menu deletes only the selected row and then reloads. The Dokumenty menu
 * asks for a date range that defaults to the coming week. It then either opens a rooming-list page
 * built as a URL, or writes a tab-separated insurance list with totals to the clipboard for
 * pasting into a spreadsheet. The constructor resets the shared data manager's caches before the
 * list is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FentaNex.Data;
using ME.WinForm;
using ME.EShop.DataEx;
using System.Text;
using ME.Ut;
using FentaNex.Windows.Forms;
using FentaNex.Collections.Generic;
using Message = ME.Ut.Message;
using Clipboard = ME.Ut.Clipboard;
using MenuItem = System.Windows.Forms.MenuItem;

namespace ME.EShop.Forms
{
	public class SeznamCKRezervaci : FormDataGridView
	{
		private MasterInfo Master { get; }
		private MainMenu mainMenu1;
		private System.ComponentModel.IContainer components;
		private MenuItem menuItem1;
		private MenuItem menuItem5;
		private MenuItem menuItem_CKRezervace_Novy;
		private MenuItem menuItem_CKRezervace_Otevrit;
		private MenuItem menuItem_CKRezervace_Smazat;
		private MenuItem menuItem_VystavitRoomingList;
		private MenuItem menuItem_Dokumenty;
		private MenuItem menuItem_VystupProPojistovnu;

		protected override void UpdateDataGrid(IDataObjectBase objBase)
		{
			CKRezervace.UpdateRowValuesEx(DataGrid, objBase as CKRezervace);
		}

		/// <summary>
		/// One confirmation covers the whole batch, with its count shown; if the user declines,
		/// nothing is deleted.
		/// </summary>
		protected override void DeleteObjectsInternal(IDataObjectBase[] arrData)
		{
			if(Message.WarningYNC_B("Chcete opravdu smazat vybrané rezervace (celkem " + arrData.Length.ToString() + ")?"))
			{
				foreach(var item in arrData)
				{
					CKRezervace rezervace = (CKRezervace)item;
					rezervace.DeleteSmart();
				}
			}
		}
		
		protected override FormBase CreateEditingForm()
		{
			return new FormCKRezervace(Master);
		}

		public SeznamCKRezervaci(MasterInfo master)
		{
			Master = master;
			InitializeComponent();
			
			DataManagerCached dataManagerCached = master.DataManagerCached;
			dataManagerCached.ResetAllCaches();			
			base.ClearToolstrip();	
		}

		protected override void DisposeMainMenu()
		{
			mainMenu1.Dispose();
		}

		/// <summary>
		/// Only active reservations are loaded; the sort shows the highest reservation number
		/// first.
		/// </summary>
		protected override void LoadData()
		{
			CKRezervace[] rezervace = CKRezervace.GetAktivniRezervace(Master.DataManagerCached);
			CKRezervace.FillDataGridEx(rezervace, DataGrid);
			DataGrid.Sort = "CisloRezervace desc";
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeznamCKRezervaci));
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem_CKRezervace_Novy = new System.Windows.Forms.MenuItem();
			this.menuItem_CKRezervace_Otevrit = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem_CKRezervace_Smazat = new System.Windows.Forms.MenuItem();
			this.menuItem_Dokumenty = new System.Windows.Forms.MenuItem();
			this.menuItem_VystavitRoomingList = new System.Windows.Forms.MenuItem();
			this.menuItem_VystupProPojistovnu = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).BeginInit();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// DataGrid
			// 
			this.DataGrid.Dock = System.Windows.Forms.DockStyle.None;
			this.DataGrid.Size = new System.Drawing.Size(952, 460);
			// 
			// ImageList1
			// 
			this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
			this.ImageList1.Images.SetKeyName(0, "");
			this.ImageList1.Images.SetKeyName(1, "");
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(952, 460);
			this.toolStripContainer1.Size = new System.Drawing.Size(952, 460);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.menuItem1,
																									this.menuItem_Dokumenty});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.menuItem_CKRezervace_Novy,
																									this.menuItem_CKRezervace_Otevrit,
																									this.menuItem5,
																									this.menuItem_CKRezervace_Smazat});
			this.menuItem1.Text = "Rezervace";
			// 
			// menuItem_CKRezervace_Novy
			// 
			this.menuItem_CKRezervace_Novy.Index = 0;
			this.menuItem_CKRezervace_Novy.Text = "Nový";
			this.menuItem_CKRezervace_Novy.Click += new System.EventHandler(this.MenuItem_CKRezervace_Novy_Click);
			// 
			// menuItem_CKRezervace_Otevrit
			// 
			this.menuItem_CKRezervace_Otevrit.Index = 1;
			this.menuItem_CKRezervace_Otevrit.Text = "Otevřít";
			this.menuItem_CKRezervace_Otevrit.Click += new System.EventHandler(this.MenuItem_CKRezervace_Otevrit_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// menuItem_CKRezervace_Smazat
			// 
			this.menuItem_CKRezervace_Smazat.Index = 3;
			this.menuItem_CKRezervace_Smazat.Text = "Smazat";
			this.menuItem_CKRezervace_Smazat.Click += new System.EventHandler(this.MenuItem_CKRezervace_Smazat_Click);
			// 
			// menuItem_Dokumenty
			// 
			this.menuItem_Dokumenty.Index = 1;
			this.menuItem_Dokumenty.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.menuItem_VystavitRoomingList,
																									this.menuItem_VystupProPojistovnu});
			this.menuItem_Dokumenty.Text = "Dokumenty";
			// 
			// menuItem_VystavitRoomingList
			// 
			this.menuItem_VystavitRoomingList.Index = 0;
			this.menuItem_VystavitRoomingList.Text = "Vystavit rooming list";
			this.menuItem_VystavitRoomingList.Click += new System.EventHandler(this.MenuItem_VystavitRoomingList_Click);
			// 
			// menuItem_VystupProPojistovnu
			// 
			this.menuItem_VystupProPojistovnu.Index = 1;
			this.menuItem_VystupProPojistovnu.Text = "Výstup pro pojišťovnu";
			this.menuItem_VystupProPojistovnu.Click += new System.EventHandler(this.MenuItem_VystupProPojistovnu_Click);
			// 
			// SeznamCKRezervaci
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(952, 460);
			this.Menu = this.mainMenu1;
			this.Name = "SeznamCKRezervaci";
			this.Text = "Rezervace";
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void MenuItem_CKRezervace_Novy_Click(object sender, System.EventArgs e)
		{
			base.ShowNewForm(objInfo);		
		}
		private void MenuItem_CKRezervace_Otevrit_Click(object sender, System.EventArgs e)
		{		
			base.ShowEditForm(objInfo);			
		}
		
		private void ToolBar_Base_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
		}
		
		private void MenuItem_VystavitRoomingList_Click(object sender, System.EventArgs e)
		{
			using(new CursorWait(this))
			{
				try
				{
					// All reservations are loaded only to take the first one's ID for the URL;
					// with none, the handler returns silently.
					CKRezervace[] rezervace = Master.DataManagerCached.SelectAll<CKRezervace>().ToArray();
					if(rezervace.Length == 0) return;
					CKRezervace rezervaceActual = rezervace[0];
					
					using(FormRoomingListSettings formSettings = new FormRoomingListSettings())
					{
						// The default range is today through today plus six days, seven days
						// inclusive.
						formSettings.NastupOd = DateTime.Today;
						formSettings.NastupDo = DateTime.Today.AddDays(6);
						if(Ut.WinForm.Succeeded(formSettings.ShowDialog()))
						{
							SafeDictionary<string, string> parms = new SafeDictionary<string, string>();
							parms["TerminOd"] = formSettings.NastupOd.ToShortDateString();
							parms["TerminDo"] = formSettings.NastupDo.ToShortDateString();
							
							// The chosen dates travel as short-date strings in the parameters; the
							// resulting address is opened in the shell.
							string tn = Url.GetPagenURL("CKRezervace", rezervaceActual.ID, "CKRoomingList", parms, Master.DataManagerCached);
							Ut.Misc.ShowInExplorer(tn);			
						}
					}					
				}
				catch(Exception ex)
				{
					Message.Error(ex);
				}
			}
		}

		/// <summary>
		/// Keeps reservations in the range whose travellers are flagged for insurance export. It
		/// throws a message exception when there are none, which the caller shows. The text goes to
		/// the clipboard.
		/// </summary>
		private void VystupProPojistovnu(DateTime dtTerminOd, DateTime dtTerminDo)
		{
			CKRezervace[] rezervace = Master.DataManagerCached.SelectAll<CKRezervace>().ToArray();
			rezervace = CKRezervace.GetRezervaceOdDo(rezervace, dtTerminOd, dtTerminDo);
			List<CKRezervaceCestujici> cestujici = new List<CKRezervaceCestujici>();
			foreach(CKRezervace item in rezervace)
			{
				int cisloRez = item.CisloRezervace;
				System.Diagnostics.Debug.WriteLine(cisloRez);
				foreach(CKRezervaceCestujici itemC in item.Cestujici)
				{
					if(itemC.MaPojisteniProExport)
					{
						cestujici.Add(itemC);
					}
				}
			}
			if(cestujici.Count == 0) throw new FentaNex.Sys.ExceptionMessage("Pro dané časové období nemá nikdo objednáno pojištění");

			StringBuilder sbVystup = new StringBuilder();
			CKNastaveni nastaveni = CKNastaveni.GetNastaveni(Master.DataManagerCached);
			sbVystup.Append("Seznam č. XXX Číslo smlouvy: " + nastaveni.CisloSmlouvySPojistovnou + "\n\n");
			sbVystup.Append("Příjmení\tJméno\tDatum narození\tTyp pojištění\tBydliště\tNástup\tOdjezd\tDenní sazba\tPojistné za účastníka\n");
			decimal cenaCelkem = 0;
			foreach(CKRezervaceCestujici item in cestujici)
			{
				// Coverage starts one day before and ends one day after the term, counted
				// inclusively: a term from the 10th to the 17th gives the 9th to the 18th, 9 days
				// apart, so pocetDny is 10.
				DateTime cestOd = item.CKRezervace.TerminOd.AddDays(-1);
				DateTime cestDo = item.CKRezervace.TerminDo.AddDays(1);
				TimeSpan ts = cestDo - cestOd;
				int pocetDny = ts.Days + 1;

				decimal denniPojisteni = item.TypPojisteni.DenniSazba;				
				// For example, a daily rate of 30 over 10 days gives 300 for the participant.
				decimal cenaZaUcastnika = denniPojisteni * pocetDny;
				cenaCelkem += cenaZaUcastnika;
				
				sbVystup.Append(item.Prijmeni + "\t");
				sbVystup.Append(item.Jmeno + "\t");
				sbVystup.Append((item.DatumNarozeni).ToShortDateString() + "\t");
				sbVystup.Append(item.TypPojisteni.Nazev + "\t");
				sbVystup.Append(item.CelaAdresa + "\t");
				sbVystup.Append(cestOd.ToShortDateString() + "\t");
				sbVystup.Append(cestDo.ToShortDateString() + "\t");
				sbVystup.Append(ME.Ut.Obj.DecToStringNoFrac(denniPojisteni) + "\t");
				sbVystup.Append(ME.Ut.Obj.DecToStringNoFrac(cenaZaUcastnika) + "\n");
			}
			// The commission is a fixed tenth of the total: 1000 gives 100 commission and 900 to
			// pay. The totals are appended as raw decimals, unlike the rows, which use
			// DecToStringNoFrac.
			decimal provize = (cenaCelkem / 10);
			decimal hotovostKUhrade = cenaCelkem - provize;

			// Eight tabs put the amount in the ninth column, under the per-participant premium
			// header.
			sbVystup.Append("\nCelkem pojistné\t\t\t\t\t\t\t\t" + cenaCelkem + "\n");
			sbVystup.Append("Provize 10%\t\t\t\t\t\t\t\t" + provize + "\n");
			sbVystup.Append("Pojistné k úhradě\t\t\t\t\t\t\t\t" + hotovostKUhrade + "\n");

			Clipboard.SetTextToClipboard(sbVystup.ToString());
		}
		private void MenuItem_VystupProPojistovnu_Click(object sender, System.EventArgs e)
		{
			using(new CursorWait(this))
			{
				try
				{
					// The array serves only as an empty check; the export reloads reservations
					// itself.
					CKRezervace[] rezervace = Master.DataManagerCached.SelectAll<CKRezervace>().ToArray();
					if(rezervace.Length == 0) return;
					
					using(FormRoomingListSettings formSettings = new FormRoomingListSettings())
					{
						formSettings.NastupOd = DateTime.Today;
						formSettings.NastupDo = DateTime.Today.AddDays(6);
						if(Ut.WinForm.Succeeded(formSettings.ShowDialog()))
						{
							// The info message appears only if the export succeeds; the empty-list
							// exception skips it and goes to the catch.
							VystupProPojistovnu(formSettings.NastupOd, formSettings.NastupDo);
							Message.Info("Seznam cestujících je ve schránce. Zkopírujte ho do Excelu pomocí Ctrl+V");			
						}
					}					
				}
				catch(Exception ex)
				{
					Message.Error(ex);
				}
			}
		}

		private void MenuItem_CKRezervace_Smazat_Click(object sender, System.EventArgs e)
		{
			this.TryFun(SmazatRezervaci);
		}

		/// <summary>
		/// Acts on the single selected row only; with no selection, or a row that is not a
		/// reservation, nothing happens.
		/// </summary>
		void SmazatRezervaci()
		{
			CKRezervace rezervace = DataGrid.SelectedItem as CKRezervace;
			if(rezervace != null)
			{
				if(Msg.WarningYNC_B(string.Format("Opravdu chcete nenávratně smazat rezervaci č. {0} ?", rezervace.CisloRezervace)))
				{
					rezervace.DeleteSmart();
					LoadData();
				}
			}			 
		}
	}
}
