/*
 * Edits a MailDescriptor in a modal dialog. RunForm builds the form, sets its caption and calls
 * ShowEdit. ShowEdit takes the given descriptor, or a new one bound to the cached data manager,
 * and ProcesorInit wires the five text boxes and the template combo to its properties through a
 * FormProcesor. ShowEdit then shows the dialog and returns shell.StoredValue(). ProcesorInit needs
 * shell to be set first and must finish before ShowDialog.
 */
using System.Linq;
using FentaNex;
using ME.BaseForms;
using System.Drawing;
using System.Windows.Forms;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Form pro nastavení emailu
    /// </summary>
    public class MailDescriptorForm : Form, IClosingForm
    {
        /// <summary>
        /// Binds the controls to shell; it is created anew on every ProcesorInit call.
        /// </summary>
        private FormProcesor<MailDescriptor> procesor;
        private GroupBox groupBox2;
        private Label label6;
        private TextBox textBox_Predmet;
        private Combo40 comboEx_Sablona;
        private Label label5;
        private Button button_Otevrit;
        private GroupBox groupBox1;
        private TextBox textBox_Kopie;
        private Label label4;
        private TextBox textBox_Skryta;
        private TextBox textBox_Komu;
        private Label label2;
        private TextBox textBox_Odesilatel;
        private Label label1;
        private Label label3;
        private Button button_OK;
        private Button button_Cancel;
        private ME.EShop.MasterInfo Master { get; }
        /// <summary>
        /// Every lookup in ProcesorInit goes through the master's cached data manager.
        /// </summary>
        ME.EShop.Common.IDataManager DataSource { get { return Master.DataManagerCached; } }
        public IClosingForm _caller { get; set; }

        public static ME.EShop.DataEx.MailDescriptor RunForm(ME.EShop.MasterInfo master, IClosingForm formCaller, ME.EShop.DataEx.MailDescriptor mailDescr, string strText)
        {
            // The using block disposes the form once ShowEdit has returned its result.
            using (MailDescriptorForm frm = new MailDescriptorForm(master, formCaller))
            {
                frm.Text = strText;
                return frm.ShowEdit(mailDescr);
            }
        }

        /// <summary>
        /// The descriptor being edited; it stays null until ShowEdit assigns it.
        /// </summary>
        MailDescriptor shell = null;
        private System.ComponentModel.IContainer components = null;

        public MailDescriptorForm(ME.EShop.MasterInfo master, IClosingForm formCaller = null)
        {
            Master = master;
            _caller = formCaller;
            InitializeComponent();
        }

        public ME.EShop.DataEx.MailDescriptor ShowEdit(ME.EShop.DataEx.MailDescriptor group)
        {
            // A passed descriptor is edited by reference, not replaced by a new instance.
            if (group != null)
                shell = group;
            else
                shell = new ME.EShop.DataEx.MailDescriptor(DataSource);

            ProcesorInit();
            ShowDialog();
            // StoredValue is called whether the dialog ended with OK or Storno.
            return shell.StoredValue();
        }

        void ProcesorInit()
        {
            //form procesor
            procesor = new FormProcesor<MailDescriptor>(this, shell);
            procesor.FceTitleText = () => ("Nastavení emailu");
            procesor.FceUpdateSmart = (obj) => obj.UpdateSmart();

            //-preload
            Url[] urls = DataSource.SelectAll<Url>().ToArray();
            // Only templates of type Novinka are offered in the template combo.
            Sablona[] sablony = TypSablony.GetSablonyTypu(DataSource, ETypSablony.Novinka);

            //-add items
            procesor.AddItemNotNull<string>(textBox_Odesilatel, "Odesílatel", x => x.Odesilatel, (obj, val) => obj.Odesilatel = val);
            procesor.AddItemNotNull<string>(textBox_Komu, "Komu", x => x.Komu, (obj, val) => obj.Komu = val);
            procesor.AddItem<string>(textBox_Kopie, "Kopie", x => x.Kopie, (obj, val) => obj.Kopie = val);
            procesor.AddItem<string>(textBox_Skryta, "Skrytá", x => x.SkrytaKopie, (obj, val) => obj.SkrytaKopie = val);
            procesor.AddItem<string>(textBox_Predmet, "Předmět", x => x.Predmet, (obj, val) => obj.Predmet = val);

            // The combo lists the preloaded templates by Nazev and reads and writes the
            // descriptor's Sablona property.
            procesor.AddComboItem<Sablona>(comboEx_Sablona, "Šablona", sablony, x => x.Nazev, x => x.Sablona, (obj, val) => obj.Sablona = val, null);

            //-this is the last called method to run procesor!
            procesor.EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Storno carry DialogResult values and serve as AcceptButton and CancelButton, so
        /// Enter and Esc close the modal dialog.
        /// </summary>
        void InitializeComponent()
        {
            groupBox2 = new GroupBox();
            label6 = new Label();
            textBox_Predmet = new TextBox();
            comboEx_Sablona = new Combo40();
            label5 = new Label();
            button_Otevrit = new Button();
            groupBox1 = new GroupBox();
            textBox_Kopie = new TextBox();
            label4 = new Label();
            textBox_Skryta = new TextBox();
            textBox_Komu = new TextBox();
            label2 = new Label();
            textBox_Odesilatel = new TextBox();
            label1 = new Label();
            label3 = new Label();
            button_OK = new Button();
            button_Cancel = new Button();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(label6);
            groupBox2.Controls.Add(textBox_Predmet);
            groupBox2.Controls.Add(comboEx_Sablona);
            groupBox2.Controls.Add(label5);
            groupBox2.Controls.Add(button_Otevrit);
            groupBox2.Location = new Point(12, 252);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(632, 152);
            groupBox2.TabIndex = 45;
            groupBox2.TabStop = false;
            groupBox2.Text = "Zpráva";
            // 
            // label6
            // 
            label6.Location = new Point(20, 32);
            label6.Name = "label6";
            label6.Size = new Size(88, 16);
            label6.TabIndex = 39;
            label6.Text = "Předmět:";
            // 
            // textBox_Predmet
            // 
            textBox_Predmet.Location = new Point(20, 48);
            textBox_Predmet.Name = "textBox_Predmet";
            textBox_Predmet.Size = new Size(584, 20);
            textBox_Predmet.TabIndex = 38;
            // 
            // comboEx_Sablona
            // 
            comboEx_Sablona.DropDownStyle = ComboBoxStyle.DropDownList;
            comboEx_Sablona.Location = new Point(24, 104);
            comboEx_Sablona.Name = "comboEx_Sablona";
            comboEx_Sablona.ReadOnly = false;
            comboEx_Sablona.Size = new Size(504, 21);
            comboEx_Sablona.Sorted = true;
            comboEx_Sablona.TabIndex = 36;
            comboEx_Sablona.Value = null;
            comboEx_Sablona.ValueName = "";
            // 
            // label5
            // 
            label5.Location = new Point(24, 88);
            label5.Name = "label5";
            label5.Size = new Size(123, 16);
            label5.TabIndex = 37;
            label5.Text = "Šablona:";
            // 
            // button_Otevrit
            // 
            button_Otevrit.Location = new Point(536, 104);
            button_Otevrit.Name = "button_Otevrit";
            button_Otevrit.Size = new Size(75, 23);
            button_Otevrit.TabIndex = 39;
            button_Otevrit.Text = "Otevřít";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(textBox_Kopie);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(textBox_Skryta);
            groupBox1.Controls.Add(textBox_Komu);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(textBox_Odesilatel);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(label3);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(632, 232);
            groupBox1.TabIndex = 44;
            groupBox1.TabStop = false;
            groupBox1.Text = "Mailové adresy";
            // 
            // textBox_Kopie
            // 
            textBox_Kopie.Location = new Point(24, 136);
            textBox_Kopie.Name = "textBox_Kopie";
            textBox_Kopie.Size = new Size(584, 20);
            textBox_Kopie.TabIndex = 13;
            // 
            // label4
            // 
            label4.Location = new Point(24, 168);
            label4.Name = "label4";
            label4.Size = new Size(88, 16);
            label4.TabIndex = 16;
            label4.Text = "Skrytá:";
            // 
            // textBox_Skryta
            // 
            textBox_Skryta.Location = new Point(24, 184);
            textBox_Skryta.Name = "textBox_Skryta";
            textBox_Skryta.Size = new Size(584, 20);
            textBox_Skryta.TabIndex = 15;
            // 
            // textBox_Komu
            // 
            textBox_Komu.Location = new Point(24, 88);
            textBox_Komu.Name = "textBox_Komu";
            textBox_Komu.Size = new Size(584, 20);
            textBox_Komu.TabIndex = 11;
            // 
            // label2
            // 
            label2.Location = new Point(24, 72);
            label2.Name = "label2";
            label2.Size = new Size(64, 16);
            label2.TabIndex = 12;
            label2.Text = "Komu:";
            // 
            // textBox_Odesilatel
            // 
            textBox_Odesilatel.Location = new Point(24, 40);
            textBox_Odesilatel.Name = "textBox_Odesilatel";
            textBox_Odesilatel.Size = new Size(584, 20);
            textBox_Odesilatel.TabIndex = 9;
            // 
            // label1
            // 
            label1.Location = new Point(24, 24);
            label1.Name = "label1";
            label1.Size = new Size(112, 16);
            label1.TabIndex = 10;
            label1.Text = "Odesílatel:";
            // 
            // label3
            // 
            label3.Location = new Point(24, 120);
            label3.Name = "label3";
            label3.Size = new Size(88, 16);
            label3.TabIndex = 14;
            label3.Text = "Kopie:";
            // 
            // button_OK
            // 
            button_OK.DialogResult = DialogResult.OK;
            button_OK.Location = new Point(473, 428);
            button_OK.Name = "button_OK";
            button_OK.Size = new Size(72, 23);
            button_OK.TabIndex = 42;
            button_OK.Text = "OK";
            // 
            // button_Cancel
            // 
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new Point(551, 428);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new Size(72, 23);
            button_Cancel.TabIndex = 43;
            button_Cancel.Text = "Storno";
            // 
            // MailDescriptorForm
            // 
            AcceptButton = button_OK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button_Cancel;
            ClientSize = new Size(660, 466);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Controls.Add(button_OK);
            Controls.Add(button_Cancel);
            MaximizeBox = false;
            Name = "MailDescriptorForm";
            Text = "Nastavení emailu";
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
