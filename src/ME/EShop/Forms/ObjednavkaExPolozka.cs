/*
 * Edits one order line item through an ObjednavkaPolozkaShell built around it. ShowEdit keeps the
 * original item in objCurrent, creates a shell, and fills the controls from it with LoadData. The
 * shell is also kept in the shell field. CheckData validates by running SaveData on that field, so
 * a check also writes the form values into the shell. Choosing an item type copies its text into
 * the name, but only for items whose ID is 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FentaNex.Sys;
using ME.Ut;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Edit dialog for one order line item. It edits an ObjednavkaPolozkaShell wrapped around the
	/// item rather than the item itself.
	/// </summary>
	public class ObjednavkaExPolozka : ME.WinForm.FormEditBase
	{
		// ===================== PUBLIC =====================
		public delegate void NastavCeny(EShop.UserControl.PriceBox priceBox_Nakup, EShop.UserControl.PriceBox priceBox_Prodej);

		/// <summary>
		/// The object this dialog actually edits. LoadData sets it, and CheckData and the
		/// type-change handler read it. It is separate from objCurrent, which holds the original
		/// item.
		/// </summary>
		private ME.EShop.DataEx.ObjednavkaPolozkaShell shell;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private ME.WinForm.ComboEx comboBox_TypPolozky;
		private System.Windows.Forms.TextBox textBox_Nazev;
		private System.Windows.Forms.NumericUpDown numericUpDown_Pocet;
		private EShop.UserControl.PriceBox priceBox_Nakup;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private EShop.UserControl.PriceBox priceBox_Prodej;
		// =================== PRIVATE ==================
		private MasterInfo Master
		{
			get; set;
		}

		private NastavCeny fceNastavCeny = null;
		public NastavCeny FceNastavCeny
		{
			get { return fceNastavCeny; }
			set { fceNastavCeny = value; }
		}

		// ----------------- PUBLIC --------------------
		public ObjednavkaExPolozka(MasterInfo master)
			: base()
		{
			this.Master = master;

			InitializeComponent();
		}

		/// <summary>
		/// This always opens in edit mode. The item is wrapped in a new shell before loading.
		/// objCurrent is cleared in finally, so the form does not keep the item after the dialog
		/// closes or throws.
		/// </summary>
		public override DialogResult ShowEdit(IDataObjectBase obj, object objInfo)
		{
			try
			{
				this.bIsNew = false;
				this.objInfo = objInfo;
				this.bRepeatRequested = false;
				// objCurrent receives the original item, while the controls are filled from the
				// separate shell built below.
				this.objCurrent = obj;

				// Any other object type becomes null here, and that null is still passed to the
				// shell constructor.
				ME.EShop.DataEx.ObjednavkaExPolozka objOri = obj as ME.EShop.DataEx.ObjednavkaExPolozka;

				ME.EShop.DataEx.ObjednavkaPolozkaShell objShell = new ME.EShop.DataEx.ObjednavkaPolozkaShell(this.Master.DataManagerCached, objOri);

				this.LoadData(objShell);

				// The dialog result is returned unchanged to the caller.
				return base.ShowDialog();
			}
			finally
			{
				this.objCurrent = null;
			}
		}

		public override IDataObjectBase CreateNew()
		{
			return new ME.EShop.DataEx.ObjednavkaExPolozka(this.Master.DataManagerCached);
		}

		public override void LoadData(IDataObjectBase objShell)
		{
			// This is assigned before the combo is filled because the type change handler reads
			// shell.ID.
			this.shell = objShell as ME.EShop.DataEx.ObjednavkaPolozkaShell;

			// Only the item types in the TypyCK set are offered in the combo.
			ME.EShop.DataEx.ObjednavkaExTypPolozky[] arrTP = ME.EShop.DataEx.ObjednavkaExTypPolozky.GetByTypy(ME.EShop.DataEx.ObjednavkaExTypPolozky.TypyCK, this.Master.DataManagerCached);

			// The existing type is preselected, assuming it is among the offered types.
			SetCombo(this.comboBox_TypPolozky, arrTP, this.shell.TypPolozky);

			Set(this.textBox_Nazev, this.shell.Nazev);

			Set(this.numericUpDown_Pocet, this.shell.Pocet);

			this.priceBox_Nakup.LoadData(this.shell.CenaJednotkovaNakup);
			this.priceBox_Prodej.LoadData(this.shell.CenaJednotkovaProdej);
		}

		/// <summary>
		/// Values are written into objData before the checks run, so a failed check still leaves
		/// the edited values in it. The order of the checks decides which message the user sees
		/// first.
		/// </summary>
		public override void SaveData(IDataObjectBase objShell, bool bJustChecking)
		{
			ME.EShop.DataEx.ObjednavkaPolozkaShell objData = objShell as ME.EShop.DataEx.ObjednavkaPolozkaShell;

			objData.Nazev = GetTrim(this.textBox_Nazev);
			objData.Pocet = this.numericUpDown_Pocet.Value;
			// A value that is not an ObjednavkaExTypPolozky becomes null here, and the first check
			// below then rejects it.
			objData.TypPolozky = this.comboBox_TypPolozky.Value as ME.EShop.DataEx.ObjednavkaExTypPolozky;

			// The prices are written into the price objects the shell already holds rather than
			// replacing them.
			this.priceBox_Nakup.SaveData(objData.CenaJednotkovaNakup);
			this.priceBox_Prodej.SaveData(objData.CenaJednotkovaProdej);

			if (objData.TypPolozky == null)
				throw new ExceptionMessage("Nastavte typ položky");

			if (Ut.Text.IsEmpty(objData.Nazev))
				throw new ExceptionMessage("Nastavte název položky");

			// The count box allows 0 to 1,000,000,000, so zero is the only count rejected here.
			if (objData.Pocet == 0.0M)
				throw new ExceptionMessage("Nastavte počet");
		}
		// ----------------- PROTECTED --------------------
		protected override void CheckData(bool bIsCanceling)
		{
			// Cancel skips validation so the dialog can always be closed.
			if (bIsCanceling)
				return;

			// Validation reuses SaveData with bJustChecking set to true. A successful check
			// therefore also leaves the current form values in the shell.
			this.SaveData(this.shell, true);
		}

		protected override void Insert(IDataObjectBase objData)
		{
			objData.Insert();
		}

		protected override void Update(IDataObjectBase objData)
		{
			objData.Update();
		}

		/// <summary>
		/// The menu is created outside components, so it is disposed here rather than by
		/// components.Dispose.
		/// </summary>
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
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBox_TypPolozky = new ME.WinForm.ComboEx();
			this.textBox_Nazev = new System.Windows.Forms.TextBox();
			this.numericUpDown_Pocet = new System.Windows.Forms.NumericUpDown();
			this.priceBox_Nakup = new ME.EShop.UserControl.PriceBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.priceBox_Prodej = new ME.EShop.UserControl.PriceBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Pocet)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(560, 272);
			this.button_OK.Name = "button_OK";
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(648, 272);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Typ položky:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(40, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 8;
			this.label4.Text = "Počet:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(32, 56);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 16);
			this.label7.TabIndex = 11;
			this.label7.Text = "Název:";
			// 
			// comboBox_TypPolozky
			// 
			this.comboBox_TypPolozky.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TypPolozky.Items.AddRange(new object[] {
			"CZK",
			"EUR"});
			this.comboBox_TypPolozky.Location = new System.Drawing.Point(96, 24);
			this.comboBox_TypPolozky.MaxDropDownItems = 40;
			this.comboBox_TypPolozky.Name = "comboBox_TypPolozky";
			this.comboBox_TypPolozky.ReadOnly = false;
			this.comboBox_TypPolozky.Size = new System.Drawing.Size(432, 21);
			this.comboBox_TypPolozky.TabIndex = 12;
			this.comboBox_TypPolozky.Value = null;
			this.comboBox_TypPolozky.SelectedIndexChanged += new System.EventHandler(this.ComboBox_TypPolozky_SelectedIndexChanged);
			// 
			// textBox_Nazev
			// 
			this.textBox_Nazev.Location = new System.Drawing.Point(96, 56);
			this.textBox_Nazev.Name = "textBox_Nazev";
			this.textBox_Nazev.Size = new System.Drawing.Size(656, 20);
			this.textBox_Nazev.TabIndex = 13;
			this.textBox_Nazev.Text = "";
			// 
			// numericUpDown_Pocet
			// 
			this.numericUpDown_Pocet.Location = new System.Drawing.Point(96, 88);
			this.numericUpDown_Pocet.Maximum = new decimal(new int[] {
			1000000000,
			0,
			0,
			0});
			this.numericUpDown_Pocet.Name = "numericUpDown_Pocet";
			this.numericUpDown_Pocet.Size = new System.Drawing.Size(80, 20);
			this.numericUpDown_Pocet.TabIndex = 14;
			// 
			// priceBox_Nakup
			// 
			this.priceBox_Nakup.AllowNull = false;
			this.priceBox_Nakup.Location = new System.Drawing.Point(8, 16);
			this.priceBox_Nakup.Name = "priceBox_Nakup";
			this.priceBox_Nakup.Size = new System.Drawing.Size(352, 96);
			this.priceBox_Nakup.TabIndex = 15;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.priceBox_Nakup);
			this.groupBox1.Location = new System.Drawing.Point(24, 128);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(376, 128);
			this.groupBox1.TabIndex = 16;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Jednotková cena - Nákup";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.priceBox_Prodej);
			this.groupBox2.Location = new System.Drawing.Point(408, 128);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(368, 128);
			this.groupBox2.TabIndex = 17;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Jednotková cena - Prodej";
			// 
			// priceBox_Prodej
			// 
			this.priceBox_Prodej.AllowNull = false;
			this.priceBox_Prodej.Location = new System.Drawing.Point(8, 16);
			this.priceBox_Prodej.Name = "priceBox_Prodej";
			this.priceBox_Prodej.Size = new System.Drawing.Size(352, 96);
			this.priceBox_Prodej.TabIndex = 15;
			// 
			// ObjednavkaExPolozka
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(794, 312);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.numericUpDown_Pocet);
			this.Controls.Add(this.textBox_Nazev);
			this.Controls.Add(this.comboBox_TypPolozky);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "ObjednavkaExPolozka";
			this.Text = "Položka objednávky";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Pocet)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		// --------------------- PROTECTED ----------------------
		protected override void UpdateControls()
		{
			// Errors are shown here instead of rethrown because this runs from control event
			// handlers.
			try
			{
				// These three fields match the ones SaveData requires: type, name and a count.
				this.WarnIfEmpty(this.comboBox_TypPolozky);
				this.WarnIfEmpty(this.textBox_Nazev);
				this.WarnIfEmpty(this.numericUpDown_Pocet);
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

		private void ComboBox_TypPolozky_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// While ID is 0, the name follows the chosen type text. An item with an ID keeps
				// the name the user typed.
				if (shell.ID == 0)
				{
					// This overwrites whatever name was typed. For example, on a new item, picking
					// a type whose text is "X" makes the name "X". On an item with ID 5, the name
					// stays as it was.
					textBox_Nazev.Text = comboBox_TypPolozky.Text;
				}

				// Refreshes the empty-field warnings, since the name may just have changed.
				this.UpdateControls();
			}
			catch (System.Exception x)
			{
				ME.Ut.Message.Error(x);
			}
		}
	}
}
