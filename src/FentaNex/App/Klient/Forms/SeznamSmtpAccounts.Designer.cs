using System.ComponentModel;

using System.Windows.Forms;

using FentaNex.Windows.Forms;
using ME.EShop.DataEx;

namespace FentaNex.App.Klient.Forms {
    public partial class SeznamSmtpAccounts {

        //- Fields -------------------------------------------------------------------

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_Nova;
        private System.Windows.Forms.ToolStripButton toolStripButton_Otevrit;
        private System.Windows.Forms.ToolStripButton toolStripButton_Smazat;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_Jazyk;
        private System.Windows.Forms.DataGridView dataGrid;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;

        //- Protected methods --------------------------------------------------------

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        //- Private methods ----------------------------------------------------------

        private void InitializeComponent() {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Nova = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Otevrit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Smazat = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBox_Jazyk = new System.Windows.Forms.ToolStripComboBox();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Nova,
            this.toolStripButton_Otevrit,
            this.toolStripButton_Smazat,
            this.toolStripComboBox_Jazyk});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(317, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_Nova
            // 
            this.toolStripButton_Nova.Image = global::ME.KlientForms.Properties.Resources._new;
            this.toolStripButton_Nova.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Nova.Name = "toolStripButton_Nova";
            this.toolStripButton_Nova.Size = new System.Drawing.Size(55, 22);
            this.toolStripButton_Nova.Text = "Nová";
            // 
            // toolStripButton_Otevrit
            // 
            this.toolStripButton_Otevrit.Image = global::ME.KlientForms.Properties.Resources.mail_new;
            this.toolStripButton_Otevrit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Otevrit.Name = "toolStripButton_Otevrit";
            this.toolStripButton_Otevrit.Size = new System.Drawing.Size(63, 22);
            this.toolStripButton_Otevrit.Text = "Otevřít";
            // 
            // toolStripButton_Smazat
            // 
            this.toolStripButton_Smazat.Image = global::ME.KlientForms.Properties.Resources.mail_delete1;
            this.toolStripButton_Smazat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Smazat.Name = "toolStripButton_Smazat";
            this.toolStripButton_Smazat.Size = new System.Drawing.Size(65, 22);
            this.toolStripButton_Smazat.Text = "Smazat";
            // 
            // toolStripComboBox_Jazyk
            // 
            this.toolStripComboBox_Jazyk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_Jazyk.Items.AddRange(new object[] {
            "česky",
            "anglicky",
            "německy"});
            this.toolStripComboBox_Jazyk.Name = "toolStripComboBox_Jazyk";
            this.toolStripComboBox_Jazyk.Size = new System.Drawing.Size(120, 25);
            // 
            // dataGrid
            // 
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.Location = new System.Drawing.Point(0, 0);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.Size = new System.Drawing.Size(784, 539);
            this.dataGrid.TabIndex = 0;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dataGrid);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(784, 539);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(784, 564);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // SeznamSmtpAccounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "SeznamSmtpAccounts";
            this.Text = "Seznam SMTP účtů";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);

        }

        SmtpAccount CreateSmtpAccount() {
            return new SmtpAccount(DataSource);
        }

    }
}
