namespace ShellLib
{
	// Summary:
	//     Library of GIDs for the Shell Interfaces.
	
	public class ShellGUIDs
	{
		public ShellGUIDs()
		{
		}
				
		/// <summary>
		/// The OLE defined IMalloc GUID.
		/// </summary>
		public static System.Guid IID_IMalloc = new System.Guid ("{00000002-0000-0000-C000-000000000046}");

		public static System.Guid IID_IShellFolder = new System.Guid("{000214E6-0000-0000-C000-000000000046}");
		
		public static System.Guid IID_IFolderFilterSite = new System.Guid("{C0A651F5-B48B-11d2-B5ED-006097C686F6}");

		public static System.Guid IID_IFolderFilter = new System.Guid("{9CC22886-DC8E-11d2-B1D0-00C04F8EEB3E}");
	}
}
