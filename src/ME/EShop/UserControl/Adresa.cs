/*
 * A WinForms control for editing one address entity: street, house number, town, postal code and
 * country. LoadData copies the entity's fields into the controls and fills the country list from
 * the entity's own data manager. SaveData writes the trimmed text and the selected country back
 * into an entity passed in by the caller. Each text edit and each country selection routes through
 * UpdateControls, which works out whether an all-empty address is currently allowed.
 */
using ME.EShop.DataEx;
using ME.Ut;
using ME.WinForm;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ME.EShop.UserControl
{
    public class Adresa : System.Windows.Forms.UserControl
    {
        bool bWholeNullAllowed = false;

        public bool WholeNullAllowed
        {
            get
            {
                return bWholeNullAllowed;
            }
            set
            {
                bWholeNullAllowed = value;
            }
        }

        public void CheckData()
        {
            if (WholeNullAllowed && IsEmpty) { }
        }

        /// <summary>
        /// True only when all four text boxes are empty by ME.Ut.Text.IsEmpty and no country is
        /// selected; for example, filling in just the postal code makes it false.
        /// </summary>
        public bool IsEmpty => ME.Ut.Text.IsEmpty(textBox_Ulice.Text) && ME.Ut.Text.IsEmpty(textBox_CP.Text) && ME.Ut.Text.IsEmpty(textBox_Obec.Text) && ME.Ut.Text.IsEmpty(textBox_PSC.Text) && comboBox_Country.Value == null;

        /// <summary>
        /// Requires adresa.DataSource to be non-null, because it is dereferenced to load the
        /// country list.
        /// </summary>
        public void LoadData(EShop.DataEx.Adresa adresa)
        {
            EShop.Common.IDataManager dataManager = adresa.DataSource;

            ME.WinForm.Util.Set(textBox_Ulice, adresa.Ulice);
            ME.WinForm.Util.Set(textBox_CP, adresa.CisloPopisne);
            ME.WinForm.Util.Set(textBox_Obec, adresa.Obec);
            ME.WinForm.Util.Set(textBox_PSC, adresa.PSC);

            // The combo is rebuilt on every load with every Country from that data manager, and
            // the address's current Country is passed in as the one to select.
            ME.WinForm.Util.SetCombo(comboBox_Country, dataManager.SelectAll<Country>().ToArray(), adresa.Country, "-- nenastaveno --");

            UpdateControls();
        }

        public void SaveData(EShop.DataEx.Adresa adresa)
        {
            adresa.Ulice = ME.WinForm.Util.GetTrim(textBox_Ulice);
            adresa.CisloPopisne = ME.WinForm.Util.GetTrim(textBox_CP);
            adresa.Obec = ME.WinForm.Util.GetTrim(textBox_Obec);
            adresa.PSC = ME.WinForm.Util.GetTrim(textBox_PSC);

            // The as cast turns any value that is not a Country into null instead of throwing, so
            // an unselected combo saves a null country.
            adresa.Country = comboBox_Country.Value as EShop.DataEx.Country;
        }

        readonly System.ComponentModel.Container components = null;

        public Adresa()
        {
            InitializeComponent();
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

        Label label1;
        System.Windows.Forms.TextBox textBox_Ulice;
        System.Windows.Forms.Label label2;
        System.Windows.Forms.TextBox textBox_CP;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.TextBox textBox_Obec;
        System.Windows.Forms.TextBox textBox_PSC;
        private Label label_PSC;
        private ME.WinForm.ComboEx comboBox_Country;
        private Label label4;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_Ulice = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_CP = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_Obec = new System.Windows.Forms.TextBox();
            this.label_PSC = new System.Windows.Forms.Label();
            this.textBox_PSC = new System.Windows.Forms.TextBox();
            this.comboBox_Country = new ME.WinForm.ComboEx();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBox_Ulice
            // 
            this.textBox_Ulice.Location = new System.Drawing.Point(40, 0);
            this.textBox_Ulice.Name = "textBox_Ulice";
            this.textBox_Ulice.Size = new System.Drawing.Size(232, 20);
            this.textBox_Ulice.TabIndex = 0;
            this.textBox_Ulice.Text = "";
            this.textBox_Ulice.TextChanged += new System.EventHandler(this.TextBox_Ulice_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Ulice:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(280, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "č.p.";
            // 
            // textBox_CP
            // 
            this.textBox_CP.Location = new System.Drawing.Point(312, 0);
            this.textBox_CP.Name = "textBox_CP";
            this.textBox_CP.Size = new System.Drawing.Size(56, 20);
            this.textBox_CP.TabIndex = 2;
            this.textBox_CP.Text = "";
            this.textBox_CP.TextChanged += new System.EventHandler(this.TextBox_CP_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(0, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Obec:";
            // 
            // textBox_Obec
            // 
            this.textBox_Obec.Location = new System.Drawing.Point(40, 24);
            this.textBox_Obec.Name = "textBox_Obec";
            this.textBox_Obec.Size = new System.Drawing.Size(328, 20);
            this.textBox_Obec.TabIndex = 4;
            this.textBox_Obec.Text = "";
            this.textBox_Obec.TextChanged += new System.EventHandler(this.TextBox_Obec_TextChanged);
            // 
            // label_PSC
            // 
            this.label_PSC.Location = new System.Drawing.Point(0, 48);
            this.label_PSC.Name = "label_PSC";
            this.label_PSC.Size = new System.Drawing.Size(100, 16);
            this.label_PSC.TabIndex = 7;
            this.label_PSC.Text = "PSČ:";
            // 
            // textBox_PSC
            // 
            this.textBox_PSC.Location = new System.Drawing.Point(40, 48);
            this.textBox_PSC.Name = "textBox_PSC";
            this.textBox_PSC.Size = new System.Drawing.Size(56, 20);
            this.textBox_PSC.TabIndex = 6;
            this.textBox_PSC.Text = "";
            this.textBox_PSC.TextChanged += new System.EventHandler(this.TextBox_PSC_TextChanged);
            // 
            // comboBox_Country
            // 
            this.comboBox_Country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Country.Location = new System.Drawing.Point(40, 72);
            this.comboBox_Country.MaxDropDownItems = 25;
            this.comboBox_Country.Name = "comboBox_Country";
            this.comboBox_Country.ReadOnly = false;
            this.comboBox_Country.Size = new System.Drawing.Size(328, 21);
            this.comboBox_Country.Sorted = true;
            this.comboBox_Country.TabIndex = 41;
            this.comboBox_Country.Value = null;
            this.comboBox_Country.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Country_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 42;
            this.label4.Text = "Země:";
            // 
            // Adresa
            // 
            this.Controls.Add(this.comboBox_Country);
            this.Controls.Add(this.textBox_PSC);
            this.Controls.Add(this.textBox_Obec);
            this.Controls.Add(this.textBox_CP);
            this.Controls.Add(this.textBox_Ulice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label_PSC);
            this.Controls.Add(this.label4);
            this.Name = "Adresa";
            this.Size = new System.Drawing.Size(368, 96);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Combines the WholeNullAllowed flag with IsEmpty. Any exception raised while reading the
        /// controls is reported through ME.Ut.Message.Error and does not escape to the event
        /// handler.
        /// </summary>
        private void UpdateControls()
        {
            try
            {
                bool bWholeNullAllowedEnabled = WholeNullAllowed && IsEmpty;
            }
            catch (Exception ex)
            {
                ME.Ut.Message.Error(ex);
            }
        }

        private void TextBox_Ulice_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void TextBox_CP_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void TextBox_Obec_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void TextBox_PSC_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void ComboBox_Country_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }
    }
}
