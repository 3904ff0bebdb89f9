using System;
using System.IO;
using System.Diagnostics;
using ME.Misc;

namespace ME.Misc
{
	/// <summary>
	/// Objekt pro trasovani a ladeni. Definuje mechanismus, jakym bude
	/// sledovat stav programu.
	/// </summary>
	public class Tracer
	{
		private static bool bAssertShown = false;

		/// <summary>
		/// Appends a timestamped line to tracer.log. Any failure is caught, so tracing never throws
		/// into the caller.
		/// </summary>
		public static void WriteLn( string strText )
		{
			try
			{
				if ( Settings.Manager.UsePaths )
				{
					// PathExport must end with a separator, or the file name is glued onto the
					// folder name. The dialog's CheckSeparator ensures this for values saved
					// there.
					string strOut = Settings.Manager.PathExport + "tracer.log";
					FentaNex.IO.Directory.CreateDirForFile( strOut );
					StreamWriter sw = new StreamWriter( strOut, true/*append*/);
					string strTime = DateTime.Now.ToLongTimeString();
					sw.Write( strTime + " " + strText + "\r\n" );
					sw.Close();
				}
			}
			catch( Exception e )
			{
				if( ! bAssertShown )
				{
					Debug.Assert( true/* quasi hodnota true*/, e.Message );
					bAssertShown = true;
				}
			}
		}
	}
}
