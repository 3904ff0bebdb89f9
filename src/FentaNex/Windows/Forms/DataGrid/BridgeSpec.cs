/*
 * Shows a fixed list of hand-built rows in a DataGridView. Each row carries its own cell objects,
 * and each cell decides its value, parsing, validation, allowed values and read-only state. Rows
 * are created through the Add... methods, each of which binds a getter and a setter delegate to a
 * cell in column 0. LoadData then hands the row list to the base bridge and replaces grid cells
 * with the controls the cells create. The per-cell overrides find their cell by mapping the grid
 * row through DataStore and indexing that row's Cells by column, so lookups follow the displayed
 * order rather than the list order.
 */
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FentaNex.Windows.Forms.DataGrid
{
    public class BridgeSpec : Bridge<BridgeSpecRow>
    {
        /// <summary>
        /// Holds the rows in creation order, and each row's position here is the index
        /// CreateAndAddRow passed to its constructor.
        /// </summary>
        private List<BridgeSpecRow> ArrRows { get; } = new List<BridgeSpecRow>();
       public List<BridgeSpecRow> Rows => ArrRows;

        public BridgeSpec(DataGridView grid, string strDebugName)
                        : base(grid, strDebugName)
        {
            //nastaveni
            grid.AllowUserToOrderColumns = false;
            grid.RowHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            grid.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Empty;
            grid.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// The grid row is mapped through DataStore to a row object, so after sorting grid row 0
        /// may hold the third created row. The position must be a shown row, because a row outside
        /// that range gives a null row, which is then dereferenced.
        /// </summary>
        public BridgeSpecCellBase Cell(CellPosition gridCellPos) => DataStore.GetDataObjectAtGridRow(gridCellPos.Row).Cells[gridCellPos.Column];

        public object GetCachedValueRaw(CellPosition cellPos) => DataStore.GetValueAt_CellPosition(cellPos);

        /// <summary>
        /// Records the value as a pending change in the data store instead of calling the cell's
        /// setter; a row outside the shown range is ignored.
        /// </summary>
        public void SetCachedValueAtRowAndColumn(CellPosition cellPos, object objValue)
            => DataStore.Set_ChangedValue_At_CellPosition(cellPos, objValue);

        /// <summary>
        /// Pairs Rows[i] with grid row i by list position, not through DataStore. A null cell or a
        /// null result from CreateCellObject leaves the grid's existing cell in place.
        /// </summary>
        public void SetCellControls()
        {
            for (int ixRow = 0; ixRow < Rows.Count; ixRow++)
            {
                DataGridViewRow row = GridRows[ixRow];
                for (int ixColoumn = 0; ixColoumn < row.Cells.Count; ixColoumn++)
                {
                    BridgeSpecCellBase bsCell = Rows[ixRow].Cells[ixColoumn];
                    if (bsCell != null)
                    {
                        DataGridViewCell newDGVCell = bsCell.CreateCellObject();
                        if (newDGVCell != null)     
                            row.Cells[ixColoumn] = newDGVCell;
                    }
                }
            }
        }

        /// <summary>
        /// Passes Rows.Count as the row index, so the first row gets 0 and the second gets 1, and
        /// ColumnsCount sets the size of the row's cell set.
        /// </summary>
        public BridgeSpecRow CreateAndAddRow(string strHeaderText)
        {
            BridgeSpecRow newRow = new BridgeSpecRow(this, Rows.Count, ColumnsCount)
                                            { HeaderText = strHeaderText };
            Rows.Add(newRow);
            return newRow;
        }

        /// <summary>
        /// The order matters here: the first ZobrazeniCombo entry is selected when there are
        /// entries, then the base LoadData builds grid rows from Rows, and only then do grid rows
        /// exist for SetCellControls to replace cells in.
        /// </summary>
        public void LoadData()
        {
            if (ZobrazeniCombo != null && ZobrazeniCombo.Items.Count > 0) 
                ZobrazeniCombo.SelectedIndex = 0;
            LoadData(Rows, null);
            SetCellControls();
        }

        /// <summary>
        /// Puts the check box cell in column 0 of a new row and returns the cell; AddComboRow does
        /// the same with a combo cell, while AddRow returns the row itself.
        /// </summary>
        public BridgeSpecCellBase AddCheckBoxRow(string strRowHeaderText, Func<bool> fceGetValue, Action<bool> fceSetValue)
        {
            var newRow = CreateAndAddRow(strRowHeaderText);
            return newRow.AddCheckBoxCell(0, fceGetValue, fceSetValue);
        }

        public BridgeSpecCellBase AddComboRow<TValue>(string strRowHeaderText,
                   Func<TValue> fceGetValue, Action<TValue> fceSetValue,
                   IEnumerable<TValue> arrPovoleno)
        {
            var newRow = CreateAndAddRow(strRowHeaderText);
            return newRow.AddComboCell(0, fceGetValue, fceSetValue, arrPovoleno);
        }

        public BridgeSpecRow AddRow<TValue>(string strRowHeaderText,
                                            Func<TValue> fceGetValue, Action<TValue> fceSetValue)
        {
            var newRow = CreateAndAddRow(strRowHeaderText);
            newRow.AddCell<TValue>(0, fceGetValue, fceSetValue);
            return newRow;
        }

        /// <summary>
        /// The Rows list is the data source handed to the base bridge.
        /// </summary>
        protected override IEnumerable<BridgeSpecRow> GetDataObjectsFromSource() => Rows;
        /// <summary>
        /// Writes go to the cell at the column's index in the row, and GetValueFromObject reads the
        /// same way, so grid column i always maps to Cells[i].
        /// </summary>
        internal override void SetValueToObject(BridgeSpecRow obj, ColumnInfoBase<BridgeSpecRow> info, object objValue)
            => obj.Cells[info.ColumnIndex].SetValue(objValue);
        

        /// <summary>
        /// For Delete the method returns before the base handler, so the base's Delete processing
        /// never runs for this grid; every other key goes on to the base.
        /// </summary>
        protected override void Grid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete: return; // musi tu zustat, jinak se vsechno preformatuje
            }

            base.Grid_PreviewKeyDown(sender, e); 
        }


        protected override void CellFormatting(DataGridViewCellFormattingEventArgs e)
        { // prazdne schvalne 
        }

        protected override bool AllowNull(CellPosition cellPos) => Cell(cellPos).AllowNull;

        protected override bool IsSetValueToObjectDefined(CellPosition cellPos)
                            => Cell(cellPos).IsSetValueToObjectDefined;

        protected override bool JePovolenaHodnota(CellPosition cellPos, object objVal)
                        => Cell(cellPos).JePovolenaHodnota(objVal);

        protected override object[] PovoleneHodnoty(CellPosition cellPos)
                            => Cell(cellPos).GetPovoleneHodnoty();

        protected override bool IsReadOnlyCell(CellPosition cellPos) => Cell(cellPos).GetReadOnly();
      
        internal override object GetValueFromObject(BridgeSpecRow obj, ColumnInfoBase<BridgeSpecRow> info) 
                                                    => obj.Cells[info.ColumnIndex].GetValue();

        protected override object GetValueFromString(CellPosition cellPos, string strText)
                                                    => Cell(cellPos).GetValueFromString(strText);

        /// <summary>
        /// Looks up the row through the data store by grid row, like Cell.
        /// </summary>
        protected override object GetValueFromString(DataGridViewCell dgvCell)
                        => DataStore.GetDataObjectAtGridRow(dgvCell.RowIndex).Cells[dgvCell.ColumnIndex]?.GetValueFromString(Convert.ToString(dgvCell.Value));

        #region - OnCell(Validating || Changed) -

        /// <summary>
        /// The null-conditional lets a position without a cell object pass with no callback.
        /// </summary>
        protected override void OnCellChanged(CellPosition cellPos)
        { 
            Cell(cellPos)?.OnCellChanged();
        }
        #endregion - OnCell(Validating || Changed) -

        /// <summary>
        /// Rows at or past CountActiveRows have no data object, so their header is left alone. For
        /// the other rows the header is rewritten on every pre-paint from the row object found
        /// through the sort mapping, so header text stays with its row after sorting.
        /// </summary>
        protected override void RowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            // pokud je objekt smazany, tak nenastavi text radku
            if (e.RowIndex < DataStore.CountActiveRows)
            {
                BridgeSpecRow dataObject = DataStore.GetDataObjectAtGridRow(e.RowIndex);
                GridRows[e.RowIndex].HeaderCell.Value = dataObject.HeaderText;
            }
        }

        #region - VALIDACE -
        protected override bool ValidateCellType(CellPosition cellPos, object objValue) => Cell(cellPos).ValidateCellType(objValue);

        /// <summary>
        /// Positions past the active rows report false, and the short-circuit keeps Cell from being
        /// looked up for them.
        /// </summary>
        protected override bool ValidateCellUserDef(CellPosition cellPos, object objValue)
        {
            return cellPos.Row < DataStore.CountActiveRows &&
                Cell(cellPos).ValidateCellUserDef(objValue);
        }
        #endregion - VALIDACE -
    }
}
