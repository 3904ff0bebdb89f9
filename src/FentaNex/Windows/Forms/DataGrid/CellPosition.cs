/*
 * Holds a grid row and column index pair, built either from explicit numbers or from a
 * DataGridView cell or cell event arguments.
 */
using System;
using System.Windows.Forms;

namespace FentaNex.Windows.Forms.DataGrid
{
    public struct CellPosition
    {
        public int Row { get; }
        public int Column { get; }

        /// <summary>
        /// Only this constructor rejects negative indices, throwing ArgumentException. The other
        /// constructors copy indices as given, so the -1 that header rows or header columns report
        /// can get through.
        /// </summary>
        public CellPosition(int nRow, int nColumn)
        {
            if (nRow < 0 || nColumn < 0) throw new ArgumentException();
            Row = nRow;
            Column = nColumn;
        }
        public CellPosition(DataGridViewCell cell)
        {
            Row = cell.RowIndex;
            Column = cell.ColumnIndex;
        }
        public CellPosition(DataGridViewCellEventArgs e)
        {
            Row = e.RowIndex;
            Column = e.ColumnIndex;
        }
        public CellPosition(DataGridViewCellFormattingEventArgs e)
        {
            Row = e.RowIndex;
            Column = e.ColumnIndex;
        }
        public CellPosition(DataGridViewCellValueEventArgs e)
        {
            Row = e.RowIndex;
            Column = e.ColumnIndex;
        }
        public CellPosition(DataGridViewCellValidatingEventArgs e)
        {
            Row = e.RowIndex;
            Column = e.ColumnIndex;
        }
    }
}
