/*
 * COM interface, with an IUnknown-based layout, that attaches a document host UI handler.
 */
namespace ME
{
	using System;
	using System.Runtime.InteropServices;

	[Guid("3050F3F0-98B5-11CF-BB82-00AA00BDCE0B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICustomDoc
	{
		void SetUIHandler(UnsafeNativeMethods.IDocHostUIHandler pUIHandler);
	}	
}
