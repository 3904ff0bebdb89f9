namespace ME.Editor.Forms
{
    partial class ObjednavkaForm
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
            this.groupBox_Objednavka = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_CisloObjednavky = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_DatumVzniku = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.combo_Stav = new ME.BaseForms.Combo40();
            this.label4 = new System.Windows.Forms.Label();
            this.combo_TypDopravy = new ME.BaseForms.Combo40();
            this.label5 = new System.Windows.Forms.Label();
            this.combo_TypPlatby = new ME.BaseForms.Combo40();
            this.groupBox_Zakaznik = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_Jmeno = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_Prijmeni = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_Firma = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox_Ulice = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBox_CisloPopisne = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_Obec = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox_PSC = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox_IC = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBox_DIC = new System.Windows.Forms.TextBox();
            this.groupBox_DodaciAdresa = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBox_DodaciJmeno = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBox_DodaciPrijmeni = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBox_DodaciFirma = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textBox_DodaciUlice = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBox_DodaciCisloPopisne = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBox_DodaciObec = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBox_DodaciPSC = new System.Windows.Forms.TextBox();
            this.groupBox_Polozky = new System.Windows.Forms.GroupBox();
            this.dataGrid_Polozky = new System.Windows.Forms.DataGridView();
            this.label_CenaPolozekBezDPH = new System.Windows.Forms.Label();
            this.textBox_CenaPolozekBezDPH = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.groupBox_Objednavka.SuspendLayout();
            this.groupBox_Zakaznik.SuspendLayout();
            this.groupBox_DodaciAdresa.SuspendLayout();
            this.groupBox_Polozky.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_Polozky)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_Objednavka
            // 
            this.groupBox_Objednavka.Controls.Add(this.label1);
            this.groupBox_Objednavka.Controls.Add(this.textBox_CisloObjednavky);
            this.groupBox_Objednavka.Controls.Add(this.label2);
            this.groupBox_Objednavka.Controls.Add(this.textBox_DatumVzniku);
            this.groupBox_Objednavka.Controls.Add(this.label3);
            this.groupBox_Objednavka.Controls.Add(this.combo_Stav);
            this.groupBox_Objednavka.Controls.Add(this.label4);
            this.groupBox_Objednavka.Controls.Add(this.combo_TypDopravy);
            this.groupBox_Objednavka.Controls.Add(this.label5);
            this.groupBox_Objednavka.Controls.Add(this.combo_TypPlatby);
            this.groupBox_Objednavka.Location = new System.Drawing.Point(12, 12);
            this.groupBox_Objednavka.Name = "groupBox_Objednavka";
            this.groupBox_Objednavka.Size = new System.Drawing.Size(330, 170);
            this.groupBox_Objednavka.TabIndex = 0;
            this.groupBox_Objednavka.TabStop = false;
            this.groupBox_Objednavka.Text = "Objednávka";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Číslo objednávky:";
            // 
            // textBox_CisloObjednavky
            // 
            this.textBox_CisloObjednavky.Location = new System.Drawing.Point(112, 22);
            this.textBox_CisloObjednavky.Name = "textBox_CisloObjednavky";
            this.textBox_CisloObjednavky.Size = new System.Drawing.Size(206, 20);
            this.textBox_CisloObjednavky.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Vznik:";
            // 
            // textBox_DatumVzniku
            // 
            this.textBox_DatumVzniku.Location = new System.Drawing.Point(112, 49);
            this.textBox_DatumVzniku.Name = "textBox_DatumVzniku";
            this.textBox_DatumVzniku.ReadOnly = true;
            this.textBox_DatumVzniku.Size = new System.Drawing.Size(206, 20);
            this.textBox_DatumVzniku.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Stav:";
            // 
            // combo_Stav
            // 
            this.combo_Stav.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_Stav.Location = new System.Drawing.Point(112, 76);
            this.combo_Stav.Name = "combo_Stav";
            this.combo_Stav.Size = new System.Drawing.Size(206, 20);
            this.combo_Stav.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Doprava:";
            // 
            // combo_TypDopravy
            // 
            this.combo_TypDopravy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_TypDopravy.Location = new System.Drawing.Point(112, 103);
            this.combo_TypDopravy.Name = "combo_TypDopravy";
            this.combo_TypDopravy.Size = new System.Drawing.Size(206, 20);
            this.combo_TypDopravy.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 133);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "Platba:";
            // 
            // combo_TypPlatby
            // 
            this.combo_TypPlatby.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_TypPlatby.Location = new System.Drawing.Point(112, 130);
            this.combo_TypPlatby.Name = "combo_TypPlatby";
            this.combo_TypPlatby.Size = new System.Drawing.Size(206, 20);
            this.combo_TypPlatby.TabIndex = 9;
            // 
            // groupBox_Zakaznik
            // 
            this.groupBox_Zakaznik.Controls.Add(this.label6);
            this.groupBox_Zakaznik.Controls.Add(this.textBox_Jmeno);
            this.groupBox_Zakaznik.Controls.Add(this.label7);
            this.groupBox_Zakaznik.Controls.Add(this.textBox_Prijmeni);
            this.groupBox_Zakaznik.Controls.Add(this.label8);
            this.groupBox_Zakaznik.Controls.Add(this.textBox_Firma);
            this.groupBox_Zakaznik.Controls.Add(this.label9);
            this.groupBox_Zakaznik.Controls.Add(this.textBox_Ulice);
            this.groupBox_Zakaznik.Controls.Add(this.label10);
            this.groupBox_Zakaznik.Controls.Add(this.textBox_CisloPopisne);
            this.groupBox_Zakaznik.Controls.Add(this.label11);
            this.groupBox_Zakaznik.Controls.Add(this.textBox_Obec);
            this.groupBox_Zakaznik.Controls.Add(this.label12);
            this.groupBox_Zakaznik.Controls.Add(this.textBox_PSC);
            this.groupBox_Zakaznik.Controls.Add(this.label13);
            this.groupBox_Zakaznik.Controls.Add(this.textBox_IC);
            this.groupBox_Zakaznik.Controls.Add(this.label14);
            this.groupBox_Zakaznik.Controls.Add(this.textBox_DIC);
            this.groupBox_Zakaznik.Location = new System.Drawing.Point(354, 12);
            this.groupBox_Zakaznik.Name = "groupBox_Zakaznik";
            this.groupBox_Zakaznik.Size = new System.Drawing.Size(330, 278);
            this.groupBox_Zakaznik.TabIndex = 1;
            this.groupBox_Zakaznik.TabStop = false;
            this.groupBox_Zakaznik.Text = "Zákazník";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Jméno:";
            // 
            // textBox_Jmeno
            // 
            this.textBox_Jmeno.Location = new System.Drawing.Point(112, 22);
            this.textBox_Jmeno.Name = "textBox_Jmeno";
            this.textBox_Jmeno.Size = new System.Drawing.Size(206, 20);
            this.textBox_Jmeno.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 52);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "Příjmení:";
            // 
            // textBox_Prijmeni
            // 
            this.textBox_Prijmeni.Location = new System.Drawing.Point(112, 49);
            this.textBox_Prijmeni.Name = "textBox_Prijmeni";
            this.textBox_Prijmeni.Size = new System.Drawing.Size(206, 20);
            this.textBox_Prijmeni.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 79);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 16);
            this.label8.TabIndex = 4;
            this.label8.Text = "Firma:";
            // 
            // textBox_Firma
            // 
            this.textBox_Firma.Location = new System.Drawing.Point(112, 76);
            this.textBox_Firma.Name = "textBox_Firma";
            this.textBox_Firma.Size = new System.Drawing.Size(206, 20);
            this.textBox_Firma.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 106);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 16);
            this.label9.TabIndex = 6;
            this.label9.Text = "Ulice:";
            // 
            // textBox_Ulice
            // 
            this.textBox_Ulice.Location = new System.Drawing.Point(112, 103);
            this.textBox_Ulice.Name = "textBox_Ulice";
            this.textBox_Ulice.Size = new System.Drawing.Size(206, 20);
            this.textBox_Ulice.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 133);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 16);
            this.label10.TabIndex = 8;
            this.label10.Text = "Číslo popisné:";
            // 
            // textBox_CisloPopisne
            // 
            this.textBox_CisloPopisne.Location = new System.Drawing.Point(112, 130);
            this.textBox_CisloPopisne.Name = "textBox_CisloPopisne";
            this.textBox_CisloPopisne.Size = new System.Drawing.Size(206, 20);
            this.textBox_CisloPopisne.TabIndex = 9;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 160);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 16);
            this.label11.TabIndex = 10;
            this.label11.Text = "Obec:";
            // 
            // textBox_Obec
            // 
            this.textBox_Obec.Location = new System.Drawing.Point(112, 157);
            this.textBox_Obec.Name = "textBox_Obec";
            this.textBox_Obec.Size = new System.Drawing.Size(206, 20);
            this.textBox_Obec.TabIndex = 11;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 187);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 16);
            this.label12.TabIndex = 12;
            this.label12.Text = "PSČ:";
            // 
            // textBox_PSC
            // 
            this.textBox_PSC.Location = new System.Drawing.Point(112, 184);
            this.textBox_PSC.Name = "textBox_PSC";
            this.textBox_PSC.Size = new System.Drawing.Size(206, 20);
            this.textBox_PSC.TabIndex = 13;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(8, 214);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 16);
            this.label13.TabIndex = 14;
            this.label13.Text = "IČ:";
            // 
            // textBox_IC
            // 
            this.textBox_IC.Location = new System.Drawing.Point(112, 211);
            this.textBox_IC.Name = "textBox_IC";
            this.textBox_IC.Size = new System.Drawing.Size(206, 20);
            this.textBox_IC.TabIndex = 15;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 241);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 16);
            this.label14.TabIndex = 16;
            this.label14.Text = "DIČ:";
            // 
            // textBox_DIC
            // 
            this.textBox_DIC.Location = new System.Drawing.Point(112, 238);
            this.textBox_DIC.Name = "textBox_DIC";
            this.textBox_DIC.Size = new System.Drawing.Size(206, 20);
            this.textBox_DIC.TabIndex = 17;
            // 
            // groupBox_DodaciAdresa
            // 
            this.groupBox_DodaciAdresa.Controls.Add(this.label15);
            this.groupBox_DodaciAdresa.Controls.Add(this.textBox_DodaciJmeno);
            this.groupBox_DodaciAdresa.Controls.Add(this.label16);
            this.groupBox_DodaciAdresa.Controls.Add(this.textBox_DodaciPrijmeni);
            this.groupBox_DodaciAdresa.Controls.Add(this.label17);
            this.groupBox_DodaciAdresa.Controls.Add(this.textBox_DodaciFirma);
            this.groupBox_DodaciAdresa.Controls.Add(this.label18);
            this.groupBox_DodaciAdresa.Controls.Add(this.textBox_DodaciUlice);
            this.groupBox_DodaciAdresa.Controls.Add(this.label19);
            this.groupBox_DodaciAdresa.Controls.Add(this.textBox_DodaciCisloPopisne);
            this.groupBox_DodaciAdresa.Controls.Add(this.label20);
            this.groupBox_DodaciAdresa.Controls.Add(this.textBox_DodaciObec);
            this.groupBox_DodaciAdresa.Controls.Add(this.label21);
            this.groupBox_DodaciAdresa.Controls.Add(this.textBox_DodaciPSC);
            this.groupBox_DodaciAdresa.Location = new System.Drawing.Point(696, 12);
            this.groupBox_DodaciAdresa.Name = "groupBox_DodaciAdresa";
            this.groupBox_DodaciAdresa.Size = new System.Drawing.Size(330, 224);
            this.groupBox_DodaciAdresa.TabIndex = 2;
            this.groupBox_DodaciAdresa.TabStop = false;
            this.groupBox_DodaciAdresa.Text = "Dodací adresa";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(8, 25);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(100, 16);
            this.label15.TabIndex = 0;
            this.label15.Text = "Jméno:";
            // 
            // textBox_DodaciJmeno
            // 
            this.textBox_DodaciJmeno.Location = new System.Drawing.Point(112, 22);
            this.textBox_DodaciJmeno.Name = "textBox_DodaciJmeno";
            this.textBox_DodaciJmeno.Size = new System.Drawing.Size(206, 20);
            this.textBox_DodaciJmeno.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 52);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(100, 16);
            this.label16.TabIndex = 2;
            this.label16.Text = "Příjmení:";
            // 
            // textBox_DodaciPrijmeni
            // 
            this.textBox_DodaciPrijmeni.Location = new System.Drawing.Point(112, 49);
            this.textBox_DodaciPrijmeni.Name = "textBox_DodaciPrijmeni";
            this.textBox_DodaciPrijmeni.Size = new System.Drawing.Size(206, 20);
            this.textBox_DodaciPrijmeni.TabIndex = 3;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(8, 79);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(100, 16);
            this.label17.TabIndex = 4;
            this.label17.Text = "Firma:";
            // 
            // textBox_DodaciFirma
            // 
            this.textBox_DodaciFirma.Location = new System.Drawing.Point(112, 76);
            this.textBox_DodaciFirma.Name = "textBox_DodaciFirma";
            this.textBox_DodaciFirma.Size = new System.Drawing.Size(206, 20);
            this.textBox_DodaciFirma.TabIndex = 5;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(8, 106);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(100, 16);
            this.label18.TabIndex = 6;
            this.label18.Text = "Ulice:";
            // 
            // textBox_DodaciUlice
            // 
            this.textBox_DodaciUlice.Location = new System.Drawing.Point(112, 103);
            this.textBox_DodaciUlice.Name = "textBox_DodaciUlice";
            this.textBox_DodaciUlice.Size = new System.Drawing.Size(206, 20);
            this.textBox_DodaciUlice.TabIndex = 7;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(8, 133);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(100, 16);
            this.label19.TabIndex = 8;
            this.label19.Text = "Číslo popisné:";
            // 
            // textBox_DodaciCisloPopisne
            // 
            this.textBox_DodaciCisloPopisne.Location = new System.Drawing.Point(112, 130);
            this.textBox_DodaciCisloPopisne.Name = "textBox_DodaciCisloPopisne";
            this.textBox_DodaciCisloPopisne.Size = new System.Drawing.Size(206, 20);
            this.textBox_DodaciCisloPopisne.TabIndex = 9;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(8, 160);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(100, 16);
            this.label20.TabIndex = 10;
            this.label20.Text = "Obec:";
            // 
            // textBox_DodaciObec
            // 
            this.textBox_DodaciObec.Location = new System.Drawing.Point(112, 157);
            this.textBox_DodaciObec.Name = "textBox_DodaciObec";
            this.textBox_DodaciObec.Size = new System.Drawing.Size(206, 20);
            this.textBox_DodaciObec.TabIndex = 11;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(8, 187);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(100, 16);
            this.label21.TabIndex = 12;
            this.label21.Text = "PSČ:";
            // 
            // textBox_DodaciPSC
            // 
            this.textBox_DodaciPSC.Location = new System.Drawing.Point(112, 184);
            this.textBox_DodaciPSC.Name = "textBox_DodaciPSC";
            this.textBox_DodaciPSC.Size = new System.Drawing.Size(206, 20);
            this.textBox_DodaciPSC.TabIndex = 13;
            // 
            // groupBox_Polozky
            // 
            this.groupBox_Polozky.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Polozky.Controls.Add(this.dataGrid_Polozky);
            this.groupBox_Polozky.Controls.Add(this.label_CenaPolozekBezDPH);
            this.groupBox_Polozky.Controls.Add(this.textBox_CenaPolozekBezDPH);
            this.groupBox_Polozky.Location = new System.Drawing.Point(12, 296);
            this.groupBox_Polozky.Name = "groupBox_Polozky";
            this.groupBox_Polozky.Size = new System.Drawing.Size(1014, 250);
            this.groupBox_Polozky.TabIndex = 3;
            this.groupBox_Polozky.TabStop = false;
            this.groupBox_Polozky.Text = "Položky";
            // 
            // dataGrid_Polozky
            // 
            this.dataGrid_Polozky.AllowUserToAddRows = false;
            this.dataGrid_Polozky.AllowUserToDeleteRows = false;
            this.dataGrid_Polozky.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid_Polozky.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid_Polozky.Location = new System.Drawing.Point(8, 20);
            this.dataGrid_Polozky.Name = "dataGrid_Polozky";
            this.dataGrid_Polozky.ReadOnly = true;
            this.dataGrid_Polozky.Size = new System.Drawing.Size(998, 192);
            this.dataGrid_Polozky.TabIndex = 0;
            // 
            // label_CenaPolozekBezDPH
            // 
            this.label_CenaPolozekBezDPH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label_CenaPolozekBezDPH.Location = new System.Drawing.Point(720, 223);
            this.label_CenaPolozekBezDPH.Name = "label_CenaPolozekBezDPH";
            this.label_CenaPolozekBezDPH.Size = new System.Drawing.Size(150, 16);
            this.label_CenaPolozekBezDPH.TabIndex = 1;
            this.label_CenaPolozekBezDPH.Text = "Cena položek bez DPH:";
            // 
            // textBox_CenaPolozekBezDPH
            // 
            this.textBox_CenaPolozekBezDPH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_CenaPolozekBezDPH.Location = new System.Drawing.Point(876, 220);
            this.textBox_CenaPolozekBezDPH.Name = "textBox_CenaPolozekBezDPH";
            this.textBox_CenaPolozekBezDPH.ReadOnly = true;
            this.textBox_CenaPolozekBezDPH.Size = new System.Drawing.Size(130, 20);
            this.textBox_CenaPolozekBezDPH.TabIndex = 2;
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(870, 556);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "OK";
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(951, 556);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "Storno";
            // 
            // ObjednavkaForm
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(1038, 591);
            this.Controls.Add(this.groupBox_Objednavka);
            this.Controls.Add(this.groupBox_Zakaznik);
            this.Controls.Add(this.groupBox_DodaciAdresa);
            this.Controls.Add(this.groupBox_Polozky);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "ObjednavkaForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Objednávka";
            this.groupBox_Objednavka.ResumeLayout(false);
            this.groupBox_Objednavka.PerformLayout();
            this.groupBox_Zakaznik.ResumeLayout(false);
            this.groupBox_Zakaznik.PerformLayout();
            this.groupBox_DodaciAdresa.ResumeLayout(false);
            this.groupBox_DodaciAdresa.PerformLayout();
            this.groupBox_Polozky.ResumeLayout(false);
            this.groupBox_Polozky.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_Polozky)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_Objednavka;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_CisloObjednavky;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_DatumVzniku;
        private System.Windows.Forms.Label label3;
        private ME.BaseForms.Combo40 combo_Stav;
        private System.Windows.Forms.Label label4;
        private ME.BaseForms.Combo40 combo_TypDopravy;
        private System.Windows.Forms.Label label5;
        private ME.BaseForms.Combo40 combo_TypPlatby;
        private System.Windows.Forms.GroupBox groupBox_Zakaznik;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_Jmeno;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_Prijmeni;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox_Firma;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox_Ulice;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBox_CisloPopisne;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBox_Obec;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBox_PSC;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBox_IC;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBox_DIC;
        private System.Windows.Forms.GroupBox groupBox_DodaciAdresa;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBox_DodaciJmeno;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBox_DodaciPrijmeni;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBox_DodaciFirma;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textBox_DodaciUlice;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBox_DodaciCisloPopisne;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox textBox_DodaciObec;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBox_DodaciPSC;
        private System.Windows.Forms.GroupBox groupBox_Polozky;
        private System.Windows.Forms.DataGridView dataGrid_Polozky;
        private System.Windows.Forms.Label label_CenaPolozekBezDPH;
        private System.Windows.Forms.TextBox textBox_CenaPolozekBezDPH;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
