/*
 * Grid editor that pairs each e-shop category with its Heureka equivalent. Bridge binds the grid
 * to Kategorie rows loaded from the cached data manager in FullPath order, and it saves rows
 * through UpdateSmart. SeznamProcesor wraps the form, the data source, the bridge and the toolbar,
 * and Run shows the window through ShowRun.
 */
using System.Linq;
using System.Windows.Forms;
using ME.Editor;
using ME.EShop.DataEx;

namespace ME.EShop.Forms
{
    /// <summary>
    /// Kategorie e-shopu a jejich ekvivalent v Heurece (Kategorie.HeurekaEkvivalent), který feed použije
    /// místo cesty kategorie. Ekvivalent se píše přímo do gridu; uloží ho Uložit změny nebo zavření okna.
    /// </summary>
    public class HeurekaKategorie : Form, IClosingForm
    {
        private DataGridView dataGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_UlozitZmeny;
        private ToolStripContainer toolStripContainer1;

        private MasterInfo Master { get; }
        private DataManagerCached DataSource => Master.DataManagerCached;

        public IClosingForm _caller { get; set; }

        private FentaNex.Windows.Forms.DataGrid.Bridge<Kategorie> Bridge { get; }
        private SeznamProcesor<Kategorie> Procesor { get; }

        /// <summary>
        /// Zobrazí seznam jako dialog.
        /// </summary>
        public static void Run(MasterInfo master, IClosingForm caller = null)
        {
            // The using block disposes the form as soon as ShowRun returns.
            using (var form = new HeurekaKategorie(master, caller))
            {
                form.Procesor.ShowRun();
            }
        }

        public HeurekaKategorie(MasterInfo master, IClosingForm caller)
        {
            Master = master;
            _caller = caller;
            // This must run before the Bridge setup below, which takes dataGrid and the save
            // button that are created here.
            InitializeComponent();

            Bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<Kategorie>(dataGrid);
            Bridge.SetLoad(() => DataSource.SelectAll<Kategorie>().OrderBy(a => a.FullPath));
            Bridge.SetSave(a => a.UpdateSmart(), toolStripButton_UlozitZmeny);
            // No setter is given, so the path column is read-only and only the Heureka column can
            // be edited.
            Bridge.AddStringColumn("Kategorie v eshopu", a => a.FullPath, 350);
            Bridge.AddStringColumn("Kategorie v Heurece", a => a.HeurekaEkvivalent, (a, v) => a.HeurekaEkvivalent = v, 350);
            Bridge.SetHookOnFormClosing();

            // Procesor is built last, once the bridge already knows how to load, save and show its
            // columns.
            Procesor = new SeznamProcesor<Kategorie>(this, DataSource, Bridge, toolStrip1);
        }

        private void InitializeComponent()
        {
            dataGrid = new DataGridView();
            toolStrip1 = new ToolStrip();
            toolStripButton_UlozitZmeny = new ToolStripButton();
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
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton_UlozitZmeny });
            toolStrip1.Location = new System.Drawing.Point(3, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.TabIndex = 1;
            // 
            // toolStripButton_UlozitZmeny
            // 
            toolStripButton_UlozitZmeny.Name = "toolStripButton_UlozitZmeny";
            toolStripButton_UlozitZmeny.Text = "Uložit změny";
            // 
            // toolStripContainer1
            // 
            toolStripContainer1.ContentPanel.Controls.Add(dataGrid);
            toolStripContainer1.Dock = DockStyle.Fill;
            toolStripContainer1.Name = "toolStripContainer1";
            toolStripContainer1.TabIndex = 2;
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolStrip1);
            // 
            // HeurekaKategorie
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 564);
            Controls.Add(toolStripContainer1);
            Name = "HeurekaKategorie";
            Text = "Kategorie v Heurece";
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
