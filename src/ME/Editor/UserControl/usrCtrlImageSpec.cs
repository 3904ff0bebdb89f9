/*
 * Two WinForms user controls edit the properties of HTML elements. ImageSpec turns a combo box of
 * click actions into an EImageShowType. It loads the show type that a set of img elements share,
 * together with a size limit, and writes the user's choice back to an image through SetShowType.
 * LineProps exposes a border line's style, width and colour; a silver-coloured width box means the
 * width is undetermined and reads as -1. Call LoadDataFrom before SaveDataTo, because SaveDataTo
 * compares the current size limit with the index recorded at load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using mshtml;

using FentaNex.FileFormat.Html;
using ME.Editor.Struct;
using ME.EShop.DataEx;
using ME.Calrora;

namespace ME.Editor.UserControl
{
    #region [ ImageSpec ]
    /// <summary>
    /// Summary description for ImageSpec.
    /// </summary>
    public class ImageSpec : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBox_ActionOnClick;
        private System.Windows.Forms.Label label_Omezit;
        private System.Windows.Forms.Label label_Bodu;
        private System.Windows.Forms.ComboBox comboBox_SizeLimit;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

        /// <summary>
        /// Working value for LoadDataFrom: it holds the show type common to all loaded images, or
        /// Nedefinováno when they differ.
        /// </summary>
        private EImageShowType eShowType;

        /// <summary>
        /// Combo indexes 0, 1 and 2 map to the three show types in item order. Any other index,
        /// including -1 for no selection, reads as Nedefinováno, and the setter maps Nedefinováno
        /// back to -1, which clears the selection.
        /// </summary>
        public EImageShowType ShowType {
            get {
                switch (this.comboBox_ActionOnClick.SelectedIndex) {
                    case 0: return EImageShowType.Nezvětšovat;
                    case 1: return EImageShowType.ObrázekVNovémOkně;
                    case 2: return EImageShowType.ObrázekModerně;
                    default: return EImageShowType.Nedefinováno;
                }
            }
            set {
                int nIndex;
                switch (value) {
                    case EImageShowType.Nezvětšovat: nIndex = 0; break;
                    case EImageShowType.ObrázekVNovémOkně: nIndex = 1; break;
                    case EImageShowType.ObrázekModerně: nIndex = 2; break;
                    default: nIndex = -1; break;
                }
                this.comboBox_ActionOnClick.SelectedIndex = nIndex;
            }
        }

        /// <summary>
        /// Size-limit index recorded by LoadDataFrom. The initial -2 never equals a real
        /// SelectedIndex, which is -1 or higher, so SaveDataTo treats the limit as changed until a
        /// load has happened.
        /// </summary>
        private int
            nLastSelectedSizeLimitIndex = -2;
        public ImageSpec()
        {
            this.InitializeComponent();
            this.Clear();
        }

        public void Clear()
        {
            // Index 2 is "1024x768" in the item list, the default size limit.
            this.comboBox_SizeLimit.SelectedIndex = 2;
        }

        public void SetBase()
        {
        }

        /// <summary>
        /// Only the first image supplies the size limit; the show type is compared across all
        /// images. For example, types A, A, B give Nedefinováno. An empty sequence leaves the type
        /// at Nezvětšovat and the recorded index unchanged.
        /// </summary>
        public void LoadDataFrom(IEnumerable<IHTMLImgElement> arrImgElems)
        {
            bool bFirstElem = true;
            this.eShowType = EImageShowType.Nezvětšovat;
            string sSizeLimit;
            foreach (IHTMLImgElement img in arrImgElems) {
                var r = img.DetectShowType();
                if (bFirstElem) {
                    this.eShowType = r;
                    // A missing or non-string attribute gives null, which falls to the default
                    // case. Any text outside the five item strings shows as "Neomezovat".
                    sSizeLimit = img.AsElement().getAttribute("SizeLimit", 0) as string;
                    switch (sSizeLimit) {
                        case "640x480":
                        case "800x600":
                        case "1024x768":
                        case "1600x1200":
                        case "Neomezovat":
                            this.comboBox_SizeLimit.Text = sSizeLimit;
                            break;
                        default:
                            this.comboBox_SizeLimit.Text = "Neomezovat";
                            break;
                    }
                    bFirstElem = false;
                } else if (this.eShowType != r) {
                    this.eShowType = EImageShowType.Nedefinováno;
                    // The break skips the recording step for this element, but the first element
                    // already recorded the index.
                    break;
                }
                // This runs on each matching element, but only the first one sets the text, so the
                // recorded index is the same each time.
                this.nLastSelectedSizeLimitIndex = this.comboBox_SizeLimit.SelectedIndex;
            }
            // Pushing the result into the combo also fires its SelectedIndexChanged handler, which
            // refreshes which size controls are enabled.
            this.ShowType = this.eShowType;
        }

        public void SaveDataTo(
            IHTMLImgElement img,
            bool bURLHasChanged,
            bool bIsNew,
            ImageOriginal imgOrig
            )
        {
            var eShowType = ShowType;
            // A new image left at "none" is upgraded to the modern viewer when it is displayed
            // more than 10 points smaller than its original in both dimensions. Example: shown at
            // 300x200 with an original of 640x480, 310 < 640 and 210 < 480, so it is upgraded. At
            // 630x200 it stays unchanged.
            if (bIsNew && ShowType == EImageShowType.Nezvětšovat) {
                if (
                    img.width + 10 < imgOrig.Width &&
                    img.height + 10 < imgOrig.Height
                    )
                    eShowType = EImageShowType.ObrázekModerně;
            }
            // Nedefinováno matches no case, so the image is left untouched.
            switch (eShowType) {
                case EImageShowType.Nezvětšovat:
                    img.SetShowType(imgOrig, EImageShowType.Nezvětšovat);
                    break;
                case EImageShowType.ObrázekVNovémOkně:
                    img.SetShowType(imgOrig, EImageShowType.ObrázekVNovémOkně);
                    break;
                case EImageShowType.ObrázekModerně:
                    // If the URL changed or the size-limit selection differs from the one loaded,
                    // the image is first reset to the plain type, so the modern setup is rebuilt
                    // from that state instead of kept.
                    if (
                        bURLHasChanged ||
                        this.nLastSelectedSizeLimitIndex != this.comboBox_SizeLimit.SelectedIndex
                        )
                        img.SetShowType(imgOrig, EImageShowType.Nezvětšovat);
                    if (img != null)
                        System.Diagnostics.Debug.WriteLine("SaveDataTo: SRC: " + img.src);
                    img.SetShowType(imgOrig, EImageShowType.ObrázekModerně);
                    break;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label_Bodu = new System.Windows.Forms.Label();
            this.label_Omezit = new System.Windows.Forms.Label();
            this.comboBox_ActionOnClick = new System.Windows.Forms.ComboBox();
            this.comboBox_SizeLimit = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label_Bodu);
            this.groupBox1.Controls.Add(this.label_Omezit);
            this.groupBox1.Controls.Add(this.comboBox_ActionOnClick);
            this.groupBox1.Controls.Add(this.comboBox_SizeLimit);
            this.groupBox1.Location = new System.Drawing.Point(16, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(288, 144);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Akce při kliknutí na obrázek";
            this.groupBox1.Enter += new System.EventHandler(this.GroupBox1_Enter);
            // 
            // label_Bodu
            // 
            this.label_Bodu.Location = new System.Drawing.Point(184, 96);
            this.label_Bodu.Name = "label_Bodu";
            this.label_Bodu.Size = new System.Drawing.Size(48, 16);
            this.label_Bodu.TabIndex = 3;
            this.label_Bodu.Text = "bodů";
            // 
            // label_Omezit
            // 
            this.label_Omezit.Location = new System.Drawing.Point(24, 80);
            this.label_Omezit.Name = "label_Omezit";
            this.label_Omezit.Size = new System.Drawing.Size(176, 16);
            this.label_Omezit.TabIndex = 2;
            this.label_Omezit.Text = "Omezit velikost obrázku na:";
            this.label_Omezit.Click += new System.EventHandler(this.Label1_Click);
            // 
            // comboBox_ActionOnClick
            // 
            this.comboBox_ActionOnClick.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ActionOnClick.Items.AddRange(new object[] {
            "Žádná",
            "Otevřít obrázek v novém okně",
            "Otevřít obrázek moderním způsobem"});
            this.comboBox_ActionOnClick.Location = new System.Drawing.Point(24, 32);
            this.comboBox_ActionOnClick.Name = "comboBox_ActionOnClick";
            this.comboBox_ActionOnClick.Size = new System.Drawing.Size(240, 21);
            this.comboBox_ActionOnClick.TabIndex = 0;
            this.comboBox_ActionOnClick.SelectedIndexChanged += new System.EventHandler(this.ComboBox_ActionOnClick_SelectedIndexChanged);
            // 
            // comboBox_SizeLimit
            // 
            this.comboBox_SizeLimit.Items.AddRange(new object[] {
            "640x480",
            "800x600",
            "1024x768",
            "1600x1200",
            "Neomezovat"});
            this.comboBox_SizeLimit.Location = new System.Drawing.Point(24, 96);
            this.comboBox_SizeLimit.Name = "comboBox_SizeLimit";
            this.comboBox_SizeLimit.Size = new System.Drawing.Size(152, 21);
            this.comboBox_SizeLimit.TabIndex = 1;
            // 
            // ImageSpec
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "ImageSpec";
            this.Size = new System.Drawing.Size(440, 280);
            this.Load += new System.EventHandler(this.ImageSpec_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// The size-limit label and combo are enabled only for index 1 (new window) and index 2
        /// (modern). Index 0 and no selection (-1) disable them.
        /// </summary>
        private void UpdateControls()
        {
            bool bEnabled = false;
            switch (this.comboBox_ActionOnClick.SelectedIndex) {
                case 1:
                case 2:
                    bEnabled = true;
                    break;
            }

            this.label_Bodu.Enabled = bEnabled;
            this.label_Omezit.Enabled = bEnabled;
            this.comboBox_SizeLimit.Enabled = bEnabled;
        }

        private void ImageSpec_Load(object sender, System.EventArgs e)
        {
        }

        private void GroupBox1_Enter(object sender, System.EventArgs e)
        {
        }

        private void Label1_Click(object sender, System.EventArgs e)
        {
        }

        private void ComboBox_ActionOnClick_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateControls();
        }

    }
    #endregion

    #region [ LineProps ]
    /// <summary>
    /// Summary description for LineProps.
    /// </summary>
    public class LineProps : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ComboBox comboBox_Style;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label_Bodu;
        private System.Windows.Forms.NumericUpDown numericUpDown_Width;
        private System.Windows.Forms.Label label_Tloustka;
        private System.Windows.Forms.Label label_Barva;
        /// <summary>
        /// Colour picker; SetBase forwards the engine to it.
        /// </summary>
        ColorProps usrCtrlColorProps;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;


        public LineProps()
        {
            InitializeComponent();
        }

        public void SetBase(WebEngine engine)
        {
            usrCtrlColorProps.SetBase(engine);
        }

        /// <summary>
        /// A width of exactly 0 forces None. An undetermined width (-1) does not, so the selected
        /// style is returned.
        /// </summary>
        public ME.Editor.Struct.StyleBorder.LineStyle StyleToOutput {
            get {
                if (this.LineWidth == 0) return StyleBorder.LineStyle.None;
                else return Style;
            }
        }
        /// <summary>
        /// Unchecked casts in both directions, so the combo's item order must match the LineStyle
        /// numeric values. With no selection the getter returns the enum value -1.
        /// </summary>
        public ME.Editor.Struct.StyleBorder.LineStyle Style {
            get {
                return (ME.Editor.Struct.StyleBorder.LineStyle)comboBox_Style.SelectedIndex;
            }
            set {
                comboBox_Style.SelectedIndex = (int)value;
            }
        }
        /// <summary>
        /// Call this after loading the width, so a zero-width border shows as no line.
        /// </summary>
        public void NormalizeAfterLoad()
        {
            if (this.LineWidth == 0) this.Style = StyleBorder.LineStyle.None;
        }

        /// <summary>
        /// The counterpart of StyleToOutput: style None always yields width 0, whatever the box
        /// holds.
        /// </summary>
        public decimal LineWidthToOutput {
            get {
                if (Style == StyleBorder.LineStyle.None) return 0;
                else return LineWidth;
            }

        }

        /// <summary>
        /// A Silver foreground marks an undetermined width, for example when the loaded elements
        /// differ, and the getter then returns -1. The WindowText colour means the box holds a real
        /// value.
        /// </summary>
        public decimal LineWidth {
            get {
                if (numericUpDown_Width.ForeColor != Color.Silver)
                    return numericUpDown_Width.Value;
                else
                    return -1;
            }
            set {
                if (value >= 0) {
                    Ut.WinForm.SafeSetValue(numericUpDown_Width, value);
                    numericUpDown_Width.ForeColor = SystemColors.WindowText;
                }
                else {
                    // Setting Value can fire ValueChanged, which resets the colour to WindowText.
                    // The Silver colour must therefore be assigned after Value, or the marker
                    // would be lost.
                    numericUpDown_Width.Value = 1;
                    numericUpDown_Width.ForeColor = Color.Silver;
                }
            }
        }

        public Color? LineColor {
            get { return this.usrCtrlColorProps.ColorValue; }
            set { this.usrCtrlColorProps.ColorValue = value; }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox_Style = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label_Bodu = new System.Windows.Forms.Label();
            this.numericUpDown_Width = new System.Windows.Forms.NumericUpDown();
            this.label_Tloustka = new System.Windows.Forms.Label();
            this.label_Barva = new System.Windows.Forms.Label();
            this.usrCtrlColorProps = new ColorProps();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Width)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBox_Style
            // 
            this.comboBox_Style.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Style.Items.AddRange(new object[] {
            "-- žádná --",
            "Souvislá",
            "Tečkovaná",
            "Čárkovaná",
            "Dvojitá",
            "Rýha",
            "Plastická",
            "Vmačknutý střed",
            "Vystouplý střed"});
            this.comboBox_Style.Location = new System.Drawing.Point(56, 0);
            this.comboBox_Style.MaxDropDownItems = 20;
            this.comboBox_Style.Name = "comboBox_Style";
            this.comboBox_Style.Size = new System.Drawing.Size(112, 21);
            this.comboBox_Style.TabIndex = 23;
            this.comboBox_Style.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Style_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 16);
            this.label7.TabIndex = 22;
            this.label7.Text = "Čára:";
            // 
            // label_Bodu
            // 
            this.label_Bodu.Location = new System.Drawing.Point(112, 32);
            this.label_Bodu.Name = "label_Bodu";
            this.label_Bodu.Size = new System.Drawing.Size(32, 16);
            this.label_Bodu.TabIndex = 26;
            this.label_Bodu.Text = "bodů";
            // 
            // numericUpDown_Width
            // 
            this.numericUpDown_Width.Location = new System.Drawing.Point(56, 32);
            this.numericUpDown_Width.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown_Width.Name = "numericUpDown_Width";
            this.numericUpDown_Width.Size = new System.Drawing.Size(48, 20);
            this.numericUpDown_Width.TabIndex = 25;
            this.numericUpDown_Width.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Width.ValueChanged += new System.EventHandler(this.NumericUpDown_Width_ValueChanged);
            this.numericUpDown_Width.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_Width_KeyPress);
            // 
            // label_Tloustka
            // 
            this.label_Tloustka.Location = new System.Drawing.Point(0, 32);
            this.label_Tloustka.Name = "label_Tloustka";
            this.label_Tloustka.Size = new System.Drawing.Size(56, 16);
            this.label_Tloustka.TabIndex = 24;
            this.label_Tloustka.Text = "Tloušťka:";
            // 
            // label_Barva
            // 
            this.label_Barva.Location = new System.Drawing.Point(0, 64);
            this.label_Barva.Name = "label_Barva";
            this.label_Barva.Size = new System.Drawing.Size(48, 16);
            this.label_Barva.TabIndex = 20;
            this.label_Barva.Text = "Barva:";
            // 
            // usrCtrlColorProps
            // 
            this.usrCtrlColorProps.ColorValue = null;
            this.usrCtrlColorProps.Location = new System.Drawing.Point(48, 56);
            this.usrCtrlColorProps.Name = "usrCtrlColorProps";
            this.usrCtrlColorProps.Size = new System.Drawing.Size(64, 32);
            this.usrCtrlColorProps.TabIndex = 27;
            this.usrCtrlColorProps.Load += new System.EventHandler(this.UsrCtrlColorProps_Load);
            // 
            // LineProps
            // 
            this.Controls.Add(this.usrCtrlColorProps);
            this.Controls.Add(this.comboBox_Style);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label_Bodu);
            this.Controls.Add(this.numericUpDown_Width);
            this.Controls.Add(this.label_Tloustka);
            this.Controls.Add(this.label_Barva);
            this.Name = "LineProps";
            this.Size = new System.Drawing.Size(176, 88);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Width)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Index 0, the "none" item, hides the width, colour and their labels. Any other index,
        /// including -1, shows them.
        /// </summary>
        private void UpdateControls()
        {
            if (this.comboBox_Style.SelectedIndex == 0) {
                this.label_Tloustka.Hide();
                this.label_Bodu.Hide();
                this.label_Barva.Hide();
                this.numericUpDown_Width.Hide();
                this.usrCtrlColorProps.Hide();
            }
            else {
                this.label_Tloustka.Show();
                this.label_Bodu.Show();
                this.label_Barva.Show();
                this.numericUpDown_Width.Show();
                this.usrCtrlColorProps.Show();
            }
        }

        private void ComboBox_Style_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateControls();
        }

        private void NumericUpDown_Width_ValueChanged(object sender, System.EventArgs e)
        {
            // Any edit by value change or keystroke removes the silver marker, so LineWidth starts
            // returning the box's value.
            numericUpDown_Width.ForeColor = SystemColors.WindowText;
        }
        private void NumericUpDown_Width_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            numericUpDown_Width.ForeColor = SystemColors.WindowText;
        }


        private void UsrCtrlColorProps_Load(object sender, System.EventArgs e)
        {

        }
    }
    #endregion
}
