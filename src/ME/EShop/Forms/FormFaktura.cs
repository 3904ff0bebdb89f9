/*
 * Edits a Faktura record in a FormEditBase dialog. LoadData fills the invoice number, the issue
 * and due dates, the variable symbol and the sent flag, and SaveData reads them back, trimming
 * both text fields. CheckData fills a scratch object from CreateNew but applies no rule to it, and
 * there is no live warning on any field. OK and Storno hand control to the base class, and Insert
 * and Update leave persistence to the data object.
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
	/// Edit dialog for an invoice: its number, the dates of issue and maturity, the variable
	/// symbol and whether it was sent.
	/// </summary>
	public class FormFaktura : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TextBox textBox_CisloFaktury;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateTimePicker_DatumVystaveni;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimePicker_DatumSplatnosti;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_VariabilniSymbol;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBox_Odeslano;
		// =================== PRIVATE ==================
		private MasterInfo Master
		{
			get; set;
		}
		// ----------------- PUBLIC --------------------
		public FormFaktura(MasterInfo master)
			: base()
		{
			this.Master = master;

			InitializeComponent();
		}

		public override IDataObjectBase CreateNew()
		{
			return new ME.EShop.DataEx.Faktura(this.Master.DataManagerCached);
		}

		public override void LoadData(IDataObjectBase obj)
		{
			// obj must be a Faktura: the as cast yields null for any other type, and the next
			// property read throws NullReferenceException.
			ME.EShop.DataEx.Faktura objData = obj as ME.EShop.DataEx.Faktura;

			Set(this.textBox_CisloFaktury, objData.CisloFaktury);
			Set(this.dateTimePicker_DatumVystaveni, objData.DatumVystaveni);
			Set(this.dateTimePicker_DatumSplatnosti, objData.DatumSplatnosti);
			Set(this.textBox_VariabilniSymbol, objData.VariabilniSymbol);
			Set(this.checkBox_Odeslano, objData.Odeslano);
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			ME.EShop.DataEx.Faktura objData = obj as ME.EShop.DataEx.Faktura;

			// Neither text box sets MaxLength, so text of any length typed here reaches the
			// record.
			objData.CisloFaktury = GetTrim(this.textBox_CisloFaktury);
			objData.DatumVystaveni = Get(this.dateTimePicker_DatumVystaveni);
			// No rule ties the two dates together, so a due date earlier than the issue date is
			// accepted.
			objData.DatumSplatnosti = Get(this.dateTimePicker_DatumSplatnosti);
			objData.VariabilniSymbol = GetTrim(this.textBox_VariabilniSymbol);
			objData.Odeslano = this.checkBox_Odeslano.Checked;
		}
		// ----------------- PROTECTED --------------------
		protected override void CheckData(bool bIsCanceling)
		{
			if (bIsCanceling)
				return;

			// Filled into a throwaway object, so the edited record is not touched while checking.
			ME.EShop.DataEx.Faktura orgObj = this.CreateNew() as ME.EShop.DataEx.Faktura;
			// The scratch object is filled but none of its fields is tested, so only an exception
			// raised while filling it can stop the save.
			this.SaveData(orgObj, true);

		}

		protected override void Insert(IDataObjectBase objData)
		{
			objData.Insert();
		}

		protected override void Update(IDataObjectBase objData)
		{
			objData.Update();
		}

		protected override void DisposeMainMenu()
		{
			// mainMenu1 is created without a container, so the components check in Dispose does
			// not dispose it.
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
			this.textBox_CisloFaktury = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.dateTimePicker_DatumVystaveni = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePicker_DatumSplatnosti = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_VariabilniSymbol = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBox_Odeslano = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Číslo faktury:";
			// 
			// textBox_CisloFaktury
			// 
			this.textBox_CisloFaktury.Location = new System.Drawing.Point(24, 32);
			this.textBox_CisloFaktury.Name = "textBox_CisloFaktury";
			this.textBox_CisloFaktury.Size = new System.Drawing.Size(368, 20);
			this.textBox_CisloFaktury.TabIndex = 0;
			this.textBox_CisloFaktury.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Vystaveno:";
			// 
			// dateTimePicker_DatumVystaveni
			// 
			this.dateTimePicker_DatumVystaveni.Location = new System.Drawing.Point(24, 76);
			this.dateTimePicker_DatumVystaveni.Name = "dateTimePicker_DatumVystaveni";
			this.dateTimePicker_DatumVystaveni.Size = new System.Drawing.Size(136, 20);
			this.dateTimePicker_DatumVystaveni.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(200, 16);
			this.label3.TabIndex = 9;
			this.label3.Text = "Splatnost:";
			// 
			// dateTimePicker_DatumSplatnosti
			// 
			this.dateTimePicker_DatumSplatnosti.Location = new System.Drawing.Point(24, 120);
			this.dateTimePicker_DatumSplatnosti.Name = "dateTimePicker_DatumSplatnosti";
			this.dateTimePicker_DatumSplatnosti.Size = new System.Drawing.Size(136, 20);
			this.dateTimePicker_DatumSplatnosti.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 148);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(200, 16);
			this.label4.TabIndex = 10;
			this.label4.Text = "VS:";
			// 
			// textBox_VariabilniSymbol
			// 
			this.textBox_VariabilniSymbol.Location = new System.Drawing.Point(24, 164);
			this.textBox_VariabilniSymbol.Name = "textBox_VariabilniSymbol";
			this.textBox_VariabilniSymbol.Size = new System.Drawing.Size(368, 20);
			this.textBox_VariabilniSymbol.TabIndex = 3;
			this.textBox_VariabilniSymbol.Text = "";
			// 
			// checkBox_Odeslano
			// 
			this.checkBox_Odeslano.Location = new System.Drawing.Point(24, 192);
			this.checkBox_Odeslano.Name = "checkBox_Odeslano";
			this.checkBox_Odeslano.Size = new System.Drawing.Size(368, 24);
			this.checkBox_Odeslano.TabIndex = 4;
			this.checkBox_Odeslano.Text = "Odesláno";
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
			// FormFaktura
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(416, 272);
			this.Controls.Add(this.checkBox_Odeslano);
			this.Controls.Add(this.textBox_VariabilniSymbol);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.dateTimePicker_DatumSplatnosti);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dateTimePicker_DatumVystaveni);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_CisloFaktury);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "FormFaktura";
			this.Text = "Faktura";
			this.ResumeLayout(false);
		}
		#endregion

		// ---------------------- PRIVATE ------------------------
		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			// Every decision on closing and saving belongs to the base class's ManageOKClick.
			this.ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.ManageCancelClick();
		}
	}
}
