/*
 * Builds a generic list window in Windows Forms: a grid fills the content area of a tool strip
 * container, with two toolbar rows above it. The top row holds the search box and the second row
 * holds four action buttons and a language picker. The constructor first builds every control
 * through InitializeComponent and only then may remove the language picker from the second row.
 * Dispose releases the designer container and then the form's own controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ME;
using ME.EShop.Common;

namespace FentaNex.Cms.Forms {
    /// <summary>
    /// Generic list window. The toolbar buttons and grid are internal so code in this assembly can
    /// attach handlers; none are wired here.
    /// </summary>
    public class UniversalSeznamForm : Form, IClosingForm {
        /// <summary>
        /// Users cannot add or delete rows directly in the grid, and it fills the container's
        /// content panel.
        /// </summary>
        internal DataGridView DataGridMain;
        private ToolStrip toolStrip1;
        internal ToolStripButton ToolStripButton_Nova;
        internal ToolStripButton ToolStripButton_Otevrit;
        internal ToolStripButton ToolStripButton_Smazat;
        /// <summary>
        /// Holds three fixed entries in drop-down-list style, so only those entries can be picked.
        /// </summary>
        private ToolStripComboBox ToolStripComboBox_Jazyk;
        internal ToolStripButton ToolStripButton_UlozitZmeny;
        private ToolStripContainer ToolStripContainer1;
        private ToolStrip toolStrip3;
        private ToolStripLabel toolStripLabel3;
        /// <summary>
        /// Sits in toolStrip3 at (3,0), which is the top toolbar row, between a text label and an
        /// image-only label.
        /// </summary>
        internal ToolStripTextBox ToolStripTextBox_Search;
        private ToolStripLabel toolStripLabel2;
        public IClosingForm _caller { get; set; }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// dataSource is only read here, not kept. The language picker stays only with foreign
        /// versions enabled and more than one used language; with a single language it is removed
        /// even when the module is on.
        /// </summary>
        public UniversalSeznamForm(IDataManager dataSource) {
            // Must precede the check below, since the toolbar and picker are created here.
            InitializeComponent();

            //Pokud není wed cizojazyčný smažeme z toolstripu combobox !!!
            if (!dataSource.Status.Modules.MaCizojazycneVerze || (dataSource.Status.UsedLanguages.Length <= 1))
                this.toolStrip1.Items.Remove(this.ToolStripComboBox_Jazyk);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The base Form call disposes the child controls as well, including the container, the
            // grid and the strips.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UniversalSeznamForm));
            this.DataGridMain = new DataGridView();
            this.toolStrip1 = new ToolStrip();
            this.ToolStripButton_Nova = new ToolStripButton();
            this.ToolStripButton_Otevrit = new ToolStripButton();
            this.ToolStripButton_UlozitZmeny = new ToolStripButton();
            this.ToolStripButton_Smazat = new ToolStripButton();
            this.ToolStripComboBox_Jazyk = new ToolStripComboBox();
            this.ToolStripContainer1 = new ToolStripContainer();
            this.toolStrip3 = new ToolStrip();
            this.toolStripLabel3 = new ToolStripLabel();
            this.ToolStripTextBox_Search = new ToolStripTextBox();
            this.toolStripLabel2 = new ToolStripLabel();
            ((ISupportInitialize)(this.DataGridMain)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.ToolStripContainer1.ContentPanel.SuspendLayout();
            this.ToolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.ToolStripContainer1.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // DataGridMain
            // 
            this.DataGridMain.AllowUserToAddRows = false;
            this.DataGridMain.AllowUserToDeleteRows = false;
            this.DataGridMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridMain.Dock = DockStyle.Fill;
            this.DataGridMain.Location = new Point(0, 0);
            this.DataGridMain.Name = "DataGridMain";
            this.DataGridMain.Size = new Size(833, 514);
            this.DataGridMain.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.ToolStripButton_Nova,
            this.ToolStripButton_Otevrit,
            this.ToolStripButton_UlozitZmeny,
            this.ToolStripButton_Smazat,
            this.ToolStripComboBox_Jazyk});
            this.toolStrip1.Location = new Point(3, 25);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(412, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // ToolStripButton_Nova
            // 
            this.ToolStripButton_Nova.Image = ME.KlientForms.Properties.Resources._new;
            this.ToolStripButton_Nova.ImageTransparentColor = Color.Magenta;
            this.ToolStripButton_Nova.Name = "ToolStripButton_Nova";
            this.ToolStripButton_Nova.Size = new Size(55, 22);
            this.ToolStripButton_Nova.Text = "Nová";
            // 
            // ToolStripButton_Otevrit
            // 
            this.ToolStripButton_Otevrit.Image = ME.KlientForms.Properties.Resources.mail_new;
            this.ToolStripButton_Otevrit.ImageTransparentColor = Color.Magenta;
            this.ToolStripButton_Otevrit.Name = "ToolStripButton_Otevrit";
            this.ToolStripButton_Otevrit.Size = new Size(63, 22);
            this.ToolStripButton_Otevrit.Text = "Otevřít";
            // 
            // ToolStripButton_UlozitZmeny
            // 
            this.ToolStripButton_UlozitZmeny.Image = ME.KlientForms.Properties.Resources.disk;
            this.ToolStripButton_UlozitZmeny.ImageTransparentColor = Color.Magenta;
            this.ToolStripButton_UlozitZmeny.Name = "ToolStripButton_UlozitZmeny";
            this.ToolStripButton_UlozitZmeny.Size = new Size(95, 22);
            this.ToolStripButton_UlozitZmeny.Text = "Uložit změny";
            // 
            // ToolStripButton_Smazat
            // 
            this.ToolStripButton_Smazat.Image = ME.KlientForms.Properties.Resources.mail_delete1;
            this.ToolStripButton_Smazat.ImageTransparentColor = Color.Magenta;
            this.ToolStripButton_Smazat.Name = "ToolStripButton_Smazat";
            this.ToolStripButton_Smazat.Size = new Size(65, 22);
            this.ToolStripButton_Smazat.Text = "Smazat";
            // 
            // ToolStripComboBox_Jazyk
            // 
            this.ToolStripComboBox_Jazyk.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ToolStripComboBox_Jazyk.Items.AddRange(new object[] {
            "česky",
            "anglicky",
            "německy"});
            this.ToolStripComboBox_Jazyk.Name = "ToolStripComboBox_Jazyk";
            this.ToolStripComboBox_Jazyk.Size = new Size(120, 25);
            // 
            // ToolStripContainer1
            // 
            // 
            // ToolStripContainer1.ContentPanel
            // 
            this.ToolStripContainer1.ContentPanel.AutoScroll = true;
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.DataGridMain);
            this.ToolStripContainer1.ContentPanel.Size = new Size(833, 514);
            this.ToolStripContainer1.Dock = DockStyle.Fill;
            this.ToolStripContainer1.Location = new Point(0, 0);
            this.ToolStripContainer1.Name = "ToolStripContainer1";
            this.ToolStripContainer1.Size = new Size(833, 564);
            this.ToolStripContainer1.TabIndex = 2;
            this.ToolStripContainer1.Text = "toolStripContainer1";
            // 
            // ToolStripContainer1.TopToolStripPanel
            // 
            this.ToolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip3);
            this.ToolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // Two rows high, as Windows makes it from the strips' locations; Mono's panel sizes
            // itself to one row and left toolStrip1 at (3,25) under the grid.
            this.ToolStripContainer1.TopToolStripPanel.MinimumSize = new Size(0, 50);
            // 
            // toolStrip3
            // 
            this.toolStrip3.Dock = DockStyle.None;
            this.toolStrip3.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel3,
            this.ToolStripTextBox_Search,
            this.toolStripLabel2});
            this.toolStrip3.Location = new Point(3, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new Size(235, 25);
            this.toolStrip3.TabIndex = 5;
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(35, 22);
            this.toolStripLabel3.Text = "Najít:";
            // 
            // ToolStripTextBox_Search
            // 
            this.ToolStripTextBox_Search.Name = "ToolStripTextBox_Search";
            this.ToolStripTextBox_Search.Size = new Size(170, 25);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripLabel2.Image = (Image)resources.GetObject("toolStripLabel2.Image");
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(16, 22);
            this.toolStripLabel2.Text = "Hledat:";
            // 
            // UniversalSeznamForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(833, 564);
            this.Controls.Add(this.ToolStripContainer1);
            this.Name = "UniversalSeznamForm";
            this.Text = "Seznam ...";
            ((ISupportInitialize)(this.DataGridMain)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ToolStripContainer1.ContentPanel.ResumeLayout(false);
            this.ToolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.ToolStripContainer1.TopToolStripPanel.PerformLayout();
            this.ToolStripContainer1.ResumeLayout(false);
            this.ToolStripContainer1.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
