/*
 * Edits one resort record through a CKDestinaceStrediskoShell. ShowEdit wraps the record in a
 * shell, and LoadData stores it in the shell field and fills the country, region, name and SEO
 * controls. Afterwards SaveDialog, the page button and the gallery button all read that field, so
 * LoadData must run before any of them. For a new resort, the region list is filled only by
 * ReloadOblasti, which runs when the country selection changes. Saving runs CheckData, then
 * SaveData, then UpdateSmart on the shell.
 */
#pragma warning disable CS1591, CS1573, CS0419, CS1574, CS8618, CS0067
using System;
using System.Linq;
using System.Windows.Forms;

using ME.WinForm;
using FentaNex.Sys;
using ME.Editor.Forms;
using ME.EShop.DataEx;
using ME.EShop.UserControl;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Edit dialog for one resort (středisko) under a region (oblast) of a country, with an SEO
	/// address tab and a photo gallery button.
	/// </summary>
	public class CKDestinaceStrediskoForm : FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Stredisko;
		private System.Windows.Forms.Label label2;
		private ME.WinForm.ComboEx comboBox_Country;
		private System.Windows.Forms.Label label3;
		private ME.WinForm.ComboEx comboEx_Oblast;
		private System.Windows.Forms.Button button_OtevritStranku;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage_Zakladni;
		private System.Windows.Forms.TabPage tabPage_SEO;
		private ME.EShop.UserControl.UrlSeo usrUrlSeo;
		private System.Windows.Forms.Button button_Fotogalerie;
		private MasterInfo Master { get; }
		/// <summary>
		/// May be null, and is used only by the page button to close the calling chain.
		/// </summary>
		private IMultiClosingForm FormCaller { get; }

		/// <summary>
		/// Null until LoadData runs.
		/// </summary>
		private ME.EShop.DataEx.CKDestinaceStrediskoShell shell = null;	//database object

		private readonly System.ComponentModel.Container components = null;

		public CKDestinaceStrediskoForm(MasterInfo master, IMultiClosingForm formCaller)
		{
			Master = master;
			FormCaller = formCaller;
			InitializeComponent();
		}

		public override ME.WinForm.IDataObjectBase CreateNew()
		{
			// Uses the same Master.DataManagerCached that ShowEdit and LoadData read through.
			return new CKDestinaceStrediskoShell(Master.DataManagerCached, 0);
		}

		public override System.Windows.Forms.DialogResult ShowEdit(ME.WinForm.IDataObjectBase obj, object objInfo)
		{
			try
			{
				this.bIsNew = false;
				this.objInfo = objInfo;
				this.bRepeatRequested = false;

				// The as cast yields null for any other type, and that null is then passed into
				// the shell constructor.
				ME.EShop.DataEx.CKDestinaceStredisko realObj = obj as ME.EShop.DataEx.CKDestinaceStredisko;

				ME.EShop.DataEx.CKDestinaceStrediskoShell o = new CKDestinaceStrediskoShell(
					Master.DataManagerCached
					, realObj
				);
				this.objCurrent = o;

				// Runs before ShowDialog, so the controls and the shell field are set when the
				// dialog appears.
				this.LoadData(o);

				return this.ShowDialog();
			}
			finally
			{
				// Cleared after the dialog closes so the form does not hold the edited object
				// between uses.
				this.objCurrent = null;
			}
		}

		/// <summary>
		/// Order matters: CheckData throws on an empty name before anything is written, then the
		/// form values go into the shell and only then is it stored.
		/// </summary>
		protected override bool SaveDialog()
		{
			CheckData(false);
			SaveData(shell, false);
			shell.UpdateSmart();
			return true;
		}

		public override void LoadData(ME.WinForm.IDataObjectBase obj)
		{
			shell = obj as ME.EShop.DataEx.CKDestinaceStrediskoShell;
			ME.EShop.DataEx.CKDestinaceStredisko s = shell.Stredisko;

			// A new resort may pick any country and region; an existing one shows only its current
			// country and region, read-only, so its place cannot be moved here.
			if (s.ID == 0)
			{
				// arrCountries[0] assumes at least one country exists; with none this throws
				// before the dialog opens.
				ME.EShop.DataEx.CKDestinaceCountry[] arrCountries = Master.DataManagerCached.SelectAll<ME.EShop.DataEx.CKDestinaceCountry>().ToArray();
				this.SetCombo(comboBox_Country, arrCountries, arrCountries[0]);
				comboBox_Country.ReadOnly = false;
				comboEx_Oblast.ReadOnly = false;
			}
			else
			{
				// The country comes from the resort's own region, so each combo holds exactly one
				// item.
				ME.EShop.DataEx.CKDestinaceCountry[] arrCurrentCountry = new[] { s.DestinaceOblast.DestinaceCountry };
				this.SetCombo(comboBox_Country, arrCurrentCountry, arrCurrentCountry[0]);
				comboBox_Country.ReadOnly = true;
				ME.EShop.DataEx.CKDestinaceOblast[] arrOblasti = { s.DestinaceOblast };
				this.SetCombo(comboEx_Oblast, arrOblasti, arrOblasti[0]);
				comboEx_Oblast.ReadOnly = true;
			}
			// The name and SEO data load the same way for new and existing resorts.
			this.Set(textBox_Stredisko, s.Nazev);

			// The same shell.Url object is written back by SaveData, so the SEO control edits it
			// in place.
			this.usrUrlSeo.LoadData(shell.Url);
		}

		public override void SaveData(ME.WinForm.IDataObjectBase obj, bool bJustChecking)
		{
			ME.EShop.DataEx.CKDestinaceStrediskoShell o = obj as ME.EShop.DataEx.CKDestinaceStrediskoShell;
			ME.EShop.DataEx.CKDestinaceStredisko s = o.Stredisko;

			// The cast yields null when nothing is selected; CheckData rejects that before a
			// save.
			s.DestinaceOblast = comboEx_Oblast.Value as CKDestinaceOblast;

			s.Nazev = this.GetTrim(textBox_Stredisko);

			this.usrUrlSeo.SaveData(o.Url);
		}

		private void ReloadOblasti()
		{
			// Reads the base CurrentObject rather than the shell field that LoadData sets.
			ME.EShop.DataEx.CKDestinaceStrediskoShell o = this.CurrentObject as ME.EShop.DataEx.CKDestinaceStrediskoShell;
			ME.EShop.DataEx.CKDestinaceStredisko s = o.Stredisko;
			// Only a new resort refills the region list; for an existing one the single fixed
			// region must stay.
			if (s.ID != 0) return;

			ME.EShop.DataEx.CKDestinaceCountry c = comboBox_Country.Value as ME.EShop.DataEx.CKDestinaceCountry;
			if (c == null) return;

			ME.EShop.DataEx.CKDestinaceOblast[] arrOblasti = c.Kids_CKDestinaceOblasti;
			// A country without regions leaves the region combo empty with no selection, so
			// CheckData refuses to save.
			ME.EShop.DataEx.CKDestinaceOblast firstOblast = arrOblasti.Length > 0 ? arrOblasti[0] : null;
			this.SetCombo(comboEx_Oblast, c.Kids_CKDestinaceOblasti, firstOblast);
		}

		protected override void CheckData(bool bIsCanceling)
		{
			// Cancelling skips every check.
			if (bIsCanceling)
				return;

			// Whitespace-only names are rejected as well; SaveData trims the name, so it would
			// otherwise be empty.
			if (string.IsNullOrWhiteSpace(this.textBox_Stredisko.Text))
			{
				this.textBox_Stredisko.Focus();
				throw new FentaNex.Sys.ExceptionMessage("Nastavte název střediska");
			}

			// The is test fails for null as well as for any non-region value, so it also covers an
			// empty selection.
			if (!(this.comboEx_Oblast.Value is CKDestinaceOblast))
			{
				this.comboEx_Oblast.Focus();
				throw new FentaNex.Sys.ExceptionMessage("Nastavte oblast střediska");
			}
		}

		protected override void Insert(ME.WinForm.IDataObjectBase objData)
		{
			// Delegates to the data object; SaveDialog itself saves through UpdateSmart instead.
			objData.Insert();
		}

		protected override void Update(ME.WinForm.IDataObjectBase objData)
		{
			objData.Update();
		}

		protected override void DisposeMainMenu()
		{
			// The menu is disposed through this override, apart from the components container.
			mainMenu1.Dispose();
		}

		#region Form Designer -------------------------------------------------------------------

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
		/// <summary>
		/// The only event wired here besides the buttons is the country combo's
		/// SelectedIndexChanged, which drives ReloadOblasti.
		/// </summary>
		private void InitializeComponent()
		{
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Stredisko = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox_Country = new ME.WinForm.ComboEx();
			this.label3 = new System.Windows.Forms.Label();
			this.comboEx_Oblast = new ME.WinForm.ComboEx();
			this.button_OtevritStranku = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_Zakladni = new System.Windows.Forms.TabPage();
			this.tabPage_SEO = new System.Windows.Forms.TabPage();
			this.usrUrlSeo = new ME.EShop.UserControl.UrlSeo();
			this.button_Fotogalerie = new System.Windows.Forms.Button();
			this.tabControl.SuspendLayout();
			this.tabPage_Zakladni.SuspendLayout();
			this.tabPage_SEO.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(328, 296);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(416, 296);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Středisko:";
			// 
			// textBox_Stredisko
			// 
			this.textBox_Stredisko.Location = new System.Drawing.Point(24, 128);
			this.textBox_Stredisko.Name = "textBox_Stredisko";
			this.textBox_Stredisko.Size = new System.Drawing.Size(416, 20);
			this.textBox_Stredisko.TabIndex = 6;
			this.textBox_Stredisko.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 10;
			this.label2.Text = "Země:";
			// 
			// comboBox_Country
			// 
			this.comboBox_Country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Country.Location = new System.Drawing.Point(24, 32);
			this.comboBox_Country.MaxDropDownItems = 40;
			this.comboBox_Country.Name = "comboBox_Country";
			this.comboBox_Country.ReadOnly = false;
			this.comboBox_Country.Size = new System.Drawing.Size(360, 21);
			this.comboBox_Country.Sorted = true;
			this.comboBox_Country.TabIndex = 9;
			this.comboBox_Country.Value = null;
			this.comboBox_Country.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Country_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 12;
			this.label3.Text = "Oblast:";
			// 
			// comboEx_Oblast
			// 
			this.comboEx_Oblast.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_Oblast.Location = new System.Drawing.Point(24, 80);
			this.comboEx_Oblast.MaxDropDownItems = 40;
			this.comboEx_Oblast.Name = "comboEx_Oblast";
			this.comboEx_Oblast.ReadOnly = false;
			this.comboEx_Oblast.Size = new System.Drawing.Size(360, 21);
			this.comboEx_Oblast.Sorted = true;
			this.comboEx_Oblast.TabIndex = 11;
			this.comboEx_Oblast.Value = null;
			// 
			// button_OtevritStranku
			// 
			this.button_OtevritStranku.Location = new System.Drawing.Point(160, 296);
			this.button_OtevritStranku.Name = "button_OtevritStranku";
			this.button_OtevritStranku.Size = new System.Drawing.Size(128, 23);
			this.button_OtevritStranku.TabIndex = 14;
			this.button_OtevritStranku.Text = "OK a jít na stránku";
			this.button_OtevritStranku.Click += new System.EventHandler(this.Button_OtevritStranku_Click);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPage_Zakladni);
			this.tabControl.Controls.Add(this.tabPage_SEO);
			this.tabControl.Location = new System.Drawing.Point(24, 16);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(496, 272);
			this.tabControl.TabIndex = 13;
			// 
			// tabPage_Zakladni
			// 
			this.tabPage_Zakladni.Controls.Add(this.comboBox_Country);
			this.tabPage_Zakladni.Controls.Add(this.label3);
			this.tabPage_Zakladni.Controls.Add(this.comboEx_Oblast);
			this.tabPage_Zakladni.Controls.Add(this.label2);
			this.tabPage_Zakladni.Controls.Add(this.label1);
			this.tabPage_Zakladni.Controls.Add(this.textBox_Stredisko);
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
			// button_Fotogalerie
			// 
			this.button_Fotogalerie.Location = new System.Drawing.Point(40, 296);
			this.button_Fotogalerie.Name = "button_Fotogalerie";
			this.button_Fotogalerie.TabIndex = 18;
			this.button_Fotogalerie.Text = "Fotogalerie";
			this.button_Fotogalerie.Click += new System.EventHandler(this.Button_Fotogalerie_Click);
			// 
			// CKDestinaceStredisko
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(546, 336);
			this.Controls.Add(this.button_Fotogalerie);
			this.Controls.Add(this.button_OtevritStranku);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "CKDestinaceStredisko";
			this.Text = "Destinace - středisko";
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
			catch (Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
		}

		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			// Validation and saving on OK are left to the base ManageOKClick.
			this.ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.ManageCancelClick();
		}

		private void ComboBox_Country_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Errors are shown in a message box so they do not escape the event handler.
				this.ReloadOblasti();
			}
			catch (Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
		}

		private void Button_OtevritStranku_Click(object sender, System.EventArgs e)
		{
			// The wait cursor lasts until the using block ends, including the save and page
			// opening.
			using (new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					// SaveDialog either returns true or throws, so the early return is reached
					// only if that changes.
					bool bok = this.SaveDialog();
					if (!bok)
						return;

					// The page opens only after saving, so it shows the stored address.
					Master.ShowUrl(shell.Url);

					// Set before Close so that ShowDialog in ShowEdit returns OK.
					this.DialogResult = System.Windows.Forms.DialogResult.OK;
					this.Close();
					// Closes the calling list too, and through it any forms further up the chain.
					if (FormCaller != null)
						FormCaller.CloseMulti();
				}
				catch (Exception ex)
				{
					// A CheckData exception lands here as a message box; the dialog stays open and
					// nothing is saved.
					ME.Ut.Message.Error(ex);
				}
			}
		}

		private void Button_Fotogalerie_Click(object sender, System.EventArgs e)
		{
			// Shows the wait cursor while saving and while the gallery form runs.
			using (new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					// A gallery can be attached only to a stored resort, so an unsaved one must be
					// saved first; declining leaves everything unchanged.
					if (this.shell.Stredisko.ID == 0)
					{
						if (!ME.Ut.Message.WarningYNC_B(
							"Před touto akcí je potřeba uložit provedené změny. Chcete je nyní uložit?"
						))
						{
							return;
						}

						// SaveDialog stores the resort, so the ID check above no longer holds and
						// the resort can own a gallery.
						if (!SaveDialog())
							return;
					}

					// A resort with no gallery gets a new one; otherwise its existing gallery is
					// opened.
					ME.EShop.DataEx.Fotogalerie fg = shell.Stredisko.Fotogalerie;
					if (fg is null)
					{
						// The new gallery's name is the word Středisko followed by the current
						// resort name, for example Středisko Alpy.
						fg = new ME.EShop.DataEx.Fotogalerie(Master.DataManagerCached)
						{
							Nazev = "Středisko " + shell.Stredisko.Nazev
						};
						fg = FotogalerieForm.RunForm(Master, null, fg);
						// ID 0 means the gallery form did not store the gallery, so nothing is
						// linked; otherwise the link is saved right away without pressing OK.
						if (fg.ID != 0)
						{
							shell.Stredisko.Fotogalerie = fg;
							shell.UpdateSmart();
						}
					}
					else
					{
						// The returned object is ignored, so the resort keeps its link to the same
						// gallery.
						FotogalerieForm.RunForm(Master, null, fg);
					}
				}
				catch (Exception ex)
				{
					// Errors from saving or from the gallery form are shown here, and the edit
					// dialog stays open.
					ME.Ut.Message.Error(ex);
				}
			}
		}
	}
	#endregion
}
