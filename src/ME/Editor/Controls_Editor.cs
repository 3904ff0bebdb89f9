using System;
using System.Drawing;
using System.Windows.Forms;
using FentaNex.Windows.Forms;

namespace ME.Editor
{
    /// <summary>
    /// Small helpers over the controls of the editor's dialogs (ImageForm).
    /// </summary>
    public static class Controls_Editor
    {
        /// <summary>
        /// Shows the dialog; on OK (or Yes) runs save and returns true.
        /// </summary>
        public static bool ShowDialogAndSaveOnSuccess(this Form form, Action save)
        {
            if (!form.ShowDialog().Succeeded())
                return false;
            save();
            return true;
        }

        public static int ValueInt(this NumericUpDown ctrl) => (int)ctrl.Value;

        /// <summary>
        /// The panel shows the bitmap as its background (null: none); the previous one is disposed.
        /// </summary>
        public static void SetBitmap(this Panel panel, Bitmap bitmap)
        {
            panel.BackgroundImage?.Dispose();
            panel.BackgroundImage = bitmap;
        }
    }
}
