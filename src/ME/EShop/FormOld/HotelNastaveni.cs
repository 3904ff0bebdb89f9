/*
 * Edits the reservation system settings object, mainly its four mail templates, as a FormExShell
 * dialog. Run and every ShowEdit overload end in the base ShowEdit with a copy of the settings and
 * bNoSave false, so OK saves that copy through UpdateSmart. Each mail button opens a
 * MailDescriptorForm for one template, stores the accepted template on the copy and saves it at
 * once with UpdateSmart. Shell reads the copy from shellCurrent, which the base class sets only
 * while ShowEdit runs, so the buttons work only while the dialog is open.
 */
using ME.EShop.FormsOld;
using ME.WinForm;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ME.Ut;
using ME.EShop.DataEx;
using Message = ME.Ut.Message;
using FentaNex.Windows.Forms;

namespace ME.EShop.FormOld
{
	public class HotelNastaveni : FormExShell
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button button_Rezervace;
		private System.Windows.Forms.Button button_VysledekKartou;
		private System.Windows.Forms.Button button_Faktrura;
		private System.Windows.Forms.Button button_Blokace;

		/// <summary>
		/// Null whenever shellCurrent is null or not this settings type; the base ShowEdit clears
		/// shellCurrent after ShowDialog returns.
		/// </summary>
		private ME.EShop.DataEx.HotelNastaveni Shell => shellCurrent as ME.EShop.DataEx.HotelNastaveni;

		/// <summary>
		/// Opens the dialog on the stored settings, because ShowEdit with no argument loads them,
		/// and disposes the form when it closes; the dialog result is discarded.
		/// </summary>
		public static void Run(MasterInfo master)
		{
			using(HotelNastaveni formEdit = new HotelNastaveni(master))
			{
				formEdit.ShowEdit();
			}
		}

		private readonly System.ComponentModel.Container components = null;

		/// <summary>
		/// Assigns master directly and does not call Intitalize, so the language menu stays
		/// unfilled and OznacJazyk returns at once because menuItemJazyk is null.
		/// </summary>
		public HotelNastaveni(MasterInfo master)
		{
			this.master = master;
			InitializeComponent();
		}

		/// <summary>
		/// Any object that is not a settings instance becomes null here, which loads the stored
		/// settings instead.
		/// </summary>
		public override DialogResult ShowEdit(object obj, object objInfo)
		{
			return ShowEdit(obj as ME.EShop.DataEx.HotelNastaveni);
		}

		/// <summary>
		/// Passes null, which the overload below turns into the stored settings.
		/// </summary>
		public DialogResult ShowEdit()
		{
			return ShowEdit(null);
		}

		/// <summary>
		/// Editing always runs on a copy: a passed object is cloned, and with none the stored
		/// settings are loaded, so Storno leaves the original untouched.
		/// </summary>
		public DialogResult ShowEdit(ME.EShop.DataEx.HotelNastaveni nastaveni)
		{
			ME.EShop.DataEx.HotelNastaveni nastaveniKopie;
			if(nastaveni != null)
				nastaveniKopie = nastaveni.Clone();
			else
				nastaveniKopie = ME.EShop.DataEx.HotelNastaveni.GetNastaveni(master.DataManagerCached);

			// With false, ManageOKClick calls UpdateSmart on the copy itself instead of leaving
			// the save to the caller.
			return ShowEdit(nastaveniKopie, false);
		}

		/// <summary>
		/// Empty because the form edits the shell object directly through the mail buttons; nothing
		/// is copied to or from controls.
		/// </summary>
		public override void LoadData()
		{
		}

		/// <summary>
		/// Also empty. On OK, CheckData and the language hooks are left at their empty base
		/// versions, so beyond closing the form the only effect is UpdateSmart on the copy.
		/// </summary>
		public override void SaveData()
		{
		}

