/*
 * Shows every SkupinaDoplnku from the cached data manager in an editable grid, with toolstrip
 * buttons to create, open, save and delete groups. Run builds the form, and the constructor wires
 * a Bridge that loads rows, creates groups through sk, opens them through sl and exposes one
 * editable name column. A SeznamProcesor then takes the form, data manager, Bridge, toolstrip and
 * language combo, and Run displays the list through it. Master must be set first because
 * DataManagerCached reads it, and InitializeComponent must run before the Bridge is built.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;
using System.Windows.Forms;
using ME.EShop;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Seznam skupin doplňků
    /// </summary>
    public partial class SeznamSkupinDoplnku : Form, IClosingForm
    {
        /// <summary>
        /// DataManagerCached reads through this, so it must be set before any group is created or
        /// opened.
        /// </summary>
        private MasterInfo Master { get; }
        private System.ComponentModel.IContainer components;

        private DataGridView dataGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Nova;
        private ToolStripButton toolStripButton_Otevrit;
        private ToolStripButton toolStripButton_Smazat;
        /// <summary>
        /// Offers only the three languages added in InitializeComponent; DropDownList allows no
        /// typed value.
        /// </summary>
        private ToolStripComboBox toolStripComboBox_Jazyk;
        private ToolStripButton toolStripButton_UlozitZmeny;
        private ToolStripContainer toolStripContainer1;

        /// <summary>
        /// Nastavení grid buněk a propojení jednotlivých tlačítek se zdrojem dat
        /// </summary>
        private FentaNex.Windows.Forms.DataGrid.Bridge<SkupinaDoplnku> Bridge { get; }

        /// <summary>
        /// Poskytuje ovládání seznamu
        /// </summary>
        private SeznamProcesor<SkupinaDoplnku> Procesor { get; }

        /// <summary>
        /// Zdroj obsahující entity
        /// </summary>
        public DataManagerCached DataManagerCached => Master.DataManagerCached;

        /// <summary>
        /// Holds the caller argument of the constructor, which Run defaults to null, so it may be
        /// null.
        /// </summary>
        public IClosingForm _caller { get; set; }

        /// <summary>
        /// Zobrazí seznam.
        /// </summary>
        public static void Run(MasterInfo master,IClosingForm caller = null)
        {
            // The form is disposed as soon as ShowRun returns, so it must not be kept or shown
            // again.
            using (var form = new SeznamSkupinDoplnku(master, caller))
            {
                form.Procesor.ShowRun();
            }
        }

        /// <summary>
        /// Run passes its own arguments here, so a form built directly must also be shown through
        /// Procesor to get the same behaviour.
        /// </summary>
        public SeznamSkupinDoplnku(MasterInfo master, IClosingForm caller)
        {
            this.Master = master;
            this._caller = caller;
            // Creates dataGrid, the buttons and the language combo, all of which the following
            // lines hand to the Bridge and the processor.
            InitializeComponent();

            this.Bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<SkupinaDoplnku>(this.dataGrid);
            // The lambda reads DataManagerCached on each load rather than once here.
            Bridge.SetLoad(() => DataManagerCached.SelectAll<SkupinaDoplnku>());
            // Each action is tied to its toolstrip button; save persists an entity through
            // UpdateSmart and delete through Delete.
            Bridge.SetCreate(sk, this.toolStripButton_Nova);
            Bridge.SetEdit(sl, this.toolStripButton_Otevrit);
            Bridge.SetSave(a => a.UpdateSmart(), this.toolStripButton_UlozitZmeny);
            Bridge.SetDelete(a => a.Delete(), this.toolStripButton_Smazat);
            // The only column: it shows Nazev and writes an edited value straight back to the
            // entity, 300 wide.
            Bridge.AddStringColumn("Název", a => a.Nazev, (a, v) => a.Nazev = v, 300);
            Bridge.SetHookOnFormClosing();

            // Created last because it takes the fully configured Bridge; Run calls its ShowRun.
            this.Procesor = new SeznamProcesor<SkupinaDoplnku>(this, DataManagerCached, this.Bridge, this.toolStrip1)
            {
                LanguageCombo = this.toolStripComboBox_Jazyk
            };
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent does not create components, hence the null check.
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
            toolStripButton_Otevrit = new ToolStripButton();
            toolStripButton_UlozitZmeny = new ToolStripButton();
            toolStripButton_Smazat = new ToolStripButton();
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
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton_Nova, toolStripButton_Otevrit, toolStripButton_UlozitZmeny, toolStripButton_Smazat, toolStripComboBox_Jazyk });
            toolStrip1.Location = new System.Drawing.Point(3, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(412, 25);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_Nova
            // 
            toolStripButton_Nova.Image = ME.KlientForms.Properties.Resources._new;
            toolStripButton_Nova.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton_Nova.Name = "toolStripButton_Nova";
            toolStripButton_Nova.Size = new System.Drawing.Size(55, 22);
            toolStripButton_Nova.Text = "Nová";
            // 
            // toolStripButton_Otevrit
            // 
            toolStripButton_Otevrit.Image = ME.KlientForms.Properties.Resources.mail_new;
            toolStripButton_Otevrit.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton_Otevrit.Name = "toolStripButton_Otevrit";
            toolStripButton_Otevrit.Size = new System.Drawing.Size(63, 22);
            toolStripButton_Otevrit.Text = "Otevřít";
            // 
            // toolStripButton_UlozitZmeny
            // 
            toolStripButton_UlozitZmeny.Image = ME.KlientForms.Properties.Resources.disk;
            toolStripButton_UlozitZmeny.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton_UlozitZmeny.Name = "toolStripButton_UlozitZmeny";
            toolStripButton_UlozitZmeny.Size = new System.Drawing.Size(95, 22);
            toolStripButton_UlozitZmeny.Text = "Uložit změny";
            // 
            // toolStripButton_Smazat
            // 
            toolStripButton_Smazat.Image = ME.KlientForms.Properties.Resources.mail_delete1;
            toolStripButton_Smazat.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton_Smazat.Name = "toolStripButton_Smazat";
            toolStripButton_Smazat.Size = new System.Drawing.Size(65, 22);
            toolStripButton_Smazat.Text = "Smazat";
            // 
            // toolStripComboBox_Jazyk
            // 
            toolStripComboBox_Jazyk.DropDownStyle = ComboBoxStyle.DropDownList;
            toolStripComboBox_Jazyk.Items.AddRange(new object[] { "česky", "anglicky", "německy" });
            toolStripComboBox_Jazyk.Name = "toolStripComboBox_Jazyk";
            toolStripComboBox_Jazyk.Size = new System.Drawing.Size(120, 25);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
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
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolStrip1);
            // 
            // SeznamSkupinDoplnku
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 564);
            Controls.Add(toolStripContainer1);
            Name = "SeznamSkupinDoplnku";
            Text = "Seznam skupin doplňků";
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
        /// <summary>Vytvorí nového objektu</summary>
        private SkupinaDoplnku sk()
        {
            // A new group is bound to the same cached data manager as the list.
            return new SkupinaDoplnku(DataManagerCached);
        }

        /// <summary>Zobrazí vybranou položku</summary>
        private SkupinaDoplnku sl(SkupinaDoplnku a)
        {
            // Opens the detail form with this list as its caller and returns whatever it returns.
            return SkupinaDoplnkuForm.RunForm(DataManagerCached, this, a);
        }
    }
}
