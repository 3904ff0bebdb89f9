/*
 * A modal dialog edits one country destination: its country plus the title, URL and meta
 * description of its address. RunForm wraps the entry in a shell, and ShowEdit stores that shell
 * and calls ProcesorInit. ProcesorInit builds a FormProcesor over the shell and registers the
 * combo and three text boxes, each with a getter and setter into the shell's Country or Url part.
 * After the dialog closes, the shell's stored country is returned.
 */
namespace ME.Editor.Forms
{
    using ME;
    using ME.EShop;
    using ME.EShop.Common;
    using ME.EShop.DataEx;
    using System.Linq;
    using System.Windows.Forms;

    public class CKDestinaceCountryForm : Form, IClosingForm
    {
        private System.ComponentModel.IContainer components = null;
        private Button button_OK;
        private Button button_Cancel;
        private ME.WinForm.ComboEx comboBox_Country;
        private Label label1;
        private TextBox textBox_MetaDescription;
        private Label label4;
        private TextBox textBox_URL;
        private Label label3;
        private TextBox textBox_Title;
        private Label label2;

        /// <summary>
        /// Wraps the country in a shell, shows the modal dialog and returns the shell's stored
        /// country. The dialog is disposed only after that value has been read.
        /// </summary>
        public static CKDestinaceCountry RunForm(IDataManager dataSource, CKDestinaceCountry country, IClosingForm formCaller = null)
        {
            CKDestinaceCountryShell item = new
                CKDestinaceCountryShell(dataSource, country);
            using (CKDestinaceCountryForm form = new CKDestinaceCountryForm(dataSource, formCaller))
            {
                return form.ShowEdit(item);
            }
        }

        private CKDestinaceCountry ShowEdit(CKDestinaceCountryShell shell)
        {
            // Shell must be set first, because ProcesorInit binds the processor to it.
            this.Shell = shell;
            this.ProcesorInit();
            base.ShowDialog();
            // This is read whichever button closed the dialog; OK and Cancel only set
            // DialogResult.
            return this.Shell.Country.StoredValue();
        }

        public CKDestinaceCountryForm(IDataManager dataSource, IClosingForm formCaller = null)
        {
            this.DataSource = dataSource;
            this._caller = formCaller;
            // Only the controls are created here; no data is bound until ShowEdit runs.
            this.InitializeComponent();
        }

        private void ProcesorInit()
        {
            this.Procesor = new FormProcesor
                <CKDestinaceCountryShell>(this, this.Shell)
            { 
                FceTitleText = () => "Země",
                FceUpdateSmart = (s) => s.UpdateSmart() 
            };
            // The combo offers every Country row, reloaded each time the dialog opens.
            Country[] connectedItems = this.DataSource.SelectAll
                <Country>().ToArray();
            // No null-entry text is passed here, unlike the product form's type combo, and the
            // selected object is written straight into the shell's Country.Country.
            this.Procesor.AddComboItem(this.comboBox_Country,
                "Země", 
                connectedItems, 
                (c) => c.Country.Country,
                (c, v) => c.Country.Country = v);
            // Title, URL and meta description all go to the shell's Url part, not to Country.
            this.Procesor.AddItem(this.textBox_Title, "Title", (c) => c.Url.Title, (c, v) => c.Url.Title = v);
            this.Procesor.AddItem(this.textBox_URL, "URL", (c) => c.Url.URL, (c, v) => c.Url.URL = v);
            this.Procesor.AddItem(this.textBox_MetaDescription, "Meta description", (c) => c.Url.MetaDescription, (c, v) => c.Url.MetaDescription = v);
            // Runs last, after the combo and the text boxes have been registered.
            this.Procesor.EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With AcceptButton and CancelButton set, Enter and Esc close the dialog as OK and Storno.
        /// The Sorted combo lists countries alphabetically by their shown text.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.comboBox_Country = new ME.WinForm.ComboEx();
            this.label1 = new Label();
            this.textBox_MetaDescription = new TextBox();
            this.label4 = new Label();
            this.textBox_URL = new TextBox();
            this.label3 = new Label();
            this.textBox_Title = new TextBox();
            this.label2 = new Label();
            base.SuspendLayout();
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(0x110, 0x129);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(0x48, 0x17);
            this.button_OK.TabIndex = 12;
            this.button_OK.Text = "OK";
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(350, 0x129);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(0x48, 0x17);
            this.button_Cancel.TabIndex = 13;
            this.button_Cancel.Text = "Storno";
            this.comboBox_Country.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Country.Location = new System.Drawing.Point(0x12, 0x26);
            this.comboBox_Country.MaxDropDownItems = 40;
            this.comboBox_Country.Name = "comboBox_Country";
            this.comboBox_Country.ReadOnly = false;
            this.comboBox_Country.Size = new System.Drawing.Size(0x1b0, 0x15);
            this.comboBox_Country.Sorted = true;
            this.comboBox_Country.TabIndex = 14;
            this.comboBox_Country.Value = null;
            this.comboBox_Country.ValueName = "";
            this.label1.Location = new System.Drawing.Point(0x12, 0x16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 0x10);
            this.label1.TabIndex = 15;
            this.label1.Text = "Země:";
            this.textBox_MetaDescription.Location = new System.Drawing.Point(0x12, 0xc0);
            this.textBox_MetaDescription.Multiline = true;
            this.textBox_MetaDescription.Name = "textBox_MetaDescription";
            this.textBox_MetaDescription.Size = new System.Drawing.Size(0x1b0, 0x48);
            this.textBox_MetaDescription.TabIndex = 0x15;
            this.label4.Location = new System.Drawing.Point(0x12, 0xb0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 0x10);
            this.label4.TabIndex = 20;
            this.label4.Text = "Meta description:";
            this.textBox_URL.Location = new System.Drawing.Point(0x12, 0x90);
            this.textBox_URL.Name = "textBox_URL";
            this.textBox_URL.Size = new System.Drawing.Size(0x1b0, 20);
            this.textBox_URL.TabIndex = 0x13;
            this.label3.Location = new System.Drawing.Point(0x12, 0x80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 0x10);
            this.label3.TabIndex = 0x12;
            this.label3.Text = "URL:";
            this.textBox_Title.Location = new System.Drawing.Point(0x12, 0x60);
            this.textBox_Title.Name = "textBox_Title";
            this.textBox_Title.Size = new System.Drawing.Size(0x1b0, 20);
            this.textBox_Title.TabIndex = 0x11;
            this.label2.Location = new System.Drawing.Point(0x12, 0x50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 0x10);
            this.label2.TabIndex = 0x10;
            this.label2.Text = "Title:";
            
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.button_Cancel;
            base.ClientSize = new System.Drawing.Size(0x1d4, 0x158);
            base.Controls.Add(this.textBox_MetaDescription);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.textBox_URL);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.textBox_Title);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.comboBox_Country);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.button_OK);
            base.Controls.Add(this.button_Cancel);
            base.MaximizeBox = false;
            base.Name = "CKDestinaceCountryForm";
            this.Text = "Země";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// This stays null until ShowEdit sets it, just before ProcesorInit reads it.
        /// </summary>
        private CKDestinaceCountryShell Shell { get; set; }

        /// <summary>
        /// This stays null until ProcesorInit runs.
        /// </summary>
        private FormProcesor<CKDestinaceCountryShell> Procesor { get; set; }

        private IDataManager DataSource { get; }

        /// <summary>
        /// This holds the constructor's formCaller argument and has a public setter.
        /// </summary>
        public IClosingForm _caller { get; set; }
    }
}
