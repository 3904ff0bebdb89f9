/*
 * COM declarations for the Windows shell folder filter interfaces, which decide which items a
 * folder view shows. PreserveSig returns each HRESULT as an int instead of turning failures into
 * exceptions. Item and folder identifiers pass through as raw IntPtr pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace ShellLib;

[ComImport]
[Guid("9CC22886-DC8E-11d2-B1D0-00C04F8EEB3E")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IFolderFilter
{
    [PreserveSig]
    int ShouldShow ([MarshalAs(UnmanagedType.Interface)] object psf, IntPtr pidlFolder, IntPtr pidlItem);

    [PreserveSig]
    int GetEnumFlags ([MarshalAs(UnmanagedType.Interface)] object psf, IntPtr pidlFolder, IntPtr phwnd, out uint pgrfFlags);
}

[ComImport]
[Guid("C0A651F5-B48B-11d2-B5ED-006097C686F6")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IFolderFilterSite
{
    [PreserveSig]
    int SetFilter ([MarshalAs(UnmanagedType.Interface)] object punk);
}
