/*
 * Opens one country record for editing by wrapping it in a new CKDestinaceCountryShell, then fills
 * a country combo and the UrlSeo control from that shell. SaveDialog runs CheckData, then
 * SaveData, then UpdateSmart. The page button calls SaveDialog directly, then shows the saved Url
 * and closes this form and its caller. The shell field is set only by LoadData, so LoadData must
 * run before either save path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FentaNex.Sys;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.Ut;
using ME.WinForm;
using System.Linq;
using Message = ME.Ut.Message;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Edit dialog for one destination country. It edits the country itself and its SEO page
	/// addresses through a CKDestinaceCountryShell.
	/// </summary>
	public class CKDestinaceCountryForm : FormEditBase
	{
		private MasterInfo Master { get; }
		private IMultiClosingForm FormCaller { get; }
		private Button button_OK;
		private Button button_Cancel;
		private Label label1;
		private ComboEx comboBox_Country;
		private CKDestinaceCountryShell shell = null;
		private TabControl tabControl;
		private TabPage tabPage_Zakladni;
		private TabPage tabPage_SEO;
		private ME.EShop.UserControl.UrlSeo usrUrlSeo;
		private Button button_OtevritStranku;

		private readonly System.ComponentModel.Container components = null;

		public CKDestinaceCountryForm(MasterInfo master, IMultiClosingForm formCaller)
		{
			Master = master;
			FormCaller = formCaller;
			InitializeComponent();
		}

		public override IDataObjectBase CreateNew()
		{
			return new CKDestinaceCountryShell(Master.DataManagerCached, 0);
		}

		/// <summary>
		/// objCurrent keeps the object as passed, while editing goes through a new shell built from
		/// its CKDestinaceCountry cast; bIsNew is set false on this path.
		/// </summary>
		public override DialogResult ShowEdit(IDataObjectBase obj, object objInfo)
		{
			try
			{
				bIsNew = false;
				this.objInfo = objInfo;
				bRepeatRequested = false;
				objCurrent = obj;

				CKDestinaceCountry objData = obj as CKDestinaceCountry;
				CKDestinaceCountryShell objDataSh = new CKDestinaceCountryShell(Master.DataManagerCached, objData);

				LoadData(objDataSh);

				return ShowDialog();
			}
			finally
			{
				// This is cleared even when ShowDialog throws, so no edited object stays
				// referenced after the dialog ends.
				objCurrent = null;
			}
		}

		protected override bool SaveDialog()
		{
			// Validation runs before any control value is copied into the shell, and UpdateSmart
			// persists after that. Failures surface as exceptions, never as a false return.
			CheckData(false);
			SaveData(shell, false);
			shell.UpdateSmart();

			return true;
		}

		public override void LoadData(IDataObjectBase obj)
		{
			shell = obj as CKDestinaceCountryShell;
			CKDestinaceCountry objData = shell.Country;

            Country[] obj_Country;

            // A record with ID 0 is offered every Country. A saved record gets a one-item list
            // holding its own country, so its country cannot be switched to another.
            if (objData.ID == 0)
			{
                obj_Country = Master.DataManagerCached.SelectAll<Country>().ToArray();
                comboBox_Country.ReadOnly = false;
			}
			else
			{
                obj_Country = new Country[] { objData.Country };
                comboBox_Country.ReadOnly = false;
            }
			// This preselects the first entry, which for a saved record is its own country. An
			// empty country list makes the [0] index throw.
			SetCombo(comboBox_Country, obj_Country, obj_Country[0]);
			
			// The SEO fields come from the shell's Url, the same object that SaveData writes back
			// and that the page button navigates to.
			usrUrlSeo.LoadData(shell.Url);
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			// Writes into the shell passed in; SaveDialog passes the shell field.
			CKDestinaceCountryShell objShell = obj as CKDestinaceCountryShell;
			CKDestinaceCountry objData = objShell.Country;

			// Value is cast to Country; any other value stores null.
			objData.Country = comboBox_Country.Value as Country;
			
			usrUrlSeo.SaveData(objShell.Url);
		}

		/// <summary>
		/// Performs no checks for either value of bIsCanceling, so SaveDialog fails only through an
		/// exception from SaveData or UpdateSmart.
		/// </summary>
		protected override void CheckData(bool bIsCanceling)
		{
			if (bIsCanceling) { }
		}

		/// <summary>
		/// Insert and Update delegate to the data object's own Insert and Update.
		/// </summary>
		protected override void Insert(IDataObjectBase objData)
		{
			objData.Insert();
		}

		protected override void Update(IDataObjectBase objData)
		{
			objData.Update();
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
			base.Dispose(disposing);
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
			this.comboBox_Country = new ME.WinForm.ComboEx();
			this.label1 = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_Zakladni = new System.Windows.Forms.TabPage();
			this.tabPage_SEO = new System.Windows.Forms.TabPage();
			this.usrUrlSeo = new ME.EShop.UserControl.UrlSeo();
			this.button_OtevritStranku = new System.Windows.Forms.Button();
			this.tabControl.SuspendLayout();
			this.tabPage_Zakladni.SuspendLayout();
			this.tabPage_SEO.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(336, 312);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(424, 312);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// comboBox_Country
			// 
			this.comboBox_Country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Country.Location = new System.Drawing.Point(24, 32);
			this.comboBox_Country.MaxDropDownItems = 40;
			this.comboBox_Country.Name = "comboBox_Country";
			this.comboBox_Country.ReadOnly = false;
			this.comboBox_Country.Size = new System.Drawing.Size(440, 21);
			this.comboBox_Country.Sorted = true;
			this.comboBox_Country.TabIndex = 5;
			this.comboBox_Country.Value = null;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Země:";
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPage_Zakladni);
			this.tabControl.Controls.Add(this.tabPage_SEO);
			this.tabControl.Location = new System.Drawing.Point(24, 24);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(496, 272);
			this.tabControl.TabIndex = 7;
			// 
			// tabPage_Zakladni
			// 
			this.tabPage_Zakladni.Controls.Add(this.comboBox_Country);
			this.tabPage_Zakladni.Controls.Add(this.label1);
			this.tabPage_Zakladni.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Zakladni.Name = "tabPage_Zakladni";
			this.tabPage_Zakladni.Size = new System.Drawing.Size(488, 246);
			this.tabPage_Zakladni.TabIndex = 0;
			this.tabPage_Zakladni.Text = "Základní údaje";
			// 
			// tabPage_SEO
			// 
			this.tabPage_SEO.Controls.Add(this.usrUrlSeo);
			this.tabPage_SEO.Location = new System.Drawing.Point(4, 22);
			this.tabPage_SEO.Name = "tabPage_SEO";
			this.tabPage_SEO.Size = new System.Drawing.Size(488, 246);
			this.tabPage_SEO.TabIndex = 1;
			this.tabPage_SEO.Text = "SEO";
			// 
			// usrUrlSeo
			// 
			this.usrUrlSeo.Location = new System.Drawing.Point(24, 16);
			this.usrUrlSeo.Name = "usrUrlSeo";
			this.usrUrlSeo.Size = new System.Drawing.Size(432, 184);
			this.usrUrlSeo.TabIndex = 0;
			// 
			// button_OtevritStranku
			// 
			this.button_OtevritStranku.Location = new System.Drawing.Point(96, 312);
			this.button_OtevritStranku.Name = "button_OtevritStranku";
			this.button_OtevritStranku.Size = new System.Drawing.Size(128, 23);
			this.button_OtevritStranku.TabIndex = 8;
			this.button_OtevritStranku.Text = "OK a jít na stránku";
			this.button_OtevritStranku.Click += new System.EventHandler(this.Button_OtevritStranku_Click);
			// 
			// CKDestinaceCountryForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(538, 352);
			this.Controls.Add(this.button_OtevritStranku);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Name = "CKDestinaceCountry";
			this.Text = "Destinace - země";
			this.tabControl.ResumeLayout(false);
			this.tabPage_Zakladni.ResumeLayout(false);
			this.tabPage_SEO.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The try block is empty, so no control state is refreshed here.
		/// </summary>
		protected override void UpdateControls()
		{
			try
			{

			}
			catch (Exception exc)
			{
				Message.Error(exc);
			}
		}

		#region butons
		private void Button_OK_Click(object sender, EventArgs e)
		{
			ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, EventArgs e)
		{
			ManageCancelClick();
		}

		private void Button_OtevritStranku_Click(object sender, System.EventArgs e)
		{
			using (new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					// The save happens first so the page opened next reflects the edits. On any
					// exception nothing below runs and the dialog stays open.
					if (!SaveDialog()) return;

					// Navigates to the Url that SaveDialog has just persisted.
					Master.ShowUrl(shell.Url);

					DialogResult = DialogResult.OK;
					Close();
					// If a caller was given, it is also asked to close through CloseMulti.
					if (FormCaller != null) FormCaller.CloseMulti();
				}
				catch (Exception exc)
				{
					Message.Error(exc);
				}
			}
		}

        #endregion
	}
}
