/*
 * Inserts several image files into an MSHTML document, one after another, while a small progress
 * window stays open. RunInsertImages drives the loop. The private InsertImage reads each file and
 * registers it through ImageOriginal. The public InsertImage then places an IMG element for a
 * version of that image and returns the element that the next image is inserted after. Passing
 * that element back in chains the calls, so each image lands right behind the previous one. A
 * Storno click only sets a flag, which the loop checks before starting the next file.
 */
using System.Drawing;
using System.Windows.Forms;
using FentaNex.FileFormat.Html;
using ME.EShop.DataEx;
using mshtml;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Vložení více obrázků najednou (VlozitImgElem): každý soubor se zaregistruje jako originál
    /// obrázku na serveru, do stránky přijde jeho verze v počátečním rozměru, připojená k fancyboxu,
    /// za předchozí obrázek (první na místo výběru). Okno ukazuje postup; Storno zastaví další soubory.
    /// </summary>
    public class ImageMultiInsertForm : Form
    {
        private Label label_Soubor;
        private ProgressBar progressBar;
        private Button button_Storno;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set by the Storno button and checked only between files, so the file already being
        /// inserted still finishes.
        /// </summary>
        private bool bStorno;

        /// <summary>
        /// Vloží obrázky ze souborů arrNames do dokumentu; vrátí poslední vložený prvek (obrázek,
        /// nebo odkaz fancyboxu okolo něj), null když se nevložilo nic.
        /// </summary>
        public static IHTMLElement RunInsertImages(DataManagerCached dataManager, IHTMLDocument2 axDoc, string[] arrNames)
        {
            IHTMLElement elemLast = null;
            using (var frm = new ImageMultiInsertForm())
            {
                // Maximum is the file count, but Value is set to the index before each file, so
                // with 3 files the bar shows 0, 1 and 2 and never reaches 3.
                frm.progressBar.Maximum = arrNames.Length;
                frm.Show();
                for (int i = 0; i < arrNames.Length && !frm.bStorno; i++)
                {
                    frm.label_Soubor.Text = System.IO.Path.GetFileName(arrNames[i]);
                    frm.progressBar.Value = i;
                    // The loop is synchronous on the UI thread, so DoEvents is what lets the
                    // window repaint and lets the Storno click run. Without it bStorno could not
                    // change before the loop ends.
                    Application.DoEvents();
                    // Feeding elemLast back in as elemPrev means only the first file goes to the
                    // selection.
                    elemLast = InsertImage(dataManager, axDoc, arrNames[i], elemLast);
                }
                frm.Close();
            }
            return elemLast;
        }

        private static IHTMLElement InsertImage(DataManagerCached dataManager, IHTMLDocument2 axDoc, string strFileName, IHTMLElement elemPrev)
        {
            // The whole file is read into memory. A read or registration error leaves the loop,
            // and the using block still disposes the window.
            byte[] arrData = System.IO.File.ReadAllBytes(strFileName);
            ImageOriginal image = ImageOriginal.RegisterImageByDataOnClient(System.IO.Path.GetFileName(strFileName), arrData, dataManager);
            return InsertImage(axDoc, image, elemPrev);
        }

        /// <summary>
        /// Vloží obrázek webu ve verzi počátečního rozměru s fancyboxem: první na místo výběru, další
        /// za předchozí. Vrátí vložený prvek (odkaz fancyboxu, jinak obrázek).
        /// </summary>
        public static IHTMLElement InsertImage(IHTMLDocument2 axDoc, ImageOriginal image, IHTMLElement elemPrev)
        {
            ImageVersion version = image.FindOrCreateVersion_FitInner_OnKlient(new Size(VlozitImgElem.IMAGE_INITIAL_WIDTH, VlozitImgElem.IMAGE_INITIAL_HEIGHT));

            IHTMLImgElement img = axDoc.createElement("IMG") as IHTMLImgElement;
            if (elemPrev == null)
                img.AsElement().PasteToSelection(axDoc);
            else
                img.AsElement().InsertMeAfter(elemPrev);

            img.src = version.URLForWeb;
            img.SetPixelWidth(version.TrueWidth);
            img.SetPixelHeight(version.TrueHeight);
            img.SetFancybox(image);
            // SetFancybox may leave the image inside an anchor. Returning that anchor makes the
            // next image go after the link rather than inside it.
            return img.AsElement().parentElement is IHTMLAnchorElement anchor ? anchor.AsElement() : img.AsElement();
        }

        public ImageMultiInsertForm()
        {
            InitializeComponent();
        }

        private void button_Storno_Click(object sender, System.EventArgs e)
        {
            bStorno = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            label_Soubor = new Label();
            progressBar = new ProgressBar();
            button_Storno = new Button();
            SuspendLayout();
            // 
            // label_Soubor
            // 
            label_Soubor.Location = new Point(12, 12);
            label_Soubor.Name = "label_Soubor";
            label_Soubor.Size = new Size(336, 20);
            label_Soubor.TabIndex = 0;
            // 
            // progressBar
            // 
            progressBar.Location = new Point(12, 36);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(336, 20);
            progressBar.TabIndex = 1;
            // 
            // button_Storno
            // 
            button_Storno.Location = new Point(276, 66);
            button_Storno.Name = "button_Storno";
            button_Storno.Size = new Size(72, 23);
            button_Storno.TabIndex = 2;
            button_Storno.Text = "Storno";
            button_Storno.Click += new System.EventHandler(button_Storno_Click);
            // 
            // ImageMultiInsertForm
            // 
            AutoScaleBaseSize = new Size(5, 13);
            CancelButton = button_Storno;
            ClientSize = new Size(360, 100);
            Controls.Add(label_Soubor);
            Controls.Add(progressBar);
            Controls.Add(button_Storno);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ImageMultiInsertForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Vkládání obrázků";
            ResumeLayout(false);
        }
    }
}
