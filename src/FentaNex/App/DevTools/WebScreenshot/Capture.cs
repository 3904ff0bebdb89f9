namespace FentaNex.App.DevTools.WebScreenshot
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    /// <summary>
    /// Zdroj: https://stackoverflow.com/questions/854097/how-do-i-capture-a-screenshot-of-another-application-window
    /// </summary>
    public class Capture
    {
        /// <summary>
        /// Raster operation code passed to BitBlt for a straight copy of source pixels to the
        /// destination.
        /// </summary>
        public const Int32 SRCCOPY = 0x00CC0020;

        #region Capture

        /// <summary>
        /// Zajistí zachycení obsahu dané aplikace
        /// </summary>
        public static Bitmap CaptureScreen()
        {
            // Captures the whole desktop window, so the bitmap covers its full window rectangle.
            return CaptureWindow(User32.GetDesktopWindow());
        }

        /// <summary>
        /// Zajistí zachycení obsahu dané aplikace
        /// </summary>
        public static Bitmap CaptureControl(Control control) => CaptureWindow(control.Handle);

        /// <summary>
        /// Zajistí zachycení obsahu dané aplikace
        /// </summary>
        public static Bitmap CaptureControl(Control control, Point xySource, Size size, Point xyDestination) => CaptureWindow(control.Handle, xySource, size, xyDestination);
        /// <summary>
        /// Zajistí zachycení obsahu dané aplikace
        /// </summary>
        public static Bitmap CaptureWindow(IntPtr handle)
        {
            // get the size of the target window
            RECT rc = default(RECT);
            // GetWindowRect gives screen coordinates including the frame, matching the
            // whole-window DC used below. If the call fails the zero-initialised rect yields a 0x0
            // size.
            User32.GetWindowRect(handle, ref rc);
            // Width and height come from the rectangle corners, e.g. left 100, right 900 gives a
            // width of 800.
            int nWidth = rc.right - rc.left;
            int nHeight = rc.bottom - rc.top;
            var size = new Size(nWidth, nHeight);
            return CaptureWindow(handle, size);
        }

        /// <summary>
        /// Zajistí zachycení obsahu dané aplikace
        /// </summary>
        public static Bitmap CaptureWindow(IntPtr handle, Size size) => CaptureWindow(handle, new Point(0, 0), size, new Point(0, 0));

        /// <summary>
        /// Zajistí zachycení obsahu dané aplikace
        /// </summary>
        public static Bitmap CaptureWindow(IntPtr handle, Point xySource, Size size, Point xyDestination)
        {
            // get the hDC of the target window
            var windowDC = User32.GetWindowDC(handle);

            // create a device context we can copy to
            var displayDC = Gdi32.CreateCompatibleDC(windowDC);

            // create a bitmap we can copy it to
            var ptrBitmap = Gdi32.CreateCompatibleBitmap(windowDC, size.Width, size.Height);

            // select the bitmap object
            var ptrSelectModeBitmap = Gdi32.SelectObject(displayDC, ptrBitmap);

            // bitblt over
            Gdi32.BitBlt(displayDC, xyDestination.X, xyDestination.Y, size.Width, size.Height, windowDC, xySource.X, xySource.Y, SRCCOPY);

            // restore selectModemBitmap
            Gdi32.SelectObject(displayDC, ptrSelectModeBitmap);

            // clean up 
            Gdi32.DeleteDC(displayDC);

            // The window DC is released only after the copy, and the bitmap is deselected before
            // the memory DC is deleted so it can still be converted and freed.
            User32.ReleaseDC(handle, windowDC);

            // get a image bitmap from the GDI object
            var bitmap = Image.FromHbitmap(ptrBitmap);
            // free up the Bitmap object
            Gdi32.DeleteObject(ptrBitmap);

            // The caller owns the returned Bitmap and must dispose it; the GDI handle has already
            // been deleted because FromHbitmap made its own copy.
            return bitmap;
        }
        #endregion Capture
    }
}
