/*
 * Edits the background of a list of HTML elements: a type (transparent, colour, image, or image
 * with colour), a colour through the nested ColorProps control, an image path, a repeat mode and a
 * horizontal and vertical position. SetBase must run first because it creates the shared styleData
 * and the image registry reference. LoadDataFrom then fills styleData from the elements and pushes
 * it into the controls, and SaveDataTo reads the controls back into styleData before writing it to
 * the elements. Every control change calls UpdateControls, which enables or hides the dependent
 * controls.
 */
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using IO = FentaNex.IO;

namespace ME.Editor.UserControl
{
    internal class Background : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set by SetBase and used only in SaveFromDialog to register the chosen image, so saving
        /// an image before SetBase fails on a null reference.
        /// </summary>
        private ME.EShop.Images    IImages;

        /// <summary>
        /// Created in SetBase and reused by every later load and save, so values the dialog does
        /// not save (for example repeat and position in colour-only mode) carry over from the last
        /// load.
        /// </summary>
        Struct.StyleBackground styleData;

        ColorProps  usrCtrlColorProps;

        private System.Windows.Forms.GroupBox groupBox_Obrazek;
        private System.Windows.Forms.Button button_BackgroundImage;
        private System.Windows.Forms.TextBox textBox_BackgroundImageURL;
        private System.Windows.Forms.ComboBox comboBox_BackgroundRepeat;
        private System.Windows.Forms.Label label_Tapetovani;
        private System.Windows.Forms.Label label_ZeSouboru;
        private System.Windows.Forms.NumericUpDown numericUpDown_VertPosition;
        private System.Windows.Forms.NumericUpDown numericUpDown_HorizPosition;
        private System.Windows.Forms.ComboBox comboBox_VertPosition;
        private System.Windows.Forms.Label label_Svisle;
        private System.Windows.Forms.Label label_Vodorovne;
        private System.Windows.Forms.ComboBox comboBox_HorizPosition;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The selected index packs two flags: 1 means colour and 2 means image. So 0 is
        /// transparent, 1 is colour, 2 is image and 3 is image plus colour, which UsingColor and
        /// UsingImage decode.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_TypPozadi;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;
        private System.Windows.Forms.GroupBox groupBox_Color;

        internal Background()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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



