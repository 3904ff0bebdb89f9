/*
 * Edits one payment record. The constructor stores the MasterInfo, and CreateNew uses its cached
 * data manager to build new Platba objects. LoadData copies a Platba's date, amount and three
 * symbol strings into the controls, and SaveData writes them back in the same order. CheckData
 * fills a fresh object through SaveData, so every control is read without altering the record
 * being edited; on cancel this step is skipped. Insert and Update leave persistence to the data
 * object itself, and the OK and Storno buttons pass control to the base class's click handling.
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
	/// Edit dialog for a payment: its date, amount and the variable, constant and specific
	/// symbols.
	/// </summary>
	public class FormPlatba : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.DateTimePicker dateTimePicker_Datum;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDown_Castka;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_VS;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_KS;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_SS;
		private System.Windows.Forms.Label label5;
		// =================== PRIVATE ==================
		private MasterInfo Master
		{
			get; set;
		}
		// ----------------- PUBLIC --------------------
		public FormPlatba(MasterInfo master)
			: base()
		{
			// CreateNew dereferences Master, so a null master only fails once a new payment is
			// created.
			this.Master = master;

			InitializeComponent();
		}

		public override IDataObjectBase CreateNew()
		{
			return new ME.EShop.DataEx.Platba(this.Master.DataManagerCached);
		}

		public override void LoadData(IDataObjectBase obj)
		{
			// obj must be a Platba: the as-cast gives null for any other type, and the first
			// property read below then throws.
			ME.EShop.DataEx.Platba objData = obj as ME.EShop.DataEx.Platba;

			Set(this.dateTimePicker_Datum, objData.Datum);
			Set(this.numericUpDown_Castka, objData.Castka);
			Set(this.textBox_VS, objData.VS);
			Set(this.textBox_KS, objData.KS);
			Set(this.textBox_SS, objData.SS);
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			ME.EShop.DataEx.Platba objData = obj as ME.EShop.DataEx.Platba;

			objData.Datum = Get(this.dateTimePicker_Datum);
			// The amount is read straight from the control, whose settings keep it between 0 (the
			// control's default minimum) and 100000000, with two decimal places.
			objData.Castka = this.numericUpDown_Castka.Value;
			objData.VS = GetTrim(this.textBox_VS);
			objData.KS = GetTrim(this.textBox_KS);
			objData.SS = GetTrim(this.textBox_SS);
		}
		// ----------------- PROTECTED --------------------
		protected override void CheckData(bool bIsCanceling)
		{
			// On cancel nothing is read from the controls.
			if (bIsCanceling)
				return;

			// Filled into a throwaway object, so the edited record is not touched while checking.
			ME.EShop.DataEx.Platba orgObj = this.CreateNew() as ME.EShop.DataEx.Platba;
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
			this.mainMenu1.Dispose();
		}

		/// <summary>
		/// The designer container is disposed only when disposing is true; the base class is
		/// disposed in both cases.
		/// </summary>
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
			this.dateTimePicker_Datum = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDown_Castka = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_VS = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_KS = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_SS = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Castka)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Datum:";
			// 
			// dateTimePicker_Datum
			// 
			this.dateTimePicker_Datum.Location = new System.Drawing.Point(24, 32);
			this.dateTimePicker_Datum.Name = "dateTimePicker_Datum";
			this.dateTimePicker_Datum.Size = new System.Drawing.Size(136, 20);
			this.dateTimePicker_Datum.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Částka:";
			// 
			// numericUpDown_Castka
			// 
			this.numericUpDown_Castka.Location = new System.Drawing.Point(24, 76);
			this.numericUpDown_Castka.DecimalPlaces = 2;
			this.numericUpDown_Castka.Maximum = new decimal(new int[] {
			100000000,
			0,
			0,
			0});
			this.numericUpDown_Castka.Name = "numericUpDown_Castka";
			this.numericUpDown_Castka.Size = new System.Drawing.Size(136, 20);
			this.numericUpDown_Castka.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(200, 16);
			this.label3.TabIndex = 9;
			this.label3.Text = "VS:";
			// 
			// textBox_VS
			// 
			this.textBox_VS.Location = new System.Drawing.Point(24, 120);
			this.textBox_VS.Name = "textBox_VS";
			this.textBox_VS.Size = new System.Drawing.Size(368, 20);
			this.textBox_VS.TabIndex = 2;
			this.textBox_VS.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 148);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(200, 16);
			this.label4.TabIndex = 10;
			this.label4.Text = "KS:";
			// 
			// textBox_KS
			// 
			this.textBox_KS.Location = new System.Drawing.Point(24, 164);
			this.textBox_KS.Name = "textBox_KS";
			this.textBox_KS.Size = new System.Drawing.Size(368, 20);
			this.textBox_KS.TabIndex = 3;
			this.textBox_KS.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(24, 192);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(200, 16);
			this.label5.TabIndex = 11;
			this.label5.Text = "SS:";
			// 
			// textBox_SS
			// 
			this.textBox_SS.Location = new System.Drawing.Point(24, 208);
			this.textBox_SS.Name = "textBox_SS";
			this.textBox_SS.Size = new System.Drawing.Size(368, 20);
			this.textBox_SS.TabIndex = 4;
			this.textBox_SS.Text = "";
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(232, 244);
			this.button_OK.Name = "button_OK";
			this.button_OK.TabIndex = 5;
			this.button_OK.Text = "OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(320, 244);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.TabIndex = 6;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// FormPlatba
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(416, 284);
			this.Controls.Add(this.textBox_SS);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox_KS);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox_VS);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numericUpDown_Castka);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimePicker_Datum);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "FormPlatba";
			this.Text = "Platba";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Castka)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		// ---------------------- PRIVATE ------------------------
		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			this.ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.ManageCancelClick();
		}
	}
}
