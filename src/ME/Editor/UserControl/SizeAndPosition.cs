/*
 * Edits the size, alignment, clear, overflow, vertical-align, display, position, z-index and
 * top/left offsets of a set of HTML elements as a single group. Callers call SetBase first, then
 * LoadDataFrom to read the value the elements share for each property into the controls, and later
 * SaveDataTo to write the controls back. LoadDataFrom sets three fields that SaveDataTo and
 * UpdateControls read later: bShowWidthHeight, bShowScroll and nLoadedZIndex. A deselected combo,
 * an Indeterminate check box or an empty text box means "leave each element as it is" on save.
 * UpdateControls recomputes the enabled and visible states after every load, save and relevant
 * combo change.
 */
#define DEBUG
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using ME.Ut;
using FentaNex.Sys;
using FentaNex.FileFormat.Html;

namespace ME.Editor.UserControl
{
	/// <summary>
	/// Holds no reference to the elements between calls, so the same collection must be passed to
	/// LoadDataFrom and later to SaveDataTo for the unchanged-value checks to hold.
	/// </summary>
	internal class SizeAndPosition : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Written only by SetBase. It defaults to false, so until SetBase(true) is called, every
        /// UpdateControls call keeps both size spinners disabled.
        /// </summary>
        private bool bShowWidthHeight;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.Label label_Width;
		private System.Windows.Forms.Label label_Height;
		private System.Windows.Forms.NumericUpDown numericUpDown_Width;
		/// <summary>
		/// The selected index is the width unit in both load and save: 0 mm, 1 px, 2 %, 3 auto. A
		/// value of -1 writes nothing.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox_WidthType;
		private System.Windows.Forms.ComboBox comboBox_HeightType;
		private System.Windows.Forms.NumericUpDown numericUpDown_Height;
		/// <summary>
		/// Uses all three states. Checked writes overflow scroll, Unchecked writes visible, and
		/// Indeterminate writes nothing.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_Scroll;
		private System.Windows.Forms.Label label_NextObject;
		/// <summary>
		/// Indices 0 to 3 map to top, middle, baseline and bottom in both LoadDataFrom and
		/// SaveDataTo. Any other index skips vertical-align on save.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox_Svisle;
		/// <summary>
		/// The selected index is cast to and from HorizAlign, so the item order here and the enum
		/// values must stay in step.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox_Horizontal;
		/// <summary>
		/// Index 0 is written as a null display value. Indices 1 to 16 are written as the CSS
		/// keyword in the same order as the items, and -1 writes nothing.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox_Display;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        /// <summary>
        /// LoadDataFrom selects by keyword, but SaveDataTo writes the item text. Indices and item
        /// texts must therefore agree.
        /// </summary>
        private ComboBox comboBox_Position;
        private Label label7;
        /// <summary>
        /// Its Minimum and Maximum can be widened by LoadDataFrom to fit a loaded value, and they
        /// are never narrowed again afterwards.
        /// </summary>
        private NumericUpDown numericUpDown_ZIndex;
        private Label label8;
        private Label label9;
        private TextBox textBox_Top;
        private TextBox textBox_Left;
        /// <summary>
        /// Indices 0 to 3 map to none, left, right and both when loading and saving.
        /// </summary>
        private ComboBox comboBox_Clearance;

        /// <summary>
        /// The designer does not disable the size rows. Because bShowWidthHeight is still false,
        /// the UpdateControls call from the Load event disables the spinners unless SetBase(true)
        /// has run by then.
        /// </summary>
        internal SizeAndPosition()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void Clear()
		{
		}

        /// <summary>
        /// Set from SupportsScroll at the start of each LoadDataFrom. It decides whether the scroll
        /// box is visible and whether overflow is read and written.
        /// </summary>
        private bool bShowScroll = false;
        /// <summary>
        /// Holds the spinner value as it was right after loading. SaveDataTo writes z-index only
        /// when the value differs from it. For example, a loaded 5 that is left at 5 writes
        /// nothing, while a change to 7 writes "7".
        /// </summary>
        private decimal nLoadedZIndex;

        /// <summary>
        /// SetBase decides whether the size rows can be edited at all. UpdateControls combines this
        /// flag with the unit choice, so it must be called before loading for the flag to hold.
        /// </summary>
        internal void SetBase(bool bShowWidthHeight)
        {
            this.bShowWidthHeight = bShowWidthHeight;
            // These states last only until the next UpdateControls call, which recomputes the two
            // spinners from the flag and the unit. The combos and labels keep the state set here.
            numericUpDown_Width.Enabled = bShowWidthHeight;
            numericUpDown_Height.Enabled = bShowWidthHeight;
            comboBox_WidthType.Enabled = bShowWidthHeight;
            comboBox_HeightType.Enabled = bShowWidthHeight;
            label_Width.Enabled = bShowWidthHeight;
            label_Height.Enabled = bShowWidthHeight;
        }

