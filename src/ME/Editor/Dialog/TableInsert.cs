/*
 * Asks for the row and column counts of a new table, each between 1 and 100 and starting at 2.
 * When the dialog closes with OK, OnClosing first takes in the numbers as typed, and only then
 * does the caller read NumRows and NumColumns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ME.Dialog;

namespace ME.Editor.Dialog
{
	/// <summary>
	/// Dialog "Vložit tabulku": number of rows and columns of the new table.
	/// </summary>
	public class TableInsert : IntelliForm
	{
		private Label label_Radky;
		private Label label_Sloupce;
		private NumericUpDown numericUpDown_Radky;
		private NumericUpDown numericUpDown_Sloupce;
		private Button button_OK;
		private Button button_Cancel;

		public TableInsert()
		{
			InitializeComponent();
			CloseOnKeyEscape = true;
		}

		/// <summary>
		/// Read after the dialog closes, so the value already reflects the typed numbers taken in
		/// OnClosing.
		/// </summary>
		public int NumRows
		{
			get { return (int)numericUpDown_Radky.Value; }
		}

		public int NumColumns
		{
			get { return (int)numericUpDown_Sloupce.Value; }
		}

		/// <summary>
		/// Typed numbers are taken in only for OK, so Storno drops anything still being typed.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// OK and Return close here: Mono read a number retyped after a corrected one as the corrected one
			if (DialogResult == DialogResult.OK)
				ME.WinForm.FormEditBase.TakeTypedNumbers(this);
			// Runs after the typed numbers are taken in, so closing handlers already see the final
			// values.
			base.OnClosing(e);
		}

		private void Button_OK_Click(object sender, EventArgs e)
		{
			CloseOK();
		}

		private void Button_Cancel_Click(object sender, EventArgs e)
		{
			CloseCancel();
		}

		private void InitializeComponent()
		{
			this.label_Radky = new Label();
			this.label_Sloupce = new Label();
			this.numericUpDown_Radky = new NumericUpDown();
			this.numericUpDown_Sloupce = new NumericUpDown();
			this.button_OK = new Button();
			this.button_Cancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Radky)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Sloupce)).BeginInit();
			this.SuspendLayout();
			// 
			// label_Radky
			// 
			this.label_Radky.Location = new Point(12, 15);
			this.label_Radky.Name = "label_Radky";
			this.label_Radky.Size = new Size(100, 20);
			this.label_Radky.Text = "Počet řádků:";
			// 
			// label_Sloupce
			// 
			this.label_Sloupce.Location = new Point(12, 45);
			this.label_Sloupce.Name = "label_Sloupce";
			this.label_Sloupce.Size = new Size(100, 20);
			this.label_Sloupce.Text = "Počet sloupců:";
			// 
			// numericUpDown_Radky
			// 
			this.numericUpDown_Radky.Location = new Point(120, 13);
			this.numericUpDown_Radky.Minimum = 1;
			this.numericUpDown_Radky.Maximum = 100;
			this.numericUpDown_Radky.Name = "numericUpDown_Radky";
			this.numericUpDown_Radky.Size = new Size(60, 20);
			this.numericUpDown_Radky.TabIndex = 0;
			this.numericUpDown_Radky.Value = 2;
			// 
			// numericUpDown_Sloupce
			// 
			this.numericUpDown_Sloupce.Location = new Point(120, 43);
			this.numericUpDown_Sloupce.Minimum = 1;
			this.numericUpDown_Sloupce.Maximum = 100;
			this.numericUpDown_Sloupce.Name = "numericUpDown_Sloupce";
			this.numericUpDown_Sloupce.Size = new Size(60, 20);
			this.numericUpDown_Sloupce.TabIndex = 1;
			this.numericUpDown_Sloupce.Value = 2;
			// 
			// button_OK
			// 
			this.button_OK.Location = new Point(24, 80);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new Size(75, 23);
			this.button_OK.TabIndex = 2;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new Point(110, 80);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new Size(75, 23);
			this.button_Cancel.TabIndex = 3;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new EventHandler(this.Button_Cancel_Click);
			// 
			// TableInsert
			// 
			this.AcceptButton = this.button_OK;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new Size(210, 118);
			this.Controls.Add(this.label_Radky);
			this.Controls.Add(this.label_Sloupce);
			this.Controls.Add(this.numericUpDown_Radky);
			this.Controls.Add(this.numericUpDown_Sloupce);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TableInsert";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Vložit tabulku";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Radky)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Sloupce)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
