/*
 * Shows the shop categories (Kategorie) in a grid sorted by full path, with an optional category
 * marked. The constructor configures a Bridge with load, create, edit, save and delete delegates
 * and four columns, then hands it, the data manager, the toolbar and the language combo to a
 * SeznamProcesor. New rows come from NovaKategorie, which attaches them under the root. Otevřít
 * passes the selected row to OtevritKategorii, which opens the full category form with this list
 * as caller. Run disposes the form once ShowRun returns.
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
    /// Seznam kategorií
    /// </summary>
    public partial class SeznamKategorii : Form, IClosingForm
    {
        private System.ComponentModel.IContainer components;

        private DataGridView dataGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Nova;
        private ToolStripButton toolStripButton_Otevrit;
        private ToolStripButton toolStripButton_UlozitZmeny;
        private ToolStripButton toolStripButton_Smazat;
        private ToolStripComboBox toolStripComboBox_Jazyk;
        private ToolStripContainer toolStripContainer1;

        /// <summary>
        /// Nastavení grid buněk a propojení jednotlivých tlačítek se zdrojem dat
        /// </summary>
        private FentaNex.Windows.Forms.DataGrid.Bridge<Kategorie> Bridge { get; }

        /// <summary>
        /// Poskytuje ovládání seznamu
        /// </summary>
        private SeznamProcesor<Kategorie> Procesor { get; }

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
        /// Zobrazí seznam. Předaná kategorie (smí být null) je v něm označena.
        /// </summary>
        public static void Run(MasterInfo master, Kategorie kategorie, IClosingForm caller = null)
        {
            using (var form = new SeznamKategorii(master, kategorie, caller))
            {
                form.Procesor.ShowRun();
            }
        }


        public SeznamKategorii(MasterInfo master, Kategorie kategorie, IClosingForm caller)
        {
            this.Master = master;
            this._caller = caller;
            // Must precede the Bridge setup, which takes dataGrid and the buttons created here.
            InitializeComponent();

            // Rows are ordered by FullPath after each load, so a path and every path that extends
            // it stay next to each other.
            this.Bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<Kategorie>(this.dataGrid)
            {
                FceSortOnLoad = a => a.OrderBy(k => k.FullPath).ToArray()
            };
            Bridge.SetLoad(() => DataManagerCached.SelectAll<Kategorie>());
            Bridge.SetCreate(NovaKategorie, this.toolStripButton_Nova);
            // Unlike the plain lists, editing a row opens a separate form, and the Bridge receives
            // the category that form returns.
            Bridge.SetEdit(OtevritKategorii, this.toolStripButton_Otevrit);
            Bridge.SetSave(a => a.UpdateSmart(), this.toolStripButton_UlozitZmeny);
            Bridge.SetDelete(a => a.Delete(), this.toolStripButton_Smazat);
            // Název and Cesta get no setter lambda, so the grid has nothing to write their values
            // back with.
            Bridge.AddStringColumn("Název", a => a.Nazev, 200);
            Bridge.AddStringColumn("Cesta", a => a.FullPath, 300);
            Bridge.AddCheckBoxColumn("Nezobrazovaná", a => a.Nezobrazovana, (a, v) => a.Nezobrazovana = v, 90);
            Bridge.AddIntColumn("Pořadí", a => a.Poradi, (a, v) => a.Poradi = v, 60);
            Bridge.SetHookOnFormClosing();
            // The category passed in is selected once the rows are there.
            if (kategorie != null)
                this.Shown += (s, e) => Bridge.LoadData(Bridge.AllDataObjects, kategorie);

            // Receives the language combo, so this list, unlike SeznamLanguages, gets a language
            // selector on its toolbar.
            this.Procesor = new SeznamProcesor<Kategorie>(this, DataManagerCached, this.Bridge, this.toolStrip1)
            {
                LanguageCombo = this.toolStripComboBox_Jazyk
            };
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
            toolStripButton_Nova.Name = "toolStripButton_Nova";
            toolStripButton_Nova.Size = new System.Drawing.Size(55, 22);
            toolStripButton_Nova.Text = "Nová";
            // 
            // toolStripButton_Otevrit
            // 
            toolStripButton_Otevrit.Name = "toolStripButton_Otevrit";
            toolStripButton_Otevrit.Size = new System.Drawing.Size(63, 22);
            toolStripButton_Otevrit.Text = "Otevřít";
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
            // toolStripComboBox_Jazyk
            // 
            toolStripComboBox_Jazyk.DropDownStyle = ComboBoxStyle.DropDownList;
            toolStripComboBox_Jazyk.Name = "toolStripComboBox_Jazyk";
            toolStripComboBox_Jazyk.Size = new System.Drawing.Size(120, 25);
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
            // SeznamKategorii
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 564);
            Controls.Add(toolStripContainer1);
            Name = "SeznamKategorii";
            Text = "Seznam kategorií";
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
        /// <summary>Vytvorí novou kategorii</summary>
        private Kategorie NovaKategorie()
        {
            // A new category goes under the root: the shop holds a single root (ParentID 0).
            return new Kategorie(DataManagerCached) { Parent = new FentaNex.BO.KategorieManager(DataManagerCached).GetRoot() };
        }

        /// <summary>Zobrazí vybranou kategorii</summary>
        private Kategorie OtevritKategorii(Kategorie a)
        {
            // Passes this form as the caller and returns to the Bridge whatever RunForm returns.
            return KategorieForm.RunForm(DataManagerCached, this, a);
        }
    }
}
