namespace FentaNex.Drawing
{
    /// <summary>
    /// Typ bitmap formátu.
    /// </summary>
    public enum BitmapShellImageFormat : int
    {
        /// <summary>
        /// The values count up from 0 in declaration order, so reordering changes any stored
        /// integer value.
        /// </summary>
        JPEG = 0,
        PNG,
        GIF,
        TIFF,
        BMP,
        ICON,
        EXIF
    }
}
