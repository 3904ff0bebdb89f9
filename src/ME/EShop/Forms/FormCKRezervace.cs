/*
 * Edits a travel agency reservation through a CKRezervaceShell, which wraps the reservation, its
 * orderer, its booked terms and its travellers. ShowEdit wraps a plain CKRezervace in a shell
 * before the base dialog runs. LoadData fills the combos from the cached data manager and copies
 * the shell into the controls. CheckData requires an accommodation and a date range that does not
 * run backwards. SaveData copies the controls back before Insert or Update stores the whole shell.
 * The shell field, set in LoadData, is shared by the room combo and the traveller buttons; these
 * add, edit and remove travellers in the shell only.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FentaNex.Sys;
using ME.EShop.DataEx;
using ME.WinForm;
using Message = ME.Ut.Message;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Edit dialog for a travel agency reservation: accommodation, room and term, board, dealer,
	/// carrier, the orderer, the flags, the travellers and the notes. It edits a CKRezervaceShell,
	/// which saves the general reservation, the orderer and the travellers with it. The list hands
	/// over the CKRezervace itself; the occupancy table hands over a prepared shell.
	/// </summary>
	public class FormCKRezervace : FormEditBase
	{
		/// <summary>
		/// Set once by the constructor; its cached data manager builds new shells and supplies
		/// every combo list.
		/// </summary>
		private MasterInfo Master { get; }
		/// <summary>
		/// Null until the first LoadData; the hotel combo's change handler checks this before it
		/// calls FillApartmany.
		/// </summary>
		private CKRezervaceShell shell = null;

		public FormCKRezervace(MasterInfo master)
		{
			Master = master;
			InitializeComponent();
		}

		/// <summary>
		/// A new reservation starts as booked (zarezervováno), created now.
		/// </summary>
		public override IDataObjectBase CreateNew()
		{
			CKRezervaceShell objShell = new CKRezervaceShell(Master.DataManagerCached, 0);
			objShell.StavRezervaceTyp = RezervaceStav.ETyp.zarezervováno;
			// DateTime.Now keeps the time of day, unlike the term dates, which SaveData cuts to
			// midnight.
			objShell.DatumVytvoreni = DateTime.Now;
			return objShell;
		}

		public override DialogResult ShowEdit(IDataObjectBase obj, object objInfo)
		{
			// A plain CKRezervace from the list is wrapped here so that LoadData gets a shell. Any
			// other object, such as a shell prepared by the occupancy table, goes to the base
			// unchanged.
			if (obj is CKRezervace rezervace)
				obj = new CKRezervaceShell(Master.DataManagerCached, rezervace);
			return base.ShowEdit(obj, objInfo);
		}

		public override void LoadData(IDataObjectBase obj)
		{
			// Kept in the field so that FillApartmany and the traveller handlers, which run later
			// from events, work on the same shell that was loaded.
			shell = obj as CKRezervaceShell;
			var ds = Master.DataManagerCached;

			// A new reservation gets its number when it is saved.
			textBox_CisloRezervace.Text = shell.CisloRezervace != 0 ? shell.CisloRezervace.ToString() : "";
			// The hotel combo must be filled before FillApartmany, which reads its value to build
			// the room list.
			SetCombo(comboEx_Hotel, ds.SelectAll<CKHotel>().ToArray(), shell.Hotel, "-- nevybráno --");
			FillApartmany();
			SetCombo(comboEx_TypApartmanu, ds.SelectAll<CKTypApartmanu>().ToArray(), shell.TypApartmanu, "-- nedefinováno --");
			SetCombo(comboEx_TypStravy, ds.SelectAll<CKTypStravy>().ToArray(), shell.TypStravy, "-- bez stravy --");
			SetCombo(comboEx_Dealer, ds.SelectAll<CKDealer>().ToArray(), shell.Dealer, "-- bez dealera --");
			SetCombo(comboEx_Dopravce, ds.SelectAll<CKDopravce>().ToArray(), shell.Dopravce, "-- bez dopravy --");

			// With booked terms the dates and the room come from them; they are changed in the
			// occupancy table, so here they are only shown.
			// Without terms, a saved reservation shows its own dates and a new one this week.
			bool bMaTerminy = shell.Terminy.Length > 0;
			Rezervace rezervace = shell.RezervaceShell.Rezervace;
			// DateTime.MinValue means the reservation has no start date of its own, so the picker
			// falls back to today.
			bool bMaDatum = rezervace.TerminOd != DateTime.MinValue;
			// For a new reservation with no terms, the pickers show today to today plus seven
			// days. With terms, they show shell.TerminOd and TerminDo, whatever dates the
			// reservation itself holds.
			Set(dateTimePicker_TerminOd, bMaTerminy ? shell.TerminOd : bMaDatum ? rezervace.TerminOd : DateTime.Today);
			Set(dateTimePicker_TerminDo, bMaTerminy ? shell.TerminDo : bMaDatum ? rezervace.TerminDo : DateTime.Today.AddDays(7));
			// The disabled pickers still hold the terms' dates, and CheckData compares them.
			dateTimePicker_TerminOd.Enabled = !bMaTerminy;
			dateTimePicker_TerminDo.Enabled = !bMaTerminy;
			comboEx_Apartman.Enabled = !bMaTerminy;

			Set(textBox_ObjednavatelPrijmeni, shell.ObjednavatelShell.Prijmeni);
			Set(textBox_ObjednavatelJmeno, shell.ObjednavatelShell.Jmeno);
			Set(textBox_ObjednavatelEmail, shell.ObjednavatelShell.Email);
			Set(textBox_ObjednavatelTelefon, shell.ObjednavatelShell.Telefon);

			Set(checkBox_LastMinute, shell.LastMinute);
			Set(checkBox_JeZajezd, shell.JeZajezd);
			Set(checkBox_NeobsazovatZadnyPokoj, shell.NeobsazovatZadnyPokoj);
			Set(checkBox_PouzeProvestBlokaci, shell.PouzeProvestBlokaci);

			Set(textBox_PoznamkaObjednatele, shell.PoznamkaObjednatele);
			Set(textBox_PoznamkaNaRoomingListUbytovani, shell.PoznamkaNaRoomingListUbytovani);
			Set(textBox_PoznamkaNaRoomingListDoprava, shell.PoznamkaNaRoomingListDoprava);
			Set(textBox_PoznamkaNaVoucherDoprava, shell.PoznamkaNaVoucherDoprava);

			FillCestujici();
		}

		/// <summary>
		/// The room combo offers the rooms of the chosen accommodation.
		/// </summary>
		private void FillApartmany()
		{
			// With no accommodation chosen, the value is null and the room combo gets an empty
			// array.
			CKHotel hotel = comboEx_Hotel.Value as CKHotel;
			CKApartman[] arrApartmany = hotel != null ? hotel.ApartmanyByCisloPokoje : new CKApartman[0];
			// The shell's room stays selected only if its ID is among the chosen accommodation's
			// rooms. After a switch to another accommodation, a room that is not among its rooms
			// becomes null.
			CKApartman apartman = shell.Apartman != null && arrApartmany.Any(a => a.ID == shell.Apartman.ID) ? shell.Apartman : null;
			SetCombo(comboEx_Apartman, arrApartmany, apartman, "-- nevybráno --");
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			CKRezervaceShell objShell = obj as CKRezervaceShell;

			objShell.Hotel = comboEx_Hotel.Value as CKHotel;
			CKApartman apartman = comboEx_Apartman.Value as CKApartman;
			// A room type chosen in the combo wins. With none chosen, the selected room's own type
			// is used, and with no room either the type becomes null.
			objShell.TypApartmanu = comboEx_TypApartmanu.Value as CKTypApartmanu ?? apartman?.TypApartmanu;
			objShell.TypStravy = comboEx_TypStravy.Value as CKTypStravy;
			objShell.Dealer = comboEx_Dealer.Value as CKDealer;
			objShell.Dopravce = comboEx_Dopravce.Value as CKDopravce;

			// The reservation keeps its own dates (the lists and the insurer export read them).
			// A room chosen for a reservation without terms is booked for these dates, with the
			// season's price items.
			if (objShell.Terminy.Length == 0)
			{
				// .Date drops the time part, so the stored range and the comparison in CheckData
				// both work on whole days.
				DateTime dtOd = Get(dateTimePicker_TerminOd).Date;
				DateTime dtDo = Get(dateTimePicker_TerminDo).Date;
				// When SaveData runs only for checking, no room is assigned and no term is added;
				// only the real save books the room.
				if (apartman != null && !bJustChecking)
				{
					objShell.Apartman = apartman;
					objShell.AddTerminACenovePolozky(apartman.RezervacniJednotka, dtOd, dtDo, 1);
				}
				// The dates are stored even with no room chosen, so a reservation without terms
				// still keeps its own range.
				objShell.TerminOd = dtOd;
				objShell.TerminDo = dtDo;
			}
			else
			{
				// The reservation's own dates follow its booked terms.
				objShell.TerminOd = objShell.TerminOd;
				objShell.TerminDo = objShell.TerminDo;
			}

			objShell.ObjednavatelShell.Prijmeni = GetTrim(textBox_ObjednavatelPrijmeni);
			objShell.ObjednavatelShell.Jmeno = GetTrim(textBox_ObjednavatelJmeno);
			objShell.ObjednavatelShell.Email = GetTrim(textBox_ObjednavatelEmail);
			objShell.ObjednavatelShell.Telefon = GetTrim(textBox_ObjednavatelTelefon);

			objShell.LastMinute = checkBox_LastMinute.Checked;
			objShell.JeZajezd = checkBox_JeZajezd.Checked;
			objShell.NeobsazovatZadnyPokoj = checkBox_NeobsazovatZadnyPokoj.Checked;
			objShell.PouzeProvestBlokaci = checkBox_PouzeProvestBlokaci.Checked;

			objShell.PoznamkaObjednatele = GetTrim(textBox_PoznamkaObjednatele);
			objShell.PoznamkaNaRoomingListUbytovani = GetTrim(textBox_PoznamkaNaRoomingListUbytovani);
			objShell.PoznamkaNaRoomingListDoprava = GetTrim(textBox_PoznamkaNaRoomingListDoprava);
			objShell.PoznamkaNaVoucherDoprava = GetTrim(textBox_PoznamkaNaVoucherDoprava);
		}

		protected override void CheckData(bool bIsCanceling)
		{
			// Cancelling skips every check.
			if (bIsCanceling)
				return;

			// The reservation lists show the accommodation's name, so it is required.
			if (comboEx_Hotel.Value == null)
			{
				// The Základní tab is selected before Focus, so the control at fault is in view
				// even when another tab was open.
				tabControl.SelectedTab = tabPage_Zakladni;
				comboEx_Hotel.Focus();
				throw new ExceptionMessage("Vyberte ubytování");
			}
			// Equal dates pass. Only an end strictly before the start is refused.
			if (Get(dateTimePicker_TerminDo).Date < Get(dateTimePicker_TerminOd).Date)
			{
				tabControl.SelectedTab = tabPage_Zakladni;
				dateTimePicker_TerminDo.Focus();
				throw new ExceptionMessage("Termín končí dřív, než začíná");
			}
		}

		/// <summary>
		/// The cast means a record that is not a CKRezervaceShell throws InvalidCastException; the
		/// shell's Insert stores the reservation together with its orderer and travellers.
		/// </summary>
		protected override void Insert(IDataObjectBase objData)
		{
			((CKRezervaceShell)objData).Insert();
		}

		/// <summary>
		/// Same cast as Insert; the shell's Update saves everything it wraps.
		/// </summary>
		protected override void Update(IDataObjectBase objData)
		{
			((CKRezervaceShell)objData).Update();
		}

		protected override void DisposeMainMenu()
		{
			mainMenu1.Dispose();
		}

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

		#region Cestující
		/// <summary>
		/// Travellers are kept in the shell and saved with the reservation on OK; Storno drops the
		/// changes.
		/// </summary>
		private void FillCestujici()
		{
			// Called after every add, edit or removal, so the grid always shows the current
			// contents of shell.Cestujici.
			CKRezervaceCestujiciShell.FillDataGrid(shell.Cestujici, dataGrid_Cestujici);
		}

		private void Button_CestujiciNovy_Click(object sender, EventArgs e)
		{
			try
			{
				using (FormCKRezervaceCestujici form = new FormCKRezervaceCestujici(Master))
				{
					// The traveller is added to the shell before the dialog opens, so the dialog
					// edits the real entry. When ShowEditNoSave returns false, the entry is taken
					// out again.
					CKRezervaceCestujiciShell cestShell = shell.AddNewCestujici();
					if (!form.ShowEditNoSave(cestShell))
						shell.RemoveCestujici(cestShell);
					// The grid is refilled in both cases, because the new entry may just have been
					// removed.
					FillCestujici();
				}
			}
			catch (Exception ex)
			{
				Message.Error(ex);
			}
		}

		private void OtevritCestujiciho()
		{
			try
			{
				CKRezervaceCestujiciShell cestShell = dataGrid_Cestujici.SelectedItem as CKRezervaceCestujiciShell;
				// With no row selected, nothing opens.
				if (cestShell == null)
					return;
				using (FormCKRezervaceCestujici form = new FormCKRezervaceCestujici(Master))
				{
					// The selected traveller is edited in place; the grid is refreshed only when
					// ShowEditNoSave returns true.
					if (form.ShowEditNoSave(cestShell))
						FillCestujici();
				}
			}
			catch (Exception ex)
			{
				Message.Error(ex);
			}
		}

		private void Button_CestujiciOtevrit_Click(object sender, EventArgs e)
		{
			OtevritCestujiciho();
		}

		private void DataGrid_Cestujici_DoubleClick(object sender, EventArgs e)
		{
			OtevritCestujiciho();
		}

		/// <summary>
		/// A removed traveller is deleted from the shop when the reservation is saved.
		/// </summary>
		private void Button_CestujiciSmazat_Click(object sender, EventArgs e)
		{
			CKRezervaceCestujiciShell cestShell = dataGrid_Cestujici.SelectedItem as CKRezervaceCestujiciShell;
			if (cestShell == null)
				return;
			// The traveller is removed only when WarningYNC_B returns true.
			if (Message.WarningYNC_B("Chcete opravdu odebrat cestujícího " + cestShell.Prijmeni + "?"))
			{
				shell.RemoveCestujici(cestShell);
				FillCestujici();
			}
		}
		#endregion

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage_Zakladni;
		private System.Windows.Forms.TabPage tabPage_Cestujici;
		private System.Windows.Forms.TabPage tabPage_Poznamky;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_CisloRezervace;
		private System.Windows.Forms.Label label2;
		private ME.WinForm.ComboEx comboEx_Hotel;
		private System.Windows.Forms.Label label3;
		private ME.WinForm.ComboEx comboEx_Apartman;
		private System.Windows.Forms.Label label4;
		private ME.WinForm.ComboEx comboEx_TypApartmanu;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker dateTimePicker_TerminOd;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.DateTimePicker dateTimePicker_TerminDo;
		private System.Windows.Forms.Label label7;
		private ME.WinForm.ComboEx comboEx_TypStravy;
		private System.Windows.Forms.Label label8;
		private ME.WinForm.ComboEx comboEx_Dealer;
		private System.Windows.Forms.Label label9;
		private ME.WinForm.ComboEx comboEx_Dopravce;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBox_ObjednavatelPrijmeni;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBox_ObjednavatelJmeno;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBox_ObjednavatelEmail;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBox_ObjednavatelTelefon;
		private System.Windows.Forms.CheckBox checkBox_LastMinute;
		private System.Windows.Forms.CheckBox checkBox_JeZajezd;
		private System.Windows.Forms.CheckBox checkBox_NeobsazovatZadnyPokoj;
		private System.Windows.Forms.CheckBox checkBox_PouzeProvestBlokaci;
		private ME.DataGridEx.DataGridView dataGrid_Cestujici;
		private System.Windows.Forms.Button button_CestujiciNovy;
		private System.Windows.Forms.Button button_CestujiciOtevrit;
		private System.Windows.Forms.Button button_CestujiciSmazat;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox textBox_PoznamkaObjednatele;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox textBox_PoznamkaNaRoomingListUbytovani;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox textBox_PoznamkaNaRoomingListDoprava;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox textBox_PoznamkaNaVoucherDoprava;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_Zakladni = new System.Windows.Forms.TabPage();
			this.tabPage_Cestujici = new System.Windows.Forms.TabPage();
			this.tabPage_Poznamky = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_CisloRezervace = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboEx_Hotel = new ME.WinForm.ComboEx();
			this.label3 = new System.Windows.Forms.Label();
			this.comboEx_Apartman = new ME.WinForm.ComboEx();
			this.label4 = new System.Windows.Forms.Label();
			this.comboEx_TypApartmanu = new ME.WinForm.ComboEx();
			this.label5 = new System.Windows.Forms.Label();
			this.dateTimePicker_TerminOd = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.dateTimePicker_TerminDo = new System.Windows.Forms.DateTimePicker();
			this.label7 = new System.Windows.Forms.Label();
			this.comboEx_TypStravy = new ME.WinForm.ComboEx();
			this.label8 = new System.Windows.Forms.Label();
			this.comboEx_Dealer = new ME.WinForm.ComboEx();
			this.label9 = new System.Windows.Forms.Label();
			this.comboEx_Dopravce = new ME.WinForm.ComboEx();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox_ObjednavatelPrijmeni = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBox_ObjednavatelJmeno = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBox_ObjednavatelEmail = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.textBox_ObjednavatelTelefon = new System.Windows.Forms.TextBox();
			this.checkBox_LastMinute = new System.Windows.Forms.CheckBox();
			this.checkBox_JeZajezd = new System.Windows.Forms.CheckBox();
			this.checkBox_NeobsazovatZadnyPokoj = new System.Windows.Forms.CheckBox();
			this.checkBox_PouzeProvestBlokaci = new System.Windows.Forms.CheckBox();
			this.dataGrid_Cestujici = new ME.DataGridEx.DataGridView();
			this.button_CestujiciNovy = new System.Windows.Forms.Button();
			this.button_CestujiciOtevrit = new System.Windows.Forms.Button();
			this.button_CestujiciSmazat = new System.Windows.Forms.Button();
			this.label14 = new System.Windows.Forms.Label();
			this.textBox_PoznamkaObjednatele = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.textBox_PoznamkaNaRoomingListUbytovani = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.textBox_PoznamkaNaRoomingListDoprava = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.textBox_PoznamkaNaVoucherDoprava = new System.Windows.Forms.TextBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.tabControl.SuspendLayout();
			this.tabPage_Zakladni.SuspendLayout();
			this.tabPage_Cestujici.SuspendLayout();
			this.tabPage_Poznamky.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Cestujici)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.Size = new System.Drawing.Size(616, 328);
			this.tabControl.TabIndex = 0;
			// 
			// tabPage_Zakladni
			// 
			this.tabPage_Zakladni.Name = "tabPage_Zakladni";
			this.tabPage_Zakladni.Text = "Základní";
			// 
			// tabPage_Cestujici
			// 
			this.tabPage_Cestujici.Name = "tabPage_Cestujici";
			this.tabPage_Cestujici.Text = "Cestující";
			// 
			// tabPage_Poznamky
			// 
			this.tabPage_Poznamky.Name = "tabPage_Poznamky";
			this.tabPage_Poznamky.Text = "Poznámky";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.Text = "Číslo rezervace:";
			// 
			// textBox_CisloRezervace
			// 
			this.textBox_CisloRezervace.Location = new System.Drawing.Point(16, 24);
			this.textBox_CisloRezervace.Name = "textBox_CisloRezervace";
			this.textBox_CisloRezervace.Size = new System.Drawing.Size(100, 20);
			this.textBox_CisloRezervace.TabIndex = 1;
			this.textBox_CisloRezervace.ReadOnly = true;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(132, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(220, 16);
			this.label2.Text = "Ubytování:";
			// 
			// comboEx_Hotel
			// 
			this.comboEx_Hotel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_Hotel.Location = new System.Drawing.Point(132, 24);
			this.comboEx_Hotel.Name = "comboEx_Hotel";
			this.comboEx_Hotel.Size = new System.Drawing.Size(220, 21);
			this.comboEx_Hotel.TabIndex = 2;
			this.comboEx_Hotel.SelectedIndexChanged += new System.EventHandler(this.ComboEx_Hotel_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(368, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.Text = "Pokoj:";
			// 
			// comboEx_Apartman
			// 
			this.comboEx_Apartman.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_Apartman.Location = new System.Drawing.Point(368, 24);
			this.comboEx_Apartman.Name = "comboEx_Apartman";
			this.comboEx_Apartman.Size = new System.Drawing.Size(100, 21);
			this.comboEx_Apartman.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(484, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(108, 16);
			this.label4.Text = "Typ pokoje:";
			// 
			// comboEx_TypApartmanu
			// 
			this.comboEx_TypApartmanu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_TypApartmanu.Location = new System.Drawing.Point(484, 24);
			this.comboEx_TypApartmanu.Name = "comboEx_TypApartmanu";
			this.comboEx_TypApartmanu.Size = new System.Drawing.Size(108, 21);
			this.comboEx_TypApartmanu.TabIndex = 4;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 52);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 16);
			this.label5.Text = "Termín od:";
			// 
			// dateTimePicker_TerminOd
			// 
			this.dateTimePicker_TerminOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_TerminOd.Location = new System.Drawing.Point(16, 68);
			this.dateTimePicker_TerminOd.Name = "dateTimePicker_TerminOd";
			this.dateTimePicker_TerminOd.Size = new System.Drawing.Size(100, 20);
			this.dateTimePicker_TerminOd.TabIndex = 5;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(132, 52);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 16);
			this.label6.Text = "Termín do:";
			// 
			// dateTimePicker_TerminDo
			// 
			this.dateTimePicker_TerminDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_TerminDo.Location = new System.Drawing.Point(132, 68);
			this.dateTimePicker_TerminDo.Name = "dateTimePicker_TerminDo";
			this.dateTimePicker_TerminDo.Size = new System.Drawing.Size(100, 20);
			this.dateTimePicker_TerminDo.TabIndex = 6;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(248, 52);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(104, 16);
			this.label7.Text = "Strava:";
			// 
			// comboEx_TypStravy
			// 
			this.comboEx_TypStravy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_TypStravy.Location = new System.Drawing.Point(248, 68);
			this.comboEx_TypStravy.Name = "comboEx_TypStravy";
			this.comboEx_TypStravy.Size = new System.Drawing.Size(104, 21);
			this.comboEx_TypStravy.TabIndex = 7;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(368, 52);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 16);
			this.label8.Text = "Dealer:";
			// 
			// comboEx_Dealer
			// 
			this.comboEx_Dealer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_Dealer.Location = new System.Drawing.Point(368, 68);
			this.comboEx_Dealer.Name = "comboEx_Dealer";
			this.comboEx_Dealer.Size = new System.Drawing.Size(100, 21);
			this.comboEx_Dealer.TabIndex = 8;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(484, 52);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(108, 16);
			this.label9.Text = "Dopravce:";
			// 
			// comboEx_Dopravce
			// 
			this.comboEx_Dopravce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_Dopravce.Location = new System.Drawing.Point(484, 68);
			this.comboEx_Dopravce.Name = "comboEx_Dopravce";
			this.comboEx_Dopravce.Size = new System.Drawing.Size(108, 21);
			this.comboEx_Dopravce.TabIndex = 9;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 96);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(136, 16);
			this.label10.Text = "Objednatel - příjmení:";
			// 
			// textBox_ObjednavatelPrijmeni
			// 
			this.textBox_ObjednavatelPrijmeni.Location = new System.Drawing.Point(16, 112);
			this.textBox_ObjednavatelPrijmeni.Name = "textBox_ObjednavatelPrijmeni";
			this.textBox_ObjednavatelPrijmeni.Size = new System.Drawing.Size(136, 20);
			this.textBox_ObjednavatelPrijmeni.TabIndex = 10;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(168, 96);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(136, 16);
			this.label11.Text = "Jméno:";
			// 
			// textBox_ObjednavatelJmeno
			// 
			this.textBox_ObjednavatelJmeno.Location = new System.Drawing.Point(168, 112);
			this.textBox_ObjednavatelJmeno.Name = "textBox_ObjednavatelJmeno";
			this.textBox_ObjednavatelJmeno.Size = new System.Drawing.Size(136, 20);
			this.textBox_ObjednavatelJmeno.TabIndex = 11;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(320, 96);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(136, 16);
			this.label12.Text = "E-mail:";
			// 
			// textBox_ObjednavatelEmail
			// 
			this.textBox_ObjednavatelEmail.Location = new System.Drawing.Point(320, 112);
			this.textBox_ObjednavatelEmail.Name = "textBox_ObjednavatelEmail";
			this.textBox_ObjednavatelEmail.Size = new System.Drawing.Size(136, 20);
			this.textBox_ObjednavatelEmail.TabIndex = 12;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(472, 96);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(120, 16);
			this.label13.Text = "Telefon:";
			// 
			// textBox_ObjednavatelTelefon
			// 
			this.textBox_ObjednavatelTelefon.Location = new System.Drawing.Point(472, 112);
			this.textBox_ObjednavatelTelefon.Name = "textBox_ObjednavatelTelefon";
			this.textBox_ObjednavatelTelefon.Size = new System.Drawing.Size(120, 20);
			this.textBox_ObjednavatelTelefon.TabIndex = 13;
			// 
			// checkBox_LastMinute
			// 
			this.checkBox_LastMinute.Location = new System.Drawing.Point(16, 156);
			this.checkBox_LastMinute.Name = "checkBox_LastMinute";
			this.checkBox_LastMinute.Size = new System.Drawing.Size(272, 24);
			this.checkBox_LastMinute.TabIndex = 14;
			this.checkBox_LastMinute.Text = "Last minute";
			// 
			// checkBox_JeZajezd
			// 
			this.checkBox_JeZajezd.Location = new System.Drawing.Point(16, 182);
			this.checkBox_JeZajezd.Name = "checkBox_JeZajezd";
			this.checkBox_JeZajezd.Size = new System.Drawing.Size(272, 24);
			this.checkBox_JeZajezd.TabIndex = 15;
			this.checkBox_JeZajezd.Text = "Zájezd";
			// 
			// checkBox_NeobsazovatZadnyPokoj
			// 
			this.checkBox_NeobsazovatZadnyPokoj.Location = new System.Drawing.Point(304, 156);
			this.checkBox_NeobsazovatZadnyPokoj.Name = "checkBox_NeobsazovatZadnyPokoj";
			this.checkBox_NeobsazovatZadnyPokoj.Size = new System.Drawing.Size(272, 24);
			this.checkBox_NeobsazovatZadnyPokoj.TabIndex = 16;
			this.checkBox_NeobsazovatZadnyPokoj.Text = "Neobsazovat žádný pokoj";
			// 
			// checkBox_PouzeProvestBlokaci
			// 
			this.checkBox_PouzeProvestBlokaci.Location = new System.Drawing.Point(304, 182);
			this.checkBox_PouzeProvestBlokaci.Name = "checkBox_PouzeProvestBlokaci";
			this.checkBox_PouzeProvestBlokaci.Size = new System.Drawing.Size(272, 24);
			this.checkBox_PouzeProvestBlokaci.TabIndex = 17;
			this.checkBox_PouzeProvestBlokaci.Text = "Pouze provést blokaci";
			// 
			// dataGrid_Cestujici
			// 
			this.dataGrid_Cestujici.Location = new System.Drawing.Point(16, 16);
			this.dataGrid_Cestujici.DataMember = "";
			this.dataGrid_Cestujici.ReadOnly = true;
			this.dataGrid_Cestujici.Name = "dataGrid_Cestujici";
			this.dataGrid_Cestujici.Size = new System.Drawing.Size(480, 290);
			this.dataGrid_Cestujici.TabIndex = 18;
			this.dataGrid_Cestujici.DoubleClick += new System.EventHandler(this.DataGrid_Cestujici_DoubleClick);
			// 
			// button_CestujiciNovy
			// 
			this.button_CestujiciNovy.Location = new System.Drawing.Point(512, 16);
			this.button_CestujiciNovy.Name = "button_CestujiciNovy";
			this.button_CestujiciNovy.Size = new System.Drawing.Size(80, 23);
			this.button_CestujiciNovy.TabIndex = 19;
			this.button_CestujiciNovy.Text = "Nový";
			this.button_CestujiciNovy.Click += new System.EventHandler(this.Button_CestujiciNovy_Click);
			// 
			// button_CestujiciOtevrit
			// 
			this.button_CestujiciOtevrit.Location = new System.Drawing.Point(512, 48);
			this.button_CestujiciOtevrit.Name = "button_CestujiciOtevrit";
			this.button_CestujiciOtevrit.Size = new System.Drawing.Size(80, 23);
			this.button_CestujiciOtevrit.TabIndex = 20;
			this.button_CestujiciOtevrit.Text = "Otevřít";
			this.button_CestujiciOtevrit.Click += new System.EventHandler(this.Button_CestujiciOtevrit_Click);
			// 
			// button_CestujiciSmazat
			// 
			this.button_CestujiciSmazat.Location = new System.Drawing.Point(512, 80);
			this.button_CestujiciSmazat.Name = "button_CestujiciSmazat";
			this.button_CestujiciSmazat.Size = new System.Drawing.Size(80, 23);
			this.button_CestujiciSmazat.TabIndex = 21;
			this.button_CestujiciSmazat.Text = "Smazat";
			this.button_CestujiciSmazat.Click += new System.EventHandler(this.Button_CestujiciSmazat_Click);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(16, 8);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(280, 16);
			this.label14.Text = "Poznámka objednatele:";
			// 
			// textBox_PoznamkaObjednatele
			// 
			this.textBox_PoznamkaObjednatele.Location = new System.Drawing.Point(16, 24);
			this.textBox_PoznamkaObjednatele.Multiline = true;
			this.textBox_PoznamkaObjednatele.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_PoznamkaObjednatele.Name = "textBox_PoznamkaObjednatele";
			this.textBox_PoznamkaObjednatele.Size = new System.Drawing.Size(280, 112);
			this.textBox_PoznamkaObjednatele.TabIndex = 22;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(312, 8);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(280, 16);
			this.label15.Text = "Poznámka na rooming list (ubytování):";
			// 
			// textBox_PoznamkaNaRoomingListUbytovani
			// 
			this.textBox_PoznamkaNaRoomingListUbytovani.Location = new System.Drawing.Point(312, 24);
			this.textBox_PoznamkaNaRoomingListUbytovani.Multiline = true;
			this.textBox_PoznamkaNaRoomingListUbytovani.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_PoznamkaNaRoomingListUbytovani.Name = "textBox_PoznamkaNaRoomingListUbytovani";
			this.textBox_PoznamkaNaRoomingListUbytovani.Size = new System.Drawing.Size(280, 112);
			this.textBox_PoznamkaNaRoomingListUbytovani.TabIndex = 23;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(16, 148);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(280, 16);
			this.label16.Text = "Poznámka na rooming list (doprava):";
			// 
			// textBox_PoznamkaNaRoomingListDoprava
			// 
			this.textBox_PoznamkaNaRoomingListDoprava.Location = new System.Drawing.Point(16, 164);
			this.textBox_PoznamkaNaRoomingListDoprava.Multiline = true;
			this.textBox_PoznamkaNaRoomingListDoprava.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_PoznamkaNaRoomingListDoprava.Name = "textBox_PoznamkaNaRoomingListDoprava";
			this.textBox_PoznamkaNaRoomingListDoprava.Size = new System.Drawing.Size(280, 112);
			this.textBox_PoznamkaNaRoomingListDoprava.TabIndex = 24;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(312, 148);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(280, 16);
			this.label17.Text = "Poznámka na voucher (doprava):";
			// 
			// textBox_PoznamkaNaVoucherDoprava
			// 
			this.textBox_PoznamkaNaVoucherDoprava.Location = new System.Drawing.Point(312, 164);
			this.textBox_PoznamkaNaVoucherDoprava.Multiline = true;
			this.textBox_PoznamkaNaVoucherDoprava.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_PoznamkaNaVoucherDoprava.Name = "textBox_PoznamkaNaVoucherDoprava";
			this.textBox_PoznamkaNaVoucherDoprava.Size = new System.Drawing.Size(280, 112);
			this.textBox_PoznamkaNaVoucherDoprava.TabIndex = 25;
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(464, 348);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 26;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(552, 348);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 27;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// tabControl (controls)
			// 
			this.tabControl.Controls.Add(this.tabPage_Zakladni);
			this.tabControl.Controls.Add(this.tabPage_Cestujici);
			this.tabControl.Controls.Add(this.tabPage_Poznamky);
			// 
			// tabPage_Zakladni (controls)
			// 
			this.tabPage_Zakladni.Controls.Add(this.label1);
			this.tabPage_Zakladni.Controls.Add(this.textBox_CisloRezervace);
			this.tabPage_Zakladni.Controls.Add(this.label2);
			this.tabPage_Zakladni.Controls.Add(this.comboEx_Hotel);
			this.tabPage_Zakladni.Controls.Add(this.label3);
			this.tabPage_Zakladni.Controls.Add(this.comboEx_Apartman);
			this.tabPage_Zakladni.Controls.Add(this.label4);
			this.tabPage_Zakladni.Controls.Add(this.comboEx_TypApartmanu);
			this.tabPage_Zakladni.Controls.Add(this.label5);
			this.tabPage_Zakladni.Controls.Add(this.dateTimePicker_TerminOd);
			this.tabPage_Zakladni.Controls.Add(this.label6);
			this.tabPage_Zakladni.Controls.Add(this.dateTimePicker_TerminDo);
			this.tabPage_Zakladni.Controls.Add(this.label7);
			this.tabPage_Zakladni.Controls.Add(this.comboEx_TypStravy);
			this.tabPage_Zakladni.Controls.Add(this.label8);
			this.tabPage_Zakladni.Controls.Add(this.comboEx_Dealer);
			this.tabPage_Zakladni.Controls.Add(this.label9);
			this.tabPage_Zakladni.Controls.Add(this.comboEx_Dopravce);
			this.tabPage_Zakladni.Controls.Add(this.label10);
			this.tabPage_Zakladni.Controls.Add(this.textBox_ObjednavatelPrijmeni);
			this.tabPage_Zakladni.Controls.Add(this.label11);
			this.tabPage_Zakladni.Controls.Add(this.textBox_ObjednavatelJmeno);
			this.tabPage_Zakladni.Controls.Add(this.label12);
			this.tabPage_Zakladni.Controls.Add(this.textBox_ObjednavatelEmail);
			this.tabPage_Zakladni.Controls.Add(this.label13);
			this.tabPage_Zakladni.Controls.Add(this.textBox_ObjednavatelTelefon);
			this.tabPage_Zakladni.Controls.Add(this.checkBox_LastMinute);
			this.tabPage_Zakladni.Controls.Add(this.checkBox_JeZajezd);
			this.tabPage_Zakladni.Controls.Add(this.checkBox_NeobsazovatZadnyPokoj);
			this.tabPage_Zakladni.Controls.Add(this.checkBox_PouzeProvestBlokaci);
			// 
			// tabPage_Cestujici (controls)
			// 
			this.tabPage_Cestujici.Controls.Add(this.dataGrid_Cestujici);
			this.tabPage_Cestujici.Controls.Add(this.button_CestujiciNovy);
			this.tabPage_Cestujici.Controls.Add(this.button_CestujiciOtevrit);
			this.tabPage_Cestujici.Controls.Add(this.button_CestujiciSmazat);
			// 
			// tabPage_Poznamky (controls)
			// 
			this.tabPage_Poznamky.Controls.Add(this.label14);
			this.tabPage_Poznamky.Controls.Add(this.textBox_PoznamkaObjednatele);
			this.tabPage_Poznamky.Controls.Add(this.label15);
			this.tabPage_Poznamky.Controls.Add(this.textBox_PoznamkaNaRoomingListUbytovani);
			this.tabPage_Poznamky.Controls.Add(this.label16);
			this.tabPage_Poznamky.Controls.Add(this.textBox_PoznamkaNaRoomingListDoprava);
			this.tabPage_Poznamky.Controls.Add(this.label17);
			this.tabPage_Poznamky.Controls.Add(this.textBox_PoznamkaNaVoucherDoprava);
			// 
			// FormCKRezervace
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(632, 382);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "FormCKRezervace";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rezervace";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Cestujici)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabPage_Zakladni.ResumeLayout(false);
			this.tabPage_Cestujici.ResumeLayout(false);
			this.tabPage_Poznamky.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void ComboEx_Hotel_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The selection can change while the form is being built, before LoadData has set
			// shell. FillApartmany reads shell.Apartman, so it is skipped until then.
			if (shell != null)
				FillApartmany();
		}

		private void Button_OK_Click(object sender, EventArgs e)
		{
			ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, EventArgs e)
		{
			ManageCancelClick();
		}
	}
}
