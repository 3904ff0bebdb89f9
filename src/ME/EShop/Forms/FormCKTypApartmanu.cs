/*
 * Edits a CKTypApartmanu record in a FormEditBase dialog. LoadData copies the name, the alias and
 * both bed counts into the controls, and SaveData writes them back, trimming the text and reading
 * the counts as integers. CheckData fills a fresh object from CreateNew, which is built on the
 * master's cached data manager, and refuses a null name. Typing in the name box reruns the
 * empty-name warning in UpdateControls. Saving is left to the data object's own Insert and Update.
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
	/// Edit dialog for an accommodation unit type: name, alias and the numbers of beds and extra
	/// beds.
	/// </summary>
	public class FormCKTypApartmanu : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TextBox textBox_Nazev;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_Alias;
		private System.Windows.Forms.NumericUpDown numericUpDown_PocetPosteli;
		private System.Windows.Forms.NumericUpDown numericUpDown_PocetPristylek;
		// =================== PRIVATE ==================
		private MasterInfo Master
		{
			get; set;
		}
		// ----------------- PUBLIC --------------------
		public FormCKTypApartmanu(MasterInfo master)
			: base()
		{
			this.Master = master;

			InitializeComponent();
		}

		public override IDataObjectBase CreateNew()
		{
			return new ME.EShop.DataEx.CKTypApartmanu(this.Master.DataManagerCached);
		}

		public override void LoadData(IDataObjectBase obj)
		{
			// obj must be a CKTypApartmanu: the as cast gives null for any other type, and the
			// first property read then throws NullReferenceException.
			ME.EShop.DataEx.CKTypApartmanu objData = obj as ME.EShop.DataEx.CKTypApartmanu;

			Set(this.textBox_Nazev, objData.Nazev);
			Set(this.textBox_Alias, objData.Alias);
			Set(this.numericUpDown_PocetPosteli, objData.PocetPosteli);
			Set(this.numericUpDown_PocetPristylek, objData.PocetPristylek);
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			ME.EShop.DataEx.CKTypApartmanu objData = obj as ME.EShop.DataEx.CKTypApartmanu;

			objData.Nazev = GetTrim(this.textBox_Nazev);
			objData.Alias = GetTrim(this.textBox_Alias);
			// Both boxes have a Maximum of 1000 and NumericUpDown's default Minimum of 0, so both
			// counts arrive in the range 0..1000.
			objData.PocetPosteli = GetInt(this.numericUpDown_PocetPosteli);
			objData.PocetPristylek = GetInt(this.numericUpDown_PocetPristylek);
		}
		// ----------------- PROTECTED --------------------
		protected override void CheckData(bool bIsCanceling)
		{
			// Cancelling skips validation, so the dialog can be left while the name is empty.
			if (bIsCanceling)
				return;

			// Filled into a throwaway object, so the edited record is not touched while checking.
			ME.EShop.DataEx.CKTypApartmanu orgObj = this.CreateNew() as ME.EShop.DataEx.CKTypApartmanu;
			this.SaveData(orgObj, true);

			// Only the name is checked, so the alias and the counts pass as entered, for example 0
			// beds and 0 extra beds.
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
			// mainMenu1 is created without a container, so the components branch in Dispose does
			// not reach it.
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
			this.textBox_Nazev = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_Alias = new System.Windows.Forms.TextBox();
			this.numericUpDown_PocetPosteli = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_PocetPristylek = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PocetPosteli)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PocetPristylek)).BeginInit();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(240, 128);
			this.button_OK.Name = "button_OK";
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(328, 128);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.TabIndex = 5;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// textBox_Nazev
			// 
			this.textBox_Nazev.Location = new System.Drawing.Point(32, 48);
			this.textBox_Nazev.MaxLength = ME.EShop.DataEx.CKTypApartmanu.Nazev_MaxLength;
			this.textBox_Nazev.Name = "textBox_Nazev";
			this.textBox_Nazev.Size = new System.Drawing.Size(296, 20);
			this.textBox_Nazev.TabIndex = 0;
			this.textBox_Nazev.Text = "";
			this.textBox_Nazev.TextChanged += new System.EventHandler(this.TextBox_Nazev_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Název:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(32, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Alias:";
			// 
			// textBox_Alias
			// 
			this.textBox_Alias.Location = new System.Drawing.Point(32, 96);
			this.textBox_Alias.MaxLength = ME.EShop.DataEx.CKTypApartmanu.Alias_MaxLength;
			this.textBox_Alias.Name = "textBox_Alias";
			this.textBox_Alias.Size = new System.Drawing.Size(296, 20);
			this.textBox_Alias.TabIndex = 1;
			this.textBox_Alias.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(344, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "Postele:";
			// 
			// numericUpDown_PocetPosteli
			// 
			this.numericUpDown_PocetPosteli.Location = new System.Drawing.Point(344, 48);
			this.numericUpDown_PocetPosteli.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.numericUpDown_PocetPosteli.Name = "numericUpDown_PocetPosteli";
			this.numericUpDown_PocetPosteli.Size = new System.Drawing.Size(88, 20);
			this.numericUpDown_PocetPosteli.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(344, 80);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.TabIndex = 9;
			this.label4.Text = "Přistýlky:";
			// 
			// numericUpDown_PocetPristylek
			// 
			this.numericUpDown_PocetPristylek.Location = new System.Drawing.Point(344, 96);
			this.numericUpDown_PocetPristylek.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.numericUpDown_PocetPristylek.Name = "numericUpDown_PocetPristylek";
			this.numericUpDown_PocetPristylek.Size = new System.Drawing.Size(88, 20);
			this.numericUpDown_PocetPristylek.TabIndex = 3;
			// 
			// FormCKTypApartmanu
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(466, 176);
			this.Controls.Add(this.numericUpDown_PocetPristylek);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.numericUpDown_PocetPosteli);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox_Alias);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_Nazev);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "FormCKTypApartmanu";
			this.Text = "Typ ubytovací jednotky";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PocetPosteli)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PocetPristylek)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		// --------------------- PROTECTED ----------------------
		protected override void UpdateControls()
		{
			try
			{
				// Any exception from the warning is shown through Message.Error instead of
				// escaping the TextChanged handler.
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
			// Runs on every change to the text, so the warning follows what the box currently
			// holds.
			this.UpdateControls();
		}
	}
}
