/*
 * Platform invoke declarations for the user32 and gdi32 functions a screen capture needs. They
 * cover getting the desktop window, its device context and rectangle, creating a compatible memory
 * context and bitmap, and copying pixels with BitBlt. They also release the handles afterwards.
 * RECT uses sequential layout, so its four ints match the native structure field for field.
 */
namespace FentaNex.App.DevTools.WebScreenshot
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Window rectangle in screen coordinates, as GetWindowRect fills it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>
    /// Functions of user32.dll used by Capture.
    /// </summary>
    public static class User32
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// rect is passed by ref so the native call can fill it; the width is right minus left, for
        /// example left 0 and right 1920 give 1920.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref RECT rect);
    }

    /// <summary>
    /// Functions of gdi32.dll used by Capture.
    /// </summary>
    public static class Gdi32
    {
        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hObject, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hObjectSource, int nXSrc, int nYSrc, int dwRop);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int nWidth, int nHeight);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
    }
}
