/*
 * Edits user groups and their permission flags in a grid. There is a name column, an Admin
 * checkbox, and a read and write checkbox pair for each of six areas. Like the other list forms,
 * the constructor builds the controls, configures a Bridge with load, create, save and delete
 * actions and the columns, then creates a SeznamProcesor, which Run uses to show the form.
 */
using System.Linq;
using System.Windows.Forms;
using ME.EShop;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Seznam uživatelských skupin a jejich práv.
    /// </summary>
    public class SeznamUserGroups : Form, IClosingForm
    {
        /// <summary>
        /// This is never assigned by InitializeComponent and stays null, so Dispose skips it.
        /// </summary>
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

        private FentaNex.Windows.Forms.DataGrid.Bridge<UserGroup> Bridge { get; }

        private SeznamProcesor<UserGroup> Procesor { get; }

        public IClosingForm _caller { get; set; }

        /// <summary>
        /// Zobrazí seznam.
        /// </summary>
        public static void Run(MasterInfo master, IClosingForm caller = null)
        {
            // Disposal happens as soon as ShowRun returns.
            using (var form = new SeznamUserGroups(master, caller))
            {
                form.Procesor.ShowRun();
            }
        }

        public SeznamUserGroups(MasterInfo master, IClosingForm caller)
        {
            this.Master = master;
            this._caller = caller;
            // This has to come before the Bridge is created, since it assigns dataGrid.
            InitializeComponent();

            this.Bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<UserGroup>(this.dataGrid);
            // No ordering is applied, so rows appear in the order SelectAll returns them.
            Bridge.SetLoad(() => DataSource.SelectAll<UserGroup>());
            Bridge.SetCreate(() => new UserGroup(DataSource), this.toolStripButton_Nova, true);
            Bridge.SetSave(a => a.UpdateSmart(), this.toolStripButton_UlozitZmeny);
            Bridge.SetDelete(a => a.Delete(), this.toolStripButton_Smazat);
            Bridge.AddStringColumn("Název", a => a.Nazev, (a, v) => a.Nazev = v, 200);
            // Each checkbox setter writes only its own property. Setting IsAdmin does not change
            // any Allow flag, and ticking a write flag does not tick the matching read flag, so
            // any combination of the thirteen flags can be saved.
            Bridge.AddCheckBoxColumn("Admin", a => a.IsAdmin, (a, v) => a.IsAdmin = v, 60);
            // From here on, read and write columns alternate per area. All of them are 90 wide,
            // compared with 60 for Admin and 200 for Název.
            Bridge.AddCheckBoxColumn("Čtení produktů", a => a.AllowReadProducts, (a, v) => a.AllowReadProducts = v, 90);
            Bridge.AddCheckBoxColumn("Zápis produktů", a => a.AllowWriteProducts, (a, v) => a.AllowWriteProducts = v, 90);
            Bridge.AddCheckBoxColumn("Čtení objednávek", a => a.AllowReadObjednavky, (a, v) => a.AllowReadObjednavky = v, 90);
            Bridge.AddCheckBoxColumn("Zápis objednávek", a => a.AllowWriteObjednavky, (a, v) => a.AllowWriteObjednavky = v, 90);
            Bridge.AddCheckBoxColumn("Čtení stránek", a => a.AllowReadPages, (a, v) => a.AllowReadPages = v, 90);
            Bridge.AddCheckBoxColumn("Zápis stránek", a => a.AllowWritePages, (a, v) => a.AllowWritePages = v, 90);
            Bridge.AddCheckBoxColumn("Čtení šablon", a => a.AllowReadTemplates, (a, v) => a.AllowReadTemplates = v, 90);
            Bridge.AddCheckBoxColumn("Zápis šablon", a => a.AllowWriteTemplates, (a, v) => a.AllowWriteTemplates = v, 90);
            Bridge.AddCheckBoxColumn("Čtení nastavení", a => a.AllowReadZakladniNastaveni, (a, v) => a.AllowReadZakladniNastaveni = v, 90);
            Bridge.AddCheckBoxColumn("Zápis nastavení", a => a.AllowWriteZakladniNastaveni, (a, v) => a.AllowWriteZakladniNastaveni = v, 90);
            Bridge.AddCheckBoxColumn("Čtení zabezpečení", a => a.AllowReadSecurity, (a, v) => a.AllowReadSecurity = v, 90);
            Bridge.AddCheckBoxColumn("Zápis zabezpečení", a => a.AllowWriteSecurity, (a, v) => a.AllowWriteSecurity = v, 90);
            // This is called only after every column and action is registered, and before Procesor
            // is constructed.
            Bridge.SetHookOnFormClosing();

            // Procesor receives the fully configured Bridge, so it must be created last.
            this.Procesor = new SeznamProcesor<UserGroup>(this, DataSource, this.Bridge, this.toolStrip1);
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

        /// <summary>
        /// The grid panel is 539 high, and adding the 25-high toolbar gives the form's 564 client
        /// height.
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
            // SeznamUserGroups
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 564);
            Controls.Add(toolStripContainer1);
            Name = "SeznamUserGroups";
            Text = "Uživatelské skupiny";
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
