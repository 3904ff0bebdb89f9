/*
 * Shows sent SmsMessageSent records, newest first, in a grid where each one can be opened in a
 * detail form or deleted. The constructor builds the designer controls and configures a Bridge
 * with a load-time sort, a loader, edit, save and delete actions and five display columns. It then
 * passes the form, data manager, bridge and toolbar to a SeznamProcesor. Run creates the form,
 * lets the processor show it and disposes it afterwards.
 */
using System.Linq;
using System.Windows.Forms;
using ME.Editor;
using ME.EShop;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Seznam odeslaných SMS zpráv
    /// </summary>
    public partial class SeznamSmsZprav : Form, IClosingForm
    {
        private System.ComponentModel.IContainer components;

        private DataGridView dataGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Otevrit;
        private ToolStripButton toolStripButton_Smazat;
        private ToolStripContainer toolStripContainer1;

        /// <summary>
        /// Nastavení grid buněk a propojení jednotlivých tlačítek se zdrojem dat
        /// </summary>
        private FentaNex.Windows.Forms.DataGrid.Bridge<SmsMessageSent> Bridge { get; }

        /// <summary>
        /// Poskytuje ovládání seznamu
        /// </summary>
        private SeznamProcesor<SmsMessageSent> Procesor { get; }

        /// <summary>
        /// DataManagerCached reads through this.
        /// </summary>
        private MasterInfo Master { get; }

        /// <summary>
        /// Zdroj obsahující entity
        /// </summary>
        public DataManagerCached DataManagerCached => Master.DataManagerCached;

        public IClosingForm _caller { get; set; }

        /// <summary>
        /// Zobrazí seznam.
        /// </summary>
        public static void Run(MasterInfo master, IClosingForm caller = null)
        {
            using (var form = new SeznamSmsZprav(master, caller))
            {
                form.Procesor.ShowRun();
            }
        }


        public SeznamSmsZprav(MasterInfo master, IClosingForm caller)
        {
            this.Master = master;
            this._caller = caller;
            InitializeComponent();

            // FceSortOnLoad orders by DatumOdeslani descending and materialises an array; for
            // messages sent at 9:00 and 14:00, the 14:00 row comes first.
            this.Bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<SmsMessageSent>(this.dataGrid)
            {
                FceSortOnLoad = a => a.OrderByDescending(m => m.DatumOdeslani).ToArray()
            };
            Bridge.SetLoad(() => DataManagerCached.SelectAll<SmsMessageSent>());
            // Passes Master and this form to SmsMessageSentForm.RunForm, and whatever that call
            // returns becomes the edit delegate's result.
            Bridge.SetEdit(a => SmsMessageSentForm.RunForm(Master, this, a), this.toolStripButton_Otevrit);
            // Unlike the other actions, save is registered without a toolbar button; the toolbar
            // holds only Otevřít and Smazat.
            Bridge.SetSave(a => a.UpdateSmart());
            Bridge.SetDelete(a => a.Delete(), this.toolStripButton_Smazat);
            // Every column here gets either no setter or null, so none of them has a write-back
            // delegate; the "g" format is the general date with short time pattern.
            Bridge.AddDateTimeColumn("Odesláno", a => a.DatumOdeslani, null, "g", false, 120);
            Bridge.AddStringColumn("Okruh", a => a.OkruhNazev, 150);
            Bridge.AddStringColumn("Text", a => a.MessageText, 350);
            Bridge.AddIntColumn("Počet SMS", a => a.PocetSMS, null, 70);
            Bridge.AddDecimalColumn("Cena bez DPH", a => a.CelkovaCenaBezDPH, null, 90);
            Bridge.SetHookOnFormClosing();

            // Created only after the Bridge is fully configured.
            this.Procesor = new SeznamProcesor<SmsMessageSent>(this, DataManagerCached, this.Bridge, this.toolStrip1);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            dataGrid = new DataGridView();
            toolStrip1 = new ToolStrip();
            toolStripButton_Otevrit = new ToolStripButton();
            toolStripButton_Smazat = new ToolStripButton();
            toolStripContainer1 = new ToolStripContainer();
            ((System.ComponentModel.ISupportInitialize)dataGrid).BeginInit();
            toolStrip1.SuspendLayout();
            toolStripContainer1.ContentPanel.SuspendLayout();
            toolStripContainer1.TopToolStripPanel.SuspendLayout();
            toolStripContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // dataGrid
            // 
            dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGrid.Dock = DockStyle.Fill;
            dataGrid.Location = new System.Drawing.Point(0, 0);
            dataGrid.Name = "dataGrid";
            dataGrid.Size = new System.Drawing.Size(784, 539);
            dataGrid.TabIndex = 0;
            // 
            // toolStrip1
            // 
            toolStrip1.Dock = DockStyle.None;
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton_Otevrit, toolStripButton_Smazat });
            toolStrip1.Location = new System.Drawing.Point(3, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(412, 25);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_Otevrit
            // 
            toolStripButton_Otevrit.Name = "toolStripButton_Otevrit";
            toolStripButton_Otevrit.Size = new System.Drawing.Size(63, 22);
            toolStripButton_Otevrit.Text = "Otevřít";
            // 
            // toolStripButton_Smazat
            // 
            toolStripButton_Smazat.Name = "toolStripButton_Smazat";
            toolStripButton_Smazat.Size = new System.Drawing.Size(65, 22);
            toolStripButton_Smazat.Text = "Smazat";
            // 
            // toolStripContainer1
            // 
            toolStripContainer1.ContentPanel.AutoScroll = true;
            toolStripContainer1.ContentPanel.Controls.Add(dataGrid);
            toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(784, 539);
            toolStripContainer1.Dock = DockStyle.Fill;
            toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            toolStripContainer1.Name = "toolStripContainer1";
            toolStripContainer1.Size = new System.Drawing.Size(784, 564);
            toolStripContainer1.TabIndex = 2;
            toolStripContainer1.Text = "toolStripContainer1";
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolStrip1);
            // 
            // SeznamSmsZprav
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 564);
            Controls.Add(toolStripContainer1);
            Name = "SeznamSmsZprav";
            Text = "Odeslané SMS zprávy";
            ((System.ComponentModel.ISupportInitialize)dataGrid).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            toolStripContainer1.ContentPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.PerformLayout();
            toolStripContainer1.ResumeLayout(false);
            toolStripContainer1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
