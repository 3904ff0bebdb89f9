/*
 * Edits one attachment in a modal dialog. RunFormNew and RunFormEdit create the form, and ShowEdit
 * binds the attachment to a FormProcesor, shows the dialog and returns the processor's stored
 * value. The address and description boxes are bound through the processor. The address goes into
 * NoveURL rather than onto the attachment, and Ulozit, set as the save callback, writes the file
 * and the address before saving the attachment. CheckSoubor is the validation callback. The browse
 * button fills the file path and, when the address is empty, a default address.
 */
namespace ME.Editor.Forms
{
    using System;
    using FentaNex.Sys;
    using ME;
    using ME.EShop.Common;
    using ME.EShop.DataEx;
    using System.Windows.Forms;

    /// <summary>
    /// Editace přílohy
    /// </summary>
    public class PrilohaForm : Form, IClosingForm
    {
        private System.ComponentModel.IContainer components = null;
        private Button button_OK;
        private Button button_Cancel;
        private Label label1;
        private TextBox textBox_URL;
        private Label label2;
        private TextBox textBox_Popis;
        private Label label3;
        private TextBox textBox_Soubor;
        private Button button_Soubor;

        /// <summary>
        /// Opens the dialog over a new attachment. Returns the saved attachment after OK, null
        /// after Storno.
        /// </summary>
        public static Priloha RunFormNew(IDataManager dataSource, IClosingForm formCaller)
        {
            // A fresh Priloha goes down the same path as an edit; CheckSoubor and Ulozit treat ID
            // 0 as a new attachment.
            return RunFormEdit(dataSource, formCaller, new Priloha(dataSource));
        }

        /// <summary>
        /// Shows the modal dialog over the attachment and returns its stored value: the saved
        /// attachment after OK, the unchanged one after Storno, null for a new one not saved.
        /// </summary>
        public static Priloha RunFormEdit(IDataManager dataSource, IClosingForm formCaller, Priloha priloha)
        {
            using (PrilohaForm form = new PrilohaForm(dataSource, formCaller))
            {
                // The stored value is read inside the using block, before the form is disposed.
                return form.ShowEdit(priloha);
            }
        }

        private Priloha ShowEdit(Priloha priloha)
        {
            this.ProcesorInit(priloha);
            base.ShowDialog();
            return this.Procesor.DataObject.StoredValue();
        }

        public PrilohaForm(IDataManager dataSource, IClosingForm formCaller = null)
        {
            this.DataSource = dataSource;
            this._caller = formCaller;
            // The controls are created here, so ProcesorInit (called later from ShowEdit) can bind
            // to them.
            this.InitializeComponent();
        }

        private void ProcesorInit(Priloha priloha)
        {
            // The title follows the address box as typed, not the saved address.
            this.Procesor = new FormProcesor<Priloha>(this, priloha)
            {
                FceTitleText = () => "Příloha " + this.textBox_URL.Text,
                FceCheckData = this.CheckSoubor,
                FceUpdateSmart = this.Ulozit
            };
            // The setter ignores the attachment and keeps the text in NoveURL, because the address
            // lives on the separate Url record, which Ulozit updates.
            this.Procesor.AddItemNotNull(this.textBox_URL, "Adresa", (k) => k.URL, (k, v) => this.NoveURL = v);
            this.Procesor.AddItem(this.textBox_Popis, "Popis", (k) => k.Popis, (k, v) => k.Popis = v);
            this.Procesor.EndInit();
        }

        /// <summary>
        /// A new attachment cannot be stored without its file.
        /// </summary>
        private void CheckSoubor()
        {
            // Only a new attachment needs a file; an existing one with an empty path keeps its
            // stored bytes. A path of only spaces counts as empty.
            if (this.Procesor.DataObject.ID == 0 && this.textBox_Soubor.Text.Trim().Length == 0)
                throw new ExceptionMessage("Vyberte soubor přílohy.");
        }

