/*
 * Edits a room type's name one language at a time on a language-aware shell dialog. ShowEdit wraps
 * the data object in a HotelTypPokojeShell and hands it to the base flow. The language-neutral
 * LoadData and SaveData do nothing. The LangSpec pair moves the single text box to and from the
 * shell's NazevLang. CheckData rejects a blank name, and UpdateControls flags an empty box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ME.EShop.DataEx;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Dialog editing a room type's name, one value per language chosen from the Jazyk menu.
	/// </summary>
	public class HotelTypPokoje : FormExShell
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Nazev;
		private System.Windows.Forms.MenuItem menuItem_Jazyk;
		private System.Windows.Forms.MenuItem menuItem1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Reads the base class's shellCurrent. It is null whenever the current shell is not a
		/// HotelTypPokojeShell.
		/// </summary>
		private HotelTypPokojeShell Shell {get {return shellCurrent as HotelTypPokojeShell;}}

		public HotelTypPokoje(MasterInfo master) 
		{
			InitializeComponent();
			// Must follow InitializeComponent, since it needs mainMenu1 and menuItem_Jazyk to
			// exist.
			Intitalize(master, mainMenu1, menuItem_Jazyk);
		}


		public override DialogResult ShowEdit(object obj, object objInfo)
		{
			// A non-HotelTypPokoje argument becomes null and is still wrapped in a shell.
			return ShowEdit(obj as ME.EShop.DataEx.HotelTypPokoje);
		}

		public DialogResult ShowEdit(ME.EShop.DataEx.HotelTypPokoje typ)
		{
			// prevod datove tridy na managovanou tridu
			ME.WinForm.IShell hs = new HotelTypPokojeShell(master.DataManagerCached, typ);
			return ShowEdit(hs, false);
		}


		/// <summary>
		/// Left empty because the only field is per language and is handled in the LangSpec
		/// methods.
		/// </summary>
		public override void LoadData()
		{
		}
		protected override void LoadDataLangSpec(ME.EShop.DataEx.Language lang)
		{
			// The lang argument is not read here. The value comes from Shell.NazevLang as the
			// shell currently presents it.
			Set(textBox_Nazev, Shell.NazevLang);
		}
		public override void SaveData()
		{
		}
		protected override void SaveDataLangSpec(ME.EShop.DataEx.Language lang)
		{
			// Stored trimmed, so leading and trailing spaces are dropped.
			Shell.NazevLang = GetTrim(textBox_Nazev);
		}
		protected override void CheckData()
		{
			// Whitespace counts as empty, so a name of only spaces is rejected, just as an empty
			// one is.
			if (string.IsNullOrWhiteSpace(textBox_Nazev.Text))
			{
				textBox_Nazev.Focus();
				throw new FentaNex.Sys.ExceptionMessage("Nastavte název");
			} 
		}
		protected override void DisposeMainMenu()
		{
			this.mainMenu1.Dispose();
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
		private void InitializeComponent()
		{
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Nazev = new System.Windows.Forms.TextBox();
			this.menuItem_Jazyk = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(288, 88);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 7;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(376, 88);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 8;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem_Jazyk});
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "Název";
			// 
			// textBox_Nazev
			// 
			this.textBox_Nazev.Location = new System.Drawing.Point(32, 48);
			this.textBox_Nazev.Name = "textBox_Nazev";
			this.textBox_Nazev.Size = new System.Drawing.Size(432, 20);
			this.textBox_Nazev.TabIndex = 10;
			this.textBox_Nazev.Text = "";
			// 
			// menuItem_Jazyk
			// 
			this.menuItem_Jazyk.Index = 0;
			this.menuItem_Jazyk.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuItem1});
			this.menuItem_Jazyk.Text = "Jazyk";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "česky";
			// 
			// HotelTypPokoje
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(506, 136);
			this.Controls.Add(this.textBox_Nazev);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "HotelTypPokoje";
			this.Text = "Typ pokoje";
			this.ResumeLayout(false);

		}
		#endregion

		protected override void UpdateControls()
		{
			try
			{
				// Any error from the warning is shown to the user instead of propagating out of
				// the control event.
				WarnIfEmpty(textBox_Nazev);
			}
			catch (Exception ex){Ut.Message.Error(ex);}
		}
		#region Button Events


		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			ManageOKClick();
		}
		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			ManageCancelClick();
		}


	
	
		#endregion
	

	

	}//HotelTypPokoje
}
