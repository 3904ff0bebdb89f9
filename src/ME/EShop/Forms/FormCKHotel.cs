/*
 * Edits one hotel through a CKHotelShell, which holds the hotel, its address and its rooms.
 * ShowEdit wraps a CKHotel handed over by the list. LoadData keeps the shell in a field and fills
 * the three tabs, while SaveData writes the controls back into whichever shell it is given. The
 * rooms tab changes that same shell in memory through FormCKApartman, and the grid is refilled
 * after each change. CheckData requires a name and a resort. The page button saves, opens the
 * hotel's page and closes this dialog and its callers.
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
	/// Edit dialog for one accommodation (hotel): name, category, destination, partner, carrier,
	/// address, the web flags, the description texts and the rooms. It edits a CKHotelShell, which
	/// saves the address, the page address (made from the name) and the rooms with the hotel.
	/// </summary>
	public class FormCKHotel : FormEditBase
	{
		/// <summary>
		/// Supplies the cached data manager for the shells and the combo lists, and is passed on to
		/// each room dialog.
		/// </summary>
		private MasterInfo Master { get; }
		/// <summary>
		/// Optional. If it is set, opening the page also closes the forms behind this dialog
		/// through CloseMulti.
		/// </summary>
		private IMultiClosingForm FormCaller { get; }
		/// <summary>
		/// Stays null until LoadData runs. The room handlers and the page button all work on this
		/// shell.
		/// </summary>
		private CKHotelShell shell = null;

		public FormCKHotel(MasterInfo master, IMultiClosingForm formCaller)
		{
			Master = master;
			FormCaller = formCaller;
			InitializeComponent();
		}

		public override IDataObjectBase CreateNew()
		{
			return new CKHotelShell(Master.DataManagerCached, 0);
		}

		/// <summary>
		/// The list hands over the CKHotel itself; it is edited through a shell built from its ID.
		/// </summary>
		public override DialogResult ShowEdit(IDataObjectBase obj, object objInfo)
		{
			// Any other object, such as a shell from CreateNew, is passed to the base unchanged.
			if (obj is CKHotel hotel)
				obj = new CKHotelShell(Master.DataManagerCached, hotel);
			return base.ShowEdit(obj, objInfo);
		}

		public override void LoadData(IDataObjectBase obj)
		{
			// The shell is kept in the field so the rooms tab and the page button can use it after
			// loading.
			shell = obj as CKHotelShell;
			CKHotel objData = shell.Hotel;
			// The same cached manager feeds all four combo lists below.
			var ds = Master.DataManagerCached;

			Set(textBox_Nazev, objData.Nazev);
			// Each combo lists every record of its type plus an undefined entry. If that entry
			// stays selected, Value is null and SaveData stores null. Only the resort combo is
			// refused in that state, by CheckData.
			SetCombo(comboEx_KategorieHotelu, ds.SelectAll<CKKategorieHotelu>().ToArray(), objData.KategorieHotelu, "-- nedefinováno --");
			SetCombo(comboEx_DestinaceStredisko, ds.SelectAll<CKDestinaceStredisko>().ToArray(), objData.DestinaceStredisko, "-- nedefinováno --");
			SetCombo(comboEx_Partner, ds.SelectAll<CKPartner>().ToArray(), objData.Partner, "-- nedefinováno --");
			SetCombo(comboEx_Dopravce, ds.SelectAll<CKDopravce>().ToArray(), objData.Dopravce, "-- nedefinováno --");

			// The address belongs to the shell, not to the CKHotel, so it is read from
			// shell.Adresa.
			Set(textBox_Ulice, shell.Adresa.Ulice);
			Set(textBox_CisloPopisne, shell.Adresa.CisloPopisne);
			Set(textBox_Obec, shell.Adresa.Obec);
			Set(textBox_PSC, shell.Adresa.PSC);

			Set(checkBox_JeTip, objData.JeTip);
			Set(checkBox_NezobrazovatNaWebu, objData.NezobrazovatNaWebu);
			Set(checkBox_PouzeProvizniProdej, objData.PouzeProvizniProdej);
			Set(checkBox_MaZajezdy7Dni, objData.MaZajezdy7Dni);
			Set(checkBox_MaZajezdy10Dni, objData.MaZajezdy10Dni);
			Set(checkBox_MaAtypickeZajezdy, objData.MaAtypickeZajezdy);
			Set(checkBox_CenaJeZaOsobu, objData.CenaJeZaOsobu);
			Set(checkBox_VeVypisuCenaOdZaCelyObjekt, objData.VeVypisuCenaOdZaCelyObjekt);
			Set(checkBox_ZobrazovatUpoutavkyNaTentoZajezd, objData.ZobrazovatUpoutavkyNaTentoZajezd);

			Set(textBox_Poloha, objData.Poloha);
			Set(textBox_Ubytováni, objData.Ubytováni);
			Set(textBox_Stravovani, objData.Stravovani);
			Set(textBox_Plaz, objData.Plaz);
			Set(textBox_Vybaveni, objData.Vybaveni);
			Set(textBox_SportAZabava, objData.SportAZabava);
			Set(textBox_Obchody, objData.Obchody);
			Set(textBox_CenaZahrnuje, objData.CenaZahrnuje);
			Set(textBox_CenaNezahrnuje, objData.CenaNezahrnuje);
			Set(textBox_Poznamky, objData.Poznamky);

			// Runs last, once the shell field is set, because FillPokoje reads the rooms from it.
			FillPokoje();
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			// Writes into the shell passed in rather than the field. The base decides which object
			// receives the values.
			CKHotelShell objShell = obj as CKHotelShell;
			CKHotel objData = objShell.Hotel;

			objData.Nazev = GetTrim(textBox_Nazev);
			// An undefined entry or an item of another type both end up as null through the as
			// casts.
			objData.KategorieHotelu = comboEx_KategorieHotelu.Value as CKKategorieHotelu;
			objData.DestinaceStredisko = comboEx_DestinaceStredisko.Value as CKDestinaceStredisko;
			objData.Partner = comboEx_Partner.Value as CKPartner;
			objData.Dopravce = comboEx_Dopravce.Value as CKDopravce;

			objShell.Adresa.Ulice = GetTrim(textBox_Ulice);
			objShell.Adresa.CisloPopisne = GetTrim(textBox_CisloPopisne);
			objShell.Adresa.Obec = GetTrim(textBox_Obec);
			objShell.Adresa.PSC = GetTrim(textBox_PSC);

			objData.JeTip = checkBox_JeTip.Checked;
			objData.NezobrazovatNaWebu = checkBox_NezobrazovatNaWebu.Checked;
			objData.PouzeProvizniProdej = checkBox_PouzeProvizniProdej.Checked;
			objData.MaZajezdy7Dni = checkBox_MaZajezdy7Dni.Checked;
			objData.MaZajezdy10Dni = checkBox_MaZajezdy10Dni.Checked;
			objData.MaAtypickeZajezdy = checkBox_MaAtypickeZajezdy.Checked;
			objData.CenaJeZaOsobu = checkBox_CenaJeZaOsobu.Checked;
			objData.VeVypisuCenaOdZaCelyObjekt = checkBox_VeVypisuCenaOdZaCelyObjekt.Checked;
			objData.ZobrazovatUpoutavkyNaTentoZajezd = checkBox_ZobrazovatUpoutavkyNaTentoZajezd.Checked;

			objData.Poloha = GetTrim(textBox_Poloha);
			objData.Ubytováni = GetTrim(textBox_Ubytováni);
			objData.Stravovani = GetTrim(textBox_Stravovani);
			objData.Plaz = GetTrim(textBox_Plaz);
			objData.Vybaveni = GetTrim(textBox_Vybaveni);
			objData.SportAZabava = GetTrim(textBox_SportAZabava);
			objData.Obchody = GetTrim(textBox_Obchody);
			objData.CenaZahrnuje = GetTrim(textBox_CenaZahrnuje);
			objData.CenaNezahrnuje = GetTrim(textBox_CenaNezahrnuje);
			objData.Poznamky = GetTrim(textBox_Poznamky);
		}

		protected override void CheckData(bool bIsCanceling)
		{
			// Cancelling skips both checks, so Storno always closes.
			if (bIsCanceling)
				return;

			// The page address is made from the name, so a hotel without a name cannot be saved.
			if (GetTrim(textBox_Nazev) == null)
			{
				// The tab is switched first so that focus lands on a control the user can actually
				// see.
				tabControl.SelectedTab = tabPage_Zakladni;
				textBox_Nazev.Focus();
				throw new ExceptionMessage("Nastavte název");
			}
			// The hotels list shows the resort with its area and country.
			if (comboEx_DestinaceStredisko.Value == null)
			{
				// Both checks use the first tab, because the name and the resort both live there.
				tabControl.SelectedTab = tabPage_Zakladni;
				comboEx_DestinaceStredisko.Focus();
				throw new ExceptionMessage("Vyberte středisko");
			}
		}

		/// <summary>
		/// The casts require a CKHotelShell. Both ShowEdit and CreateNew guarantee one.
		/// </summary>
		protected override void Insert(IDataObjectBase objData)
		{
			((CKHotelShell)objData).Insert();
		}

		protected override void Update(IDataObjectBase objData)
		{
			((CKHotelShell)objData).Update();
		}

		protected override void DisposeMainMenu()
		{
			// The menu is not in the components container, so it is disposed here.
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

		#region Pokoje
		/// <summary>
		/// Rooms are kept in the shell and saved with the hotel on OK; Storno drops the changes.
		/// </summary>
		private void FillPokoje()
		{
			// Rebuilds the grid from the shell's room list. Every add, edit and remove below calls
			// it afterwards.
			CKApartmanShell.FillDataGrid(shell.ApartmanyShell, dataGrid_Pokoje);
		}

		private void Button_PokojNovy_Click(object sender, EventArgs e)
		{
			try
			{
				// A fresh room dialog is created for each action and disposed at the end of the
				// using block.
				using (FormCKApartman form = new FormCKApartman(Master))
				{
					// The hotel shell is handed over so that the new room joins it. The grid is
					// refilled only when ShowNewEx returns true.
					if (form.ShowNewEx(shell))
						FillPokoje();
				}
			}
			catch (Exception ex)
			{
				// The error is shown to the user, and the hotel dialog stays open.
				Message.Error(ex);
			}
		}

		private void OtevritPokoj()
		{
			try
			{
				// If nothing is selected, or the selection is not a room shell, the handler does
				// nothing.
				CKApartmanShell apartShell = dataGrid_Pokoje.SelectedItem as CKApartmanShell;
				if (apartShell == null)
					return;
				using (FormCKApartman form = new FormCKApartman(Master))
				{
					// The selected room shell itself is edited, so changes land in the hotel's
					// shell directly.
					form.ShowEditEx(apartShell);
					// The grid is refilled whatever the room dialog returned.
					FillPokoje();
				}
			}
			catch (Exception ex)
			{
				Message.Error(ex);
			}
		}

		private void Button_PokojOtevrit_Click(object sender, EventArgs e)
		{
			OtevritPokoj();
		}

		private void DataGrid_Pokoje_DoubleClick(object sender, EventArgs e)
		{
			OtevritPokoj();
		}

		/// <summary>
		/// A removed room is deleted from the shop when the hotel is saved.
		/// </summary>
		private void Button_PokojSmazat_Click(object sender, EventArgs e)
		{
			CKApartmanShell apartShell = dataGrid_Pokoje.SelectedItem as CKApartmanShell;
			if (apartShell == null)
				return;
			// The room is removed only when the question returns true. The question names the room
			// by its number.
			if (Message.WarningYNC_B("Chcete opravdu smazat pokoj " + apartShell.CisloApartmanu + "?"))
			{
				// The room is dropped from the shell only. The shop is changed later, when the
				// hotel is saved.
				shell.RemoveApartman(apartShell);
				FillPokoje();
			}
		}
		#endregion

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage_Zakladni;
		private System.Windows.Forms.TabPage tabPage_Popis;
		private System.Windows.Forms.TabPage tabPage_Pokoje;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Nazev;
		private System.Windows.Forms.Label label2;
		private ME.WinForm.ComboEx comboEx_KategorieHotelu;
		private System.Windows.Forms.Label label3;
		private ME.WinForm.ComboEx comboEx_DestinaceStredisko;
		private System.Windows.Forms.Label label4;
		private ME.WinForm.ComboEx comboEx_Partner;
		private System.Windows.Forms.Label label5;
		private ME.WinForm.ComboEx comboEx_Dopravce;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox_Ulice;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBox_CisloPopisne;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBox_Obec;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBox_PSC;
		private System.Windows.Forms.CheckBox checkBox_JeTip;
		private System.Windows.Forms.CheckBox checkBox_NezobrazovatNaWebu;
		private System.Windows.Forms.CheckBox checkBox_PouzeProvizniProdej;
		private System.Windows.Forms.CheckBox checkBox_MaZajezdy7Dni;
		private System.Windows.Forms.CheckBox checkBox_MaZajezdy10Dni;
		private System.Windows.Forms.CheckBox checkBox_MaAtypickeZajezdy;
		private System.Windows.Forms.CheckBox checkBox_CenaJeZaOsobu;
		private System.Windows.Forms.CheckBox checkBox_VeVypisuCenaOdZaCelyObjekt;
		private System.Windows.Forms.CheckBox checkBox_ZobrazovatUpoutavkyNaTentoZajezd;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBox_Poloha;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBox_Ubytováni;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBox_Stravovani;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBox_Plaz;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox textBox_Vybaveni;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox textBox_SportAZabava;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox textBox_Obchody;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox textBox_CenaZahrnuje;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox textBox_CenaNezahrnuje;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox textBox_Poznamky;
		private ME.DataGridEx.DataGridView dataGrid_Pokoje;
		private System.Windows.Forms.Button button_PokojNovy;
		private System.Windows.Forms.Button button_PokojOtevrit;
		private System.Windows.Forms.Button button_PokojSmazat;
		private System.Windows.Forms.Button button_OtevritStranku;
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
			this.tabPage_Popis = new System.Windows.Forms.TabPage();
			this.tabPage_Pokoje = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Nazev = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboEx_KategorieHotelu = new ME.WinForm.ComboEx();
			this.label3 = new System.Windows.Forms.Label();
			this.comboEx_DestinaceStredisko = new ME.WinForm.ComboEx();
			this.label4 = new System.Windows.Forms.Label();
			this.comboEx_Partner = new ME.WinForm.ComboEx();
			this.label5 = new System.Windows.Forms.Label();
			this.comboEx_Dopravce = new ME.WinForm.ComboEx();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox_Ulice = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox_CisloPopisne = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBox_Obec = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox_PSC = new System.Windows.Forms.TextBox();
			this.checkBox_JeTip = new System.Windows.Forms.CheckBox();
			this.checkBox_NezobrazovatNaWebu = new System.Windows.Forms.CheckBox();
			this.checkBox_PouzeProvizniProdej = new System.Windows.Forms.CheckBox();
			this.checkBox_MaZajezdy7Dni = new System.Windows.Forms.CheckBox();
			this.checkBox_MaZajezdy10Dni = new System.Windows.Forms.CheckBox();
			this.checkBox_MaAtypickeZajezdy = new System.Windows.Forms.CheckBox();
			this.checkBox_CenaJeZaOsobu = new System.Windows.Forms.CheckBox();
			this.checkBox_VeVypisuCenaOdZaCelyObjekt = new System.Windows.Forms.CheckBox();
			this.checkBox_ZobrazovatUpoutavkyNaTentoZajezd = new System.Windows.Forms.CheckBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox_Poloha = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBox_Ubytováni = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBox_Stravovani = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.textBox_Plaz = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.textBox_Vybaveni = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.textBox_SportAZabava = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.textBox_Obchody = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.textBox_CenaZahrnuje = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.textBox_CenaNezahrnuje = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.textBox_Poznamky = new System.Windows.Forms.TextBox();
			this.dataGrid_Pokoje = new ME.DataGridEx.DataGridView();
			this.button_PokojNovy = new System.Windows.Forms.Button();
			this.button_PokojOtevrit = new System.Windows.Forms.Button();
			this.button_PokojSmazat = new System.Windows.Forms.Button();
			this.button_OtevritStranku = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.tabControl.SuspendLayout();
			this.tabPage_Zakladni.SuspendLayout();
			this.tabPage_Popis.SuspendLayout();
			this.tabPage_Pokoje.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Pokoje)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.Size = new System.Drawing.Size(616, 392);
			this.tabControl.TabIndex = 0;
			// 
			// tabPage_Zakladni
			// 
			this.tabPage_Zakladni.Name = "tabPage_Zakladni";
			this.tabPage_Zakladni.Text = "Základní";
			// 
			// tabPage_Popis
			// 
			this.tabPage_Popis.Name = "tabPage_Popis";
			this.tabPage_Popis.Text = "Popis";
			// 
			// tabPage_Pokoje
			// 
			this.tabPage_Pokoje.Name = "tabPage_Pokoje";
			this.tabPage_Pokoje.Text = "Pokoje";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 16);
			this.label1.Text = "Název:";
			// 
			// textBox_Nazev
			// 
			this.textBox_Nazev.Location = new System.Drawing.Point(16, 24);
			this.textBox_Nazev.MaxLength = CKHotel.Nazev_MaxLength;
			this.textBox_Nazev.Name = "textBox_Nazev";
			this.textBox_Nazev.Size = new System.Drawing.Size(400, 20);
			this.textBox_Nazev.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(432, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 16);
			this.label2.Text = "Kategorie:";
			// 
			// comboEx_KategorieHotelu
			// 
			this.comboEx_KategorieHotelu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_KategorieHotelu.Location = new System.Drawing.Point(432, 24);
			this.comboEx_KategorieHotelu.Name = "comboEx_KategorieHotelu";
			this.comboEx_KategorieHotelu.Size = new System.Drawing.Size(160, 21);
			this.comboEx_KategorieHotelu.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(192, 16);
			this.label3.Text = "Středisko:";
			// 
			// comboEx_DestinaceStredisko
			// 
			this.comboEx_DestinaceStredisko.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_DestinaceStredisko.Location = new System.Drawing.Point(16, 68);
			this.comboEx_DestinaceStredisko.Name = "comboEx_DestinaceStredisko";
			this.comboEx_DestinaceStredisko.Size = new System.Drawing.Size(192, 21);
			this.comboEx_DestinaceStredisko.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(224, 52);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 16);
			this.label4.Text = "Partner:";
			// 
			// comboEx_Partner
			// 
			this.comboEx_Partner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_Partner.Location = new System.Drawing.Point(224, 68);
			this.comboEx_Partner.Name = "comboEx_Partner";
			this.comboEx_Partner.Size = new System.Drawing.Size(176, 21);
			this.comboEx_Partner.TabIndex = 4;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(416, 52);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 16);
			this.label5.Text = "Dopravce:";
			// 
			// comboEx_Dopravce
			// 
			this.comboEx_Dopravce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_Dopravce.Location = new System.Drawing.Point(416, 68);
			this.comboEx_Dopravce.Name = "comboEx_Dopravce";
			this.comboEx_Dopravce.Size = new System.Drawing.Size(176, 21);
			this.comboEx_Dopravce.TabIndex = 5;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 96);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(192, 16);
			this.label6.Text = "Ulice:";
			// 
			// textBox_Ulice
			// 
			this.textBox_Ulice.Location = new System.Drawing.Point(16, 112);
			this.textBox_Ulice.Name = "textBox_Ulice";
			this.textBox_Ulice.Size = new System.Drawing.Size(192, 20);
			this.textBox_Ulice.TabIndex = 6;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(224, 96);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 16);
			this.label7.Text = "Č. p.:";
			// 
			// textBox_CisloPopisne
			// 
			this.textBox_CisloPopisne.Location = new System.Drawing.Point(224, 112);
			this.textBox_CisloPopisne.Name = "textBox_CisloPopisne";
			this.textBox_CisloPopisne.Size = new System.Drawing.Size(64, 20);
			this.textBox_CisloPopisne.TabIndex = 7;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(304, 96);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(192, 16);
			this.label8.Text = "Obec:";
			// 
			// textBox_Obec
			// 
			this.textBox_Obec.Location = new System.Drawing.Point(304, 112);
			this.textBox_Obec.Name = "textBox_Obec";
			this.textBox_Obec.Size = new System.Drawing.Size(192, 20);
			this.textBox_Obec.TabIndex = 8;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(512, 96);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 16);
			this.label9.Text = "PSČ:";
			// 
			// textBox_PSC
			// 
			this.textBox_PSC.Location = new System.Drawing.Point(512, 112);
			this.textBox_PSC.Name = "textBox_PSC";
			this.textBox_PSC.Size = new System.Drawing.Size(80, 20);
			this.textBox_PSC.TabIndex = 9;
			// 
			// checkBox_JeTip
			// 
			this.checkBox_JeTip.Location = new System.Drawing.Point(16, 156);
			this.checkBox_JeTip.Name = "checkBox_JeTip";
			this.checkBox_JeTip.Size = new System.Drawing.Size(272, 24);
			this.checkBox_JeTip.TabIndex = 10;
			this.checkBox_JeTip.Text = "Tip";
			// 
			// checkBox_NezobrazovatNaWebu
			// 
			this.checkBox_NezobrazovatNaWebu.Location = new System.Drawing.Point(16, 182);
			this.checkBox_NezobrazovatNaWebu.Name = "checkBox_NezobrazovatNaWebu";
			this.checkBox_NezobrazovatNaWebu.Size = new System.Drawing.Size(272, 24);
			this.checkBox_NezobrazovatNaWebu.TabIndex = 11;
			this.checkBox_NezobrazovatNaWebu.Text = "Nezobrazovat na webu";
			// 
			// checkBox_PouzeProvizniProdej
			// 
			this.checkBox_PouzeProvizniProdej.Location = new System.Drawing.Point(16, 208);
			this.checkBox_PouzeProvizniProdej.Name = "checkBox_PouzeProvizniProdej";
			this.checkBox_PouzeProvizniProdej.Size = new System.Drawing.Size(272, 24);
			this.checkBox_PouzeProvizniProdej.TabIndex = 12;
			this.checkBox_PouzeProvizniProdej.Text = "Pouze provizní prodej";
			// 
			// checkBox_MaZajezdy7Dni
			// 
			this.checkBox_MaZajezdy7Dni.Location = new System.Drawing.Point(16, 234);
			this.checkBox_MaZajezdy7Dni.Name = "checkBox_MaZajezdy7Dni";
			this.checkBox_MaZajezdy7Dni.Size = new System.Drawing.Size(272, 24);
			this.checkBox_MaZajezdy7Dni.TabIndex = 13;
			this.checkBox_MaZajezdy7Dni.Text = "Má zájezdy na 7 dní";
			// 
			// checkBox_MaZajezdy10Dni
			// 
			this.checkBox_MaZajezdy10Dni.Location = new System.Drawing.Point(16, 260);
			this.checkBox_MaZajezdy10Dni.Name = "checkBox_MaZajezdy10Dni";
			this.checkBox_MaZajezdy10Dni.Size = new System.Drawing.Size(272, 24);
			this.checkBox_MaZajezdy10Dni.TabIndex = 14;
			this.checkBox_MaZajezdy10Dni.Text = "Má zájezdy na 10 dní";
			// 
			// checkBox_MaAtypickeZajezdy
			// 
			this.checkBox_MaAtypickeZajezdy.Location = new System.Drawing.Point(304, 156);
			this.checkBox_MaAtypickeZajezdy.Name = "checkBox_MaAtypickeZajezdy";
			this.checkBox_MaAtypickeZajezdy.Size = new System.Drawing.Size(272, 24);
			this.checkBox_MaAtypickeZajezdy.TabIndex = 15;
			this.checkBox_MaAtypickeZajezdy.Text = "Má atypické zájezdy";
			// 
			// checkBox_CenaJeZaOsobu
			// 
			this.checkBox_CenaJeZaOsobu.Location = new System.Drawing.Point(304, 182);
			this.checkBox_CenaJeZaOsobu.Name = "checkBox_CenaJeZaOsobu";
			this.checkBox_CenaJeZaOsobu.Size = new System.Drawing.Size(272, 24);
			this.checkBox_CenaJeZaOsobu.TabIndex = 16;
			this.checkBox_CenaJeZaOsobu.Text = "Cena je za osobu";
			// 
			// checkBox_VeVypisuCenaOdZaCelyObjekt
			// 
			this.checkBox_VeVypisuCenaOdZaCelyObjekt.Location = new System.Drawing.Point(304, 208);
			this.checkBox_VeVypisuCenaOdZaCelyObjekt.Name = "checkBox_VeVypisuCenaOdZaCelyObjekt";
			this.checkBox_VeVypisuCenaOdZaCelyObjekt.Size = new System.Drawing.Size(272, 24);
			this.checkBox_VeVypisuCenaOdZaCelyObjekt.TabIndex = 17;
			this.checkBox_VeVypisuCenaOdZaCelyObjekt.Text = "Ve výpisu cena od za celý objekt";
			// 
			// checkBox_ZobrazovatUpoutavkyNaTentoZajezd
			// 
			this.checkBox_ZobrazovatUpoutavkyNaTentoZajezd.Location = new System.Drawing.Point(304, 234);
			this.checkBox_ZobrazovatUpoutavkyNaTentoZajezd.Name = "checkBox_ZobrazovatUpoutavkyNaTentoZajezd";
			this.checkBox_ZobrazovatUpoutavkyNaTentoZajezd.Size = new System.Drawing.Size(272, 24);
			this.checkBox_ZobrazovatUpoutavkyNaTentoZajezd.TabIndex = 18;
			this.checkBox_ZobrazovatUpoutavkyNaTentoZajezd.Text = "Zobrazovat upoutávky na tento zájezd";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 8);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(280, 16);
			this.label10.Text = "Poloha:";
			// 
			// textBox_Poloha
			// 
			this.textBox_Poloha.Location = new System.Drawing.Point(16, 24);
			this.textBox_Poloha.MaxLength = CKHotel.Poloha_MaxLength;
			this.textBox_Poloha.Multiline = true;
			this.textBox_Poloha.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Poloha.Name = "textBox_Poloha";
			this.textBox_Poloha.Size = new System.Drawing.Size(280, 48);
			this.textBox_Poloha.TabIndex = 19;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(312, 8);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(280, 16);
			this.label11.Text = "Ubytování:";
			// 
			// textBox_Ubytováni
			// 
			this.textBox_Ubytováni.Location = new System.Drawing.Point(312, 24);
			this.textBox_Ubytováni.MaxLength = CKHotel.Ubytováni_MaxLength;
			this.textBox_Ubytováni.Multiline = true;
			this.textBox_Ubytováni.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Ubytováni.Name = "textBox_Ubytováni";
			this.textBox_Ubytováni.Size = new System.Drawing.Size(280, 48);
			this.textBox_Ubytováni.TabIndex = 20;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 78);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(280, 16);
			this.label12.Text = "Stravování:";
			// 
			// textBox_Stravovani
			// 
			this.textBox_Stravovani.Location = new System.Drawing.Point(16, 94);
			this.textBox_Stravovani.MaxLength = CKHotel.Stravovani_MaxLength;
			this.textBox_Stravovani.Multiline = true;
			this.textBox_Stravovani.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Stravovani.Name = "textBox_Stravovani";
			this.textBox_Stravovani.Size = new System.Drawing.Size(280, 48);
			this.textBox_Stravovani.TabIndex = 21;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(312, 78);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(280, 16);
			this.label13.Text = "Pláž:";
			// 
			// textBox_Plaz
			// 
			this.textBox_Plaz.Location = new System.Drawing.Point(312, 94);
			this.textBox_Plaz.MaxLength = CKHotel.Plaz_MaxLength;
			this.textBox_Plaz.Multiline = true;
			this.textBox_Plaz.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Plaz.Name = "textBox_Plaz";
			this.textBox_Plaz.Size = new System.Drawing.Size(280, 48);
			this.textBox_Plaz.TabIndex = 22;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(16, 148);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(280, 16);
			this.label14.Text = "Vybavení:";
			// 
			// textBox_Vybaveni
			// 
			this.textBox_Vybaveni.Location = new System.Drawing.Point(16, 164);
			this.textBox_Vybaveni.MaxLength = CKHotel.Vybaveni_MaxLength;
			this.textBox_Vybaveni.Multiline = true;
			this.textBox_Vybaveni.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Vybaveni.Name = "textBox_Vybaveni";
			this.textBox_Vybaveni.Size = new System.Drawing.Size(280, 48);
			this.textBox_Vybaveni.TabIndex = 23;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(312, 148);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(280, 16);
			this.label15.Text = "Sport a zábava:";
			// 
			// textBox_SportAZabava
			// 
			this.textBox_SportAZabava.Location = new System.Drawing.Point(312, 164);
			this.textBox_SportAZabava.MaxLength = CKHotel.SportAZabava_MaxLength;
			this.textBox_SportAZabava.Multiline = true;
			this.textBox_SportAZabava.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_SportAZabava.Name = "textBox_SportAZabava";
			this.textBox_SportAZabava.Size = new System.Drawing.Size(280, 48);
			this.textBox_SportAZabava.TabIndex = 24;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(16, 218);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(280, 16);
			this.label16.Text = "Obchody:";
			// 
			// textBox_Obchody
			// 
			this.textBox_Obchody.Location = new System.Drawing.Point(16, 234);
			this.textBox_Obchody.MaxLength = CKHotel.Obchody_MaxLength;
			this.textBox_Obchody.Multiline = true;
			this.textBox_Obchody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Obchody.Name = "textBox_Obchody";
			this.textBox_Obchody.Size = new System.Drawing.Size(280, 48);
			this.textBox_Obchody.TabIndex = 25;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(312, 218);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(280, 16);
			this.label17.Text = "Cena zahrnuje:";
			// 
			// textBox_CenaZahrnuje
			// 
			this.textBox_CenaZahrnuje.Location = new System.Drawing.Point(312, 234);
			this.textBox_CenaZahrnuje.MaxLength = CKHotel.CenaZahrnuje_MaxLength;
			this.textBox_CenaZahrnuje.Multiline = true;
			this.textBox_CenaZahrnuje.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_CenaZahrnuje.Name = "textBox_CenaZahrnuje";
			this.textBox_CenaZahrnuje.Size = new System.Drawing.Size(280, 48);
			this.textBox_CenaZahrnuje.TabIndex = 26;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(16, 288);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(280, 16);
			this.label18.Text = "Cena nezahrnuje:";
			// 
			// textBox_CenaNezahrnuje
			// 
			this.textBox_CenaNezahrnuje.Location = new System.Drawing.Point(16, 304);
			this.textBox_CenaNezahrnuje.MaxLength = CKHotel.CenaNezahrnuje_MaxLength;
			this.textBox_CenaNezahrnuje.Multiline = true;
			this.textBox_CenaNezahrnuje.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_CenaNezahrnuje.Name = "textBox_CenaNezahrnuje";
			this.textBox_CenaNezahrnuje.Size = new System.Drawing.Size(280, 48);
			this.textBox_CenaNezahrnuje.TabIndex = 27;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(312, 288);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(280, 16);
			this.label19.Text = "Poznámky:";
			// 
			// textBox_Poznamky
			// 
			this.textBox_Poznamky.Location = new System.Drawing.Point(312, 304);
			this.textBox_Poznamky.MaxLength = CKHotel.Poznamky_MaxLength;
			this.textBox_Poznamky.Multiline = true;
			this.textBox_Poznamky.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Poznamky.Name = "textBox_Poznamky";
			this.textBox_Poznamky.Size = new System.Drawing.Size(280, 48);
			this.textBox_Poznamky.TabIndex = 28;
			// 
			// dataGrid_Pokoje
			// 
			this.dataGrid_Pokoje.Location = new System.Drawing.Point(16, 16);
			this.dataGrid_Pokoje.DataMember = "";
			this.dataGrid_Pokoje.ReadOnly = true;
			this.dataGrid_Pokoje.Name = "dataGrid_Pokoje";
			this.dataGrid_Pokoje.Size = new System.Drawing.Size(480, 320);
			this.dataGrid_Pokoje.TabIndex = 29;
			this.dataGrid_Pokoje.DoubleClick += new System.EventHandler(this.DataGrid_Pokoje_DoubleClick);
			// 
			// button_PokojNovy
			// 
			this.button_PokojNovy.Location = new System.Drawing.Point(512, 16);
			this.button_PokojNovy.Name = "button_PokojNovy";
			this.button_PokojNovy.Size = new System.Drawing.Size(80, 23);
			this.button_PokojNovy.TabIndex = 30;
			this.button_PokojNovy.Text = "Nový";
			this.button_PokojNovy.Click += new System.EventHandler(this.Button_PokojNovy_Click);
			// 
			// button_PokojOtevrit
			// 
			this.button_PokojOtevrit.Location = new System.Drawing.Point(512, 48);
			this.button_PokojOtevrit.Name = "button_PokojOtevrit";
			this.button_PokojOtevrit.Size = new System.Drawing.Size(80, 23);
			this.button_PokojOtevrit.TabIndex = 31;
			this.button_PokojOtevrit.Text = "Otevřít";
			this.button_PokojOtevrit.Click += new System.EventHandler(this.Button_PokojOtevrit_Click);
			// 
			// button_PokojSmazat
			// 
			this.button_PokojSmazat.Location = new System.Drawing.Point(512, 80);
			this.button_PokojSmazat.Name = "button_PokojSmazat";
			this.button_PokojSmazat.Size = new System.Drawing.Size(80, 23);
			this.button_PokojSmazat.TabIndex = 32;
			this.button_PokojSmazat.Text = "Smazat";
			this.button_PokojSmazat.Click += new System.EventHandler(this.Button_PokojSmazat_Click);
			// 
			// button_OtevritStranku
			// 
			this.button_OtevritStranku.Location = new System.Drawing.Point(16, 412);
			this.button_OtevritStranku.Name = "button_OtevritStranku";
			this.button_OtevritStranku.Size = new System.Drawing.Size(112, 23);
			this.button_OtevritStranku.TabIndex = 33;
			this.button_OtevritStranku.Text = "Otevřít stránku";
			this.button_OtevritStranku.Click += new System.EventHandler(this.Button_OtevritStranku_Click);
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(464, 412);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 34;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(552, 412);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 35;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// tabControl (controls)
			// 
			this.tabControl.Controls.Add(this.tabPage_Zakladni);
			this.tabControl.Controls.Add(this.tabPage_Popis);
			this.tabControl.Controls.Add(this.tabPage_Pokoje);
			// 
			// tabPage_Zakladni (controls)
			// 
			this.tabPage_Zakladni.Controls.Add(this.label1);
			this.tabPage_Zakladni.Controls.Add(this.textBox_Nazev);
			this.tabPage_Zakladni.Controls.Add(this.label2);
			this.tabPage_Zakladni.Controls.Add(this.comboEx_KategorieHotelu);
			this.tabPage_Zakladni.Controls.Add(this.label3);
			this.tabPage_Zakladni.Controls.Add(this.comboEx_DestinaceStredisko);
			this.tabPage_Zakladni.Controls.Add(this.label4);
			this.tabPage_Zakladni.Controls.Add(this.comboEx_Partner);
			this.tabPage_Zakladni.Controls.Add(this.label5);
			this.tabPage_Zakladni.Controls.Add(this.comboEx_Dopravce);
			this.tabPage_Zakladni.Controls.Add(this.label6);
			this.tabPage_Zakladni.Controls.Add(this.textBox_Ulice);
			this.tabPage_Zakladni.Controls.Add(this.label7);
			this.tabPage_Zakladni.Controls.Add(this.textBox_CisloPopisne);
			this.tabPage_Zakladni.Controls.Add(this.label8);
			this.tabPage_Zakladni.Controls.Add(this.textBox_Obec);
			this.tabPage_Zakladni.Controls.Add(this.label9);
			this.tabPage_Zakladni.Controls.Add(this.textBox_PSC);
			this.tabPage_Zakladni.Controls.Add(this.checkBox_JeTip);
			this.tabPage_Zakladni.Controls.Add(this.checkBox_NezobrazovatNaWebu);
			this.tabPage_Zakladni.Controls.Add(this.checkBox_PouzeProvizniProdej);
			this.tabPage_Zakladni.Controls.Add(this.checkBox_MaZajezdy7Dni);
			this.tabPage_Zakladni.Controls.Add(this.checkBox_MaZajezdy10Dni);
			this.tabPage_Zakladni.Controls.Add(this.checkBox_MaAtypickeZajezdy);
			this.tabPage_Zakladni.Controls.Add(this.checkBox_CenaJeZaOsobu);
			this.tabPage_Zakladni.Controls.Add(this.checkBox_VeVypisuCenaOdZaCelyObjekt);
			this.tabPage_Zakladni.Controls.Add(this.checkBox_ZobrazovatUpoutavkyNaTentoZajezd);
			// 
			// tabPage_Popis (controls)
			// 
			this.tabPage_Popis.Controls.Add(this.label10);
			this.tabPage_Popis.Controls.Add(this.textBox_Poloha);
			this.tabPage_Popis.Controls.Add(this.label11);
			this.tabPage_Popis.Controls.Add(this.textBox_Ubytováni);
			this.tabPage_Popis.Controls.Add(this.label12);
			this.tabPage_Popis.Controls.Add(this.textBox_Stravovani);
			this.tabPage_Popis.Controls.Add(this.label13);
			this.tabPage_Popis.Controls.Add(this.textBox_Plaz);
			this.tabPage_Popis.Controls.Add(this.label14);
			this.tabPage_Popis.Controls.Add(this.textBox_Vybaveni);
			this.tabPage_Popis.Controls.Add(this.label15);
			this.tabPage_Popis.Controls.Add(this.textBox_SportAZabava);
			this.tabPage_Popis.Controls.Add(this.label16);
			this.tabPage_Popis.Controls.Add(this.textBox_Obchody);
			this.tabPage_Popis.Controls.Add(this.label17);
			this.tabPage_Popis.Controls.Add(this.textBox_CenaZahrnuje);
			this.tabPage_Popis.Controls.Add(this.label18);
			this.tabPage_Popis.Controls.Add(this.textBox_CenaNezahrnuje);
			this.tabPage_Popis.Controls.Add(this.label19);
			this.tabPage_Popis.Controls.Add(this.textBox_Poznamky);
			// 
			// tabPage_Pokoje (controls)
			// 
			this.tabPage_Pokoje.Controls.Add(this.dataGrid_Pokoje);
			this.tabPage_Pokoje.Controls.Add(this.button_PokojNovy);
			this.tabPage_Pokoje.Controls.Add(this.button_PokojOtevrit);
			this.tabPage_Pokoje.Controls.Add(this.button_PokojSmazat);
			// 
			// FormCKHotel
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(632, 446);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_OtevritStranku);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "FormCKHotel";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Ubytování";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Pokoje)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabPage_Zakladni.ResumeLayout(false);
			this.tabPage_Popis.ResumeLayout(false);
			this.tabPage_Pokoje.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void Button_OK_Click(object sender, EventArgs e)
		{
			ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, EventArgs e)
		{
			ManageCancelClick();
		}

		/// <summary>
		/// Saves the hotel first, so the page shows the edits, then opens its page and closes this
		/// dialog and, if given, the chain of callers.
		/// </summary>
		private void Button_OtevritStranku_Click(object sender, System.EventArgs e)
		{
			// Keeps the wait cursor shown through the save and the page opening.
			using (new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					// If saving fails or is refused, the dialog stays open and no page is opened.
					if (!SaveDialog()) return;

					// The shell's page address is read only after the save, so a renamed hotel
					// opens under its new address.
					Master.ShowUrl(shell.Url);

					// The result is set to OK because the hotel has already been saved, even
					// though the normal OK button was not used.
					DialogResult = DialogResult.OK;
					Close();
					// The callers are closed only after this dialog has closed.
					if (FormCaller != null) FormCaller.CloseMulti();
				}
				catch (Exception exc)
				{
					// A failure in saving, opening the page or closing is shown to the user
					// instead of being thrown on.
					Message.Error(exc);
				}
			}
		}
	}
}
