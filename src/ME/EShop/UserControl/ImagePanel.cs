/*
 * A WinForms control that holds one image as raw bytes and shows it scaled to fit, centred, in a
 * bordered panel. The Image setter and the Vložit button load bytes and render them. The Image
 * getter registers the held bytes as an ImageOriginal through master.DataManagerCached. The
 * Odstranit button and a null assignment to Image clear the image. VlozHromadneObrazky registers
 * several files picked in one dialog without changing what is displayed. Set must be called before
 * the getter or VlozHromadneObrazky dereference master, and before the Vložit button uses
 * formMaster for its wait cursor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ME.EShop.UserControl
{
    public class ImagePanel : System.Windows.Forms.UserControl
    {
        MasterInfo master;
        Form formMaster;

        public void Set(MasterInfo master, Form formMaster)
        {
            this.master = master;
            this.formMaster = formMaster;
        }

        public DataEx.ImageOriginal Image
        {
            get
            {
                // RegisterImageByDataOnClient is called again on every read of the property, not
                // once per loaded image.
                if (arrCurrentImageData != null)
                    return DataEx.ImageOriginal.RegisterImageByDataOnClient(null, arrCurrentImageData, master.DataManagerCached);
                else
                    return null;
            }
            set
            {
                if (value != null)
                {
                    arrCurrentImageData = value.GetImageData();

                    SetImageToPanel(arrCurrentImageData);
                }
                else
                {
                    arrCurrentImageData = null;
                    strCurrentImageURL = null;

                    SetNewImage("");
                }
            }
        }

        public DataEx.ImageOriginal[] VlozHromadneObrazky()
        {
            string[] arrFileNames = AskForImages(true);
            // A cancelled dialog yields an empty array rather than null, so callers can loop over
            // the result directly.
            if (arrFileNames == null) return new DataEx.ImageOriginal[0];

            List<DataEx.ImageOriginal> imagesList = new List<DataEx.ImageOriginal>();

            foreach (string strFileName in arrFileNames)
            {
                // A file that cannot be read throws out of this method, and images registered
                // before it are not returned.
                byte[] arrImageData = FentaNex.IO.File.ReadAllBytes(strFileName);
                DataEx.ImageOriginal image = DataEx.ImageOriginal.RegisterImageByDataOnClient(null, arrImageData, master.DataManagerCached);

                // do seznamu
                imagesList.Add(image);
            }

            return imagesList.ToArray();
        }

        void SetImageToPanel(byte[] arrData)
        {
            // The decoded copy can be disposed straight after drawing, because SetImageToControl
            // paints into a new bitmap of its own.
            using (FentaNex.Drawing.BitmapShell bitmapShell = FentaNex.Drawing.BitmapShell.CreateFromBytes(arrData))
            {
                using (Bitmap bitmap = bitmapShell.CreateBitmapCopy())
                {
                    SetImageToControl(panel_Image, bitmap);
                }
            }
        }

        /// <summary>
        /// Disposes the previous background image before replacing it, so the panel owns whatever
        /// bitmap it is given; callers must not dispose or reuse that bitmap afterwards. Passing
        /// null simply clears the background.
        /// </summary>
        public static void SetImageToPanel(Bitmap bitmapSrc, Panel panel)
        {
            if (panel.BackgroundImage != null) panel.BackgroundImage.Dispose();
            panel.BackgroundImage = bitmapSrc;
        }

        /// <summary>
        /// The missing-file branch only blanks the picture and leaves the two fields as they were.
        /// Callers that want the image removed, such as the Image setter and
        /// Button_Odstranit_Click, null the fields themselves first.
        /// </summary>
        private void SetNewImage(string strFileName)
        {
            // neni?
            if (!FentaNex.IO.File.Exists(strFileName))
            {
                SetImageToPanel(null, panel_Image);
            }
            else
            {
                // zacteni obrazku
                arrCurrentImageData = FentaNex.IO.File.ReadAllBytes(strFileName);
                strCurrentImageURL = strFileName;

                SetImageToPanel(arrCurrentImageData);
            }
        }

        readonly System.ComponentModel.Container components = null;

        private string strCurrentImageURL = null;
        private byte[] arrCurrentImageData = null;

        private OpenFileDialog openFileDialog_Images;
        private Button button_Odstranit;
        private Panel panel_Image;
        private Button button_Vlozit;

        public ImagePanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Letterboxes the source into a new bitmap the size of the panel, keeping the aspect
        /// ratio. The taller-or-equal case fills the height and centres horizontally; otherwise it
        /// fills the width and centres vertically. The new bitmap is not disposed here, because
        /// SetImageToPanel hands it to the panel.
        /// </summary>
        public static void SetImageToControl(Panel panel, Bitmap bitmapSrc)
        {
            Graphics g = null;
            Brush b = null;

            try
            {
                Bitmap bitmapDst = new Bitmap(panel.Width, panel.Height);
                g = Graphics.FromImage(bitmapDst);


                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                // The background is painted in the control colour so the empty bands beside the
                // image blend with the form.
                b = new SolidBrush(SystemColors.Control);
                g.FillRectangle(b, 0, 0, panel.Width, panel.Height);


                // The ratios are height over width. For a 192x152 panel the ratio is about 0.79.
                // An 800x600 photo (0.75) takes the else branch: it is drawn 192 wide and 144
                // high, starting at dy 4. A 600x800 photo (1.33) is drawn 114 wide and 152 high,
                // starting at dx 39.
                float heightFlSrc = ((float)bitmapSrc.Height) / bitmapSrc.Width;
                float heightFlDst = ((float)panel.Height) / panel.Width;

                if (heightFlSrc >= heightFlDst)
                {
                    float newWidthFl = panel.Height / heightFlSrc;
                    float dx = (panel.Width - newWidthFl) / 2;

                    g.DrawImage(bitmapSrc, dx, 0, newWidthFl, panel.Height);
                }
                else
                {
                    float newHeightFl = panel.Width * heightFlSrc;
                    float dy = (panel.Height - newHeightFl) / 2;

                    g.DrawImage(bitmapSrc, 0, dy, panel.Width, newHeightFl);
                }

                SetImageToPanel(bitmapDst, panel);
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
                if (b != null)
                {
                    b.Dispose();
                }
            }
        }


        /// <summary>
        /// The dialog is created on first use and then reused with the same settings. It returns
        /// every chosen path, or null when ME.Ut.WinForm.Succeeded rejects the dialog result.
        /// </summary>
        private string[] AskForImages(bool bMultiSelect)
        {
            if (openFileDialog_Images == null)
                openFileDialog_Images = new OpenFileDialog();

            openFileDialog_Images.Filter = "Obrázky|*.jpg;*.jpeg;*.gif;*.bmp;*.png|Všechny soubory (*.*)|*.*";
            openFileDialog_Images.FilterIndex = 1;
            openFileDialog_Images.RestoreDirectory = true;
            openFileDialog_Images.CheckFileExists = true;
            openFileDialog_Images.Multiselect = bMultiSelect;

            if (ME.Ut.WinForm.Succeeded(openFileDialog_Images.ShowDialog()))
            {
                return openFileDialog_Images.FileNames;
            }
            else
                return null;
        }

        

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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_Odstranit = new System.Windows.Forms.Button();
            this.panel_Image = new System.Windows.Forms.Panel();
            this.button_Vlozit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_Odstranit
            // 
            this.button_Odstranit.Location = new System.Drawing.Point(104, 160);
            this.button_Odstranit.Name = "button_Odstranit";
            this.button_Odstranit.Size = new System.Drawing.Size(80, 23);
            this.button_Odstranit.TabIndex = 19;
            this.button_Odstranit.Text = "Odstranit";
            this.button_Odstranit.Click += new System.EventHandler(this.Button_Odstranit_Click);
            // 
            // panel_Image
            // 
            this.panel_Image.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Image.Location = new System.Drawing.Point(0, 0);
            this.panel_Image.Name = "panel_Image";
            this.panel_Image.Size = new System.Drawing.Size(192, 152);
            this.panel_Image.TabIndex = 17;
            this.panel_Image.TabStop = true;
            // 
            // button_Vlozit
            // 
            this.button_Vlozit.Location = new System.Drawing.Point(8, 160);
            this.button_Vlozit.Name = "button_Vlozit";
            this.button_Vlozit.Size = new System.Drawing.Size(80, 23);
            this.button_Vlozit.TabIndex = 18;
            this.button_Vlozit.Text = "Vložit ...";
            this.button_Vlozit.Click += new System.EventHandler(this.Button_Vlozit_Click);
            // 
            // ImagePanel
            // 
            this.Controls.Add(this.button_Odstranit);
            this.Controls.Add(this.panel_Image);
            this.Controls.Add(this.button_Vlozit);
            this.Name = "ImagePanel";
            this.Size = new System.Drawing.Size(192, 184);
            this.ResumeLayout(false);
        }

        #endregion

        private void Button_Vlozit_Click(object sender, EventArgs e)
        {
            // The wait cursor is shown on formMaster while the file is read and drawn, and is
            // restored when the using block ends, even on an early return.
            using (new FentaNex.Windows.Forms.CursorWait(formMaster))
            {
                try
                {
                    string[] arrFileNames = AskForImages(false);
                    // Only the first path is used, since the dialog here is single-select.
                    if (arrFileNames == null || arrFileNames.Length == 0) return;

                    SetNewImage(arrFileNames[0]);
                }
                catch (Exception ex)
                {
                    ME.Ut.Message.Error(ex);
                }
            }
        }

        private void Button_Odstranit_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns before asking anything when neither image bytes nor a file path are
                // held.
                if (arrCurrentImageData == null && strCurrentImageURL == null) return;

                if (ME.Ut.WinForm.Succeeded(ME.Ut.Message.WarningYNC("Opravdu chcete odstranit tento obrázek?")))
                {
                    arrCurrentImageData = null;
                    strCurrentImageURL = null;

                    SetNewImage("");
                }
            }
            catch (Exception ex)
            {
                ME.Ut.Message.Error(ex);
            }
        }
    }
}
