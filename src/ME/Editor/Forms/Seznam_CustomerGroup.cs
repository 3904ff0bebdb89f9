/*
 * Shows every customer group in an editable grid, with toolbar buttons for adding a group, saving
 * changes and deleting. The constructor first builds the controls, then a grid bridge that loads
 * the groups from the data source and deletes a row through that group's Delete, and last a list
 * processor that drives the form through that bridge and the toolbar. Run creates the form and
 * hands control to the processor's ShowRun.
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
    /// Seznam zákaznických skupin
    /// </summary>
    public partial class Seznam_CustomerGroup : Form
    {
        private System.ComponentModel.IContainer components;

        private DataGridView dataGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Nova;
        private ToolStripButton toolStripButton_UlozitZmeny;
        private ToolStripButton toolStripButton_Smazat;
        private ToolStripContainer toolStripContainer1;

        /// <summary>
        /// Nastavení grid buněk a propojení jednotlivých tlačítek se zdrojem dat
        /// </summary>
        private FentaNex.Windows.Forms.DataGrid.Bridge<CustomerGroup> Bridge { get; }

        /// <summary>
        /// Poskytuje ovládání seznamu
        /// </summary>
        private SeznamProcesor<CustomerGroup> Procesor { get; }

        /// <summary>
        /// Zdroj obsahující entity
        /// </summary>
        private IDataManager DataSource { get; }

        /// <summary>
        /// Zobrazí seznam.
        /// </summary>
        public static void Run(IDataManager dataSource)
        {
            // The form is disposed as soon as ShowRun returns.
            using (var form = new Seznam_CustomerGroup(dataSource))
            {
                form.Procesor.ShowRun();
            }
        }


        public Seznam_CustomerGroup(IDataManager dataSource)
        {
            this.DataSource = dataSource;
            // This must run before the bridge is built, because the grid and toolbar buttons
            // passed to it are created here and would otherwise still be null.
            InitializeComponent();

            // The loader lambda queries the data source only when the bridge invokes it, so it
            // holds no fixed list; the two nulls leave those slots of the bridge unset.
            this.Bridge = CustomerGroup.CreateGridVewBridge(this.dataGrid, DataSource,
                () => DataSource.SelectAll<CustomerGroup>(),
                null,
                a => a.Delete(),
                this.toolStripButton_Nova,
                null,
                this.toolStripButton_UlozitZmeny,
                this.toolStripButton_Smazat);

            // This is created last because it needs the finished bridge and the toolbar that the
            // bridge's buttons sit on.
            this.Procesor = new SeznamProcesor<CustomerGroup>(this, DataSource, this.Bridge, this.toolStrip1);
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
            toolStrip1.Text = "toolStrip1";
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
            // Seznam_CustomerGroup
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 564);
            Controls.Add(toolStripContainer1);
            Name = "Seznam_CustomerGroup";
            Text = "Seznam zákaznických skupin";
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
