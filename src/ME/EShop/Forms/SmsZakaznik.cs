/*
 * A Windows Forms edit dialog, built on FormEditBase, that displays one SMS customer. LoadData
 * puts the phone number into a read-only text box and fills the grid with the customer's groups
 * through SmsOkruh.FillDataGrid. CreateNew builds a fresh customer from the master's cached data
 * manager. Insert and Update hand persistence to the data object itself. SaveData reads nothing
 * back from the controls.
 */
namespace ME.EShop.Forms
{
	/// <summary>
	/// Read-only form showing an SMS customer's phone number and the message groups they joined;
	/// both controls are read-only.
	/// </summary>
	public class SmsZakaznik : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_Telefon;
        private System.Windows.Forms.Label label2;
        private ME.DataGridEx.DataGridView dataGridView_Okruhy;

        /// <summary>
        /// Getter-only, so it is set just once, in the constructor; CreateNew is its only reader
        /// here.
        /// </summary>
        private MasterInfo Master { get; }

		private readonly System.ComponentModel.Container components = null;

        /// <summary>
        /// master must not be null, because CreateNew reads its DataManagerCached.
        /// </summary>
        public SmsZakaznik(MasterInfo master)
		{
            Master = master;
            InitializeComponent();
		}

        public override ME.WinForm.IDataObjectBase CreateNew()
        {
            return new EShop.DataEx.SmsZakaznik(Master.DataManagerCached); 
        }

        public override void LoadData(ME.WinForm.IDataObjectBase obj)
        {
            // obj must be a DataEx.SmsZakaznik; any other type leaves data null, and the next line
            // throws.
            DataEx.SmsZakaznik data = obj as DataEx.SmsZakaznik;

            Set(this.textBox_Telefon, data.Telefon);

            // The grid is ReadOnly, so the rows FillDataGrid adds from data.SmsOkruhy can be
            // viewed but not edited.
            ME.EShop.DataEx.SmsOkruh.FillDataGrid(dataGridView_Okruhy, data.SmsOkruhy);
        }

        /// <summary>
        /// Both controls are read-only, so there is nothing to copy into obj and nothing to reject,
        /// whether or not bJustChecking is set.
        /// </summary>
        public override void SaveData(ME.WinForm.IDataObjectBase obj, bool bJustChecking)
        {

        }

        protected override void Insert(ME.WinForm.IDataObjectBase objData)
        {
            objData.Insert();
        }

        protected override void Update(ME.WinForm.IDataObjectBase objData)
        {
            // The list's Nová adds an unsaved row and opens it here: that one is inserted.
            if (objData.ID <= 0) objData.Insert(); else objData.Update();
        }

        protected override void DisposeMainMenu()
        {
            // mainMenu1 is created without the components container, so it is not released by
            // Dispose and must be disposed here.
            this.mainMenu1.Dispose();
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

		/// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            button_OK = new System.Windows.Forms.Button();
            button_Cancel = new System.Windows.Forms.Button();
            mainMenu1 = new System.Windows.Forms.MainMenu();
            label1 = new System.Windows.Forms.Label();
            textBox_Telefon = new System.Windows.Forms.TextBox();
            dataGridView_Okruhy = new ME.DataGridEx.DataGridView();
            label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)dataGridView_Okruhy).BeginInit();
            SuspendLayout();
            // 
            // button_OK
            // 
            button_OK.Location = new System.Drawing.Point(384, 488);
            button_OK.Name = "button_OK";
            button_OK.Size = new System.Drawing.Size(72, 23);
            button_OK.TabIndex = 4;
            button_OK.Text = "OK";
            button_OK.Click += Button_OK_Click;
            // 
            // button_Cancel
            // 
            button_Cancel.Location = new System.Drawing.Point(472, 488);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new System.Drawing.Size(72, 23);
            button_Cancel.TabIndex = 4;
            button_Cancel.Text = "Storno";
            button_Cancel.Click += Button_Cancel_Click;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(32, 24);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(64, 16);
            label1.TabIndex = 5;
            label1.Text = "Telefon:";
            label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textBox_Telefon
            // 
            textBox_Telefon.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            textBox_Telefon.Location = new System.Drawing.Point(80, 24);
            textBox_Telefon.Name = "textBox_Telefon";
            textBox_Telefon.ReadOnly = true;
            textBox_Telefon.Size = new System.Drawing.Size(144, 20);
            textBox_Telefon.TabIndex = 6;
            textBox_Telefon.Text = "";
            // 
            // dataGridView_Okruhy
            // 
            dataGridView_Okruhy.CaptionVisible = false;
            dataGridView_Okruhy.DataMember = "";
            dataGridView_Okruhy.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            dataGridView_Okruhy.Location = new System.Drawing.Point(16, 80);
            dataGridView_Okruhy.Name = "dataGridView_Okruhy";
            dataGridView_Okruhy.ReadOnly = true;
            dataGridView_Okruhy.Size = new System.Drawing.Size(528, 384);
            dataGridView_Okruhy.Sort = "";
            dataGridView_Okruhy.TabIndex = 84;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(16, 64);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(144, 16);
            label2.TabIndex = 85;
            label2.Text = "Přihlášen do okruhů:";
            // 
            // SmsZakaznik
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(570, 536);
            Controls.Add(label2);
            Controls.Add(dataGridView_Okruhy);
            Controls.Add(textBox_Telefon);
            Controls.Add(label1);
            Controls.Add(button_OK);
            Controls.Add(button_Cancel);
            Menu = mainMenu1;
            Name = "SmsZakaznik";
            Text = "SMS zákazník";
            ((System.ComponentModel.ISupportInitialize)dataGridView_Okruhy).EndInit();
            ResumeLayout(false);

        }

        protected override void UpdateControls()
        {
            try
            {
            }
            catch (System.Exception e)
            {
                ME.Ut.Message.Error(e);
            }
        }

        private void Button_OK_Click(object sender, System.EventArgs e)
        {
            // OK and Storno only forward to the base class's ManageOKClick and ManageCancelClick.
            ManageOKClick();
        }

        private void Button_Cancel_Click(object sender, System.EventArgs e)
        {
            ManageCancelClick();
        }
    }
}
