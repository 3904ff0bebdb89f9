/*
 * Edits one ME.EShop.DataEx.UrlOdkaz record in a FormEditBase dialog. The Odkaz user control
 * handles the name, target and new-window flag, and a combo box holds the link group. CreateNew
 * makes a blank record bound to DataSource, and LoadData copies a record into the controls.
 * CheckData validates the input, SaveData copies the values back and attaches objInfo as the
 * master Url, and Insert and Update call the record's own persistence methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using FentaNex;
using FentaNex.Sys;
using ME.WinForm;
using ME.EShop.Common;
using ME.EShop.Data;
using ME.EShop.DataEx;
using ME.EShop.UsrCtrl;

namespace ME.EShop.Forms
{
	public class UrlOdkaz : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;

		private ME.EShop.UsrCtrl.Odkaz usrOdkaz;
		private System.Windows.Forms.Label label3;
		private ME.WinForm.ComboEx comboEx_SkupinaOdkazu;

		private IDataManager DataSource
		{
			get;
		}


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

		public UrlOdkaz(IDataManager dataSource)
		{
			DataSource = dataSource;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}



		public override ME.WinForm.IDataObjectBase CreateNew()
		{
			return new ME.EShop.DataEx.UrlOdkaz(DataSource);
		}



		public override void LoadData(ME.WinForm.IDataObjectBase obj)
		{
			ME.EShop.DataEx.UrlOdkaz odkaz = obj as ME.EShop.DataEx.UrlOdkaz;
			usrOdkaz.LoadData(odkaz.Nazev, odkaz.UrlTarget, odkaz.OtevritVNovemOkne, DataSource);

			UrlOdkazSkupina skupinaOdkazu = odkaz.SkupinaOdkazu;
			// A link without a group gets the first group from GetAll as its default.
			if (skupinaOdkazu == null)
				skupinaOdkazu = UrlOdkazSkupina.GetAll(DataSource)[0];
			// The combo box is filled with all groups, with the chosen group preselected.
			SetCombo(comboEx_SkupinaOdkazu, ME.EShop.DataEx.UrlOdkazSkupina.GetAll(DataSource), skupinaOdkazu);
		}



		public override void SaveData(ME.WinForm.IDataObjectBase obj, bool bJustChecking)
		{
			ME.EShop.DataEx.UrlOdkaz odkaz = obj as ME.EShop.DataEx.UrlOdkaz;

			odkaz.Nazev = usrOdkaz.Nazev;
			odkaz.OtevritVNovemOkne = usrOdkaz.OtevritVNovemOkne;
			odkaz.UrlTarget = usrOdkaz.UrlTarget;
			// The combo value becomes null when nothing is selected, but CheckData rejects that
			// case before a save is meaningful.
			odkaz.SkupinaOdkazu = comboEx_SkupinaOdkazu.Value as ME.EShop.DataEx.UrlOdkazSkupina;

			// The master Url is replaced only when objInfo is set; otherwise the existing
			// UrlMaster stays, and the Debug.Assert checks it only in debug builds.
			if (objInfo != null) odkaz.UrlMaster = objInfo as ME.EShop.DataEx.Url;
			Debug.Assert(odkaz.UrlMaster != null);
		}



		protected override void CheckData(bool bIsCanceling)
		{
			// Cancelling skips validation, so the user can always leave the form.
			if (bIsCanceling)
				return;

			// The user control validates its own fields first, so its errors appear before the
			// group check.
			usrOdkaz.CheckData();

			if (comboEx_SkupinaOdkazu.Value == null)
			{
				// Focus moves to the combo box before the exception, so the user lands on the
				// field that needs fixing.
				comboEx_SkupinaOdkazu.Focus();
				throw new ExceptionMessage("Nastavte skupinu odkazů");
			}
		}



		protected override void Insert(ME.WinForm.IDataObjectBase objData)
		{
			objData.Insert();
		}



		protected override void Update(ME.WinForm.IDataObjectBase objData)
		{
			objData.Update();
		}



		protected override void DisposeMainMenu()
		{
			// The designer-created main menu is disposed through this base-class hook.
			this.mainMenu1.Dispose();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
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
			this.usrOdkaz = new ME.EShop.UsrCtrl.Odkaz();
			this.comboEx_SkupinaOdkazu = new ME.WinForm.ComboEx();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(368, 296);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(456, 296);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// usrOdkaz
			// 
			this.usrOdkaz.Location = new System.Drawing.Point(16, 24);
			this.usrOdkaz.Name = "usrOdkaz";
			this.usrOdkaz.Size = new System.Drawing.Size(528, 192);
			this.usrOdkaz.TabIndex = 5;
			// 
			// comboEx_SkupinaOdkazu
			// 
			this.comboEx_SkupinaOdkazu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_SkupinaOdkazu.Location = new System.Drawing.Point(16, 248);
			this.comboEx_SkupinaOdkazu.MaxDropDownItems = 40;
			this.comboEx_SkupinaOdkazu.Name = "comboEx_SkupinaOdkazu";
			this.comboEx_SkupinaOdkazu.ReadOnly = false;
			this.comboEx_SkupinaOdkazu.Size = new System.Drawing.Size(280, 21);
			this.comboEx_SkupinaOdkazu.TabIndex = 24;
			this.comboEx_SkupinaOdkazu.Value = null;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 232);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(152, 16);
			this.label3.TabIndex = 25;
			this.label3.Text = "Skupina odkazů:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// UrlOdkaz
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(562, 336);
			this.Controls.Add(this.comboEx_SkupinaOdkazu);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.usrOdkaz);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "UrlOdkaz";
			this.Text = "Odkaz";
			this.ResumeLayout(false);

		}
		#endregion

		protected override void UpdateControls()
		{
			try
			{
			}
			catch (Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
		}

		private void Button_OK_Click(object sender, EventArgs e)
		{
			// OK and Storno go through the base class's handling, which decides whether to check,
			// save or close.
			ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, EventArgs e)
		{
			ManageCancelClick();
		}
	}
}
