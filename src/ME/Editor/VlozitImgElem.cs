/*
 * Inserts images picked in a file dialog at the editor selection. Several files go to a
 * multi-insert form that runs while an undo box is open. A single file gets a 300x300 pixel IMG
 * pasted at the selection, which is then opened in the image form and removed again if the edit is
 * not confirmed.
 */
using ME.Editor.Dialog;
using ME.Editor.Forms;
using FentaNex.FileFormat.Html;
using mshtml;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ME.Editor
{
    public class VlozitImgElem
    {
        public const int IMAGE_INITIAL_WIDTH = 300;
        public const int IMAGE_INITIAL_HEIGHT = 300;

        public static void MenuInsertImage(WebEngine engine)
        {
            engine.Selection.EnsureEditability();

            var lNames = OpenDialog.AskForImages();
            // Both a null result and an empty array insert nothing.
            if (lNames == null)
                return;

            if (lNames.Length > 1)
                InsertMultiImages(lNames, engine);

            else if (lNames.Length == 1)
                InsertSingleImage(lNames[0], engine);
        }

        static void InsertMultiImages(string[] arrNames, WebEngine engine)
        {
            // The multi-image insert runs inside the box from NewBox, and the box is disposed when
            // it ends.
            using (engine.IUndo.NewBox())
            {
                var lastElement = ImageMultiInsertForm.RunInsertImages(engine.DataManagerCached, engine.Browser.AxDoc, arrNames);
            }
        }

        static void InsertSingleImage(string strFileName, WebEngine engine)
        {
            var imgElem = engine.Browser.AxDoc.createElement("IMG") as IHTMLImgElement;
            var arrImg = new IHTMLImgElement[1] { imgElem };

            // nove vytvoreny img element (pokud se bitmapa nepodari nacist) nema width a height nastavenu, takze se pouziji necha rozmery obrazku
            imgElem.SetPixelWidth(IMAGE_INITIAL_WIDTH);
            imgElem.SetPixelHeight(IMAGE_INITIAL_HEIGHT);

            var pElem = imgElem as IHTMLElement;
            pElem.PasteToSelection(engine.Browser.AxDoc);

            using (var frmImage = ImageForm.CreateImageForm(engine))
            {
                // When Edit returns false, the element already pasted is removed, so no image
                // stays behind.
                if (!frmImage.Edit(arrImg, strFileName))
                    (imgElem as IHTMLElement).Remove();
            }
        }
    }
}
