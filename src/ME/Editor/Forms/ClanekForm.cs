/*
 * Edits an article in a modal dialog, either an existing one or a new one in a group. Both entry
 * points wrap the article in a ClanekShell and pass it to ShowEdit. ShowEdit binds the fields
 * through a FormProcesor and shows the dialog. It then re-reads the article from the data source
 * by the shell's ID, so the caller gets what is stored rather than what the controls show. Storing
 * the data is left to the FormProcesor; this class only wires the controls and reads the result
 * back.
 */
namespace ME.Editor.Forms
{
    using System;
    using System.Linq;
    using ME;
    using ME.EShop.Common;
    using ME.EShop.DataEx;
    using System.Windows.Forms;

    /// <summary>
    /// Editace článku
    /// </summary>
    public class ClanekForm : Form, IClosingForm
    {
        private System.ComponentModel.IContainer components = null;
        private Button button_OK;
        private Button button_Cancel;
        private Label label1;
        private TextBox textBox_Nazev;
        private Label label2;
        private TextBox textBox_Title;
        private Label label3;
        private TextBox textBox_Anotace;
        private Label label4;
        private TextBox textBox_AuthorName;
        private Label label5;
        private TextBox textBox_MetaDescription;
        private Label label6;
        private TextBox textBox_DatumClanku;
        private Label label7;
        private TextBox textBox_DatumZobrazovatOd;
        private Label label8;
        private TextBox textBox_DatumZobrazovatDo;
        private Label label9;
        private ME.WinForm.ComboEx comboEx_Sablona;

        /// <summary>
        /// Shows the modal dialog over the article and returns its stored value: the saved
        /// article after OK, the unchanged one after Storno.
        /// </summary>
        public static Clanek RunForm(IDataManager dataSource, IClosingForm formCaller, Clanek clanek)
        {
            using (ClanekForm form = new ClanekForm(dataSource, formCaller))
            {
                // The result is read inside the using block, before the form is disposed.
                return form.ShowEdit(new ClanekShell(dataSource, clanek));
            }
        }

        /// <summary>
        /// Opens the dialog over a new article of the group, dated now and with the group's
        /// default template. Returns the saved article after OK, null after Storno.
        /// </summary>
        public static Clanek RunFormNew(IDataManager dataSource, IClosingForm formCaller, ClanekSkupina skupina)
        {
            // Built with ID 0; the group and the current time are set through the initializer.
            var shell = new ClanekShell(dataSource, 0)
            {
                SkupinaClanku = skupina,
                DatumClanku = DateTime.Now
            };
            // With a null group, the null-conditional leaves the template null instead of
            // throwing.
            shell.Sablona = skupina?.DefaultniSablona;
            using (ClanekForm form = new ClanekForm(dataSource, formCaller))
            {
                return form.ShowEdit(shell);
            }
        }

        private Clanek ShowEdit(ClanekShell shell)
        {
            this.ProcesorInit(shell);
            // The DialogResult is ignored; the outcome is judged only by what the data source
            // holds afterwards.
            base.ShowDialog();
            // The ID is read after the dialog has closed, so whatever ID the data object holds at
            // that moment is the one looked up.
            return this.DataSource.SelectByID<Clanek>(this.Procesor.DataObject.ID);
        }

        public ClanekForm(IDataManager dataSource, IClosingForm formCaller = null)
        {
            this.DataSource = dataSource;
            this._caller = formCaller;
            this.InitializeComponent();
        }

