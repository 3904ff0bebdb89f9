/*
 * Modal editor for one photo gallery, built on the same processor pattern as the event dialog.
 * RunForm substitutes a new gallery on the master's DataManagerCached when none is given.
 * ProcesorInit binds name, author, active flag and order to that object, and after the dialog the
 * same instance is handed back instead of being read again from storage.
 */
namespace ME.Editor.Forms
{
    using ME;
    using ME.EShop;
    using ME.EShop.Common;
    using ME.EShop.DataEx;
    using System.Windows.Forms;

    /// <summary>
    /// Editace fotogalerie
    /// </summary>
    public class FotogalerieForm : Form, IClosingForm
    {
        private System.ComponentModel.IContainer components = null;
        private Button button_OK;
        private Button button_Cancel;
        private Label label1;
        private TextBox textBox_Nazev;
        private Label label2;
        private TextBox textBox_Autor;
        private CheckBox checkBox_Aktivni;
        private Label label3;
        private TextBox textBox_Poradi;

        /// <summary>
        /// Shows the modal dialog over the gallery (null means a new one) and returns it: saved
        /// after OK, unchanged after Storno.
        /// </summary>
        public static Fotogalerie RunForm(MasterInfo master, IClosingForm formCaller, Fotogalerie fotogalerie)
        {
            using (FotogalerieForm form = new FotogalerieForm(master, formCaller))
            {
                // For a null argument the caller receives the newly created instance, so it gets a
                // gallery object after either button.
                return form.ShowEdit(fotogalerie ?? new Fotogalerie(master.DataManagerCached));
            }
        }

        /// <summary>
        /// Unlike the event dialog, no ID lookup follows ShowDialog.
        /// </summary>
        private Fotogalerie ShowEdit(Fotogalerie fotogalerie)
        {
            this.ProcesorInit(fotogalerie);
            base.ShowDialog();
            // The processor writes into the gallery only when OK saves it.
            return fotogalerie;
        }

        public FotogalerieForm(MasterInfo master, IClosingForm formCaller = null)
        {
            this.Master = master;
            this._caller = formCaller;
            this.InitializeComponent();
        }

        /// <summary>
        /// Only Název uses AddItemNotNull. The check box gets a caption here, unlike in the event
        /// dialog.
        /// </summary>
        private void ProcesorInit(Fotogalerie fotogalerie)
        {
            this.Procesor = new FormProcesor<Fotogalerie>(this, fotogalerie)
            {
                FceTitleText = () => "Fotogalerie " + this.textBox_Nazev.Text,
                FceUpdateSmart = (k) => k.UpdateSmart()
            };
            this.Procesor.AddItemNotNull(this.textBox_Nazev, "Název", (k) => k.Nazev, (k, v) => k.Nazev = v);
            this.Procesor.AddItem(this.textBox_Autor, "Autor", (k) => k.Autor, (k, v) => k.Autor = v);
            this.Procesor.AddItem(this.checkBox_Aktivni, "Aktivní", (k) => k.Aktivni, (k, v) => k.Aktivni = v);
            this.Procesor.AddItem(this.textBox_Poradi, "Pořadí", (k) => k.Poradi, (k, v) => k.Poradi = v);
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
        /// The order box sits on the same row as the active check box; OK and Storno close through
        /// their DialogResult values.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.label1 = new Label();
            this.textBox_Nazev = new TextBox();
            this.label2 = new Label();
            this.textBox_Autor = new TextBox();
            this.checkBox_Aktivni = new CheckBox();
            this.label3 = new Label();
            this.textBox_Poradi = new TextBox();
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
            this.label2.Text = "Autor:";
            this.textBox_Autor.Location = new System.Drawing.Point(18, 80);
            this.textBox_Autor.Name = "textBox_Autor";
            this.textBox_Autor.Size = new System.Drawing.Size(432, 20);
            this.textBox_Autor.TabIndex = 3;
            this.checkBox_Aktivni.Location = new System.Drawing.Point(18, 112);
            this.checkBox_Aktivni.Name = "checkBox_Aktivni";
            this.checkBox_Aktivni.Size = new System.Drawing.Size(100, 20);
            this.checkBox_Aktivni.TabIndex = 4;
            this.checkBox_Aktivni.Text = "Aktivní";
            this.label3.Location = new System.Drawing.Point(160, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Pořadí:";
            this.textBox_Poradi.Location = new System.Drawing.Point(222, 112);
            this.textBox_Poradi.Name = "textBox_Poradi";
            this.textBox_Poradi.Size = new System.Drawing.Size(60, 20);
            this.textBox_Poradi.TabIndex = 6;
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(272, 150);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 23);
            this.button_OK.TabIndex = 7;
            this.button_OK.Text = "OK";
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(350, 150);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "Storno";
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.button_Cancel;
            base.ClientSize = new System.Drawing.Size(468, 188);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.textBox_Nazev);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.textBox_Autor);
            base.Controls.Add(this.checkBox_Aktivni);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.textBox_Poradi);
            base.Controls.Add(this.button_OK);
            base.Controls.Add(this.button_Cancel);
            base.MaximizeBox = false;
            base.Name = "FotogalerieForm";
            this.Text = "Fotogalerie";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private FormProcesor<Fotogalerie> Procesor { get; set; }

        /// <summary>
        /// Set by the constructor; RunForm uses its master argument directly.
        /// </summary>
        private MasterInfo Master { get; }

        /// <summary>
        /// Only stored by the constructor here.
        /// </summary>
        public IClosingForm _caller { get; set; }
    }
}
