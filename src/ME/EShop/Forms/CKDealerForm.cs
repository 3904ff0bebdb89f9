/*
 * Edits one dealer through a CKDealerShell, which pairs the dealer record with its company.
 * ShowEdit wraps the dealer that the list hands over, and CreateNew builds a shell from 0 instead.
 * LoadData and SaveData move the company through the shared FirmaZakladniUdaje panel and move the
 * dealer's three own fields directly. CheckData, Insert and Update are the steps the FormEditBase
 * base calls. The OK and Storno buttons hand control back to the base.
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
	/// Edit dialog for a dealer: its company (name, IČ, DIČ, address) through a CKDealerShell,
	/// the CK/CA text and the two commissions.
	/// </summary>
	public class CKDealerForm : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private ME.EShop.UserControl.FirmaZakladniUdaje usrFirmaZakladniUdaje;
		private System.Windows.Forms.TextBox textBox_CKCA;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDown_ProvizeUbytovani;
		private System.Windows.Forms.NumericUpDown numericUpDown_ProvizeLastMinute;
		// =================== PRIVATE ==================
		private MasterInfo Master
		{
			// Holds the cached data manager that every shell here is built on. It is set once in
			// the constructor and never changed.
			get; set;
		}
		// ----------------- PUBLIC --------------------
		public CKDealerForm(MasterInfo master)
			: base()
		{
			this.Master = master;

			InitializeComponent();
		}

		public override IDataObjectBase CreateNew()
		{
			// Built from 0 rather than from an existing dealer, so the form edits a dealer that is
			// not yet in the shop.
			return new ME.EShop.DataEx.CKDealerShell(this.Master.DataManagerCached, 0);
		}

		/// <summary>
		/// The list hands over the CKDealer itself; it is edited through a shell built from its ID,
		/// so its company is loaded and saved with it.
		/// </summary>
		public override DialogResult ShowEdit(IDataObjectBase obj, object objInfo)
		{
			ME.EShop.DataEx.CKDealer objData = obj as ME.EShop.DataEx.CKDealer;
			return base.ShowEdit(new ME.EShop.DataEx.CKDealerShell(this.Master.DataManagerCached, objData), objInfo);
		}

		public override void LoadData(IDataObjectBase obj)
		{
			ME.EShop.DataEx.CKDealerShell shell = obj as ME.EShop.DataEx.CKDealerShell;

			// The panel reads the company fields from the shell's FirmaShell and writes them back
			// to it, so this form handles only the CK/CA text and the two commissions.
			this.usrFirmaZakladniUdaje.LoadData(shell.FirmaShell);
			Set(this.textBox_CKCA, shell.Dealer.CKCA);
			Set(this.numericUpDown_ProvizeUbytovani, shell.Dealer.ProvizeUbytovani);
			Set(this.numericUpDown_ProvizeLastMinute, shell.Dealer.ProvizeLastMinute);
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			ME.EShop.DataEx.CKDealerShell shell = obj as ME.EShop.DataEx.CKDealerShell;

			this.usrFirmaZakladniUdaje.SaveData(shell.FirmaShell);
			shell.Dealer.CKCA = GetTrim(this.textBox_CKCA);
			// Both commissions keep the two decimal places and the range set on the spinners in
			// the designer: 0 (the spinner default) up to 1,000,000.
			shell.Dealer.ProvizeUbytovani = this.numericUpDown_ProvizeUbytovani.Value;
			shell.Dealer.ProvizeLastMinute = this.numericUpDown_ProvizeLastMinute.Value;
		}
		// ----------------- PROTECTED --------------------
		protected override void CheckData(bool bIsCanceling)
		{
			// When the dialog is being cancelled nothing is validated, so Storno cannot be blocked
			// by a missing company name.
			if (bIsCanceling)
				return;

			// The company name is required; the panel focuses it and throws its own message.
			this.usrFirmaZakladniUdaje.CheckData();
		}

		protected override void Insert(IDataObjectBase objData)
		{
			// Runs through the shell, so the dealer and its company are inserted together.
			objData.Insert();
		}

		protected override void Update(IDataObjectBase objData)
		{
			objData.Update();
		}

		protected override void DisposeMainMenu()
		{
			// mainMenu1 is created without the components container, so the Dispose below does not
			// reach it and the base has to release it here.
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
			this.textBox_CKCA = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDown_ProvizeUbytovani = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_ProvizeLastMinute = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ProvizeUbytovani)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ProvizeLastMinute)).BeginInit();
			this.SuspendLayout();
			// 
			// usrFirmaZakladniUdaje
			// 
			this.usrFirmaZakladniUdaje.Location = new System.Drawing.Point(16, 16);
			this.usrFirmaZakladniUdaje.Name = "usrFirmaZakladniUdaje";
			this.usrFirmaZakladniUdaje.Size = new System.Drawing.Size(424, 312);
			this.usrFirmaZakladniUdaje.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 336);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "CK/CA:";
			// 
			// textBox_CKCA
			// 
			this.textBox_CKCA.Location = new System.Drawing.Point(24, 352);
			this.textBox_CKCA.MaxLength = ME.EShop.DataEx.CKDealer.CKCA_MaxLength;
			this.textBox_CKCA.Name = "textBox_CKCA";
			this.textBox_CKCA.Size = new System.Drawing.Size(200, 20);
			this.textBox_CKCA.TabIndex = 1;
			this.textBox_CKCA.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(240, 336);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Provize ubytování:";
			// 
			// numericUpDown_ProvizeUbytovani
			// 
			this.numericUpDown_ProvizeUbytovani.DecimalPlaces = 2;
			this.numericUpDown_ProvizeUbytovani.Location = new System.Drawing.Point(240, 352);
			this.numericUpDown_ProvizeUbytovani.Maximum = new decimal(new int[] {
			1000000,
			0,
			0,
			0});
			this.numericUpDown_ProvizeUbytovani.Name = "numericUpDown_ProvizeUbytovani";
			this.numericUpDown_ProvizeUbytovani.Size = new System.Drawing.Size(88, 20);
			this.numericUpDown_ProvizeUbytovani.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(344, 336);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "Provize last minute:";
			// 
			// numericUpDown_ProvizeLastMinute
			// 
			this.numericUpDown_ProvizeLastMinute.DecimalPlaces = 2;
			this.numericUpDown_ProvizeLastMinute.Location = new System.Drawing.Point(344, 352);
			this.numericUpDown_ProvizeLastMinute.Maximum = new decimal(new int[] {
			1000000,
			0,
			0,
			0});
			this.numericUpDown_ProvizeLastMinute.Name = "numericUpDown_ProvizeLastMinute";
			this.numericUpDown_ProvizeLastMinute.Size = new System.Drawing.Size(88, 20);
			this.numericUpDown_ProvizeLastMinute.TabIndex = 3;
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(272, 392);
			this.button_OK.Name = "button_OK";
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(360, 392);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.TabIndex = 5;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// CKDealerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 432);
			this.Controls.Add(this.numericUpDown_ProvizeLastMinute);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numericUpDown_ProvizeUbytovani);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_CKCA);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.usrFirmaZakladniUdaje);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "CKDealerForm";
			this.Text = "Dealer";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ProvizeUbytovani)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ProvizeLastMinute)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		// ---------------------- PRIVATE ------------------------
		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			// Both buttons leave the checking, saving and closing of the dialog to FormEditBase.
			this.ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.ManageCancelClick();
		}
	}
}
