/*
 * Runs a modal dialog that edits one or more IMG elements selected in a WebEngine document: the
 * picture file and its pixel width and height, with an optional locked aspect ratio, plus border,
 * position, action, title and mouse-event settings handled by embedded user controls. Callers go
 * through MenuFormat or CreateImageForm, then SetBase binds the engine, Edit calls LoadData and
 * shows the dialog, and SaveData runs only on success. CurrentImgElements and CurrentImageInfo
 * hold the state that every step shares. A set of flag properties stops the width and height boxes
 * from re-triggering each other while code fills them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Windows.Forms;
using mshtml;

using ME;
using FentaNex;
using ME.Editor;
using ME.Editor.UserControl;
using ME.EShop.Common;
using ME.EShop.DataEx;
using FentaNex.FileFormat.Html;
using FentaNex.Windows.Forms;
using FentaNex.Sys;
using System.Linq;

namespace ME.Editor.Dialog
{
    public class ImageForm : Form
    {
        /// <summary>
        /// INITIAL_WIDTH and INITIAL_HEIGHT give the size passed to SetURL for an image opened from
        /// a URL in LoadData; MAX_INITIAL_WIDTH is used only by LoadDataForNewSingleFromURL.
        /// </summary>
        private const int INITIAL_WIDTH = 300;
        private const int INITIAL_HEIGHT = 300;
        private const int MAX_INITIAL_WIDTH = 960;

		private TabControl tabControl1;
		private TabPage tabPage_Soubor;
		private TabPage tabPage_Ramecek;
		private TabPage tabPage_Akce;
		private TabPage tabPage_Events;
		private ImageSpec usrCtrlAction;
		private MouseEvents usrCtrlEvents;
		private Button button_Cancel;
		private Button button_OK;
		private TabPage tabPage_Title;
		private Title usrCtrlTitle;

        #region Nastavení stavu dialogu
        #region U¾ivatelské nastavení stavu dialogu



        private Label label_PuvodniVelikost;
		private Panel panel_Preview;
		private TextBox textBox_File;
		private Button button_Browse;
		private Label label1;
		private Label label_Sirka;
		private NumericUpDown numericUpDown_Sirka;
		private CheckBox checkBox_ZachovatPomerStran;
        private NumericUpDown numericUpDown_Vyska;
        private Label label_Vyska;
		private Border border;
		private TabPage tabPage_Position;
		private SizeAndPosition sizeAndPosition;
        private Label label3;
        private Label label2;

        #endregion

		/// <summary>
		/// Set while SetNewImage is filling the file tab, so a nested call is ignored; it is
		/// cleared by the second delegate handed to TryFunWait.
		/// </summary>
		bool JustSettingNewImage { get; set; }
		/// <summary>
		/// True while NastavZachovatPomerStran sets the checkbox, so ZmenaZachovatPomerStran
		/// returns before touching the size boxes.
		/// </summary>
		bool JustSettingZachovatPomerStran { get; set; }




		/// <summary>
		/// Assigned by SetBase; DataSource and SaveData's undo box both read through it, so SetBase
		/// must run before Edit.
		/// </summary>
		WebEngine Engine { get; set; }
        /// <summary>
        /// Replaced by LoadData and by LoadDataForNewSingleFromURL; the proportional width and
        /// height helpers read its MasterImageSize.
        /// </summary>
        ImageInfo CurrentImageInfo { get; set; }
    
		// Zabraòuje synchronizaci ¹íøky a vý¹ky pøi pøièítání èíslen (pokud se
		// manuálnì zmìní obrázek pro ¹íøku, vý¹ka se tím neovlivní).
        bool BlockWidthHeightJoin { get; set; }

		// Pokud vý¹ka ani ¹íøka zmìnìna není a nezmìnilo se nastavení ¹íøka-vý¹ka
		// vázané, není tøeba zpøesòovat nastavení.
        bool Initializing { get; set; }
        
        // Zda je velikost souboru zadána ruènì, nebo se poèítá podle obrázku.
        bool SizeAlreadySet { get; set; }

        #endregion


        /// <summary>
        /// Throws if read before SetBase has set Engine.
        /// </summary>
        private IDataManager DataSource {
            get {
                return Engine.DataManagerCached;
            }
        }

        /// <summary>
        /// An empty value means no file is chosen in the box; SaveToImgElement then keeps each
        /// element's own src.
        /// </summary>
        private string URL {
            get {
                return textBox_File.Text.Trim();
            }
        }

        /// <summary>
        /// True only when LoadData received a URL; it is passed on to usrCtrlAction when saving.
        /// </summary>
        private bool IsNew { get; set; }

        #region Fantasy jména
        private List<IHTMLImgElement> CurrentImgElements { get; set; }


        /// <summary>
        /// Returns null unless exactly one element is being edited.
        /// </summary>
        private IHTMLImgElement CurrentImg { 
            get {
                if (CurrentImgElements == null || CurrentImgElements.Count != 1) return null;
                return CurrentImgElements[0];
            }
        }
        #endregion
        #region Static
        /// <summary>
        /// Collects the editable selected IMG elements; with none selected no dialog opens, and the
        /// using block disposes the form after Edit returns.
        /// </summary>
        public static void MenuFormat(WebEngine engine)
        {
            List<IHTMLImgElement> elements = engine.Selection.SelectedEditable("IMG").Cast<IHTMLImgElement>().ToList();
            if (elements.Count > 0)
            {
                using (ImageForm ui = CreateImageForm(engine))
                {
                    ui.Edit(elements);
                }
            }
        }
        /// <summary>
        /// Builds the dialog title, e.g. 3 gives "Formát 3 obrázků"; 0 fails a debug assertion and
        /// yields an empty string.
        /// </summary>
        public static string CreateMenuText(int nCount)
        {
            switch (nCount)
            {
                case 0: Debug.Assert(false); return "";
                case 1: return "Formát obrázku";
                default: return "Formát " + nCount + " obrázků";
            }
        }

        /// <summary>
        /// Builds the form and binds it to the engine in one expression, because SetBase returns
        /// the form.
        /// </summary>
        public static ImageForm CreateImageForm( WebEngine engine ) {
			return (new ImageForm()).SetBase( engine );
        }

        #endregion

        #region Initialize

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Adds TextChanged handlers on top of the designer's ValueChanged ones, so the partner box
        /// also follows while digits are still being typed.
        /// </summary>
        public ImageForm()
        {
            InitializeComponent();

			numericUpDown_Sirka.TextChanged += new EventHandler( NumericUpDown_Sirka_TextChanged );
			numericUpDown_Vyska.TextChanged += new EventHandler( NumericUpDown_Vyska_TextChanged );
			
			tabControl1.SelectedIndex = 0;
		}

		/// <summary>
		/// A URL may only accompany exactly one element, because LoadData throws ArgumentException
		/// otherwise; returns the result of ShowDialogAndSaveOnSuccess with SaveData as its save
		/// step.
		/// </summary>
		public bool Edit( IEnumerable<IHTMLImgElement> arrImgElem, string strURL = null )
		{
			LoadData( arrImgElem, strURL );

			return this.ShowDialogAndSaveOnSuccess( () => SaveData() );
		}

		private ImageForm SetBase( WebEngine engine )
		{			
			Engine = engine;

			border.SetBase( engine );
			sizeAndPosition.SetBase(false);
			usrCtrlAction.SetBase();

			return this;
		}

        #endregion
        #region Načítání dat

        /// <summary>
        /// With one element and a URL the image counts as new and starts at 300 by 300; with one
        /// element and no URL the size comes from the element's current pixel width and height.
        /// With several elements the file tab stays empty, so URL is empty and saving keeps each
        /// element's src.
        /// </summary>
        private void LoadData(IEnumerable<IHTMLImgElement> arrImgElem, string strURL)
        {
            if (strURL.IsNotEmpty() && arrImgElem.Count() != 1) {
                throw new ArgumentException();
            }
            CurrentImgElements = arrImgElem.ToList();
            this.Text = CreateMenuText(CurrentImgElements.Count);

            CurrentImageInfo = new ImageInfo(DataSource);

            IsNew = false;
            if (CurrentImgElements.Count == 1) {
                // Přebírá se velikost souboru, i když je změněna velikost přes atributy img elementu.
                // Velikost souboru by se asi dala nahradit velikostí obrázku, ale ne nutně bude stejná jako masterImage.
                if (strURL.IsNotEmpty()) {
                    IsNew = true;
                    CurrentImageInfo.SetURL(strURL, new Size(INITIAL_WIDTH, INITIAL_HEIGHT));
                }
                else {
                    IHTMLImgElement img = CurrentImg;
                    int nWidth = img.GetPixelWidth();
                    int nHeight = img.GetPixelHeight();
                    CurrentImageInfo.SetURLExactSizeFromImageVersion(img.src, new Size(nWidth, nHeight));
                }
                // different src and DataSource
                SetNewImage(CurrentImageInfo);
            }

            // Cleared after SetNewImage, so a later Browse pick again copies its image size into
            // the width and height boxes.
            SizeAlreadySet = false;

            // Every tab control loads from all elements, not only from a single one.
            var arrElem = CurrentImgElements.Cast<IHTMLElement>().ToList();
            border.LoadDataFrom(arrElem);
            sizeAndPosition.LoadDataFrom(arrElem);
            usrCtrlAction.LoadDataFrom(CurrentImgElements);
            usrCtrlTitle.LoadDataFrom(arrElem);
			usrCtrlEvents.LoadDataFrom(arrElem);

            this.Text = CreateMenuText(CurrentImgElements.Count);
        }

        /// <summary>
        /// Traced: with an existing CurrentImageInfo whose height is 400, SetURL receives 960 by
        /// 400; without one it receives 300 by 960.
        /// </summary>
        private void LoadDataForNewSingleFromURL(string strURL)
        {
            Size initialSize;
            if (CurrentImageInfo != null)
                initialSize = new Size(MAX_INITIAL_WIDTH, CurrentImageInfo.ImageSize.Height);
            else
                initialSize = new Size(INITIAL_WIDTH, MAX_INITIAL_WIDTH);
            
            CurrentImageInfo = new ImageInfo(DataSource);
            CurrentImageInfo.SetURL(strURL, initialSize);

            // different src and DataSource
            SetNewImage(CurrentImageInfo);
        }

        #endregion
		#region Ukládání dat

		/// <summary>
		/// TakeTypedNumbers runs first so any text typed into the number boxes becomes their Value
		/// before SaveToImgElement reads it. All writes share one undo box, so a single undo
		/// reverts them all. OptimizeStyle runs last, after every control has written its styles.
		/// </summary>
		internal void SaveData()
		{
			ME.WinForm.FormEditBase.TakeTypedNumbers(this);   // Mono: a width typed while its TextChanged read Value kept only the first digit
			using( Engine.IUndo.NewBox() ) {
                List<IHTMLElement> arrElem = CurrentImgElements.Cast<IHTMLElement>().ToList();
                border.SaveDataTo(arrElem);
                sizeAndPosition.SaveDataTo(arrElem);
                usrCtrlTitle.SaveDataTo(arrElem);
                usrCtrlEvents.SaveDataTo(arrElem);

				foreach( IHTMLImgElement elem in CurrentImgElements ) {
					SaveToImgElement( elem );
				}
                foreach (IHTMLImgElement img in CurrentImgElements) {
                    IHTMLElement elem = (IHTMLElement)img;
                    elem.OptimizeStyle();
                }
			}
		}

		/// <summary>
		/// The src is the typed URL, or else the element's current src. If a URL is typed or both
		/// sizes exceed 1, a version fitting the size replaces src and the pixel size is written;
		/// for example, no URL with 1 by 50 leaves the element untouched. With several elements,
		/// the same width and height apply to each one.
		/// </summary>
		private void SaveToImgElement( IHTMLImgElement elem )
		{           
            IHTMLImgElement masterImg = elem;

            bool bChangeImgSrc = false;
  
            string strImgSrc = URL.IsNotEmpty() ?               
                URL :                                                           // načtený nový soubor z URL
                masterImg.src;

            ImageOriginal oMasterImage = ImageOriginal.RegisterImageByAbsoluteURL_OnKlient(strImgSrc, Engine.DataManagerCached);
            Size newImageSize = new Size(numericUpDown_Sirka.ValueInt(), numericUpDown_Vyska.ValueInt());

            if (URL.IsNotEmpty() || (newImageSize.Width > 1 && newImageSize.Height > 1)) {           // obrázke¹ek ani "chybìjící" obrázek nepøesouvat
                ImageVersion oNewImageVersion = oMasterImage.FindOrCreateVersion_FitInner_OnKlient(newImageSize);
                bChangeImgSrc = (masterImg.src != oNewImageVersion.RelativeURL);
                masterImg.src = oNewImageVersion.RelativeURL;

                // Doplnìní skuteèných rozmìrù øízeného obrázku - u ImageVersion není uvedeno, jaký je.
                masterImg.SetPixelWidth(newImageSize.Width);
                masterImg.SetPixelHeight(newImageSize.Height);
            }
            usrCtrlAction.SaveDataTo(elem, bChangeImgSrc, IsNew, oMasterImage);
		}

		#endregion

        /// <summary>
        /// Blocks the join while setting the width so SirkaZmenena cannot push a new height back;
        /// the finally clause restores the earlier value, so an outer block set by a caller
        /// survives.
        /// </summary>
        private void SetImageWidthControl(decimal dWidth)
        {
            bool bOldVal = BlockWidthHeightJoin;
            try {
                BlockWidthHeightJoin = true;
                Ut.WinForm.SafeSetValue(numericUpDown_Sirka, dWidth);
            }
            finally {
                BlockWidthHeightJoin = bOldVal;
            }
        }

        /// <summary>
        /// Mirror of SetImageWidthControl for the height box.
        /// </summary>
        private void SetImageHeightControl(decimal dHeight)
        {
            bool bOldVal = BlockWidthHeightJoin;
            try {
                BlockWidthHeightJoin = true;
                Ut.WinForm.SafeSetValue(numericUpDown_Vyska, dHeight);
            }
            finally {
                BlockWidthHeightJoin = bOldVal;
            }
        }

        #region Nastavení obrázku

        /// <summary>
        /// Guards against re-entry while the image is being applied.
        /// </summary>
        private void SetNewImage(ImageInfo currImageInfo)
        {
            if (! JustSettingNewImage) {
                JustSettingNewImage = true;
                this.TryFunWait(() => SetNewImageRaw(currImageInfo),
                    () => JustSettingNewImage = false);
            }
        }

        /// <summary>
        /// The order matters: the size boxes are filled (forced only when SizeAlreadySet is false)
        /// before the aspect checkbox is derived from them.
        /// </summary>
        private void SetNewImageRaw(ImageInfo currImageInfo)
        {
            textBox_File.Text = currImageInfo.URL;

            ShowUpdatedImageInfo(currImageInfo, !SizeAlreadySet);

            NastavZachovatPomerStran(currImageInfo);

            NastavHlaskuPuvodniVelikost(currImageInfo);
            SizeAlreadySet = true;
        }

		/// <summary>
		/// Checked when the image size matches the ratio of the master image. For example, a master
		/// of 800 by 600 with boxes 400 by 300 gives round(400*600/800) = 300, which equals the
		/// height.
		/// </summary>
		private void NastavZachovatPomerStran( ImageInfo currImageInfo )
		{
			bool bOldValZachPomStr = JustSettingZachovatPomerStran;

			try
			{
				JustSettingZachovatPomerStran = true;

				checkBox_ZachovatPomerStran.Checked =
					currImageInfo.ImageSize.Width == GetProportionalWidth( currImageInfo ) ||
					currImageInfo.ImageSize.Height == GetProportionalHeight( currImageInfo );
			}
			finally
			{
				JustSettingZachovatPomerStran = bOldValZachPomStr;
			}
		}

		private void NastavHlaskuPuvodniVelikost(ImageInfo currImageInfo)
        {
            label_PuvodniVelikost.Text = currImageInfo != null
                ? string.Format("Původní velikost: {0} x {1}  bodů",
                    currImageInfo.MasterImageSize.Width, currImageInfo.MasterImageSize.Height)
                : "";
        }

		/// <summary>
		/// Decimal arithmetic, with Math.Round rounding halves to even, e.g. width 333 with master
		/// 1000 by 750 gives 249.75, which becomes 250; a zero master width throws
		/// DivideByZeroException.
		/// </summary>
		private int GetProportionalHeight( ImageInfo currImageInfo )
		{
			return Math.Round( numericUpDown_Sirka.Value * currImageInfo.MasterImageSize.Height /
				currImageInfo.MasterImageSize.Width ).ToInt();
		}

		private int GetProportionalWidth( ImageInfo currImageInfo )
		{
			return Math.Round( numericUpDown_Vyska.Value * currImageInfo.MasterImageSize.Width /
				currImageInfo.MasterImageSize.Height ).ToInt();
		}

        /// <summary>
        /// The bitmap copy is disposed once the panel has it. Any failure clears the preview and
        /// disables the size controls. Both sizes go through the blocking setters so the ratio sync
        /// does not fire between them.
        /// </summary>
        private void ShowUpdatedImageInfo(ImageInfo currImageInfo, bool bForceNewImageSize) 
		{
			try
			{
                using( Bitmap bitmap = currImageInfo.GetBitmapCopy() )
                {
                    ME.BaseForms.ImageBridge.SetBitmapToPanel( panel_Preview, bitmap );
                }
                UpdateControls(true);

				if (bForceNewImageSize)
				{
					SetImageWidthControl(currImageInfo.ImageSize.Width);
					SetImageHeightControl(currImageInfo.ImageSize.Height);
				}
			}
			catch (System.Exception)
			{
				panel_Preview.SetBitmap(null);
                UpdateControls(false);
			}
			
		}

        private void UpdateControls(bool bEnable) 
        {
            label_Sirka.Enabled = bEnable;
            label_Vyska.Enabled = bEnable;
            numericUpDown_Sirka.Enabled = bEnable;
            numericUpDown_Vyska.Enabled = bEnable;
            checkBox_ZachovatPomerStran.Enabled = bEnable;
            panel_Preview.Enabled = bEnable;
        }

		/// <summary>
		/// A null result means the dialog was cancelled; picking the same URL again does nothing.
		/// </summary>
		private void Button_Browse_Click(object sender, EventArgs e)
		{
			string strURL = OpenDialog.AskForImage();
			if (strURL != null && strURL != CurrentImageInfo.URL)
			{
				LoadDataForNewSingleFromURL(strURL);
			}
		}
		/// <summary>
		/// Called from both ValueChanged and TextChanged; the rounding means repeated edits settle
		/// without needing an exact fixpoint.
		/// </summary>
		private void SirkaZmenena()
		{
			if (checkBox_ZachovatPomerStran.Checked && !Initializing && !BlockWidthHeightJoin)
			{
                // poznámka: protože se to opakovanì zadává, zaokrouhluje se to, take to není nutný fixpoint
				decimal dNewHeight = GetProportionalHeight(CurrentImageInfo);
				SetImageHeightControl(dNewHeight);
			}
		}

		private void VyskaZmenena()
		{
			if (checkBox_ZachovatPomerStran.Checked && !Initializing && !BlockWidthHeightJoin)
			{
				decimal dNewWidth = GetProportionalWidth(CurrentImageInfo);
				SetImageWidthControl(dNewWidth);
			}
		}

        private void NumericUpDown_Sirka_ValueChanged(object sender, System.EventArgs e)
        {
			this.TryFun( () => SirkaZmenena() );
        }

		private void NumericUpDown_Vyska_ValueChanged(object sender, System.EventArgs e)
		{
			this.TryFun( () => VyskaZmenena() );
		}

		private void NumericUpDown_Vyska_TextChanged(object sender, System.EventArgs e)
		{
			this.TryFun( () => VyskaZmenena() );
		}

		private void NumericUpDown_Sirka_TextChanged(object sender, System.EventArgs e)
		{
			this.TryFun( () => SirkaZmenena() );
		}

		private void CheckBox_ZachovatPomerStran_CheckedChanged(object sender, EventArgs e)
		{
			this.TryFun( () => ZmenaZachovatPomerStran() );
		}

		/// <summary>
		/// Recomputes the width from the height. Setting the width can, with the box checked,
		/// recompute the height through SirkaZmenena, so the saved height in dSirka is written back
		/// afterwards.
		/// </summary>
		private void ZmenaZachovatPomerStran()
		{
			if (Initializing || JustSettingZachovatPomerStran) return;
			int dW = GetProportionalWidth(CurrentImageInfo);
			if (dW != numericUpDown_Sirka.Value)
			{
				int dSirka = (int)numericUpDown_Vyska.Value;
				numericUpDown_Sirka.Value = dW;
				numericUpDown_Vyska.Value = dSirka;
			}
		}

		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Both number boxes range from 1 to 100000 and start at 1; OK and Storno close the dialog
		/// through their DialogResult and are the accept and cancel buttons.
		/// </summary>
		private void InitializeComponent()
        {
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage_Soubor = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_PuvodniVelikost = new System.Windows.Forms.Label();
			this.panel_Preview = new System.Windows.Forms.Panel();
			this.textBox_File = new System.Windows.Forms.TextBox();
			this.button_Browse = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label_Sirka = new System.Windows.Forms.Label();
			this.numericUpDown_Sirka = new System.Windows.Forms.NumericUpDown();
			this.checkBox_ZachovatPomerStran = new System.Windows.Forms.CheckBox();
			this.numericUpDown_Vyska = new System.Windows.Forms.NumericUpDown();
			this.label_Vyska = new System.Windows.Forms.Label();
			this.tabPage_Ramecek = new System.Windows.Forms.TabPage();
			this.tabPage_Position = new System.Windows.Forms.TabPage();
			this.tabPage_Akce = new System.Windows.Forms.TabPage();
			this.usrCtrlAction = new ME.Editor.UserControl.ImageSpec();
			this.tabPage_Events = new System.Windows.Forms.TabPage();
			this.usrCtrlEvents = new ME.Editor.UserControl.MouseEvents();
			this.tabPage_Title = new System.Windows.Forms.TabPage();
			this.usrCtrlTitle = new ME.Editor.UserControl.Title();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			this.border = new ME.Editor.UserControl.Border();
			this.sizeAndPosition = new ME.Editor.UserControl.SizeAndPosition();
			this.tabControl1.SuspendLayout();
			this.tabPage_Soubor.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Sirka)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Vyska)).BeginInit();
			this.tabPage_Ramecek.SuspendLayout();
			this.tabPage_Position.SuspendLayout();
			this.tabPage_Akce.SuspendLayout();
			this.tabPage_Events.SuspendLayout();
			this.tabPage_Title.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage_Soubor);
			this.tabControl1.Controls.Add(this.tabPage_Ramecek);
			this.tabControl1.Controls.Add(this.tabPage_Position);
			this.tabControl1.Controls.Add(this.tabPage_Akce);
			this.tabControl1.Controls.Add(this.tabPage_Events);
			this.tabControl1.Controls.Add(this.tabPage_Title);
			this.tabControl1.Location = new System.Drawing.Point( 12, 12 );
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size( 510, 313 );
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage_Soubor
			// 
			this.tabPage_Soubor.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_Soubor.Controls.Add(this.label3);
            this.tabPage_Soubor.Controls.Add(this.label2);
            this.tabPage_Soubor.Controls.Add(this.label_PuvodniVelikost);
			this.tabPage_Soubor.Controls.Add(this.panel_Preview);
            this.tabPage_Soubor.Controls.Add(this.textBox_File);
            this.tabPage_Soubor.Controls.Add(this.button_Browse);
            this.tabPage_Soubor.Controls.Add(this.label1);
            this.tabPage_Soubor.Controls.Add(this.label_Sirka);
            this.tabPage_Soubor.Controls.Add(this.numericUpDown_Sirka);
            this.tabPage_Soubor.Controls.Add(this.checkBox_ZachovatPomerStran);
            this.tabPage_Soubor.Controls.Add(this.numericUpDown_Vyska);
            this.tabPage_Soubor.Controls.Add(this.label_Vyska);
			this.tabPage_Soubor.Location = new System.Drawing.Point( 4, 22 );
			this.tabPage_Soubor.Name = "tabPage_Soubor";
			this.tabPage_Soubor.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabPage_Soubor.Size = new System.Drawing.Size( 502, 287 );
			this.tabPage_Soubor.TabIndex = 0;
			this.tabPage_Soubor.Text = "Soubor";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(365, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 60;
            this.label3.Text = "pixelů";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(365, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 59;
            this.label2.Text = "pixelů";
            // 
            // label_PuvodniVelikost
            // 
            this.label_PuvodniVelikost.Location = new System.Drawing.Point(256, 182);
            this.label_PuvodniVelikost.Name = "label_PuvodniVelikost";
            this.label_PuvodniVelikost.Size = new System.Drawing.Size(160, 56);
            this.label_PuvodniVelikost.TabIndex = 58;
			this.label_PuvodniVelikost.Text = "Původní velikost:";
			// 
			// panel_Preview
			// 
			this.panel_Preview.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel_Preview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_Preview.Location = new System.Drawing.Point( 16, 70 );
			this.panel_Preview.Name = "panel_Preview";
			this.panel_Preview.Size = new System.Drawing.Size( 224, 168 );
			this.panel_Preview.TabIndex = 54;
			// 
            // textBox_File
            // 
            this.textBox_File.Location = new System.Drawing.Point(16, 30);
            this.textBox_File.Name = "textBox_File";
            this.textBox_File.Size = new System.Drawing.Size(384, 20);
            this.textBox_File.TabIndex = 48;
            // 
			// button_Browse
			// 
			this.button_Browse.Location = new System.Drawing.Point( 406, 28 );
			this.button_Browse.Name = "button_Browse";
			this.button_Browse.Size = new System.Drawing.Size( 24, 22 );
			this.button_Browse.TabIndex = 50;
			this.button_Browse.Text = "...";
			this.button_Browse.Click += new System.EventHandler( this.Button_Browse_Click );
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 16, 14 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 50, 16 );
			this.label1.TabIndex = 49;
			this.label1.Text = "Soubor:";
			// 
			// label_Sirka
			// 
			this.label_Sirka.Location = new System.Drawing.Point( 256, 80 );
			this.label_Sirka.Name = "label_Sirka";
			this.label_Sirka.Size = new System.Drawing.Size( 40, 16 );
			this.label_Sirka.TabIndex = 51;
			this.label_Sirka.Text = "Šířka:";
			// 
			// numericUpDown_Sirka
			// 
			this.numericUpDown_Sirka.Location = new System.Drawing.Point( 304, 78 );
			this.numericUpDown_Sirka.Maximum = new decimal( new int[] {
			100000,
			0,
			0,
			0} );
			this.numericUpDown_Sirka.Minimum = new decimal( new int[] {
			1,
			0,
			0,
			0} );
			this.numericUpDown_Sirka.Name = "numericUpDown_Sirka";
			this.numericUpDown_Sirka.Size = new System.Drawing.Size( 55, 20 );
			this.numericUpDown_Sirka.TabIndex = 56;
			this.numericUpDown_Sirka.Value = new decimal( new int[] {
			1,
			0,
			0,
			0} );
			this.numericUpDown_Sirka.ValueChanged += new System.EventHandler( this.NumericUpDown_Sirka_ValueChanged );
			// 
			// checkBox_ZachovatPomerStran
			// 
			this.checkBox_ZachovatPomerStran.Location = new System.Drawing.Point( 259, 139 );
			this.checkBox_ZachovatPomerStran.Name = "checkBox_ZachovatPomerStran";
			this.checkBox_ZachovatPomerStran.Size = new System.Drawing.Size( 176, 32 );
			this.checkBox_ZachovatPomerStran.TabIndex = 53;
			this.checkBox_ZachovatPomerStran.Text = "Zachovat poměr stran obrázku";
			this.checkBox_ZachovatPomerStran.CheckedChanged += new System.EventHandler( this.CheckBox_ZachovatPomerStran_CheckedChanged );
			// 
			// numericUpDown_Vyska
			// 
			this.numericUpDown_Vyska.Location = new System.Drawing.Point( 304, 110 );
			this.numericUpDown_Vyska.Maximum = new decimal( new int[] {
			100000,
			0,
			0,
			0} );
			this.numericUpDown_Vyska.Minimum = new decimal( new int[] {
			1,
			0,
			0,
			0} );
			this.numericUpDown_Vyska.Name = "numericUpDown_Vyska";
			this.numericUpDown_Vyska.Size = new System.Drawing.Size( 55, 20 );
			this.numericUpDown_Vyska.TabIndex = 55;
			this.numericUpDown_Vyska.Value = new decimal( new int[] {
			1,
			0,
			0,
			0} );
			this.numericUpDown_Vyska.ValueChanged += new System.EventHandler( this.NumericUpDown_Vyska_ValueChanged );
			// 
			// label_Vyska
			// 
			this.label_Vyska.Location = new System.Drawing.Point( 256, 112 );
			this.label_Vyska.Name = "label_Vyska";
			this.label_Vyska.Size = new System.Drawing.Size( 40, 16 );
			this.label_Vyska.TabIndex = 52;
			this.label_Vyska.Text = "Výška:";
			// 
			// tabPage_Ramecek
			// 
			this.tabPage_Ramecek.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_Ramecek.Controls.Add( this.border );
			this.tabPage_Ramecek.Location = new System.Drawing.Point( 4, 22 );
			this.tabPage_Ramecek.Name = "tabPage_Ramecek";
			this.tabPage_Ramecek.Size = new System.Drawing.Size( 502, 287 );
			this.tabPage_Ramecek.TabIndex = 2;
			this.tabPage_Ramecek.Text = "Rámeček";
			// 
			// border
			// 
			this.border.BorderEnabled = true;
			this.border.Location = new System.Drawing.Point( 0, 0 );
			this.border.Name = "border";
			this.border.Size = new System.Drawing.Size( 440, 256 );
			this.border.TabIndex = 0;
			// 
			// tabPage_Position
			// 
			this.tabPage_Position.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_Position.Controls.Add( this.sizeAndPosition );
			this.tabPage_Position.Location = new System.Drawing.Point( 4, 22 );
			this.tabPage_Position.Name = "tabPage_Position";
			this.tabPage_Position.Size = new System.Drawing.Size( 502, 287 );
			this.tabPage_Position.TabIndex = 6;
			this.tabPage_Position.Text = "Umístění";
			// 
			// sizeAndPosition
			// 
			this.sizeAndPosition.Location = new System.Drawing.Point( 0, 0 );
			this.sizeAndPosition.Name = "sizeAndPosition";
			this.sizeAndPosition.Size = new System.Drawing.Size( 432, 224 );
			this.sizeAndPosition.TabIndex = 0;
			// 
			// tabPage_Akce
			// 
			this.tabPage_Akce.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_Akce.Controls.Add( this.usrCtrlAction );
            this.tabPage_Akce.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Akce.Name = "tabPage_Akce";
            this.tabPage_Akce.Size = new System.Drawing.Size(502, 287);
            this.tabPage_Akce.TabIndex = 3;
			this.tabPage_Akce.Text = "Akce";
			// 
			// usrCtrlAction
			// 
			this.usrCtrlAction.Location = new System.Drawing.Point( 0, 0 );
			this.usrCtrlAction.Name = "usrCtrlAction";
			this.usrCtrlAction.ShowType = ME.Calrora.EImageShowType.Nedefinováno;
			this.usrCtrlAction.Size = new System.Drawing.Size( 440, 280 );
			this.usrCtrlAction.TabIndex = 0;
			// 
			// tabPage_Events
			// 
			this.tabPage_Events.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_Events.Controls.Add( this.usrCtrlEvents );
			this.tabPage_Events.Location = new System.Drawing.Point( 4, 22 );
			this.tabPage_Events.Name = "tabPage_Events";
			this.tabPage_Events.Size = new System.Drawing.Size( 502, 287 );
			this.tabPage_Events.TabIndex = 4;
			this.tabPage_Events.Text = "Events";
			// 
			// usrCtrlEvents
			// 
			this.usrCtrlEvents.Location = new System.Drawing.Point( 0, 0 );
			this.usrCtrlEvents.Name = "usrCtrlEvents";
			this.usrCtrlEvents.Size = new System.Drawing.Size( 440, 264 );
			this.usrCtrlEvents.TabIndex = 0;
			// 
			// tabPage_Title
			// 
			this.tabPage_Title.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_Title.Controls.Add( this.usrCtrlTitle );
			this.tabPage_Title.Location = new System.Drawing.Point( 4, 22 );
			this.tabPage_Title.Name = "tabPage_Title";
			this.tabPage_Title.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabPage_Title.Size = new System.Drawing.Size( 502, 287 );
			this.tabPage_Title.TabIndex = 5;
			this.tabPage_Title.Text = "Titulek";
			// 
			// usrCtrlTitle
			// 
			this.usrCtrlTitle.Location = new System.Drawing.Point( 4, 4 );
			this.usrCtrlTitle.Name = "usrCtrlTitle";
			this.usrCtrlTitle.Size = new System.Drawing.Size( 432, 256 );
			this.usrCtrlTitle.TabIndex = 0;
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point( 446, 331 );
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size( 64, 23 );
			this.button_Cancel.TabIndex = 8;
			this.button_Cancel.Text = "Storno";
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point( 376, 331 );
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size( 64, 23 );
			this.button_OK.TabIndex = 7;
			this.button_OK.Text = "OK";
			// 
			// ImageForm
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size( 535, 372 );
			this.Controls.Add( this.button_Cancel );
			this.Controls.Add( this.button_OK );
			this.Controls.Add( this.tabControl1 );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "ImageForm";
			this.Text = "ImageForm";
			this.tabControl1.ResumeLayout( false );
			this.tabPage_Soubor.ResumeLayout( false );
			this.tabPage_Soubor.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Sirka)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Vyska)).EndInit();
			this.tabPage_Ramecek.ResumeLayout( false );
			this.tabPage_Position.ResumeLayout( false );
			this.tabPage_Akce.ResumeLayout( false );
			this.tabPage_Events.ResumeLayout( false );
			this.tabPage_Title.ResumeLayout( false );
			this.ResumeLayout( false );

		}
		#endregion
    }
}
