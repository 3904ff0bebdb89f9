/*
 * Edits one pixel width per side of a margin or padding box, using four spinners with a range of 0
 * to 1000. The caller sets each side with SetWidth, shows the dialog, and after OK reads the
 * values back with GetWidth. Side indexes run 0 to 3 in the order top, right, bottom, left.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ME.Dialog;

namespace ME.Editor.Dialog
{
	/// <summary>
	/// Dialog with one width in px per side (top, right, bottom, left) of a margin or padding;
	/// the caller sets the title (Text).
	/// </summary>
	public class Margin4 : IntelliForm
	{
		private static readonly string[] arrNazvyStran = { "Nahoře:", "Vpravo:", "Dole:", "Vlevo:" };

		private readonly NumericUpDown[] arrWidths = new NumericUpDown[4];
		private Button button_OK;
		private Button button_Cancel;

		public Margin4()
		{
			InitializeComponent();
			CloseOnKeyEscape = true;
		}

		/// <summary>
		/// nSide: 0 top, 1 right, 2 bottom, 3 left. The value is kept within the spinner's range.
		/// </summary>
		public void SetWidth(decimal dWidth, int nSide)
		{
			// An nSide outside 0 to 3 throws IndexOutOfRangeException from the array access.
			ME.Ut.WinForm.SafeSetValue(arrWidths[nSide], dWidth);
		}

		public decimal GetWidth(int nSide)
		{
			return arrWidths[nSide].Value;
		}

		private void Button_OK_Click(object sender, EventArgs e)
		{
			CloseOK();
		}

		private void Button_Cancel_Click(object sender, EventArgs e)
		{
			CloseCancel();
		}

		/// <summary>
		/// Only Maximum is set, so the lower limit stays at the NumericUpDown default of 0.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			for (int i = 0; i < 4; i++)
			{
				Label label = new Label();
				label.Location = new Point(12, 15 + i * 30);
				label.Name = "label_Strana" + i;
				label.Size = new Size(70, 20);
				label.Text = arrNazvyStran[i];
				NumericUpDown numericUpDown = new NumericUpDown();
				numericUpDown.Location = new Point(90, 13 + i * 30);
				numericUpDown.Maximum = 1000;
				numericUpDown.Name = "numericUpDown_Strana" + i;
				numericUpDown.Size = new Size(60, 20);
				numericUpDown.TabIndex = i;
				this.arrWidths[i] = numericUpDown;
				this.Controls.Add(label);
				this.Controls.Add(numericUpDown);
			}
			this.button_OK = new Button();
			this.button_Cancel = new Button();
			// 
			// button_OK
			// 
			this.button_OK.Location = new Point(12, 140);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new Size(75, 23);
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new Point(98, 140);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new Size(75, 23);
			this.button_Cancel.TabIndex = 5;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new EventHandler(this.Button_Cancel_Click);
			// 
			// Margin4
			// 
			this.AcceptButton = this.button_OK;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new Size(190, 176);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Margin4";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
