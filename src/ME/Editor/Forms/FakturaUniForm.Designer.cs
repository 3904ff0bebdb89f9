namespace ME.Editor.Forms
{
    partial class FakturaUniForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FakturaUniForm));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_ZakladniUdaje = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.textBox_CenaBezDPH = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.textBox_DPH = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.textBox_CenaSDPH = new System.Windows.Forms.TextBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.textBox_CisloObjednavky = new System.Windows.Forms.TextBox();
            this.textBox_DatumObjednavky = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_SekvencniCislo = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.textBox_Rada = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_KompletniCislo = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.textBox_VariabilniSymbol = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.textBox_KonstantniSymbol = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.textBox_FormaUhrady = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.textBox_DatumVystaveni = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.textBox_DatumZdanPlneni = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.textBox_DatumSplatnosti = new System.Windows.Forms.TextBox();
            this.tabPage_Dodavatel = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox_Dodavatel_KodBanky = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox_Dodavatel_CisloUctu = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_Dodavatel_Email = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBox_Dodavatel_Mobil = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_Dodavatel_IC = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox_Dodavatel_DIC = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Název = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_Dodavatel_Nazev2 = new System.Windows.Forms.TextBox();
            this.textBox_Dodavatel_CisloPopisne = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_Dodavatel_PSC = new System.Windows.Forms.TextBox();
            this.textBox_Dodavatel_Nazev1 = new System.Windows.Forms.TextBox();
            this.textBox_Dodavatel_Ulice = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_Dodavatel_Mesto = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage_Odberatel = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.textBox_Odberatel_DIC = new System.Windows.Forms.TextBox();
            this.textBox_Odberatel_IC = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.textBox_Odberatel_Dodaci_Nazev2 = new System.Windows.Forms.TextBox();
            this.textBox_Odberatel_Dodaci_CisloPopisne = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBox_Odberatel_Dodaci_Nazev1 = new System.Windows.Forms.TextBox();
            this.textBox_Odberatel_Dodaci_Ulice = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.textBox_Odberatel_Dodaci_Mesto = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.textBox_Odberatel_Nazev2 = new System.Windows.Forms.TextBox();
            this.textBox_Odberatel_CisloPopisne = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.textBox_Odberatel_Dodaci_PSC = new System.Windows.Forms.TextBox();
            this.textBox_Odberatel_Nazev1 = new System.Windows.Forms.TextBox();
            this.textBox_Odberatel_Ulice = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textBox_Odberatel_Mesto = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tabPage_Polozky = new System.Windows.Forms.TabPage();
            this.dataGrid_Polozky = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1_PdfFaktura = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Objednavka = new System.Windows.Forms.ToolStripButton();
            this.textBox_Odberatel_PSC = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_ZakladniUdaje.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPage_Dodavatel.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage_Odberatel.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage_Polozky.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_Polozky)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.button_Cancel);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.button_OK);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabControl1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(806, 510);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(806, 535);
            this.toolStripContainer1.TabIndex = 3;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(719, 476);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = "Storno";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(638, 476);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_ZakladniUdaje);
            this.tabControl1.Controls.Add(this.tabPage_Dodavatel);
            this.tabControl1.Controls.Add(this.tabPage_Odberatel);
            this.tabControl1.Controls.Add(this.tabPage_Polozky);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(806, 440);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage_ZakladniUdaje
            // 
            this.tabPage_ZakladniUdaje.Controls.Add(this.groupBox10);
            this.tabPage_ZakladniUdaje.Controls.Add(this.groupBox9);
            this.tabPage_ZakladniUdaje.Controls.Add(this.groupBox8);
            this.tabPage_ZakladniUdaje.Controls.Add(this.groupBox7);
            this.tabPage_ZakladniUdaje.Controls.Add(this.groupBox6);
            this.tabPage_ZakladniUdaje.Location = new System.Drawing.Point(4, 22);
            this.tabPage_ZakladniUdaje.Name = "tabPage_ZakladniUdaje";
            this.tabPage_ZakladniUdaje.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_ZakladniUdaje.Size = new System.Drawing.Size(798, 414);
            this.tabPage_ZakladniUdaje.TabIndex = 0;
            this.tabPage_ZakladniUdaje.Text = "Základní údaje";
            this.tabPage_ZakladniUdaje.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label36);
            this.groupBox10.Controls.Add(this.textBox_CenaBezDPH);
            this.groupBox10.Controls.Add(this.label37);
            this.groupBox10.Controls.Add(this.textBox_DPH);
            this.groupBox10.Controls.Add(this.label38);
            this.groupBox10.Controls.Add(this.textBox_CenaSDPH);
            this.groupBox10.Location = new System.Drawing.Point(15, 190);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(173, 170);
            this.groupBox10.TabIndex = 32;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Cena";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(13, 23);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(78, 13);
            this.label36.TabIndex = 23;
            this.label36.Text = "Cena bez DPH";
            // 
            // textBox_CenaBezDPH
            // 
            this.textBox_CenaBezDPH.Location = new System.Drawing.Point(16, 39);
            this.textBox_CenaBezDPH.Name = "textBox_CenaBezDPH";
            this.textBox_CenaBezDPH.ReadOnly = true;
            this.textBox_CenaBezDPH.Size = new System.Drawing.Size(100, 20);
            this.textBox_CenaBezDPH.TabIndex = 10;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(13, 69);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(30, 13);
            this.label37.TabIndex = 25;
            this.label37.Text = "DPH";
            // 
            // textBox_DPH
            // 
            this.textBox_DPH.Location = new System.Drawing.Point(16, 85);
            this.textBox_DPH.Name = "textBox_DPH";
            this.textBox_DPH.ReadOnly = true;
            this.textBox_DPH.Size = new System.Drawing.Size(100, 20);
            this.textBox_DPH.TabIndex = 11;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(13, 115);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(66, 13);
            this.label38.TabIndex = 27;
            this.label38.Text = "Cena s DPH";
            // 
            // textBox_CenaSDPH
            // 
            this.textBox_CenaSDPH.Location = new System.Drawing.Point(16, 131);
            this.textBox_CenaSDPH.Name = "textBox_CenaSDPH";
            this.textBox_CenaSDPH.ReadOnly = true;
            this.textBox_CenaSDPH.Size = new System.Drawing.Size(100, 20);
            this.textBox_CenaSDPH.TabIndex = 12;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label26);
            this.groupBox9.Controls.Add(this.textBox_CisloObjednavky);
            this.groupBox9.Controls.Add(this.textBox_DatumObjednavky);
            this.groupBox9.Controls.Add(this.label29);
            this.groupBox9.Location = new System.Drawing.Point(201, 190);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(143, 129);
            this.groupBox9.TabIndex = 31;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Objednávka";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(13, 23);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(89, 13);
            this.label26.TabIndex = 7;
            this.label26.Text = "Číslo objednávky";
            // 
            // textBox_CisloObjednavky
            // 
            this.textBox_CisloObjednavky.Location = new System.Drawing.Point(16, 39);
            this.textBox_CisloObjednavky.Name = "textBox_CisloObjednavky";
            this.textBox_CisloObjednavky.ReadOnly = true;
            this.textBox_CisloObjednavky.Size = new System.Drawing.Size(102, 20);
            this.textBox_CisloObjednavky.TabIndex = 13;
            // 
            // textBox_DatumObjednavky
            // 
            this.textBox_DatumObjednavky.Location = new System.Drawing.Point(16, 85);
            this.textBox_DatumObjednavky.Name = "textBox_DatumObjednavky";
            this.textBox_DatumObjednavky.ReadOnly = true;
            this.textBox_DatumObjednavky.Size = new System.Drawing.Size(102, 20);
            this.textBox_DatumObjednavky.TabIndex = 14;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(13, 69);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(96, 13);
            this.label29.TabIndex = 9;
            this.label29.Text = "Datum objednávky";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label1);
            this.groupBox8.Controls.Add(this.textBox_SekvencniCislo);
            this.groupBox8.Controls.Add(this.label23);
            this.groupBox8.Controls.Add(this.textBox_Rada);
            this.groupBox8.Controls.Add(this.label2);
            this.groupBox8.Controls.Add(this.textBox_KompletniCislo);
            this.groupBox8.Location = new System.Drawing.Point(15, 15);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(173, 166);
            this.groupBox8.TabIndex = 30;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Číslo faktury";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Sekvenční číslo fa";
            // 
            // textBox_SekvencniCislo
            // 
            this.textBox_SekvencniCislo.Location = new System.Drawing.Point(16, 87);
            this.textBox_SekvencniCislo.Name = "textBox_SekvencniCislo";
            this.textBox_SekvencniCislo.Size = new System.Drawing.Size(65, 20);
            this.textBox_SekvencniCislo.TabIndex = 2;
            this.textBox_SekvencniCislo.TextChanged += new System.EventHandler(this.TextBox_SekvencniCislo_TextChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(13, 24);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(68, 13);
            this.label23.TabIndex = 5;
            this.label23.Text = "Řada faktury";
            // 
            // textBox_Rada
            // 
            this.textBox_Rada.Location = new System.Drawing.Point(16, 39);
            this.textBox_Rada.Name = "textBox_Rada";
            this.textBox_Rada.ReadOnly = true;
            this.textBox_Rada.Size = new System.Drawing.Size(65, 20);
            this.textBox_Rada.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 116);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Kompletní číslo fa";
            // 
            // textBox_KompletniCislo
            // 
            this.textBox_KompletniCislo.Location = new System.Drawing.Point(16, 132);
            this.textBox_KompletniCislo.Name = "textBox_KompletniCislo";
            this.textBox_KompletniCislo.ReadOnly = true;
            this.textBox_KompletniCislo.Size = new System.Drawing.Size(128, 20);
            this.textBox_KompletniCislo.TabIndex = 3;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label30);
            this.groupBox7.Controls.Add(this.textBox_VariabilniSymbol);
            this.groupBox7.Controls.Add(this.label31);
            this.groupBox7.Controls.Add(this.textBox_KonstantniSymbol);
            this.groupBox7.Controls.Add(this.label35);
            this.groupBox7.Controls.Add(this.textBox_FormaUhrady);
            this.groupBox7.Location = new System.Drawing.Point(201, 15);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(143, 166);
            this.groupBox7.TabIndex = 29;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Platební údaje";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(13, 23);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(86, 13);
            this.label30.TabIndex = 11;
            this.label30.Text = "Variabilní symbol";
            // 
            // textBox_VariabilniSymbol
            // 
            this.textBox_VariabilniSymbol.Location = new System.Drawing.Point(16, 39);
            this.textBox_VariabilniSymbol.Name = "textBox_VariabilniSymbol";
            this.textBox_VariabilniSymbol.Size = new System.Drawing.Size(100, 20);
            this.textBox_VariabilniSymbol.TabIndex = 4;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(15, 69);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(94, 13);
            this.label31.TabIndex = 13;
            this.label31.Text = "Konstantní symbol";
            // 
            // textBox_KonstantniSymbol
            // 
            this.textBox_KonstantniSymbol.Location = new System.Drawing.Point(18, 85);
            this.textBox_KonstantniSymbol.Name = "textBox_KonstantniSymbol";
            this.textBox_KonstantniSymbol.Size = new System.Drawing.Size(100, 20);
            this.textBox_KonstantniSymbol.TabIndex = 5;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(15, 115);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(71, 13);
            this.label35.TabIndex = 21;
            this.label35.Text = "Forma úhrady";
            // 
            // textBox_FormaUhrady
            // 
            this.textBox_FormaUhrady.Location = new System.Drawing.Point(18, 131);
            this.textBox_FormaUhrady.Name = "textBox_FormaUhrady";
            this.textBox_FormaUhrady.Size = new System.Drawing.Size(100, 20);
            this.textBox_FormaUhrady.TabIndex = 6;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label32);
            this.groupBox6.Controls.Add(this.textBox_DatumVystaveni);
            this.groupBox6.Controls.Add(this.label33);
            this.groupBox6.Controls.Add(this.textBox_DatumZdanPlneni);
            this.groupBox6.Controls.Add(this.label34);
            this.groupBox6.Controls.Add(this.textBox_DatumSplatnosti);
            this.groupBox6.Location = new System.Drawing.Point(357, 15);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(138, 166);
            this.groupBox6.TabIndex = 28;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Datumy";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(13, 23);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(88, 13);
            this.label32.TabIndex = 15;
            this.label32.Text = "Datum vystavení";
            // 
            // textBox_DatumVystaveni
            // 
            this.textBox_DatumVystaveni.Location = new System.Drawing.Point(16, 39);
            this.textBox_DatumVystaveni.Name = "textBox_DatumVystaveni";
            this.textBox_DatumVystaveni.Size = new System.Drawing.Size(100, 20);
            this.textBox_DatumVystaveni.TabIndex = 7;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(13, 69);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(100, 13);
            this.label33.TabIndex = 17;
            this.label33.Text = "Datum znaň. plnění";
            // 
            // textBox_DatumZdanPlneni
            // 
            this.textBox_DatumZdanPlneni.Location = new System.Drawing.Point(16, 85);
            this.textBox_DatumZdanPlneni.Name = "textBox_DatumZdanPlneni";
            this.textBox_DatumZdanPlneni.Size = new System.Drawing.Size(100, 20);
            this.textBox_DatumZdanPlneni.TabIndex = 8;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(13, 115);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(85, 13);
            this.label34.TabIndex = 19;
            this.label34.Text = "Datum splatnosti";
            // 
            // textBox_DatumSplatnosti
            // 
            this.textBox_DatumSplatnosti.Location = new System.Drawing.Point(16, 131);
            this.textBox_DatumSplatnosti.Name = "textBox_DatumSplatnosti";
            this.textBox_DatumSplatnosti.Size = new System.Drawing.Size(100, 20);
            this.textBox_DatumSplatnosti.TabIndex = 9;
            // 
            // tabPage_Dodavatel
            // 
            this.tabPage_Dodavatel.Controls.Add(this.groupBox2);
            this.tabPage_Dodavatel.Controls.Add(this.groupBox1);
            this.tabPage_Dodavatel.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Dodavatel.Name = "tabPage_Dodavatel";
            this.tabPage_Dodavatel.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Dodavatel.Size = new System.Drawing.Size(798, 414);
            this.tabPage_Dodavatel.TabIndex = 1;
            this.tabPage_Dodavatel.Text = "Dodavatel";
            this.tabPage_Dodavatel.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.textBox_Dodavatel_KodBanky);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.textBox_Dodavatel_CisloUctu);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.textBox_Dodavatel_Email);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.textBox_Dodavatel_Mobil);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.textBox_Dodavatel_IC);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.textBox_Dodavatel_DIC);
            this.groupBox2.Location = new System.Drawing.Point(343, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(280, 265);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Dodavatel - kontakt";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(194, 115);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(58, 13);
            this.label13.TabIndex = 25;
            this.label13.Text = "Kód banky";
            // 
            // textBox_Dodavatel_KodBanky
            // 
            this.textBox_Dodavatel_KodBanky.Location = new System.Drawing.Point(197, 131);
            this.textBox_Dodavatel_KodBanky.Name = "textBox_Dodavatel_KodBanky";
            this.textBox_Dodavatel_KodBanky.Size = new System.Drawing.Size(55, 20);
            this.textBox_Dodavatel_KodBanky.TabIndex = 24;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 115);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(55, 13);
            this.label12.TabIndex = 23;
            this.label12.Text = "Číslo účtu";
            // 
            // textBox_Dodavatel_CisloUctu
            // 
            this.textBox_Dodavatel_CisloUctu.Location = new System.Drawing.Point(15, 131);
            this.textBox_Dodavatel_CisloUctu.Name = "textBox_Dodavatel_CisloUctu";
            this.textBox_Dodavatel_CisloUctu.Size = new System.Drawing.Size(176, 20);
            this.textBox_Dodavatel_CisloUctu.TabIndex = 22;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 207);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(32, 13);
            this.label11.TabIndex = 21;
            this.label11.Text = "Email";
            // 
            // textBox_Dodavatel_Email
            // 
            this.textBox_Dodavatel_Email.Location = new System.Drawing.Point(15, 223);
            this.textBox_Dodavatel_Email.Name = "textBox_Dodavatel_Email";
            this.textBox_Dodavatel_Email.Size = new System.Drawing.Size(237, 20);
            this.textBox_Dodavatel_Email.TabIndex = 20;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 161);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(32, 13);
            this.label10.TabIndex = 19;
            this.label10.Text = "Mobil";
            // 
            // textBox_Dodavatel_Mobil
            // 
            this.textBox_Dodavatel_Mobil.Location = new System.Drawing.Point(15, 177);
            this.textBox_Dodavatel_Mobil.Name = "textBox_Dodavatel_Mobil";
            this.textBox_Dodavatel_Mobil.Size = new System.Drawing.Size(118, 20);
            this.textBox_Dodavatel_Mobil.TabIndex = 18;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "IČ";
            // 
            // textBox_Dodavatel_IC
            // 
            this.textBox_Dodavatel_IC.Location = new System.Drawing.Point(16, 39);
            this.textBox_Dodavatel_IC.Name = "textBox_Dodavatel_IC";
            this.textBox_Dodavatel_IC.Size = new System.Drawing.Size(118, 20);
            this.textBox_Dodavatel_IC.TabIndex = 16;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 69);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(25, 13);
            this.label9.TabIndex = 17;
            this.label9.Text = "DIČ";
            // 
            // textBox_Dodavatel_DIC
            // 
            this.textBox_Dodavatel_DIC.Location = new System.Drawing.Point(16, 85);
            this.textBox_Dodavatel_DIC.Name = "textBox_Dodavatel_DIC";
            this.textBox_Dodavatel_DIC.Size = new System.Drawing.Size(118, 20);
            this.textBox_Dodavatel_DIC.TabIndex = 17;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Název);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.textBox_Dodavatel_Nazev2);
            this.groupBox1.Controls.Add(this.textBox_Dodavatel_CisloPopisne);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBox_Dodavatel_PSC);
            this.groupBox1.Controls.Add(this.textBox_Dodavatel_Nazev1);
            this.groupBox1.Controls.Add(this.textBox_Dodavatel_Ulice);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.textBox_Dodavatel_Mesto);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(10, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(317, 265);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dodavatel - sídlo";
            // 
            // Název
            // 
            this.Název.AutoSize = true;
            this.Název.Location = new System.Drawing.Point(13, 23);
            this.Název.Name = "Název";
            this.Název.Size = new System.Drawing.Size(81, 13);
            this.Název.TabIndex = 11;
            this.Název.Text = "1. řádek adresy";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(225, 115);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "Číslo popisné";
            // 
            // textBox_Dodavatel_Nazev2
            // 
            this.textBox_Dodavatel_Nazev2.Location = new System.Drawing.Point(16, 85);
            this.textBox_Dodavatel_Nazev2.Name = "textBox_Dodavatel_Nazev2";
            this.textBox_Dodavatel_Nazev2.Size = new System.Drawing.Size(280, 20);
            this.textBox_Dodavatel_Nazev2.TabIndex = 11;
            // 
            // textBox_Dodavatel_CisloPopisne
            // 
            this.textBox_Dodavatel_CisloPopisne.Location = new System.Drawing.Point(228, 131);
            this.textBox_Dodavatel_CisloPopisne.Name = "textBox_Dodavatel_CisloPopisne";
            this.textBox_Dodavatel_CisloPopisne.Size = new System.Drawing.Size(68, 20);
            this.textBox_Dodavatel_CisloPopisne.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 69);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "2. řádek adresy";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 207);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "PSČ";
            // 
            // textBox_Dodavatel_PSC
            // 
            this.textBox_Dodavatel_PSC.Location = new System.Drawing.Point(16, 223);
            this.textBox_Dodavatel_PSC.Name = "textBox_Dodavatel_PSC";
            this.textBox_Dodavatel_PSC.Size = new System.Drawing.Size(75, 20);
            this.textBox_Dodavatel_PSC.TabIndex = 15;
            // 
            // textBox_Dodavatel_Nazev1
            // 
            this.textBox_Dodavatel_Nazev1.Location = new System.Drawing.Point(16, 39);
            this.textBox_Dodavatel_Nazev1.Name = "textBox_Dodavatel_Nazev1";
            this.textBox_Dodavatel_Nazev1.Size = new System.Drawing.Size(280, 20);
            this.textBox_Dodavatel_Nazev1.TabIndex = 10;
            // 
            // textBox_Dodavatel_Ulice
            // 
            this.textBox_Dodavatel_Ulice.Location = new System.Drawing.Point(16, 131);
            this.textBox_Dodavatel_Ulice.Name = "textBox_Dodavatel_Ulice";
            this.textBox_Dodavatel_Ulice.Size = new System.Drawing.Size(206, 20);
            this.textBox_Dodavatel_Ulice.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 115);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Ulice";
            // 
            // textBox_Dodavatel_Mesto
            // 
            this.textBox_Dodavatel_Mesto.Location = new System.Drawing.Point(16, 177);
            this.textBox_Dodavatel_Mesto.Name = "textBox_Dodavatel_Mesto";
            this.textBox_Dodavatel_Mesto.Size = new System.Drawing.Size(280, 20);
            this.textBox_Dodavatel_Mesto.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 161);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Město";
            // 
            // tabPage_Odberatel
            // 
            this.tabPage_Odberatel.Controls.Add(this.groupBox5);
            this.tabPage_Odberatel.Controls.Add(this.groupBox4);
            this.tabPage_Odberatel.Controls.Add(this.groupBox3);
            this.tabPage_Odberatel.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Odberatel.Name = "tabPage_Odberatel";
            this.tabPage_Odberatel.Size = new System.Drawing.Size(798, 414);
            this.tabPage_Odberatel.TabIndex = 2;
            this.tabPage_Odberatel.Text = "Odběratel";
            this.tabPage_Odberatel.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label27);
            this.groupBox5.Controls.Add(this.label28);
            this.groupBox5.Controls.Add(this.textBox_Odberatel_DIC);
            this.groupBox5.Controls.Add(this.textBox_Odberatel_IC);
            this.groupBox5.Location = new System.Drawing.Point(10, 277);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(322, 122);
            this.groupBox5.TabIndex = 27;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Odběratel - IČ a DIČ";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(13, 23);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(17, 13);
            this.label27.TabIndex = 23;
            this.label27.Text = "IČ";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(13, 69);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(25, 13);
            this.label28.TabIndex = 24;
            this.label28.Text = "DIČ";
            // 
            // textBox_Odberatel_DIC
            // 
            this.textBox_Odberatel_DIC.Location = new System.Drawing.Point(15, 85);
            this.textBox_Odberatel_DIC.Name = "textBox_Odberatel_DIC";
            this.textBox_Odberatel_DIC.Size = new System.Drawing.Size(118, 20);
            this.textBox_Odberatel_DIC.TabIndex = 28;
            // 
            // textBox_Odberatel_IC
            // 
            this.textBox_Odberatel_IC.Location = new System.Drawing.Point(16, 39);
            this.textBox_Odberatel_IC.Name = "textBox_Odberatel_IC";
            this.textBox_Odberatel_IC.Size = new System.Drawing.Size(118, 20);
            this.textBox_Odberatel_IC.TabIndex = 27;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.textBox_Odberatel_Dodaci_Nazev2);
            this.groupBox4.Controls.Add(this.textBox_Odberatel_Dodaci_CisloPopisne);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.textBox_Odberatel_Dodaci_PSC);
            this.groupBox4.Controls.Add(this.textBox_Odberatel_Dodaci_Nazev1);
            this.groupBox4.Controls.Add(this.textBox_Odberatel_Dodaci_Ulice);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.textBox_Odberatel_Dodaci_Mesto);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Location = new System.Drawing.Point(345, 10);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(322, 259);
            this.groupBox4.TabIndex = 22;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Odběratel - dodací adresa";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(13, 23);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(81, 13);
            this.label20.TabIndex = 11;
            this.label20.Text = "1. řádek adresy";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(224, 115);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(71, 13);
            this.label21.TabIndex = 19;
            this.label21.Text = "Číslo popisné";
            // 
            // textBox_Odberatel_Dodaci_Nazev2
            // 
            this.textBox_Odberatel_Dodaci_Nazev2.Location = new System.Drawing.Point(16, 85);
            this.textBox_Odberatel_Dodaci_Nazev2.Name = "textBox_Odberatel_Dodaci_Nazev2";
            this.textBox_Odberatel_Dodaci_Nazev2.Size = new System.Drawing.Size(280, 20);
            this.textBox_Odberatel_Dodaci_Nazev2.TabIndex = 30;
            // 
            // textBox_Odberatel_Dodaci_CisloPopisne
            // 
            this.textBox_Odberatel_Dodaci_CisloPopisne.Location = new System.Drawing.Point(228, 131);
            this.textBox_Odberatel_Dodaci_CisloPopisne.Name = "textBox_Odberatel_Dodaci_CisloPopisne";
            this.textBox_Odberatel_Dodaci_CisloPopisne.Size = new System.Drawing.Size(68, 20);
            this.textBox_Odberatel_Dodaci_CisloPopisne.TabIndex = 32;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(13, 69);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(81, 13);
            this.label22.TabIndex = 9;
            this.label22.Text = "2. řádek adresy";
            // 
            // textBox_Odberatel_Dodaci_Nazev1
            // 
            this.textBox_Odberatel_Dodaci_Nazev1.Location = new System.Drawing.Point(16, 39);
            this.textBox_Odberatel_Dodaci_Nazev1.Name = "textBox_Odberatel_Dodaci_Nazev1";
            this.textBox_Odberatel_Dodaci_Nazev1.Size = new System.Drawing.Size(280, 20);
            this.textBox_Odberatel_Dodaci_Nazev1.TabIndex = 29;
            // 
            // textBox_Odberatel_Dodaci_Ulice
            // 
            this.textBox_Odberatel_Dodaci_Ulice.Location = new System.Drawing.Point(16, 131);
            this.textBox_Odberatel_Dodaci_Ulice.Name = "textBox_Odberatel_Dodaci_Ulice";
            this.textBox_Odberatel_Dodaci_Ulice.Size = new System.Drawing.Size(206, 20);
            this.textBox_Odberatel_Dodaci_Ulice.TabIndex = 31;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(13, 115);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(31, 13);
            this.label24.TabIndex = 13;
            this.label24.Text = "Ulice";
            // 
            // textBox_Odberatel_Dodaci_Mesto
            // 
            this.textBox_Odberatel_Dodaci_Mesto.Location = new System.Drawing.Point(15, 177);
            this.textBox_Odberatel_Dodaci_Mesto.Name = "textBox_Odberatel_Dodaci_Mesto";
            this.textBox_Odberatel_Dodaci_Mesto.Size = new System.Drawing.Size(280, 20);
            this.textBox_Odberatel_Dodaci_Mesto.TabIndex = 33;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(13, 161);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(36, 13);
            this.label25.TabIndex = 15;
            this.label25.Text = "Město";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.textBox_Odberatel_Nazev2);
            this.groupBox3.Controls.Add(this.textBox_Odberatel_CisloPopisne);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.textBox_Odberatel_PSC);
            this.groupBox3.Controls.Add(this.textBox_Odberatel_Nazev1);
            this.groupBox3.Controls.Add(this.textBox_Odberatel_Ulice);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.textBox_Odberatel_Mesto);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Location = new System.Drawing.Point(10, 10);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(322, 259);
            this.groupBox3.TabIndex = 21;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Odběratel - sídlo";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(13, 23);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(81, 13);
            this.label14.TabIndex = 11;
            this.label14.Text = "1. řádek adresy";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(224, 115);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 13);
            this.label15.TabIndex = 19;
            this.label15.Text = "Číslo popisné";
            // 
            // textBox_Odberatel_Nazev2
            // 
            this.textBox_Odberatel_Nazev2.Location = new System.Drawing.Point(16, 85);
            this.textBox_Odberatel_Nazev2.Name = "textBox_Odberatel_Nazev2";
            this.textBox_Odberatel_Nazev2.Size = new System.Drawing.Size(280, 20);
            this.textBox_Odberatel_Nazev2.TabIndex = 22;
            // 
            // textBox_Odberatel_CisloPopisne
            // 
            this.textBox_Odberatel_CisloPopisne.Location = new System.Drawing.Point(228, 131);
            this.textBox_Odberatel_CisloPopisne.Name = "textBox_Odberatel_CisloPopisne";
            this.textBox_Odberatel_CisloPopisne.Size = new System.Drawing.Size(67, 20);
            this.textBox_Odberatel_CisloPopisne.TabIndex = 24;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(13, 69);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(81, 13);
            this.label16.TabIndex = 9;
            this.label16.Text = "2. řádek adresy";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 207);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(28, 13);
            this.label17.TabIndex = 17;
            this.label17.Text = "PSČ";
            // 
            // textBox_Odberatel_Dodaci_PSC
            // 
            this.textBox_Odberatel_Dodaci_PSC.Location = new System.Drawing.Point(15, 223);
            this.textBox_Odberatel_Dodaci_PSC.Name = "textBox_Odberatel_Dodaci_PSC";
            this.textBox_Odberatel_Dodaci_PSC.Size = new System.Drawing.Size(75, 20);
            this.textBox_Odberatel_Dodaci_PSC.TabIndex = 26;
            // 
            // textBox_Odberatel_Nazev1
            // 
            this.textBox_Odberatel_Nazev1.Location = new System.Drawing.Point(15, 39);
            this.textBox_Odberatel_Nazev1.Name = "textBox_Odberatel_Nazev1";
            this.textBox_Odberatel_Nazev1.Size = new System.Drawing.Size(280, 20);
            this.textBox_Odberatel_Nazev1.TabIndex = 21;
            // 
            // textBox_Odberatel_Ulice
            // 
            this.textBox_Odberatel_Ulice.Location = new System.Drawing.Point(16, 131);
            this.textBox_Odberatel_Ulice.Name = "textBox_Odberatel_Ulice";
            this.textBox_Odberatel_Ulice.Size = new System.Drawing.Size(206, 20);
            this.textBox_Odberatel_Ulice.TabIndex = 23;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 115);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(31, 13);
            this.label18.TabIndex = 13;
            this.label18.Text = "Ulice";
            // 
            // textBox_Odberatel_Mesto
            // 
            this.textBox_Odberatel_Mesto.Location = new System.Drawing.Point(16, 177);
            this.textBox_Odberatel_Mesto.Name = "textBox_Odberatel_Mesto";
            this.textBox_Odberatel_Mesto.Size = new System.Drawing.Size(280, 20);
            this.textBox_Odberatel_Mesto.TabIndex = 25;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 161);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(36, 13);
            this.label19.TabIndex = 15;
            this.label19.Text = "Město";
            // 
            // tabPage_Polozky
            // 
            this.tabPage_Polozky.Controls.Add(this.dataGrid_Polozky);
            this.tabPage_Polozky.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Polozky.Name = "tabPage_Polozky";
            this.tabPage_Polozky.Size = new System.Drawing.Size(798, 414);
            this.tabPage_Polozky.TabIndex = 3;
            this.tabPage_Polozky.Text = "Položky";
            this.tabPage_Polozky.UseVisualStyleBackColor = true;
            // 
            // dataGrid_Polozky
            // 
            this.dataGrid_Polozky.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid_Polozky.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid_Polozky.Location = new System.Drawing.Point(0, 0);
            this.dataGrid_Polozky.Name = "dataGrid_Polozky";
            this.dataGrid_Polozky.Size = new System.Drawing.Size(798, 414);
            this.dataGrid_Polozky.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1_PdfFaktura,
            this.toolStripButton_Objednavka});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(212, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1_PdfFaktura
            // 
            this.toolStripButton1_PdfFaktura.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1_PdfFaktura.Image")));
            this.toolStripButton1_PdfFaktura.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1_PdfFaktura.Name = "toolStripButton1_PdfFaktura";
            this.toolStripButton1_PdfFaktura.Size = new System.Drawing.Size(126, 22);
            this.toolStripButton1_PdfFaktura.Text = "Ukaž fakturu v PDF";
            this.toolStripButton1_PdfFaktura.Click += new System.EventHandler(this.ToolStripButton1_PdfFaktura_Click);
            // 
            // toolStripButton_Objednavka
            // 
            this.toolStripButton_Objednavka.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Objednavka.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Objednavka.Image")));
            this.toolStripButton_Objednavka.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Objednavka.Name = "toolStripButton_Objednavka";
            this.toolStripButton_Objednavka.Size = new System.Drawing.Size(74, 22);
            this.toolStripButton_Objednavka.Text = "Objednávka";
            this.toolStripButton_Objednavka.Click += new System.EventHandler(this.ToolStripButton_Objednavka_Click);
            // 
            // textBox_Odberatel_PSC
            // 
            this.textBox_Odberatel_PSC.Location = new System.Drawing.Point(16, 223);
            this.textBox_Odberatel_PSC.Name = "textBox_Odberatel_PSC";
            this.textBox_Odberatel_PSC.Size = new System.Drawing.Size(75, 20);
            this.textBox_Odberatel_PSC.TabIndex = 26;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(13, 207);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(28, 13);
            this.label39.TabIndex = 17;
            this.label39.Text = "PSČ";
            // 
            // FakturaUniForm
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(806, 535);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FakturaUniForm";
            this.Text = "Faktura";
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_ZakladniUdaje.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabPage_Dodavatel.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage_Odberatel.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage_Polozky.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_Polozky)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1_PdfFaktura;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_ZakladniUdaje;
        private System.Windows.Forms.TabPage tabPage_Dodavatel;
        private System.Windows.Forms.TabPage tabPage_Odberatel;
        private System.Windows.Forms.TabPage tabPage_Polozky;
        private System.Windows.Forms.DataGridView dataGrid_Polozky;

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_KompletniCislo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_SekvencniCislo;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.ToolStripButton toolStripButton_Objednavka;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label Název;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox_Dodavatel_Nazev2;
        private System.Windows.Forms.TextBox textBox_Dodavatel_CisloPopisne;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_Dodavatel_PSC;
        private System.Windows.Forms.TextBox textBox_Dodavatel_Nazev1;
        private System.Windows.Forms.TextBox textBox_Dodavatel_Ulice;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_Dodavatel_Mesto;
        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox_Dodavatel_DIC;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_Dodavatel_IC;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBox_Dodavatel_KodBanky;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBox_Dodavatel_CisloUctu;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBox_Dodavatel_Email;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBox_Dodavatel_Mobil;

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBox_Odberatel_Nazev2;
        private System.Windows.Forms.TextBox textBox_Odberatel_CisloPopisne;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBox_Odberatel_Dodaci_PSC;
        private System.Windows.Forms.TextBox textBox_Odberatel_Nazev1;
        private System.Windows.Forms.TextBox textBox_Odberatel_Ulice;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textBox_Odberatel_Mesto;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBox_Odberatel_Dodaci_Nazev2;
        private System.Windows.Forms.TextBox textBox_Odberatel_Dodaci_CisloPopisne;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox textBox_Odberatel_Dodaci_Nazev1;
        private System.Windows.Forms.TextBox textBox_Odberatel_Dodaci_Ulice;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBox_Odberatel_Dodaci_Mesto;
        private System.Windows.Forms.Label label25;

        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox textBox_Odberatel_DIC;
        private System.Windows.Forms.TextBox textBox_Odberatel_IC;

        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox textBox_CenaSDPH;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox textBox_DPH;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox textBox_CenaBezDPH;

        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox textBox_Rada;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox textBox_DatumObjednavky;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox textBox_CisloObjednavky;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox textBox_DatumSplatnosti;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox textBox_DatumZdanPlneni;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox textBox_DatumVystaveni;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox textBox_KonstantniSymbol;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox textBox_VariabilniSymbol;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox textBox_FormaUhrady;

        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox10;

        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox textBox_Odberatel_PSC;
    }
}
