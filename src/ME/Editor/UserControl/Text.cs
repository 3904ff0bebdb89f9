/*
 * A WinForms user control that edits the text formatting of a set of HTML elements in an mshtml
 * document: font family, size, bold and italic, decorations, small caps, case transform, colour
 * and sub/superscript. LoadData reads the value the given elements share for each CSS property and
 * sets the matching control. When that shared value comes back null, it shows an empty selection
 * or an Indeterminate checkbox. SaveData fetches elements from engine.Browser.AxDoc.PrepareForEdit
 * and writes back only the settings that are not mixed. It wraps or unwraps sub/sup tags per
 * element. SetBase must run before SaveData, because SaveData dereferences the engine field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using FentaNex.FileFormat.Html;
using FentaNex.Windows.Forms;

namespace ME.Editor.UserControl
{
	public class Text : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Result of the bold and italic queries. Both is returned when the shared CSS value is
		/// null; LoadData then leaves the style combo with no selection.
		/// </summary>
		public enum Tristate
		{
			False,
			True,
			Both
		}
		private readonly System.ComponentModel.Container components = null;
		/// <summary>
		/// Set only by SetBase and read only by SaveData, so SaveData throws if SetBase was never
		/// called.
		/// </summary>
		private WebEngine engine;
		private System.Windows.Forms.Label label1;
		private ColorProps usrCtrlColorProps;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox checkBox_StylPodtrzene;
		private System.Windows.Forms.CheckBox checkBox_StylPreskrtnute;
		private System.Windows.Forms.CheckBox checkBox_StylNadtrzene;
		private System.Windows.Forms.CheckBox checkBox_StylKapitalky;
		private System.Windows.Forms.CheckBox checkBox_StylVsechnaVelka;
		private System.Windows.Forms.CheckBox checkBox_StylVsechnaMala;
		private System.Windows.Forms.ComboBox comboBox_Velikost;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBox_RezPisma;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox_Pismo;
		private System.Windows.Forms.CheckBox checkBox_DolniIndex;
		private System.Windows.Forms.CheckBox checkBox_HorniIndex;

		public Text()
		{
			InitializeComponent();
		}

		public void SetBase(WebEngine engine)
		{
			this.engine = engine;
			// The colour sub-control receives the same engine so it can work against the same
			// browser.
			usrCtrlColorProps.SetBase(engine);
		}

		public void LoadData(List<mshtml.IHTMLElement> arrElems)
		{
			// When rows and cells are both selected, the TR elements are dropped so their values
			// do not mix with those of the cells.
			arrElems = RemoveUnnecessaryElements(arrElems);

			// font-family
			string strFamily = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.FontFamily);
			// Only the first family of a list is shown, e.g. "arial,helvetica,sans-serif" becomes
			// "arial".
			comboBox_Pismo.Text = GetPureFamily(strFamily);

			// font-size
			comboBox_Velikost.SelectedIndex = -1;
			// The selection is cleared first so that a null (mixed) size does not leave the
			// previous item selected.
			comboBox_Velikost.Text = GetFontSizePointStr(arrElems);
			
			// font-style, font-weight
			Tristate enumBold = GetFontBold(arrElems);
			Tristate enumItalic = GetFontItalic(arrElems);
			// If either bold or italic is mixed, no style is selected. SaveData then skips both
			// font-weight and font-style, because it checks SelectedIndex >= 0.
			if (enumBold == Tristate.Both || enumItalic == Tristate.Both)
			{
				comboBox_RezPisma.SelectedIndex = -1;
			}
			else
			{
				// The item index encodes bold as +2 and italic as +1, matching the item order
				// regular, italic, bold, bold italic. Bold and italic together gives 3. SaveData
				// decodes it with >= 2 and % 2.
				int iSel = enumBold == Tristate.True ? 2 : 0;
				if (enumItalic == Tristate.True) iSel++;

				comboBox_RezPisma.SelectedIndex = iSel;
			}
			
			// text-decoration
			checkBox_StylPodtrzene.CheckState = GetCheckBoxState(arrElems, ECssPropertyType.TextDecorationUnderline);
			checkBox_StylPreskrtnute.CheckState = GetCheckBoxState(arrElems, ECssPropertyType.TextDecorationLineThrough);
			checkBox_StylNadtrzene.CheckState = GetCheckBoxState(arrElems, ECssPropertyType.TextDecorationOverline);

			// font-variant
			string strVar = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.FontVariant);
			// A null shared variant means mixed and gives Indeterminate. Any value other than
			// small-caps, such as "normal", gives Unchecked.
			switch (ME.Ut.Text.ToLower(strVar))
			{
				case "small-caps":
					checkBox_StylKapitalky.CheckState = CheckState.Checked;
					break;
				case null:
					checkBox_StylKapitalky.CheckState = CheckState.Indeterminate;
					break;
				default:
					checkBox_StylKapitalky.CheckState = CheckState.Unchecked;
					break;
			}
			
			// text-transform
			string strTran = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.TextTransform);
			// One property drives two checkboxes. "capitalize", "none" or any other value leaves
			// both unchecked.
			switch (ME.Ut.Text.ToLower(strTran))
			{
				case null:
					checkBox_StylVsechnaMala.CheckState = CheckState.Indeterminate;
					checkBox_StylVsechnaVelka.CheckState = CheckState.Indeterminate;
					break;
				case "lowercase":
					checkBox_StylVsechnaMala.CheckState = CheckState.Checked;
					checkBox_StylVsechnaVelka.CheckState = CheckState.Unchecked;
					break;
				case "uppercase":
					checkBox_StylVsechnaMala.CheckState = CheckState.Unchecked;
					checkBox_StylVsechnaVelka.CheckState = CheckState.Checked;
					break;
				default:
					checkBox_StylVsechnaMala.CheckState = CheckState.Unchecked;
					checkBox_StylVsechnaVelka.CheckState = CheckState.Unchecked;
					break;
			}

			// color
			string strColor = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.Color);
			// A null or empty colour sets ColorValue to null, so SaveData writes no colour.
			if (strColor == null || strColor == "")
				usrCtrlColorProps.ColorValue = null;
			else
				usrCtrlColorProps.ColorValue = ME.Editor.Colors.ColorHTMLToNETX(strColor);

			// index
			int nNumSub = 0, nNumSup = 0, nNumAll = 0;
			// Counts the elements that are, or sit inside, a sub or sup. None gives Unchecked,
			// some gives Indeterminate and all gives Checked. For example, 1 of 3 inside sub makes
			// the lower-index box Indeterminate.
			foreach (mshtml.IHTMLElement ihtmlelem in arrElems)
			{
				if (ihtmlelem.AncestorOrSelfOfType("sub") != null) nNumSub ++;
				if (ihtmlelem.AncestorOrSelfOfType("sup") != null) nNumSup ++;
				nNumAll ++;
			}

			if (nNumSub == 0) checkBox_DolniIndex.CheckState = CheckState.Unchecked;
			else if (nNumSub < nNumAll) checkBox_DolniIndex.CheckState = CheckState.Indeterminate;
			else checkBox_DolniIndex.CheckState = CheckState.Checked;

			if (nNumSup == 0) checkBox_HorniIndex.CheckState = CheckState.Unchecked;
			else if (nNumSup < nNumAll) checkBox_HorniIndex.CheckState = CheckState.Indeterminate;
			else checkBox_HorniIndex.CheckState = CheckState.Checked;
		}

		/// <summary>
		/// Works on the elements returned by PrepareForEdit, not on the list passed to LoadData. It
		/// returns those same elements after editing them.
		/// </summary>
		public IEnumerable<mshtml.IHTMLElement> SaveData()
		{
			IEnumerable<mshtml.IHTMLElement> arrElems = engine.Browser.AxDoc.PrepareForEdit();

			// The family is written only when it is non-empty and differs from the first shared
			// family. It is written as a fallback list from GetFamilyList.
			if (ME.Ut.Text.IsNotEmpty(comboBox_Pismo.Text))
			{
				string strFamily = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.FontFamily);
				strFamily = GetPureFamily(strFamily);
				if (comboBox_Pismo.Text != strFamily)
				{
					string strFamilyList = GetFamilyList(comboBox_Pismo.Text);
					arrElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.FontFamily, strFamilyList);
				}
			}

			if (ME.Ut.Text.IsNotEmpty(comboBox_Velikost.Text))
			{
				// The typed or selected text is used as is with "pt" appended; for example "12"
				// becomes "12pt".
				arrElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.FontSize, comboBox_Velikost.Text + "pt");
			}

			if (comboBox_RezPisma.SelectedIndex >= 0)
			{
				if (comboBox_RezPisma.SelectedIndex >= 2)
					arrElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.FontWeight, "700");
				else
					arrElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.FontWeight, "400");
				if (comboBox_RezPisma.SelectedIndex % 2 == 1)
					arrElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.FontStyle, "italic");
				else
					arrElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.FontStyle, "normal");
			}

			// If any decoration is checked, each non-Indeterminate box is written on its own.
			// Otherwise text-decoration is set to "none", which also happens when some boxes are
			// Indeterminate.
			if (checkBox_StylPodtrzene.CheckState == CheckState.Checked || checkBox_StylPreskrtnute.CheckState == CheckState.Checked || checkBox_StylNadtrzene.CheckState == CheckState.Checked)
			{
				SetCheckBoxDeep(arrElems, ECssPropertyType.TextDecorationUnderline, checkBox_StylPodtrzene.CheckState);
				SetCheckBoxDeep(arrElems, ECssPropertyType.TextDecorationLineThrough, checkBox_StylPreskrtnute.CheckState);
				SetCheckBoxDeep(arrElems, ECssPropertyType.TextDecorationOverline, checkBox_StylNadtrzene.CheckState);
			}
			else
			{
				arrElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.TextDecoration, "none");
			}

			// Indeterminate leaves font-variant untouched on every element.
			switch (checkBox_StylKapitalky.CheckState)
			{
				case System.Windows.Forms.CheckState.Indeterminate:
					break;
				case System.Windows.Forms.CheckState.Checked:
					arrElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.FontVariant, "small-caps");
					break;
				case System.Windows.Forms.CheckState.Unchecked:
					arrElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.FontVariant, "normal");
					break;
			}

			// A checked box writes its transform. "none" is written only when both boxes are
			// unchecked, so an unchecked box never clears a transform the other box sets.
			switch (checkBox_StylVsechnaMala.CheckState)
			{
				case System.Windows.Forms.CheckState.Indeterminate:
					break;
				case System.Windows.Forms.CheckState.Checked:
					arrElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.TextTransform, "lowercase");
					break;
				case System.Windows.Forms.CheckState.Unchecked:
					if (checkBox_StylVsechnaVelka.CheckState == CheckState.Unchecked)
						arrElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.TextTransform, "none");
					break;
			}
			switch (checkBox_StylVsechnaVelka.CheckState)
			{
				case System.Windows.Forms.CheckState.Indeterminate:
					break;
				case System.Windows.Forms.CheckState.Checked:
					arrElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.TextTransform, "uppercase");
					break;
				case System.Windows.Forms.CheckState.Unchecked:
					if (checkBox_StylVsechnaMala.CheckState == CheckState.Unchecked)
						arrElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.TextTransform, "none");
					break;
			}

			// color
			if (usrCtrlColorProps.ColorValue.HasValue)
			{
				arrElems.SetCommonCssPropertyChildrenAlso(ECssPropertyType.Color, ME.Editor.Colors.ColorNETToHTML(usrCtrlColorProps.ColorValue));
			}

			// Both unchecked removes any index. A checked box wraps the element in that index.
			// Combinations with an Indeterminate box that is not checked leave the element
			// unchanged.
			foreach (mshtml.IHTMLElement ihelemParent in arrElems)
			{
				if (checkBox_DolniIndex.CheckState == CheckState.Unchecked && checkBox_HorniIndex.CheckState == CheckState.Unchecked)
				{
					// no index
					SetSubperscript(ihelemParent, false, false);
				}
				else if (checkBox_DolniIndex.CheckState == CheckState.Checked)
				{
					// Arguments are (super, sub), so this call requests a subscript.
					SetSubperscript(ihelemParent, false, true);
				}
				else if (checkBox_HorniIndex.CheckState == CheckState.Checked)
				{
					SetSubperscript(ihelemParent, true, false);
				}
			}

			return arrElems;
		}

		/// <summary>
		/// First returns early if the element is already in the requested tag. Next it replaces
		/// each enclosing sub or sup that has a parent with a span holding the same inner HTML. It
		/// then strips sub, sup and attribute-less span tags from the inner markup. Last, it wraps
		/// the content in the requested tag, if one was requested.
		/// </summary>
		private void SetSubperscript(mshtml.IHTMLElement ihelemParent, bool bSuper, bool bSub)
		{
			// At most one of superscript and subscript may be requested.
			Debug.Assert(!bSuper || !bSub);

			bool bSubParentExists = (ihelemParent.AncestorOrSelfOfType("sub") != null);
			bool bSupParentExists = (ihelemParent.AncestorOrSelfOfType("sup") != null);

			// An element already inside the requested tag needs no change.
			if (bSuper && bSupParentExists || bSub && bSubParentExists) return;

			foreach (string strSubSup in new string[2] { "sub", "sup" })
			{
				mshtml.IHTMLElement ihelemFound = ihelemParent.AncestorOrSelfOfType(strSubSup);
				// An ancestor without a parent element is not replaced.
				if (ihelemFound != null && ihelemFound.parentElement != null)
				{
					// move span to parent
					mshtml.IHTMLDocument2 ihdoc2 = ihelemParent.document as mshtml.IHTMLDocument2;
					mshtml.IHTMLElement ihelem = ihdoc2.createElement("span");
					ihelem.innerHTML = ihelemFound.innerHTML;
					ihelemFound.ReplaceBy(ihelem);
					// If the replacement detached the element itself, the work continues on the
					// new span that took its place.
					if (ihelemParent.parentElement == null)
						ihelemParent = ihelem;
				}
			}

			// delete <sub>,<sup>; remove <span> containing <sub>,<sup> only
			ME.Html.Doc doc = new ME.Html.Doc();
			// The inner HTML is parsed into a separate document so tags can be removed while their
			// content is kept.
			doc.LoadFromString(ihelemParent.innerHTML);
			if (RemoveSupSupEmptySpan(doc))
			{
				string str = doc.OuterHTMLNoDoctype;
				// An empty result is not written back, so the content is never blanked.
				if (ME.Ut.Text.IsNotEmpty(str))
					ihelemParent.innerHTML = str;
			}

			if (bSub || bSuper)
			{
				string strSubSup = bSuper ? "sup" : "sub";
				string str = ihelemParent.innerHTML;
				// For example, "abc" with a subscript request becomes "<sub>abc</sub>".
				str = "<" + strSubSup + ">" + str + "</" + strSubSup + ">";
				ihelemParent.innerHTML = str;
			}
		}

		/// <summary>
		/// Elements are collected first and removed afterwards, so AllElements is not changed while
		/// it is being enumerated. Returns true when at least one tag was removed.
		/// </summary>
		private bool RemoveSupSupEmptySpan(ME.Html.Doc doc)
		{
			bool bChange = false;

			// Only spans without any attributes are removed, so styled spans keep their
			// formatting.
			ArrayList arrayElements = new ArrayList();
			foreach (ME.Html.Element ehelem in doc.AllElements)
			{
				switch (ehelem.TagName)
				{
					case "sup":
					case "sub":
						arrayElements.Add(ehelem);
						break;
					case "span":
						if (ehelem.AttributeNames.Length == 0)
							arrayElements.Add(ehelem);
						break;
				}
			}

			foreach (ME.Html.Element ehelem in arrayElements)
			{
				ehelem.RemoveTagButNoContents();
				bChange = true;
			}

			return bChange;
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.usrCtrlColorProps = new ColorProps();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBox_StylPodtrzene = new System.Windows.Forms.CheckBox();
			this.checkBox_StylPreskrtnute = new System.Windows.Forms.CheckBox();
			this.checkBox_StylNadtrzene = new System.Windows.Forms.CheckBox();
			this.checkBox_StylKapitalky = new System.Windows.Forms.CheckBox();
			this.checkBox_StylVsechnaVelka = new System.Windows.Forms.CheckBox();
			this.checkBox_StylVsechnaMala = new System.Windows.Forms.CheckBox();
			this.comboBox_Velikost = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBox_RezPisma = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox_Pismo = new System.Windows.Forms.ComboBox();
			this.checkBox_DolniIndex = new System.Windows.Forms.CheckBox();
			this.checkBox_HorniIndex = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(240, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 29;
			this.label1.Text = "Barva:";
			// 
			// usrCtrlColorProps
			// 
			this.usrCtrlColorProps.ColorValue = new Nullable<System.Drawing.Color>(System.Drawing.Color.Black);
			this.usrCtrlColorProps.Location = new System.Drawing.Point(232, 72);
			this.usrCtrlColorProps.Name = "usrCtrlColorProps";
			this.usrCtrlColorProps.Size = new System.Drawing.Size(64, 32);
			this.usrCtrlColorProps.TabIndex = 30;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBox_HorniIndex);
			this.groupBox1.Controls.Add(this.checkBox_DolniIndex);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.checkBox_StylPodtrzene);
			this.groupBox1.Controls.Add(this.checkBox_StylPreskrtnute);
			this.groupBox1.Controls.Add(this.checkBox_StylNadtrzene);
			this.groupBox1.Controls.Add(this.checkBox_StylKapitalky);
			this.groupBox1.Controls.Add(this.checkBox_StylVsechnaVelka);
			this.groupBox1.Controls.Add(this.checkBox_StylVsechnaMala);
			this.groupBox1.Location = new System.Drawing.Point(24, 112);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(376, 128);
			this.groupBox1.TabIndex = 37;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Styl";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(41, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 16);
			this.label3.TabIndex = 18;
			this.label3.Text = "________";
			// 
			// checkBox_StylPodtrzene
			// 
			this.checkBox_StylPodtrzene.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBox_StylPodtrzene.Location = new System.Drawing.Point(24, 24);
			this.checkBox_StylPodtrzene.Name = "checkBox_StylPodtrzene";
			this.checkBox_StylPodtrzene.Size = new System.Drawing.Size(80, 24);
			this.checkBox_StylPodtrzene.TabIndex = 13;
			this.checkBox_StylPodtrzene.Text = "Podtržené";
			// 
			// checkBox_StylPreskrtnute
			// 
			this.checkBox_StylPreskrtnute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBox_StylPreskrtnute.Location = new System.Drawing.Point(24, 48);
			this.checkBox_StylPreskrtnute.Name = "checkBox_StylPreskrtnute";
			this.checkBox_StylPreskrtnute.Size = new System.Drawing.Size(88, 24);
			this.checkBox_StylPreskrtnute.TabIndex = 14;
			this.checkBox_StylPreskrtnute.Text = "Přeškrtnuté";
			// 
			// checkBox_StylNadtrzene
			// 
			this.checkBox_StylNadtrzene.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBox_StylNadtrzene.Location = new System.Drawing.Point(24, 72);
			this.checkBox_StylNadtrzene.Name = "checkBox_StylNadtrzene";
			this.checkBox_StylNadtrzene.Size = new System.Drawing.Size(80, 24);
			this.checkBox_StylNadtrzene.TabIndex = 17;
			this.checkBox_StylNadtrzene.Text = "Nadtržené";
			// 
			// checkBox_StylKapitalky
			// 
			this.checkBox_StylKapitalky.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBox_StylKapitalky.Location = new System.Drawing.Point(208, 24);
			this.checkBox_StylKapitalky.Name = "checkBox_StylKapitalky";
			this.checkBox_StylKapitalky.Size = new System.Drawing.Size(80, 24);
			this.checkBox_StylKapitalky.TabIndex = 12;
			this.checkBox_StylKapitalky.Text = "KAPITÁLKY";
			this.checkBox_StylKapitalky.CheckedChanged += new System.EventHandler(this.CheckBox_StylKapitalky_CheckedChanged);
			// 
			// checkBox_StylVsechnaVelka
			// 
			this.checkBox_StylVsechnaVelka.Location = new System.Drawing.Point(208, 48);
			this.checkBox_StylVsechnaVelka.Name = "checkBox_StylVsechnaVelka";
			this.checkBox_StylVsechnaVelka.Size = new System.Drawing.Size(120, 24);
			this.checkBox_StylVsechnaVelka.TabIndex = 15;
			this.checkBox_StylVsechnaVelka.Text = "VŠECHNA VELKÁ";
			this.checkBox_StylVsechnaVelka.CheckedChanged += new System.EventHandler(this.CheckBox_StylVsechnaVelka_CheckedChanged);
			// 
			// checkBox_StylVsechnaMala
			// 
			this.checkBox_StylVsechnaMala.Location = new System.Drawing.Point(208, 72);
			this.checkBox_StylVsechnaMala.Name = "checkBox_StylVsechnaMala";
			this.checkBox_StylVsechnaMala.Size = new System.Drawing.Size(96, 24);
			this.checkBox_StylVsechnaMala.TabIndex = 16;
			this.checkBox_StylVsechnaMala.Text = "všechna malá";
			this.checkBox_StylVsechnaMala.CheckedChanged += new System.EventHandler(this.CheckBox_StylVsechnaMala_CheckedChanged);
			// 
			// comboBox_Velikost
			// 
			this.comboBox_Velikost.Items.AddRange(new object[] {
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72"});
			this.comboBox_Velikost.Location = new System.Drawing.Point(240, 32);
			this.comboBox_Velikost.Name = "comboBox_Velikost";
			this.comboBox_Velikost.Size = new System.Drawing.Size(48, 21);
			this.comboBox_Velikost.TabIndex = 36;
			this.comboBox_Velikost.Text = "10";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(240, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 24);
			this.label5.TabIndex = 35;
			this.label5.Text = "Velikost:";
			// 
			// comboBox_RezPisma
			// 
			this.comboBox_RezPisma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_RezPisma.Items.AddRange(new object[] {
            "Obyčejné",
            "Kurzíva",
            "Tučné",
            "Tučné kurzíva"});
			this.comboBox_RezPisma.Location = new System.Drawing.Point(104, 80);
			this.comboBox_RezPisma.Name = "comboBox_RezPisma";
			this.comboBox_RezPisma.Size = new System.Drawing.Size(120, 21);
			this.comboBox_RezPisma.TabIndex = 34;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(104, 64);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 33;
			this.label4.Text = "Řez písma";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 32;
			this.label2.Text = "Písmo:";
			// 
			// comboBox_Pismo
			// 
			this.comboBox_Pismo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Pismo.Items.AddRange(new object[] {
            "Arial",
            "Arial Black",
            "Arial Narrow",
            "Century Gothic",
            "Comic Sans MS",
            "Courier New",
            "Georgia",
            "Impact",
            "Lucida Console",
            "Modern",
            "MS Sans Serif",
            "Palatino",
            "Symbol",
            "Tahoma",
            "Times New Roman",
            "Trebuchet",
            "Verdana",
            "Wingdings",
            "Gothic720 Lt BT Light",
            "Eras Light BT",
            "Euromode CE Italic"});
			this.comboBox_Pismo.Location = new System.Drawing.Point(24, 32);
			this.comboBox_Pismo.Name = "comboBox_Pismo";
			this.comboBox_Pismo.Size = new System.Drawing.Size(200, 21);
			this.comboBox_Pismo.TabIndex = 31;
			// 
			// checkBox_DolniIndex
			// 
			this.checkBox_DolniIndex.Location = new System.Drawing.Point(24, 96);
			this.checkBox_DolniIndex.Name = "checkBox_DolniIndex";
			this.checkBox_DolniIndex.Size = new System.Drawing.Size(96, 24);
			this.checkBox_DolniIndex.TabIndex = 19;
			this.checkBox_DolniIndex.Text = "Dolní index";
			this.checkBox_DolniIndex.CheckedChanged += new System.EventHandler(this.CheckBox_DolniIndex_CheckedChanged);
			// 
			// checkBox_HorniIndex
			// 
			this.checkBox_HorniIndex.Location = new System.Drawing.Point(208, 96);
			this.checkBox_HorniIndex.Name = "checkBox_HorniIndex";
			this.checkBox_HorniIndex.Size = new System.Drawing.Size(96, 24);
			this.checkBox_HorniIndex.TabIndex = 20;
			this.checkBox_HorniIndex.Text = "Horní index";
			this.checkBox_HorniIndex.CheckedChanged += new System.EventHandler(this.CheckBox_HorniIndex_CheckedChanged);
			// 
			// Text
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.usrCtrlColorProps);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.comboBox_Velikost);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboBox_RezPisma);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBox_Pismo);
			this.Name = "Text";
			this.Size = new System.Drawing.Size(432, 245);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// remove unnecessary elements if certain conditions are all met
		private List<mshtml.IHTMLElement> RemoveUnnecessaryElements(List<mshtml.IHTMLElement> arrElems)
		{
			int nNumTR = 0, nNumTD = 0;
			foreach (mshtml.IHTMLElement ihelem in arrElems)
			{
				// Tag names are compared in upper case, so "tr" and "TR" both count.
				switch (ihelem.tagName.ToUpper())
				{
					case "TR": nNumTR ++; break;
					case "TD": nNumTD ++; break;
				}
			}

			// Filtering happens only when both TR and TD are present. Otherwise the same list
			// instance is returned.
			if (nNumTR > 0 && nNumTD > 0)
			{
				// currently there is no way of removing TR from seletion
				List<mshtml.IHTMLElement> result = new List<mshtml.IHTMLElement>();
				foreach (mshtml.IHTMLElement ihelem in arrElems)
				{
					if (!ME.Ut.Text.EqualNoCase(ihelem.tagName, "TR"))
					{
						result.Add(ihelem);
					}
				}
				return result;
			}
			else return arrElems;
		}

		private string GetPureFamily(string strFamily)
		{
			// Null or empty input is returned unchanged.
			if (ME.Ut.Text.IsEmpty(strFamily)) return strFamily;

			int iFind = strFamily.IndexOf(',');
			if (iFind >= 0) strFamily = strFamily.Substring(0, iFind);
			return ME.Ut.Text.Trim(strFamily);
		}

		private string GetFamilyList(string strFamily)
		{
			// Matching is on the lowercased name. A name with no case here, such as the list item
			// "Trebuchet" or "Courier New", is returned unchanged.
			switch (ME.Ut.Text.ToLower(strFamily))
			{
				case "arial":
					return "arial,helvetica,sans-serif";
				case "arial black":
					return "arial black,helvetica-bold,sans-serif";
				case "comic sans ms":
					return "comic sans ms,comic sans,helvetica,sans-serif";
				case "georgia":
					return "georgia,georgia,helvetica,sans-serif";
				case "impact":
					return "impact,arial black,helvetica-bold,sans-serif";
				case "palatino":
					return "palatino,arial,helvetica,sans-serif";
				case "trebuchet ms":
					return "trebuchet ms,trebuchet,arial,helvetica,sans-serif";
				case "verdana":
					return "verdana,arial,helvetica,sans-serif";

				case "arial narrow":
					return "arial narrow,arial,helvetica,sans-serif";
				case "gothic720 lt bt light":
					return "Gothic720 Lt BT Light,arial narrow,arial,helvetica,sans-serif";
				case "eras light bt":
					return "Eras Light BT,arial narrow,arial,helvetica,sans-serif";
				case "euromode ce italic":
					return "Euromode CE Italic,arial narrow,arial,helvetica,sans-serif";

				default:
					return strFamily;
			}
		}

		private Tristate GetFontBold(List<mshtml.IHTMLElement> arrElems)
		{
			string strFontWeight = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.FontWeight);

			// A null shared weight means mixed; the named keywords are handled before any numeric
			// parse.
			switch (ME.Ut.Text.ToLower(strFontWeight))
			{
				case null:
					return Tristate.Both;
				case "all":
				case "normal":
				case "lighter":
					return Tristate.False;
				case "bold":
				case "bolder":
					return Tristate.True;
			}

			// Any other string must be numeric, or Convert.ToInt32 throws. "600" gives True and
			// "400" gives False, with 500 as the threshold.
			int iFontWeight = Convert.ToInt32(strFontWeight);

			return iFontWeight > 500 ? Tristate.True : Tristate.False;
		}

		public Tristate GetFontItalic(List<mshtml.IHTMLElement> arrElems)
		{
			string strFontStyle = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.FontStyle);

			switch (ME.Ut.Text.ToLower(strFontStyle))
			{
				case null:
					return Tristate.Both;
				case "all":
				case "normal":
					return Tristate.False;
				case "italic":
				case "oblique":
					return Tristate.True;
			}
			// An unknown style value asserts in debug builds and is treated as not italic.
			Debug.Assert(false);
			return Tristate.False;
		}

		private string GetFontSizePointStr(List<mshtml.IHTMLElement> arrElems)
		{
			string strFontSize = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.FontSize);

			// absolute-size
			switch (ME.Ut.Text.ToLower(strFontSize))
			{
				// A null shared size gives null, which leaves the size box empty in LoadData.
				case null: return null;

				case "xx-small": return "7";
				case "x-small": return "10";
				case "small": return "12";
				case "medium": return "14";
				case "large": return "18";
				case "x-large": return "24";
				case "xx-large": return "36";

				// relative-size
				case "larger":
				case "smaller":
					// Relative keywords assert in debug builds and fall back to "12".
					Debug.Assert(false);
					return "12";
			}

			// Other sizes are converted to points, with 12 passed as the second argument. A whole
			// number drops its decimals, so 10.0 becomes "10", while 10.5 becomes "10.5" in
			// invariant culture.
			decimal decFontSizePoints = ME.Ut.DataConversion.ConvertToPoints(strFontSize, 12);
			int nFontSizeInt = (int)decFontSizePoints;
			if (nFontSizeInt == decFontSizePoints)
				return System.Convert.ToString(nFontSizeInt);	// show without decimals
			else
				return System.Convert.ToString(decFontSizePoints, System.Globalization.CultureInfo.InvariantCulture);
		}

		private CheckState GetCheckBoxState(List<mshtml.IHTMLElement> arrElems, ECssPropertyType type)
		{
			string strBool = arrElems.GetCommonCurrentCssProperty(type);
			switch (ME.Ut.Text.ToLower(strBool))
			{
				// A null shared value means the elements differ and gives Indeterminate. Any
				// unexpected value asserts in debug builds and also gives Indeterminate.
				case null: return CheckState.Indeterminate;
				case "true": return CheckState.Checked;
				case "false": return CheckState.Unchecked;
			}
			Debug.Assert(false);
			return CheckState.Indeterminate;
		}

		private void SetCheckBoxDeep(IEnumerable<mshtml.IHTMLElement> arrElems, ECssPropertyType type, CheckState state)
		{
			// An Indeterminate box writes nothing, so each element keeps its own value.
			if (state != CheckState.Indeterminate)
			{
				string str = GetBoolString(state == CheckState.Checked);
				arrElems.SetCommonCssPropertyChildrenAlso(type, str);
			}
		}

		public static string GetBoolString(bool bVal)
		{
			// Produces the same "true"/"false" strings that GetCheckBoxState reads back.
			return bVal ? "true" : "false";
		}

		private void CheckBox_StylVsechnaVelka_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking one of the three case options unchecks the other two. The handlers that
			// this fires change nothing further, because they act only on Checked.
			if (checkBox_StylVsechnaVelka.CheckState == CheckState.Checked) {
				checkBox_StylVsechnaMala.CheckState = CheckState.Unchecked;
				checkBox_StylKapitalky.CheckState = CheckState.Unchecked;
			}
		}
		
		private void CheckBox_StylKapitalky_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox_StylKapitalky.CheckState == CheckState.Checked) {
				checkBox_StylVsechnaMala.CheckState = CheckState.Unchecked;
				checkBox_StylVsechnaVelka.CheckState = CheckState.Unchecked;
			}
		}
		
		private void CheckBox_StylVsechnaMala_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox_StylVsechnaMala.CheckState == CheckState.Checked) {
				checkBox_StylVsechnaVelka.CheckState = CheckState.Unchecked;
				checkBox_StylKapitalky.CheckState = CheckState.Unchecked;
			}
		}

		private void CheckBox_DolniIndex_CheckedChanged(object sender, System.EventArgs e)
		{
			// Subscript and superscript exclude each other. Any exception is reported through
			// ME.Ut.Message.Error instead of escaping the event.
			try
			{
				if (checkBox_DolniIndex.CheckState == CheckState.Checked)
					checkBox_HorniIndex.CheckState = CheckState.Unchecked;
			}
			catch (System.Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
		}

		private void CheckBox_HorniIndex_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (checkBox_HorniIndex.CheckState == CheckState.Checked)
					checkBox_DolniIndex.CheckState = CheckState.Unchecked;
			}
			catch (System.Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
		}
	}
}
