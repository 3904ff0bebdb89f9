/*
 * Edits a company's basic data: name, IČ and DIČ text boxes on top, with a nested
 * SubjektZakladniUdaje control below for the shared subject data. LoadData and SaveData work on a
 * FirmaShell, handle the three text fields themselves, and pass shell.SubjektShell on to the
 * nested control. CheckData throws when the company name is blank, and the name warning is
 * refreshed on every change to that box.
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
	/// Summary description for FirmaZakladniUdaje.
	/// </summary>
	public class FirmaZakladniUdaje : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Nazev;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_IC;
		private System.Windows.Forms.TextBox textBox_DIC;
        private ME.EShop.UserControl.SubjektZakladniUdaje usrSubjektZakladniUdaje;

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

		public FirmaZakladniUdaje()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void LoadData(DataEx.FirmaShell shell)
		{
			DataEx.Firma m = shell.Firma;

			// The text fields are filled before the nested control loads. UpdateControls runs
			// last, so its warning reflects the loaded name.
			Util.Set(this.textBox_Nazev, m.Nazev);
			Util.Set(this.textBox_IC, m.IC);
			Util.Set(this.textBox_DIC, m.DIC);
			
			this.usrSubjektZakladniUdaje.LoadData(shell.SubjektShell);
			UpdateControls();	
		}

		public void SaveData(DataEx.FirmaShell shell)
		{
			DataEx.Firma m = shell.Firma;

			// Values are trimmed through Util.GetTrim and written into the shell's existing Firma
			// object.
			m.Nazev = Util.GetTrim(this.textBox_Nazev);
			m.IC = Util.GetTrim(this.textBox_IC);
			m.DIC = Util.GetTrim(this.textBox_DIC);

			this.usrSubjektZakladniUdaje.SaveData(shell.SubjektShell);
		}

        public void CheckData()
        {
            // Only the name is required here. IČ, DIČ and the nested subject data are not checked
            // by this method.
            if (ME.Ut.Text.IsEmpty(this.textBox_Nazev.Text))
			{
				this.textBox_Nazev.Focus();
				throw new Exception("Vyplňte název firmy");
			}
		}

		private void UpdateControls()
		{
            try
			{
                Util.WarnIfEmpty(this.textBox_Nazev);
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
            this.usrSubjektZakladniUdaje = new ME.EShop.UserControl.SubjektZakladniUdaje();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_Nazev = new System.Windows.Forms.TextBox();
            this.textBox_IC = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_DIC = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // usrSubjektZakladniUdaje
            // 
            this.usrSubjektZakladniUdaje.Location = new System.Drawing.Point(0, 88);
            this.usrSubjektZakladniUdaje.Name = "usrSubjektZakladniUdaje";
            this.usrSubjektZakladniUdaje.Size = new System.Drawing.Size(432, 232);
            this.usrSubjektZakladniUdaje.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(-8, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Název firmy:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textBox_Nazev
            // 
            this.textBox_Nazev.Location = new System.Drawing.Point(72, 0);
            this.textBox_Nazev.Name = "textBox_Nazev";
            this.textBox_Nazev.Size = new System.Drawing.Size(352, 20);
            this.textBox_Nazev.TabIndex = 1;
            this.textBox_Nazev.Text = "";
            this.textBox_Nazev.TextChanged += new System.EventHandler(this.TextBox_Nazev_TextChanged);
            // 
            // textBox_IC
            // 
            this.textBox_IC.Location = new System.Drawing.Point(72, 24);
            this.textBox_IC.Name = "textBox_IC";
            this.textBox_IC.Size = new System.Drawing.Size(144, 20);
            this.textBox_IC.TabIndex = 2;
            this.textBox_IC.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(32, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "IČ:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textBox_DIC
            // 
            this.textBox_DIC.Location = new System.Drawing.Point(72, 48);
            this.textBox_DIC.Name = "textBox_DIC";
            this.textBox_DIC.Size = new System.Drawing.Size(144, 20);
            this.textBox_DIC.TabIndex = 3;
            this.textBox_DIC.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "DIČ:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // FirmaZakladniUdaje
            // 
            this.Controls.Add(this.textBox_DIC);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox_IC);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_Nazev);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.usrSubjektZakladniUdaje);
            this.Name = "FirmaZakladniUdaje";
            this.Size = new System.Drawing.Size(424, 312);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Reruns on every change to the name text, so the warning follows what is typed.
		/// </summary>
		private void TextBox_Nazev_TextChanged(object sender, System.EventArgs e)
		{
			this.UpdateControls();
		}
	}
}
