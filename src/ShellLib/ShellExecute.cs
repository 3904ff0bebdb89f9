using System.ComponentModel;
using System.Diagnostics;

namespace ShellLib
{
	/// <summary>
	/// Otevře soubor nebo adresu programem, který má systém pro daný typ nastavený.
	/// </summary>
	public class ShellExecute
	{
		/// <summary>
		/// Soubor nebo adresa, která se otevře.
		/// </summary>
		public string Path;

		/// <summary>
		/// Vrací false, když systém pro Path žádný program nemá nebo ho nelze spustit.
		/// </summary>
		public bool Execute()
		{
			try
			{
				Process.Start(new ProcessStartInfo(Path) { UseShellExecute = true });
				return true;
			}
			catch (Win32Exception)
			{
				return false;
			}
		}
	}
}
