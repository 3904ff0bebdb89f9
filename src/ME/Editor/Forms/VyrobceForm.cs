/*
 * A modal dialog that edits a manufacturer's name, web address, description and priority. RunForm
 * creates the form, runs ShowEdit and disposes the form when it returns. ShowEdit binds the
 * manufacturer to a FormProcesor, shows the dialog, and then returns the processor's stored value.
 * ProcesorInit binds each text box to one property: the name is registered as a required item, the
 * other three as plain items, and EndInit finishes the setup.
 */
namespace ME.Editor.Forms
{
    using ME;
    using ME.EShop.Common;
    using ME.EShop.DataEx;
    using System.Windows.Forms;

    /// <summary>
    /// Editace výrobce
    /// </summary>
    public class VyrobceForm : Form, IClosingForm
    {
        private System.ComponentModel.IContainer components = null;
        private Button button_OK;
        private Button button_Cancel;
        private Label label1;
        private TextBox textBox_Nazev;
        private Label label2;
        private TextBox textBox_Web;
        private Label label3;
        private TextBox textBox_Popis;
        private Label label4;
        private TextBox textBox_Priorita;

        /// <summary>
        /// Shows the modal dialog over the manufacturer and returns its stored value: the saved
        /// manufacturer after OK, the unchanged one after Storno, null for a new one not saved.
        /// </summary>
        public static Vyrobce RunForm(IDataManager dataSource, Vyrobce vyrobce)
        {
            using (VyrobceForm form = new VyrobceForm(dataSource))
            {
                return form.ShowEdit(vyrobce);
            }
        }

        private Vyrobce ShowEdit(Vyrobce vyrobce)
        {
            this.ProcesorInit(vyrobce);
            // ShowDialog's result is ignored; the outcome is read from the processor's data object
            // instead.
            base.ShowDialog();
            return this.Procesor.DataObject.StoredValue();
        }

        public VyrobceForm(IDataManager dataSource, IClosingForm formCaller = null)
        {
            this.DataSource = dataSource;
            this._caller = formCaller;
            // The processor is not built here but later, in ShowEdit, so the text boxes it binds
            // already exist by then.
            this.InitializeComponent();
        }

        private void ProcesorInit(Vyrobce vyrobce)
        {
            // The title lambda reads the name box each time it is invoked, so the title follows
            // the name as it is typed.
            this.Procesor = new FormProcesor<Vyrobce>(this, vyrobce)
            {
                FceTitleText = () => "Výrobce " + this.textBox_Nazev.Text,
                FceUpdateSmart = (k) => k.UpdateSmart()
            };
            // Only the name is registered through AddItemNotNull; web, description and priority go
            // through plain AddItem.
            this.Procesor.AddItemNotNull(this.textBox_Nazev, "Název", (k) => k.Nazev, (k, v) => k.Nazev = v);
            this.Procesor.AddItem(this.textBox_Web, "Web", (k) => k.Web, (k, v) => k.Web = v);
            this.Procesor.AddItem(this.textBox_Popis, "Popis", (k) => k.Popis, (k, v) => k.Popis = v);
            this.Procesor.AddItem(this.textBox_Priorita, "Priorita", (k) => k.Priorita, (k, v) => k.Priorita = v);
            // EndInit must follow the last AddItem, so any new field has to be added above this
            // call.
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

        private void InitializeComponent()
        {
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.label1 = new Label();
            this.textBox_Nazev = new TextBox();
            this.label2 = new Label();
            this.textBox_Web = new TextBox();
            this.label3 = new Label();
            this.textBox_Popis = new TextBox();
            this.label4 = new Label();
            this.textBox_Priorita = new TextBox();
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
            this.label2.Location = new System.Drawing.Point(18, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Web:";
            this.textBox_Web.Location = new System.Drawing.Point(18, 80);
            this.textBox_Web.Name = "textBox_Web";
            this.textBox_Web.Size = new System.Drawing.Size(432, 20);
            this.textBox_Web.TabIndex = 3;
            this.label3.Location = new System.Drawing.Point(18, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Popis:";
            this.textBox_Popis.Location = new System.Drawing.Point(18, 128);
            this.textBox_Popis.Multiline = true;
            this.textBox_Popis.Name = "textBox_Popis";
            this.textBox_Popis.Size = new System.Drawing.Size(432, 96);
            this.textBox_Popis.TabIndex = 5;
            this.label4.Location = new System.Drawing.Point(18, 238);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Priorita:";
            this.textBox_Priorita.Location = new System.Drawing.Point(80, 236);
            this.textBox_Priorita.Name = "textBox_Priorita";
            this.textBox_Priorita.Size = new System.Drawing.Size(60, 20);
            this.textBox_Priorita.TabIndex = 7;
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(272, 272);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 23);
            this.button_OK.TabIndex = 8;
            this.button_OK.Text = "OK";
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(350, 272);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 9;
            this.button_Cancel.Text = "Storno";
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.button_Cancel;
            base.ClientSize = new System.Drawing.Size(468, 310);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.textBox_Nazev);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.textBox_Web);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.textBox_Popis);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.textBox_Priorita);
            base.Controls.Add(this.button_OK);
            base.Controls.Add(this.button_Cancel);
            base.MaximizeBox = false;
            base.Name = "VyrobceForm";
            this.Text = "Výrobce";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private FormProcesor<Vyrobce> Procesor { get; set; }

        private IDataManager DataSource { get; }

        public IClosingForm _caller { get; set; }
    }
}
