/*
 * Dialog that reads the elements in the editor's current selection, shows their common style in a
 * combo box, and rewrites the HTML DOM to the style the user picks. The style can be a paragraph,
 * a heading, bullets, image bullets, numbering or an inline tag. Two static entry points create
 * the form: one shows it modally, and the other presets a style and applies it without showing the
 * dialog. Both run LoadData, which classifies each selected element through
 * GetListTypeFromElement, and then SaveData, which maps the combo state back through
 * GetCurrentListType and converts elements between paragraph-like tags and list items. The combo
 * and text box values are the only state the reading and writing halves share, so they must be
 * filled before SaveData runs.
 */
using ME;
using ME.Dialog;
using ME.Calrora;
using ME.Ut;
using FentaNex.FileFormat.Html;
using FentaNex.IO;
using System;
using FentaNex.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using mshtml;

namespace ME.Editor.Dialog
{
    /// <summary>
    /// Modal form over a WebEngine; every DOM change goes through Engine.Selection and the MSHTML
    /// element interfaces.
    /// </summary>
    public class TextStyle : IntelliForm
    {
        /// <summary>
        /// The bullet combo, the numbering combo and the image path text box all sit at point (24,
        /// 96), so UpdateButtons shows at most one of them at a time, and label_TypOdrazek is
        /// relabelled to match.
        /// </summary>
        private Button button_OK;
        private Button button_Cancel;
        private Label label1;
        private Label label_TypOdrazek;
        private ComboBox comboBox_Styl;
        private ComboBox comboBox_TypCislovani;
        private ComboBox comboBox_TypOdrazek;
        private TextBox textBox_ImagePath;
        private Button button_Image;
        /// <summary>
        /// Editor whose selection supplies the elements to classify and rewrite; it is set once in
        /// the constructor and read by LoadData and SaveData.
        /// </summary>
        private WebEngine Engine { get; }
        /// <summary>
        /// Vyžadovaná proměnná návrháře.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;
        public TextStyle(WebEngine engine)
        {
            Engine = engine;
            InitializeComponent();
        }

        /// <summary>
        /// Entry point for the interactive case: it reads the selection, shows the dialog and
        /// applies the choice only when the user confirms.
        /// </summary>
        public static void MenuBulletsAndNumberingFormat(WebEngine engine)
        {
            // The using block disposes the form once the modal dialog and any DOM edits have
            // finished.
            using (var form = new TextStyle(engine))
                form.MenuBulletsAndNumberingFormatInternal();
        }

        private void MenuBulletsAndNumberingFormatInternal()
        {
            // Loading, showing and saving all run inside the callback passed to
            // Engine.UndoSelection, so the selection is read and modified within a single call of
            // it.
            Engine.UndoSelection(() =>
            {
                // The result of LoadData is ignored here, so the dialog still opens for an empty
                // selection; SaveData then finds no elements to change.
                LoadData();
                // The OK button carries DialogResult.OK and Cancel carries DialogResult.Cancel;
                // SaveData runs only when ShowDialog's result passes Succeeded, so cancelling
                // leaves the DOM untouched.
                if (ShowDialog().Succeeded())
                    SaveData();
            });
        }

        /// <summary>
        /// Entry point for applying a style without showing the dialog; strImagePath is used only
        /// when style is ETextStyleType.Image.
        /// </summary>
        public static void SetStyle(ETextStyleType style, string strImagePath, WebEngine engine)
        {
            using (var form = new TextStyle(engine))
                form.SetStyleInternal(style, strImagePath);
        }

        private void SetStyleInternal(ETextStyleType style, string strImagePath)
        {
            Engine.UndoSelection(() =>
            {
                // LoadData must run first: it gives both sub-combos a valid default and stops the
                // whole call when nothing is selected.
                if (!LoadData())
                    return;

                // The requested style overwrites whatever LoadData read from the document, and
                // SaveData then applies it exactly as a confirmed dialog would.
                SetStyleToCombo(style, strImagePath);
                SaveData();
            });
        }

        /// <summary>
        /// Uvolněte všechny používané prostředky.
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

