/*
 * Lists e-shop invoices, newest first by issue date, and opens FakturaUniForm to create or edit
 * them. No column has a setter and no Save button is registered, so values change only through
 * that editor. Unlike the other lists, it takes an IDataManager directly rather than a MasterInfo.
 * Run creates the form, hands control to SeznamProcesor.ShowRun and disposes the form afterwards.
 */
using System.Linq;
using System.Windows.Forms;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Seznam faktur e-shopu (FakturaUni), nejnovější nahoře. Novou i vybranou fakturu otevírá
    /// FakturaUniForm.
    /// </summary>
    public class SeznamFakturaUni : Form, IClosingForm
    {
        private DataGridView dataGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Nova;
        private ToolStripButton toolStripButton_Otevrit;
        private ToolStripButton toolStripButton_Smazat;
        private ToolStripContainer toolStripContainer1;

        private IDataManager DataSource { get; }

        public IClosingForm _caller { get; set; }

        private FentaNex.Windows.Forms.DataGrid.Bridge<FakturaUni> Bridge { get; }
        private SeznamProcesor<FakturaUni> Procesor { get; }

        public static void Run(IDataManager dataSource, IClosingForm caller = null)
        {
            using (var form = new SeznamFakturaUni(dataSource, caller))
            {
                form.Procesor.ShowRun();
            }
        }

        public SeznamFakturaUni(IDataManager dataSource, IClosingForm caller)
        {
            DataSource = dataSource;
            _caller = caller;
            InitializeComponent();

            Bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<FakturaUni>(dataGrid);
            // Sorted descending by DatumVystaveni, so an invoice issued later is listed above one
            // issued earlier.
            Bridge.SetLoad(() => DataSource.SelectAll<FakturaUni>().OrderByDescending(a => a.DatumVystaveni));
            // Creates an unsaved invoice bound to the same data source, which then reaches the
            // editor through the new-invoice path described below.
            Bridge.SetCreate(() => new FakturaUni(DataSource), toolStripButton_Nova);
            // A new row (ID 0) opens the editor's new-invoice path, which numbers and dates the invoice.
            Bridge.SetEdit(a => FakturaUniForm.RunForm(DataSource, this, a.ID == 0 ? null : a), toolStripButton_Otevrit);
            Bridge.SetDelete(a => a.Delete(), toolStripButton_Smazat);
            Bridge.AddStringColumn("Číslo faktury", a => a.CisloFakturyKomplet, 110);
            Bridge.AddDateColumn("Vystaveno", a => a.DatumVystaveni, 90);
            Bridge.AddDateColumn("Splatnost", a => a.DatumSplatnosti, 90);
            Bridge.AddStringColumn("Odběratel", a => a.Odberatel_Nazev1, 200);
            Bridge.AddStringColumn("Objednávka", a => a.ObjednavkaCislo, 90);
            // The null sits where the editable lists pass a setter, so the VS and price columns
            // are display-only.
            Bridge.AddLongColumn("VS", a => a.VariabilniSymbol, null, 90);
            Bridge.AddDecimalColumn("Cena s DPH", a => a.CenaSDPH, null, 90);
            Bridge.SetHookOnFormClosing();

            // Built after every Bridge registration, with this form as its owner.
            Procesor = new SeznamProcesor<FakturaUni>(this, DataSource, Bridge, toolStrip1);
        }

        private void InitializeComponent()
        {
            dataGrid = new DataGridView();
            toolStrip1 = new ToolStrip();
            toolStripButton_Nova = new ToolStripButton();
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
            dataGrid.Name = "dataGrid";
            dataGrid.TabIndex = 0;
            // 
            // toolStrip1
            // 
            toolStrip1.Dock = DockStyle.None;
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton_Nova, toolStripButton_Otevrit, toolStripButton_Smazat });
            toolStrip1.Location = new System.Drawing.Point(3, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.TabIndex = 1;
            // 
            // toolStripButton_Nova
            // 
            toolStripButton_Nova.Name = "toolStripButton_Nova";
            toolStripButton_Nova.Text = "Nová";
            // 
            // toolStripButton_Otevrit
            // 
            toolStripButton_Otevrit.Name = "toolStripButton_Otevrit";
            toolStripButton_Otevrit.Text = "Otevřít";
            // 
            // toolStripButton_Smazat
            // 
            toolStripButton_Smazat.Name = "toolStripButton_Smazat";
            toolStripButton_Smazat.Text = "Smazat";
            // 
            // toolStripContainer1
            // 
            toolStripContainer1.ContentPanel.Controls.Add(dataGrid);
            toolStripContainer1.Dock = DockStyle.Fill;
            toolStripContainer1.Name = "toolStripContainer1";
            toolStripContainer1.TabIndex = 2;
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolStrip1);
            // 
            // SeznamFakturaUni
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 564);
            Controls.Add(toolStripContainer1);
            Name = "SeznamFakturaUni";
            Text = "Seznam faktur";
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
    }
}
