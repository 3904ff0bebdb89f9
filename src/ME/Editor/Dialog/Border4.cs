/*
 * Edits the four sides of a StyleBorder through four LineProps controls, one per side, each in its
 * own group box laid out in a two-by-two grid. The caller passes the engine to SetBase and then
 * calls EditProperties. That method copies the style into the controls, shows the dialog modally,
 * and writes the values back only when the dialog succeeds. Index i means the same side in
 * arrNazvyStran, arrLines and the style's BorderStyle, BorderWidth and BorderColor arrays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ME.Dialog;
using ME.Editor.Struct;
using ME.Editor.UserControl;

namespace ME.Editor.Dialog
{
	/// <summary>
	/// Dialog with the line (style, width, colour) of each side of a border: top, right, bottom,
	/// left.
	/// </summary>
	public class Border4 : IntelliForm
	{
		/// <summary>
		/// Group box titles; index i names the side edited by arrLines[i].
		/// </summary>
		private static readonly string[] arrNazvyStran = { "Nahoře", "Vpravo", "Dole", "Vlevo" };

		private readonly LineProps[] arrLines = new LineProps[4];
		private Button button_OK;
		private Button button_Cancel;

		public Border4()
		{
			InitializeComponent();
			CloseOnKeyEscape = true;
		}

		public void SetBase(WebEngine engine)
		{
			foreach (LineProps line in arrLines)
				line.SetBase(engine);
		}

		/// <summary>
		/// Shows the sides of style; on OK writes them back into it and returns true.
		/// </summary>
		public bool EditProperties(StyleBorder style)
		{
			// Each side is normalized only after its style, width and colour are all set.
			for (int i = 0; i < 4; i++)
			{
				arrLines[i].Style = style.BorderStyle[i];
				arrLines[i].LineWidth = style.BorderWidth[i];
				arrLines[i].LineColor = style.BorderColor[i];
				arrLines[i].NormalizeAfterLoad();
			}
			// When the dialog does not succeed, the style is left exactly as it came in.
			if (!ME.Ut.WinForm.Succeeded(ShowDialog()))
				return false;
			for (int i = 0; i < 4; i++)
			{
				// The output forms of style and width are written back; colour goes back
				// unchanged.
				style.BorderStyle[i] = arrLines[i].StyleToOutput;
				style.BorderWidth[i] = arrLines[i].LineWidthToOutput;
				style.BorderColor[i] = arrLines[i].LineColor;
			}
			return true;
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
		/// Grid position example: i = 3 gives x = 12 + 1 * 215 = 227 and y = 12 + 1 * 135 = 147.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			for (int i = 0; i < 4; i++)
			{
				GroupBox groupBox = new GroupBox();
				groupBox.Location = new Point(12 + (i % 2) * 215, 12 + (i / 2) * 135);
				groupBox.Name = "groupBox_Strana" + i;
				groupBox.Size = new Size(205, 125);
				groupBox.Text = arrNazvyStran[i];
				LineProps line = new LineProps();
				line.Location = new Point(6, 16);
				line.Name = "usrCtrlLineProps" + i;
				line.Size = new Size(192, 104);
				groupBox.Controls.Add(line);
				this.arrLines[i] = line;
				this.Controls.Add(groupBox);
			}
			this.button_OK = new Button();
			this.button_Cancel = new Button();
			// 
			// button_OK
			// 
			this.button_OK.Location = new Point(260, 285);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new Size(75, 23);
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new Point(352, 285);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new Size(75, 23);
			this.button_Cancel.TabIndex = 5;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new EventHandler(this.Button_Cancel_Click);
			// 
			// Border4
			// 
			this.AcceptButton = this.button_OK;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new Size(440, 320);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Border4";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Rámeček po stranách";
			this.ResumeLayout(false);
		}
	}
}
