/*
 * A modal dialog that edits the name of one accessory group. RunForm creates the form and disposes
 * it on return. ShowEdit binds the group to a FormProcesor, shows the dialog, and returns the
 * processor's stored value. The name box is bound to Nazev as a required item, and the processor
 * gets its title text and its save step from the lambdas set in ProcesorInit.
 */
namespace ME.Editor.Forms
{
    using ME;
    using ME.EShop.Common;
    using ME.EShop.DataEx;
    using System.Windows.Forms;

    /// <summary>
    /// Editace skupiny doplňků
    /// </summary>
    public class SkupinaDoplnkuForm : Form, IClosingForm
    {
        private System.ComponentModel.IContainer components = null;
        private Button button_OK;
        private Button button_Cancel;
        private Label label1;
        private TextBox textBox_Nazev;

        /// <summary>
        /// Shows the modal dialog over the group and returns its stored value: the saved
        /// group after OK, the unchanged one after Storno, null for a new one not saved.
        /// </summary>
        public static SkupinaDoplnku RunForm(IDataManager dataSource, IClosingForm formCaller, SkupinaDoplnku skupina)
        {
            using (SkupinaDoplnkuForm form = new SkupinaDoplnkuForm(dataSource, formCaller))
            {
                return form.ShowEdit(skupina);
            }
        }

        private SkupinaDoplnku ShowEdit(SkupinaDoplnku skupina)
        {
            // The processor must be set up before ShowDialog, because the dialog runs against its
            // bindings.
            this.ProcesorInit(skupina);
            base.ShowDialog();
            // The DialogResult is not checked; the return value depends only on what the
            // processor's data object reports as stored.
            return this.Procesor.DataObject.StoredValue();
        }

        public SkupinaDoplnkuForm(IDataManager dataSource, IClosingForm formCaller = null)
        {
            this.DataSource = dataSource;
            this._caller = formCaller;
            this.InitializeComponent();
        }

        private void ProcesorInit(SkupinaDoplnku skupina)
        {
            // The title lambda reads the text box each time it is invoked, so the title shows the
            // name as currently typed rather than the saved one.
            this.Procesor = new FormProcesor<SkupinaDoplnku>(this, skupina)
            {
                FceTitleText = () => "Skupina doplňků " + this.textBox_Nazev.Text,
                FceUpdateSmart = (k) => k.UpdateSmart()
            };
            this.Procesor.AddItemNotNull(this.textBox_Nazev, "Název", (k) => k.Nazev, (k, v) => k.Nazev = v);
            // EndInit is called only after every item has been added.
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
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(272, 72);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 23);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "OK";
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(350, 72);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "Storno";
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.button_Cancel;
            base.ClientSize = new System.Drawing.Size(468, 110);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.textBox_Nazev);
            base.Controls.Add(this.button_OK);
            base.Controls.Add(this.button_Cancel);
            base.MaximizeBox = false;
            base.Name = "SkupinaDoplnkuForm";
            this.Text = "Skupina doplňků";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private FormProcesor<SkupinaDoplnku> Procesor { get; set; }

        private IDataManager DataSource { get; }

        public IClosingForm _caller { get; set; }
    }
}
