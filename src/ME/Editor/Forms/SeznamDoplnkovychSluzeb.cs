/*
 * Shows a list of DoplnkovaSluzba records in a grid whose name column can be edited in place. The
 * constructor stores the master and lays out the controls. It then wires a Bridge to the grid with
 * load, create, save and delete callbacks tied to toolbar buttons, and gives it to a
 * SeznamProcesor along with the toolbar and language combo. The data manager is taken from the
 * master whenever DataSource is read, so the load and create lambdas use whatever the master holds
 * when they run.
 */
namespace ME.Editor.Forms
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using ME.EShop.Common;
    using ME.EShop.DataEx;
    using FentaNex.Windows.Forms.DataGrid;
    using ME;
    using Properties = ME.KlientForms.Properties;

    public partial class SeznamDoplnkovychSluzeb : Form, IClosingForm
    {
        private IContainer components = null;
        private DataGridView dataGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Nova;
        private ToolStripButton toolStripButton_Otevrit;
        private ToolStripButton toolStripButton_JitNaStranku;
        private ToolStripButton toolStripButton_Smazat;
        private ToolStripComboBox toolStripComboBox_Jazyk;
        private ToolStripButton toolStripButton_UlozitZmeny;
        private ToolStripContainer toolStripContainer1;

        /// <summary>
        /// Takes the master rather than a data manager, because both the data source and the
        /// language are read from it.
        /// </summary>
        public static void Run(EShop.MasterInfo master, IClosingForm caller = null)
        {
            using (SeznamDoplnkovychSluzeb form = new 
                SeznamDoplnkovychSluzeb(master, caller))
            {
                // Blocks until the list closes; the form is disposed afterwards.
                form.Procesor.ShowRun();
            }
        }

        public SeznamDoplnkovychSluzeb(EShop.MasterInfo master, IClosingForm caller)
        {
            // Has to be set first, because DataSource, which the Bridge lambdas and the Procesor
            // use, reads through Master.
            this.Master = master;
            this._caller = caller;
            InitializeComponent();

            this.Bridge = new Bridge<DoplnkovaSluzba>(this.dataGrid);
            this.Bridge.SetLoad(() => this.DataSource.SelectAll<DoplnkovaSluzba>());
            // Unlike the country list, no edit callback is set. New rows are bound to the master's
            // data manager as it stands at the moment of creation.
            this.Bridge.SetCreate(() => new DoplnkovaSluzba(this.DataSource), this.toolStripButton_Nova, true);
            this.Bridge.SetSave(a => a.UpdateSmart(), this.toolStripButton_UlozitZmeny);
            this.Bridge.SetDelete(a => a.Delete(), this.toolStripButton_Smazat);
            // The setter puts an edited cell's value into Nazev, so names are changed directly in
            // the grid.
            this.Bridge.AddStringColumn("Název", a => a.Nazev, (a, v) => a.Nazev = v, 300);
            this.Bridge.SetHookOnFormClosing();

            // DataSource is read once here, so the Procesor keeps the data manager the master held
            // at construction, while the lambdas above read it again on each call.
            this.Procesor = new SeznamProcesor<DoplnkovaSluzba>(this, this.DataSource, this.Bridge, this.toolStrip1)
            {
                LanguageCombo = this.toolStripComboBox_Jazyk
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new
                ComponentResourceManager(typeof(SeznamDoplnkovychSluzeb));
            this.dataGrid = new DataGridView();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButton_Nova = new ToolStripButton();
            this.toolStripButton_Otevrit = new ToolStripButton();
            this.toolStripButton_UlozitZmeny = new ToolStripButton();
            this.toolStripButton_JitNaStranku = new ToolStripButton();
            this.toolStripButton_Smazat = new ToolStripButton();
            this.toolStripComboBox_Jazyk = new ToolStripComboBox();
            this.toolStripContainer1 = new ToolStripContainer();
            ((ISupportInitialize) this.dataGrid).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            base.SuspendLayout();
            this.dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Dock = DockStyle.Fill;
            this.dataGrid.Location = new System.Drawing.Point(0, 0);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.Size = new System.Drawing.Size(0x311, 0x21d);
            this.dataGrid.TabIndex = 0;
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButton_Nova, this.toolStripButton_Otevrit, this.toolStripButton_UlozitZmeny, this.toolStripButton_JitNaStranku, this.toolStripButton_Smazat, this.toolStripComboBox_Jazyk });
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(0x1f9, 0x19);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStripButton_Nova.Image = Properties.Resources._new;
            this.toolStripButton_Nova.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Nova.Name = "toolStripButton_Nova";
            this.toolStripButton_Nova.Size = new System.Drawing.Size(0x37, 0x16);
            this.toolStripButton_Nova.Text = "Nová";
            this.toolStripButton_Otevrit.Image = Properties.Resources.mail_new;
            this.toolStripButton_Otevrit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Otevrit.Name = "toolStripButton_Otevrit";
            this.toolStripButton_Otevrit.Size = new System.Drawing.Size(0x3f, 0x16);
            this.toolStripButton_Otevrit.Text = "Otevřít";
            this.toolStripButton_UlozitZmeny.Image = Properties.Resources.disk;
            this.toolStripButton_UlozitZmeny.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_UlozitZmeny.Name = "toolStripButton_UlozitZmeny";
            this.toolStripButton_UlozitZmeny.Size = new System.Drawing.Size(0x5f, 0x16);
            this.toolStripButton_UlozitZmeny.Text = "Uložit změny";
            this.toolStripButton_JitNaStranku.Image = Properties.Resources.right1;
            this.toolStripButton_JitNaStranku.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_JitNaStranku.Name = "toolStripButton_JitNaStranku";
            this.toolStripButton_JitNaStranku.Size = new System.Drawing.Size(0x5d, 0x16);
            this.toolStripButton_JitNaStranku.Text = "JítNaStránku";
            this.toolStripButton_Smazat.Image = Properties.Resources.mail_delete1;
            this.toolStripButton_Smazat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Smazat.Name = "toolStripButton_Smazat";
            this.toolStripButton_Smazat.Size = new System.Drawing.Size(0x41, 0x16);
            this.toolStripButton_Smazat.Text = "Smazat";
            this.toolStripComboBox_Jazyk.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBox_Jazyk.Items.AddRange(new object[] { "česky", "anglicky", "německy" });
            this.toolStripComboBox_Jazyk.Name = "toolStripComboBox_Jazyk";
            this.toolStripComboBox_Jazyk.Size = new System.Drawing.Size(120, 0x19);
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dataGrid);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(0x311, 0x21d);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(0x311, 0x234);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x311, 0x234);
            base.Controls.Add(this.toolStripContainer1);
            base.Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
            base.Name = "SeznamDoplnkovychSluzeb";
            this.Text = "Seznam doplňkových služeb";
            ((ISupportInitialize) this.dataGrid).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            base.ResumeLayout(false);
        }

        private EShop.MasterInfo Master { get; }

        private Bridge<DoplnkovaSluzba> Bridge { get; }

        private SeznamProcesor<DoplnkovaSluzba> Procesor { get; }

        public IClosingForm _caller { get; set; }

        /// <summary>
        /// Read through Master on every access, so it follows whatever DataManagerCached holds at
        /// that moment.
        /// </summary>
        public IDataManager DataSource 
        { 
            get
            {
                return this.Master.DataManagerCached;
            }
        }

        /// <summary>
        /// Also read on each access, so a language changed on the master shows up here.
        /// </summary>
        private EShop.DataEx.Language Lang 
        {
            get
            {
                return this.Master.CurrentLanguage;
            }
        }
    }
}
