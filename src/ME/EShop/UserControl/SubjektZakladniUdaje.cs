/*
 * Edits a subject's type, login account and address. LoadData reads all TypSubjektu and Customer
 * records from the shell's data source into two combo boxes, passes along the subject's current
 * values, and loads the nested Adresa. SaveData reads the selections back and saves the address.
 * Validation is left entirely to the address control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ME;
using ME.Ut;
using ME.WinForm;
using System.Linq;

namespace ME.EShop.UserControl
{
	/// <summary>
	/// Summary description for SubjektZakladniUdaje.
	/// </summary>
	public class SubjektZakladniUdaje : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_TitulZa;
		private ME.WinForm.ComboEx comboBox_TypSubjektu;
		private ME.WinForm.ComboEx comboEx_Login;
		private ME.EShop.UserControl.Adresa usrAdresa;
		private System.Windows.Forms.GroupBox groupBox1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SubjektZakladniUdaje()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void LoadData(DataEx.SubjektShell shell)
		{
            var ds = shell.DataSource;
			DataEx.Subjekt m = shell.Subjekt;

            // Each list is materialised with ToArray before it is handed to Util.SetCombo,
            // together with the subject's current value.
            Util.SetCombo(this.comboBox_TypSubjektu, ds.SelectAll<DataEx.TypSubjektu>().ToArray(), m.TypSubjektu);
            Util.SetCombo(this.comboEx_Login, ds.SelectAll<DataEx.Customer>().ToArray(), m.LoginAccount);
            
            // Overrides the false set in InitializeComponent, so from the first load on, the
            // address control holds WholeNullAllowed as true.
            this.usrAdresa.WholeNullAllowed = true;
            this.usrAdresa.LoadData(shell.Adresa);

			UpdateControls();	
		}

		public void SaveData(DataEx.SubjektShell shell)
		{
			DataEx.Subjekt m = shell.Subjekt;
			
			// The as casts give null when a combo has no value or holds an object of another type.
			// In that case the subject's reference is cleared rather than an exception being
			// thrown.
			m.TypSubjektu = this.comboBox_TypSubjektu.Value as DataEx.TypSubjektu;
			m.LoginAccount = this.comboEx_Login.Value as DataEx.LoginAccount;
			
            this.usrAdresa.SaveData(shell.Adresa);
		}

		public void CheckData()
		{
            // The address control does its own checks. Neither combo box is validated here.
            this.usrAdresa.CheckData();
		}

		private void UpdateControls()
		{
			try
			{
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
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_TitulZa = new System.Windows.Forms.TextBox();
			this.comboBox_TypSubjektu = new WinForm.ComboEx();
			this.comboEx_Login = new WinForm.ComboEx();
			this.usrAdresa = new ME.EShop.UserControl.Adresa();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Typ subjektu:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 43;
			this.label2.Text = "Přihlašovací účet:";
			// 
			// textBox_TitulZa
			// 
			this.textBox_TitulZa.Location = new System.Drawing.Point(88, 88);
			this.textBox_TitulZa.Name = "textBox_TitulZa";
			this.textBox_TitulZa.Size = new System.Drawing.Size(128, 20);
			this.textBox_TitulZa.TabIndex = 4;
			this.textBox_TitulZa.Text = "";
			// 
			// comboBox_TypSubjektu
			// 
			this.comboBox_TypSubjektu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TypSubjektu.ItemHeight = 13;
			this.comboBox_TypSubjektu.Location = new System.Drawing.Point(96, 0);
			this.comboBox_TypSubjektu.Name = "comboBox_TypSubjektu";
			this.comboBox_TypSubjektu.ReadOnly = false;
			this.comboBox_TypSubjektu.Size = new System.Drawing.Size(328, 21);
			this.comboBox_TypSubjektu.TabIndex = 42;
			this.comboBox_TypSubjektu.Value = null;
			this.comboBox_TypSubjektu.SelectedIndexChanged += new System.EventHandler(this.ComboBox_TypSubjektu_SelectedIndexChanged);
			// 
			// comboEx_Login
			// 
			this.comboEx_Login.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_Login.ItemHeight = 13;
			this.comboEx_Login.Location = new System.Drawing.Point(96, 24);
			this.comboEx_Login.Name = "comboEx_Login";
			this.comboEx_Login.ReadOnly = false;
			this.comboEx_Login.Size = new System.Drawing.Size(328, 21);
			this.comboEx_Login.TabIndex = 44;
			this.comboEx_Login.Value = null;
			this.comboEx_Login.SelectedIndexChanged += new System.EventHandler(this.ComboEx_Login_SelectedIndexChanged);
			// 
			// usrAdresa
			// 
			this.usrAdresa.Location = new System.Drawing.Point(24, 32);
			this.usrAdresa.Name = "usrAdresa";
			this.usrAdresa.Size = new System.Drawing.Size(368, 96);
			this.usrAdresa.TabIndex = 45;
			this.usrAdresa.WholeNullAllowed = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.usrAdresa);
			this.groupBox1.Location = new System.Drawing.Point(8, 64);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(416, 152);
			this.groupBox1.TabIndex = 46;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Adresa";
			// 
			// SubjektZakladniUdaje
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.comboEx_Login);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBox_TypSubjektu);
			this.Name = "SubjektZakladniUdaje";
			this.Size = new System.Drawing.Size(432, 232);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void ComboBox_TypSubjektu_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.UpdateControls();
		}

		private void ComboEx_Login_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.UpdateControls();
		}
	}
}