		/// <summary>
		/// Each property is read with GetCommonCurrentCssProperty, and a null result is handled as
		/// "no common value". Setting SelectedIndex here fires the combo handlers, which call
		/// UpdateControls partway through loading. The final UpdateControls call after all fields
		/// are set is the one whose result stands.
		/// </summary>
		internal void LoadDataFrom(IEnumerable<mshtml.IHTMLElement> arrElems)
		{
            // This must come before the overflow block and before UpdateControls, because both
            // read bShowScroll.
            bShowScroll = SupportsScroll(arrElems);

			// Both size rows are filled first. Their unit combos then drive the spinner enabled
			// state in UpdateControls.
			LoadDataWidthHeight(arrElems, FentaNex.FileFormat.Html.ECssPropertyType.Width,
				numericUpDown_Width, comboBox_WidthType);

			LoadDataWidthHeight(arrElems, FentaNex.FileFormat.Html.ECssPropertyType.Height,
				numericUpDown_Height, comboBox_HeightType);

			// The same string variable is reused for every property read below. A text-align value
			// not listed here, such as center or justify, leaves strAlign null.
			string strVertAlign = arrElems.GetCommonCurrentCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.TextAlign);
			string strAlign = null;
			switch (ME.Ut.Text.ToLower(strVertAlign))
			{
				case "left":
					strAlign = "L";
					break;

				case "right":
					strAlign = "R";
					break;

				case "none":
					strAlign = "N";
					break;
			}

			// Center is never read from text-align. When text-align is absent, mixed or "none",
			// the legacy align attribute is consulted, and a common value there can override
			// "none".
			if (strAlign == null || strAlign == "N")
			{
				// For example, when two elements both carry align="center" and share no
				// text-align, this returns "center", and the combo selects Center.
				var strMultiAlign = GetMultiAlign(arrElems);
				switch (strMultiAlign)
				{
					case "left":
						strAlign = "L";
						break;

					case "right":
						strAlign = "R";
						break;

					case "center":
						strAlign = "C";
						break;
				}
			}

			// Any other result, including null, maps to Undefined, which clears the horizontal
			// combo. Saving in that state then touches neither text-align nor align.
			switch (strAlign)
			{
				case "L":
					SetHorizAlign(HorizAlign.Left);
					break;

				case "C":
					SetHorizAlign(HorizAlign.Center);
					break;

				case "R":
					SetHorizAlign(HorizAlign.Right);
					break;

				case "N":
					SetHorizAlign(HorizAlign.None);
					break;

				default:
					SetHorizAlign(HorizAlign.Undefined);
					break;
			}

