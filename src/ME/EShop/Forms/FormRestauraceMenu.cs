/*
 * Edits one restaurant menu. LoadData fills the name and order boxes and lists every
 * RestauraceJidelniListek from the cached data manager in the combo, and SaveData copies the three
 * values back into a RestauraceMenu. CheckData builds a fresh object from the controls and refuses
 * an empty name, focusing the name box before throwing ExceptionMessage; no further check runs on
 * that object. Typing in the name box calls UpdateControls, which passes the box to WarnIfEmpty.
 * Insert and Update let the data object persist itself, and the buttons defer to the base class's
 * OK and cancel handling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FentaNex.Sys;
using ME.Ut;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Edit dialog for a restaurant daily menu: name, order (Poradi) and the menu card (JidelniListek) it belongs to.
	/// </summary>
	public class FormRestauraceMenu : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TextBox textBox_Nazev;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private ME.WinForm.ComboEx comboEx_JidelniListek;
		private System.Windows.Forms.NumericUpDown numericUpDown_Poradi;
		// =================== PRIVATE ==================
		private MasterInfo Master
		{
			get; set;
		}
		// ----------------- PUBLIC --------------------
		public FormRestauraceMenu(MasterInfo master)
			: base()
		{
			this.Master = master;

			InitializeComponent();
		}

		public override IDataObjectBase CreateNew()
		{
			// CreateNew dereferences Master, so the master given to the constructor must not be
			// null by the time a new menu is created.
			return new ME.EShop.DataEx.RestauraceMenu(this.Master.DataManagerCached);
		}

		public override void LoadData(IDataObjectBase obj)
		{
			ME.EShop.DataEx.RestauraceMenu objData = obj as ME.EShop.DataEx.RestauraceMenu;

			Set(this.textBox_Nazev, objData.Nazev);
			Set(this.numericUpDown_Poradi, objData.Poradi);
			SetCombo(this.comboEx_JidelniListek, this.Master.DataManagerCached.SelectAll<ME.EShop.DataEx.RestauraceJidelniListek>().ToArray(), objData.JidelniListek, "-- nedefinováno --");
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			ME.EShop.DataEx.RestauraceMenu objData = obj as ME.EShop.DataEx.RestauraceMenu;

			objData.Nazev = GetTrim(this.textBox_Nazev);
			// The control has no decimal places and a range of 0 to 1000000, so the int cast is
			// exact: for example, 12 stays 12.
			objData.Poradi = (int)this.numericUpDown_Poradi.Value;
			// The as-cast turns any combo value that is not a RestauraceJidelniListek into null,
			// leaving the menu without a card.
			objData.JidelniListek = this.comboEx_JidelniListek.Value as ME.EShop.DataEx.RestauraceJidelniListek;
		}
		// ----------------- PROTECTED --------------------
		protected override void CheckData(bool bIsCanceling)
		{
			// On cancel the controls are not read at all.
			if (bIsCanceling)
				return;

			// Filled into a throwaway object, so the edited record is not touched while checking.
			ME.EShop.DataEx.RestauraceMenu orgObj = this.CreateNew() as ME.EShop.DataEx.RestauraceMenu;
			this.SaveData(orgObj, true);

			if (string.IsNullOrEmpty(orgObj.Nazev))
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
			this.comboEx_JidelniListek = new ME.WinForm.ComboEx();
			this.numericUpDown_Poradi = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Poradi)).BeginInit();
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
			this.textBox_Nazev.MaxLength = ME.EShop.DataEx.RestauraceMenu.Nazev_MaxLength;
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
			this.label2.Location = new System.Drawing.Point(344, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Pořadí:";
			// 
			// numericUpDown_Poradi
			// 
			this.numericUpDown_Poradi.Location = new System.Drawing.Point(344, 48);
			this.numericUpDown_Poradi.Maximum = new decimal(new int[] {
			1000000,
			0,
			0,
			0});
			this.numericUpDown_Poradi.Name = "numericUpDown_Poradi";
			this.numericUpDown_Poradi.Size = new System.Drawing.Size(88, 20);
			this.numericUpDown_Poradi.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(32, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "Jídelní lístek:";
			// 
			// comboEx_JidelniListek
			// 
			this.comboEx_JidelniListek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_JidelniListek.Location = new System.Drawing.Point(32, 96);
			this.comboEx_JidelniListek.MaxDropDownItems = 40;
			this.comboEx_JidelniListek.Name = "comboEx_JidelniListek";
			this.comboEx_JidelniListek.ReadOnly = false;
			this.comboEx_JidelniListek.Size = new System.Drawing.Size(296, 21);
			this.comboEx_JidelniListek.Sorted = true;
			this.comboEx_JidelniListek.TabIndex = 2;
			this.comboEx_JidelniListek.Value = null;
			// 
			// FormRestauraceMenu
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(466, 176);
			this.Controls.Add(this.numericUpDown_Poradi);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboEx_JidelniListek);
			this.Controls.Add(this.textBox_Nazev);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "FormRestauraceMenu";
			this.Text = "Menu";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Poradi)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		// --------------------- PROTECTED ----------------------
		protected override void UpdateControls()
		{
			try
			{
				this.WarnIfEmpty(this.textBox_Nazev);
			}
			catch (System.Exception x)
			{
				// The error is reported here rather than rethrown, because this code runs inside
				// the name box's TextChanged event.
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
