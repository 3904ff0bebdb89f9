/*
 * Asks for a single whole count between 1 and 100, starting at 1. The caller sets Text and Label,
 * shows the dialog, and reads Value after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ME.Dialog;

namespace ME.Editor.Dialog
{
	/// <summary>
	/// Dialog asking for one count (TableEdit: how many rows to insert); Text and Label come from the caller.
	/// </summary>
	public class TableAddRows : IntelliForm
	{
		private Label label_Popis;
		private NumericUpDown numericUpDown_Hodnota;
		private Button button_OK;
		private Button button_Cancel;

		public TableAddRows()
		{
			InitializeComponent();
			CloseOnKeyEscape = true;
		}

		public string Label
		{
			get { return label_Popis.Text; }
			set { label_Popis.Text = value; }
		}

		public int Value
		{
			// The spinner's Minimum and Maximum keep this value between 1 and 100.
			get { return (int)numericUpDown_Hodnota.Value; }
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
			this.label_Popis = new System.Windows.Forms.Label();
			this.numericUpDown_Hodnota = new NumericUpDown();
			this.button_OK = new Button();
			this.button_Cancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Hodnota)).BeginInit();
			this.SuspendLayout();
			this.label_Popis.Location = new Point(12, 15);
			this.label_Popis.Name = "label_Popis";
			this.label_Popis.Size = new Size(120, 20);
			this.numericUpDown_Hodnota.Location = new Point(140, 13);
			this.numericUpDown_Hodnota.Minimum = 1;
			this.numericUpDown_Hodnota.Maximum = 100;
			this.numericUpDown_Hodnota.Name = "numericUpDown_Hodnota";
			this.numericUpDown_Hodnota.Size = new Size(60, 20);
			this.numericUpDown_Hodnota.TabIndex = 0;
			this.numericUpDown_Hodnota.Value = 1;
			this.button_OK.Location = new Point(34, 50);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new Size(75, 23);
			this.button_OK.TabIndex = 1;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new EventHandler(this.Button_OK_Click);
			this.button_Cancel.Location = new Point(120, 50);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new Size(75, 23);
			this.button_Cancel.TabIndex = 2;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new EventHandler(this.Button_Cancel_Click);
			this.AcceptButton = this.button_OK;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new Size(230, 88);
			this.Controls.Add(this.label_Popis);
			this.Controls.Add(this.numericUpDown_Hodnota);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TableAddRows";
			this.StartPosition = FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Hodnota)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
