/*
 * Lets the user pick a color from a combo box, either from the colors passed in through UsedColors
 * or from the full Colors palette, or from a system color dialog, and shows the choice as a
 * preview panel and a hex code label. ArrUsedColors holds the colors passed in, while
 * ArrNamesToColors and ArrColorsToNames are rebuilt by UpdateComboColors from whichever source the
 * radio buttons select. The combo items are names, and the owner-draw and selection handlers map
 * them back to colors through ArrNamesToColors. ColorValue reads and writes the preview panel, so
 * the panel is the form's single store of the current color.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ME.Dialog;
using FentaNex.FileFormat.Html;
using FentaNex.Sys;
using FentaNex.Collections.Generic;

namespace ME.Editor.Dialog
{
	public class ColorForm : IntelliForm
	{
		#region Attibutes

		private System.Windows.Forms.ComboBox comboBox_Barva;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel_Ukazka;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button_Dalsi;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.Label label_KodBarvy;
		private System.Windows.Forms.RadioButton radioButton_ViceBarev;
		private System.Windows.Forms.RadioButton radioButton_JenPouziteBarvy;

		/// <summary>
		/// Backing field for ColorUndefined; it is reset to false when the user picks a list item
		/// or accepts the color dialog.
		/// </summary>
		private bool bColorUndefined = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

		#region Properties

		/// <summary>
		///  Jiz pouzite barvy
		/// </summary>
		SafeDictionary<string, Color> ArrUsedColors { get; }

		/// <summary>
		///  Seznam barev s pojmenvanim
		/// </summary>
		SafeDictionary<string, Color> ArrNamesToColors { get; }

		/// <summary>
		///  Seznam barev s pojmenvanim
		/// </summary>
		SafeDictionary<Color, string> ArrColorsToNames { get; }

		#endregion

		#endregion

		#region Inicialization

		/// <summary>
		///  Konstruktor
		/// </summary>
		public ColorForm()
		{
			// The maps are created before InitializeComponent so they exist before any handler
			// wired there can run.
			ArrUsedColors = new SafeDictionary<string, Color>();
			ArrNamesToColors = new SafeDictionary<string, Color>();
			ArrColorsToNames = new SafeDictionary<Color, string>();
			InitializeComponent();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Barva
		/// </summary>
		public Color ColorValue
		{
			// The order matters: the panel must hold the new color before UpdateComboColors, which
			// looks up ColorValue to decide which item to select. If a matching item gets
			// selected, SelectedIndexChanged runs and also clears ColorUndefined.
			set
			{
				panel_Ukazka.BackColor = value;
				SetColorCode(value);
				UpdateComboColors();
			}
			get { return panel_Ukazka.BackColor; }
		}

		/// <summary>
		///  PredefinovanÃ¡ barva jeste nebyla stanovena
		/// </summary>
		public bool ColorUndefined
		{
			// Only true clears the selection, which makes SelectedIndexChanged paint the combo
			// white; false leaves the list as it is.
			set
			{
				bColorUndefined = value;
				if (value)
					comboBox_Barva.SelectedIndex = -1;
			}
			get { return bColorUndefined; }
		}

		/// <summary>
		///  Pouzite barvy
		/// </summary>
		public Color[] UsedColors
		{
			// Transparent entries are skipped. Each color is keyed by its Colors.GetColorName
			// name, and the list is rebuilt at once when the radio buttons select this set.
			set
			{
				ArrUsedColors.Clear();
				if (value != null)
				{
					foreach (Color clr in value)
					{
						if (clr == Color.Transparent)
							continue;
						string name = Colors.GetColorName(clr);
						ArrUsedColors.Add(name, clr);
					}
				}
				UpdateComboColors();
			}
		}
		#endregion

		#region events

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBox_Barva = new System.Windows.Forms.ComboBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.panel_Ukazka = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.button_Dalsi = new System.Windows.Forms.Button();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.label_KodBarvy = new System.Windows.Forms.Label();
			this.radioButton_ViceBarev = new System.Windows.Forms.RadioButton();
			this.radioButton_JenPouziteBarvy = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// comboBox_Barva
			// 
			this.comboBox_Barva.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBox_Barva.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Barva.Location = new System.Drawing.Point(136, 32);
			this.comboBox_Barva.MaxDropDownItems = 30;
			this.comboBox_Barva.Name = "comboBox_Barva";
			this.comboBox_Barva.Size = new System.Drawing.Size(328, 21);
			this.comboBox_Barva.TabIndex = 0;
			this.comboBox_Barva.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Barva_SelectedIndexChanged);
			this.comboBox_Barva.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBox_Barva_DrawItem);
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(296, 176);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 1;
			this.button_OK.Text = "OK";
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(384, 176);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 2;
			this.button_Cancel.Text = "Storno";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(136, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Barva:";
			// 
			// panel_Ukazka
			// 
			this.panel_Ukazka.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_Ukazka.Location = new System.Drawing.Point(16, 32);
			this.panel_Ukazka.Name = "panel_Ukazka";
			this.panel_Ukazka.Size = new System.Drawing.Size(104, 112);
			this.panel_Ukazka.TabIndex = 4;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Ukázka:";
			// 
			// button_Dalsi
			// 
			this.button_Dalsi.Location = new System.Drawing.Point(136, 120);
			this.button_Dalsi.Name = "button_Dalsi";
			this.button_Dalsi.Size = new System.Drawing.Size(96, 23);
			this.button_Dalsi.TabIndex = 6;
			this.button_Dalsi.Text = "Další barvy ...";
			this.button_Dalsi.Click += new System.EventHandler(this.Button_Dalsi_Click);
			// 
			// colorDialog
			// 
			this.colorDialog.AnyColor = true;
			this.colorDialog.FullOpen = true;
			// 
			// label_KodBarvy
			// 
			this.label_KodBarvy.Location = new System.Drawing.Point(16, 152);
			this.label_KodBarvy.Name = "label_KodBarvy";
			this.label_KodBarvy.Size = new System.Drawing.Size(88, 40);
			this.label_KodBarvy.TabIndex = 7;
			this.label_KodBarvy.Text = "Kód barvy:";
			// 
			// radioButton_ViceBarev
			// 
			this.radioButton_ViceBarev.Location = new System.Drawing.Point(136, 88);
			this.radioButton_ViceBarev.Name = "radioButton_ViceBarev";
			this.radioButton_ViceBarev.Size = new System.Drawing.Size(80, 24);
			this.radioButton_ViceBarev.TabIndex = 9;
			this.radioButton_ViceBarev.Text = "Více barev";
			this.radioButton_ViceBarev.CheckedChanged += new System.EventHandler(this.RadioButton_ViceBarev_CheckedChanged);
			// 
			// radioButton_JenPouziteBarvy
			// 
			this.radioButton_JenPouziteBarvy.Checked = true;
			this.radioButton_JenPouziteBarvy.Location = new System.Drawing.Point(136, 64);
			this.radioButton_JenPouziteBarvy.Name = "radioButton_JenPouziteBarvy";
			this.radioButton_JenPouziteBarvy.Size = new System.Drawing.Size(120, 24);
			this.radioButton_JenPouziteBarvy.TabIndex = 10;
			this.radioButton_JenPouziteBarvy.TabStop = true;
			this.radioButton_JenPouziteBarvy.Text = "Jen použité barvy";
			this.radioButton_JenPouziteBarvy.CheckedChanged += new System.EventHandler(this.RadioButton_JenPouziteBarvy_CheckedChanged);
			// 
			// ColorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(482, 215);
			this.Controls.Add(this.radioButton_JenPouziteBarvy);
			this.Controls.Add(this.radioButton_ViceBarev);
			this.Controls.Add(this.label_KodBarvy);
			this.Controls.Add(this.button_Dalsi);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.panel_Ukazka);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.comboBox_Barva);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColorForm";
			this.Text = "Výběr barvy";
			this.Load += new System.EventHandler(this.ColorForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		///  Jejich popis
		/// </summary>
		void SetColorCode(Color color)
		{
			// The code is "#" followed by the ToHex(2) text of R, G and B, in that order. Alpha is
			// not shown.
			string colorCode = "#" + color.R.ToHex(2) + color.G.ToHex(2) + color.B.ToHex(2);
			label_KodBarvy.Text = "Kód barvy: " + colorCode;
		}

		/// <summary>
		///  Naplneni prvku seznamu barev
		/// </summary>
		void UpdateComboColors()
		{
			// The full palette is read entry by entry through Colors.GetColorDef; otherwise the
			// two maps are copied from ArrUsedColors. Both maps are cleared first, so the entries
			// of the other mode never remain.
			if (radioButton_ViceBarev.Checked)
			{
				this.ArrNamesToColors.Clear();
				this.ArrColorsToNames.Clear();
				int colorCount = Colors.GetCountOfColors();
				for (int ndxColor = 0; ndxColor < colorCount; ndxColor++)
				{
					ColorDef colorDef = Colors.GetColorDef(ndxColor);
					Color color = colorDef.GetColor();
					string name = Colors.GetColorName(color);
					ArrNamesToColors.Add(name, color);
					ArrColorsToNames.Add(color, name);
				}
			}
			else
			{
				ArrNamesToColors.Clear();
				ArrColorsToNames.Clear();
				foreach (KeyValuePair<string, Color> pair in ArrUsedColors)
				{
					ArrNamesToColors.Add(pair.Key, pair.Value);
					ArrColorsToNames.Add(pair.Value, pair.Key);
				}
			}

			comboBox_Barva.Items.Clear();
			// The palette mode lists names in ArrNamesToColors order, and the used-colors mode
			// lists them in ArrColorsToNames order.
			if (radioButton_ViceBarev.Checked)
			{
				foreach (var pair in ArrNamesToColors)
				{
					string displayName = pair.Key;
					comboBox_Barva.Items.Add(displayName);
				}
			}
			else
			{
				foreach (KeyValuePair<Color, string> item in ArrColorsToNames)
				{
					string displayName = item.Value;
					comboBox_Barva.Items.Add(displayName);
				}
			}

			// Reselects the item whose name matches the current preview color, by comparing names
			// rather than colors.
			string selectedName = ArrColorsToNames[ColorValue];
			for (int ndx = 0; ndx < comboBox_Barva.Items.Count; ndx++)
			{
				string itemName = comboBox_Barva.Items[ndx] as string;
				if (itemName == selectedName)
				{
					comboBox_Barva.SelectedIndex = ndx;
					return;
				}
			}
			// Reached when the current color is not in the list, for example a custom color taken
			// from the dialog.
			comboBox_Barva.SelectedIndex = -1;
		}
		#endregion

		#region Events

		private void ColorForm_Load(object sender, EventArgs e)
		{
			// Builds the list once the form loads, so the radio state set in the designer and any
			// ColorValue set beforehand are reflected.
			UpdateComboColors();
		}

		/// <summary>
		/// Vykresli do comboBox
		/// </summary>
		private void ComboBox_Barva_DrawItem(object sender, DrawItemEventArgs e)
		{
			comboBox_Barva.DrawMode = DrawMode.OwnerDrawFixed;
			int ndxItem = e.Index;
			// A negative index is the edit area with nothing selected; it is filled white.
			if (ndxItem >= 0)
			{
				string strColorName = comboBox_Barva.Items[ndxItem] as string;
				Color color = ArrNamesToColors[strColorName];
				Brush brush = new SolidBrush(color);
				e.Graphics.FillRectangle(brush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
				// Text contrast is judged from the green channel only: G = 100 gives white text,
				// and G = 200 gives black text.
				byte brightness = color.G;
				Brush textBrush;
				if (brightness < 128)
					textBrush = Brushes.White;
				else
					textBrush = Brushes.Black;
				e.Graphics.DrawString(comboBox_Barva.Items[ndxItem].ToString(), e.Font, textBrush, e.Bounds, StringFormat.GenericDefault);
				e.DrawFocusRectangle();
			}
			else
			{
				Brush brush = new SolidBrush(System.Drawing.Color.White);
				e.Graphics.FillRectangle(brush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
				e.DrawFocusRectangle();
			}
		}

		/// <summary>
		///  Zmena barvy vybrane v seznamu
		/// </summary>
		private void ComboBox_Barva_SelectedIndexChanged(object sender, EventArgs e)
		{
			int indexItem = comboBox_Barva.SelectedIndex;
			// No selection: only the combo back color is reset. The preview panel and the code
			// label keep the last color.
			if (indexItem < 0)
			{
				comboBox_Barva.BackColor = Color.White;
			}
			else
			{
				string strColorName = comboBox_Barva.Items[indexItem] as string;
				Color clr = ArrNamesToColors[strColorName];
				System.Diagnostics.Debug.Assert(clr != Color.Transparent);
				panel_Ukazka.BackColor = clr;
				comboBox_Barva.BackColor = clr;
				SetColorCode(clr);
				bColorUndefined = false;
			}
		}

		private void Button_Dalsi_Click(object sender, EventArgs e)
		{
			// The dialog opens on the current color. When the result is accepted, the ColorValue
			// setter rebuilds the list and selects the name if it matches.
			colorDialog.Color = ColorValue;
			if (Ut.WinForm.Succeeded(colorDialog.ShowDialog()))
			{
				ColorValue = colorDialog.Color;
				bColorUndefined = false;
			}
		}

		private void RadioButton_JenPouziteBarvy_CheckedChanged(object sender, EventArgs e)
		{
			// Switching modes raises CheckedChanged on both radio buttons, so the list is rebuilt
			// twice.
			UpdateComboColors();
		}

		private void RadioButton_ViceBarev_CheckedChanged(object sender, EventArgs e)
		{
			UpdateComboColors();
		}
		#endregion
	}
}
