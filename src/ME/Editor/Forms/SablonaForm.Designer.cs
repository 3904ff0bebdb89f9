namespace ME.Editor.Forms
{
    partial class SablonaForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SablonaForm));
            this.TextBox_Data = new System.Windows.Forms.RichTextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxNazev = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxTyp = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBoxTiskovaVerze = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButtonEditTiskovaVerze = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonKOnec = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCSS = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Upravit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_Test = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox_LastWriteTime = new System.Windows.Forms.ToolStripTextBox();
            this.toolStrip1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // TextBox_Data
            // 
            this.TextBox_Data.AcceptsTab = true;
            this.TextBox_Data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TextBox_Data.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TextBox_Data.Location = new System.Drawing.Point(0, 0);
            this.TextBox_Data.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.TextBox_Data.Name = "TextBox_Data";
            this.TextBox_Data.Size = new System.Drawing.Size(1019, 673);
            this.TextBox_Data.TabIndex = 18;
            this.TextBox_Data.Text = "";
            this.TextBox_Data.WordWrap = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripTextBoxNazev,
            this.toolStripLabel2,
            this.toolStripTextBoxTyp,
            this.toolStripLabel3,
            this.toolStripComboBoxTiskovaVerze,
            this.toolStripButtonEditTiskovaVerze});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(758, 25);
            this.toolStrip1.TabIndex = 25;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(42, 22);
            this.toolStripLabel1.Text = "Název:";
            // 
            // toolStripTextBoxNazev
            // 
            this.toolStripTextBoxNazev.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStripTextBoxNazev.Name = "toolStripTextBoxNazev";
            this.toolStripTextBoxNazev.Size = new System.Drawing.Size(190, 25);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(28, 22);
            this.toolStripLabel2.Text = "Typ:";
            // 
            // toolStripTextBoxTyp
            // 
            this.toolStripTextBoxTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripTextBoxTyp.DropDownWidth = 130;
            this.toolStripTextBoxTyp.Name = "toolStripTextBoxTyp";
            this.toolStripTextBoxTyp.Size = new System.Drawing.Size(230, 25);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(79, 22);
            this.toolStripLabel3.Text = "Tisková verze:";
            // 
            // toolStripComboBoxTiskovaVerze
            // 
            this.toolStripComboBoxTiskovaVerze.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxTiskovaVerze.Name = "toolStripComboBoxTiskovaVerze";
            this.toolStripComboBoxTiskovaVerze.Size = new System.Drawing.Size(140, 25);
            // 
            // toolStripButtonEditTiskovaVerze
            // 
            this.toolStripButtonEditTiskovaVerze.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonEditTiskovaVerze.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEditTiskovaVerze.Image")));
            this.toolStripButtonEditTiskovaVerze.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEditTiskovaVerze.Name = "toolStripButtonEditTiskovaVerze";
            this.toolStripButtonEditTiskovaVerze.Size = new System.Drawing.Size(31, 22);
            this.toolStripButtonEditTiskovaVerze.Text = "Edit";
            this.toolStripButtonEditTiskovaVerze.Click += new System.EventHandler(this.ToolStripButtonEditTiskovaVerze_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.TextBox_Data);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1019, 673);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1019, 723);
            this.toolStripContainer1.TabIndex = 26;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip2);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSave,
            this.toolStripButtonKOnec,
            this.toolStripButtonOpen,
            this.toolStripButtonCSS,
            this.toolStripButton_Upravit,
            this.toolStripSeparator1,
            this.toolStripButton_Test,
            this.toolStripLabel4,
            this.toolStripTextBox_LastWriteTime});
            this.toolStrip2.Location = new System.Drawing.Point(3, 25);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(502, 25);
            this.toolStrip2.TabIndex = 19;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.Image = global::ME.KlientForms.Properties.Resources.disk;
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(57, 22);
            this.toolStripButtonSave.Text = "Uložit";
            this.toolStripButtonSave.Click += new System.EventHandler(this.ToolStripButtonSave_Click);
            // 
            // toolStripButtonKOnec
            // 
            this.toolStripButtonKOnec.Image = global::ME.KlientForms.Properties.Resources.exit;
            this.toolStripButtonKOnec.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonKOnec.Name = "toolStripButtonKOnec";
            this.toolStripButtonKOnec.Size = new System.Drawing.Size(60, 22);
            this.toolStripButtonKOnec.Text = "Konec";
            this.toolStripButtonKOnec.Click += new System.EventHandler(this.ToolStripButtonKonec_Click);
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.Image = global::ME.KlientForms.Properties.Resources.mail_new;
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Size = new System.Drawing.Size(63, 22);
            this.toolStripButtonOpen.Text = "Otevřít";
            this.toolStripButtonOpen.Click += new System.EventHandler(this.ToolStripButtonOpen_Click);
            // 
            // toolStripButtonCSS
            // 
            this.toolStripButtonCSS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonCSS.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCSS.Image")));
            this.toolStripButtonCSS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCSS.Name = "toolStripButtonCSS";
            this.toolStripButtonCSS.Size = new System.Drawing.Size(31, 22);
            this.toolStripButtonCSS.Text = "CSS";
            this.toolStripButtonCSS.Click += new System.EventHandler(this.ToolStripButtonCSS_Click);
            // 
            // toolStripButton_Upravit
            // 
            this.toolStripButton_Upravit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Upravit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Upravit.Image")));
            this.toolStripButton_Upravit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Upravit.Name = "toolStripButton_Upravit";
            this.toolStripButton_Upravit.Size = new System.Drawing.Size(49, 22);
            this.toolStripButton_Upravit.Text = "Upravit";
            this.toolStripButton_Upravit.Click += new System.EventHandler(this.ToolStripButton_Upravit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_Test
            // 
            this.toolStripButton_Test.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Test.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Test.Image")));
            this.toolStripButton_Test.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Test.Name = "toolStripButton_Test";
            this.toolStripButton_Test.Size = new System.Drawing.Size(31, 22);
            this.toolStripButton_Test.Text = "Test";
            this.toolStripButton_Test.Click += new System.EventHandler(this.ToolStripButton_Test_Click);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(61, 22);
            this.toolStripLabel4.Text = "Změněno:";
            // 
            // toolStripTextBox_LastWriteTime
            // 
            this.toolStripTextBox_LastWriteTime.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStripTextBox_LastWriteTime.Name = "toolStripTextBox_LastWriteTime";
            this.toolStripTextBox_LastWriteTime.ReadOnly = true;
            this.toolStripTextBox_LastWriteTime.Size = new System.Drawing.Size(130, 25);
            // 
            // SablonaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1019, 723);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "SablonaForm";
            this.Text = "Šablona";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox TextBox_Data;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxNazev;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox toolStripTextBoxTyp;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxTiskovaVerze;
        private System.Windows.Forms.ToolStripButton toolStripButtonEditTiskovaVerze;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripButton toolStripButtonKOnec;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
        private System.Windows.Forms.ToolStripButton toolStripButtonCSS;
        private System.Windows.Forms.ToolStripButton toolStripButton_Upravit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_LastWriteTime;
        private System.Windows.Forms.ToolStripButton toolStripButton_Test;
    }
}