        private void ProcesorInit(ClanekShell shell)
        {
            // The title is built from the name box's current text.
            this.Procesor = new FormProcesor<ClanekShell>(this, shell)
            {
                FceTitleText = () => "Článek " + this.textBox_Nazev.Text,
                FceUpdateSmart = (k) => k.UpdateSmart()
            };
            // Only the name goes through AddItemNotNull; every other text box uses AddItem.
            this.Procesor.AddItemNotNull(this.textBox_Nazev, "Název", (k) => k.Nazev, (k, v) => k.Nazev = v);
            // Title, Anotace and MetaDescription are reached through the wrapped Clanek, while
            // Nazev and AuthorName are read on the shell itself.
            this.Procesor.AddItem(this.textBox_Title, "Title", (k) => k.Clanek.Title, (k, v) => k.Clanek.Title = v);
            this.Procesor.AddItem(this.textBox_Anotace, "Anotace", (k) => k.Clanek.Anotace, (k, v) => k.Clanek.Anotace = v);
            this.Procesor.AddItem(this.textBox_AuthorName, "Autor", (k) => k.AuthorName, (k, v) => k.AuthorName = v);
            this.Procesor.AddItem(this.textBox_MetaDescription, "Meta description", (k) => k.Clanek.MetaDescription, (k, v) => k.Clanek.MetaDescription = v);
            // The three dates are bound to the X properties, not to DatumClanku, which RunFormNew
            // sets directly.
            this.Procesor.AddItem(this.textBox_DatumClanku, "Datum článku", (k) => k.DatumClankuX, (k, v) => k.DatumClankuX = v);
            this.Procesor.AddItem(this.textBox_DatumZobrazovatOd, "Zobrazovat od", (k) => k.DatumZobrazovatOdX, (k, v) => k.DatumZobrazovatOdX = v);
            this.Procesor.AddItem(this.textBox_DatumZobrazovatDo, "Zobrazovat do", (k) => k.DatumZobrazovatDoX, (k, v) => k.DatumZobrazovatDoX = v);
            // The template list is fetched from the data source each time the form is initialized.
            this.Procesor.AddComboItem(this.comboEx_Sablona, "Šablona", this.DataSource.SelectAll<Sablona>().ToArray(), (k) => k.Sablona, (k, v) => k.Sablona = v, "(výchozí)");
            // Called once, after all items have been registered.
            this.Procesor.EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null and only base.Dispose
            // does any work.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Storno close the form through their DialogResult values; neither button has a
        /// click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.label1 = new Label();
            this.textBox_Nazev = new TextBox();
            this.label2 = new Label();
            this.textBox_Title = new TextBox();
            this.label3 = new Label();
            this.textBox_Anotace = new TextBox();
            this.label4 = new Label();
            this.textBox_AuthorName = new TextBox();
            this.label5 = new Label();
            this.textBox_MetaDescription = new TextBox();
            this.label6 = new Label();
            this.textBox_DatumClanku = new TextBox();
            this.label7 = new Label();
            this.textBox_DatumZobrazovatOd = new TextBox();
            this.label8 = new Label();
            this.textBox_DatumZobrazovatDo = new TextBox();
            this.label9 = new Label();
            this.comboEx_Sablona = new ME.WinForm.ComboEx();
            base.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(18, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Název:";
            this.textBox_Nazev.Location = new System.Drawing.Point(18, 32);
            this.textBox_Nazev.Name = "textBox_Nazev";
            this.textBox_Nazev.Size = new System.Drawing.Size(432, 20);
            this.textBox_Nazev.TabIndex = 1;
            this.label2.Location = new System.Drawing.Point(18, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Title:";
            this.textBox_Title.Location = new System.Drawing.Point(18, 76);
            this.textBox_Title.Name = "textBox_Title";
            this.textBox_Title.Size = new System.Drawing.Size(432, 20);
            this.textBox_Title.TabIndex = 3;
            this.label3.Location = new System.Drawing.Point(18, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Anotace:";
            this.textBox_Anotace.Location = new System.Drawing.Point(18, 120);
            this.textBox_Anotace.Multiline = true;
            this.textBox_Anotace.Name = "textBox_Anotace";
            this.textBox_Anotace.Size = new System.Drawing.Size(432, 64);
            this.textBox_Anotace.TabIndex = 5;
            this.label4.Location = new System.Drawing.Point(18, 192);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Autor:";
            this.textBox_AuthorName.Location = new System.Drawing.Point(18, 208);
            this.textBox_AuthorName.Name = "textBox_AuthorName";
            this.textBox_AuthorName.Size = new System.Drawing.Size(432, 20);
            this.textBox_AuthorName.TabIndex = 7;
            this.label5.Location = new System.Drawing.Point(18, 236);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "Meta description:";
            this.textBox_MetaDescription.Location = new System.Drawing.Point(18, 252);
            this.textBox_MetaDescription.Name = "textBox_MetaDescription";
            this.textBox_MetaDescription.Size = new System.Drawing.Size(432, 20);
            this.textBox_MetaDescription.TabIndex = 9;
            this.label6.Location = new System.Drawing.Point(18, 280);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(140, 16);
            this.label6.TabIndex = 10;
            this.label6.Text = "Datum článku:";
            this.textBox_DatumClanku.Location = new System.Drawing.Point(18, 296);
            this.textBox_DatumClanku.Name = "textBox_DatumClanku";
            this.textBox_DatumClanku.Size = new System.Drawing.Size(140, 20);
            this.textBox_DatumClanku.TabIndex = 11;
            this.label7.Location = new System.Drawing.Point(164, 280);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(140, 16);
            this.label7.TabIndex = 12;
            this.label7.Text = "Zobrazovat od:";
            this.textBox_DatumZobrazovatOd.Location = new System.Drawing.Point(164, 296);
            this.textBox_DatumZobrazovatOd.Name = "textBox_DatumZobrazovatOd";
            this.textBox_DatumZobrazovatOd.Size = new System.Drawing.Size(140, 20);
            this.textBox_DatumZobrazovatOd.TabIndex = 13;
            this.label8.Location = new System.Drawing.Point(310, 280);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(140, 16);
            this.label8.TabIndex = 14;
            this.label8.Text = "Zobrazovat do:";
            this.textBox_DatumZobrazovatDo.Location = new System.Drawing.Point(310, 296);
            this.textBox_DatumZobrazovatDo.Name = "textBox_DatumZobrazovatDo";
            this.textBox_DatumZobrazovatDo.Size = new System.Drawing.Size(140, 20);
            this.textBox_DatumZobrazovatDo.TabIndex = 15;
            this.label9.Location = new System.Drawing.Point(18, 324);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 16);
            this.label9.TabIndex = 16;
            this.label9.Text = "Šablona:";
            this.comboEx_Sablona.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboEx_Sablona.Location = new System.Drawing.Point(18, 340);
            this.comboEx_Sablona.MaxDropDownItems = 40;
            this.comboEx_Sablona.Name = "comboEx_Sablona";
            this.comboEx_Sablona.ReadOnly = false;
            this.comboEx_Sablona.Size = new System.Drawing.Size(432, 21);
            this.comboEx_Sablona.Sorted = true;
            this.comboEx_Sablona.TabIndex = 17;
            this.comboEx_Sablona.Value = null;
            this.comboEx_Sablona.ValueName = "";
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(272, 380);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 23);
            this.button_OK.TabIndex = 18;
            this.button_OK.Text = "OK";
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(350, 380);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 19;
            this.button_Cancel.Text = "Storno";
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.button_Cancel;
            base.ClientSize = new System.Drawing.Size(468, 418);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.textBox_Nazev);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.textBox_Title);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.textBox_Anotace);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.textBox_AuthorName);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.textBox_MetaDescription);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.textBox_DatumClanku);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.textBox_DatumZobrazovatOd);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.textBox_DatumZobrazovatDo);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.comboEx_Sablona);
            base.Controls.Add(this.button_OK);
            base.Controls.Add(this.button_Cancel);
            base.MaximizeBox = false;
            base.Name = "ClanekForm";
            this.Text = "Článek";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Stays null until ShowEdit calls ProcesorInit; ShowEdit reads its DataObject after the
        /// dialog closes.
        /// </summary>
        private FormProcesor<ClanekShell> Procesor { get; set; }

        private IDataManager DataSource { get; }

        public IClosingForm _caller { get; set; }
    }
}
