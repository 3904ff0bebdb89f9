/*
 * Lists TypProduktu entities in a grid with a single editable Název column. The constructor
 * creates the controls and then sets up a Bridge with a title and labels for marked rows. It also
 * registers the load query, save, row creation and delete actions bound to the three toolbar
 * buttons, plus the form-closing hook. Bridge, data manager and toolbar are then handed to a
 * SeznamProcesor. Run shows the form through that processor inside a using block, so Dispose below
 * runs when it returns.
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
    /// Seznam typů produktů
    /// </summary>
    public partial class SeznamTypuProduktu : Form, IClosingForm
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
        private FentaNex.Windows.Forms.DataGrid.Bridge<TypProduktu> Bridge { get; }

        /// <summary>
        /// Poskytuje ovládání seznamu
        /// </summary>
        private SeznamProcesor<TypProduktu> Procesor { get; }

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
            using (var form = new SeznamTypuProduktu(master, caller))
            {
                form.Procesor.ShowRun();
            }
        }


        public SeznamTypuProduktu(MasterInfo master, IClosingForm caller)
        {
            this.Master = master;
            this._caller = caller;
            // InitializeComponent has to come before the Bridge is built, because the Bridge is
            // given dataGrid and the buttons that this call creates.
            InitializeComponent();

            // The object initializer assigns the title function and the singular and plural texts
            // for marked rows right after construction, before any load, action or column is
            // registered.
            this.Bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<TypProduktu>(this.dataGrid, "")
            {
                FceTitleText = () => "Seznam typů produktů",
                Text_OznačenouStránku = "označený typ produktu",
                Text_OznačenéStránky = "označené typy produktů"
            };
            // No ordering is applied here, unlike the payment type list. Rows appear in whatever
            // order SelectAll returns them.
            Bridge.SetLoad(() => DataManagerCached.SelectAll<TypProduktu>());
            Bridge.SetSave(a => a.UpdateSmart(), this.toolStripButton_UlozitZmeny);
            // New rows come from the TypProduktu constructor given the same cached data manager,
            // so a new entity is saved through the source the list was loaded from.
            Bridge.SetCreateRows(() => new TypProduktu(DataManagerCached), this.toolStripButton_Nova, false);
            Bridge.SetDelete(a => a.Delete(), this.toolStripButton_Smazat);
            // This column overload takes an extra true argument before the width of 300. The other
            // lists in this folder pass the width directly.
            Bridge.AddStringColumn("Název", a => a.Nazev, (a, v) => a.Nazev = v, true, 300);
            Bridge.SetHookOnFormClosing();

            // The processor is created last, once the Bridge already has its load, actions, column
            // and closing hook.
            this.Procesor = new SeznamProcesor<TypProduktu>(this, DataManagerCached, this.Bridge, this.toolStrip1);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only during explicit disposal and only when the
            // container exists. base.Dispose runs in every case.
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
            // SeznamTypuProduktu
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 564);
            Controls.Add(toolStripContainer1);
            Name = "SeznamTypuProduktu";
            Text = "Seznam typů produktů";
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
