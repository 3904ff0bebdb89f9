/*
 * Edit dialog for a delivery-method record with a name and an integer order value, built the same
 * way as the order-state form. LoadData first attaches the record to the form's module context
 * when it has none, then fills the text box and spinner. CheckData validates a scratch copy filled
 * through SaveData, and Insert or Update persists the record. Name edits re-run UpdateControls so
 * that an empty name is flagged.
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
	public class ObjednavkaExZpusobDodani : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.NumericUpDown numericUpDown_Poradi;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Nazev;
		// =================== PRIVATE ==================
		private MasterInfo Master
		{
			get; set;
		}
		
		// ----------------- PUBLIC --------------------
		public ObjednavkaExZpusobDodani(MasterInfo master)
			: base()
		{
			// This is set before the designer code because CreateNew depends on
			// Master.DataManagerCached for both new and scratch records.
			this.Master = master;

			InitializeComponent();
		}

		public override IDataObjectBase CreateNew()
		{
			return new ME.EShop.DataEx.ObjednavkaExZpusobDodani(this.Master.DataManagerCached);
		}

		public override void LoadData(IDataObjectBase obj)
		{
			ME.EShop.DataEx.ObjednavkaExZpusobDodani objData = obj as ME.EShop.DataEx.ObjednavkaExZpusobDodani;

			// An existing link is kept. Otherwise objInfo is used only if it is a ModuleNamed, and
			// the link stays null if it is not.
			if (objData.ModuleNamed == null)
				objData.ModuleNamed = this.objInfo as ME.EShop.DataEx.ModuleNamed;

			Set(this.textBox_Nazev, objData.Nazev);
			Set(this.numericUpDown_Poradi, objData.Poradi);
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			ME.EShop.DataEx.ObjednavkaExZpusobDodani objData = obj as ME.EShop.DataEx.ObjednavkaExZpusobDodani;

			objData.Nazev = GetTrim(this.textBox_Nazev);
			// The spinner's range is 0 to 1000000, so the converted value always fits in an int.
			objData.Poradi = GetInt(this.numericUpDown_Poradi);
		}
		// ----------------- PROTECTED --------------------
		protected override void CheckData(bool bIsCanceling)
		{
			if (bIsCanceling)
				return;

			// Checking against a fresh record keeps a rejected edit from touching the loaded one.
			ME.EShop.DataEx.ObjednavkaExZpusobDodani orgObj = this.CreateNew() as ME.EShop.DataEx.ObjednavkaExZpusobDodani;
			this.SaveData(orgObj, true);

			if (orgObj.Nazev == null)
			{
				this.textBox_Nazev.Focus();
				throw new ExceptionMessage("Nastavte název");
			}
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
			// mainMenu1 is not in the components container, so it is released here rather than in
			// Dispose.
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
			this.numericUpDown_Poradi = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Nazev = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Poradi)).BeginInit();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(240, 96);
			this.button_OK.Name = "button_OK";
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(328, 96);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// numericUpDown_Poradi
			// 
			this.numericUpDown_Poradi.Location = new System.Drawing.Point(360, 48);
			this.numericUpDown_Poradi.Maximum = new decimal(new int[] {
			1000000,
			0,
			0,
			0});
			this.numericUpDown_Poradi.Name = "numericUpDown_Poradi";
			this.numericUpDown_Poradi.Size = new System.Drawing.Size(72, 20);
			this.numericUpDown_Poradi.TabIndex = 12;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(360, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 11;
			this.label2.Text = "Pořadí:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "Název:";
			// 
			// textBox_Nazev
			// 
			this.textBox_Nazev.Location = new System.Drawing.Point(32, 48);
			this.textBox_Nazev.Name = "textBox_Nazev";
			this.textBox_Nazev.Size = new System.Drawing.Size(296, 20);
			this.textBox_Nazev.TabIndex = 9;
			this.textBox_Nazev.Text = "";
			this.textBox_Nazev.TextChanged += new System.EventHandler(this.TextBox_Nazev_TextChanged);
			// 
			// ObjednavkaExZpusobDodani
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(466, 144);
			this.Controls.Add(this.numericUpDown_Poradi);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_Nazev);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "ObjednavkaExZpusobDodani";
			this.Text = "Způsob dodání";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Poradi)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		// --------------------- PROTECTED ----------------------
		protected override void UpdateControls()
		{
			try
			{
				// This is called on each name change, and errors are reported through
				// Message.Error so they do not escape the TextChanged handler.
				this.WarnIfEmpty(this.textBox_Nazev);
			}
			catch (System.Exception x)
			{
				ME.Ut.Message.Error(x);
			}
		}
		// ---------------------- PRIVATE ------------------------
		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			this.ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.ManageCancelClick();
		}

		private void TextBox_Nazev_TextChanged(object sender, System.EventArgs e)
		{
			this.UpdateControls();
		}
	}
}
