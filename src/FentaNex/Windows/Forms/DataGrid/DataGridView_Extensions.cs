/*
 * Extension methods for DataGridView: one turns on double buffering through reflection, and the
 * others read a cell or its value by position, with the CellPosition overloads returning null for
 * positions outside the grid.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace FentaNex.Windows.Forms.DataGrid
{
	public static class DataGridView_Extensions
	{
		#region DoubleBuffered

		/// <summary>Sets the value of the <see cref="DataGridView"/> <see cref="Control.DoubleBuffered"/> property</summary>
		/// <param name="dataGridView">The <see cref="DataGridView"/> control</param>
		public static void SetDoubleBuffered(this DataGridView dataGridView)
		{
			// Inside a Terminal Services session nothing is changed.
			if (!SystemInformation.TerminalServerSession)
			{
				Type dgvType = dataGridView.GetType();
				// DoubleBuffered is protected on Control, so it needs NonPublic; the property is
				// inherited, so subclasses of DataGridView work too.
				PropertyInfo pi = dgvType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
				pi.SetValue(dataGridView, true, null);
			}
		}

		#endregion

		#region CellValue

		public static DataGridViewCell Cell(this DataGridView dataGridView, CellPosition cellPos)
		{
			// Example: with 3 rows, Row 3 or Row -1 yields null.
			if (cellPos.Row < 0 || cellPos.Column < 0 || cellPos.Row >= dataGridView.RowCount ||
				cellPos.Column >= dataGridView.ColumnCount)
				return null;

			DataGridViewRow dataGridViewRow = dataGridView.Rows[cellPos.Row];
			return dataGridViewRow.Cells[cellPos.Column];
		}

		public static Object CellValue(this DataGridView dataGridView, CellPosition cellPos) =>
			dataGridView.Cell(cellPos)?.Value;

		/// <summary>
		/// This overload has no bounds check, so the indexer throws for indices outside the grid.
		/// </summary>
		public static Object CellValue(this DataGridView dataGridView, DataGridViewCellValueEventArgs args) =>
			dataGridView[args.ColumnIndex, args.RowIndex].Value;

		#endregion
	}
}