			// Any unlisted clear value, or a mixed one, deselects the combo, and a deselected
			// combo is skipped on save.
			strVertAlign = arrElems.GetCommonCurrentCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.Clear);
			// The index order here must match the strings in the save switch for the clear
			// property.
			switch(ME.Ut.Text.ToLower(strVertAlign))
			{
				case "none":
					comboBox_Clearance.SelectedIndex = 0;
					break;

				case "left":
					comboBox_Clearance.SelectedIndex = 1;
					break;

				case "right":
					comboBox_Clearance.SelectedIndex = 2;
					break;

				case "both":
					comboBox_Clearance.SelectedIndex = 3;
					break;

				default:
					comboBox_Clearance.SelectedIndex = -1;
					break;
			}

            // Any overflow other than scroll or visible, including a mixed value, shows as
            // Indeterminate, and an Indeterminate box is not written back on save.
            if (bShowScroll)
            {
                // When the selection has no DIV, the check box keeps its previous state but stays
                // hidden, and SaveDataTo does not read it.
                strVertAlign = arrElems.GetCommonCurrentCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.Overflow);
                switch (ME.Ut.Text.ToLower(strVertAlign))
                {
                    case "scroll":
                        checkBox_Scroll.CheckState = CheckState.Checked;
                        break;

                    case "visible":
                        checkBox_Scroll.CheckState = CheckState.Unchecked;
                        break;

                    default:
                        checkBox_Scroll.CheckState = CheckState.Indeterminate;
                        break;
                }
            }

			// The index order here must match the strings in the vertical-align save switch.
			strVertAlign = arrElems.GetCommonCurrentCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.VerticalAlign);
			switch(ME.Ut.Text.ToLower(strVertAlign))
			{
				case "top":
					comboBox_Svisle.SelectedIndex = 0;
					break;

				case "middle":
					comboBox_Svisle.SelectedIndex = 1;
					break;

				case "baseline":
					comboBox_Svisle.SelectedIndex = 2;
					break;

				case "bottom":
					comboBox_Svisle.SelectedIndex = 3;
					break;

				default:
					comboBox_Svisle.SelectedIndex = -1;
					break;
			}

			// Except for index 0, each index matches the keyword's position in the combo items and
			// in the save switch.
			strVertAlign = arrElems.GetCommonCurrentCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.Display);
			switch(ME.Ut.Text.ToLower(strVertAlign))
			{
                // Index 0 stands for "undefined". This label text is matched here just as it
                // appears in the combo.
                case "-- nedefinováno --":
                    comboBox_Display.SelectedIndex = 0;
                    break;

                case "inline":
					comboBox_Display.SelectedIndex = 1;
					break;

				case "block":
					comboBox_Display.SelectedIndex = 2;
					break;

				case "list-item":
					comboBox_Display.SelectedIndex = 3;
					break;

				case "run-in":
					comboBox_Display.SelectedIndex = 4;
					break;

				case "inline-block":
					comboBox_Display.SelectedIndex = 5;
					break;

				case "table":
					comboBox_Display.SelectedIndex = 6;
					break;

				case "inline-table":
					comboBox_Display.SelectedIndex = 7;
					break;

				case "table-row-group":
					comboBox_Display.SelectedIndex = 8;
					break;

				case "table-header-group":
					comboBox_Display.SelectedIndex = 9;
					break;

				case "table-footer-group":
					comboBox_Display.SelectedIndex = 10;
					break;

				case "table-row":
					comboBox_Display.SelectedIndex = 11;
					break;

				case "table-column-group":
					comboBox_Display.SelectedIndex = 12;
					break;

				case "table-column":
					comboBox_Display.SelectedIndex = 13;
					break;

				case "table-cell":
					comboBox_Display.SelectedIndex = 14;
					break;

				case "table-caption":
					comboBox_Display.SelectedIndex = 15;
					break;

				case "none":
					comboBox_Display.SelectedIndex = 16;
					break;

				default:
					comboBox_Display.SelectedIndex = -1;
					break;
			}

            // The index order here must match the order of the position combo items, because save
            // writes the item text.
            strVertAlign = arrElems.GetCommonCurrentCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.Position);
            switch (ME.Ut.Text.ToLower(strVertAlign))
            {
                case "static":
                    comboBox_Position.SelectedIndex = 0;
                    break;

                case "relative":
                    comboBox_Position.SelectedIndex = 1;
                    break;

                case "absolute":
                    comboBox_Position.SelectedIndex = 2;
                    break;

                case "fixed":
                    comboBox_Position.SelectedIndex = 3;
                    break;

                default:
                    comboBox_Position.SelectedIndex = -1;
                    break;
            }

            // The z-index box is enabled only when the elements share a value. A shared value that
            // is not a plain number leaves the previous number in the box.
            strVertAlign = arrElems.GetCommonCurrentCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.ZIndex);
            // A null common value disables the box, so SaveDataTo skips z-index even if the number
            // shown differs from nLoadedZIndex.
            numericUpDown_ZIndex.Enabled = strVertAlign != null;
            if (strVertAlign != null && strVertAlign.IsPureNumber())
            {
                // The range is widened before Value is assigned, so the assignment stays within
                // range. For example, a shared "250" with the default maximum of 100 first raises
                // Maximum to 250.
                int nValue = Convert.ToInt32(strVertAlign);
                if (nValue > numericUpDown_ZIndex.Maximum) numericUpDown_ZIndex.Maximum = nValue;
                if (nValue < numericUpDown_ZIndex.Minimum) numericUpDown_ZIndex.Minimum = nValue;
                numericUpDown_ZIndex.Value = nValue;
            }
            // This is recorded after any update, so the save compares against what the user
            // actually saw.
            nLoadedZIndex = numericUpDown_ZIndex.Value;

            // An empty top or left box is never saved, so clearing the text does not remove an
            // existing offset.
            strVertAlign = arrElems.GetCommonCurrentCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.Top);
            // A null common value leaves the box empty, and an empty box skips the save.
            this.textBox_Top.Text = strVertAlign;

            strVertAlign = arrElems.GetCommonCurrentCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.Left);
            this.textBox_Left.Text = strVertAlign;
            
            // Enabled states depend on the unit, alignment and display selections made above, so
            // this call must stay last.
            UpdateControls();
        }

        /// <returns>NULL, pokud ve všech prvcích se align liší</returns>
        private string GetMultiAlign(IEnumerable<mshtml.IHTMLElement> arrElems)
        {
            // The first element's align attribute becomes the candidate. Any later element that
            // differs sets it to null, and because it is never reassigned after the first element,
            // one mismatch is final. An empty collection returns null, and an attribute that is
            // not a string reads as null.
            bool bFirst = true;
            string aligned = null;
            foreach (var el in arrElems)
            {
                if (bFirst)
                {
                    aligned = el.getAttribute("align", 0) as string;
                    bFirst = false;
                }
                else
                {
                    var aligned2 = el.getAttribute("align", 0) as string;
                    if (!aligned2.EqualsNoCase(aligned)) aligned = null;
                }
            }

            return aligned;
        }

		
		/// <summary>
		/// A null value removes the align attribute from every element instead of writing an empty
		/// one.
		/// </summary>
		private void SetMultiAlign(IEnumerable<mshtml.IHTMLElement> arrElems, string strValue)
		{
			// The same value, or the same removal, is applied to every element, so a mixed align
			// attribute becomes uniform.
			foreach(mshtml.IHTMLElement ee in arrElems)
			{
				if (strValue != null)
					ee.setAttribute("align", strValue, 0);
				else
					ee.removeAttribute("align", 0);
			}
		}


        /// <summary>
        /// Properties are written in the same order they are read in LoadDataFrom. Each one is
        /// written only when its control holds a definite choice, so untouched or mixed values
        /// survive a round trip unchanged.
        /// </summary>
        internal void SaveDataTo(IEnumerable<mshtml.IHTMLElement> arrElems)
        {
            SaveDataWidthHeight(arrElems, FentaNex.FileFormat.Html.ECssPropertyType.Width,
                numericUpDown_Width, comboBox_WidthType);

            SaveDataWidthHeight(arrElems, FentaNex.FileFormat.Html.ECssPropertyType.Height,
                numericUpDown_Height, comboBox_HeightType);

            // Align
            string strAlign = null;
            string strMultiAlign = null;
            // A combo with nothing selected gives Undefined, which skips the alignment write
            // below.
            var align = GetHorizAlign();
            switch (align)
            {
                // Left, Right and None go to the text-align CSS property. Center goes only to the
                // align attribute. Since the other variable stays null, choosing Center clears
                // text-align, and choosing any other value removes the align attribute.
                case HorizAlign.Left:
                    strAlign = "left";
                    break;

                case HorizAlign.Center:
                    strMultiAlign = "center";
                    break;

                case HorizAlign.Right:
                    strAlign = "right";
                    break;

                case HorizAlign.None:
                    strAlign = "none";
                    break;
            }

            // Undefined (mixed selection) leaves both text-align and the align attribute untouched
            // on every element.
            if (align != HorizAlign.Undefined)
            {
                arrElems.SetCommonCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.TextAlign, strAlign);
                SetMultiAlign(arrElems, strMultiAlign);
            }

            // Alight - clear
            string strClear = null;
            // An index of -1, set on load for a mixed or unlisted clear value, falls through and
            // leaves strClear null.
            switch (comboBox_Clearance.SelectedIndex)
            {
                case 0:
                    strClear = "none";
                    break;

                case 1:
                    strClear = "left";
                    break;

                case 2:
                    strClear = "right";
                    break;

                case 3:
                    strClear = "both";
                    break;
            }

            // Only indices 0 to 3 produce a value. With no selection, each element keeps its own
            // clear.
            if (strClear != null)
                arrElems.SetCommonCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.Clear, strClear);


            // overflow:scroll
            if (bShowScroll)
            {
                // Indeterminate matches neither case, so overflow stays as it is on each element.
                switch (checkBox_Scroll.CheckState)
                {
                    case CheckState.Checked:
                        arrElems.SetCommonCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.Overflow, "scroll");
                        break;

                    case CheckState.Unchecked:
                        arrElems.SetCommonCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.Overflow, "visible");
                        break;
                }
            }

            // Svisle
            switch (comboBox_Svisle.SelectedIndex)
            {
                // This reuses strMultiAlign for vertical-align. The default case resets it, so the
                // Center value from the alignment step cannot leak into vertical-align.
                case 0:
                    strMultiAlign = "top";
                    break;

                case 1:
                    strMultiAlign = "middle";
                    break;

                case 2:
                    strMultiAlign = "baseline";
                    break;

                case 3:
                    strMultiAlign = "bottom";
                    break;

                default: 
                    strMultiAlign = null;
                    break;
            }

            if (strMultiAlign != null)
                arrElems.SetCommonCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.VerticalAlign, strMultiAlign);

            // Display
            bool bNullDisplay = false;
            string strDisplay = null;
            // No selection (-1) leaves both strDisplay null and bNullDisplay false, so nothing is
            // written. Index 0 writes null, and bNullDisplay is what tells that case apart from no
            // selection.
            switch (comboBox_Display.SelectedIndex)
            {
                case 0:
                    strDisplay = null;
                    bNullDisplay = true;
                    break;

                case 1:
                    strDisplay = "inline";
                    break;

                case 2:
                    strDisplay = "block";
                    break;

                case 3:
                    strDisplay = "list-item";
                    break;

                case 4:
                    strDisplay = "run-in";
                    break;

                case 5:
                    strDisplay = "inline-block";
                    break;

                case 6:
                    strDisplay = "table";
                    break;

                case 7:
                    strDisplay = "inline-table";
                    break;

                case 8:
                    strDisplay = "table-row-group";
                    break;

                case 9:
                    strDisplay = "table-header-group";
                    break;

                case 10:
                    strDisplay = "table-footer-group";
                    break;

                case 11:
                    strDisplay = "table-row";
                    break;

                case 12:
                    strDisplay = "table-column-group";
                    break;

                case 13:
                    strDisplay = "table-column";
                    break;

                case 14:
                    strDisplay = "table-cell";
                    break;

                case 15:
                    strDisplay = "table-caption";
                    break;

                case 16:
                    strDisplay = "none";
                    break;
            }

            // Index 0 reaches this point with a null value and passes only because of
            // bNullDisplay.
            if (strDisplay != null || bNullDisplay)
                arrElems.SetCommonCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.Display, strDisplay);

            // Position
            if (comboBox_Position.SelectedIndex >= 0)
            {
                // The selected item text is written as the CSS value, so the combo items must be
                // valid position keywords.
                string strPos = comboBox_Position.Text;
                arrElems.SetCommonCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.Position, strPos);
            }

            // Both conditions are needed. Enabled means a common value existed when loading, and
            // the comparison keeps an unedited value from being written back.
            if (numericUpDown_ZIndex.Enabled && numericUpDown_ZIndex.Value != nLoadedZIndex)
            {
                arrElems.SetCommonCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.ZIndex, Convert.ToString(numericUpDown_ZIndex.Value));
            }

            // The text is written exactly as typed, with no check of its number or unit.
            if (this.textBox_Top.Text.Length > 0)
            {
                arrElems.SetCommonCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.Top, textBox_Top.Text);
            }

            // This follows the same rule as top: any non-empty text is written as the left value.
            if (this.textBox_Left.Text.Length > 0)
            {
                arrElems.SetCommonCssProperty(FentaNex.FileFormat.Html.ECssPropertyType.Left, textBox_Left.Text);
            }

            // This refreshes the enabled states, because the saved values may have changed which
            // controls apply.
            UpdateControls();
        }

        /// <summary>
        /// Child controls added to Controls are disposed by base.Dispose. The components container
        /// is disposed only when it is non-null.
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

		/// <summary>
		/// This is readonly and starts as null, and InitializeComponent never assigns it.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label_Width = new System.Windows.Forms.Label();
			this.numericUpDown_Width = new System.Windows.Forms.NumericUpDown();
			this.comboBox_WidthType = new System.Windows.Forms.ComboBox();
			this.comboBox_HeightType = new System.Windows.Forms.ComboBox();
			this.numericUpDown_Height = new System.Windows.Forms.NumericUpDown();
			this.label_Height = new System.Windows.Forms.Label();
			this.checkBox_Scroll = new System.Windows.Forms.CheckBox();
			this.comboBox_Horizontal = new System.Windows.Forms.ComboBox();
			this.label_NextObject = new System.Windows.Forms.Label();
			this.comboBox_Clearance = new System.Windows.Forms.ComboBox();
			this.comboBox_Svisle = new System.Windows.Forms.ComboBox();
			this.comboBox_Display = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBox_Position = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.numericUpDown_ZIndex = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox_Top = new System.Windows.Forms.TextBox();
			this.textBox_Left = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Width)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Height)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ZIndex)).BeginInit();
			this.SuspendLayout();
			// 
			// label_Width
			// 
			this.label_Width.Location = new System.Drawing.Point(208, 24);
			this.label_Width.Name = "label_Width";
			this.label_Width.Size = new System.Drawing.Size(40, 16);
			this.label_Width.TabIndex = 0;
			this.label_Width.Text = "Šířka:";
			// 
			// numericUpDown_Width
			// 
			this.numericUpDown_Width.Location = new System.Drawing.Point(248, 24);
			this.numericUpDown_Width.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numericUpDown_Width.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown_Width.Name = "numericUpDown_Width";
			this.numericUpDown_Width.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_Width.TabIndex = 1;
			this.numericUpDown_Width.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown_Width.ValueChanged += new System.EventHandler(this.NumericUpDown_Width_ValueChanged);
			this.numericUpDown_Width.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_Width_KeyPress);
			// 
			// comboBox_WidthType
			// 
			this.comboBox_WidthType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_WidthType.Items.AddRange(new object[] {
            "mm",
            "bodů",
            "%",
            "automatická"});
			this.comboBox_WidthType.Location = new System.Drawing.Point(312, 24);
			this.comboBox_WidthType.Name = "comboBox_WidthType";
			this.comboBox_WidthType.Size = new System.Drawing.Size(88, 21);
			this.comboBox_WidthType.TabIndex = 2;
			this.comboBox_WidthType.SelectedIndexChanged += new System.EventHandler(this.ComboBox_WidthType_SelectedIndexChanged);
			// 
			// comboBox_HeightType
			// 
			this.comboBox_HeightType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_HeightType.Items.AddRange(new object[] {
            "mm",
            "bodů",
            "%",
            "automatická"});
			this.comboBox_HeightType.Location = new System.Drawing.Point(312, 48);
			this.comboBox_HeightType.Name = "comboBox_HeightType";
			this.comboBox_HeightType.Size = new System.Drawing.Size(88, 21);
			this.comboBox_HeightType.TabIndex = 5;
			this.comboBox_HeightType.SelectedIndexChanged += new System.EventHandler(this.ComboBox_HeightType_SelectedIndexChanged);
			// 
			// numericUpDown_Height
			// 
			this.numericUpDown_Height.Location = new System.Drawing.Point(248, 48);
			this.numericUpDown_Height.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numericUpDown_Height.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown_Height.Name = "numericUpDown_Height";
			this.numericUpDown_Height.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_Height.TabIndex = 4;
			this.numericUpDown_Height.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown_Height.ValueChanged += new System.EventHandler(this.NumericUpDown_Height_ValueChanged);
			this.numericUpDown_Height.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_Height_KeyPress);
			// 
			// label_Height
			// 
			this.label_Height.Location = new System.Drawing.Point(208, 48);
			this.label_Height.Name = "label_Height";
			this.label_Height.Size = new System.Drawing.Size(40, 16);
			this.label_Height.TabIndex = 3;
			this.label_Height.Text = "Výška:";
			// 
			// checkBox_Scroll
			// 
			this.checkBox_Scroll.Location = new System.Drawing.Point(248, 176);
			this.checkBox_Scroll.Name = "checkBox_Scroll";
			this.checkBox_Scroll.Size = new System.Drawing.Size(96, 24);
			this.checkBox_Scroll.TabIndex = 33;
			this.checkBox_Scroll.Text = "Posuvné lišty";
			// 
			// comboBox_Horizontal
			// 
			this.comboBox_Horizontal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Horizontal.Items.AddRange(new object[] {
            "Vlevo",
            "Na střed",
            "Vpravo",
            "--nedefinováno--"});
			this.comboBox_Horizontal.Location = new System.Drawing.Point(80, 16);
			this.comboBox_Horizontal.Name = "comboBox_Horizontal";
			this.comboBox_Horizontal.Size = new System.Drawing.Size(112, 21);
			this.comboBox_Horizontal.TabIndex = 4;
			this.comboBox_Horizontal.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Horizontal_SelectedIndexChanged);
			// 
			// label_NextObject
			// 
			this.label_NextObject.Location = new System.Drawing.Point(248, 128);
			this.label_NextObject.Name = "label_NextObject";
			this.label_NextObject.Size = new System.Drawing.Size(128, 16);
			this.label_NextObject.TabIndex = 3;
			this.label_NextObject.Text = "Clear:";
			// 
			// comboBox_Clearance
			// 
			this.comboBox_Clearance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Clearance.Items.AddRange(new object[] {
            "-- nikde --",
            "vlevo",
            "vpravo",
            "vlevo i vpravo"});
			this.comboBox_Clearance.Location = new System.Drawing.Point(248, 144);
			this.comboBox_Clearance.Name = "comboBox_Clearance";
			this.comboBox_Clearance.Size = new System.Drawing.Size(160, 21);
			this.comboBox_Clearance.TabIndex = 2;
			this.comboBox_Clearance.SelectedIndexChanged += new System.EventHandler(this.ComboBox_NextObject_SelectedIndexChanged);
			// 
			// comboBox_Svisle
			// 
			this.comboBox_Svisle.Items.AddRange(new object[] {
            "Nahoru",
            "Na střed",
            "Na základní čáru",
            "Dolů"});
			this.comboBox_Svisle.Location = new System.Drawing.Point(64, 40);
			this.comboBox_Svisle.Name = "comboBox_Svisle";
			this.comboBox_Svisle.Size = new System.Drawing.Size(128, 21);
			this.comboBox_Svisle.TabIndex = 4;
			// 
			// comboBox_Display
			// 
			this.comboBox_Display.Items.AddRange(new object[] {
            "-- nedefinováno --",
            "inline",
            "block",
            "list-item",
            "run-in",
            "inline-block",
            "table",
            "inline-table",
            "table-row-group",
            "table-header-group",
            "table-footer-group",
            "table-row",
            "table-column-group",
            "table-column",
            "table-cell",
            "table-caption",
            "none"});
			this.comboBox_Display.Location = new System.Drawing.Point(248, 96);
			this.comboBox_Display.MaxDropDownItems = 25;
			this.comboBox_Display.Name = "comboBox_Display";
			this.comboBox_Display.Size = new System.Drawing.Size(144, 21);
			this.comboBox_Display.TabIndex = 0;
			this.comboBox_Display.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Display_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 16);
			this.label3.TabIndex = 41;
			this.label3.Text = "Svisle:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 16);
			this.label4.TabIndex = 42;
			this.label4.Text = "Vodorovně:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(248, 80);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 16);
			this.label5.TabIndex = 43;
			this.label5.Text = "Display:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 72);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.TabIndex = 44;
			this.label6.Text = "Position:";
			// 
			// comboBox_Position
			// 
			this.comboBox_Position.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Position.Items.AddRange(new object[] {
            "static ",
            "relative",
            "absolute",
            "fixed"});
			this.comboBox_Position.Location = new System.Drawing.Point(64, 72);
			this.comboBox_Position.Name = "comboBox_Position";
			this.comboBox_Position.Size = new System.Drawing.Size(112, 21);
			this.comboBox_Position.TabIndex = 45;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 96);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(56, 16);
			this.label7.TabIndex = 46;
			this.label7.Text = "Z-index:";
			// 
			// numericUpDown_ZIndex
			// 
			this.numericUpDown_ZIndex.Location = new System.Drawing.Point(64, 96);
			this.numericUpDown_ZIndex.Name = "numericUpDown_ZIndex";
			this.numericUpDown_ZIndex.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_ZIndex.TabIndex = 47;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 128);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 16);
			this.label8.TabIndex = 48;
			this.label8.Text = "Top:";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 152);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(40, 16);
			this.label9.TabIndex = 49;
			this.label9.Text = "Left:";
			// 
			// textBox_Top
			// 
			this.textBox_Top.Location = new System.Drawing.Point(48, 128);
			this.textBox_Top.Name = "textBox_Top";
			this.textBox_Top.Size = new System.Drawing.Size(96, 20);
			this.textBox_Top.TabIndex = 50;
			// 
			// textBox_Left
			// 
			this.textBox_Left.Location = new System.Drawing.Point(48, 152);
			this.textBox_Left.Name = "textBox_Left";
			this.textBox_Left.Size = new System.Drawing.Size(96, 20);
			this.textBox_Left.TabIndex = 51;
			// 
			// SizeAndPosition
			// 
			this.Controls.Add(this.textBox_Left);
			this.Controls.Add(this.textBox_Top);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.numericUpDown_ZIndex);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.comboBox_Position);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.checkBox_Scroll);
			this.Controls.Add(this.comboBox_Svisle);
			this.Controls.Add(this.comboBox_Clearance);
			this.Controls.Add(this.label_NextObject);
			this.Controls.Add(this.comboBox_Horizontal);
			this.Controls.Add(this.comboBox_Display);
			this.Controls.Add(this.numericUpDown_Width);
			this.Controls.Add(this.label_Width);
			this.Controls.Add(this.label_Height);
			this.Controls.Add(this.numericUpDown_Height);
			this.Controls.Add(this.comboBox_HeightType);
			this.Controls.Add(this.comboBox_WidthType);
			this.Name = "SizeAndPosition";
			this.Size = new System.Drawing.Size(432, 224);
			this.Load += new System.EventHandler(this.ElementSize_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Width)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Height)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ZIndex)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Combo indices and HorizAlign values are kept equal, so the enum is cast straight to
		/// SelectedIndex. Undefined (-1) clears the selection.
		/// </summary>
		private void SetHorizAlign(HorizAlign align)
		{
			// For example, Right (2) selects the third item, and Undefined (-1) sets SelectedIndex
			// to -1, which clears the selection.
			comboBox_Horizontal.SelectedIndex = (int)align;
		}

		/// <summary>
		/// Returns Undefined (-1) when nothing is selected, because the index is cast to the enum
		/// as it is.
		/// </summary>
		private HorizAlign GetHorizAlign()
		{
			// For example, with the third item selected, index 2 gives Right.
			return (HorizAlign)comboBox_Horizontal.SelectedIndex;
		}

        /// <summary>
        /// Indices 0 to 2 are mm, px and %. Index 3 ("auto") and -1 (no unit) keep the number
        /// disabled.
        /// </summary>
        private bool IsSuitableIndexForNumeric(int nIdx)
        {
            // For example, 2 (%) gives true, while 3 (auto) and -1 give false.
            return 0 <= nIdx && nIdx <= 2;
        }

		/// <summary>
		/// This is called after every load, save and relevant combo change, so enabled states
		/// always follow the current selections rather than the state set by SetBase alone.
		/// </summary>
		private void UpdateControls()
		{
            // For example, with SetBase(true) and the width unit set to auto (3), the width
            // spinner is disabled. Changing the unit to mm re-enables it through the
            // SelectedIndexChanged handler.
            numericUpDown_Width.Enabled = this.bShowWidthHeight && this.IsSuitableIndexForNumeric(this.comboBox_WidthType.SelectedIndex);

            numericUpDown_Height.Enabled = this.bShowWidthHeight && this.IsSuitableIndexForNumeric(this.comboBox_HeightType.SelectedIndex);

            // Show and Hide keep the check box in sync with the latest SupportsScroll result. This
            // call is the only one that changes its visibility.
            if (bShowScroll) checkBox_Scroll.Show(); else checkBox_Scroll.Hide();

			// The Clear label is enabled only for Left horizontal alignment together with Display
			// "inline" (index 1). The Clearance combo itself stays enabled.
			label_NextObject.Enabled = GetHorizAlign() == HorizAlign.Left && comboBox_Display.SelectedIndex == 1;
		}


        /// <summary>
        /// Fills one size row from the value the elements share. The text comes from
        /// GetCommonCurrentWidth or GetCommonCurrentHeight, and the rendered offset size is used as
        /// a fallback.
        /// </summary>
        private void LoadDataWidthHeight(IEnumerable<mshtml.IHTMLElement> arrElems, FentaNex.FileFormat.Html.ECssPropertyType type, NumericUpDown numericUpDown, ComboBox comboBox)
        {
            // The stated size text comes from the helper that matches the property. The rendered
            // offset sizes are collected separately below.
            string strVal;
            switch (type)
            {
                case FentaNex.FileFormat.Html.ECssPropertyType.Width:
                    strVal = arrElems.GetCommonCurrentWidth();
                    break;

                case FentaNex.FileFormat.Html.ECssPropertyType.Height:
                    strVal = arrElems.GetCommonCurrentHeight();
                    break;

                default:
                    // Only Width and Height are valid. Any other property type stops the load with
                    // an exception.
                    throw new Exception("Invalid call: " + type.ToString());
            }

            // -1 means no element has been seen yet. -2 means the rendered sizes differ. Any other
            // value is the size all elements share, for example 120, 120, 120 giving 120. Only a
            // positive shared size is used below.
            int nSumValue = -1;
            int nOneValue;

            foreach (mshtml.IHTMLElement item in arrElems)
            {
                // The inner default case has no value to read, so the element counts as size 0.
                nOneValue = 0;
                switch (type)
                {
                    case FentaNex.FileFormat.Html.ECssPropertyType.Width:
                        nOneValue = item.offsetWidth;
                        break;

                    case FentaNex.FileFormat.Html.ECssPropertyType.Height:
                        nOneValue = item.offsetHeight;
                        break;

                    default:
                        System.Diagnostics.Debug.Assert(false);
                        break;
                }

                // For example, offsets 120, 120 and 80 give 120 after the first element and then
                // -2, and -2 stays for all later elements. An empty collection leaves -1.
                if (nSumValue == -1)
                    nSumValue = nOneValue;
                else
                    if (nSumValue != nOneValue)
                    nSumValue = -2;
            }


            switch (ME.Ut.Text.ToLower(strVal))
            {
                // "auto" has no number, so the spinner shows its minimum, and index 3 disables it
                // through UpdateControls.
                case "auto":
                    ME.Ut.WinForm.SafeSetValue(numericUpDown, numericUpDown.Minimum);
                    numericUpDown.ForeColor = SystemColors.WindowText;
                    comboBox.SelectedIndex = 3;
                    break;

                // A null value means there is no common value. The unit is deselected so that
                // SaveDataWidthHeight writes nothing, and the grey colour marks the number as a
                // placeholder until the user edits it.
                case null:
                    ME.Ut.WinForm.SafeSetValue(numericUpDown, numericUpDown.Minimum);
                    numericUpDown.ForeColor = Color.Silver;
                    comboBox.SelectedIndex = -1;
                    break;

                default:
                    // This returns the number as Item1 and the unit text as Item2, and the unit
                    // picks the combo index.
                    var sizeType = Units.ReadNumberAndUnitDecimal(strVal);
                    var nValue = sizeType.Item1;
                    var strType = sizeType.Item2;

                    switch (ME.Ut.Text.ToLower(strType))
                    {
                        case "mm":
                            comboBox.SelectedIndex = 0;
                            break;

                        case "px":
                            comboBox.SelectedIndex = 1;
                            break;

                        case "%":
                            comboBox.SelectedIndex = 2;
                            break;

                        // Units other than mm, px and % are converted to px and shown as px (index
                        // 1), so saving writes px.
                        default:
                            // The number is converted into px so that it matches the px unit
                            // selected below. Saving then writes a px value, not the original
                            // unit.
                            nValue = Units.ConvertToUnit(nValue, strType, "px");
                            strType = "px";
                            comboBox.SelectedIndex = 1;
                            break;
                    }

                    // When the stated size becomes less than 1 after the px conversion, it is
                    // replaced by the shared rendered size in px. This keeps values that are too
                    // small for the spinner's minimum of 1 from being lost. Percentages are
                    // exempt.
                    if (nSumValue > 0)
                    {
                        if (strType != "%")
                        {
                            // The percent check above comes first because a percentage has no px
                            // equivalent to compare with.
                            decimal nNewValue = Units.ConvertToUnit(nValue, "px", strType);

                            if (nNewValue < 1)
                            {
                                // Both the unit and the number change here. The row switches to px
                                // and takes the shared rendered size, for example 120 px.
                                comboBox.SelectedIndex = 1;
                                nValue = nSumValue;
                            }
                        }
                    }

                    // In this branch the spinner value is set only here, after the unit has been
                    // chosen and the px fallback applied.
                    ME.Ut.WinForm.SafeSetValue(numericUpDown, nValue);

                    break;
            }
        }

        /// <summary>
        /// Writes nothing when no unit is selected, so a null or mixed value that was loaded
        /// survives a save. Otherwise the number plus its unit is written, for example 25 and index
        /// 0 giving "25mm". Index 3 writes "auto" and ignores the number.
        /// </summary>
        private void SaveDataWidthHeight(IEnumerable<mshtml.IHTMLElement> arrElems, FentaNex.FileFormat.Html.ECssPropertyType type, NumericUpDown numericUpDown, ComboBox comboBox)
        {
            // An index of -1, set for a null loaded value, skips the write entirely. Enabling the
            // spinner alone is not enough to save a size; a unit must be selected too.
            if (comboBox.SelectedIndex >= 0)
            {
                // The number is turned into text before the unit is added. For example, 40 with
                // index 1 gives "40px".
                string strSave = Convert.ToString(numericUpDown.Value);
                switch (comboBox.SelectedIndex)
                {
                    case 0:
                        strSave += "mm";
                        break;
                    case 1:
                        strSave += "px";
                        break;
                    case 2:
                        strSave += "%";
                        break;
                    case 3:
                        strSave = "auto";
                        break;
                }

                // Every value, including "auto", passes through CorrectSize before it is written.
                strSave = IHTMLElement_Extensions.CorrectSize(strSave);

                arrElems.SetCommonCssProperty(type, strSave);
            }
        }

        /// <summary>
        /// Only a selection containing at least one DIV gets the scroll box. One DIV among other
        /// elements is enough.
        /// </summary>
        private bool SupportsScroll(IEnumerable<mshtml.IHTMLElement> arrElems)
        {
            // The loop returns at the first DIV, so later elements are not examined. The tag name
            // is upper-cased, so the match ignores case. An empty collection returns false.
            foreach (var item in arrElems)
            {
                switch (item.tagName.ToUpper())
                {
                    case "DIV":
                        return true;
                }
            }

            return false;
        }

		#region Events
		/// <summary>
		/// UpdateControls runs once the control first loads, so the enabled states match the
		/// designer defaults and the current SetBase flag.
		/// </summary>
		private void ElementSize_Load(object sender, System.EventArgs e)
		{			
            UpdateControls();
		}

		/// <summary>
		/// Changing the unit enables or disables the width spinner right away.
		/// </summary>
		private void ComboBox_WidthType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void ComboBox_HeightType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            UpdateControls();
		}

		/// <summary>
		/// A user edit turns the grey placeholder colour set for a null value back to normal text.
		/// </summary>
		private void NumericUpDown_Width_ValueChanged(object sender, System.EventArgs e)
		{
			// This restores the normal text colour after the grey that LoadDataWidthHeight sets
			// when there is no common width.
			numericUpDown_Width.ForeColor = SystemColors.WindowText;
		}

		/// <summary>
		/// A key press restores the normal colour even before the value actually changes.
		/// </summary>
		private void NumericUpDown_Width_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			numericUpDown_Width.ForeColor = SystemColors.WindowText;
		}

		/// <summary>
		/// This restores the normal text colour after the grey placeholder set for a null common
		/// height.
		/// </summary>
		private void NumericUpDown_Height_ValueChanged(object sender, System.EventArgs e)
		{
			numericUpDown_Height.ForeColor = SystemColors.WindowText;
		}

		private void NumericUpDown_Height_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			numericUpDown_Height.ForeColor = SystemColors.WindowText;
		}

		private void RadioButton_Left_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void RadioButton_Right_CheckedChanged(object sender, System.EventArgs e)
		{
            UpdateControls();
		}

		/// <summary>
		/// Changing the horizontal alignment changes whether the Clear label is enabled.
		/// </summary>
		private void ComboBox_Horizontal_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Changing the display also affects the Clear label state, because the rule needs Display
		/// to be inline.
		/// </summary>
		private void ComboBox_Display_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void ComboBox_NextObject_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		#endregion Events

		/// <summary>
		/// Each value equals the item index in comboBox_Horizontal: Left 0, Center 1, Right 2, None
		/// 3. Undefined -1 means no selection. Reordering the combo items requires renumbering
		/// these values.
		/// </summary>
		private enum HorizAlign : int
		{
			/// <summary>
			/// Undefined is -1 so that it lines up with SelectedIndex having no selection in both
			/// SetHorizAlign and GetHorizAlign.
			/// </summary>
			Undefined = -1,
			Left = 0,
			Center = 1,
			Right = 2,
			None = 3,
		}
	}
}
