/*
 * Binds a panel and its insert, remove and optional preview buttons to a single editable image.
 * Images arrive from the file dialog, from a file dropped on the panel, or through SetImage; each
 * path draws a scaled copy on the panel and stores the source path and raw bytes. Three fields
 * share the current state: the path, the bytes and a cached ImageOriginal. Every load of new bytes
 * resets the cache, so the next GetImage registers those bytes through the data manager and later
 * calls reuse the result. Removing clears all three fields after a confirmation.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FentaNex.Drawing;
using FentaNex.IO;
using FentaNex.Windows.Forms;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.Ut;

namespace ME.BaseForms
{
    public class ImageBridge
    {
        /// <summary>
        /// Path of the loaded file; empty when the bytes came from SetImage, null when nothing is
        /// loaded.
        /// </summary>
        private string strCurrentImageURL = null;
        private byte[] arrCurrentImageData = null;
        /// <summary>
        /// Cached result of GetImage; null whenever the bytes have changed since the last
        /// registration.
        /// </summary>
        private ImageOriginal imageCurrent = null;
        /// <summary>
        /// Created on first use and reused afterwards, so its settings are reapplied on each call.
        /// </summary>
        private OpenFileDialog openFileDialog_Images;
        
        private Control Control { get; }
        private Panel Panel { get; }
        private IDataManager DataSource { get; }

        public ImageBridge(
            IDataManager DataSource,
            Control control,
            Panel panel,
            Button buttonVlozit,
            Button buttonOdstranit,
            Button buttonNahled)
        {
            this.DataSource = DataSource;
            Control = control;
            Panel = panel;
            buttonVlozit.Click += ButtonVlozit_Click;
            buttonOdstranit.Click += ButtonOdstranit_Click;
            // The preview button is optional; the other two are required.
            if (buttonNahled != null)
                buttonNahled.Click += ButtonNahled_Click;
            // Dropping must be enabled on the panel for DragEnter and DragDrop to fire.
            panel.AllowDrop = true;
            panel.DragEnter += Panel_DragEnter;
            panel.DragDrop += Panel_DragDrop;
        }

        private void Panel_DragEnter(object sender, DragEventArgs e)
        {
            Debug.WriteLine("OnDragEnter");
            string src = GetDraggedFilename(e);
            if (src != null)
            {
                // Copy is the only effect offered; setting None refuses the drop.
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void Panel_DragDrop(
            object sender,
            DragEventArgs e)
        {
            Panel.TryFun(() =>
            {
                string strFilename = GetDraggedFilename(e);

                if (strFilename != null)
                {
                    using (BitmapShell shell = BitmapShell.CreateFromFile(strFilename))
                        SetNewImage(shell);
                }
            });
        }

        protected string GetDraggedFilename(DragEventArgs e)
        {
            // Only drags that allow copying are considered, and only names ending in .jpg, .png or
            // .bmp in any letter case are returned; anything else gives null.
            if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
            {
                string strURL = e.Data.GetURL();
                if (strURL != null)
                {
                    string strExt = Path.GetExtension(strURL).ToLower();
                    if (strExt == ".jpg" || strExt == ".png" || strExt == ".bmp")
                        return strURL;
                }
            }
            
            return null;
        }
        
        private void ButtonNahled_Click(object sender, EventArgs e)
        {
            Control.TryFun(() =>
            {
                // The preview gets the stored bytes, not the scaled bitmap shown on the panel.
                FormImageNahled.ShowImage(arrCurrentImageData);
            });
        }
        
        private void ButtonVlozit_Click(object sender, EventArgs e)
        {
            Control.TryFun(() =>
            {
                string[] arrFileNames = AskForImages(false);
                // A cancelled dialog gives null and an empty selection gives no names; both leave
                // the current image as it is. Only the first chosen file is used.
                if (arrFileNames == null || arrFileNames.Length == 0) return;

                SetNewImage(arrFileNames[0]);
            });
            
        }
        
        private string[] AskForImages(bool bMultiSelect)
        {
            if (openFileDialog_Images == null) openFileDialog_Images = new OpenFileDialog();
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
        
        
        private void ButtonOdstranit_Click(object sender, EventArgs e)
        {
            Control.TryFun(delegate 
            {
                // With nothing loaded there is no prompt.
                if (arrCurrentImageData == null && strCurrentImageURL == null)
                    return;
                
                if (ME.Ut.WinForm.Succeeded(ME.Ut.Message.WarningYNC("Opravdu chcete odstranit tento obrázek?")))
                {
                    arrCurrentImageData = null;
                    strCurrentImageURL = null;
                    imageCurrent = null;
                    // The empty name is meant for the branch of SetNewImage that clears the panel
                    // when no such file exists.
                    SetNewImage("");
                }
            });
            
        }

        public ImageOriginal GetImage()
        {
            // Registration happens once per set of bytes; later calls return the cached object
            // until new bytes arrive.
            if (imageCurrent != null)
                return imageCurrent;
            else if (arrCurrentImageData != null)
            {
                imageCurrent = ImageOriginal.RegisterImageByDataOnClient(null, arrCurrentImageData, DataSource);
                return imageCurrent;
            }
            else
                return null;
        }
        
        public void SetImage(ImageOriginal image)
        {
            if (image != null)
            {                
                try
                {
                    // The cache is set last because SetImageDataToPanel resets it to null; in the
                    // other order, GetImage would register the same image again.
                    arrCurrentImageData = image.GetImageData();
                    SetImageDataToPanel(arrCurrentImageData);
                    imageCurrent = image;
                }
                catch (Exception)
                {
                    // If the data cannot be read or drawn, the bridge falls back to the empty
                    // state instead of keeping partly updated fields.
                    arrCurrentImageData = null;
                    strCurrentImageURL = null;
                    imageCurrent = null;
                    SetNewImage("");
                }
            }
            else
            {
                arrCurrentImageData = null;
                strCurrentImageURL = null;
                imageCurrent = null;
                SetNewImage("");
            }
            
        }

        private void SetNewImage(BitmapShell shell)
        {
            if (shell == null)
            {
                SetRawBitmapToPanel(Panel, null);
                imageCurrent = null;
            }                
            else
            {
                // This copy only feeds the scaler, which draws its own panel-sized bitmap, so it
                // can be released right away.
                using (Bitmap bitmap = shell.CreateBitmapCopy())
                    SetBitmapToPanel(bitmap);
                
                strCurrentImageURL = shell.OriginalURL;
                // Here the bytes come from the shell, whereas the file-name variant stores the
                // file's own bytes.
                arrCurrentImageData = shell.SaveToArray();
                imageCurrent = null;
            }
        }
        
        private void SetNewImage(string strFileName)
        {
            if (!File.Exists(strFileName))
            {
                SetRawBitmapToPanel(Panel, null);
                imageCurrent = null;
            }                
            else
            {
                using (BitmapShell shell = BitmapShell.CreateFromFile(strFileName))
                using (Bitmap bitmap = shell.CreateBitmapCopy())
                    SetBitmapToPanel(bitmap);
                
                strCurrentImageURL = strFileName;
                arrCurrentImageData = File.ReadAllBytes(strFileName);
                imageCurrent = null;
            }
        }
        
        private void SetImageDataToPanel(byte[] arrData)
        {
            using (BitmapShell shell = BitmapShell.CreateFromBytes(arrData, null))
            using (Bitmap bitmap = shell.CreateBitmapCopy())
                SetBitmapToPanel(bitmap);

            // Bytes with no file leave an empty path, which differs from the null of the empty
            // state.
            strCurrentImageURL = "";
            arrCurrentImageData = arrData;
            imageCurrent = null;
        }

        private void SetBitmapToPanel(
            Bitmap bitmapSrc)
        {
            SetBitmapToPanel(Panel, bitmapSrc);
        }

        /// <summary>
        /// Draws the source into a new panel-sized bitmap filled with the control background
        /// colour, fitting the whole image, centred, with its proportions kept.
        /// </summary>
        public static void SetBitmapToPanel(
            Panel panel,
            Bitmap bitmapSrc)
        {
            Bitmap bitmapDest;
            Graphics graphicsDest = null;
            Brush brushDest = null;

            try
            {
                bitmapDest = new Bitmap(panel.Width, panel.Height);
                graphicsDest = Graphics.FromImage(bitmapDest);
                graphicsDest.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphicsDest.CompositingQuality = CompositingQuality.HighQuality;
                graphicsDest.SmoothingMode = SmoothingMode.HighQuality;
                graphicsDest.InterpolationMode = InterpolationMode.HighQualityBicubic;
                brushDest = new SolidBrush(SystemColors.Control);
                graphicsDest.FillRectangle(brushDest, 0, 0, panel.Width, panel.Height);

                // Ratios are height over width. A source 100 wide and 200 high in a 100x100 panel
                // gives 2 >= 1, so it takes the full height, width 50, x offset 25. A source 200
                // wide and 100 high gives 0.5 and takes the full width, height 50, y offset 25.
                float fWhRatioSrc = (float) bitmapSrc.Height / bitmapSrc.Width;
                float fWhRatioDest = (float) panel.Height / panel.Width;
                if (fWhRatioSrc >= fWhRatioDest)
                {
                    float fWidth = panel.Height / fWhRatioSrc;
                    float fx = (panel.Width - fWidth) / 2;
                    graphicsDest.DrawImage(bitmapSrc, fx, 0, fWidth, panel.Height);
                }
                else
                {
                    float fHeight = panel.Width * fWhRatioSrc;
                    float fy = (panel.Height - fHeight) / 2;
                    graphicsDest.DrawImage(bitmapSrc, 0, fy, panel.Width, fHeight);
                }

                // bitmapDest is not disposed in finally because the panel keeps it; the next
                // SetRawBitmapToPanel call disposes it.
                SetRawBitmapToPanel(panel, bitmapDest);

            }
            finally
            {
                if (graphicsDest != null)
                {
                    graphicsDest.Dispose();
                }

                if (brushDest != null)
                {
                    brushDest.Dispose();
                }
            }
        }

        private static void SetRawBitmapToPanel(
            Panel panel,
            Bitmap bitmapSrc)
        {
            // The panel owns its background bitmap, so the previous one is disposed before it is
            // replaced; a bitmap must not be used after it is handed over here.
            if (panel.BackgroundImage != null)
                panel.BackgroundImage.Dispose();
            
            panel.BackgroundImage = bitmapSrc;
        }
    }
}
