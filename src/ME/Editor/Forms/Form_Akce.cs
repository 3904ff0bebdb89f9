/*
 * Modal editor for one calendar event. Run and RunNew wrap the event in an AkceCombo, and
 * ProcesorInit binds every control to a getter and setter pair in a FormProcesor. The dialog then
 * runs, and the result is looked up again in the data source by the ID of the processor's data
 * object. InitializeComponent must have created the controls before ProcesorInit registers them,
 * and EndInit closes the registration.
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
    /// Editace akce (události v kalendáři webu)
    /// </summary>
    public class Form_Akce : Form, IClosingForm
    {
        private System.ComponentModel.IContainer components = null;
        private Button button_OK;
        private Button button_Cancel;
        private Label label1;
        private TextBox textBox_Nazev;
        private Label label2;
        private TextBox textBox_Anotace;
        private Label label3;
        private TextBox textBox_Zacatek;
        private Label label4;
        private TextBox textBox_Konec;
        private Label label5;
        private TextBox textBox_CenaMin;
        private Label label6;
        private TextBox textBox_CenaMax;
        private Label label7;
        private TextBox textBox_KoupitListekUrl;
        private Label label8;
        private TextBox textBox_URL;
        private Label label9;
        private TextBox textBox_Title;
        private Label label10;
        private TextBox textBox_MetaDescription;
        private Label label11;
        private ME.WinForm.ComboEx comboEx_Sablona;
        private CheckBox checkBox_Tip;

        /// <summary>
        /// Shows the modal dialog over the event together with its web address and content, and
        /// returns its stored value: the saved event after OK, the unchanged one after Storno.
        /// </summary>
        public static Akce Run(Akce akce, DataManagerCached dataSource)
        {
            using (Form_Akce form = new Form_Akce(dataSource))
            {
                // The result is read inside the using block, so the form is disposed only after
                // the lookup.
                return form.ShowEdit(AkceCombo.Create(akce));
            }
        }

        /// <summary>
        /// Opens the dialog over a new event starting today. Returns the saved event after OK, null
        /// after Storno.
        /// </summary>
        public static Akce RunNew(DataManagerCached dataSource)
        {
            var akce = AkceCombo.CreateNew(dataSource);
            // A new event starts at midnight of the current day; the end stays as CreateNew left
            // it.
            akce.Zacatek = DateTime.Today;
            using (Form_Akce form = new Form_Akce(dataSource))
            {
                return form.ShowEdit(akce);
            }
        }

        /// <summary>
        /// The dialog result is not checked here. What comes back is whatever the data source holds
        /// under the data object's ID once the dialog closes.
        /// </summary>
        private Akce ShowEdit(AkceCombo akce)
        {
            this.ProcesorInit(akce);
            base.ShowDialog();
            // The ID comes from the processor's data object rather than the argument, so it
            // reflects whatever the processor left in that object.
            return this.DataSource.SelectByID<Akce>(this.Procesor.DataObject.ID);
        }

        /// <summary>
        /// Only creates the controls and stores the caller; the form is unbound until ProcesorInit
        /// runs.
        /// </summary>
        public Form_Akce(IDataManager dataSource, IClosingForm formCaller = null)
        {
            this.DataSource = dataSource;
            this._caller = formCaller;
            this.InitializeComponent();
        }

        private void ProcesorInit(AkceCombo akce)
        {
            // The title follows the name box, and UpdateSmart on the combo object is what the
            // processor calls to store it.
            this.Procesor = new FormProcesor<AkceCombo>(this, akce)
            {
                FceTitleText = () => "Akce " + this.textBox_Nazev.Text,
                FceUpdateSmart = (k) => k.UpdateSmart()
            };
            // Název and Začátek are registered with AddItemNotNull; every other field uses
            // AddItem.
            this.Procesor.AddItemNotNull(this.textBox_Nazev, "Název", (k) => k.Nazev, (k, v) => k.Nazev = v);
            this.Procesor.AddItem(this.textBox_Anotace, "Anotace", (k) => k.Anotace, (k, v) => k.Anotace = v);
            this.Procesor.AddItemNotNull(this.textBox_Zacatek, "Začátek", (k) => k.Zacatek, (k, v) => k.Zacatek = v);
            this.Procesor.AddItem(this.textBox_Konec, "Konec", (k) => k.Konec, (k, v) => k.Konec = v);
            this.Procesor.AddItem(this.textBox_CenaMin, "Cena od", (k) => k.CenaMin, (k, v) => k.CenaMin = v);
            this.Procesor.AddItem(this.textBox_CenaMax, "Cena do", (k) => k.CenaMax, (k, v) => k.CenaMax = v);
            this.Procesor.AddItem(this.textBox_KoupitListekUrl, "Koupit lístek", (k) => k.KoupitListekUrl, (k, v) => k.KoupitListekUrl = v);
            this.Procesor.AddItem(this.textBox_URL, "URL", (k) => k.URL, (k, v) => k.URL = v);
            this.Procesor.AddItem(this.textBox_Title, "Title", (k) => k.Title, (k, v) => k.Title = v);
            this.Procesor.AddItem(this.textBox_MetaDescription, "Meta description", (k) => k.MetaDescription, (k, v) => k.MetaDescription = v);
            // The template list is queried once each time the dialog opens. The combo is sorted,
            // and "(výchozí)" is passed as the extra entry text.
            this.Procesor.AddComboItem(this.comboEx_Sablona, "Šablona", this.DataSource.SelectAll<Sablona>().ToArray(), (k) => k.Sablona, (k, v) => k.Sablona = v, "(výchozí)");
            // The check box is registered without a caption, unlike every other item.
            this.Procesor.AddItem(this.checkBox_Tip, (k) => k.Tip, (k, v) => k.Tip = v);
            // Called once, after every item has been added.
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
        /// OK and Storno close the dialog through their DialogResult values alone, and Enter and
        /// Esc map to them through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.label1 = new Label();
            this.textBox_Nazev = new TextBox();
            this.label2 = new Label();
            this.textBox_Anotace = new TextBox();
            this.label3 = new Label();
            this.textBox_Zacatek = new TextBox();
            this.label4 = new Label();
            this.textBox_Konec = new TextBox();
            this.label5 = new Label();
            this.textBox_CenaMin = new TextBox();
            this.label6 = new Label();
            this.textBox_CenaMax = new TextBox();
            this.label7 = new Label();
            this.textBox_KoupitListekUrl = new TextBox();
            this.label8 = new Label();
            this.textBox_URL = new TextBox();
            this.label9 = new Label();
            this.textBox_Title = new TextBox();
            this.label10 = new Label();
            this.textBox_MetaDescription = new TextBox();
            this.label11 = new Label();
            this.comboEx_Sablona = new ME.WinForm.ComboEx();
            this.checkBox_Tip = new CheckBox();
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
            this.label2.Text = "Anotace:";
            this.textBox_Anotace.Location = new System.Drawing.Point(18, 76);
            this.textBox_Anotace.Multiline = true;
            this.textBox_Anotace.Name = "textBox_Anotace";
            this.textBox_Anotace.Size = new System.Drawing.Size(432, 48);
            this.textBox_Anotace.TabIndex = 3;
            this.label3.Location = new System.Drawing.Point(18, 132);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(140, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Začátek:";
            this.textBox_Zacatek.Location = new System.Drawing.Point(18, 148);
            this.textBox_Zacatek.Name = "textBox_Zacatek";
            this.textBox_Zacatek.Size = new System.Drawing.Size(140, 20);
            this.textBox_Zacatek.TabIndex = 5;
            this.label4.Location = new System.Drawing.Point(164, 132);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(140, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Konec:";
            this.textBox_Konec.Location = new System.Drawing.Point(164, 148);
            this.textBox_Konec.Name = "textBox_Konec";
            this.textBox_Konec.Size = new System.Drawing.Size(140, 20);
            this.textBox_Konec.TabIndex = 7;
            this.label5.Location = new System.Drawing.Point(18, 176);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "Cena od:";
            this.textBox_CenaMin.Location = new System.Drawing.Point(18, 192);
            this.textBox_CenaMin.Name = "textBox_CenaMin";
            this.textBox_CenaMin.Size = new System.Drawing.Size(140, 20);
            this.textBox_CenaMin.TabIndex = 9;
            this.label6.Location = new System.Drawing.Point(164, 176);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 16);
            this.label6.TabIndex = 10;
            this.label6.Text = "Cena do:";
            this.textBox_CenaMax.Location = new System.Drawing.Point(164, 192);
            this.textBox_CenaMax.Name = "textBox_CenaMax";
            this.textBox_CenaMax.Size = new System.Drawing.Size(140, 20);
            this.textBox_CenaMax.TabIndex = 11;
            this.label7.Location = new System.Drawing.Point(18, 220);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(200, 16);
            this.label7.TabIndex = 12;
            this.label7.Text = "Koupit lístek (adresa):";
            this.textBox_KoupitListekUrl.Location = new System.Drawing.Point(18, 236);
            this.textBox_KoupitListekUrl.Name = "textBox_KoupitListekUrl";
            this.textBox_KoupitListekUrl.Size = new System.Drawing.Size(432, 20);
            this.textBox_KoupitListekUrl.TabIndex = 13;
            this.label8.Location = new System.Drawing.Point(18, 264);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 16);
            this.label8.TabIndex = 14;
            this.label8.Text = "URL:";
            this.textBox_URL.Location = new System.Drawing.Point(18, 280);
            this.textBox_URL.Name = "textBox_URL";
            this.textBox_URL.Size = new System.Drawing.Size(432, 20);
            this.textBox_URL.TabIndex = 15;
            this.label9.Location = new System.Drawing.Point(18, 308);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 16);
            this.label9.TabIndex = 16;
            this.label9.Text = "Title:";
            this.textBox_Title.Location = new System.Drawing.Point(18, 324);
            this.textBox_Title.Name = "textBox_Title";
            this.textBox_Title.Size = new System.Drawing.Size(432, 20);
            this.textBox_Title.TabIndex = 17;
            this.label10.Location = new System.Drawing.Point(18, 352);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(120, 16);
            this.label10.TabIndex = 18;
            this.label10.Text = "Meta description:";
            this.textBox_MetaDescription.Location = new System.Drawing.Point(18, 368);
            this.textBox_MetaDescription.Name = "textBox_MetaDescription";
            this.textBox_MetaDescription.Size = new System.Drawing.Size(432, 20);
            this.textBox_MetaDescription.TabIndex = 19;
            this.label11.Location = new System.Drawing.Point(18, 396);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 16);
            this.label11.TabIndex = 20;
            this.label11.Text = "Šablona:";
            this.comboEx_Sablona.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboEx_Sablona.Location = new System.Drawing.Point(18, 412);
            this.comboEx_Sablona.MaxDropDownItems = 40;
            this.comboEx_Sablona.Name = "comboEx_Sablona";
            this.comboEx_Sablona.ReadOnly = false;
            this.comboEx_Sablona.Size = new System.Drawing.Size(432, 21);
            this.comboEx_Sablona.Sorted = true;
            this.comboEx_Sablona.TabIndex = 21;
            this.comboEx_Sablona.Value = null;
            this.comboEx_Sablona.ValueName = "";
            this.checkBox_Tip.Location = new System.Drawing.Point(18, 442);
            this.checkBox_Tip.Name = "checkBox_Tip";
            this.checkBox_Tip.Size = new System.Drawing.Size(200, 20);
            this.checkBox_Tip.TabIndex = 22;
            this.checkBox_Tip.Text = "Tip";
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(272, 476);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 23);
            this.button_OK.TabIndex = 23;
            this.button_OK.Text = "OK";
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(350, 476);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 24;
            this.button_Cancel.Text = "Storno";
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.button_Cancel;
            base.ClientSize = new System.Drawing.Size(468, 514);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.textBox_Nazev);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.textBox_Anotace);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.textBox_Zacatek);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.textBox_Konec);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.textBox_CenaMin);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.textBox_CenaMax);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.textBox_KoupitListekUrl);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.textBox_URL);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.textBox_Title);
            base.Controls.Add(this.label10);
            base.Controls.Add(this.textBox_MetaDescription);
            base.Controls.Add(this.label11);
            base.Controls.Add(this.comboEx_Sablona);
            base.Controls.Add(this.checkBox_Tip);
            base.Controls.Add(this.button_OK);
            base.Controls.Add(this.button_Cancel);
            base.MaximizeBox = false;
            base.Name = "Form_Akce";
            this.Text = "Akce";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Null until ProcesorInit runs.
        /// </summary>
        private FormProcesor<AkceCombo> Procesor { get; set; }

        /// <summary>
        /// Serves both the template list and the final lookup by ID.
        /// </summary>
        private IDataManager DataSource { get; }

        /// <summary>
        /// Only stored by the constructor here.
        /// </summary>
        public IClosingForm _caller { get; set; }
    }
}
