/*
 * Edits a bank connection: account name, account number, IBAN and SWIFT text boxes, plus a nested
 * Adresa control for the account's address. LoadData copies a BankovniSpojeniShell into the
 * controls. SaveData writes trimmed text back into the same shell objects, and CheckData validates
 * between the two, throwing on the first problem. WholeNullAllowed lets the whole block stay
 * blank: when it is set and IsEmpty holds, both the checks and the empty-field warnings are
 * skipped.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ME;
using ME.Ut;
using ME.WinForm;

namespace ME.EShop.UserControl
{
	/// <summary>
	/// Summary description for BankovniSpojeni.
	/// </summary>
	public class BankovniSpojeni : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_NazevUctu;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_SWIFT;
		private System.Windows.Forms.TextBox textBox_IBAN;
		private System.Windows.Forms.TextBox textBox_CisloUctu;
        private ME.EShop.UserControl.Adresa usrAdresa;

        /// <summary>
        /// When true, a completely blank control passes CheckData and UpdateControls is told blank
        /// is acceptable. The default is false.
        /// </summary>
        public bool WholeNullAllowed
        {
            get { return bWholeNullAllowed; }
            set { bWholeNullAllowed = value; }
        }
        private bool bWholeNullAllowed = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BankovniSpojeni()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        /// <summary>
        /// True only when all four text boxes and the nested address are empty. The first filled
        /// field, as judged by ME.Ut.Text.IsEmpty or usrAdresa.IsEmpty, returns false at once.
        /// </summary>
        public bool IsEmpty
        {
			get
            {
                if (!ME.Ut.Text.IsEmpty(textBox_CisloUctu.Text)) return false;
                if (!ME.Ut.Text.IsEmpty(textBox_IBAN.Text)) return false;
                if (!ME.Ut.Text.IsEmpty(textBox_NazevUctu.Text)) return false;
                if (!ME.Ut.Text.IsEmpty(textBox_SWIFT.Text)) return false;
                if (!usrAdresa.IsEmpty) return false;
                return true;
            }
        }

		public void LoadData(DataEx.BankovniSpojeniShell shell)
		{
			DataEx.BankovniSpojeni m = shell.BankovniSpojeni;

			Util.Set(this.textBox_CisloUctu, m.CisloUctu);
			Util.Set(this.textBox_IBAN, m.IBAN);
			Util.Set(this.textBox_NazevUctu, m.NazevUctu);
			Util.Set(this.textBox_SWIFT, m.SWIFT);
            // Set before the address loads, so the nested control already holds it during its own
            // load.
            this.usrAdresa.WholeNullAllowed = true;
            this.usrAdresa.LoadData(shell.Adresa);

			UpdateControls();	
		}

		public void SaveData(DataEx.BankovniSpojeniShell shell)
		{
			DataEx.BankovniSpojeni m = shell.BankovniSpojeni;

			// Overwrites the fields of the shell's existing BankovniSpojeni object. Nothing is
			// validated here.
			m.CisloUctu = Util.GetTrim(this.textBox_CisloUctu);
			m.IBAN = Util.GetTrim(this.textBox_IBAN);
			m.NazevUctu = Util.GetTrim(this.textBox_NazevUctu);
			m.SWIFT = Util.GetTrim(this.textBox_SWIFT);
            this.usrAdresa.SaveData(shell.Adresa);
		}

        public void CheckData()
        {
            // Example: with WholeNullAllowed true and every field blank, this returns with no
            // error. If only the IBAN is filled, IsEmpty turns false, the account number becomes
            // required, and the exception below is thrown.
            if (this.WholeNullAllowed && this.IsEmpty)
                return;

            if (ME.Ut.Text.IsEmpty(this.textBox_CisloUctu.Text))
			{
				// Focus moves to the missing field before the throw, so the user is left on it
				// when the caller reports the message.
				this.textBox_CisloUctu.Focus();
				throw new Exception("Vyplňte číslo účtu");
			}
		}

		private void UpdateControls()
		{
			try
			{
                // e is true only when blank is acceptable for the whole control, and it is passed
                // to both warning calls.
                bool e = this.WholeNullAllowed && this.IsEmpty;

                Util.WarnIfEmpty(this.textBox_NazevUctu, e);
                Util.WarnIfEmpty(this.textBox_CisloUctu, e);
            }
			catch (Exception err)
			{
				ME.Ut.Message.Error(err);
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_NazevUctu = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.usrAdresa = new ME.EShop.UserControl.Adresa();
            this.textBox_SWIFT = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_IBAN = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_CisloUctu = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Název účtu:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_NazevUctu
            // 
            this.textBox_NazevUctu.Location = new System.Drawing.Point(72, 8);
            this.textBox_NazevUctu.Name = "textBox_NazevUctu";
            this.textBox_NazevUctu.Size = new System.Drawing.Size(272, 20);
            this.textBox_NazevUctu.TabIndex = 1;
            this.textBox_NazevUctu.Text = "";
            this.textBox_NazevUctu.TextChanged += new System.EventHandler(this.TextBox_NazevUctu_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.usrAdresa);
            this.groupBox1.Location = new System.Drawing.Point(8, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(392, 136);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Adresa účtu";
            // 
            // usrAdresa
            // 
            this.usrAdresa.Location = new System.Drawing.Point(8, 24);
            this.usrAdresa.Name = "usrAdresa";
            this.usrAdresa.Size = new System.Drawing.Size(368, 96);
            this.usrAdresa.TabIndex = 0;
            // 
            // textBox_SWIFT
            // 
            this.textBox_SWIFT.Location = new System.Drawing.Point(72, 80);
            this.textBox_SWIFT.Name = "textBox_SWIFT";
            this.textBox_SWIFT.Size = new System.Drawing.Size(136, 20);
            this.textBox_SWIFT.TabIndex = 5;
            this.textBox_SWIFT.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "SWIFT:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_IBAN
            // 
            this.textBox_IBAN.Location = new System.Drawing.Point(72, 56);
            this.textBox_IBAN.Name = "textBox_IBAN";
            this.textBox_IBAN.Size = new System.Drawing.Size(272, 20);
            this.textBox_IBAN.TabIndex = 7;
            this.textBox_IBAN.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "IBAN:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_CisloUctu
            // 
            this.textBox_CisloUctu.Location = new System.Drawing.Point(72, 32);
            this.textBox_CisloUctu.Name = "textBox_CisloUctu";
            this.textBox_CisloUctu.Size = new System.Drawing.Size(272, 20);
            this.textBox_CisloUctu.TabIndex = 9;
            this.textBox_CisloUctu.Text = "";
            this.textBox_CisloUctu.TextChanged += new System.EventHandler(this.TextBox_CisloUctu_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 16);
            this.label4.TabIndex = 8;
            this.label4.Text = "Číslo účtu:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BankovniSpojeni
            // 
            this.Controls.Add(this.textBox_CisloUctu);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_IBAN);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox_SWIFT);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.textBox_NazevUctu);
            this.Controls.Add(this.label1);
            this.Name = "BankovniSpojeni";
            this.Size = new System.Drawing.Size(408, 256);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void TextBox_NazevUctu_TextChanged(object sender, System.EventArgs e)
		{
			this.UpdateControls();
		}

		private void TextBox_CisloUctu_TextChanged(object sender, System.EventArgs e)
		{
			this.UpdateControls();
		}
	}
}
