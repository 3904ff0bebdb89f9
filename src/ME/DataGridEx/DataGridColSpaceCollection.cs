using System;
using System.Windows.Forms;

namespace ME.DataGridEx
{
	/// <summary>
	/// Šířky sloupců gridu, uložené pro každý typ objektu zvlášť v nastavení uživatele
	/// (ME.Settings.Manager), klíč "DataGridWidth.&lt;typ&gt;.&lt;sloupec&gt;".
	/// </summary>
	public static class DataGridColSpaceCollection
	{
		/// <summary>
		/// Sloupci bez uložené šířky zůstane ta, kterou mu dal kód.
		/// </summary>
		public static void LoadWidths(string strTypeName, DataGridTableStyle tableStyle)
		{
			if (tableStyle == null) return;
			foreach (DataGridColumnStyle cs in tableStyle.GridColumnStyles)
				cs.Width = ME.Settings.Manager.GetRegistryKeyInt(GetKey(strTypeName, cs), cs.Width);
		}

		/// <summary>
		/// Ukládá pod typem objektu objMain.
		/// </summary>
		public static void SaveWidths(object objMain, DataGridTableStyle tableStyle)
		{
			if (objMain == null || tableStyle == null) return;
			string strTypeName = objMain.GetType().FullName;
			foreach (DataGridColumnStyle cs in tableStyle.GridColumnStyles)
				ME.Settings.Manager.SetRegistryKeyInt(GetKey(strTypeName, cs), cs.Width);
		}

		private static string GetKey(string strTypeName, DataGridColumnStyle cs)
		{
			return "DataGridWidth." + strTypeName + "." + cs.MappingName;
		}
	}
}
