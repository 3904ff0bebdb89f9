/*
 * Edits the single SMS gateway settings row in a fixed-size modal dialog built on FormEditBase.
 * RunForm fetches the row through SmsNastaveni.GetNastaveni and passes it to ShowEdit. LoadData
 * and SaveData move values between the row and three text boxes, and Insert and Update hand
 * storing over to the row itself. Kredit is only displayed: it is loaded, but never written back.
 */
namespace ME.EShop.Forms
{
	/// <summary>
	/// Settings of the SMS gateway account: user name and password (stored encoded by the data
	/// class), and the remaining credit, which is shown read-only.
	/// </summary>
	public class SmsNastaveniForm : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_UserName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_Password;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Kredit;

		private MasterInfo Master { get; }

		private readonly System.ComponentModel.Container components = null;

		/// <summary>
		/// Opens the settings row (created empty on first use) in the modal dialog.
		/// </summary>
		public static void RunForm(MasterInfo master)
		{
			using (var form = new SmsNastaveniForm(master))
			{
				form.ShowEdit(DataEx.SmsNastaveni.GetNastaveni(master.DataManagerCached), null);
			}
		}

		public SmsNastaveniForm(MasterInfo master)
		{
			Master = master;
			InitializeComponent();
		}

		public override ME.WinForm.IDataObjectBase CreateNew()
		{
			// The new row is tied to the same cached data manager that RunForm reads from.
			return new DataEx.SmsNastaveni(Master.DataManagerCached);
		}

		public override void LoadData(ME.WinForm.IDataObjectBase obj)
		{
			// obj must be a SmsNastaveni; any other type gives null here, and the next line then
			// throws NullReferenceException.
			DataEx.SmsNastaveni data = obj as DataEx.SmsNastaveni;

			Set(this.textBox_UserName, data.UserName);
			Set(this.textBox_Password, data.Password);
			// N2 gives two decimals with the current culture's separators, for example 150 shows
			// as 150.00 under en-US.
			Set(this.textBox_Kredit, data.Kredit.ToString("N2"));
		}

		public override void SaveData(ME.WinForm.IDataObjectBase obj, bool bJustChecking)
		{
			DataEx.SmsNastaveni data = obj as DataEx.SmsNastaveni;

			// Values are trimmed, so " abc " is stored as "abc"; both fields are written whatever
			// bJustChecking says.
			data.UserName = GetTrim(this.textBox_UserName);
			data.Password = GetTrim(this.textBox_Password);
		}

		/// <summary>
		/// Both Insert and Update leave storing entirely to the row's own methods.
		/// </summary>
		protected override void Insert(ME.WinForm.IDataObjectBase objData)
		{
			objData.Insert();
		}

		protected override void Update(ME.WinForm.IDataObjectBase objData)
		{
			objData.Update();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			button_OK = new System.Windows.Forms.Button();
			button_Cancel = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			textBox_UserName = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			textBox_Password = new System.Windows.Forms.TextBox();
			label3 = new System.Windows.Forms.Label();
			textBox_Kredit = new System.Windows.Forms.TextBox();
			SuspendLayout();
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(24, 24);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(120, 16);
			label1.TabIndex = 0;
			label1.Text = "Uživatelské jméno:";
			// 
			// textBox_UserName
			// 
			textBox_UserName.Location = new System.Drawing.Point(152, 22);
			textBox_UserName.Name = "textBox_UserName";
			textBox_UserName.Size = new System.Drawing.Size(200, 20);
			textBox_UserName.TabIndex = 1;
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(24, 56);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(120, 16);
			label2.TabIndex = 2;
			label2.Text = "Heslo:";
			// 
			// textBox_Password
			// 
			textBox_Password.Location = new System.Drawing.Point(152, 54);
			textBox_Password.Name = "textBox_Password";
			textBox_Password.PasswordChar = '*';
			textBox_Password.Size = new System.Drawing.Size(200, 20);
			textBox_Password.TabIndex = 3;
			// 
			// label3
			// 
			label3.Location = new System.Drawing.Point(24, 88);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(120, 16);
			label3.TabIndex = 4;
			label3.Text = "Kredit:";
			// 
			// textBox_Kredit
			// 
			textBox_Kredit.Location = new System.Drawing.Point(152, 86);
			textBox_Kredit.Name = "textBox_Kredit";
			textBox_Kredit.ReadOnly = true;
			textBox_Kredit.Size = new System.Drawing.Size(100, 20);
			textBox_Kredit.TabIndex = 5;
			// 
			// button_OK
			// 
			button_OK.Location = new System.Drawing.Point(200, 128);
			button_OK.Name = "button_OK";
			button_OK.Size = new System.Drawing.Size(72, 23);
			button_OK.TabIndex = 6;
			button_OK.Text = "OK";
			button_OK.Click += Button_OK_Click;
			// 
			// button_Cancel
			// 
			button_Cancel.Location = new System.Drawing.Point(280, 128);
			button_Cancel.Name = "button_Cancel";
			button_Cancel.Size = new System.Drawing.Size(72, 23);
			button_Cancel.TabIndex = 7;
			button_Cancel.Text = "Storno";
			button_Cancel.Click += Button_Cancel_Click;
			// 
			// SmsNastaveni
			// 
			AcceptButton = button_OK;
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			CancelButton = button_Cancel;
			ClientSize = new System.Drawing.Size(376, 168);
			Controls.Add(label1);
			Controls.Add(textBox_UserName);
			Controls.Add(label2);
			Controls.Add(textBox_Password);
			Controls.Add(label3);
			Controls.Add(textBox_Kredit);
			Controls.Add(button_OK);
			Controls.Add(button_Cancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SmsNastaveni";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Nastavení SMS";
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion

		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			// The base class does the saving and closing for OK, and ManageCancelClick below does
			// the same for Storno.
			ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			ManageCancelClick();
		}
	}
}
