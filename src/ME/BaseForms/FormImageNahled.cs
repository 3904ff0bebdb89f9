/*
 * Shows image bytes in a modal dialog whose panel fills the client area. ShowImage stores the
 * bytes, draws them once and then blocks in ShowDialog; each resize clears the panel's background
 * image and draws again from the stored bytes.
 */
using ME.BaseForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FentaNex.Drawing;

namespace ME.BaseForms
{
    public class FormImageNahled : Form
    {
        private Panel panel_Image;

        private IContainer components = null;

        /// <summary>
        /// Kept so every resize can rebuild the picture; while null, UpdateImage draws nothing.
        /// </summary>
        byte[] arrData = null;

        public FormImageNahled()
        {
            InitializeComponent();
        }

        public static void ShowImage(byte[] arrData)
        {
            FormImageNahled f = new FormImageNahled();
            f.arrData = arrData;
            // Drawn before ShowDialog, because that call blocks until the dialog closes.
            f.UpdateImage();
            f.ShowDialog();

        }


        private void UpdateImage()
        {
            if (arrData != null)
            {               
                using (BitmapShell b = BitmapShell.CreateFromBytes(arrData, null))
                {
                    // The copy is disposed as soon as the panel call returns.
                    using (Bitmap BNM = b.CreateBitmapCopy())
                    {
                        ImageBridge.SetBitmapToPanel(panel_Image, BNM);
                    }
                }
            }
        }






        protected override void OnAutoSizeChanged(EventArgs e)
        {
            base.OnAutoSizeChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // This also runs during InitializeComponent, while arrData is still null, so that pass
            // leaves the panel empty.
            panel_Image.BackgroundImage = null;
            base.OnSizeChanged(e);
            panel_Image.Invalidate();

            this.UpdateImage();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel_Image = new Panel();
            this.SuspendLayout();
            // 
            // panel_Image
            // 
            this.panel_Image.Dock = DockStyle.Fill;
            this.panel_Image.Location = new Point(0, 0);
            this.panel_Image.Name = "panel_Image";
            this.panel_Image.Size = new Size(622, 444);
            this.panel_Image.TabIndex = 0;
            // 
            // FormImageNahled
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(622, 444);
            this.Controls.Add(this.panel_Image);
            this.Name = "FormImageNahled";
            this.Text = "Náhled obrázku";
            this.ResumeLayout(false);
        }
    }
}
