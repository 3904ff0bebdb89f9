using System.Windows.Forms;
using FentaNex.Windows.Forms;

namespace ME
{
    /// <summary>
    /// The file dialog the page editor asks for pictures with (ImageForm, TextStyle, Background, VlozitImgElem).
    /// </summary>
    public static class OpenDialog
    {
        const string FILTER_IMAGES = "Obrázky|*.jpg;*.jpeg;*.gif;*.bmp;*.png|Všechny soubory (*.*)|*.*";

        /// <summary>
        /// The chosen picture's path; null when the dialog is cancelled.
        /// </summary>
        public static string AskForImage()
        {
            string[] arrNames = Ask(false);
            return arrNames == null ? null : arrNames[0];
        }

        /// <summary>
        /// The chosen pictures' paths; null when the dialog is cancelled.
        /// </summary>
        public static string[] AskForImages()
        {
            return Ask(true);
        }

        static string[] Ask(bool bMultiSelect)
        {
            using (OpenFileDialog ofd = new OpenFileDialog()
            {
                Filter = FILTER_IMAGES,
                FilterIndex = 1,
                RestoreDirectory = true,
                CheckFileExists = true,
                Multiselect = bMultiSelect
            })
            {
                return ofd.ShowDialog().Succeeded() ? ofd.FileNames : null;
            }
        }
    }
}
