using System;
using System.Collections.Generic;
using System.Linq;

namespace FentaNex.Data.Sql
{
	public static class IDictionary_Extensions
	{
		/// <summary>
		/// Turns rows given as name → value into one column list (the keys of the first row) and one
		/// value array per row in that column order; every row must have the same columns.
		/// </summary>
		public static void ToColNamesAndRowValues(IDictionary<string, object>[] arrRows, out string[] arrColNames, out List<object[]> listRows)
		{
			arrColNames = arrRows.Length > 0 ? arrRows[0].Keys.ToArray() : new string[0];
			listRows = new List<object[]>(arrRows.Length);
			foreach (var dictRow in arrRows)
			{
				if (dictRow.Count != arrColNames.Length) throw new Exception("Řádky nemají shodné sloupce");
				string[] arrNames = arrColNames;
				listRows.Add(arrNames.Select(a => dictRow[a]).ToArray());
			}
		}
	}
}
