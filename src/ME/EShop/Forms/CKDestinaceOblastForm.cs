/*
 * Edits one CKDestinaceOblast record through a CKDestinaceOblastShell, which pairs the record with
 * its Url data for the SEO tab. ShowEdit wraps the given object in a shell and calls LoadData,
 * which fills the country combo, the name box and the UrlSeo control. SaveDialog validates with
 * CheckData, copies the controls back with SaveData and persists through the shell's UpdateSmart.
 * The shell field is the shared state, so LoadData must run before saving or before either extra
 * button is used. These buttons save and then open the record's page, or open its Fotogalerie,
 * saving an unsaved record first.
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
	public class CKDestinaceOblastForm : FormEditBase
	{
		private MasterInfo Master { get; }
		private IMultiClosingForm FormCaller { get; }
		private Button button_OK;
		private Button button_Cancel;
		private MainMenu mainMenu1;
		private TextBox textBox_Nazev;
		private Label label1;
		private ComboEx comboBox_Country;
		/// <summary>
		/// Set only by LoadData and read by SaveDialog and both extra button handlers.
		/// </summary>
		private CKDestinaceOblastShell shell = null;
		private Label label2;
		private TabControl tabControl;
		private TabPage tabPage_Zakladni;
		private TabPage tabPage_SEO;
		private ME.EShop.UserControl.UrlSeo usrUrlSeo;
		private Button button_OtevritStranku;
		private Button button_Fotogalerie;

		private readonly System.ComponentModel.Container components = null;

		public CKDestinaceOblastForm(MasterInfo master, IMultiClosingForm formCaller)
		{
			Master = master;
			FormCaller = formCaller;
			InitializeComponent();
		}

		public override IDataObjectBase CreateNew()
		{
			// A new record gets ID 0, which LoadData treats as unsaved and so leaves the country
			// selectable.
			return new CKDestinaceOblastShell(Master.DataManagerCached, 0);
		}

		public override DialogResult ShowEdit(IDataObjectBase obj, object objInfo)
		{
			try
			{
				bIsNew = false;
				this.objInfo = objInfo;
				bRepeatRequested = false;
				// The finally block clears objCurrent once the dialog closes, even when loading or
				// showing throws.
				objCurrent = obj;

				CKDestinaceOblast objData = obj as CKDestinaceOblast;
				// If obj is not a CKDestinaceOblast, the cast yields null and that null is passed
				// to the shell.
				CKDestinaceOblastShell objDataSh = new CKDestinaceOblastShell(Master.DataManagerCached, objData);

				LoadData(objDataSh);

				return ShowDialog();
			}
			finally
			{
				objCurrent = null;
			}
		}

		protected override bool SaveDialog()
		{
			// CheckData throws on an empty name before SaveData runs, so invalid input never
			// reaches UpdateSmart.
			CheckData(false);
			SaveData(shell, false);
			shell.UpdateSmart();

			return true;
		}

		public override void LoadData(IDataObjectBase obj)
		{
			shell = obj as CKDestinaceOblastShell;
			CKDestinaceOblast objData = shell.Oblast;

            CKDestinaceCountry[] obj_CountryList;

            // An unsaved record may pick any country, but a saved record's country is locked by
            // offering only its current one.
            if (objData.ID == 0)
			{
                obj_CountryList = Master.DataManagerCached.SelectAll<CKDestinaceCountry>().ToArray();
				comboBox_Country.ReadOnly = false;
			}
			else
			{
                obj_CountryList = new CKDestinaceCountry[] { objData.DestinaceCountry };
				comboBox_Country.ReadOnly = true;
			}
			// The first list entry is the initial selection, so an empty country list for a new
			// record makes this index throw.
			SetCombo(comboBox_Country, obj_CountryList, obj_CountryList[0]);

			Set(textBox_Nazev, objData.Nazev);
			
			usrUrlSeo.LoadData(shell.Url);
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			CKDestinaceOblastShell objShell = obj as CKDestinaceOblastShell;
			CKDestinaceOblast objData = objShell.Oblast;

			objData.DestinaceCountry = comboBox_Country.Value as CKDestinaceCountry;
			objData.Nazev = GetTrim(textBox_Nazev);
			
			usrUrlSeo.SaveData(objShell.Url);

		}

		protected override void CheckData(bool bIsCanceling)
		{
			// Cancelling skips validation so the form can close with an empty name.
			if (bIsCanceling) return;
			// A name of only spaces counts as empty.
			if (textBox_Nazev.Text.Trim().Length == 0)
			{
				textBox_Nazev.Focus();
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

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void DisposeMainMenu()
		{
			mainMenu1.Dispose();
		}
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
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.textBox_Nazev = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox_Country = new ME.WinForm.ComboEx();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_Zakladni = new System.Windows.Forms.TabPage();
			this.tabPage_SEO = new System.Windows.Forms.TabPage();
			this.usrUrlSeo = new ME.EShop.UserControl.UrlSeo();
			this.button_OtevritStranku = new System.Windows.Forms.Button();
			this.button_Fotogalerie = new System.Windows.Forms.Button();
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
			// textBox_Nazev
			// 
			this.textBox_Nazev.Location = new System.Drawing.Point(24, 88);
			this.textBox_Nazev.Name = "textBox_Nazev";
			this.textBox_Nazev.Size = new System.Drawing.Size(432, 20);
			this.textBox_Nazev.TabIndex = 5;
			this.textBox_Nazev.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 72);
			this.label1.Name = "label1";
			this.label1.TabIndex = 6;
			this.label1.Text = "Oblast:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Země:";
			// 
			// comboBox_Country
			// 
			this.comboBox_Country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Country.Location = new System.Drawing.Point(24, 32);
			this.comboBox_Country.MaxDropDownItems = 40;
			this.comboBox_Country.Name = "comboBox_Country";
			this.comboBox_Country.ReadOnly = false;
			this.comboBox_Country.Size = new System.Drawing.Size(336, 21);
			this.comboBox_Country.Sorted = true;
			this.comboBox_Country.TabIndex = 7;
			this.comboBox_Country.Value = null;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPage_Zakladni);
			this.tabControl.Controls.Add(this.tabPage_SEO);
			this.tabControl.Location = new System.Drawing.Point(24, 24);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(496, 272);
			this.tabControl.TabIndex = 9;
			// 
			// tabPage_Zakladni
			// 
			this.tabPage_Zakladni.Controls.Add(this.textBox_Nazev);
			this.tabPage_Zakladni.Controls.Add(this.label1);
			this.tabPage_Zakladni.Controls.Add(this.label2);
			this.tabPage_Zakladni.Controls.Add(this.comboBox_Country);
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
			this.tabPage_SEO.Visible = false;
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
			this.button_OtevritStranku.Location = new System.Drawing.Point(192, 312);
			this.button_OtevritStranku.Name = "button_OtevritStranku";
			this.button_OtevritStranku.Size = new System.Drawing.Size(128, 23);
			this.button_OtevritStranku.TabIndex = 10;
			this.button_OtevritStranku.Text = "OK a jít na stránku";
			this.button_OtevritStranku.Click += new System.EventHandler(this.Button_OtevritStranku_Click);
			// 
			// button_Fotogalerie
			// 
			this.button_Fotogalerie.Location = new System.Drawing.Point(48, 312);
			this.button_Fotogalerie.Name = "button_Fotogalerie";
			this.button_Fotogalerie.TabIndex = 17;
			this.button_Fotogalerie.Text = "Fotogalerie";
			this.button_Fotogalerie.Click += new System.EventHandler(this.Button_Fotogalerie_Click);
			// 
			// CKDestinaceOblastForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(538, 352);
			this.Controls.Add(this.button_Fotogalerie);
			this.Controls.Add(this.button_OtevritStranku);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "CKDestinaceOblast";
			this.Text = "Destinace - Oblast";
			this.tabControl.ResumeLayout(false);
			this.tabPage_Zakladni.ResumeLayout(false);
			this.tabPage_SEO.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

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
					// SaveDialog either returns true or throws, and a throw lands in the catch
					// below, which leaves the form open.
					if (!SaveDialog()) return;

					// The page opens only after saving succeeds, so it reflects the stored Url.
					Master.ShowUrl(shell.Url);

					DialogResult = DialogResult.OK;
					Close();
					// FormCaller is optional, and CloseMulti is called only when one was passed
					// in.
					if (FormCaller != null) FormCaller.CloseMulti();
				}
				catch (Exception exc)
				{
					Message.Error(exc);
				}
			}
		}

        #endregion

        private void Button_Fotogalerie_Click(object sender, EventArgs e)
        {
            using (new FentaNex.Windows.Forms.CursorWait(this))
            {
                try
                {
					// A gallery can be linked only to a stored record, so an ID of 0 requires a
					// save, and declining the prompt returns with nothing changed.
					if (shell.Oblast.ID == 0)
					{
						if (!Message.WarningYNC_B("Před touto akcí je potřeba uložit provedené změny. Chcete je nyní uložit?")) return;
						if (!SaveDialog()) return;
					}

					Fotogalerie obj_Fotogalerie = shell.Oblast.Fotogalerie;

					if (obj_Fotogalerie == null)
					{
						obj_Fotogalerie = new Fotogalerie(Master.DataManagerCached);
						obj_Fotogalerie.Nazev = "Oblast " + shell.Oblast.Nazev;
						obj_Fotogalerie = ME.Editor.Forms.FotogalerieForm.RunForm(Master, null, obj_Fotogalerie);

						// A nonzero ID shows the gallery was stored in the gallery form, and only
						// then is it linked to the record and the record saved again.
						if (obj_Fotogalerie.ID != 0)
						{
							shell.Oblast.Fotogalerie = obj_Fotogalerie;
							shell.UpdateSmart();
						}
					}
                    else
                    {
						// An existing gallery is edited in place, so the record itself needs no
						// update.
						ME.Editor.Forms.FotogalerieForm.RunForm(Master, null, obj_Fotogalerie);
					}

					
				}
                catch (Exception exc)
                {
                    Message.Error(exc);
                }
            }
        }
    }
}
