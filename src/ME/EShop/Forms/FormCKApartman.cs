/*
 * Edits one apartment shell in a modal dialog: its type is picked from a combo filled with every
 * cached CKTypApartmanu, and its room number comes from a text box. ShowNewEx and ShowEditEx set
 * objCurrent and objExternal to the shell, push its values into the controls through LoadData,
 * show the dialog, and clear objCurrent in a finally block. OK and Storno hand control to the base
 * class through ManageOKClick and ManageCancelClick. SaveData copies the control values back into
 * the shell, and CheckData refuses a missing type unless the dialog is being cancelled.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System;
using ME.EShop.Common;
using FentaNex.Sys;
using ME.DataGridEx;
using ME.WinForm;
using System.Linq;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Class representing the "CKApartman" data editing form.
	/// </summary>
	public class FormCKApartman : FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Supplies DataManagerCached, which is both the source of the type list and the manager
		/// handed to new shells.
		/// </summary>
		private MasterInfo Master { get; }
		private ME.WinForm.ComboEx comboEx_TypApartmanu;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_CisloPokoje;
		private System.ComponentModel.Container components = null;

		public FormCKApartman(MasterInfo master)
		{
			this.Master = master;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Returns true only when Ut.WinForm.Succeeded accepts the dialog result; only then is the
		/// new shell appended to shellHotel, so a cancelled entry never reaches the hotel.
		/// </summary>
		public bool ShowNewEx( DataEx.CKHotelShell shellHotel )
		{
			try
			{
				bIsNew = true;
				bNoSave = true;
				bRepeatRequested = false;
				DataEx.CKApartmanShell apartShell = new DataEx.CKApartmanShell( Master.DataManagerCached, 0 );
				objCurrent = apartShell;
				objExternal = apartShell;				// After Show, look here for data!
				LoadData( apartShell );
				if( Ut.WinForm.Succeeded( ShowDialog() ) )
				{
					shellHotel.AddApartman( apartShell );
					return true;
				}
				return false;
			}
			finally
			{
				// Runs even if LoadData or the dialog throws; objExternal is left set, so the
				// shell stays reachable after the dialog closes.
				objCurrent = null;
			}
		}

		/// <summary>
		/// Edits the passed shell in place and ignores the ShowDialog result, so a caller cannot
		/// tell OK from cancel through this method.
		/// </summary>
		public void ShowEditEx(DataEx.CKApartmanShell apartShell )
		{
			try
			{
				bIsNew = true;
				bNoSave = true;
				bRepeatRequested = false;
				objCurrent = apartShell;
				objExternal = apartShell;				// After Show, look here for data!
				LoadData( objCurrent );
				ShowDialog();
			}
			finally
			{
				objCurrent = null;
			}
		}

		public override IDataObjectBase CreateNew()
		{
			return new DataEx.CKApartman( Master.DataManagerCached );
		}

		public override void LoadData(IDataObjectBase obj)
		{
			// The cast uses as, so any object that is not a CKApartmanShell becomes null and the
			// next line throws NullReferenceException.
			DataEx.CKApartmanShell apartShell = obj as DataEx.CKApartmanShell;
			// Preselects the shell's current type and passes a placeholder caption for the empty
			// choice.
			SetCombo(comboEx_TypApartmanu, Master.DataManagerCached.SelectAll<DataEx.CKTypApartmanu>().ToArray(), apartShell.TypApartmanu, "-- nedefinováno --");
			comboEx_TypApartmanu.Enabled = true;
			Set( textBox_CisloPokoje, apartShell.CisloApartmanu );
		}
	
		public override void SaveData(IDataObjectBase obj,bool bJustChecking)
		{
			DataEx.CKApartmanShell apartShell = obj as DataEx.CKApartmanShell;
			// A combo value that is not a CKTypApartmanu becomes null here; CheckData rejects a
			// null type when not cancelling.
			apartShell.TypApartmanu			= comboEx_TypApartmanu.Value as DataEx.CKTypApartmanu;
			apartShell.CisloApartmanu		= GetTrim( textBox_CisloPokoje );
			// The shell's Hotel is replaced only when objInfo is a CKHotel; otherwise its existing
			// Hotel is kept.
			DataEx.CKHotel hotel			= objInfo as DataEx.CKHotel;
			if( hotel != null )
				apartShell.Hotel			= hotel;
		}
		
		/// <summary>
		/// Throwing ExceptionMessage after moving focus to the combo leaves the user on the field
		/// that needs a value.
		/// </summary>
		protected override void CheckData( bool bIsCanceling )
		{
			if( bIsCanceling )
				return;
			if( comboEx_TypApartmanu.Value == null )
			{
				comboEx_TypApartmanu.Focus();
				throw new ExceptionMessage( "Nastavte typ ubytovací jednotky" );
			}
		}

		/// <summary>
		/// Persistence is left to the data object's own Insert and Update.
		/// </summary>
		protected override void Insert( IDataObjectBase objData )
		{
			objData.Insert();
		}

		protected override void Update( IDataObjectBase objData )
		{
			objData.Update();
		}

		/// <summary>
		/// Disposes the menu built in InitializeComponent, which is not added to components.
		/// </summary>
		protected override void DisposeMainMenu()
		{
			mainMenu1.Dispose();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.comboEx_TypApartmanu = new ME.WinForm.ComboEx();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_CisloPokoje = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(232, 136);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(320, 136);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// comboEx_TypApartmanu
			// 
			this.comboEx_TypApartmanu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_TypApartmanu.Location = new System.Drawing.Point(24, 48);
			this.comboEx_TypApartmanu.MaxDropDownItems = 40;
			this.comboEx_TypApartmanu.Name = "comboEx_TypApartmanu";
			this.comboEx_TypApartmanu.ReadOnly = false;
			this.comboEx_TypApartmanu.Size = new System.Drawing.Size(408, 21);
			this.comboEx_TypApartmanu.Sorted = true;
			this.comboEx_TypApartmanu.TabIndex = 9;
			this.comboEx_TypApartmanu.Value = null;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "Typ ubytovací kapadity:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 16);
			this.label2.TabIndex = 11;
			this.label2.Text = "Číslo pokoje:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_CisloPokoje
			// 
			this.textBox_CisloPokoje.Location = new System.Drawing.Point(96, 96);
			this.textBox_CisloPokoje.Name = "textBox_CisloPokoje";
			this.textBox_CisloPokoje.Size = new System.Drawing.Size(72, 20);
			this.textBox_CisloPokoje.TabIndex = 12;
			this.textBox_CisloPokoje.Text = "";
			// 
			// CKApartman
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(466, 192);
			this.Controls.Add(this.textBox_CisloPokoje);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboEx_TypApartmanu);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Menu = this.mainMenu1;
			this.Name = "CKApartman";
			this.Text = "CKApartman";
			this.ResumeLayout(false);

		}
		#endregion
		protected override void UpdateControls()
		{
			try
			{
			}
			catch( Exception ex )
			{
				Ut.Message.Error( ex );
			}
		}

		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			ManageCancelClick();
		}
	}
}