        #region Kod Windows Form Designeru
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Background));
            this.groupBox_Obrazek = new System.Windows.Forms.GroupBox();
            this.textBox_BackgroundImageURL = new System.Windows.Forms.TextBox();
            this.comboBox_BackgroundRepeat = new System.Windows.Forms.ComboBox();
            this.label_Tapetovani = new System.Windows.Forms.Label();
            this.label_ZeSouboru = new System.Windows.Forms.Label();
            this.button_BackgroundImage = new System.Windows.Forms.Button();
            this.numericUpDown_VertPosition = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_HorizPosition = new System.Windows.Forms.NumericUpDown();
            this.comboBox_VertPosition = new System.Windows.Forms.ComboBox();
            this.label_Svisle = new System.Windows.Forms.Label();
            this.label_Vodorovne = new System.Windows.Forms.Label();
            this.comboBox_HorizPosition = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_TypPozadi = new System.Windows.Forms.ComboBox();
            this.usrCtrlColorProps = new ColorProps();
            this.groupBox_Color = new System.Windows.Forms.GroupBox();
            this.groupBox_Obrazek.SuspendLayout();
            this.numericUpDown_VertPosition.BeginInit();
            this.numericUpDown_HorizPosition.BeginInit();
            this.groupBox_Color.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Obrazek
            // 
            this.groupBox_Obrazek.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                            this.textBox_BackgroundImageURL,
                                                                                            this.comboBox_BackgroundRepeat,
                                                                                            this.label_Tapetovani,
                                                                                            this.label_ZeSouboru,
                                                                                            this.button_BackgroundImage,
                                                                                            this.numericUpDown_VertPosition,
                                                                                            this.numericUpDown_HorizPosition,
                                                                                            this.comboBox_VertPosition,
                                                                                            this.label_Svisle,
                                                                                            this.label_Vodorovne,
                                                                                            this.comboBox_HorizPosition});
            this.groupBox_Obrazek.Location = new System.Drawing.Point(24, 80);
            this.groupBox_Obrazek.Name = "groupBox_Obrazek";
            this.groupBox_Obrazek.Size = new System.Drawing.Size(392, 176);
            this.groupBox_Obrazek.TabIndex = 31;
            this.groupBox_Obrazek.TabStop = false;
            this.groupBox_Obrazek.Text = "Obrázek";
            // 
            // textBox_BackgroundImageURL
            // 
            this.textBox_BackgroundImageURL.Location = new System.Drawing.Point(96, 32);
            this.textBox_BackgroundImageURL.Name = "textBox_BackgroundImageURL";
            this.textBox_BackgroundImageURL.Size = new System.Drawing.Size(256, 20);
            this.textBox_BackgroundImageURL.TabIndex = 10;
            this.textBox_BackgroundImageURL.Text = "";
            this.textBox_BackgroundImageURL.TextChanged += new System.EventHandler(this.TextBox_BackgroundImageURL_TextChanged);
            // 
            // comboBox_BackgroundRepeat
            // 
            this.comboBox_BackgroundRepeat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_BackgroundRepeat.Items.AddRange(new object[] {
                                                                           "Plošně",
                                                                           "Vodorovně",
                                                                           "Svisle",
                                                                           "-- netapetovat --"});
            this.comboBox_BackgroundRepeat.Location = new System.Drawing.Point(96, 64);
            this.comboBox_BackgroundRepeat.Name = "comboBox_BackgroundRepeat";
            this.comboBox_BackgroundRepeat.Size = new System.Drawing.Size(176, 21);
            this.comboBox_BackgroundRepeat.TabIndex = 8;
            this.comboBox_BackgroundRepeat.SelectedIndexChanged += new System.EventHandler(this.ComboBox_BackgroundRepeat_SelectedIndexChanged);
            // 
            // label_Tapetovani
            // 
            this.label_Tapetovani.Location = new System.Drawing.Point(24, 64);
            this.label_Tapetovani.Name = "label_Tapetovani";
            this.label_Tapetovani.Size = new System.Drawing.Size(64, 16);
            this.label_Tapetovani.TabIndex = 9;
            this.label_Tapetovani.Text = "Tapetování:";
            // 
            // label_ZeSouboru
            // 
            this.label_ZeSouboru.Location = new System.Drawing.Point(24, 32);
            this.label_ZeSouboru.Name = "label_ZeSouboru";
            this.label_ZeSouboru.Size = new System.Drawing.Size(48, 16);
            this.label_ZeSouboru.TabIndex = 11;
            this.label_ZeSouboru.Text = "Soubor:";
            // 
            // button_BackgroundImage
            // 
            this.button_BackgroundImage.Image = ((System.Drawing.Image)(resources.GetObject("button_BackgroundImage.Image")));
            this.button_BackgroundImage.Location = new System.Drawing.Point(352, 32);
            this.button_BackgroundImage.Name = "button_BackgroundImage";
            this.button_BackgroundImage.Size = new System.Drawing.Size(20, 20);
            this.button_BackgroundImage.TabIndex = 12;
            this.button_BackgroundImage.Click += new System.EventHandler(this.Button_BackgroundImage_Click);
            // 
            // numericUpDown_VertPosition
            // 
            this.numericUpDown_VertPosition.Location = new System.Drawing.Point(320, 128);
            this.numericUpDown_VertPosition.Name = "numericUpDown_VertPosition";
            this.numericUpDown_VertPosition.Size = new System.Drawing.Size(48, 20);
            this.numericUpDown_VertPosition.TabIndex = 19;
            this.numericUpDown_VertPosition.Value = new System.Decimal(new int[] {
                                                                                     3,
                                                                                     0,
                                                                                     0,
                                                                                     0});
            // 
            // numericUpDown_HorizPosition
            // 
            this.numericUpDown_HorizPosition.Location = new System.Drawing.Point(112, 128);
            this.numericUpDown_HorizPosition.Name = "numericUpDown_HorizPosition";
            this.numericUpDown_HorizPosition.Size = new System.Drawing.Size(56, 20);
            this.numericUpDown_HorizPosition.TabIndex = 18;
            this.numericUpDown_HorizPosition.Value = new System.Decimal(new int[] {
                                                                                      4,
                                                                                      0,
                                                                                      0,
                                                                                      0});
            // 
            // comboBox_VertPosition
            // 
            this.comboBox_VertPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_VertPosition.Items.AddRange(new object[] {
                                                                       "Nahoru",
                                                                       "Na střed",
                                                                       "Dolů",
                                                                       "% odshora",
                                                                       "mm odshora"});
            this.comboBox_VertPosition.Location = new System.Drawing.Point(232, 128);
            this.comboBox_VertPosition.Name = "comboBox_VertPosition";
            this.comboBox_VertPosition.Size = new System.Drawing.Size(88, 21);
            this.comboBox_VertPosition.TabIndex = 17;
            this.comboBox_VertPosition.SelectedIndexChanged += new System.EventHandler(this.ComboBox_VertPosition_SelectedIndexChanged);
            // 
            // label_Svisle
            // 
            this.label_Svisle.Location = new System.Drawing.Point(232, 112);
            this.label_Svisle.Name = "label_Svisle";
            this.label_Svisle.Size = new System.Drawing.Size(112, 16);
            this.label_Svisle.TabIndex = 16;
            this.label_Svisle.Text = "Umístit svisle:";
            // 
            // label_Vodorovne
            // 
            this.label_Vodorovne.Location = new System.Drawing.Point(24, 112);
            this.label_Vodorovne.Name = "label_Vodorovne";
            this.label_Vodorovne.Size = new System.Drawing.Size(112, 16);
            this.label_Vodorovne.TabIndex = 15;
            this.label_Vodorovne.Text = "Umístit vodorovně:";
            // 
            // comboBox_HorizPosition
            // 
            this.comboBox_HorizPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_HorizPosition.Items.AddRange(new object[] {
                                                                        "Vlevo",
                                                                        "Na střed",
                                                                        "Vpravo",
                                                                        "% zleva",
                                                                        "mm zleva"});
            this.comboBox_HorizPosition.Location = new System.Drawing.Point(24, 128);
            this.comboBox_HorizPosition.Name = "comboBox_HorizPosition";
            this.comboBox_HorizPosition.Size = new System.Drawing.Size(88, 21);
            this.comboBox_HorizPosition.TabIndex = 13;
            this.comboBox_HorizPosition.SelectedIndexChanged += new System.EventHandler(this.ComboBox_HorizPosition_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 29;
            this.label1.Text = "Typ pozadí:";
            // 
            // comboBox_TypPozadi
            // 
            this.comboBox_TypPozadi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TypPozadi.Items.AddRange(new object[] {
                                                                    "-- průhledné --",
                                                                    "Barevná plocha",
                                                                    "Obrázek",
                                                                    "Obrázek a barevná plocha kolem"});
            this.comboBox_TypPozadi.Location = new System.Drawing.Point(24, 32);
            this.comboBox_TypPozadi.Name = "comboBox_TypPozadi";
            this.comboBox_TypPozadi.Size = new System.Drawing.Size(192, 21);
            this.comboBox_TypPozadi.TabIndex = 28;
            this.comboBox_TypPozadi.SelectedIndexChanged += new System.EventHandler(this.ComboBox_TypPozadi_SelectedIndexChanged);
            //
            // usrCtrlColorProps
            // 
            this.usrCtrlColorProps.Location = new System.Drawing.Point(24, 16);
            this.usrCtrlColorProps.Name = "usrCtrlColorProps";
            this.usrCtrlColorProps.Size = new System.Drawing.Size(64, 32);
            this.usrCtrlColorProps.TabIndex = 33;
            this.groupBox_Color.Controls.AddRange(new Control[]{this.usrCtrlColorProps});
            // 
            // groupBox_Color
            // 
            this.groupBox_Color.Location = new System.Drawing.Point(296, 16);
            this.groupBox_Color.Name = "groupBox_Color";
            this.groupBox_Color.Size = new System.Drawing.Size(120, 56);
            this.groupBox_Color.TabIndex = 34;
            this.groupBox_Color.TabStop = false;
            this.groupBox_Color.Text = "Barva";
            // 
            // Background
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBox_Color,
                                                                          this.comboBox_TypPozadi,
                                                                          this.groupBox_Obrazek,
                                                                          this.label1});
            this.Name = "Background";
            this.Size = new System.Drawing.Size(440, 280);
            this.Load += new System.EventHandler(this.Background_Load);
            this.groupBox_Obrazek.ResumeLayout(false);
            this.numericUpDown_VertPosition.EndInit();
            this.numericUpDown_HorizPosition.EndInit();
            this.groupBox_Color.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        //---------------------- SetBase -------------------------
        internal void SetBase(WebEngine engine)
        {
            // The nested colour control gets the same engine, so it must be set up here before
            // LoadDataFrom assigns its ColorValue.
            IImages = engine.Images;

            styleData = new ME.Editor.Struct.StyleBackground();
            this.usrCtrlColorProps.SetBase(engine);
        }

        //---------------------- LoadDataFrom -------------------------
        internal void LoadDataFrom(List<mshtml.IHTMLElement> arrElems)
        {
            // The elements are parsed into the shared styleData first, then copied into the
            // controls.
            styleData.LoadDataFrom(arrElems);
            LoadToDialog(styleData);
        }

        //---------------------- SaveDataTo -------------------------
        internal void SaveDataTo(List<mshtml.IHTMLElement> arrElems)
        {
            // The controls are copied into styleData first, so the elements receive what the
            // dialog currently shows.
            SaveFromDialog(styleData);
            styleData.SaveDataTo(arrElems);
        }

        //---------------------- LoadToDialog -------------------------
        private void LoadToDialog(Struct.StyleBackground data)
        {
            bool    bColorBack = data.backColor != Color.Transparent;
            this.usrCtrlColorProps.ColorValue = data.backColor;

            // Only null counts as no image. An empty string still selects an image type.
            bool    bImage    = data.strImageURI != null;
            this.textBox_BackgroundImageURL.Text = data.strImageURI;
            // The enum values are cast straight to item indexes, so their order must match the
            // order of the designer items.
            this.comboBox_BackgroundRepeat.SelectedIndex = (int)data.eRepeat;

            this.comboBox_HorizPosition.SelectedIndex = (int)data.ePositionTypeX;
            // The NumericUpDown Value setter throws if the value is outside Minimum..Maximum,
            // which the designer leaves at the defaults of 0 and 100.
            this.numericUpDown_HorizPosition.Value    = data.dPositionX;
            this.comboBox_VertPosition.SelectedIndex  = (int)data.ePositionTypeY;
            this.numericUpDown_VertPosition.Value     = data.dPositionY;

            // When the loaded URIs disagree, the type is left unselected (-1). UsingColor and
            // UsingImage then both return false, and UpdateControls disables the colour and image
            // groups.
            if( ! data.bURIMismatch )
            {
                // Example: an image with a non-transparent colour gives 2 + 1 = 3, "Obrázek a
                // barevná plocha kolem".
                int     sel = 0;
                if( bImage )
                    sel += 2;
                if( bColorBack )
                    sel += 1;

                this.comboBox_TypPozadi.SelectedIndex = sel;
            }
            else
                this.comboBox_TypPozadi.SelectedIndex = -1;

            UpdateControls();
        }

        //---------------------- SaveFromDialog -------------------------
        private void SaveFromDialog(Struct.StyleBackground data)
        {
            // A null ColorValue in a colour mode is saved as transparent, the same as a mode
            // without colour.
            if( UsingColor()  &&  this.usrCtrlColorProps.ColorValue != null )
                data.backColor = (Color)(this.usrCtrlColorProps.ColorValue);
            else
                data.backColor = Color.Transparent;

            if( UsingImage() )
            {
                string        strURI     = this.textBox_BackgroundImageURL.Text.Trim();
                // Registration runs outside the try, so only a failure in GetImgSrc is caught.
                // That failure is reported to the user and leaves strImageURI at its previous
                // value.
                ME.EShop.Image  objImage   = this.IImages.RegisterImage_OriginalOrLocalMatch(strURI);
                try
                {
                    data.strImageURI = objImage.GetImgSrc();
                }
                catch( System.Exception e )
                {
                    ME.Ut.Message.Error(e);
                }

                // An unselected combo (-1) is cast to the enum unchanged.
                data.eRepeat = (Struct.StyleBackground.TypeRepeat) this.comboBox_BackgroundRepeat.SelectedIndex;

                data.ePositionTypeX = (Struct.StyleBackground.TypeHorizPosition) this.comboBox_HorizPosition.SelectedIndex;
                data.dPositionX     = this.numericUpDown_HorizPosition.Value;
                data.ePositionTypeY = (Struct.StyleBackground.TypeVertPosition)  this.comboBox_VertPosition.SelectedIndex;
                data.dPositionY     = this.numericUpDown_VertPosition.Value;
            }
            else
            {
                // Leaving image mode also clears the mismatch flag, so the next LoadToDialog
                // selects a type again.
                data.strImageURI   = null;
                data.bURIMismatch  = false;
            }
        }

        //---------------------- UsingColor -------------------------
        private bool  UsingColor()
        {
            // In C#, -1 % 2 is -1, so an unselected type counts as no colour.
            bool   bBack  =  this.comboBox_TypPozadi.SelectedIndex % 2 == 1;
            return(bBack);
        }

        //---------------------- UsingImage -------------------------
        private bool  UsingImage()
        {
            bool   bImage =  this.comboBox_TypPozadi.SelectedIndex > 1;
            return(bImage);
        }

        //---------------------- UpdateControls -------------------------
        private void UpdateControls()
        {
            // The colour group depends only on the type bit and not on the image path.
            this.groupBox_Color.Enabled   = UsingColor();

            bool   bImage = UsingImage();
            bool   bURL = false;
            if( ! bImage )
            {
                this.groupBox_Obrazek.Enabled = false;  bURL = false;
            }
            else
            {
                this.groupBox_Obrazek.Enabled = true;
                string   str = this.textBox_BackgroundImageURL.Text;
                if( str.StartsWith("\"")  &&  str.EndsWith("\"") )
                    str = ME.Ut.Text.TrimQuotes(str);
                if( str.StartsWith("file:///") )
                    str = str.Substring(8);
                else if( str.StartsWith("file://") )
                    str = str.Substring(7);
                // The repeat and position controls are enabled only when the text names an
                // existing file, so a non-file URL disables them.
                if( str.Length > 0  &&  IO.File.Exists(str) )
                {
                    this.label_Tapetovani.Enabled = true;
                    this.comboBox_BackgroundRepeat.Enabled = true;
                    bURL = true;
                }
                else
                {
                    this.label_Tapetovani.Enabled = false;
                    this.comboBox_BackgroundRepeat.Enabled = false;
                    bURL = false;
                }
            }
            if( bURL )
            {
                this.label_Vodorovne.Enabled = true;
                this.comboBox_HorizPosition.Enabled = true;

                this.label_Svisle.Enabled = true;
                this.comboBox_VertPosition.Enabled = true;

                // Indexes 3 and 4 are the "%" and "mm" options, the only ones that need a number,
                // so the spinner is shown only for them.
                if( this.comboBox_HorizPosition.Enabled  &&  this.comboBox_HorizPosition.SelectedIndex > 2 )
                {
                    this.numericUpDown_HorizPosition.Show();
                    this.numericUpDown_HorizPosition.Enabled = true;
                }
                else
                    this.numericUpDown_HorizPosition.Hide();

                if( this.comboBox_VertPosition.Enabled  &&  this.comboBox_VertPosition.SelectedIndex > 2 )
                {
                    this.numericUpDown_VertPosition.Show();
                    this.numericUpDown_VertPosition.Enabled = true;
                }
                else
                    this.numericUpDown_VertPosition.Hide();
            }
            else
            {
                // The spinners are disabled here but keep whatever visibility the last enabled
                // pass gave them.
                this.label_Vodorovne.Enabled = false;
                this.comboBox_HorizPosition.Enabled = false;

                this.label_Svisle.Enabled = false;
                this.comboBox_VertPosition.Enabled = false;

                this.numericUpDown_HorizPosition.Enabled = false;
                this.numericUpDown_VertPosition.Enabled = false;
            }
        }

        //---------------------- Background_Load -------------------------
        private void Background_Load(object sender, System.EventArgs e)
        {
            // This sets the initial enabled state before any data has been loaded.
            UpdateControls();
        }

        //---------------------- ComboBox_VertPosition_SelectedIndexChanged -------------------------
        private void ComboBox_VertPosition_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateControls();
        }

        //---------------------- ComboBox_HorizPosition_SelectedIndexChanged -------------------------
        private void ComboBox_HorizPosition_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateControls();
        }

        //---------------------- ComboBox_BackgroundRepeat_SelectedIndexChanged -------------------------
        private void ComboBox_BackgroundRepeat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateControls();
        }

        //---------------------- TextBox_BackgroundImageURL_TextChanged -------------------------
        private void TextBox_BackgroundImageURL_TextChanged(object sender, System.EventArgs e)
        {
            // Runs on every keystroke, so the file-existence check repeats as the path is typed.
            UpdateControls();
        }

        //---------------------- ComboBox_TypPozadi_SelectedIndexChanged -------------------------
        private void ComboBox_TypPozadi_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateControls();
        }

        //---------------------- Button_BackgroundImage_Click -------------------------
        private void Button_BackgroundImage_Click(object sender, System.EventArgs e)
        {
            // A null result means the dialog was cancelled and the text stays as it was. Setting
            // Text raises TextChanged, which refreshes the controls.
            string  file = ME.OpenDialog.AskForImage();
            if( file != null )
            {
                this.textBox_BackgroundImageURL.Text = file;
            }
        }

    }
}
