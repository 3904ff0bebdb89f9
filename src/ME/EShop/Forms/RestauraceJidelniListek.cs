/*
 * Edit dialog for one restaurant menu card record, holding only its name. CreateNew builds a blank
 * record on the master's cached data manager, LoadData copies the record's name into the text box,
 * and SaveData writes the trimmed text back. Insert and Update hand persistence to the record
 * itself. CheckData validates by saving into a new blank record, so the edited one stays
 * untouched, and rejects a null name. Every text change reruns UpdateControls to warn about an
 * empty field.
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
	/// Edit dialog for a restaurant menu card: its name.
	/// </summary>
	public class RestauraceJidelniListek : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TextBox textBox_Nazev;
		private System.Windows.Forms.Label label1;
		// =================== PRIVATE ==================
		private MasterInfo Master
		{
			get; set;
		}
		// ----------------- PUBLIC --------------------
		public RestauraceJidelniListek(MasterInfo master)
			: base()
		{
			// Master must be set before CreateNew runs, since CreateNew reads its
			// DataManagerCached.
			this.Master = master;

			InitializeComponent();
		}

		public override IDataObjectBase CreateNew()
		{
			return new ME.EShop.DataEx.RestauraceJidelniListek(this.Master.DataManagerCached);
		}

		public override void LoadData(IDataObjectBase obj)
		{
			// obj must be this record type; any other type casts to null and the next line then
			// throws.
			ME.EShop.DataEx.RestauraceJidelniListek objData = obj as ME.EShop.DataEx.RestauraceJidelniListek;

			Set(this.textBox_Nazev, objData.Nazev);
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			ME.EShop.DataEx.RestauraceJidelniListek objData = obj as ME.EShop.DataEx.RestauraceJidelniListek;

			objData.Nazev = GetTrim(this.textBox_Nazev);
		}
		// ----------------- PROTECTED --------------------
		protected override void CheckData(bool bIsCanceling)
		{
			// Cancelling skips validation, so an unfinished name never blocks closing.
			if (bIsCanceling)
				return;

			// Filled into a throwaway object, so the edited record is not touched while checking.
			ME.EShop.DataEx.RestauraceJidelniListek orgObj = this.CreateNew() as ME.EShop.DataEx.RestauraceJidelniListek;
			this.SaveData(orgObj, true);

			// Only a null name is refused; whether blank text becomes null depends on GetTrim.
			if (orgObj.Nazev == null)
			{
				// Focus moves to the field before throwing, so the user lands on the value to fix.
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
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(152, 88);
			this.button_OK.Name = "button_OK";
			this.button_OK.TabIndex = 1;
			this.button_OK.Text = "OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(240, 88);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.TabIndex = 2;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// textBox_Nazev
			// 
			this.textBox_Nazev.Location = new System.Drawing.Point(32, 48);
			this.textBox_Nazev.MaxLength = ME.EShop.DataEx.RestauraceJidelniListek.Nazev_MaxLength;
			this.textBox_Nazev.Name = "textBox_Nazev";
			this.textBox_Nazev.Size = new System.Drawing.Size(280, 20);
			this.textBox_Nazev.TabIndex = 0;
			this.textBox_Nazev.Text = "";
			this.textBox_Nazev.TextChanged += new System.EventHandler(this.TextBox_Nazev_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Název:";
			// 
			// RestauraceJidelniListek
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(346, 136);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_Nazev);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "RestauraceJidelniListek";
			this.Text = "Jídelní lístek";
			this.ResumeLayout(false);
		}
		#endregion

		// --------------------- PROTECTED ----------------------
		protected override void UpdateControls()
		{
			try
			{
				// Errors here are shown as a message rather than escaping the TextChanged handler.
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
