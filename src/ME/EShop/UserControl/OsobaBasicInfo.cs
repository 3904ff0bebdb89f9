/*
 * Edits a person's name in four text boxes: title before, first name, surname and title after.
 * LoadData copies an OsobaShell's Osoba into the boxes, SaveData writes trimmed text back into
 * that same object, and CheckData requires the first name and surname. UpdateControls reruns the
 * empty-field warnings for those two boxes whenever either one changes.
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
	/// Summary description for OsobaBasicInfo.
	/// </summary>
	public class OsobaBasicInfo : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_TitulPred;
		private System.Windows.Forms.TextBox textBox_TitulZa;
		private System.Windows.Forms.TextBox textBox_Jmeno;
		private System.Windows.Forms.TextBox textBox_Prijmeni;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OsobaBasicInfo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void LoadData(DataEx.OsobaShell shell)
		{
			DataEx.Osoba m = shell.Osoba;

			// This control has no WholeNullAllowed switch, unlike its siblings, so a blank first
			// name or surname always fails CheckData.
			Util.Set(this.textBox_TitulPred, m.TitulPred);
			Util.Set(this.textBox_Jmeno, m.Jmeno);
			Util.Set(this.textBox_Prijmeni, m.Prijmeni);
			Util.Set(this.textBox_TitulZa, m.TitulZa);
			
			UpdateControls();	
		}

		public void SaveData(DataEx.OsobaShell shell)
		{
			DataEx.Osoba m = shell.Osoba;

			// Titles are stored the same way as the names, trimmed, and may stay empty because
			// CheckData ignores them.
			m.TitulPred = Util.GetTrim(this.textBox_TitulPred);
			m.Jmeno = Util.GetTrim(this.textBox_Jmeno);
			m.Prijmeni = Util.GetTrim(this.textBox_Prijmeni);
			m.TitulZa = Util.GetTrim(this.textBox_TitulZa);
		}

		public void CheckData()
		{
			// Checks run in order, first name then surname. With both blank, only the first-name
			// error is thrown and focus goes to textBox_Jmeno.
			if (ME.Ut.Text.IsEmpty(this.textBox_Jmeno.Text))
			{
				this.textBox_Jmeno.Focus();
				throw new Exception("Nastavte jméno");
			}

			if (ME.Ut.Text.IsEmpty(this.textBox_Prijmeni.Text))
			{
				this.textBox_Prijmeni.Focus();
				throw new Exception("Nastavte příjmení");
			}
		}

		private void UpdateControls()
		{
			try
			{
				// Called without the second argument used in BankovniSpojeni, because this control
				// has no blank-allowed case.
				Util.WarnIfEmpty(this.textBox_Jmeno);
				Util.WarnIfEmpty(this.textBox_Prijmeni);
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
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_TitulPred = new System.Windows.Forms.TextBox();
            this.textBox_TitulZa = new System.Windows.Forms.TextBox();
            this.textBox_Jmeno = new System.Windows.Forms.TextBox();
            this.textBox_Prijmeni = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 51;
            this.label2.Text = "Příjmení:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 46;
            this.label1.Text = "Jméno:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 52;
            this.label3.Text = "Titul za:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 16);
            this.label4.TabIndex = 53;
            this.label4.Text = "Titul před:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textBox_TitulPred
            // 
            this.textBox_TitulPred.Location = new System.Drawing.Point(80, 0);
            this.textBox_TitulPred.Name = "textBox_TitulPred";
            this.textBox_TitulPred.Size = new System.Drawing.Size(128, 20);
            this.textBox_TitulPred.TabIndex = 47;
            this.textBox_TitulPred.Text = "";
            // 
            // textBox_TitulZa
            // 
            this.textBox_TitulZa.Location = new System.Drawing.Point(80, 72);
            this.textBox_TitulZa.Name = "textBox_TitulZa";
            this.textBox_TitulZa.Size = new System.Drawing.Size(128, 20);
            this.textBox_TitulZa.TabIndex = 50;
            this.textBox_TitulZa.Text = "";
            // 
            // textBox_Jmeno
            // 
            this.textBox_Jmeno.Location = new System.Drawing.Point(80, 24);
            this.textBox_Jmeno.Name = "textBox_Jmeno";
            this.textBox_Jmeno.Size = new System.Drawing.Size(296, 20);
            this.textBox_Jmeno.TabIndex = 48;
            this.textBox_Jmeno.Text = "";
            this.textBox_Jmeno.TextChanged += new System.EventHandler(this.TextBox_Jmeno_TextChanged);
            // 
            // textBox_Prijmeni
            // 
            this.textBox_Prijmeni.Location = new System.Drawing.Point(80, 48);
            this.textBox_Prijmeni.Name = "textBox_Prijmeni";
            this.textBox_Prijmeni.Size = new System.Drawing.Size(296, 20);
            this.textBox_Prijmeni.TabIndex = 49;
            this.textBox_Prijmeni.Text = "";
            this.textBox_Prijmeni.TextChanged += new System.EventHandler(this.TextBox_Prijmeni_TextChanged);
            // 
            // OsobaBasicInfo
            // 
            this.Controls.Add(this.textBox_Jmeno);
            this.Controls.Add(this.textBox_Prijmeni);
            this.Controls.Add(this.textBox_TitulZa);
            this.Controls.Add(this.textBox_TitulPred);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Name = "OsobaBasicInfo";
            this.Size = new System.Drawing.Size(376, 96);
            this.ResumeLayout(false);

        }
		#endregion

		private void TextBox_Jmeno_TextChanged(object sender, System.EventArgs e)
		{
			this.UpdateControls();
		}

		private void TextBox_Prijmeni_TextChanged(object sender, System.EventArgs e)
		{
			this.UpdateControls();
		}
	}
}