        #region Kód vygenerovaný pomocí Návrháře Windows Forms
        /// <summary>
        /// Metoda vyžadovaná pro podporu návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.comboBox_TypOdrazek = new System.Windows.Forms.ComboBox();
            this.comboBox_TypCislovani = new System.Windows.Forms.ComboBox();
            this.comboBox_Styl = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label_TypOdrazek = new System.Windows.Forms.Label();
            this.textBox_ImagePath = new System.Windows.Forms.TextBox();
            this.button_Image = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(72, 176);
            this.button_OK.Name = "button_OK";
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = "OK";
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(168, 176);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = "Storno";
            // 
            // comboBox_TypOdrazek
            // 
            this.comboBox_TypOdrazek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TypOdrazek.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.comboBox_TypOdrazek.Items.AddRange(new object[] {
            "l",
            "m",
            "n"});
            this.comboBox_TypOdrazek.Location = new System.Drawing.Point(24, 96);
            this.comboBox_TypOdrazek.Name = "comboBox_TypOdrazek";
            this.comboBox_TypOdrazek.Size = new System.Drawing.Size(56, 20);
            this.comboBox_TypOdrazek.TabIndex = 5;
            this.comboBox_TypOdrazek.SelectedIndexChanged += new System.EventHandler(this.ComboBox_TypOdrazek_SelectedIndexChanged);
            // 
            // comboBox_TypCislovani
            // 
            this.comboBox_TypCislovani.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TypCislovani.Items.AddRange(new object[] {
            "1, 2, 3, 4, 5, ...",
            "i, ii, iii, iv, v, ...",
            "I, II, III, IV, V, ..."});
            this.comboBox_TypCislovani.Location = new System.Drawing.Point(24, 96);
            this.comboBox_TypCislovani.Name = "comboBox_TypCislovani";
            this.comboBox_TypCislovani.Size = new System.Drawing.Size(128, 21);
            this.comboBox_TypCislovani.TabIndex = 6;
            this.comboBox_TypCislovani.SelectedIndexChanged += new System.EventHandler(this.ComboBox_TypCislovani_SelectedIndexChanged);
            // 
            // comboBox_Styl
            // 
            this.comboBox_Styl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Styl.Items.AddRange(new object[] {
            "Normální",
            "Nadpis 1",
            "Nadpis 2",
            "Nadpis 3",
            "Nadpis 4",
            "Odrážky",
            "Odrážky s obrázkem",
            "Číslování",
            "Zdůrazněný",
            "Silný",
            "Citát",
            "Dolní index",
            "Horní index"});
            this.comboBox_Styl.Location = new System.Drawing.Point(24, 40);
            this.comboBox_Styl.MaxDropDownItems = 20;
            this.comboBox_Styl.Name = "comboBox_Styl";
            this.comboBox_Styl.Size = new System.Drawing.Size(160, 21);
            this.comboBox_Styl.TabIndex = 7;
            this.comboBox_Styl.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Styl_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Styl:";
            // 
            // label_TypOdrazek
            // 
            this.label_TypOdrazek.Location = new System.Drawing.Point(24, 80);
            this.label_TypOdrazek.Name = "label_TypOdrazek";
            this.label_TypOdrazek.Size = new System.Drawing.Size(144, 16);
            this.label_TypOdrazek.TabIndex = 9;
            this.label_TypOdrazek.Text = "Typ odrážek:";
            // 
            // textBox_ImagePath
            // 
            this.textBox_ImagePath.Location = new System.Drawing.Point(24, 96);
            this.textBox_ImagePath.Name = "textBox_ImagePath";
            this.textBox_ImagePath.Size = new System.Drawing.Size(168, 20);
            this.textBox_ImagePath.TabIndex = 10;
            this.textBox_ImagePath.Text = "";
            // 
            // button_Image
            // 
            this.button_Image.Location = new System.Drawing.Point(200, 96);
            this.button_Image.Name = "button_Image";
            this.button_Image.Size = new System.Drawing.Size(24, 23);
            this.button_Image.TabIndex = 11;
            this.button_Image.Text = "...";
            this.button_Image.Click += new System.EventHandler(this.Button_Image_Click);
            // 
            // TextStyle
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(266, 215);
            this.Controls.Add(this.button_Image);
            this.Controls.Add(this.textBox_ImagePath);
            this.Controls.Add(this.label_TypOdrazek);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_Styl);
            this.Controls.Add(this.comboBox_TypCislovani);
            this.Controls.Add(this.comboBox_TypOdrazek);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextStyle";
            this.Text = "Styl textu";
            this.Load += new System.EventHandler(this.PropertiesList_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Each value is the index of the matching item in comboBox_Styl, so the item order in
        /// InitializeComponent must stay in step with this enum (for example, index 6 is the
        /// image-bullet entry). Undefined is -1, the combo's "no selection" index.
        /// </summary>
        private enum ComboStyleType
        {
            Undefined = -1,
            Normal = 0,
            Header_1 = 1,
            Header_2 = 2,
            Header_3 = 3,
            Header_4 = 4,
            Bullet = 5,
            Image = 6,
            Numbering = 7,
            Em = 8,
            Strong = 9,
            Cite = 10,
            Sub = 11,
            Sup = 12
        }

        private void SetComboStyleType(ComboStyleType type)
        {
            // Assigning -1 for Undefined clears the combo's selection rather than picking an item.
            comboBox_Styl.SelectedIndex = (int)type;
        }

        private ComboStyleType GetComboStyleType()
        {
            // Casts the raw index back, so an empty selection reads as Undefined.
            return (ComboStyleType)comboBox_Styl.SelectedIndex;
        }

        /// <summary>
        /// Moves an ETextStyleType into the controls: it picks the main combo item and, for
        /// bullets, numbering or image bullets, also the sub-combo index or the image path. It then
        /// refreshes which controls are visible.
        /// </summary>
        private void SetStyleToCombo(ETextStyleType style, string strImagePath)
        {
            switch (style)
            {
                case ETextStyleType.Normal:
                    SetComboStyleType(ComboStyleType.Normal);
                    break;
                case ETextStyleType.Header_1:
                    SetComboStyleType(ComboStyleType.Header_1);
                    break;
                case ETextStyleType.Header_2:
                    SetComboStyleType(ComboStyleType.Header_2);
                    break;
                case ETextStyleType.Header_3:
                    SetComboStyleType(ComboStyleType.Header_3);
                    break;
                case ETextStyleType.Header_4:
                    SetComboStyleType(ComboStyleType.Header_4);
                    break;
                case ETextStyleType.Em:
                    SetComboStyleType(ComboStyleType.Em);
                    break;
                case ETextStyleType.Strong:
                    SetComboStyleType(ComboStyleType.Strong);
                    break;
                case ETextStyleType.Cite:
                    SetComboStyleType(ComboStyleType.Cite);
                    break;
                case ETextStyleType.Sub:
                    SetComboStyleType(ComboStyleType.Sub);
                    break;
                case ETextStyleType.Sup:
                    SetComboStyleType(ComboStyleType.Sup);
                    break;
                // The three bullet shapes share one main combo entry and differ only in the bullet
                // combo index (0, 1, 2), which GetCurrentListType reads back the same way.
                case ETextStyleType.Disc:
                case ETextStyleType.Circle:
                case ETextStyleType.Square:
                    SetComboStyleType(ComboStyleType.Bullet);
                    switch (style)
                    {
                        case ETextStyleType.Disc:
                            comboBox_TypOdrazek.SelectedIndex = 0;
                            break;
                        case ETextStyleType.Circle:
                            comboBox_TypOdrazek.SelectedIndex = 1;
                            break;
                        case ETextStyleType.Square:
                            comboBox_TypOdrazek.SelectedIndex = 2;
                            break;
                    }
                    break;
                case ETextStyleType.Image:
                    SetComboStyleType(ComboStyleType.Image);
                    // The path is shown as given; UpdateParentList later turns it into a CSS url()
                    // value.
                    textBox_ImagePath.Text = strImagePath;
                    break;
                case ETextStyleType.Decimal:
                case ETextStyleType.LowerRoman:
                case ETextStyleType.UpperRoman:
                    SetComboStyleType(ComboStyleType.Numbering);
                    switch (style)
                    {
                        case ETextStyleType.Decimal:
                            comboBox_TypCislovani.SelectedIndex = 0;
                            break;
                        case ETextStyleType.LowerRoman:
                            comboBox_TypCislovani.SelectedIndex = 1;
                            break;
                        case ETextStyleType.UpperRoman:
                            comboBox_TypCislovani.SelectedIndex = 2;
                            break;
                    }
                    break;
                // Reached for Undefined and for every list type the dialog cannot edit, such as
                // TableCell, DecimalLeadingZero or LowerGreek. The main combo is cleared, and the
                // numbering combo is kept at a valid index.
                default:
                    SetComboStyleType(ComboStyleType.Undefined);
                    if (comboBox_TypCislovani.SelectedIndex < 0)
                        comboBox_TypCislovani.SelectedIndex = 0;
                    break;
            }

            // Visibility depends on the main combo index just set, so this must come after the
            // switch.
            UpdateButtons();
        }

        /// <summary>
        /// Finds the one style shared by every selected element and loads it into the controls. It
        /// returns false only when the selection holds no elements.
        /// </summary>
        private bool LoadData()
        {
            // The selection is read again in SaveData rather than kept, so the two calls must see
            // the same selection.
            var list = Engine.Selection.GetSelectedParagraphTypeElems().ToList();
            if (list.Count < 1)
                return false;

            Debug.Assert(list.Count > 0);
            ETextStyleType type;
            string strImagePath;

            // The first element sets the reference type and image path that every other element is
            // compared against.
            type = GetListTypeFromElement(list[0], out strImagePath);

            // The loop also visits the first element, which always matches itself. Any mismatch
            // turns the result into Undefined; for example, a P next to an H1 clears the style
            // combo.
            foreach (var elem in list)
            {
                string strImagePathTmp;
                if (GetListTypeFromElement(elem, out strImagePathTmp) != type)
                {
                    type = ETextStyleType.Undefined;
                    break;
                }

                // Two image-bullet lists count as the same style only when their purified image
                // paths are equal.
                if (type == ETextStyleType.Image)
                {
                    if (strImagePathTmp != strImagePath)
                    {
                        type = ETextStyleType.Undefined;
                        break;
                    }
                }
            }

            // Both sub-combos get index 0 first, so switching the main combo to bullets or
            // numbering in the dialog always finds a valid sub-choice. SetStyleToCombo may then
            // override one of them.
            comboBox_TypOdrazek.SelectedIndex = 0;
            comboBox_TypCislovani.SelectedIndex = 0;
            SetStyleToCombo(type, strImagePath);
            return true;
        }

        /// <summary>
        /// Applies the current control state to the selection. It does nothing when the controls
        /// resolve to Undefined, which happens when the bullet or numbering sub-combo has no
        /// selection.
        /// </summary>
        private void SaveData()
        {
            var type = GetCurrentListType();
            if (type == ETextStyleType.Undefined)
                return;

            var list = Engine.Selection.GetSelectedParagraphTypeElems().ToList();
            RebuildParagraphsOrLists(list);
        }

        /// <summary>
        /// Maps the main combo index, plus the relevant sub-combo for bullets and numbering, to an
        /// ETextStyleType. Normal has no case of its own and is returned by the fall-through, and a
        /// cleared selection (-1) also falls through to Normal.
        /// </summary>
        private ETextStyleType GetCurrentListType()
        {
            switch (GetComboStyleType())
            {
                case ComboStyleType.Header_1:
                    return ETextStyleType.Header_1;
                case ComboStyleType.Header_2:
                    return ETextStyleType.Header_2;
                case ComboStyleType.Header_3:
                    return ETextStyleType.Header_3;
                case ComboStyleType.Header_4:
                    return ETextStyleType.Header_4;

                case ComboStyleType.Em:
                    return ETextStyleType.Em;
                case ComboStyleType.Strong:
                    return ETextStyleType.Strong;
                case ComboStyleType.Cite:
                    return ETextStyleType.Cite;
                case ComboStyleType.Sub:
                    return ETextStyleType.Sub;
                case ComboStyleType.Sup:
                    return ETextStyleType.Sup;

                case ComboStyleType.Bullet:
                    // Bullet combo indexes 0, 1 and 2 match the order SetStyleToCombo uses for
                    // Disc, Circle and Square; any other index gives Undefined.
                    switch (comboBox_TypOdrazek.SelectedIndex)
                    {
                        case 0:
                            return ETextStyleType.Disc;
                        case 1:
                            return ETextStyleType.Circle;
                        case 2:
                            return ETextStyleType.Square;
                        default:
                            return ETextStyleType.Undefined;
                    }
                case ComboStyleType.Numbering:
                    // Numbering combo indexes 0, 1 and 2 map to Decimal, LowerRoman and
                    // UpperRoman, which is the order SetStyleToCombo writes them in.
                    switch (comboBox_TypCislovani.SelectedIndex)
                    {
                        case 0:
                            return ETextStyleType.Decimal;
                        case 1:
                            return ETextStyleType.LowerRoman;
                        case 2:
                            return ETextStyleType.UpperRoman;
                        default:
                            return ETextStyleType.Undefined;
                    }
                case ComboStyleType.Image:
                    return ETextStyleType.Image;
            }

            return ETextStyleType.Normal;
        }

        /// <summary>
        /// Classifies one selected element by its upper-cased tag name, and for list items by the
        /// computed CSS of the parent list. The image path is output only for image bullets and is
        /// null in every other case.
        /// </summary>
        private ETextStyleType GetListTypeFromElement(IHTMLElement elem, out string strImagePath)
        {
            strImagePath = null;

            switch (elem.tagName.ToUpper())
            {
                case "P":       return ETextStyleType.Normal;
                case "H1":      return ETextStyleType.Header_1;
                case "H2":      return ETextStyleType.Header_2;
                case "H3":      return ETextStyleType.Header_3;
                case "H4":      return ETextStyleType.Header_4;
                case "EM":      return ETextStyleType.Em;
                case "STRONG":  return ETextStyleType.Strong;
                case "CITE":    return ETextStyleType.Cite;
                case "SUB":     return ETextStyleType.Sub;
                case "SUP":     return ETextStyleType.Sup;
                // Table cells get their own type, so a selection that mixes cells with anything
                // else resolves to Undefined in LoadData.
                case "TD":      return ETextStyleType.TableCell;
                case "LI":
                    // An LI's style is read from its parent; if that parent is not UL or OL, the
                    // item is treated as a plain disc bullet.
                    elem = elem.parentElement;
                    var tagName = elem.tagName.ToUpper();
                    if (tagName != "UL" && tagName != "OL")
                        return ETextStyleType.Disc;

                    // A list-style-image value takes precedence over list-style-type; an empty
                    // value or "none" (in any case) skips this branch.
                    var strImage = elem.GetCurrentCssProperty(ECssPropertyType.ListStyleImage);
                    if (!ME.Ut.Text.IsEmpty(strImage))
                    {
                        if (!ME.Ut.Text.EqualNoCase(strImage, "none"))
                        {
                            // The path is purified before it is returned, so LoadData compares and
                            // displays the cleaned form.
                            strImagePath = Path.PurifyPath(strImage);
                            return ETextStyleType.Image;
                        }
                    }

                    // Both "lower-alpha" and "lower-latin" map to LowerLatin, and the same holds
                    // for the upper pair, so either spelling reads back as one style. A value
                    // missing from the table asserts in debug builds and yields Undefined.
                    string strList = elem.GetCurrentCssProperty(ECssPropertyType.ListStyleType);
                    switch (ME.Ut.Text.ToLower(strList))
                    {
                        case "disc":
                            return ETextStyleType.Disc;
                        case "circle":
                            return ETextStyleType.Circle;
                        case "square":
                            return ETextStyleType.Square;
                        case "decimal":
                            return ETextStyleType.Decimal;
                        case "decimal-leading-zero":
                            return ETextStyleType.DecimalLeadingZero;
                        case "lower-roman":
                            return ETextStyleType.LowerRoman;
                        case "upper-roman":
                            return ETextStyleType.UpperRoman;
                        case "lower-greek":
                            return ETextStyleType.LowerGreek;
                        case "lower-alpha":
                        case "lower-latin":
                            return ETextStyleType.LowerLatin;
                        case "upper-alpha":
                        case "upper-latin":
                            return ETextStyleType.UpperLatin;
                        case "hebrew":
                            return ETextStyleType.Hebrew;
                        case "armenian":
                            return ETextStyleType.Armenian;
                        case "georgian":
                            return ETextStyleType.Georgian;
                        case "cjk-ideographic":
                            return ETextStyleType.CjkIdeographic;
                        case "hiragana":
                            return ETextStyleType.Hiragana;
                        case "katakana":
                            return ETextStyleType.Katakana;
                        case "hiragana-iroha":
                            return ETextStyleType.HiraganaIroha;
                        case "katakana-iroha":
                            return ETextStyleType.KatakanaIroha;
                        case "none":
                            return ETextStyleType.None;
                    }

                    Debug.Assert(false);
                    return ETextStyleType.Undefined;
                // A UL element that is itself selected has no single style and yields Undefined;
                // any other unlisted tag asserts and also yields Undefined.
                case "UL":      return ETextStyleType.Undefined;
            }

            Debug.Assert(false);
            return ETextStyleType.Undefined;
        }

        /// <summary>
        /// Returns the CSS list-style keyword for a list type. Image returns "none", so setting the
        /// list-style shorthand resets the type, and UpdateParentList then sets list-style-image on
        /// its own.
        /// </summary>
        private string GetListStyleStr(ETextStyleType type)
        {
            switch (type)
            {
                case ETextStyleType.Disc:
                    return "disc";
                case ETextStyleType.Circle:
                    return "circle";
                case ETextStyleType.Square:
                    return "square";
                case ETextStyleType.Decimal:
                    return "decimal";
                case ETextStyleType.DecimalLeadingZero:
                    return "decimal-leading-zero";
                case ETextStyleType.LowerRoman:
                    return "lower-roman";
                case ETextStyleType.UpperRoman:
                    return "upper-roman";
                case ETextStyleType.LowerGreek:
                    return "lower-greek";
                case ETextStyleType.LowerLatin:
                    return "lower-latin";
                case ETextStyleType.UpperLatin:
                    return "upper-latin";
                case ETextStyleType.Hebrew:
                    return "hebrew";
                case ETextStyleType.Armenian:
                    return "armenian";
                case ETextStyleType.Georgian:
                    return "georgian";
                case ETextStyleType.CjkIdeographic:
                    return "cjk-ideographic";
                case ETextStyleType.Hiragana:
                    return "hiragana";
                case ETextStyleType.Katakana:
                    return "katakana";
                case ETextStyleType.HiraganaIroha:
                    return "hiragana-iroha";
                case ETextStyleType.KatakanaIroha:
                    return "katakana-iroha";
                case ETextStyleType.None:
                case ETextStyleType.Image:
                    return "none";
                default:
                    // Non-list types such as Normal or headings assert in debug builds and return
                    // an empty string.
                    Debug.Assert(false);
                    return "";
            }
        }

        /// <summary>
        /// Decides whether SaveData has to touch the DOM at all. It returns false only when every
        /// element already has the chosen type and none is an image list; for example, all Disc
        /// items with Disc chosen leave the document unchanged.
        /// </summary>
        private bool NeedToChangeHTML(List<IHTMLElement> arrElems)
        {
            ETextStyleType type = GetCurrentListType();
            foreach (var elem in arrElems)
            {
                string strImagePath;
                ETextStyleType elemType = GetListTypeFromElement(elem, out strImagePath);
                if (elemType != type || elemType == ETextStyleType.Image)
                {
                    //the image url could be possibly changed, so it needs to rebuild in every case
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True for OL or UL elements, compared without regard to case.
        /// </summary>
        static private bool IsOLUL(IHTMLElement elem)
        {
            switch (elem.tagName.ToUpper())
            {
                case "OL":
                case "UL":
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Types written as a UL; all others, including every numbering style, are written as an OL
        /// by CreateNewListElement.
        /// </summary>
        private bool IsUnorderedType(ETextStyleType type)
        {
            switch (type)
            {
                case ETextStyleType.Disc:
                case ETextStyleType.Circle:
                case ETextStyleType.Square:
                case ETextStyleType.Image:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Moves one LI out of its list and retags it. If the item is first or last, it is placed
        /// ahead of or after the list; if it is in the middle, the list is split in two around it.
        /// </summary>
        private void MakeParagraphFromListItem(IHTMLElement elem, ComboStyleType type)
        {
            Debug.Assert(elem.tagName.ToUpper() == "LI");
            var node = elem as IHTMLDOMNode;
            var parent = node.parentNode;
            Debug.Assert(parent != null);

            // The first-child check runs first, so an item that is also the only child is moved
            // before its list, and the list, now empty, is removed.
            if (node == parent.firstChild)
            {
                node.InsertMeBefore(parent);
                // removeNode(false) removes the emptied list element itself; it is only called
                // when no children are left.
                if (parent.firstChild == null)
                    parent.removeNode(false);
            }
            else if (node == parent.lastChild)
            {
                node.InsertMeBehind(parent);
                if (parent.firstChild == null)
                    parent.removeNode(false);
            }
            else
            {
                // Middle item: a shallow clone of the list gets all following siblings and the
                // item goes between the two halves. With items A, B, C and B selected, the result
                // is list(A), B, list(C).
                var splitted = parent.cloneNode(false);
                splitted.InsertMeBehind(parent);
                while (node.nextSibling != null)
                {
                    splitted.appendChild(node.nextSibling);
                }
                node.InsertMeBefore(splitted);
            }

            string tagName = GetTagName(type);
            // The type is the main combo value, so it must be a paragraph-like entry for
            // GetTagName to return a tag.
            elem.ChangeElementType(tagName);
        }

        /// <summary>
        /// Creates an empty UL or OL for the current combo type, with its list-style keyword
        /// already set.
        /// </summary>
        private IHTMLElement CreateNewListElement(IHTMLDocument2 doc)
        {
            var type = GetCurrentListType();
            IHTMLElement newElem;
            if (IsUnorderedType(type))
            {
                newElem = doc.createElement("UL");
            }
            else
            {
                newElem = doc.createElement("OL");
            }

            newElem.style.listStyle = GetListStyleStr(type);
            return newElem;
        }

        /// <summary>
        /// Turns a paragraph-like element into an LI. The item joins the list just before it when
        /// there is one; otherwise a new list is inserted in its place.
        /// </summary>
        private void MakeListItemFromParagraph(IHTMLElement elem)
        {
            // ChangeElementType's result replaces elem, so later steps work on the new LI rather
            // than the old element.
            elem = elem.ChangeElementType("LI");

            // When consecutive paragraphs are converted in order, the first creates a list and
            // each later one finds that list as its previous sibling and joins it.
            var listElem = elem.PreviousSyblinkElement();
            if (listElem == null || !IsOLUL(listElem))
            {
                listElem = CreateNewListElement(elem.document as IHTMLDocument2);
                listElem.InsertMeBefore(elem);
            }

            listElem.AppendChild(elem);
            // The list's style is reset even when an existing list is reused, so its prior
            // list-style gives way to the current choice.
            listElem.style.listStyle = GetListStyleStr(GetCurrentListType());
            UpdateParentList(elem);

            // A list directly after the joined list has its content appended, which merges
            // adjacent lists.
            IHTMLElement nextElem = listElem.NextSiblinkElement();
            if (nextElem != null && IsOLUL(nextElem))
            {
                listElem.AppendContent(nextElem);
            }
        }

        /// <summary>
        /// Rewrites the style of the list that contains the given LI. For image bullets it sets
        /// list-style-image from the text box; otherwise it sets it to "none" so an earlier image
        /// does not stay in place.
        /// </summary>
        private void UpdateParentList(IHTMLElement elem)
        {
            Debug.Assert(elem.tagName.ToUpper() == "LI");
            var list = elem.parentElement;
            if (IsOLUL(list))
            {
                ETextStyleType type = GetCurrentListType();
                list.style.listStyle = GetListStyleStr(type);

                if (type == ETextStyleType.Image)
                {
                    list.style.listStyleImage = Path.MakeCssUrl(textBox_ImagePath.Text);
                }
                else
                {
                    list.style.listStyleImage = "none";
                }
            }
        }

        /// <summary>
        /// Maps paragraph-like combo entries to HTML tag names. Bullet, Image, Numbering and
        /// Undefined assert in debug builds and return null.
        /// </summary>
        private string GetTagName(ComboStyleType type)
        {
            switch (type)
            {
                case ComboStyleType.Normal:
                    return "P";
                case ComboStyleType.Header_1:
                    return "H1";
                case ComboStyleType.Header_2:
                    return "H2";
                case ComboStyleType.Header_3:
                    return "H3";
                case ComboStyleType.Header_4:
                    return "H4";
                case ComboStyleType.Em:
                    return "EM";
                case ComboStyleType.Strong:
                    return "STRONG";
                case ComboStyleType.Cite:
                    return "CITE";
                case ComboStyleType.Sub:
                    return "SUB";
                case ComboStyleType.Sup:
                    return "SUP";
            }

            Debug.Assert(false);
            return null;
        }

        /// <summary>
        /// Applies a paragraph-like style to one element: tags that are already paragraph-like are
        /// retagged, list items are moved out of their list, and table cells are left unchanged.
        /// </summary>
        private void RemakeToParagraph(IHTMLElement elem, ComboStyleType type)
        {
            switch (elem.tagName.ToUpper())
            {
                case "P":
                case "H1":
                case "H2":
                case "H3":
                case "H4":
                case "EM":
                case "STRONG":
                case "CITE":
                case "SUB":
                case "SUP":
                    string tagName = GetTagName(type);
                    elem.ChangeElementType(tagName);
                    break;
                case "LI":
                    MakeParagraphFromListItem(elem, type);
                    break;
                case "TD":
                    //this format cannot be applied on cells
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }
        }

        /// <summary>
        /// Applies a list style to one element: paragraph-like tags become items in a neighbouring
        /// or new list, and existing items only get their parent list restyled. SUB, SUP and TD
        /// elements go to the default branch.
        /// </summary>
        private void RemakeToListItem(IHTMLElement elem)
        {
            switch (elem.tagName.ToUpper())
            {
                case "P":
                case "H1":
                case "H2":
                case "H3":
                case "H4":
                case "EM":
                case "STRONG":
                case "CITE":
                    MakeListItemFromParagraph(elem);
                    break;
                case "LI":
                    UpdateParentList(elem);
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }
        }

        /// <summary>
        /// Applies the combo choice to every selected element, in selection order. The order
        /// matters for list building, because each converted paragraph joins the list made by the
        /// element before it.
        /// </summary>
        private void RebuildParagraphsOrLists(List<IHTMLElement> arrElems)
        {
            Debug.Assert(arrElems.Count > 0);

            // The check compares against GetCurrentListType, while the switch below uses the raw
            // combo index.
            if (!NeedToChangeHTML(arrElems))
                return;

            ComboStyleType type = GetComboStyleType();
            switch (type)
            {
                case ComboStyleType.Normal:
                case ComboStyleType.Header_1:
                case ComboStyleType.Header_2:
                case ComboStyleType.Header_3:
                case ComboStyleType.Header_4:
                case ComboStyleType.Em:
                case ComboStyleType.Strong:
                case ComboStyleType.Cite:
                case ComboStyleType.Sub:
                case ComboStyleType.Sup:
                    foreach (var elem in arrElems)
                    {
                        RemakeToParagraph(elem, type);
                    }
                    break;

                case ComboStyleType.Bullet:
                case ComboStyleType.Image:
                case ComboStyleType.Numbering:
                    foreach (var elem in arrElems)
                    {
                        RemakeToListItem(elem);
                    }
                    break;
                // Reached when the main combo has no selection, for example after LoadData found a
                // mixed selection and the user confirmed without choosing.
                default:
                    Debug.Assert(false);
                    break;
            }
        }

        private void ComboBox_TypOdrazek_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void ComboBox_TypCislovani_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the sub-control for the chosen main style and hides the others; the shared label
        /// is relabelled for bullets, numbering or image bullets and hidden for every other style.
        /// </summary>
        private void UpdateButtons()
        {
            switch (GetComboStyleType())
            {
                case ComboStyleType.Bullet:
                    label_TypOdrazek.Text = "Typ odrážek:";
                    label_TypOdrazek.Show();
                    comboBox_TypOdrazek.Show();
                    comboBox_TypCislovani.Hide();
                    textBox_ImagePath.Hide();
                    button_Image.Hide();
                    break;

                case ComboStyleType.Numbering:
                    label_TypOdrazek.Text = "Typ číslování:";
                    label_TypOdrazek.Show();
                    comboBox_TypOdrazek.Hide();
                    comboBox_TypCislovani.Show();
                    textBox_ImagePath.Hide();
                    button_Image.Hide();
                    break;

                case ComboStyleType.Image:
                    label_TypOdrazek.Text = "Obrázek jako odrážka:";
                    label_TypOdrazek.Show();
                    comboBox_TypOdrazek.Hide();
                    comboBox_TypCislovani.Hide();
                    textBox_ImagePath.Show();
                    button_Image.Show();
                    break;

                default:
                    label_TypOdrazek.Hide();
                    comboBox_TypOdrazek.Hide();
                    comboBox_TypCislovani.Hide();
                    textBox_ImagePath.Hide();
                    button_Image.Hide();
                    break;
            }
        }

        /// <summary>
        /// Refreshes visibility and, when comboBox_Styl is at index 1, gives the bullet combo a
        /// default index 0 if it has none.
        /// </summary>
        private void RadioButton_Odrazky_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtons();

            if (comboBox_Styl.SelectedIndex == 1)
            {
                if (comboBox_TypOdrazek.SelectedIndex < 0)
                    comboBox_TypOdrazek.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Refreshes visibility and, when comboBox_Styl is at index 2, gives the numbering combo a
        /// default index 0 if it has none.
        /// </summary>
        private void RadioButton_Cislovani_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtons();

            if (comboBox_Styl.SelectedIndex == 2)
            {
                if (comboBox_TypCislovani.SelectedIndex < 0)
                    comboBox_TypCislovani.SelectedIndex = 0;
            }
        }

        private void RadioButton_Classic_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Runs when the form loads, so the controls match whatever LoadData selected before the
        /// dialog appeared.
        /// </summary>
        private void PropertiesList_Load(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Changing the main style only changes which controls are visible; the DOM is not touched
        /// until SaveData.
        /// </summary>
        private void ComboBox_Styl_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void Button_Image_Click(object sender, EventArgs e)
        {
            // A null result leaves the current path unchanged; any other result replaces the text
            // that UpdateParentList later uses as the bullet image.
            string filename = OpenDialog.AskForImage();
            if (filename == null)
                return;

            textBox_ImagePath.Text = filename;
        }
    }
}