		/// <summary>
		/// Disposes the form's MainMenu, which has no items here because Intitalize is never
		/// called.
		/// </summary>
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
		private void InitializeComponent()
		{
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.button_Rezervace = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button_VysledekKartou = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.button_Faktrura = new System.Windows.Forms.Button();
			this.button_Blokace = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(344, 192);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 7;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(432, 192);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 8;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// button_Rezervace
			// 
			this.button_Rezervace.Location = new System.Drawing.Point(32, 24);
			this.button_Rezervace.Name = "button_Rezervace";
			this.button_Rezervace.Size = new System.Drawing.Size(120, 23);
			this.button_Rezervace.TabIndex = 9;
			this.button_Rezervace.Text = "Rezervace";
			this.button_Rezervace.Click += new System.EventHandler(this.Button_Rezervace_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button_Rezervace);
			this.groupBox1.Location = new System.Drawing.Point(24, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(216, 152);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Emaily pro recepci";
			// 
			// button_VysledekKartou
			// 
			this.button_VysledekKartou.Location = new System.Drawing.Point(32, 104);
			this.button_VysledekKartou.Name = "button_VysledekKartou";
			this.button_VysledekKartou.Size = new System.Drawing.Size(216, 23);
			this.button_VysledekKartou.TabIndex = 10;
			this.button_VysledekKartou.Text = "Výsledek platby kartou";
			this.button_VysledekKartou.Click += new System.EventHandler(this.Button_VysledekKartou_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.button_Blokace);
			this.groupBox2.Controls.Add(this.button_Faktrura);
			this.groupBox2.Controls.Add(this.button_VysledekKartou);
			this.groupBox2.Location = new System.Drawing.Point(272, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(280, 152);
			this.groupBox2.TabIndex = 11;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Emaily pro zákazníka";
			// 
			// button_Faktrura
			// 
			this.button_Faktrura.Location = new System.Drawing.Point(32, 24);
			this.button_Faktrura.Name = "button_Faktrura";
			this.button_Faktrura.Size = new System.Drawing.Size(216, 23);
			this.button_Faktrura.TabIndex = 9;
			this.button_Faktrura.Text = "Rezervace - s fakturou";
			this.button_Faktrura.Click += new System.EventHandler(this.Button_Faktrura_Click);
			// 
			// button_Blokace
			// 
			this.button_Blokace.Location = new System.Drawing.Point(32, 64);
			this.button_Blokace.Name = "button_Blokace";
			this.button_Blokace.Size = new System.Drawing.Size(216, 23);
			this.button_Blokace.TabIndex = 10;
			this.button_Blokace.Text = "Rezervace - blokace nebo kartou";
			this.button_Blokace.Click += new System.EventHandler(this.Button_Blokace_Click);
			// 
			// HotelNastaveni
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(570, 240);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "HotelNastaveni";
			this.Text = "Nastavení rezervačního systému";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Failures while refreshing controls are shown to the user rather than closing the form.
		/// </summary>
		protected override void UpdateControls()
		{
			try
			{
				base.UpdateControls();
			}
			catch(Exception ex)
			{
				Message.Error(ex);
			}
		}
		/// <summary>
		/// ManageOKClick shows any exception and keeps the dialog open; on success it closes with
		/// DialogResult.OK.
		/// </summary>
		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			// Closes with Cancel; templates accepted through the mail buttons were already saved
			// by UpdateSmart before this.
			ManageCancelClick();
		}

		private void Button_Rezervace_Click(object sender, System.EventArgs e)
		{
			using(new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					using(ME.Editor.Forms.MailDescriptorForm mailSetting = new ME.Editor.Forms.MailDescriptorForm(master))
					{
						mailSetting.Text = "Nastavení mailu pro recepci";
						// A missing template is replaced by a blank one, so the editor always gets
						// an object; it is stored on the shell only if the dialog succeeds, and
						// cancelling a blank one leaves the property null.
						var mail = Shell.MailRecepce;
						if(mail == null) mail = new ME.EShop.DataEx.MailDescriptor(master.DataManagerCached);

						// Both conditions must hold: ShowEdit must return an object and the dialog
						// result must count as succeeded. Otherwise the shell keeps its previous
						// value.
						if(mailSetting.ShowEdit(mail) != null && mailSetting.DialogResult.Succeeded())
						{
							Shell.MailRecepce = mail;
							// Saves the copy immediately, without waiting for OK or Storno.
							Shell.UpdateSmart();
						}
					}
				}
				catch(Exception ex)
				{
					// Errors from loading or editing one template are reported here and do not
					// close the settings form.
					Message.Error(ex);
				}
			}
		}

		private void Button_Faktrura_Click(object sender, System.EventArgs e)
		{
			using(new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					using(ME.Editor.Forms.MailDescriptorForm mailSetting = new ME.Editor.Forms.MailDescriptorForm(master))
					{
						mailSetting.Text = "Nastavení mailu pro zákazníka - rezervace s fakturou";
						// Same pattern as the reception mail: the new or edited template is
						// written back only after a successful dialog.
						var mail = Shell.MailZakaznikProforma;
						if(mail == null) mail = new ME.EShop.DataEx.MailDescriptor(master.DataManagerCached);

						if(mailSetting.ShowEdit(mail) != null && mailSetting.DialogResult.Succeeded())
						{
							Shell.MailZakaznikProforma = mail;
							Shell.UpdateSmart();
						}
					}
				}
				catch(Exception ex)
				{
					Message.Error(ex);
				}
			}
		}

		private void Button_Blokace_Click(object sender, System.EventArgs e)
		{
			using(new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					using(ME.Editor.Forms.MailDescriptorForm mailSetting = new ME.Editor.Forms.MailDescriptorForm(master))
					{
						mailSetting.Text = "Nastavení mailu pro zákazníka - blokace a platba kartou";
						// Same pattern; this template covers blocking and card payment.
						var mail = Shell.MailZakaznikBlokace;
						if(mail == null) mail = new ME.EShop.DataEx.MailDescriptor(master.DataManagerCached);

						if(mailSetting.ShowEdit(mail) != null && mailSetting.DialogResult.Succeeded())
						{
							Shell.MailZakaznikBlokace = mail;
							Shell.UpdateSmart();
						}
					}
				}
				catch(Exception ex)
				{
					Message.Error(ex);
				}
			}
		}

		private void Button_VysledekKartou_Click(object sender, System.EventArgs e)
		{
			using(new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					using(ME.Editor.Forms.MailDescriptorForm mailSetting = new ME.Editor.Forms.MailDescriptorForm(master))
					{
						mailSetting.Text = "Nastavení mailu - výsledek platby kartou";
						// Same pattern; this template is the card payment result sent to the
						// customer.
						var mail = Shell.MailZakaznikWebPayResult;
						if(mail == null) mail = new ME.EShop.DataEx.MailDescriptor(master.DataManagerCached);

						if(mailSetting.ShowEdit(mail) != null && mailSetting.DialogResult.Succeeded())
						{
							Shell.MailZakaznikWebPayResult = mail;
							Shell.UpdateSmart();
						}
					}
				}
				catch(Exception ex)
				{
					Message.Error(ex);
				}
			}
		}
	} // class
}
