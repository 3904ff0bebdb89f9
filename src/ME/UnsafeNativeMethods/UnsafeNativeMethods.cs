/*
 * Declares COM interfaces by their interface IDs for use from managed code through IUnknown. Every
 * IDocHostUIHandler method is PreserveSig, so it returns the HRESULT as an int instead of turning
 * failures into exceptions. The four OLE interfaces declare no methods and serve only as typed
 * parameters. WebBrowserEx calls ShowContextMenu and UpdateUI on the installed handler itself,
 * passing the selected element as pdispReserved.
 */
namespace ME.UnsafeNativeMethods
{
    using System;
    using System.Runtime.InteropServices;

    // <summary>
    // The MSHTML host interfaces: IDocHostUIHandler, which WebEngine implements and installs on the
    // document through ICustomDoc.SetUIHandler, and the OLE interfaces its methods pass.
    // </summary>

    [ComImport(), Guid("BD3F23C0-D43E-11CF-893B-00AA00BDCE1A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocHostUIHandler
    {
        /// <summary>
        /// Methods must stay in this order, because a ComImport interface is called by vtable slot,
        /// not by name; moving or removing one shifts every later call.
        /// </summary>
        [PreserveSig]
        int ShowContextMenu(int dwID, ME.NativeMethods.POINT pt, [MarshalAs(UnmanagedType.Interface)] object pcmdtReserved, [MarshalAs(UnmanagedType.Interface)] object pdispReserved);

        /// <summary>
        /// [In, Out] copies the handler's changes to the DOCHOSTUIINFO back to the caller.
        /// </summary>
        [PreserveSig]
        int GetHostInfo([In, Out] ME.NativeMethods.DOCHOSTUIINFO info);

        [PreserveSig]
        int ShowUI(int dwID, IOleInPlaceActiveObject activeObject, ME.NativeMethods.IOleCommandTarget commandTarget, IOleInPlaceFrame frame, IOleInPlaceUIWindow doc);

        [PreserveSig]
        int HideUI();

        [PreserveSig]
        int UpdateUI();

        [PreserveSig]
        int EnableModeless(bool fEnable);

        [PreserveSig]
        int OnDocWindowActivate(bool fActivate);

        [PreserveSig]
        int OnFrameWindowActivate(bool fActivate);

        [PreserveSig]
        int ResizeBorder(ME.NativeMethods.COMRECT rect, IOleInPlaceUIWindow doc, bool fFrameWindow);

        /// <summary>
        /// msg and group are passed by reference, as pointers to the caller's data.
        /// </summary>
        [PreserveSig]
        int TranslateAccelerator(ref ME.NativeMethods.MSG msg, ref Guid group, int nCmdID);

        [PreserveSig]
        int GetOptionKeyPath([Out, MarshalAs(UnmanagedType.LPArray)] string[] pbstrKey, int dw);

        [PreserveSig]
        int GetDropTarget(IOleDropTarget pDropTarget, out IOleDropTarget ppDropTarget);

        [PreserveSig]
        int GetExternal([MarshalAs(UnmanagedType.Interface)] out object ppDispatch);

        /// <summary>
        /// Both URLs are marshalled as UTF-16 C strings.
        /// </summary>
        [PreserveSig]
        int TranslateUrl(int dwTranslate, [MarshalAs(UnmanagedType.LPWStr)] string strURLIn, [MarshalAs(UnmanagedType.LPWStr)] out string pstrURLOut);

        [PreserveSig]
        int FilterDataObject(System.Runtime.InteropServices.ComTypes.IDataObject pDO, out System.Runtime.InteropServices.ComTypes.IDataObject ppDORet);
    }

    /// <summary>
    /// Only the IID is needed here; no methods are called through this interface.
    /// </summary>
    [ComImport(), Guid("00000122-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleDropTarget
    {
    }

    [ComImport(), Guid("00000115-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleInPlaceUIWindow
    {
    }

    [ComImport(), Guid("00000117-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleInPlaceActiveObject
    {
    }

    [ComImport(), Guid("00000116-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleInPlaceFrame
    {
    }
}
