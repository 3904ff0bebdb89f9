using System;
using System.Collections;

namespace ME.DataGridEx
{
	/// <summary>
	/// Mezi SuspendLayoutEx a ResumeLayout si DataGridView sem odkládá sloupce, styly sloupců, řádky,
	/// řazení a typ objektu; při ResumeLayout je promítne do tabulky najednou.
	/// </summary>
	internal class Cache
	{
		/// <summary>DataGridColumnStyle v pořadí přidání</summary>
		public ArrayList ColumnStyles = new ArrayList();
		/// <summary>DataColumn v pořadí přidání</summary>
		public ArrayList Columns = new ArrayList();
		/// <summary>řádky jako object[]</summary>
		public ArrayList Rows = new ArrayList();
		public string Sort;
		/// <summary>typ objektu ve sloupci DataGridView.ObjectIdent</summary>
		public Type type;
	}
}
