using System;
using System.Collections;
using System.Collections.Generic;

namespace ME.DataGridEx
{
	/// <summary>
	/// Předpis nastavení gridu pro daný typ databázových objektů: seznam sloupců v pořadí,
	/// v jakém byly přidány. Klíč sloupce je jméno vlastnosti objektu (může být i cesta přes tečky,
	/// např. "TypPokoje.Nazev"), DataGridView ji čte sám.
	/// </summary>
	public class GridFormatter : IEnumerable<GridFormatter.ColumnFormatter>
	{
		/// <summary>
		/// Předpis jednoho sloupce.
		/// </summary>
		public class ColumnFormatter
		{
			public string Name { get; }
			public string HeaderText { get; }
			/// <summary>typ sloupce, např. DataGridTextBoxColumn nebo DataGridBoolColumn</summary>
			public Type ColumnType { get; }
			public int Width { get; }
			public bool CanEdit { get; }

			public ColumnFormatter(string name, string headerText, Type columnType, int width, bool canEdit)
			{
				Name = name;
				HeaderText = headerText;
				ColumnType = columnType;
				Width = width;
				CanEdit = canEdit;
			}
		}

		private readonly List<ColumnFormatter> arrColumns = new List<ColumnFormatter>();

		/// <summary>
		/// Přidá sloupec jen pro čtení.
		/// </summary>
		public void AddColumnFormatter(string name, string headerText, Type columnType, int width)
		{
			AddColumnFormatter(name, headerText, columnType, width, false);
		}

		public void AddColumnFormatter(string name, string headerText, Type columnType, int width, bool canEdit)
		{
			arrColumns.Add(new ColumnFormatter(name, headerText, columnType, width, canEdit));
		}

		public IEnumerator<ColumnFormatter> GetEnumerator() => arrColumns.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
