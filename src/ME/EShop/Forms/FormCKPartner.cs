/*
 * Edits a partner's company data through a shell rather than through the partner object. ShowEdit
 * wraps the incoming partner in a CKPartnerShell and passes it on to the base edit flow. LoadData
 * and SaveData hand the shell's FirmaShell to the embedded company-details control, which does all
 * the field work. Validation is left to that control, and it is skipped when the user cancels.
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
	/// Edit dialog for a CK partner: its company (name, IČ, DIČ, address) through a CKPartnerShell.
	/// </summary>
	public class FormCKPartner : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private ME.EShop.UserControl.FirmaZakladniUdaje usrFirmaZakladniUdaje;
		// =================== PRIVATE ==================
		private MasterInfo Master
		{
			// Set once in the constructor. It supplies DataManagerCached to both CreateNew and
			// ShowEdit.
			get; set;
		}
		// ----------------- PUBLIC --------------------
		public FormCKPartner(MasterInfo master)
			: base()
		{
			// Assigned before any shell can be built, since CreateNew and ShowEdit both read
			// Master.DataManagerCached.
			this.Master = master;

			InitializeComponent();
		}

		public override IDataObjectBase CreateNew()
		{
			return new ME.EShop.DataEx.CKPartnerShell(this.Master.DataManagerCached, 0);
		}

		/// <summary>
		/// The list hands over the CKPartner itself; it is edited through a shell built from its ID,
		/// so its company is loaded and saved with it.
		/// </summary>
		public override DialogResult ShowEdit(IDataObjectBase obj, object objInfo)
		{
			// Any object that is not a CKPartner becomes null here, and that null is still passed
			// to the shell constructor.
			ME.EShop.DataEx.CKPartner objData = obj as ME.EShop.DataEx.CKPartner;
			return base.ShowEdit(new ME.EShop.DataEx.CKPartnerShell(this.Master.DataManagerCached, objData), objInfo);
		}

		public override void LoadData(IDataObjectBase obj)
		{
			// Any other object type leaves shell null, and reading shell.FirmaShell then throws.
			ME.EShop.DataEx.CKPartnerShell shell = obj as ME.EShop.DataEx.CKPartnerShell;

			this.usrFirmaZakladniUdaje.LoadData(shell.FirmaShell);
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			ME.EShop.DataEx.CKPartnerShell shell = obj as ME.EShop.DataEx.CKPartnerShell;

			this.usrFirmaZakladniUdaje.SaveData(shell.FirmaShell);
		}
		// ----------------- PROTECTED --------------------
		protected override void CheckData(bool bIsCanceling)
		{
			// Returning early lets Storno close the dialog even while the company data is invalid.
			if (bIsCanceling)
				return;

			// The company name is required; the panel focuses it and throws its own message.
			this.usrFirmaZakladniUdaje.CheckData();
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
		/// mainMenu1 is created without the components container, so it is disposed here and not by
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
			this.usrFirmaZakladniUdaje = new ME.EShop.UserControl.FirmaZakladniUdaje();
			this.SuspendLayout();
			// 
			// usrFirmaZakladniUdaje
			// 
			this.usrFirmaZakladniUdaje.Location = new System.Drawing.Point(16, 16);
			this.usrFirmaZakladniUdaje.Name = "usrFirmaZakladniUdaje";
			this.usrFirmaZakladniUdaje.Size = new System.Drawing.Size(424, 312);
			this.usrFirmaZakladniUdaje.TabIndex = 0;
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(272, 336);
			this.button_OK.Name = "button_OK";
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(360, 336);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.TabIndex = 5;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// FormCKPartner
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 376);
			this.Controls.Add(this.usrFirmaZakladniUdaje);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "FormCKPartner";
			this.Text = "Partner";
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