        /// <summary>
        /// The address is a record of its own (Url): a new attachment gets a new one, an existing
        /// one has its address rewritten. A chosen file replaces the stored bytes and MIME type.
        /// </summary>
        private void Ulozit(Priloha priloha)
        {
            // An empty path means no new file, so the data and MIME type stay as they are.
            string strSoubor = this.textBox_Soubor.Text.Trim();
            if (strSoubor.Length > 0)
            {
                priloha.Data = System.IO.File.ReadAllBytes(strSoubor);
                // The MIME type is looked up from the path through the data source, not from the
                // file's bytes.
                priloha.MimeType = MimeType.FindMimeTypeForURL(this.DataSource, strSoubor);
            }
            Url url = priloha.Url;
            if (url == null)
            {
                // The new address record is saved and attached before priloha.UpdateSmart, so the
                // attachment is saved with its address already stored.
                url = new Url(UrlType.EType.Priloha, Url.GetURLFromNazev(this.NoveURL), this.DataSource);
                url.UpdateSmart();
                priloha.Url = url;
            }
            else if (url.URL != this.NoveURL)
            {
                // The address record is written only when the text differs, so an unchanged
                // address is not saved again.
                url.URL = this.NoveURL;
                url.UpdateSmart();
            }
            // New or not is read before UpdateSmart, because after the insert the ID no longer
            // shows it.
            bool bNova = priloha.ID == 0;
            priloha.UpdateSmart();
            // Insert writes the bytes itself; Update does not.
            if (!bNova && strSoubor.Length > 0) priloha.SaveData();
        }

        private void button_Soubor_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Cancelling the file dialog leaves both boxes unchanged.
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                this.textBox_Soubor.Text = dlg.FileName;
                // A typed address is kept; otherwise C:\docs\cenik.pdf gives /prilohy/cenik.pdf.
                if (this.textBox_URL.Text.Trim().Length == 0)
                    this.textBox_URL.Text = "/prilohy/" + System.IO.Path.GetFileName(dlg.FileName);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.label1 = new Label();
            this.textBox_URL = new TextBox();
            this.label2 = new Label();
            this.textBox_Popis = new TextBox();
            this.label3 = new Label();
            this.textBox_Soubor = new TextBox();
            this.button_Soubor = new Button();
            base.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(18, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Adresa:";
            this.textBox_URL.Location = new System.Drawing.Point(18, 32);
            this.textBox_URL.Name = "textBox_URL";
            this.textBox_URL.Size = new System.Drawing.Size(432, 20);
            this.textBox_URL.TabIndex = 1;
            this.label2.Location = new System.Drawing.Point(18, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Popis:";
            this.textBox_Popis.Location = new System.Drawing.Point(18, 80);
            this.textBox_Popis.Name = "textBox_Popis";
            this.textBox_Popis.Size = new System.Drawing.Size(432, 20);
            this.textBox_Popis.TabIndex = 3;
            this.label3.Location = new System.Drawing.Point(18, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Nahrát soubor:";
            this.textBox_Soubor.Location = new System.Drawing.Point(18, 128);
            this.textBox_Soubor.Name = "textBox_Soubor";
            this.textBox_Soubor.Size = new System.Drawing.Size(350, 20);
            this.textBox_Soubor.TabIndex = 5;
            this.button_Soubor.Location = new System.Drawing.Point(374, 126);
            this.button_Soubor.Name = "button_Soubor";
            this.button_Soubor.Size = new System.Drawing.Size(76, 23);
            this.button_Soubor.TabIndex = 6;
            this.button_Soubor.Text = "Procházet...";
            this.button_Soubor.Click += new EventHandler(this.button_Soubor_Click);
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(272, 168);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 23);
            this.button_OK.TabIndex = 7;
            this.button_OK.Text = "OK";
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(350, 168);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "Storno";
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.button_Cancel;
            base.ClientSize = new System.Drawing.Size(468, 206);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.textBox_URL);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.textBox_Popis);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.textBox_Soubor);
            base.Controls.Add(this.button_Soubor);
            base.Controls.Add(this.button_OK);
            base.Controls.Add(this.button_Cancel);
            base.MaximizeBox = false;
            base.Name = "PrilohaForm";
            this.Text = "Příloha";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// The address typed in the form; it is written to the Url record on save.
        /// </summary>
        private string NoveURL { get; set; }

        /// <summary>
        /// The processor is null until ShowEdit runs ProcesorInit; CheckSoubor and ShowEdit read
        /// its DataObject.
        /// </summary>
        private FormProcesor<Priloha> Procesor { get; set; }

        private IDataManager DataSource { get; }

        public IClosingForm _caller { get; set; }
    }
}
