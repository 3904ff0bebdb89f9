/*
 * Edits a product variant's name and selection type in a modal dialog. The values are written back
 * to the same object only after OK, and nothing is saved to the data source here. The constructor
 * fills the type list with every EProduktVariantaTyp value except END.
 */
namespace ME.Editor.Forms
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using ME.EShop.Common;
    using ME.EShop.DataEx;

    /// <summary>
    /// Editace varianty produktu (název a typ výběru). Varianta je součástí ProduktCombo a ukládá se
    /// s produktem, formulář ji sám neukládá.
    /// </summary>
    public class ProduktVariantaComboForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button button_OK;
        private Button button_Cancel;
        private Label label1;
        private TextBox textBox_Nazev;
        private Label label2;
        private ComboBox comboBox_Typ;

        /// <summary>
        /// Shows the modal dialog over the variant; returns the edited variant after OK, null after Storno.
        /// </summary>
        public static ProduktVariantaCombo RunForm(ProduktVariantaCombo varianta, IDataManager dataSource)
        {
            using (ProduktVariantaComboForm form = new ProduktVariantaComboForm())
            {
                form.textBox_Nazev.Text = varianta.Nazev;
                form.comboBox_Typ.SelectedItem = varianta.ETyp;
                if (form.ShowDialog() != DialogResult.OK)
                    return null;
                // The name is trimmed; an empty name is accepted as it is.
                varianta.Nazev = form.textBox_Nazev.Text.Trim();
                // If no type is selected, the variant keeps its previous type.
                if (form.comboBox_Typ.SelectedItem is EProduktVariantaTyp eTyp)
                    varianta.ETyp = eTyp;
                return varianta;
            }
        }

        public ProduktVariantaComboForm()
        {
            this.InitializeComponent();
            // The enum values are boxed to object because Items.AddRange takes an object array;
            // END is left out of the choices.
            this.comboBox_Typ.Items.AddRange(Enum.GetValues(typeof(EProduktVariantaTyp)).Cast<EProduktVariantaTyp>()
                .Where(a => a != EProduktVariantaTyp.END).Cast<object>().ToArray());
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
            this.comboBox_Typ = new ComboBox();
            base.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(18, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Název:";
            this.textBox_Nazev.Location = new System.Drawing.Point(18, 32);
            this.textBox_Nazev.Name = "textBox_Nazev";
            this.textBox_Nazev.Size = new System.Drawing.Size(300, 20);
            this.textBox_Nazev.TabIndex = 1;
            this.label2.Location = new System.Drawing.Point(18, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Typ:";
            this.comboBox_Typ.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Typ.Location = new System.Drawing.Point(18, 80);
            this.comboBox_Typ.Name = "comboBox_Typ";
            this.comboBox_Typ.Size = new System.Drawing.Size(160, 21);
            this.comboBox_Typ.TabIndex = 3;
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(168, 120);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "OK";
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(246, 120);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "Storno";
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.button_Cancel;
            base.ClientSize = new System.Drawing.Size(336, 156);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.textBox_Nazev);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.comboBox_Typ);
            base.Controls.Add(this.button_OK);
            base.Controls.Add(this.button_Cancel);
            base.MaximizeBox = false;
            base.Name = "ProduktVariantaComboForm";
            this.Text = "Varianta produktu";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
