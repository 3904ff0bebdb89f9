namespace ME.Editor.Forms
{
    partial class HotelPokojForm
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Zakladni = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button_NahledObrazku = new System.Windows.Forms.Button();
            this.panel_ImageMaster = new System.Windows.Forms.Panel();
            this.button_Obrazek = new System.Windows.Forms.Button();
            this.button_Odstranit_Obrázek = new System.Windows.Forms.Button();
            this.textBox_PocetPristylek = new System.Windows.Forms.TextBox();
            this.textBox_PocetLuzek = new System.Windows.Forms.TextBox();
            this.textBox_CisloPokoje = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_Popis = new System.Windows.Forms.TextBox();
            this.comboEx_TypPokoje = new ME.BaseForms.Combo40();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage_Ceny = new System.Windows.Forms.TabPage();
            this.button_SezonniCena_Smazat = new System.Windows.Forms.Button();
            this.button_SezonniCena_Nova = new System.Windows.Forms.Button();
            this.dataGridView_SezonniCeny = new System.Windows.Forms.DataGridView();
            this.label8 = new System.Windows.Forms.Label();
            this.dataGridView_ZakladniCena = new System.Windows.Forms.DataGridView();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPage_Vlastnosti = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.dataGridView_Vlastnosti = new System.Windows.Forms.DataGridView();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripComboBox_Jazyk = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tabControl1.SuspendLayout();
            this.tabPage_Zakladni.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage_Ceny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SezonniCeny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ZakladniCena)).BeginInit();
            this.tabPage_Vlastnosti.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Vlastnosti)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Zakladni);
            this.tabControl1.Controls.Add(this.tabPage_Ceny);
            this.tabControl1.Controls.Add(this.tabPage_Vlastnosti);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(613, 440);
            this.tabControl1.TabIndex = 26;
            // 
            // tabPage_Zakladni
            // 
            this.tabPage_Zakladni.Controls.Add(this.groupBox3);
            this.tabPage_Zakladni.Controls.Add(this.textBox_PocetPristylek);
            this.tabPage_Zakladni.Controls.Add(this.textBox_PocetLuzek);
            this.tabPage_Zakladni.Controls.Add(this.textBox_CisloPokoje);
            this.tabPage_Zakladni.Controls.Add(this.label2);
            this.tabPage_Zakladni.Controls.Add(this.label1);
            this.tabPage_Zakladni.Controls.Add(this.textBox_Popis);
            this.tabPage_Zakladni.Controls.Add(this.comboEx_TypPokoje);
            this.tabPage_Zakladni.Controls.Add(this.label5);
            this.tabPage_Zakladni.Controls.Add(this.label3);
            this.tabPage_Zakladni.Controls.Add(this.label4);
            this.tabPage_Zakladni.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Zakladni.Name = "tabPage_Zakladni";
            this.tabPage_Zakladni.Size = new System.Drawing.Size(605, 414);
            this.tabPage_Zakladni.TabIndex = 0;
            this.tabPage_Zakladni.Text = "Základní";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button_NahledObrazku);
            this.groupBox3.Controls.Add(this.panel_ImageMaster);
            this.groupBox3.Controls.Add(this.button_Obrazek);
            this.groupBox3.Controls.Add(this.button_Odstranit_Obrázek);
            this.groupBox3.Location = new System.Drawing.Point(314, 15);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(267, 152);
            this.groupBox3.TabIndex = 64;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Obrázek";
            // 
            // button_NahledObrazku
            // 
            this.button_NahledObrazku.Location = new System.Drawing.Point(171, 46);
            this.button_NahledObrazku.Name = "button_NahledObrazku";
            this.button_NahledObrazku.Size = new System.Drawing.Size(80, 23);
            this.button_NahledObrazku.TabIndex = 17;
            this.button_NahledObrazku.Text = "Náhled";
            // 
            // panel_ImageMaster
            // 
            this.panel_ImageMaster.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_ImageMaster.Location = new System.Drawing.Point(18, 19);
            this.panel_ImageMaster.Name = "panel_ImageMaster";
            this.panel_ImageMaster.Size = new System.Drawing.Size(138, 119);
            this.panel_ImageMaster.TabIndex = 5;
            this.panel_ImageMaster.TabStop = true;
            // 
            // button_Obrazek
            // 
            this.button_Obrazek.Location = new System.Drawing.Point(171, 18);
            this.button_Obrazek.Name = "button_Obrazek";
            this.button_Obrazek.Size = new System.Drawing.Size(80, 23);
            this.button_Obrazek.TabIndex = 15;
            this.button_Obrazek.Text = "Vložit ...";
            // 
            // button_Odstranit_Obrázek
            // 
            this.button_Odstranit_Obrázek.Location = new System.Drawing.Point(171, 115);
            this.button_Odstranit_Obrázek.Name = "button_Odstranit_Obrázek";
            this.button_Odstranit_Obrázek.Size = new System.Drawing.Size(80, 23);
            this.button_Odstranit_Obrázek.TabIndex = 16;
            this.button_Odstranit_Obrázek.Text = "Odstranit";
            // 
            // textBox_PocetPristylek
            // 
            this.textBox_PocetPristylek.Location = new System.Drawing.Point(108, 93);
            this.textBox_PocetPristylek.Name = "textBox_PocetPristylek";
            this.textBox_PocetPristylek.Size = new System.Drawing.Size(65, 20);
            this.textBox_PocetPristylek.TabIndex = 31;
            this.textBox_PocetPristylek.TextChanged += new System.EventHandler(this.TextBox_PocetPristylek_TextChanged);
            // 
            // textBox_PocetLuzek
            // 
            this.textBox_PocetLuzek.Location = new System.Drawing.Point(20, 94);
            this.textBox_PocetLuzek.Name = "textBox_PocetLuzek";
            this.textBox_PocetLuzek.Size = new System.Drawing.Size(65, 20);
            this.textBox_PocetLuzek.TabIndex = 30;
            this.textBox_PocetLuzek.TextChanged += new System.EventHandler(this.TextBox_PocetLuzek_TextChanged);
            // 
            // textBox_CisloPokoje
            // 
            this.textBox_CisloPokoje.Location = new System.Drawing.Point(20, 32);
            this.textBox_CisloPokoje.Name = "textBox_CisloPokoje";
            this.textBox_CisloPokoje.Size = new System.Drawing.Size(65, 20);
            this.textBox_CisloPokoje.TabIndex = 29;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(97, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 11;
            this.label2.Text = "Typ pokoje:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(17, 174);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = "Popis:";
            // 
            // textBox_Popis
            // 
            this.textBox_Popis.Location = new System.Drawing.Point(20, 193);
            this.textBox_Popis.Multiline = true;
            this.textBox_Popis.Name = "textBox_Popis";
            this.textBox_Popis.Size = new System.Drawing.Size(561, 191);
            this.textBox_Popis.TabIndex = 6;
            // 
            // comboEx_TypPokoje
            // 
            this.comboEx_TypPokoje.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEx_TypPokoje.FceEquals = null;
            this.comboEx_TypPokoje.Location = new System.Drawing.Point(97, 31);
            this.comboEx_TypPokoje.MaxDropDownItems = 40;
            this.comboEx_TypPokoje.Name = "comboEx_TypPokoje";
            this.comboEx_TypPokoje.ReadOnly = false;
            this.comboEx_TypPokoje.Size = new System.Drawing.Size(200, 21);
            this.comboEx_TypPokoje.TabIndex = 2;
            this.comboEx_TypPokoje.Value = null;
            this.comboEx_TypPokoje.ValueName = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(105, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 16);
            this.label5.TabIndex = 19;
            this.label5.Text = "Počet přistýlek:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(17, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 15;
            this.label3.Text = "Číslo pokoje:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(17, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 17;
            this.label4.Text = "Počet lůžek:";
            // 
            // tabPage_Ceny
            // 
            this.tabPage_Ceny.Controls.Add(this.button_SezonniCena_Smazat);
            this.tabPage_Ceny.Controls.Add(this.button_SezonniCena_Nova);
            this.tabPage_Ceny.Controls.Add(this.dataGridView_SezonniCeny);
            this.tabPage_Ceny.Controls.Add(this.label8);
            this.tabPage_Ceny.Controls.Add(this.dataGridView_ZakladniCena);
            this.tabPage_Ceny.Controls.Add(this.label7);
            this.tabPage_Ceny.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Ceny.Name = "tabPage_Ceny";
            this.tabPage_Ceny.Size = new System.Drawing.Size(605, 414);
            this.tabPage_Ceny.TabIndex = 1;
            this.tabPage_Ceny.Text = "Ceny";
            // 
            // button_SezonniCena_Smazat
            // 
            this.button_SezonniCena_Smazat.Location = new System.Drawing.Point(93, 378);
            this.button_SezonniCena_Smazat.Name = "button_SezonniCena_Smazat";
            this.button_SezonniCena_Smazat.Size = new System.Drawing.Size(73, 23);
            this.button_SezonniCena_Smazat.TabIndex = 23;
            this.button_SezonniCena_Smazat.Text = "Smazat";
            // 
            // button_SezonniCena_Nova
            // 
            this.button_SezonniCena_Nova.Location = new System.Drawing.Point(15, 378);
            this.button_SezonniCena_Nova.Name = "button_SezonniCena_Nova";
            this.button_SezonniCena_Nova.Size = new System.Drawing.Size(72, 23);
            this.button_SezonniCena_Nova.TabIndex = 22;
            this.button_SezonniCena_Nova.Text = "Nová";
            // 
            // dataGridView_SezonniCeny
            // 
            this.dataGridView_SezonniCeny.Location = new System.Drawing.Point(12, 121);
            this.dataGridView_SezonniCeny.Name = "dataGridView_SezonniCeny";
            this.dataGridView_SezonniCeny.Size = new System.Drawing.Size(579, 251);
            this.dataGridView_SezonniCeny.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(9, 102);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 16);
            this.label8.TabIndex = 21;
            this.label8.Text = "Sezonní ceny:";
            // 
            // dataGridView_ZakladniCena
            // 
            this.dataGridView_ZakladniCena.Location = new System.Drawing.Point(12, 28);
            this.dataGridView_ZakladniCena.Name = "dataGridView_ZakladniCena";
            this.dataGridView_ZakladniCena.Size = new System.Drawing.Size(579, 57);
            this.dataGridView_ZakladniCena.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(143, 17);
            this.label7.TabIndex = 0;
            this.label7.Text = "Základní cena:";
            // 
            // tabPage_Vlastnosti
            // 
            this.tabPage_Vlastnosti.Controls.Add(this.label9);
            this.tabPage_Vlastnosti.Controls.Add(this.dataGridView_Vlastnosti);
            this.tabPage_Vlastnosti.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Vlastnosti.Name = "tabPage_Vlastnosti";
            this.tabPage_Vlastnosti.Size = new System.Drawing.Size(605, 414);
            this.tabPage_Vlastnosti.TabIndex = 2;
            this.tabPage_Vlastnosti.Text = "Vlastnosti";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 16);
            this.label9.TabIndex = 9;
            this.label9.Text = "Vlastnosti pokoje:";
            // 
            // dataGridView_Vlastnosti
            // 
            this.dataGridView_Vlastnosti.Location = new System.Drawing.Point(11, 30);
            this.dataGridView_Vlastnosti.Name = "dataGridView_Vlastnosti";
            this.dataGridView_Vlastnosti.Size = new System.Drawing.Size(580, 368);
            this.dataGridView_Vlastnosti.TabIndex = 8;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(459, 463);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 23);
            this.button_OK.TabIndex = 24;
            this.button_OK.Text = "OK";
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(537, 463);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 25;
            this.button_Cancel.Text = "Storno";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox_Jazyk});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(134, 25);
            this.toolStrip1.TabIndex = 27;
            this.toolStrip1.Text = "toolStrip1";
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
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabControl1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.button_Cancel);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.button_OK);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(634, 499);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(634, 524);
            this.toolStripContainer1.TabIndex = 28;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // HotelPokojForm
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(634, 524);
            this.Controls.Add(this.toolStripContainer1);
            this.MinimumSize = new System.Drawing.Size(650, 560);
            this.Name = "HotelPokojForm";
            this.Text = "Pokoj";
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Zakladni.ResumeLayout(false);
            this.tabPage_Zakladni.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.tabPage_Ceny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SezonniCeny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ZakladniCena)).EndInit();
            this.tabPage_Vlastnosti.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Vlastnosti)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Zakladni;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_Popis;
        private ME.BaseForms.Combo40 comboEx_TypPokoje;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPage_Ceny;
        private System.Windows.Forms.Button button_SezonniCena_Smazat;
        private System.Windows.Forms.Button button_SezonniCena_Nova;
        private System.Windows.Forms.DataGridView dataGridView_SezonniCeny;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridView dataGridView_ZakladniCena;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabPage tabPage_Vlastnosti;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DataGridView dataGridView_Vlastnosti;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_Jazyk;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.TextBox textBox_CisloPokoje;
        private System.Windows.Forms.TextBox textBox_PocetPristylek;
        private System.Windows.Forms.TextBox textBox_PocetLuzek;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button_NahledObrazku;
        private System.Windows.Forms.Panel panel_ImageMaster;
        private System.Windows.Forms.Button button_Obrazek;
        private System.Windows.Forms.Button button_Odstranit_Obrázek;
    }
}
