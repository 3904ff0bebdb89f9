/*
 * Shows a read-only grid with three buttons below it, labelled Přidat, Otevřít and Smazat, each
 * wired to its own click handler. It offers the same LoadData, SaveData and CheckData calls as the
 * other controls here, but none of them takes a shell, and LoadData only runs UpdateControls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ME;
using ME.Ut;

namespace ME.EShop.UserControl
{
	/// <summary>
	/// Summary description for FirmaKontaktniOsoby.
	/// </summary>
	public class FirmaKontaktniOsoby : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The grid fills the upper 416 by 360 pixels and is set ReadOnly, so cells cannot be
		/// edited in place.
		/// </summary>
		private ME.DataGridEx.DataGridView dataGrid_Kategorie;
		private System.Windows.Forms.Button button_Pridat;
		private System.Windows.Forms.Button button_Otevrit;
		private System.Windows.Forms.Button button_Smazat;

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

		public FirmaKontaktniOsoby()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void LoadData()
		{
			UpdateControls();	
		}

		public void SaveData()
		{
		}

		public void CheckData()
		{
		}

		private void UpdateControls()
		{
            // Any exception thrown in the try block is reported through ME.Ut.Message.Error and is
            // not passed on to the caller.
            try
			{}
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
			this.dataGrid_Kategorie = new ME.DataGridEx.DataGridView();
			this.button_Pridat = new System.Windows.Forms.Button();
			this.button_Otevrit = new System.Windows.Forms.Button();
			this.button_Smazat = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Kategorie)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid_Kategorie
			// 
			this.dataGrid_Kategorie.CaptionVisible = false;
			this.dataGrid_Kategorie.DataMember = "";
			this.dataGrid_Kategorie.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Kategorie.Location = new System.Drawing.Point(0, 0);
			this.dataGrid_Kategorie.Name = "dataGrid_Kategorie";
			this.dataGrid_Kategorie.ReadOnly = true;
			this.dataGrid_Kategorie.Size = new System.Drawing.Size(416, 360);
			this.dataGrid_Kategorie.Sort = "";
			this.dataGrid_Kategorie.TabIndex = 67;
			// 
			// button_Pridat
			// 
			this.button_Pridat.Location = new System.Drawing.Point(16, 368);
			this.button_Pridat.Name = "button_Pridat";
			this.button_Pridat.TabIndex = 68;
			this.button_Pridat.Text = "Přidat";
			this.button_Pridat.Click += new System.EventHandler(this.Button_Pridat_Click);
			// 
			// button_Otevrit
			// 
			this.button_Otevrit.Location = new System.Drawing.Point(112, 368);
			this.button_Otevrit.Name = "button_Otevrit";
			this.button_Otevrit.TabIndex = 69;
			this.button_Otevrit.Text = "Otevřít";
			this.button_Otevrit.Click += new System.EventHandler(this.Button_Otevrit_Click);
			// 
			// button_Smazat
			// 
			this.button_Smazat.Location = new System.Drawing.Point(208, 368);
			this.button_Smazat.Name = "button_Smazat";
			this.button_Smazat.TabIndex = 70;
			this.button_Smazat.Text = "Smazat";
			this.button_Smazat.Click += new System.EventHandler(this.Button_Smazat_Click);
			// 
			// FirmaKontaktniOsoby
			// 
			this.Controls.Add(this.button_Smazat);
			this.Controls.Add(this.button_Otevrit);
			this.Controls.Add(this.button_Pridat);
			this.Controls.Add(this.dataGrid_Kategorie);
			this.Name = "FirmaKontaktniOsoby";
			this.Size = new System.Drawing.Size(416, 392);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Kategorie)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Button_Pridat_Click(object sender, System.EventArgs e)
		{
		}

		private void Button_Otevrit_Click(object sender, System.EventArgs e)
		{
		}

		private void Button_Smazat_Click(object sender, System.EventArgs e)
		{
		}
	}
}
