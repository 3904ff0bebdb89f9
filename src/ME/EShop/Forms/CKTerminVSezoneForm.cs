/*
 * Edits one date range of a season. LoadData copies a CKTerminVSezone's start, end, last-minute
 * flag and SdovolenaXML flag into two date pickers and two checkboxes, and SaveData copies them
 * back the same way. CheckData rejects a range whose start is not before its end. Insert and
 * Update pass straight to the data object's own methods, and the OK and Cancel buttons hand off to
 * the base ManageOKClick and ManageCancelClick.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;


using ME.Ut;
using ME.WinForm;
using ME.EShop.Common;
using ME.EShop.DataEx;
using Message = ME.Ut.Message;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Dialog that edits one travel date range of a season, including its last-minute and publish
	/// flags.
	/// </summary>
	public class CKTerminVSezoneForm : ME.WinForm.FormEditBase
	{
		private MasterInfo Master { get; }

		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dateTimePicker_TerminOd;
		private System.Windows.Forms.CheckBox checkBox_LastMinute;
		private System.Windows.Forms.DateTimePicker dateTimePicker_TerminDo;
		private System.Windows.Forms.CheckBox checkBox_SDovolena;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

		public CKTerminVSezoneForm(MasterInfo master)
		{
			this.Master = master;

			InitializeComponent();			
		}

		public override IDataObjectBase CreateNew()
		{
			var o = new CKTerminVSezone(Master.DataManagerCached);

			// The new date range is attached to objCurrent as its season. If objCurrent is not a
			// CKSezona, Sezona stays null.
			o.Sezona = objCurrent as DataEx.CKSezona;

			return o;
		}

		public override void LoadData(IDataObjectBase obj)
		{
			// obj must be a CKTerminVSezone. Any other type makes the cast yield null, and the
			// first property access then throws NullReferenceException.
			var a = obj as CKTerminVSezone;

			Set(dateTimePicker_TerminOd, a.TerminOd);
			Set(dateTimePicker_TerminDo, a.TerminDo);
			checkBox_LastMinute.Checked = a.LastMinute;
			checkBox_SDovolena.Checked = a.SdovolenaXML;
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			var a = obj as CKTerminVSezone;

			// All four fields are overwritten with no check of their own, because validation lives
			// in CheckData.
			a.TerminOd = Get(dateTimePicker_TerminOd);
			a.TerminDo = Get(dateTimePicker_TerminDo);
			a.LastMinute = checkBox_LastMinute.Checked;
			a.SdovolenaXML = checkBox_SDovolena.Checked;
		}

        /// <summary>
        /// The start must be strictly earlier than the end. Equal values are rejected, for example
        /// 1 July to 1 July fails. Canceling skips this check.
        /// </summary>
        protected override void CheckData(bool bIsCanceling)
		{
			if (bIsCanceling)
				return;

			// Both dates are read through the same Get helper that SaveData uses, so the check
			// compares exactly the values that would be stored.
			var dtmOd = Get(dateTimePicker_TerminOd);
			var dtmDo = Get(dateTimePicker_TerminDo);

			// A reversed range, for example 2 July to 1 July, also fails here.
			if (dtmOd >= dtmDo)
				throw new Exception("Termín \"od\" musí být dřívější neež termín \"do\"");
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
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dateTimePicker_TerminOd = new System.Windows.Forms.DateTimePicker();
            this.checkBox_LastMinute = new System.Windows.Forms.CheckBox();
            this.dateTimePicker_TerminDo = new System.Windows.Forms.DateTimePicker();
            this.checkBox_SDovolena = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(152, 144);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(224, 144);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(64, 23);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "Storno";
            this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "Termín do:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(24, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 8;
            this.label4.Text = "Termín od:";
            // 
            // dateTimePicker_TerminOd
            // 
            this.dateTimePicker_TerminOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_TerminOd.Location = new System.Drawing.Point(88, 24);
            this.dateTimePicker_TerminOd.Name = "dateTimePicker_TerminOd";
            this.dateTimePicker_TerminOd.Size = new System.Drawing.Size(96, 20);
            this.dateTimePicker_TerminOd.TabIndex = 13;
            this.dateTimePicker_TerminOd.Value = new System.DateTime(2011, 6, 2, 19, 4, 23, 640);
            // 
            // checkBox_LastMinute
            // 
            this.checkBox_LastMinute.Location = new System.Drawing.Point(24, 80);
            this.checkBox_LastMinute.Name = "checkBox_LastMinute";
            this.checkBox_LastMinute.TabIndex = 10;
            this.checkBox_LastMinute.Text = "Last minute";
            // 
            // dateTimePicker_TerminDo
            // 
            this.dateTimePicker_TerminDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_TerminDo.Location = new System.Drawing.Point(88, 48);
            this.dateTimePicker_TerminDo.Name = "dateTimePicker_TerminDo";
            this.dateTimePicker_TerminDo.Size = new System.Drawing.Size(96, 20);
            this.dateTimePicker_TerminDo.TabIndex = 14;
            this.dateTimePicker_TerminDo.Value = new System.DateTime(2011, 6, 2, 19, 4, 23, 687);
            // 
            // checkBox_SDovolena
            // 
            this.checkBox_SDovolena.Location = new System.Drawing.Point(24, 104);
            this.checkBox_SDovolena.Name = "checkBox_SDovolena";
            this.checkBox_SDovolena.Size = new System.Drawing.Size(216, 24);
            this.checkBox_SDovolena.TabIndex = 15;
            this.checkBox_SDovolena.Text = "Zveřejnit na www.sdovolena.cz";
            // 
            // CKTerminVSezone
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(330, 184);
            this.Controls.Add(this.checkBox_SDovolena);
            this.Controls.Add(this.dateTimePicker_TerminDo);
            this.Controls.Add(this.dateTimePicker_TerminOd);
            this.Controls.Add(this.checkBox_LastMinute);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Menu = this.mainMenu1;
            this.Name = "CKTerminVSezone";
            this.Text = "Termín";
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
				Message.Error(ex);
			}
		}


		#region Button_OK_Click(object sender, System.EventArgs e)
		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			ManageOKClick();
		}
		#endregion
		#region Button_Cancel_Click(object sender, System.EventArgs e)
		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			ManageCancelClick();
		}
		#endregion

	}
}
