/*
 * Edits one traveller through a CKRezervaceCestujiciShell. LoadData copies the shell's name, birth
 * date, travel document, address, contact and insurance fields into the controls, and SaveData
 * copies them back. ShowEdit turns a CKRezervaceCestujici into a shell before the base class gets
 * it, so every hook below can cast to the shell. CheckData validates by filling a fresh shell from
 * CreateNew, so a failed check leaves the edited shell as it was. Insert and Update both persist
 * through UpdateSmart, and Master supplies the cached data manager for new shells and for the
 * insurance types.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FentaNex.Sys;
using ME.EShop.DataEx;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Edit dialog for a reservation's traveller: the person (name, birth date, travel document,
	/// address, contacts) and the travel insurance. It edits a CKRezervaceCestujiciShell; the
	/// travellers list hands over the CKRezervaceCestujici itself, and the reservation form edits
	/// its own shells without saving (ShowEditNoSave), saving them with the reservation.
	/// </summary>
	public class FormCKRezervaceCestujici : ME.WinForm.FormEditBase
	{
		// =================== PRIVATE ==================
		private MasterInfo Master
		{
			// Set once in the constructor; its DataManagerCached builds every shell and lists the
			// insurance types.
			get; set;
		}
		// ----------------- PUBLIC --------------------
		public FormCKRezervaceCestujici(MasterInfo master)
			: base()
		{
			this.Master = master;

			InitializeComponent();
		}

		public override IDataObjectBase CreateNew()
		{
			// CheckData also uses this as a scratch object to fill and test.
			return new CKRezervaceCestujiciShell(this.Master.DataManagerCached, 0);
		}

		/// <summary>
		/// The list hands over the CKRezervaceCestujici itself; it is edited through a shell built
		/// from its ID, so its person is loaded and saved with it.
		/// </summary>
		public override DialogResult ShowEdit(IDataObjectBase obj, object objInfo)
		{
			// Any other object, including a shell from the reservation form, passes through
			// unchanged.
			if (obj is CKRezervaceCestujici cestujici)
				obj = new CKRezervaceCestujiciShell(this.Master.DataManagerCached, cestujici);
			return base.ShowEdit(obj, objInfo);
		}

		public override void LoadData(IDataObjectBase obj)
		{
			// The object must be a shell: any other type gives null here, and the first property
			// read throws.
			CKRezervaceCestujiciShell shell = obj as CKRezervaceCestujiciShell;

			Set(this.textBox_Prijmeni, shell.Prijmeni);
			Set(this.textBox_Jmeno, shell.Jmeno);
			Set(this.dateTimePicker_DatumNarozeni, shell.DatumNarozeni);
			Set(this.textBox_CisloCestovnihoDokladu, shell.CisloCestovnihoDokladu);
			Set(this.textBox_Ulice, shell.Ulice);
			Set(this.textBox_CisloPopisne, shell.CisloPopisne);
			Set(this.textBox_Obec, shell.Obec);
			Set(this.textBox_PSC, shell.PSC);
			Set(this.textBox_Telefon, shell.Telefon);
			Set(this.textBox_Mobil, shell.Mobil);
			Set(this.textBox_Email, shell.Email);
			// Offers every CKTypPojisteni plus a no-insurance entry at the top; the shell's
			// current type is preselected.
			SetCombo(this.comboEx_TypPojisteni, this.Master.DataManagerCached.SelectAll<CKTypPojisteni>().ToArray(), shell.TypPojisteni, "-- bez pojištění --");
			Set(this.dateTimePicker_PojisteniOd, shell.PojisteniOd);
			Set(this.dateTimePicker_PojisteniDo, shell.PojisteniDo);
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			CKRezervaceCestujiciShell shell = obj as CKRezervaceCestujiciShell;

			// CheckData treats a null Prijmeni as missing, so the required-surname rule depends on
			// what GetTrim returns for a blank box.
			shell.Prijmeni = GetTrim(this.textBox_Prijmeni);
			shell.Jmeno = GetTrim(this.textBox_Jmeno);
			shell.DatumNarozeni = Get(this.dateTimePicker_DatumNarozeni);
			shell.CisloCestovnihoDokladu = GetTrim(this.textBox_CisloCestovnihoDokladu);
			shell.Ulice = GetTrim(this.textBox_Ulice);
			shell.CisloPopisne = GetTrim(this.textBox_CisloPopisne);
			shell.Obec = GetTrim(this.textBox_Obec);
			shell.PSC = GetTrim(this.textBox_PSC);
			shell.Telefon = GetTrim(this.textBox_Telefon);
			shell.Mobil = GetTrim(this.textBox_Mobil);
			shell.Email = GetTrim(this.textBox_Email);
			// The as cast stores null whenever the selected value is not a CKTypPojisteni, and
			// CheckData reads null as no insurance.
			shell.TypPojisteni = this.comboEx_TypPojisteni.Value as CKTypPojisteni;
			// Both insurance dates are written even when no insurance type is chosen.
			shell.PojisteniOd = Get(this.dateTimePicker_PojisteniOd);
			shell.PojisteniDo = Get(this.dateTimePicker_PojisteniDo);
		}
		// ----------------- PROTECTED --------------------
		protected override void CheckData(bool bIsCanceling)
		{
			// Cancelling skips every check, so an incomplete traveller can still be abandoned.
			if (bIsCanceling)
				return;

			// Filled into a throwaway shell, so the edited traveller is not touched while checking.
			CKRezervaceCestujiciShell orgObj = this.CreateNew() as CKRezervaceCestujiciShell;
			// Passing true marks this fill as a check only, not a real save.
			this.SaveData(orgObj, true);

			if (orgObj.Prijmeni == null)
			{
				// Focus moves before the throw, so the user lands on the field to correct.
				this.textBox_Prijmeni.Focus();
				throw new ExceptionMessage("Nastavte příjmení");
			}
			// An insurance needs its period, which the insurer export counts in days.
			if (orgObj.TypPojisteni != null && orgObj.PojisteniDo < orgObj.PojisteniOd)
			{
				// Equal dates pass; only an end strictly before the start fails, e.g. from the
				// 10th to the 9th. Without a type the dates are never compared.
				this.dateTimePicker_PojisteniDo.Focus();
				throw new ExceptionMessage("Pojištění končí dřív, než začíná");
			}
		}

		/// <summary>
		/// The shell's own Insert and Update do nothing; it saves the person and the traveller
		/// through UpdateSmart.
		/// </summary>
		protected override void Insert(IDataObjectBase objData)
		{
			((CKRezervaceCestujiciShell)objData).UpdateSmart();
		}

		/// <summary>
		/// New and existing travellers take the same path, since UpdateSmart handles both.
		/// </summary>
		protected override void Update(IDataObjectBase objData)
		{
			((CKRezervaceCestujiciShell)objData).UpdateSmart();
		}

		protected override void DisposeMainMenu()
		{
			// mainMenu1 is the form's Menu, so it is released here and not among the controls.
			this.mainMenu1.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit dispose, then the base form's
			// resources.
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Prijmeni;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_Jmeno;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dateTimePicker_DatumNarozeni;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_CisloCestovnihoDokladu;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox_Ulice;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox_CisloPopisne;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBox_Obec;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBox_PSC;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBox_Telefon;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBox_Mobil;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBox_Email;
		private System.Windows.Forms.Label label12;
		/// <summary>
		/// DropDownList lets the user pick only listed entries, never free text.
		/// </summary>
		private ME.WinForm.ComboEx comboEx_TypPojisteni;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.DateTimePicker dateTimePicker_PojisteniOd;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.DateTimePicker dateTimePicker_PojisteniDo;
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
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Prijmeni = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Jmeno = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.dateTimePicker_DatumNarozeni = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_CisloCestovnihoDokladu = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_Ulice = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox_CisloPopisne = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox_Obec = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBox_PSC = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox_Telefon = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox_Mobil = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBox_Email = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.comboEx_TypPojisteni = new ME.WinForm.ComboEx();
			this.label13 = new System.Windows.Forms.Label();
			this.dateTimePicker_PojisteniOd = new System.Windows.Forms.DateTimePicker();
			this.label14 = new System.Windows.Forms.Label();
			this.dateTimePicker_PojisteniDo = new System.Windows.Forms.DateTimePicker();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(192, 16);
			this.label1.Text = "Příjmení:";
			// 
			// textBox_Prijmeni
			// 
			this.textBox_Prijmeni.Location = new System.Drawing.Point(16, 32);
			this.textBox_Prijmeni.Name = "textBox_Prijmeni";
			this.textBox_Prijmeni.Size = new System.Drawing.Size(192, 20);
			this.textBox_Prijmeni.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(224, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(192, 16);
			this.label2.Text = "Jméno:";
			// 
			// textBox_Jmeno
			// 
			this.textBox_Jmeno.Location = new System.Drawing.Point(224, 32);
			this.textBox_Jmeno.Name = "textBox_Jmeno";
			this.textBox_Jmeno.Size = new System.Drawing.Size(192, 20);
			this.textBox_Jmeno.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 60);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 16);
			this.label3.Text = "Datum narození:";
			// 
			// dateTimePicker_DatumNarozeni
			// 
			this.dateTimePicker_DatumNarozeni.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_DatumNarozeni.Location = new System.Drawing.Point(16, 76);
			this.dateTimePicker_DatumNarozeni.Name = "dateTimePicker_DatumNarozeni";
			this.dateTimePicker_DatumNarozeni.Size = new System.Drawing.Size(120, 20);
			this.dateTimePicker_DatumNarozeni.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(224, 60);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(192, 16);
			this.label4.Text = "Číslo cestovního dokladu:";
			// 
			// textBox_CisloCestovnihoDokladu
			// 
			this.textBox_CisloCestovnihoDokladu.Location = new System.Drawing.Point(224, 76);
			this.textBox_CisloCestovnihoDokladu.Name = "textBox_CisloCestovnihoDokladu";
			this.textBox_CisloCestovnihoDokladu.Size = new System.Drawing.Size(192, 20);
			this.textBox_CisloCestovnihoDokladu.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 104);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 16);
			this.label5.Text = "Ulice:";
			// 
			// textBox_Ulice
			// 
			this.textBox_Ulice.Location = new System.Drawing.Point(16, 120);
			this.textBox_Ulice.Name = "textBox_Ulice";
			this.textBox_Ulice.Size = new System.Drawing.Size(136, 20);
			this.textBox_Ulice.TabIndex = 4;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(160, 104);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(60, 16);
			this.label6.Text = "Č. p.:";
			// 
			// textBox_CisloPopisne
			// 
			this.textBox_CisloPopisne.Location = new System.Drawing.Point(160, 120);
			this.textBox_CisloPopisne.Name = "textBox_CisloPopisne";
			this.textBox_CisloPopisne.Size = new System.Drawing.Size(48, 20);
			this.textBox_CisloPopisne.TabIndex = 5;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(224, 104);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(120, 16);
			this.label7.Text = "Obec:";
			// 
			// textBox_Obec
			// 
			this.textBox_Obec.Location = new System.Drawing.Point(224, 120);
			this.textBox_Obec.Name = "textBox_Obec";
			this.textBox_Obec.Size = new System.Drawing.Size(120, 20);
			this.textBox_Obec.TabIndex = 6;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(344, 104);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 16);
			this.label8.Text = "PSČ:";
			// 
			// textBox_PSC
			// 
			this.textBox_PSC.Location = new System.Drawing.Point(344, 120);
			this.textBox_PSC.Name = "textBox_PSC";
			this.textBox_PSC.Size = new System.Drawing.Size(64, 20);
			this.textBox_PSC.TabIndex = 7;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 148);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(192, 16);
			this.label9.Text = "Telefon:";
			// 
			// textBox_Telefon
			// 
			this.textBox_Telefon.Location = new System.Drawing.Point(16, 164);
			this.textBox_Telefon.Name = "textBox_Telefon";
			this.textBox_Telefon.Size = new System.Drawing.Size(192, 20);
			this.textBox_Telefon.TabIndex = 8;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(224, 148);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(192, 16);
			this.label10.Text = "Mobil:";
			// 
			// textBox_Mobil
			// 
			this.textBox_Mobil.Location = new System.Drawing.Point(224, 164);
			this.textBox_Mobil.Name = "textBox_Mobil";
			this.textBox_Mobil.Size = new System.Drawing.Size(192, 20);
			this.textBox_Mobil.TabIndex = 9;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(16, 192);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(400, 16);
			this.label11.Text = "E-mail:";
			// 
			// textBox_Email
			// 
			this.textBox_Email.Location = new System.Drawing.Point(16, 208);
			this.textBox_Email.Name = "textBox_Email";
			this.textBox_Email.Size = new System.Drawing.Size(400, 20);
			this.textBox_Email.TabIndex = 10;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 236);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(192, 16);
			this.label12.Text = "Pojištění:";
			// 
			// comboEx_TypPojisteni
			// 
			this.comboEx_TypPojisteni.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_TypPojisteni.Location = new System.Drawing.Point(16, 252);
			this.comboEx_TypPojisteni.Name = "comboEx_TypPojisteni";
			this.comboEx_TypPojisteni.Size = new System.Drawing.Size(192, 21);
			this.comboEx_TypPojisteni.TabIndex = 11;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(224, 236);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(88, 16);
			this.label13.Text = "Pojištění od:";
			// 
			// dateTimePicker_PojisteniOd
			// 
			this.dateTimePicker_PojisteniOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_PojisteniOd.Location = new System.Drawing.Point(224, 252);
			this.dateTimePicker_PojisteniOd.Name = "dateTimePicker_PojisteniOd";
			this.dateTimePicker_PojisteniOd.Size = new System.Drawing.Size(88, 20);
			this.dateTimePicker_PojisteniOd.TabIndex = 12;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(320, 236);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(88, 16);
			this.label14.Text = "Pojištění do:";
			// 
			// dateTimePicker_PojisteniDo
			// 
			this.dateTimePicker_PojisteniDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_PojisteniDo.Location = new System.Drawing.Point(320, 252);
			this.dateTimePicker_PojisteniDo.Name = "dateTimePicker_PojisteniDo";
			this.dateTimePicker_PojisteniDo.Size = new System.Drawing.Size(88, 20);
			this.dateTimePicker_PojisteniDo.TabIndex = 13;
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(248, 296);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 14;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(336, 296);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 15;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// FormCKRezervaceCestujici
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(424, 332);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.dateTimePicker_PojisteniDo);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.dateTimePicker_PojisteniOd);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.comboEx_TypPojisteni);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.textBox_Email);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.textBox_Mobil);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.textBox_Telefon);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.textBox_PSC);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.textBox_Obec);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.textBox_CisloPopisne);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textBox_Ulice);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox_CisloCestovnihoDokladu);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.dateTimePicker_DatumNarozeni);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox_Jmeno);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_Prijmeni);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "FormCKRezervaceCestujici";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Cestující";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// OK closes through the base ManageOKClick, as the button sets no DialogResult.
		/// </summary>
		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			// Cancel closes through the base handler, which leads to CheckData with cancelling set
			// and so skips validation.
			ManageCancelClick();
		}
	}
}
