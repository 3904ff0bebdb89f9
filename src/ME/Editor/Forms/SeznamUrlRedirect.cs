/*
 * Lists URLRedirect records, each pairing a source URL with a target Url entity, in an editable
 * grid. The constructor builds the controls and registers with a Bridge the load query, a factory
 * for new redirects, and save and delete actions tied to the toolbar buttons. It also adds two
 * text columns and sets up the closing hook. A SeznamProcesor created over the bridge and toolbar
 * drives the dialog from Run, and the using block disposes the form afterwards.
 */
using System.Linq;
using System.Windows.Forms;
using ME.EShop;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Seznam přesměrování starých URL na cílové adresy webu; cíl se zapisuje jako URL stránky webu
    /// (Url.FindByURL, neznámá adresa cíl smaže).
    /// </summary>
    public class SeznamUrlRedirect : Form, IClosingForm
    {
        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Nova;
        private ToolStripButton toolStripButton_UlozitZmeny;
        private ToolStripButton toolStripButton_Smazat;
        private ToolStripContainer toolStripContainer1;

        private MasterInfo Master { get; }

        /// <summary>Zdroj obsahující entity</summary>
        private DataManagerCached DataSource => Master.DataManagerCached;

        private FentaNex.Windows.Forms.DataGrid.Bridge<URLRedirect> Bridge { get; }

        private SeznamProcesor<URLRedirect> Procesor { get; }

        public IClosingForm _caller { get; set; }

        /// <summary>
        /// Zobrazí seznam.
        /// </summary>
        public static void Run(MasterInfo master, IClosingForm caller = null)
        {
            using (var form = new SeznamUrlRedirect(master, caller))
            {
                form.Procesor.ShowRun();
            }
        }

        public SeznamUrlRedirect(MasterInfo master, IClosingForm caller)
        {
            this.Master = master;
            this._caller = caller;
            InitializeComponent();

            this.Bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<URLRedirect>(this.dataGrid);
            Bridge.SetLoad(() => DataSource.SelectAll<URLRedirect>());
            // New redirects are created on the same cached data manager used for loading. The true
            // argument matches the payment type list.
            Bridge.SetCreate(() => new URLRedirect(DataSource), this.toolStripButton_Nova, true);
            Bridge.SetSave(a => a.UpdateSmart(), this.toolStripButton_UlozitZmeny);
            Bridge.SetDelete(a => a.Delete(), this.toolStripButton_Smazat);
            Bridge.AddStringColumn("URL", a => a.URL, (a, v) => a.URL = v, 300);
            // The cell shows the target's URL text, or nothing when TargetUrl is null. Typed text
            // is looked up with Url.FindByURL in the same data manager and the found entity is
            // stored, not the text itself. For example, entering the address of a stored page sets
            // TargetUrl to that Url, and the cell then displays that entity's URL.
            Bridge.AddStringColumn("Cíl", a => a.TargetUrl?.URL, (a, v) => a.TargetUrl = Url.FindByURL(v, DataSource), 300);
            Bridge.SetHookOnFormClosing();

            // The processor is built after all Bridge setup, so it starts from the finished column
            // and action configuration.
            this.Procesor = new SeznamProcesor<URLRedirect>(this, DataSource, this.Bridge, this.toolStrip1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            dataGrid = new DataGridView();
            toolStrip1 = new ToolStrip();
            toolStripButton_Nova = new ToolStripButton();
            toolStripButton_UlozitZmeny = new ToolStripButton();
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
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton_Nova, toolStripButton_UlozitZmeny, toolStripButton_Smazat });
            toolStrip1.Location = new System.Drawing.Point(3, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(412, 25);
            toolStrip1.TabIndex = 1;
            // 
            // toolStripButton_Nova
            // 
            toolStripButton_Nova.Name = "toolStripButton_Nova";
            toolStripButton_Nova.Size = new System.Drawing.Size(55, 22);
            toolStripButton_Nova.Text = "Nová";
            // 
            // toolStripButton_UlozitZmeny
            // 
            toolStripButton_UlozitZmeny.Name = "toolStripButton_UlozitZmeny";
            toolStripButton_UlozitZmeny.Size = new System.Drawing.Size(95, 22);
            toolStripButton_UlozitZmeny.Text = "Uložit změny";
            // 
            // toolStripButton_Smazat
            // 
            toolStripButton_Smazat.Name = "toolStripButton_Smazat";
            toolStripButton_Smazat.Size = new System.Drawing.Size(65, 22);
            toolStripButton_Smazat.Text = "Smazat";
            // 
            // toolStripContainer1
            // 
            toolStripContainer1.ContentPanel.Controls.Add(dataGrid);
            toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(784, 539);
            toolStripContainer1.Dock = DockStyle.Fill;
            toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            toolStripContainer1.Name = "toolStripContainer1";
            toolStripContainer1.Size = new System.Drawing.Size(784, 564);
            toolStripContainer1.TabIndex = 2;
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolStrip1);
            // 
            // SeznamUrlRedirect
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 564);
            Controls.Add(toolStripContainer1);
            Name = "SeznamUrlRedirect";
            Text = "Přesměrování URL";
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
