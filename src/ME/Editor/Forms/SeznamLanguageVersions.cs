/*
 * Lets the user edit the per-language texts of products (ProduktLangSpec) for the language that is
 * current in the data manager's status. Load filters all specs by that language. Edits are saved
 * through UpdateSmart. No create or delete delegate is registered, so rows can only be edited. The
 * processor gets the language combo as well as the Bridge and toolbar, and Run disposes the form
 * after ShowRun.
 */
using System.Linq;
using System.Windows.Forms;
using ME.EShop;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Seznam jazykových verzí produktů v aktuálním jazyce.
    /// </summary>
    public class SeznamLanguageVersions : Form, IClosingForm
    {
        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_UlozitZmeny;
        private ToolStripComboBox toolStripComboBox_Jazyk;
        private ToolStripContainer toolStripContainer1;

        private MasterInfo Master { get; }

        /// <summary>Zdroj obsahující entity</summary>
        private DataManagerCached DataSource => Master.DataManagerCached;

        private FentaNex.Windows.Forms.DataGrid.Bridge<ProduktLangSpec> Bridge { get; }

        private SeznamProcesor<ProduktLangSpec> Procesor { get; }

        public IClosingForm _caller { get; set; }

        /// <summary>
        /// Zobrazí seznam.
        /// </summary>
        public static void RunProdukty(MasterInfo master, IClosingForm caller = null)
        {
            using (var form = new SeznamLanguageVersions(master, caller))
            {
                form.Procesor.ShowRun();
            }
        }

        public SeznamLanguageVersions(MasterInfo master, IClosingForm caller)
        {
            this.Master = master;
            this._caller = caller;
            // Creates dataGrid and the buttons, which the Bridge calls below need.
            InitializeComponent();

            this.Bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<ProduktLangSpec>(this.dataGrid);
            // The language is read each time the load delegate runs, not once at construction.
            // When CurrentLanguage is null, both sides of the comparison can be null. The filter
            // then keeps only specs whose Language is null and drops those that have a language.
            Bridge.SetLoad(() => DataSource.SelectAll<ProduktLangSpec>().Where(a => a.Language?.ID == DataSource.Status.CurrentLanguage?.ID));
            Bridge.SetSave(a => a.UpdateSmart(), this.toolStripButton_UlozitZmeny);
            // All four text columns pass a setter, so each is written straight into the spec and
            // persisted on save.
            Bridge.AddStringColumn("Název", a => a.Nazev, (a, v) => a.Nazev = v, 200);
            Bridge.AddStringColumn("Titulek", a => a.Title, (a, v) => a.Title = v, 200);
            Bridge.AddStringColumn("Popis", a => a.Popis, (a, v) => a.Popis = v, 250);
            Bridge.AddStringColumn("Meta description", a => a.MetaDescription, (a, v) => a.MetaDescription = v, 200);
            Bridge.SetHookOnFormClosing();

            // The combo is attached here, after the Bridge is configured.
            this.Procesor = new SeznamProcesor<ProduktLangSpec>(this, DataSource, this.Bridge, this.toolStrip1) { LanguageCombo = this.toolStripComboBox_Jazyk };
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
            toolStripButton_UlozitZmeny = new ToolStripButton();
            toolStripComboBox_Jazyk = new ToolStripComboBox();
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
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton_UlozitZmeny, toolStripComboBox_Jazyk });
            toolStrip1.Location = new System.Drawing.Point(3, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(412, 25);
            toolStrip1.TabIndex = 1;
            // 
            // toolStripButton_UlozitZmeny
            // 
            toolStripButton_UlozitZmeny.Name = "toolStripButton_UlozitZmeny";
            toolStripButton_UlozitZmeny.Size = new System.Drawing.Size(95, 22);
            toolStripButton_UlozitZmeny.Text = "Uložit změny";
            // 
            // toolStripComboBox_Jazyk
            // 
            toolStripComboBox_Jazyk.DropDownStyle = ComboBoxStyle.DropDownList;
            toolStripComboBox_Jazyk.Name = "toolStripComboBox_Jazyk";
            toolStripComboBox_Jazyk.Size = new System.Drawing.Size(120, 25);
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
            // SeznamLanguageVersions
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 564);
            Controls.Add(toolStripContainer1);
            Name = "SeznamLanguageVersions";
            Text = "Jazykové verze produktů";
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
