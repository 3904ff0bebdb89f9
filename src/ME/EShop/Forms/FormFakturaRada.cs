/*
 * Edits a FakturaRada record, whose only editable field is the template. LoadData lists every
 * Sablona from the master's cached data manager in a drop-down list along with a placeholder item,
 * and selects the record's current template. SaveData stores the chosen item back. No field is
 * checked before Insert or Update hands the object to its own persistence.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FentaNex.Sys;
using ME.Ut;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Edit dialog for an invoice number series: the template its invoices are printed with (the
	/// series number is its ID, given on insert).
	/// </summary>
	public class FormFakturaRada : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private ME.WinForm.ComboEx comboEx_Sablona;
		private System.Windows.Forms.Label label1;
		// =================== PRIVATE ==================
		private MasterInfo Master
		{
			get; set;
		}
		// ----------------- PUBLIC --------------------
		public FormFakturaRada(MasterInfo master)
			: base()
		{
			this.Master = master;

			InitializeComponent();
		}

		public override IDataObjectBase CreateNew()
		{
			return new ME.EShop.DataEx.FakturaRada(this.Master.DataManagerCached);
		}

		public override void LoadData(IDataObjectBase obj)
		{
			ME.EShop.DataEx.FakturaRada objData = obj as ME.EShop.DataEx.FakturaRada;

			// Templates are read afresh on every load, and ToArray materialises the query before
			// SetCombo fills the combo; the combo's Sorted setting orders the items by their text.
			SetCombo(this.comboEx_Sablona, this.Master.DataManagerCached.SelectAll<ME.EShop.DataEx.Sablona>().ToArray(), objData.Sablona, "-- nedefinováno --");
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			ME.EShop.DataEx.FakturaRada objData = obj as ME.EShop.DataEx.FakturaRada;

			// Any Value that is not a Sablona, including null, is stored as null, so the series is
			// left without a template.
			objData.Sablona = this.comboEx_Sablona.Value as ME.EShop.DataEx.Sablona;
		}
		// ----------------- PROTECTED --------------------
		protected override void CheckData(bool bIsCanceling)
		{
			// Nothing is validated, so a series without a template is accepted.
			if (bIsCanceling)
				return;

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
			// mainMenu1 has no container, so this override is where it gets disposed.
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
			this.comboEx_Sablona = new ME.WinForm.ComboEx();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(240, 96);
			this.button_OK.Name = "button_OK";
			this.button_OK.TabIndex = 1;
			this.button_OK.Text = "OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(328, 96);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.TabIndex = 2;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// comboEx_Sablona
			// 
			this.comboEx_Sablona.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_Sablona.Location = new System.Drawing.Point(32, 48);
			this.comboEx_Sablona.MaxDropDownItems = 40;
			this.comboEx_Sablona.Name = "comboEx_Sablona";
			this.comboEx_Sablona.ReadOnly = false;
			this.comboEx_Sablona.Size = new System.Drawing.Size(368, 21);
			this.comboEx_Sablona.Sorted = true;
			this.comboEx_Sablona.TabIndex = 0;
			this.comboEx_Sablona.Value = null;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Šablona:";
			// 
			// FormFakturaRada
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(432, 136);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboEx_Sablona);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "FormFakturaRada";
			this.Text = "Řada faktur";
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
