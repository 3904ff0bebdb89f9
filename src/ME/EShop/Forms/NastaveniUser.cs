/*
 * Grid editor for currency rates. The constructor configures Bridge to load every Currency from
 * the cached data manager and to save rows through UpdateSmart from the Uložit změny button. The
 * name and code columns are read-only, and the rate is the only column that can be edited. ShowIt
 * loads the rows and then opens the modal dialog, so the load must come before ShowDialog.
 */
using System.Windows.Forms;
using ME.EShop.DataEx;

namespace ME.EShop.Forms
{
    /// <summary>
    /// Kurzy měn: each currency with its rate to the main currency, edited in the grid and saved
    /// with "Uložit změny" (or on closing, after a question).
    /// </summary>
    public class NastaveniUser : Form
    {
        private System.ComponentModel.IContainer components;

        private DataGridView dataGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_UlozitZmeny;
        private ToolStripContainer toolStripContainer1;

        private MasterInfo Master { get; }

        /// <summary>
        /// Nastavení grid buněk a propojení tlačítka se zdrojem dat
        /// </summary>
        private FentaNex.Windows.Forms.DataGrid.Bridge<Currency> Bridge { get; }

        public NastaveniUser(MasterInfo master)
        {
            this.Master = master;
            // This has to run before the Bridge is created, because dataGrid and the save button
            // are null until then.
            InitializeComponent();

            this.Bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<Currency>(this.dataGrid);
            // No ordering is applied, so the rows appear in the order the cache returns them.
            Bridge.SetLoad(() => Master.DataManagerCached.SelectAll<Currency>());
            Bridge.SetSave(a => a.UpdateSmart(), this.toolStripButton_UlozitZmeny);
            Bridge.AddStringColumn("Měna", a => a.Nazev, 200);
            Bridge.AddStringColumn("Kód", a => a.Code, 70);
            // This is the only column given a setter, so the rate is the one value the user can
            // change.
            Bridge.AddDecimalColumn("Kurz k hlavní měně", a => a.KurzKHlavniMene, (a, v) => a.KurzKHlavniMene = v, 120);
            Bridge.SetHookOnFormClosing();
        }

        /// <summary>
        /// Loads the currencies and shows the modal dialog.
        /// </summary>
        public void ShowIt()
        {
            // Loading just before ShowDialog means the grid shows the cache as it is at the moment
            // the dialog opens.
            Bridge.LoadAll();
            ShowDialog();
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
            dataGrid.Location = new System.Drawing.Point(0, 0);
            dataGrid.Name = "dataGrid";
            dataGrid.Size = new System.Drawing.Size(784, 539);
            dataGrid.TabIndex = 0;
            // 
            // toolStrip1
            // 
            toolStrip1.Dock = DockStyle.None;
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton_UlozitZmeny });
            toolStrip1.Location = new System.Drawing.Point(3, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(412, 25);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_UlozitZmeny
            // 
            toolStripButton_UlozitZmeny.Name = "toolStripButton_UlozitZmeny";
            toolStripButton_UlozitZmeny.Size = new System.Drawing.Size(95, 22);
            toolStripButton_UlozitZmeny.Text = "Uložit změny";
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
            // NastaveniUser
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 564);
            Controls.Add(toolStripContainer1);
            Name = "NastaveniUser";
            Text = "Kurzy měn";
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
