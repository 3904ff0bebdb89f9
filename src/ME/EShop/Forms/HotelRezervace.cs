/*
 * A Windows Forms dialog that shows a hotel reservation and lets the user edit or cancel it.
 * ShowEdit wraps the data object in a HotelRezervaceShell and passes it to the base form. LoadData
 * fills the controls from the shell exposed by Shell, and SaveData writes back the arrival date,
 * the number of nights and the block flag. UpdateControls enables the cancel button only for a
 * stored record and locks the orderer group while the block-only box is checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ME.EShop.DataEx;

namespace ME.EShop.Forms
{
	public class HotelRezervace : FormExShell
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.CheckBox checkBox_PouzeBlokace;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_CisloRezervace;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textBox_Jmeno;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker dateTimePicker_Nastup;
		private System.Windows.Forms.NumericUpDown numericUpDown_PocetNoci;
		private System.Windows.Forms.TextBox textBox_Prijmeni;
		private System.Windows.Forms.Button button_ZrusitRezervaci;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox_Ulice;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.GroupBox groupBox_Objednavatel;
		private System.Windows.Forms.TextBox textBox_ZpusobPlatby;
		private System.Windows.Forms.TextBox textBox_Poznamka;
		private System.Windows.Forms.TextBox textBox_Telefon;
		private System.Windows.Forms.TextBox textBox_Email;
		private System.Windows.Forms.TextBox textBox_PSC;
		private System.Windows.Forms.TextBox textBox_Obec;
		private System.Windows.Forms.TextBox textBox_CP;
		private System.Windows.Forms.TextBox textBox_Stat;
		private System.Windows.Forms.Label label_Vysledek;
		private System.Windows.Forms.TextBox textBox_VysledekPlatbyKartou;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;
		
		/// <summary>
		/// The cast gives null when the current shell is not a HotelRezervaceShell, and every
		/// member access below would then throw.
		/// </summary>
		private HotelRezervaceShell Shell {get {return shellCurrent as HotelRezervaceShell;}}

		/// <summary>
		/// master must not be null, because ShowEdit reads its DataManagerCached to build the
		/// shell.
		/// </summary>
		public HotelRezervace(MasterInfo master) 
		{
			this.master = master;
			
			InitializeComponent();
		}


		public override DialogResult ShowEdit(object obj, object objInfo)
		{
			// Any object that is not a reservation reaches the typed overload as null.
			return ShowEdit(obj as ME.EShop.DataEx.HotelRezervace);
		}

		public DialogResult ShowEdit(ME.EShop.DataEx.HotelRezervace rezervace)
		{
			// prevod datove tridy na managovanou tridu
			ME.WinForm.IShell hs = new HotelRezervaceShell(master.DataManagerCached, rezervace);
			return ShowEdit(hs, false);
		}


		public override void LoadData()
		{
			Set(dateTimePicker_Nastup, Shell.DatumNastupu);
			Set(numericUpDown_PocetNoci, Shell.PocetNoci);
			Set(textBox_CisloRezervace, Shell.CisloRezervace.ToString());
			Set(checkBox_PouzeBlokace, Shell.PouzeBlokace);

			Set(textBox_Jmeno, Shell.Jmeno);
			Set(textBox_Prijmeni, Shell.Prijmeni);
			Set(textBox_Ulice, Shell.Ulice);
			Set(textBox_CP, Shell.CisloPopisne);
			Set(textBox_Obec, Shell.Obec);
			Set(textBox_PSC, Shell.PSC);
			Set(textBox_Stat, Shell.Stat);
			Set(textBox_Email, Shell.Email);
			Set(textBox_Telefon, Shell.Telefon);

			// The payment type appears as its enum member name in a read-only box.
			Set(textBox_ZpusobPlatby, Shell.ZpusobPlatbyTyp.ToString());
			Set(textBox_Poznamka, Shell.Poznamka);

			// pokud se jedna o platbu kartou, je zde k dispozici vysledek
			if (Shell.ZpusobPlatbyTyp == HotelZpusobPlatby.ETyp.KartouGPWebpay)
			{
				Set(textBox_VysledekPlatbyKartou, Shell.PlatbaKartouResult);
				textBox_VysledekPlatbyKartou.Show();
				label_Vysledek.Show();
			}
			else
			{
				// For every other payment type, the result box and its label are hidden, so the
				// area stays empty.
				textBox_VysledekPlatbyKartou.Hide();
				label_Vysledek.Hide();
			}

			// This runs after the checkbox is filled, so the group's enabled state matches the
			// loaded block flag.
			UpdateControls();
		}

		public override void SaveData()
		{
			// Only these values and the payment type are written back; the orderer text boxes are
			// loaded but not read here.
			Shell.DatumNastupu = Get(dateTimePicker_Nastup);
			// The control limits this value to 1 through 365 nights.
			Shell.PocetNoci = GetInt(numericUpDown_PocetNoci);

			// The checkbox is disabled in the designer, so this normally stores the value that was
			// loaded.
			Shell.PouzeBlokace = checkBox_PouzeBlokace.Checked;

			// A reservation with payment ID 0 gets the type NN.
			if (Shell.Rezervace.ZpusobPlatbyID == 0)
				Shell.ZpusobPlatbyTyp = HotelZpusobPlatby.ETyp.NN;

		}
		protected override void CheckData()
		{
			try
			{
			}
			catch (Exception) {throw;}

			try
			{
			}
			catch (Exception) {throw;}
		}
		/// <summary>
		/// Disposes the menu that InitializeComponent assigned to the form's Menu.
		/// </summary>
		protected override void DisposeMainMenu()
		{
			this.mainMenu1.Dispose();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.checkBox_PouzeBlokace = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_CisloRezervace = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.dateTimePicker_Nastup = new System.Windows.Forms.DateTimePicker();
			this.numericUpDown_PocetNoci = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox_Objednavatel = new System.Windows.Forms.GroupBox();
			this.textBox_ZpusobPlatby = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.textBox_Poznamka = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.textBox_Telefon = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBox_Email = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox_PSC = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBox_Stat = new System.Windows.Forms.TextBox();
			this.textBox_Obec = new System.Windows.Forms.TextBox();
			this.textBox_CP = new System.Windows.Forms.TextBox();
			this.textBox_Ulice = new System.Windows.Forms.TextBox();
			this.textBox_Prijmeni = new System.Windows.Forms.TextBox();
			this.textBox_Jmeno = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.button_ZrusitRezervaci = new System.Windows.Forms.Button();
			this.label_Vysledek = new System.Windows.Forms.Label();
			this.textBox_VysledekPlatbyKartou = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PocetNoci)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox_Objednavatel.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(328, 576);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 50;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(416, 576);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 51;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// checkBox_PouzeBlokace
			// 
			this.checkBox_PouzeBlokace.Enabled = false;
			this.checkBox_PouzeBlokace.Location = new System.Drawing.Point(24, 144);
			this.checkBox_PouzeBlokace.Name = "checkBox_PouzeBlokace";
			this.checkBox_PouzeBlokace.Size = new System.Drawing.Size(120, 24);
			this.checkBox_PouzeBlokace.TabIndex = 3;
			this.checkBox_PouzeBlokace.Text = "Pouze blokace";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(272, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "Číslo rezervace:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// textBox_CisloRezervace
			// 
			this.textBox_CisloRezervace.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.textBox_CisloRezervace.Location = new System.Drawing.Point(368, 32);
			this.textBox_CisloRezervace.Name = "textBox_CisloRezervace";
			this.textBox_CisloRezervace.ReadOnly = true;
			this.textBox_CisloRezervace.TabIndex = 13;
			this.textBox_CisloRezervace.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 14;
			this.label2.Text = "Datum nástupu:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(32, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 15;
			this.label3.Text = "Počet nocí:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// dateTimePicker_Nastup
			// 
			this.dateTimePicker_Nastup.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_Nastup.Location = new System.Drawing.Point(104, 32);
			this.dateTimePicker_Nastup.Name = "dateTimePicker_Nastup";
			this.dateTimePicker_Nastup.Size = new System.Drawing.Size(104, 20);
			this.dateTimePicker_Nastup.TabIndex = 1;
			// 
			// numericUpDown_PocetNoci
			// 
			this.numericUpDown_PocetNoci.Location = new System.Drawing.Point(104, 64);
			this.numericUpDown_PocetNoci.Maximum = new System.Decimal(new int[] {
				365,
				0,
				0,
				0});
			this.numericUpDown_PocetNoci.Minimum = new System.Decimal(new int[] {
				1,
				0,
				0,
				0});
			this.numericUpDown_PocetNoci.Name = "numericUpDown_PocetNoci";
			this.numericUpDown_PocetNoci.Size = new System.Drawing.Size(64, 20);
			this.numericUpDown_PocetNoci.TabIndex = 2;
			this.numericUpDown_PocetNoci.Value = new System.Decimal(new int[] {
				1,
				0,
				0,
				0});
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.numericUpDown_PocetNoci);
			this.groupBox1.Controls.Add(this.dateTimePicker_Nastup);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.textBox_CisloRezervace);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(496, 112);
			this.groupBox1.TabIndex = 18;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Základní údaje";
			// 
			// groupBox_Objednavatel
			// 
			this.groupBox_Objednavatel.Controls.Add(this.textBox_VysledekPlatbyKartou);
			this.groupBox_Objednavatel.Controls.Add(this.label_Vysledek);
			this.groupBox_Objednavatel.Controls.Add(this.textBox_ZpusobPlatby);
			this.groupBox_Objednavatel.Controls.Add(this.label14);
			this.groupBox_Objednavatel.Controls.Add(this.textBox_Poznamka);
			this.groupBox_Objednavatel.Controls.Add(this.label13);
			this.groupBox_Objednavatel.Controls.Add(this.textBox_Telefon);
			this.groupBox_Objednavatel.Controls.Add(this.label12);
			this.groupBox_Objednavatel.Controls.Add(this.textBox_Email);
			this.groupBox_Objednavatel.Controls.Add(this.label10);
			this.groupBox_Objednavatel.Controls.Add(this.textBox_PSC);
			this.groupBox_Objednavatel.Controls.Add(this.label11);
			this.groupBox_Objednavatel.Controls.Add(this.textBox_Stat);
			this.groupBox_Objednavatel.Controls.Add(this.textBox_Obec);
			this.groupBox_Objednavatel.Controls.Add(this.textBox_CP);
			this.groupBox_Objednavatel.Controls.Add(this.textBox_Ulice);
			this.groupBox_Objednavatel.Controls.Add(this.textBox_Prijmeni);
			this.groupBox_Objednavatel.Controls.Add(this.textBox_Jmeno);
			this.groupBox_Objednavatel.Controls.Add(this.label7);
			this.groupBox_Objednavatel.Controls.Add(this.label9);
			this.groupBox_Objednavatel.Controls.Add(this.label8);
			this.groupBox_Objednavatel.Controls.Add(this.label6);
			this.groupBox_Objednavatel.Controls.Add(this.label5);
			this.groupBox_Objednavatel.Controls.Add(this.label4);
			this.groupBox_Objednavatel.Location = new System.Drawing.Point(16, 176);
			this.groupBox_Objednavatel.Name = "groupBox_Objednavatel";
			this.groupBox_Objednavatel.Size = new System.Drawing.Size(496, 384);
			this.groupBox_Objednavatel.TabIndex = 19;
			this.groupBox_Objednavatel.TabStop = false;
			this.groupBox_Objednavatel.Text = "Objednavatel";
			// 
			// textBox_ZpusobPlatby
			// 
			this.textBox_ZpusobPlatby.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.textBox_ZpusobPlatby.Location = new System.Drawing.Point(72, 200);
			this.textBox_ZpusobPlatby.Name = "textBox_ZpusobPlatby";
			this.textBox_ZpusobPlatby.ReadOnly = true;
			this.textBox_ZpusobPlatby.Size = new System.Drawing.Size(224, 20);
			this.textBox_ZpusobPlatby.TabIndex = 36;
			this.textBox_ZpusobPlatby.Text = "";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(16, 200);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(96, 16);
			this.label14.TabIndex = 37;
			this.label14.Text = "Zp. platby:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// textBox_Poznamka
			// 
			this.textBox_Poznamka.Location = new System.Drawing.Point(16, 320);
			this.textBox_Poznamka.Multiline = true;
			this.textBox_Poznamka.Name = "textBox_Poznamka";
			this.textBox_Poznamka.Size = new System.Drawing.Size(464, 48);
			this.textBox_Poznamka.TabIndex = 34;
			this.textBox_Poznamka.Text = "";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(16, 304);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(96, 16);
			this.label13.TabIndex = 35;
			this.label13.Text = "Poznámka:";
			// 
			// textBox_Telefon
			// 
			this.textBox_Telefon.Location = new System.Drawing.Point(360, 168);
			this.textBox_Telefon.Name = "textBox_Telefon";
			this.textBox_Telefon.Size = new System.Drawing.Size(120, 20);
			this.textBox_Telefon.TabIndex = 32;
			this.textBox_Telefon.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(304, 168);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(96, 16);
			this.label12.TabIndex = 33;
			this.label12.Text = "Telefon:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// textBox_Email
			// 
			this.textBox_Email.Location = new System.Drawing.Point(72, 168);
			this.textBox_Email.Name = "textBox_Email";
			this.textBox_Email.Size = new System.Drawing.Size(224, 20);
			this.textBox_Email.TabIndex = 30;
			this.textBox_Email.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 168);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(96, 16);
			this.label10.TabIndex = 31;
			this.label10.Text = "Email:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// textBox_PSC
			// 
			this.textBox_PSC.Location = new System.Drawing.Point(400, 112);
			this.textBox_PSC.Name = "textBox_PSC";
			this.textBox_PSC.Size = new System.Drawing.Size(80, 20);
			this.textBox_PSC.TabIndex = 29;
			this.textBox_PSC.Text = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(368, 112);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(52, 16);
			this.label11.TabIndex = 28;
			this.label11.Text = "PSČ:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// textBox_Stat
			// 
			this.textBox_Stat.Location = new System.Drawing.Point(72, 136);
			this.textBox_Stat.Name = "textBox_Stat";
			this.textBox_Stat.Size = new System.Drawing.Size(408, 20);
			this.textBox_Stat.TabIndex = 24;
			this.textBox_Stat.Text = "";
			// 
			// textBox_Obec
			// 
			this.textBox_Obec.Location = new System.Drawing.Point(72, 112);
			this.textBox_Obec.Name = "textBox_Obec";
			this.textBox_Obec.Size = new System.Drawing.Size(280, 20);
			this.textBox_Obec.TabIndex = 22;
			this.textBox_Obec.Text = "";
			// 
			// textBox_CP
			// 
			this.textBox_CP.Location = new System.Drawing.Point(424, 88);
			this.textBox_CP.Name = "textBox_CP";
			this.textBox_CP.Size = new System.Drawing.Size(56, 20);
			this.textBox_CP.TabIndex = 20;
			this.textBox_CP.Text = "";
			// 
			// textBox_Ulice
			// 
			this.textBox_Ulice.Location = new System.Drawing.Point(72, 88);
			this.textBox_Ulice.Name = "textBox_Ulice";
			this.textBox_Ulice.Size = new System.Drawing.Size(312, 20);
			this.textBox_Ulice.TabIndex = 18;
			this.textBox_Ulice.Text = "";
			// 
			// textBox_Prijmeni
			// 
			this.textBox_Prijmeni.Location = new System.Drawing.Point(72, 56);
			this.textBox_Prijmeni.Name = "textBox_Prijmeni";
			this.textBox_Prijmeni.Size = new System.Drawing.Size(408, 20);
			this.textBox_Prijmeni.TabIndex = 5;
			this.textBox_Prijmeni.Text = "";
			// 
			// textBox_Jmeno
			// 
			this.textBox_Jmeno.Location = new System.Drawing.Point(72, 32);
			this.textBox_Jmeno.Name = "textBox_Jmeno";
			this.textBox_Jmeno.Size = new System.Drawing.Size(408, 20);
			this.textBox_Jmeno.TabIndex = 4;
			this.textBox_Jmeno.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(392, 88);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(40, 16);
			this.label7.TabIndex = 21;
			this.label7.Text = "Č.p.:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 136);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(96, 16);
			this.label9.TabIndex = 25;
			this.label9.Text = "Stát:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 112);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 16);
			this.label8.TabIndex = 23;
			this.label8.Text = "Obec:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 88);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 16);
			this.label6.TabIndex = 19;
			this.label6.Text = "Ulice:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 16);
			this.label5.TabIndex = 17;
			this.label5.Text = "Příjmení:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.TabIndex = 15;
			this.label4.Text = "Jméno:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// button_ZrusitRezervaci
			// 
			this.button_ZrusitRezervaci.Location = new System.Drawing.Point(48, 576);
			this.button_ZrusitRezervaci.Name = "button_ZrusitRezervaci";
			this.button_ZrusitRezervaci.Size = new System.Drawing.Size(112, 23);
			this.button_ZrusitRezervaci.TabIndex = 52;
			this.button_ZrusitRezervaci.Text = "Zrušit rezervaci";
			this.button_ZrusitRezervaci.Click += new System.EventHandler(this.Button_ZrusitRezervaci_Click);
			// 
			// label_Vysledek
			// 
			this.label_Vysledek.Location = new System.Drawing.Point(16, 240);
			this.label_Vysledek.Name = "label_Vysledek";
			this.label_Vysledek.Size = new System.Drawing.Size(136, 16);
			this.label_Vysledek.TabIndex = 38;
			this.label_Vysledek.Text = "Výsledek platby kartou:";
			// 
			// textBox_VysledekPlatbyKartou
			// 
			this.textBox_VysledekPlatbyKartou.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.textBox_VysledekPlatbyKartou.Location = new System.Drawing.Point(16, 256);
			this.textBox_VysledekPlatbyKartou.Multiline = true;
			this.textBox_VysledekPlatbyKartou.Name = "textBox_VysledekPlatbyKartou";
			this.textBox_VysledekPlatbyKartou.ReadOnly = true;
			this.textBox_VysledekPlatbyKartou.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_VysledekPlatbyKartou.Size = new System.Drawing.Size(464, 32);
			this.textBox_VysledekPlatbyKartou.TabIndex = 39;
			this.textBox_VysledekPlatbyKartou.Text = "";
			// 
			// HotelRezervace
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(530, 616);
			this.Controls.Add(this.button_ZrusitRezervaci);
			this.Controls.Add(this.groupBox_Objednavatel);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.checkBox_PouzeBlokace);
			this.Menu = this.mainMenu1;
			this.Name = "HotelRezervace";
			this.Text = "HotelRezervace";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PocetNoci)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox_Objednavatel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void UpdateControls()
		{
			try
			{
				// Example: a new record with ID 0 leaves the button disabled, while ID 15 enables
				// it.
				button_ZrusitRezervaci.Enabled = Shell.ID > 0;
				groupBox_Objednavatel.Enabled = !checkBox_PouzeBlokace.Checked ; 
			}
			catch (Exception ex){Ut.Message.Error(ex);}
		}
		#region Button Events


		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			ManageOKClick();
		}
		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			ManageCancelClick();
		}

		/// <summary>
		/// The wait cursor is restored when the using block ends, even on the early return.
		/// </summary>
		private void Button_ZrusitRezervaci_Click(object sender, System.EventArgs e)
		{
			using (new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					// If the user does not confirm, nothing is deleted and the form stays open.
					if (!Ut.Message.WarningYNC_B("Opravdu chcete zrušit tuto rezervaci?")) 
						return;

					Shell.Delete();
					// The form closes with OK only after Delete succeeds; if Delete throws, the
					// error is shown and the dialog remains open.
					CloseThisForm(System.Windows.Forms.DialogResult.OK);
				}
				catch (Exception ex){Ut.Message.Error(ex);}
			} // using
		}
		#endregion
	
	

	} // class HotelRezervace
} // namespace ME.EShop.Forms
