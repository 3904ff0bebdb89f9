/*
 * Shows a sent SMS message in a modal dialog: its text, its send time and the customers it went
 * to. RunForm or ShowEdit puts the message in shell. ProcesorInit then binds it to the controls
 * through a FormProcesor and a customer grid bridge, and ShowDialog runs the form. The lambdas
 * registered in ProcesorInit read shell later, so shell has to be set before ProcesorInit runs.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using FentaNex;
using System.Collections.Generic;
using System.Drawing;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Form pro zobrazení odeslané SMS zprávy
    /// </summary>
    public class SmsMessageSentForm : Form, IClosingForm
    {
        /// <summary>
        /// Built in ProcesorInit, so it is null until ShowEdit runs. Its rows map each sent-user
        /// link of the message to that link's customer, so a message with no links gives an empty
        /// grid. Opening a row shows the customer in its own form, disposes that form after it
        /// closes, and hands back the same object.
        /// </summary>
        private FentaNex.Windows.Forms.DataGrid.Bridge<ME.EShop.DataEx.SmsZakaznik> bridgeZakaznici;
        private DataGridView dataGridView_Zakaznici;
        private TextBox textBox_Zprava;
        private Label label;
        private Button button_OK;
        private Button button_Cancel;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripContainer toolStripContainer1;
        private ToolStripButton toolStripButton_OtevritZakaznika;
        private GroupBox groupBox_Zakaznici;
        private Label label1;
        private TextBox textBox_Odeslano;
        /// <summary>
        /// Set once in the constructor; DataSource reads its cached data manager again on each
        /// access.
        /// </summary>
        private ME.EShop.MasterInfo Master { get; }
        private FormProcesor<ME.EShop.DataEx.SmsMessageSent> Procesor { get; set; }
        private ME.EShop.Common.IDataManager DataSource { get { return Master.DataManagerCached; } }
        public IClosingForm _caller { get; set; }

        /// <summary>
        /// The using block disposes the form after ShowEdit has returned the stored value.
        /// </summary>
        public static ME.EShop.DataEx.SmsMessageSent RunForm(ME.EShop.MasterInfo master, IClosingForm formCaller, ME.EShop.DataEx.SmsMessageSent typ)
        {
            using (SmsMessageSentForm frm = new SmsMessageSentForm(master, formCaller))
            {
                return frm.ShowEdit(typ);
            }
        }

        /// <summary>
        /// The message being shown. It is null until ShowEdit sets it, and the grid's row lambda
        /// reads it again every time it runs.
        /// </summary>
        ME.EShop.DataEx.SmsMessageSent shell = null;
        private System.ComponentModel.IContainer components = null;

        public SmsMessageSentForm(ME.EShop.MasterInfo master, IClosingForm formCaller = null)
        {
            Master = master;
            _caller = formCaller;
            // The controls are created here, before ShowEdit, because ProcesorInit binds to them.
            InitializeComponent();
        }

        public ME.EShop.DataEx.SmsMessageSent ShowEdit(ME.EShop.DataEx.SmsMessageSent typ)
        {
            // A null message starts a new one on the cached data manager.
            if (typ != null)
                shell = typ;
            else
                shell = new ME.EShop.DataEx.SmsMessageSent(DataSource);

            // ProcesorInit reads shell directly and through the customer bridge, so shell must be
            // set first.
            ProcesorInit();
            // Blocks until the dialog closes. Enter and Escape act as OK and Storno through
            // AcceptButton and CancelButton.
            ShowDialog();
            // The value is returned whatever the dialog result was.
            return shell.StoredValue();
        }

        void ProcesorInit()
        {
            //form procesor
            Procesor = new FormProcesor<SmsMessageSent>(this, shell);
            // The title is built each time it is requested, so it follows the current message
            // text, trimmed. An empty text gives a title ending in empty quotes.
            Procesor.FceTitleText = () => ("Odeslaná SMS zpráva \"" + textBox_Zprava.Text.Trim() + "\"");
            Procesor.FceUpdateSmart = (obj) => obj.UpdateSmart();

            //-prepare bridge & preloads
            bridgeZakaznici = SmsZakaznik.CreateGridVewBridge(dataGridView_Zakaznici, DataSource, () => shell.Kids_SmsMessagesUsersSent.Select(x => x.SmsZakaznik).ToArray(), (a) => { using (var f = new ME.EShop.Forms.SmsZakaznik(Master)) f.ShowEdit(a, null); return a; }, null, null, toolStripButton_OtevritZakaznika, null, null);

            //-add items
            Procesor.AddItemBridge(bridgeZakaznici, "Zákazníci");
            // Message text and send time pass null where the email form passes a setter.
            Procesor.AddItemNotNull<string>(textBox_Zprava, "Text", x => x.MessageText, null);
            Procesor.AddItemNotNull<DateTime>(textBox_Odeslano, "Odesláno", x => x.DatumOdeslani, null);

            //-sizers
            Procesor.JoinWidth(textBox_Zprava);
            // These sizers are registered before EndInit, which must remain the last call.
            Procesor.JoinWidthHeight(groupBox_Zakaznici);
            Procesor.JoinXY(button_OK);
            Procesor.JoinXY(button_Cancel);

            //-this is the last called method to run procesor!
            Procesor.EndInit();
        }

        /// <summary>
        /// InitializeComponent never assigns components, so the base call does the freeing here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on each container while the controls are built and resumed at the
        /// end, so children are laid out once. The customer grid is read-only.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmsMessageSentForm));
            this.dataGridView_Zakaznici = new System.Windows.Forms.DataGridView();
            this.textBox_Zprava = new System.Windows.Forms.TextBox();
            this.label = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton_OtevritZakaznika = new System.Windows.Forms.ToolStripButton();
            this.groupBox_Zakaznici = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_Odeslano = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Zakaznici)).BeginInit();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox_Zakaznici.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_Zakaznici
            // 
            this.dataGridView_Zakaznici.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Zakaznici.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_Zakaznici.Name = "dataGridView_Zakaznici";
            this.dataGridView_Zakaznici.ReadOnly = true;
            this.dataGridView_Zakaznici.Size = new System.Drawing.Size(514, 181);
            this.dataGridView_Zakaznici.TabIndex = 92;
            // 
            // textBox_Zprava
            // 
            this.textBox_Zprava.Location = new System.Drawing.Point(12, 25);
            this.textBox_Zprava.Multiline = true;
            this.textBox_Zprava.Name = "textBox_Zprava";
            this.textBox_Zprava.Size = new System.Drawing.Size(520, 88);
            this.textBox_Zprava.TabIndex = 91;
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(12, 9);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(136, 16);
            this.label.TabIndex = 90;
            this.label.Text = "Text zprávy:";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(347, 398);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 23);
            this.button_OK.TabIndex = 88;
            this.button_OK.Text = "OK";
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(435, 398);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 89;
            this.button_Cancel.Text = "Storno";
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dataGridView_Zakaznici);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(514, 181);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 16);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(514, 206);
            this.toolStripContainer1.TabIndex = 96;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripButton_OtevritZakaznika});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(134, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(59, 22);
            this.toolStripLabel1.Text = "Zákazníci:";
            // 
            // toolStripButton_OtevritZakaznika
            // 
            this.toolStripButton_OtevritZakaznika.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_OtevritZakaznika.Image")));
            this.toolStripButton_OtevritZakaznika.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_OtevritZakaznika.Name = "toolStripButton_OtevritZakaznika";
            this.toolStripButton_OtevritZakaznika.Size = new System.Drawing.Size(63, 22);
            this.toolStripButton_OtevritZakaznika.Text = "Otevřít";
            // 
            // groupBox_Zakaznici
            // 
            this.groupBox_Zakaznici.Controls.Add(this.toolStripContainer1);
            this.groupBox_Zakaznici.Location = new System.Drawing.Point(12, 167);
            this.groupBox_Zakaznici.Name = "groupBox_Zakaznici";
            this.groupBox_Zakaznici.Size = new System.Drawing.Size(520, 225);
            this.groupBox_Zakaznici.TabIndex = 96;
            this.groupBox_Zakaznici.TabStop = false;
            this.groupBox_Zakaznici.Text = "Posláno zákazníkům";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 130);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 16);
            this.label1.TabIndex = 97;
            this.label1.Text = "Odesláno:";
            // 
            // textBox_Odeslano
            // 
            this.textBox_Odeslano.Location = new System.Drawing.Point(73, 127);
            this.textBox_Odeslano.Name = "textBox_Odeslano";
            this.textBox_Odeslano.Size = new System.Drawing.Size(167, 20);
            this.textBox_Odeslano.TabIndex = 98;
            // 
            // SmsMessageSentForm
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(549, 443);
            this.Controls.Add(this.textBox_Odeslano);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox_Zakaznici);
            this.Controls.Add(this.textBox_Zprava);
            this.Controls.Add(this.label);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Name = "SmsMessageSentForm";
            this.Text = "Odeslaná zpráva";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Zakaznici)).EndInit();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox_Zakaznici.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
