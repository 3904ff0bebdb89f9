using System.Collections;
using System.Diagnostics;

namespace ME.Ut
{
	public class Misc
	{
		private Misc() {}

		public static void DumpDB()
		{
		}
		
		public static void ShowInExplorer(string strURL)
		{
			System.Diagnostics.Process process = new System.Diagnostics.Process();
			// A fixed absolute path, so this only works where that executable exists at that
			// location. The environment variable ME_BROWSER names another browser program instead
			// (e.g. xdg-open where there is no Internet Explorer).
			process.StartInfo.FileName=System.Environment.GetEnvironmentVariable("ME_BROWSER") ?? "C:\\Program Files\\Internet Explorer\\iexplore.exe";
			process.StartInfo.Arguments = strURL;
			process.Start();
		}


		public class ReverseDecimalComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				// Both arguments must be boxed decimals or the casts throw. Larger values sort
				// first, so 3 comes before 1.
				decimal decX = (decimal)x;
				decimal decY = (decimal)y;
				if (decX < decY) return 1;
				if (decX > decY) return -1;
				return 0;
			}
			public ReverseDecimalComparer()
			{}
		}


		public static void ShowByExtension(string strURL)
		{
			// ME_BROWSER (see ShowInExplorer) opens the file or address instead of the shell's association.
			if (System.Environment.GetEnvironmentVariable("ME_BROWSER") != null) { ShowInExplorer(strURL); return; }
			ShellLib.ShellExecute shellExecute = new ShellLib.ShellExecute();
			shellExecute.Path = strURL;
			bool b = shellExecute.Execute();
			// If the shell launch reports failure, the address is passed to chrome.exe instead.
			if( !b) System.Diagnostics.Process.Start("chrome.exe", strURL);
		}
	}
}
