/*
 * Edits one orderer through a CKZakaznikShell. The shell exposes the name, surname, town and PSČ
 * as its own properties, along with the catalogue flag. ShowEdit wraps the orderer handed over by
 * the list, and CreateNew builds a shell from 0. LoadData and SaveData copy those five values
 * between the shell and the controls. CheckData fills a separate fresh shell with the controls so
 * it can test the surname without touching the edited record.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FentaNex.Sys;
using ME.Ut;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Edit dialog for an orderer: the name and town of its person through a CKZakaznikShell
	/// and whether the catalogue is not to be sent.
	/// </summary>
	public class CKZakaznikForm : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TextBox textBox_Jmeno;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Prijmeni;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_Obec;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_PSC;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBox_NeposilatKatalog;
		// =================== PRIVATE ==================
		private MasterInfo Master
		{
			// Supplies the cached data manager for each shell. It is set once in the constructor.
			get; set;
		}
		// ----------------- PUBLIC --------------------
		public CKZakaznikForm(MasterInfo master)
			: base()
		{
			this.Master = master;

			InitializeComponent();
		}

		public override IDataObjectBase CreateNew()
		{
			// Also used by CheckData, where it provides a disposable target to validate against.
			return new ME.EShop.DataEx.CKZakaznikShell(this.Master.DataManagerCached, 0);
		}

		/// <summary>
		/// The list hands over the CKZakaznik itself; it is edited through a shell built from its ID,
		/// so its person is loaded and saved with it.
		/// </summary>
		public override DialogResult ShowEdit(IDataObjectBase obj, object objInfo)
		{
			ME.EShop.DataEx.CKZakaznik objData = obj as ME.EShop.DataEx.CKZakaznik;
			return base.ShowEdit(new ME.EShop.DataEx.CKZakaznikShell(this.Master.DataManagerCached, objData), objInfo);
		}

		public override void LoadData(IDataObjectBase obj)
		{
			ME.EShop.DataEx.CKZakaznikShell shell = obj as ME.EShop.DataEx.CKZakaznikShell;

			// Unlike the company forms, there is no shared panel here: the person's fields are set
			// one by one from the shell.
			Set(this.textBox_Jmeno, shell.Jmeno);
			Set(this.textBox_Prijmeni, shell.Prijmeni);
			Set(this.textBox_Obec, shell.Obec);
			Set(this.textBox_PSC, shell.PSC);
			Set(this.checkBox_NeposilatKatalog, shell.NeposilatKatalog);
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			ME.EShop.DataEx.CKZakaznikShell shell = obj as ME.EShop.DataEx.CKZakaznikShell;

			// Every text is trimmed before storing. CheckData relies on this same path to see what
			// would be saved.
			shell.Jmeno = GetTrim(this.textBox_Jmeno);
			shell.Prijmeni = GetTrim(this.textBox_Prijmeni);
			shell.Obec = GetTrim(this.textBox_Obec);
			shell.PSC = GetTrim(this.textBox_PSC);
			shell.NeposilatKatalog = this.checkBox_NeposilatKatalog.Checked;
		}
		// ----------------- PROTECTED --------------------
		protected override void CheckData(bool bIsCanceling)
		{
			// Cancelling skips validation, so Storno is never blocked.
			if (bIsCanceling)
				return;

			// Filled into a throwaway object, so the edited record is not touched while checking.
			ME.EShop.DataEx.CKZakaznikShell orgObj = this.CreateNew() as ME.EShop.DataEx.CKZakaznikShell;
			// bJustChecking is true because this call only reads the controls into the temporary
			// shell.
			this.SaveData(orgObj, true);

			// Only the surname is required. The first name, town and PSČ may stay empty.
			if (orgObj.Prijmeni == null)
			{
				// Focus moves to the surname before throwing, so the user is left on the field the
				// message names.
				this.textBox_Prijmeni.Focus();
				throw new ExceptionMessage("Nastavte příjmení");
			}
		}

		protected override void Insert(IDataObjectBase objData)
		{
			// Insert and Update go through the shell, so the orderer and its person are written
			// together.
			objData.Insert();
		}

		protected override void Update(IDataObjectBase objData)
		{
			objData.Update();
		}

		protected override void DisposeMainMenu()
		{
			// The menu is not in the components container, so it is disposed here.
			this.mainMenu1.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		///
		/// Required designer variable.
		/// 
		private System.ComponentModel.Container components = null;

		/// 
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// 
		private void InitializeComponent()
		{
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.textBox_Jmeno = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Prijmeni = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Obec = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_PSC = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBox_NeposilatKatalog = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Jméno:";
			// 
			// textBox_Jmeno
			// 
			this.textBox_Jmeno.Location = new System.Drawing.Point(24, 32);
			this.textBox_Jmeno.MaxLength = ME.EShop.DataEx.Osoba.Jmeno_MaxLength;
			this.textBox_Jmeno.Name = "textBox_Jmeno";
			this.textBox_Jmeno.Size = new System.Drawing.Size(368, 20);
			this.textBox_Jmeno.TabIndex = 0;
			this.textBox_Jmeno.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Příjmení:";
			// 
			// textBox_Prijmeni
			// 
			this.textBox_Prijmeni.Location = new System.Drawing.Point(24, 76);
			this.textBox_Prijmeni.MaxLength = ME.EShop.DataEx.Osoba.Prijmeni_MaxLength;
			this.textBox_Prijmeni.Name = "textBox_Prijmeni";
			this.textBox_Prijmeni.Size = new System.Drawing.Size(368, 20);
			this.textBox_Prijmeni.TabIndex = 1;
			this.textBox_Prijmeni.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(200, 16);
			this.label3.TabIndex = 9;
			this.label3.Text = "Město:";
			// 
			// textBox_Obec
			// 
			this.textBox_Obec.Location = new System.Drawing.Point(24, 120);
			this.textBox_Obec.MaxLength = ME.EShop.DataEx.Adresa.Obec_MaxLength;
			this.textBox_Obec.Name = "textBox_Obec";
			this.textBox_Obec.Size = new System.Drawing.Size(368, 20);
			this.textBox_Obec.TabIndex = 2;
			this.textBox_Obec.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 148);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(200, 16);
			this.label4.TabIndex = 10;
			this.label4.Text = "PSČ:";
			// 
			// textBox_PSC
			// 
			this.textBox_PSC.Location = new System.Drawing.Point(24, 164);
			this.textBox_PSC.MaxLength = ME.EShop.DataEx.Adresa.PSC_MaxLength;
			this.textBox_PSC.Name = "textBox_PSC";
			this.textBox_PSC.Size = new System.Drawing.Size(368, 20);
			this.textBox_PSC.TabIndex = 3;
			this.textBox_PSC.Text = "";
			// 
			// checkBox_NeposilatKatalog
			// 
			this.checkBox_NeposilatKatalog.Location = new System.Drawing.Point(24, 192);
			this.checkBox_NeposilatKatalog.Name = "checkBox_NeposilatKatalog";
			this.checkBox_NeposilatKatalog.Size = new System.Drawing.Size(368, 24);
			this.checkBox_NeposilatKatalog.TabIndex = 4;
			this.checkBox_NeposilatKatalog.Text = "Neposílat katalog";
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(232, 232);
			this.button_OK.Name = "button_OK";
			this.button_OK.TabIndex = 5;
			this.button_OK.Text = "OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(320, 232);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.TabIndex = 6;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// CKZakaznikForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(416, 272);
			this.Controls.Add(this.checkBox_NeposilatKatalog);
			this.Controls.Add(this.textBox_PSC);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox_Obec);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox_Prijmeni);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_Jmeno);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "CKZakaznikForm";
			this.Text = "Objednavatel";
			this.ResumeLayout(false);
		}
		#endregion

		// ---------------------- PRIVATE ------------------------
		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			// OK and Storno leave the check, save and close sequence to FormEditBase.
			this.ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.ManageCancelClick();
		}
	}
}
