/*
 * A modal WinForms dialog edits one season price item. It loads an item shell into an item-type
 * combo, a name box, an apartment-type combo and purchase and sale price boxes, then writes the
 * controls back to the shell when the dialog is accepted. ShowNewNoSave builds a fresh shell for a
 * season and adds it to that season only after a successful dialog. ShowEditNoSave edits the
 * passed object in place. Both set the base no-save flag. TypyApartmanu must be assigned before
 * LoadData, which fills the apartment combo from it.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;


using ME.Ut;
using ME.WinForm;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.EShop.UserControl;
using Message = ME.Ut.Message;

namespace ME.EShop.Forms
{
	public class CKSezonaCenovaPolozkaForm : ME.WinForm.FormEditBase
	{
		ME.EShop.DataEx.CKSezonaCenovaPolozkaShell shell;

		private MasterInfo Master { get; }

		public DataEx.CKTypApartmanu[] TypyApartmanu
		{
			get { return arrTypyApartmanu; }
			// The setter stores a shallow copy, so later changes to the caller's array do not
			// change what the combo offers. Assigning null throws a NullReferenceException.
			set { arrTypyApartmanu = value.Clone() as DataEx.CKTypApartmanu[]; }
		}
		private ME.EShop.DataEx.CKTypApartmanu[] arrTypyApartmanu = null;

		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label7;
		private ME.WinForm.ComboEx comboBox_TypPolozky;
		private System.Windows.Forms.TextBox textBox_Nazev;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private ME.EShop.UserControl.PriceBox priceBox_Nakup;
		private ME.EShop.UserControl.PriceBox priceBox_Prodej;
		private ME.WinForm.ComboEx comboEx_TypApartmanu;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

		public CKSezonaCenovaPolozkaForm(MasterInfo master)
		{
			this.Master = master;

			InitializeComponent();			
		}

		public void ShowNewNoSave(ME.EShop.DataEx.CKSezonaShell sezona)
		{
			try
			{
				this.bIsNew = true;
				this.bNoSave = true;
				this.objInfo = null;
				this.objExternal = sezona;
				this.bRepeatRequested = false;

				// A new shell is created with identifier 0 on the cached data manager and gets the
				// season from the passed season shell.
				shell = new ME.EShop.DataEx.CKSezonaCenovaPolozkaShell(Master.DataManagerCached, 0);
				shell.Sezona = sezona.Sezona;

				this.objCurrent = shell;
				LoadData(shell);

				// The item is attached to the season only on a successful result; on cancel the
				// new shell is simply dropped.
				if (ME.Ut.WinForm.Succeeded(ShowDialog()))
				{
					sezona.AddCenovaPolozka(shell);
				}
			}
			finally
			{
				// Clearing objCurrent in finally releases the edited object even if the dialog
				// throws.
				this.objCurrent = null;
			}
		}

		public override bool ShowEditNoSave(ME.WinForm.IDataObjectBase obj)
		{
			try
			{
				this.bIsNew = true;
				this.bNoSave = true;
				this.objInfo = null;
				this.objExternal = obj;
				this.bRepeatRequested = false;

				// The caller's own object is edited, so accepted changes reach it through
				// SaveData. The result is true only for a successful dialog.
				objCurrent = obj;
				LoadData(objCurrent);
				return ME.Ut.WinForm.Succeeded(ShowDialog());
			}
			finally
			{
				this.objCurrent = null;
			}
		}

		public override DialogResult ShowEdit(IDataObjectBase obj, object objInfo)
		{
			try
			{
                System.Diagnostics.Debug.Assert(false, "Neimplementováno");
                return DialogResult.Cancel;
			}
			finally
			{
				this.objCurrent = null;
			}
		}

		public override IDataObjectBase CreateNew()
		{
			return new CKSezonaCenovaPolozka(Master.DataManagerCached);
		}

		/// <summary>
		/// Writes the controls into the shell field with bJustChecking false and always reports
		/// success. Validation is left to CheckData.
		/// </summary>
		protected override bool SaveDialog()
		{
			// Ulozit data
			SaveData(shell, false);		

			return true;
		}

		public override void LoadData(IDataObjectBase objShell)
		{
			// The as-cast yields null for any other type, and the next line then throws on
			// shell.Typ.
			this.shell = objShell as CKSezonaCenovaPolozkaShell;

			// Cenová polozka
			var objednavkaExTypPolozky = DataEx.ObjednavkaExTypPolozky.GetByTypy(DataEx.ObjednavkaExTypPolozky.TypyCK, Master.DataManagerCached);
			// Only the CK item types from the cached data manager are offered, with the shell's
			// current type preselected.
			SetCombo(comboBox_TypPolozky, objednavkaExTypPolozky, shell.Typ);
			Set(textBox_Nazev, shell.Nazev);

			// Filled from the array set through TypyApartmanu; if it was never set, the combo gets
			// null.
			SetCombo(comboEx_TypApartmanu, arrTypyApartmanu, shell.TypApartmanu);

			priceBox_Nakup.LoadData(shell.CenaNakupShell);
			priceBox_Prodej.LoadData(shell.CenaProdejShell);


		}

		public override void SaveData(IDataObjectBase objShell, bool bJustChecking)
		{
			var shell = objShell as CKSezonaCenovaPolozkaShell;
	
			// Cenová položka
			shell.Nazev = GetTrim(textBox_Nazev);
			shell.Typ = comboBox_TypPolozky.Value as ObjednavkaExTypPolozky;
			priceBox_Nakup.SaveData(shell.CenaNakupShell);
			priceBox_Prodej.SaveData(shell.CenaProdejShell);

			// The apartment type is written only for accommodation item types; otherwise the shell
			// keeps its previous value.
			if (JeApartman)
				shell.TypApartmanu = comboEx_TypApartmanu.Value as CKTypApartmanu;
		}

		/// <summary>
		/// Nothing is checked on cancel. The name is checked first, then the type; the first
		/// failure focuses its control and throws. A whitespace-only name counts as empty.
		/// </summary>
		protected override void CheckData(bool bIsCanceling)
		{
			if (bIsCanceling)
				return;

			// Název
			if (ME.Ut.Text.IsEmpty(textBox_Nazev.Text.Trim()))
			{
				textBox_Nazev.Focus();
				throw new FentaNex.Sys.ExceptionMessage("Nastavte název");
			}

			// Typ položky
			if (comboBox_TypPolozky.Value == null)
			{
				comboBox_TypPolozky.Focus();
				throw new FentaNex.Sys.ExceptionMessage("Nastavte typ položky");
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
			mainMenu1.Dispose();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.label1 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBox_TypPolozky = new ME.WinForm.ComboEx();
			this.textBox_Nazev = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.priceBox_Nakup = new ME.EShop.UserControl.PriceBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.priceBox_Prodej = new ME.EShop.UserControl.PriceBox();
			this.comboEx_TypApartmanu = new ME.WinForm.ComboEx();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(560, 280);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(648, 280);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Typ položky:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(24, 64);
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
			this.comboBox_TypPolozky.Location = new System.Drawing.Point(24, 32);
			this.comboBox_TypPolozky.MaxDropDownItems = 40;
			this.comboBox_TypPolozky.Name = "comboBox_TypPolozky";
			this.comboBox_TypPolozky.ReadOnly = false;
			this.comboBox_TypPolozky.Size = new System.Drawing.Size(368, 21);
			this.comboBox_TypPolozky.TabIndex = 12;
			this.comboBox_TypPolozky.Value = null;
			this.comboBox_TypPolozky.SelectedIndexChanged += new System.EventHandler(this.ComboBox_TypPolozky_SelectedIndexChanged);
			// 
			// textBox_Nazev
			// 
			this.textBox_Nazev.Location = new System.Drawing.Point(24, 80);
			this.textBox_Nazev.Name = "textBox_Nazev";
			this.textBox_Nazev.Size = new System.Drawing.Size(744, 20);
			this.textBox_Nazev.TabIndex = 13;
			this.textBox_Nazev.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.priceBox_Nakup);
			this.groupBox1.Location = new System.Drawing.Point(16, 136);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(376, 128);
			this.groupBox1.TabIndex = 16;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Jednotková cena - Nákup";
			// 
			// priceBox_Nakup
			// 
			this.priceBox_Nakup.AllowNull = false;
			this.priceBox_Nakup.Location = new System.Drawing.Point(8, 16);
			this.priceBox_Nakup.Name = "priceBox_Nakup";
			this.priceBox_Nakup.Size = new System.Drawing.Size(352, 96);
			this.priceBox_Nakup.TabIndex = 16;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.priceBox_Prodej);
			this.groupBox2.Location = new System.Drawing.Point(400, 136);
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
			this.priceBox_Prodej.TabIndex = 16;
			// 
			// comboEx_TypApartmanu
			// 
			this.comboEx_TypApartmanu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_TypApartmanu.Items.AddRange(new object[] {
                                                                      "CZK",
                                                                      "EUR"});
			this.comboEx_TypApartmanu.Location = new System.Drawing.Point(416, 32);
			this.comboEx_TypApartmanu.MaxDropDownItems = 40;
			this.comboEx_TypApartmanu.Name = "comboEx_TypApartmanu";
			this.comboEx_TypApartmanu.ReadOnly = false;
			this.comboEx_TypApartmanu.Size = new System.Drawing.Size(352, 21);
			this.comboEx_TypApartmanu.TabIndex = 19;
			this.comboEx_TypApartmanu.Value = null;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(416, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 18;
			this.label2.Text = "Typ apartmánu:";
			// 
			// CKSezonaCenovaPolozka
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(794, 320);
			this.Controls.Add(this.comboEx_TypApartmanu);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.textBox_Nazev);
			this.Controls.Add(this.comboBox_TypPolozky);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "CKSezonaCenovaPolozka";
			this.Text = "Cenová položka sezóny";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		protected override void UpdateControls()
		{
			try
			{
				WarnIfEmpty(textBox_Nazev);
				WarnIfEmpty(comboBox_TypPolozky);

				// The apartment combo is usable only while the chosen type is accommodation,
				// matching the condition SaveData uses.
				comboEx_TypApartmanu .Enabled = this.JeApartman;
			}
			catch (Exception ex)
			{
				Message.Error(ex);
			}
		}

		protected bool JeApartman
		{
			get
			{
				// No selection, or a value of another type, means not an apartment.
				var typPolozky = comboBox_TypPolozky.Value as DataEx.ObjednavkaExTypPolozky;
				if (typPolozky == null)
					return false;
				return typPolozky.JeCKUbytovani;
			}
		}

		#region Button_OK_Click(object sender, System.EventArgs e)
		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			ManageOKClick();
		}
		#endregion
		#region Button_Cancel_Click(object sender, System.EventArgs e)
		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			ManageCancelClick();
		}
		#endregion

		/// <summary>
		/// Changing the item type reruns UpdateControls, so the apartment combo's enabled state
		/// follows the selection at once.
		/// </summary>
		private void ComboBox_TypPolozky_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				UpdateControls();
			}
			catch (Exception ex)
			{
				Message.Error(ex);
			}
		}

	}
}
