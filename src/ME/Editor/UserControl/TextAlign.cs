/*
 * Edits text alignment, line height and first-line indent for a set of selected HTML elements.
 * LoadDataFrom reads each CSS property through GetCommonCurrentCssProperty and maps it onto three
 * parts: the alignment combo, the line-height unit combo with its number box, and the indent box
 * in millimetres. SaveDataTo maps the controls back and writes only the parts that have a
 * selection or were marked as set. Whenever the unit changes, SetLineHeightAbsol or
 * SetLineHeightPercent reconfigures the line-height number box so that its range, step and
 * decimals fit that unit. The indent box's ForeColor acts as a flag: Silver means no indent was
 * loaded and nothing will be saved.
 */
namespace ME.Editor.UserControl
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Ut = ME.Ut;
	using System.Collections.Generic;
	using Html = FentaNex.FileFormat.Html;
	using FentaNex.FileFormat.Html;
	using ECssPropertyType = FentaNex.FileFormat.Html.ECssPropertyType;
	/// <summary>
	/// Summary description for TextAlign.
	/// </summary>
	internal class TextAlign : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox_LineHeight;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDown_Indent;
		private System.Windows.Forms.NumericUpDown numericUpDown_LineHeight;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_Align;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private readonly System.ComponentModel.Container components = null;

		internal TextAlign()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#region Míry řádkování
		private void UpdateLineHeightStatus()
		{
			// SelectedIndex -1 means no unit is chosen, and the number box is disabled until one
			// is.
			if (comboBox_LineHeight.SelectedIndex < 0) numericUpDown_LineHeight.Enabled = false;
			else numericUpDown_LineHeight.Enabled = true;
		}
		#endregion
		#region LoadDataFrom
		internal void LoadDataFrom(List<mshtml.IHTMLElement> arrElems)
		{
			// troufnu si ujistit, že všchny ctrl jsou uvnitř stejného stylu...
			string strAlign = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.TextAlign);
			// The null-conditional keeps a missing value null; it falls to the default branch and
			// clears the selection.
			string strLowerAlign = strAlign?.ToLower();
			// Indices 0 to 3 follow the item order added in InitializeComponent, and SaveDataTo
			// uses the same mapping, so the three must change together.
			switch (strLowerAlign)
			{
				case "left":
					comboBox_Align.SelectedIndex = 0;
					break;
				case "center":
					comboBox_Align.SelectedIndex = 1;
					break;
				case "right":
					comboBox_Align.SelectedIndex = 2;
					break;
				case "justify":
					comboBox_Align.SelectedIndex = 3;
					break;
				default:
					comboBox_Align.SelectedIndex = -1;
					break;
			}
			strAlign = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.LineHeight);
			switch (strAlign?.ToLower())
			{
				// Null and "normal" both leave the unit unselected and reset the number box to the
				// unitless range with value 1.0.
				case null:
				case "normal":
					// Normal indicates a normal distance between lines, usually about 10% more than the actual font size
					comboBox_LineHeight.SelectedIndex = -1; // --
					SetLineHeightAbsol(1.0M);
					break;
				default:
					(decimal nLineHeight, string strLineHeightUnit) = Ut.Units.ReadNumberAndUnitDecimal(strAlign);
					// Only "%" and no unit are handled. Any other unit matches no case, and the
					// combo and number box keep their previous state.
					switch (Ut.Text.ToLower(strLineHeightUnit))
					{
						case "%":
							// Changing SelectedIndex raises SelectedIndexChanged, which may
							// rescale the current value first; the Set call that follows then
							// overwrites it with the loaded number.
							comboBox_LineHeight.SelectedIndex = 1;
							SetLineHeightPercent(nLineHeight);
							break;
						case null:
						case "":
							comboBox_LineHeight.SelectedIndex = 0;
							SetLineHeightAbsol(nLineHeight);
							break;
					}
					break;
			}
			// This runs after the combo is set because Enabled follows SelectedIndex.
			UpdateLineHeightStatus();

			strAlign = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.TextIndent);
			if (strAlign is null || strAlign == "")
			{
				// Value is set before ForeColor because ValueChanged resets the colour to
				// WindowText; the reverse order would lose the Silver flag.
				numericUpDown_Indent.Value = 0;
				numericUpDown_Indent.ForeColor = Color.Silver;
			}
			else
			{
				(decimal nTextIndentibutOldUnit, string strOldUnit) = Ut.Units.ReadNumberAndUnitDecimal(strAlign);
				// The indent is always shown in millimetres, matching the mm label and the "mm"
				// suffix that SaveDataTo appends.
				decimal nIndent = Ut.Units.ConvertToUnit(nTextIndentibutOldUnit, strOldUnit, "mm");
				Ut.WinForm.SafeSetValue(numericUpDown_Indent, nIndent);
				numericUpDown_Indent.ForeColor = SystemColors.WindowText;
			}
		}
		#endregion
		#region LoadDataTo
		internal void SaveDataTo(List<mshtml.IHTMLElement> arrElems)
		{
			// Null means no alignment is selected, and text-align is left untouched.
			string strAlign = null;
			switch (comboBox_Align.SelectedIndex)
			{
				case 0:
					strAlign = "left";
					break;
				case 1:
					strAlign = "center";
					break;
				case 2:
					strAlign = "right";
					break;
				case 3:
					strAlign = "justify";
					break;
			}
			if (strAlign != null)
				arrElems.SetCommonCssProperty(ECssPropertyType.TextAlign, strAlign);

			// Case -1 writes nothing, case 0 writes a bare number such as 1.5, and case 1 writes a
			// percentage such as 150%.
			switch (comboBox_LineHeight.SelectedIndex)
			{
				case -1:
					break;
				case 0:
					// InvariantCulture keeps the decimal point a dot whatever the Windows locale,
					// giving 1.5 rather than 1,5.
					strAlign = Convert.ToString(numericUpDown_LineHeight.Value, System.Globalization.CultureInfo.InvariantCulture);
					arrElems.SetCommonCssProperty(ECssPropertyType.LineHeight, strAlign);
					break;
				case 1:
					strAlign = Convert.ToString(numericUpDown_LineHeight.Value) + "%";
					arrElems.SetCommonCssProperty(ECssPropertyType.LineHeight, strAlign);
					break;
			}
			// Silver means the indent was neither loaded nor edited, so text-indent is left as it
			// is.
			if (numericUpDown_Indent.ForeColor != Color.Silver)
			{
				strAlign = Convert.ToString(numericUpDown_Indent.Value, System.Globalization.CultureInfo.InvariantCulture) + "mm";
				arrElems.SetCommonCssProperty(ECssPropertyType.TextIndent, strAlign);
			}
		}
		#endregion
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
			this.comboBox_LineHeight = new System.Windows.Forms.ComboBox();
			this.numericUpDown_Indent = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDown_LineHeight = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox_Align = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Indent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LineHeight)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboBox_LineHeight
			// 
			this.comboBox_LineHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_LineHeight.Items.AddRange(new object[] {
																	 "řádku",
																	 "%"});
			this.comboBox_LineHeight.Location = new System.Drawing.Point(160, 80);
			this.comboBox_LineHeight.Name = "comboBox_LineHeight";
			this.comboBox_LineHeight.Size = new System.Drawing.Size(64, 21);
			this.comboBox_LineHeight.TabIndex = 48;
			this.comboBox_LineHeight.SelectedIndexChanged += new System.EventHandler(this.ComboBox_LineHeight_SelectedIndexChanged);
			// 
			// numericUpDown_Indent
			// 
			this.numericUpDown_Indent.Location = new System.Drawing.Point(120, 136);
			this.numericUpDown_Indent.Name = "numericUpDown_Indent";
			this.numericUpDown_Indent.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_Indent.TabIndex = 37;
			this.numericUpDown_Indent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_Indent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_Indent_KeyPress);
			this.numericUpDown_Indent.ValueChanged += new System.EventHandler(this.NumericUpDown_Indent_ValueChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 136);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 36;
			this.label3.Text = "Předsadit 1. řádek:";
			// 
			// numericUpDown_LineHeight
			// 
			this.numericUpDown_LineHeight.DecimalPlaces = 1;
			this.numericUpDown_LineHeight.Increment = new System.Decimal(new int[] {
																					   5,
																					   0,
																					   0,
																					   65536});
			this.numericUpDown_LineHeight.Location = new System.Drawing.Point(96, 80);
			this.numericUpDown_LineHeight.Maximum = new System.Decimal(new int[] {
																					 20,
																					 0,
																					 0,
																					 0});
			this.numericUpDown_LineHeight.Minimum = new System.Decimal(new int[] {
																					 5,
																					 0,
																					 0,
																					 65536});
			this.numericUpDown_LineHeight.Name = "numericUpDown_LineHeight";
			this.numericUpDown_LineHeight.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_LineHeight.TabIndex = 46;
			this.numericUpDown_LineHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_LineHeight.Value = new System.Decimal(new int[] {
																				   5,
																				   0,
																				   0,
																				   65536});
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 45;
			this.label2.Text = "Řádkovat:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 44;
			this.label1.Text = "Zarovnat text:";
			// 
			// comboBox_Align
			// 
			this.comboBox_Align.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Align.Items.AddRange(new object[] {
																"Vlevo",
																"Na střed",
																"Vpravo",
																"Do bloku"});
			this.comboBox_Align.Location = new System.Drawing.Point(96, 32);
			this.comboBox_Align.Name = "comboBox_Align";
			this.comboBox_Align.Size = new System.Drawing.Size(96, 21);
			this.comboBox_Align.TabIndex = 43;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.comboBox_Align);
			this.groupBox2.Controls.Add(this.numericUpDown_LineHeight);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.comboBox_LineHeight);
			this.groupBox2.Controls.Add(this.numericUpDown_Indent);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Location = new System.Drawing.Point(16, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(400, 216);
			this.groupBox2.TabIndex = 49;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Zarovnání a řádkování";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(184, 136);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 16);
			this.label4.TabIndex = 49;
			this.label4.Text = "mm";
			// 
			// TextAlign
			// 
			this.Controls.Add(this.groupBox2);
			this.Name = "TextAlign";
			this.Size = new System.Drawing.Size(440, 256);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Indent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LineHeight)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Nastavení koeficientu řádkování pro dané typy jednotek
		/// <summary>
		/// The percentage scale runs from 70 to 2000 in whole steps of 10. The limits are set
		/// before the value so that the value is placed within the new range.
		/// </summary>
		private void SetLineHeightPercent(decimal val)
		{
			numericUpDown_LineHeight.Minimum = 70;
			numericUpDown_LineHeight.Maximum = 2000;
			numericUpDown_LineHeight.Increment = 10;
			numericUpDown_LineHeight.DecimalPlaces = 0;
			Ut.WinForm.SafeSetValue(numericUpDown_LineHeight, val);
		}
		private void SetLineHeightAbsol(decimal val)
		{
			// The decimal constructor with scale 1 gives 0.7, and the increment below gives 0.1,
			// so the range is 0.7 to 20 with one decimal place.
			numericUpDown_LineHeight.Minimum = new decimal(7, 0, 0, false, 1);
			numericUpDown_LineHeight.Maximum = 20;
			numericUpDown_LineHeight.Increment = new decimal(1, 0, 0, false, 1);
			numericUpDown_LineHeight.DecimalPlaces = 1;
			Ut.WinForm.SafeSetValue(numericUpDown_LineHeight, val);
		}

		#endregion
		#region Události
		// přepínání jednotek
		private void ComboBox_LineHeight_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The current number is converted with a factor of 100, and 50 tells which scale the
			// value is already in. For example, 150 switched to unitless becomes 1.5, and 1.2
			// switched to % becomes 120.
			switch (comboBox_LineHeight.SelectedIndex)
			{
				case 0:
					if (numericUpDown_LineHeight.Value > 50)
					{
						SetLineHeightAbsol(numericUpDown_LineHeight.Value / 100);
					}
					break;
				case 1:
					if (numericUpDown_LineHeight.Value < 50)
					{
						SetLineHeightPercent(numericUpDown_LineHeight.Value * 100);
					}
					break;
			}
			UpdateLineHeightStatus();
		}
		private void NumericUpDown_Indent_ValueChanged(object sender, System.EventArgs e)
		{
			// Any change to the value marks the indent as set, so SaveDataTo writes it.
			numericUpDown_Indent.ForeColor = SystemColors.WindowText;
		}

		private void NumericUpDown_Indent_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Typing marks the indent as set even before the typed value is committed.
			numericUpDown_Indent.ForeColor = SystemColors.WindowText;
		}
		#endregion
	}
}
