/*
 * Declares sequential-layout types whose field order and sizes must match the native structures
 * they are marshalled to; the classes are passed as pointers to their data, while MSG is a struct
 * and needs ref at the call site.
 */
namespace ME.NativeMethods
{
    using System;
    using System.Runtime.InteropServices;

    // <summary>
    // Structures passed through the MSHTML host interfaces (IDocHostUIHandler, IOleCommandTarget).
    // </summary>

    [StructLayout(LayoutKind.Sequential)]
    public class OLECMD
    {
        [MarshalAs(UnmanagedType.U4)]
        public int cmdID;
        [MarshalAs(UnmanagedType.U4)]
        public int cmdf;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class DOCHOSTUIINFO
    {
        /// <summary>
        /// cbSize is filled at construction with the marshalled size of this class, so the native
        /// side can check the structure's length.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public int cbSize = Marshal.SizeOf(typeof(DOCHOSTUIINFO));
        [MarshalAs(UnmanagedType.I4)]
        public int dwFlags;
        [MarshalAs(UnmanagedType.I4)]
        public int dwDoubleClick;
        [MarshalAs(UnmanagedType.I4)]
        public int dwReserved1;
        [MarshalAs(UnmanagedType.I4)]
        public int dwReserved2;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class COMRECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class POINT
    {
        public int x;
        public int y;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MSG
    {
        public IntPtr hwnd;
        public int message;
        public IntPtr wParam;
        public IntPtr lParam;
        public int time;
        /// <summary>
        /// The point is kept as two flat ints, so MSG needs no nested type.
        /// </summary>
        public int pt_x;
        public int pt_y;
    }
}
