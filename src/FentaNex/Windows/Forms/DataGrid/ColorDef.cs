/*
 * Supplies fixed background colors for cell states: white for unchanged, light green for changed,
 * light yellow for null, and a near-white gray for read-only.
 */
using System.Drawing;

namespace FentaNex.Windows.Forms.DataGrid
{
    public static class ColorDef
    {// http://www.computerhope.com/htmcolor.htm
        /// <summary>
        /// The fields are static readonly, so callers can read the colors only through the getters
        /// and can't replace them.
        /// </summary>
        private static readonly Color ColorOK       = Color.FromArgb(255, 255, 255);
        private static readonly Color ColorChanged  = Color.FromArgb(128, 255, 128);
        private static readonly Color ColorNull     = Color.FromArgb(255, 255, 128);    // hodnota v databázi null
        private static readonly Color ColorReadOnly = Color.FromArgb(245, 245, 245);


        public static Color GetColorOK() => ColorOK;
        public static Color GetColorChanged() => ColorChanged;
        public static Color GetColorNull() => ColorNull;
        public static Color GetColorReadOnly() => ColorReadOnly;

    }
}
