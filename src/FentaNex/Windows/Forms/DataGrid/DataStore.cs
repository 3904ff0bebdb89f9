/*
 * Keeps the data objects behind a grid together with the mapping from grid rows to them. Every
 * object is wrapped in a shell kept in ShellObjectsAll, and the shells that match the current
 * search query form ShellObjectsInGrid. ListObjectIndexByGridRow maps each grid row to an index in
 * that filtered list, so filtering and sorting never reorder the source. After each filter or sort
 * change, the mapping is rebuilt, the bridge is asked to recreate that many grid rows, and the
 * previously selected object is selected again. Edits wait in the shells as pending changes until
 * they are flushed to the data objects or through Flush_DictChangedValues_Via_FceSavedObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FentaNex.Collections.Generic;
using System.Windows.Forms;
using FentaNex.Sys;

namespace FentaNex.Windows.Forms.DataGrid
{
    // Ukolem datove tridy je uchovavat ve svem zasobniku ta vlastni data
    public class DataStore<TDataObject> where TDataObject : class, IHasID
    {
        /// <summary>
        /// Moves nCount mapping entries from nFromIndex so that they start at nToIndex, counted
        /// after removal. Example: [0, 1, 2, 3] with Move(0, 2, 1) becomes [1, 2, 0, 3]. A target
        /// past Count - nCount returns with nothing changed, and if a step throws, the copy taken
        /// beforehand is put back. Only the mapping changes; shells and grid rows are untouched.
        /// </summary>
        public void Move(int nFromIndex, int nToIndex, int nCount)
        {
            if (nFromIndex < 0 || nToIndex < 0 || nCount < 0) throw new ArgumentOutOfRangeException();
            if (nToIndex > ListObjectIndexByGridRow.Count() - nCount) return;

            var arr = ListObjectIndexByGridRow.ToArray().ToList();
            try
            {
                List<int> itemsRange = ListObjectIndexByGridRow.GetRange(nFromIndex, nCount);
                ListObjectIndexByGridRow.RemoveRange(nFromIndex, nCount);
                if (nToIndex < ListObjectIndexByGridRow.Count) ListObjectIndexByGridRow.InsertRange(nToIndex, itemsRange);
                else if (nToIndex == ListObjectIndexByGridRow.Count) ListObjectIndexByGridRow.AddRange(itemsRange);
            }
            catch (Exception)
            {
                ListObjectIndexByGridRow = arr;
            }

        }

        /// <summary>
        /// Besides blocking header-click sorting, this makes the selection helpers return -1 and
        /// skip reselecting, so the selection is not carried across updates.
        /// </summary>
        public bool SuppressSorting { get; set; }
        private int ListSortedRowIndex_Count
        {
            get { return ListObjectIndexByGridRow.Count; }
        }
        private void SetObjectIndexByGridRow(List<int> listObjectIndexByGridRowIndex) => ListObjectIndexByGridRow = listObjectIndexByGridRowIndex;
        // vrati index datove tridy
        private int GetObjectIndexByGridRow(int nGridRow) => ListObjectIndexByGridRow[nGridRow];
        private void ClearObjectIndexByGridRow() => ListObjectIndexByGridRow.Clear();
        /// <summary>
        /// Element i is the index in ShellObjectsInGrid of the shell shown at grid row i; for
        /// example, [2, 0, 1] shows the third filtered shell at row 0.
        /// </summary>
        private List<int> ListObjectIndexByGridRow { get; set; } = new List<int>();
        private void AddObjectIndexToList(int nObjectIndex) => ListObjectIndexByGridRow.Add(nObjectIndex);

        /// <summary>
        /// CountActiveRows counts only the shells that pass the query, while CountAll counts every
        /// shell.
        /// </summary>
        public int CountActiveRows => ShellObjectsInGrid.Count;
        public int CountAll => ShellObjectsAll.Count;

        // ReSharper disable once AssignNullToNotNullAttribute
        public TDataObject[] AllDataObjects => ShellObjectsAll.Select(a => a.DataObject).ToArray();

        private List<DataObjectShell<TDataObject>> ShellObjectsAll { get; set; } = new List<DataObjectShell<TDataObject>>();
        private List<DataObjectShell<TDataObject>> ShellObjectsInGrid { get; set; } = new List<DataObjectShell<TDataObject>>();

        private QueryObject Query = new QueryObject(null);

        public DataStore(Bridge<TDataObject> bridge)
        {
            Bridge = bridge;
        }
        private Bridge<TDataObject> Bridge { get; }
        /// <summary>
        /// Counts changed shells across the whole store, including shells hidden by the query.
        /// </summary>
        public int ChangedDataObjectsCount => ShellObjectsAll.Count(a => a.IsThereSomeChange);

        // vrati aktivni DataObjekty
        public TDataObject[] GetActiveDataObjectsInGrid()
        {
            List<TDataObject> res = new List<TDataObject>();
            for (int i = 0; i < ShellObjectsInGrid.Count; i++) res.Add(GetDataObjectAtGridRow(i));
            return res.ToArray();
        }
        private DataObjectShell<TDataObject> CreateShellObject(TDataObject dataObject) => new DataObjectShell<TDataObject>(Bridge, dataObject);

        // vrati dataobjekt
        public TDataObject GetDataObjectAtGridRow(int nGridRow) => ShellObjectAtGridRow(nGridRow)?.DataObject;
        /// <summary>
        /// nGridRow must be a shown row; otherwise the null shell from ShellObjectAtGridRow is
        /// dereferenced.
        /// </summary>
        public void SetDataObjectAtRow(int nGridRow, TDataObject dataObject) => ShellObjectAtGridRow(nGridRow).DataObject = dataObject;
        public void SetDataObjectAtRowAndUpdateGrid(int nGridRow, TDataObject dataObject)
        {
            SetDataObjectAtRow(nGridRow, dataObject);
            UpdateGridAndDatastoreByCurrentSortAndQuery();
        }

        public TDataObject GetDataObjectForCell(CellPosition gridCellPos) 
            => GetDataObjectAtGridRow(gridCellPos.Row);

        /// <summary>
        /// NastavPoradi runs first, so the order numbers are stored in the shells before the
        /// changed shells are flushed. Shells hidden by the query are flushed too.
        /// </summary>
        public void SaveChangedValues_Via_FceSavedObject()
        {
            NastavPoradi();

            var list = ShellObjectsAll.Where(a => a.IsThereSomeChange);
            foreach (var item in list) item.Flush_DictChangedValues_Via_FceSavedObject();
        }

        // setrid datovou tridu podle zadaneho poradi v gridu
        // pouziva se v pripade, ze se pracuje s DnD v radcich
        public void NastavPoradi()
        {
            // Only when AllowDrop is set, grid rows are numbered from 1 in display order, so the
            // shells shown at rows 0 and 1 get 1 and 2. Shells hidden by the query get no number.
            if (Bridge.AllowDrop)
            {
                // ulozeni radkoveho poradi do datove tridy
                int nCount = ListSortedRowIndex_Count;
                for (int i = 0; i < nCount; i++)
                {
                    var shell = ShellObjectAtGridRow(i);
                    shell.SetPoradi(i + 1);
                }
            }
        }

        /// <summary>
        /// A negative or out-of-range row gives null instead of throwing, and the null-conditional
        /// calls further down depend on that null.
        /// </summary>
        public DataObjectShell<TDataObject> ShellObjectAtGridRow(int nGridRow)
        {
            if (nGridRow >= ListSortedRowIndex_Count || nGridRow < 0)
                return null;

            int nObjectIndex = GetObjectIndexByGridRow(nGridRow);
            return ShellObjectsInGrid[nObjectIndex];
        }

        /// <summary>
        /// Also forgets the sort column, so the next load starts unsorted; the query is kept.
        /// </summary>
        public void ClearRows()
        {
            ClearObjectIndexByGridRow();
            ShellObjectsAll.Clear();
            ShellObjectsInGrid.Clear();
            SortingColumn = null;
        }

        /// <summary>
        /// Replaces every shell, which drops the pending changes held by the old shells; the query
        /// and the sort column are applied again by the update.
        /// </summary>
        public void CreateAllRowsAndUpdateGridBySortAndQuery(IEnumerable<TDataObject> arrSource)
        {
            ShellObjectsAll = arrSource.Select(a => CreateShellObject(a))
                                       .ToList();
            UpdateGridAndDatastoreByCurrentSortAndQuery();
        }

        /// <summary>
        /// A new row that matches the query gets the next index appended to the mapping. It
        /// therefore shows at the end even when a sort column is set, until the next sort. No grid
        /// rows are created here.
        /// </summary>
        public void AddNewRow(TDataObject dataObject)
        {
            if (dataObject == null) throw new ArgumentNullException(nameof(dataObject));

            DataObjectShell<TDataObject> shellObject = CreateShellObject(dataObject);
            ShellObjectsAll.Add(shellObject);

            // pokud novy radek vyhovuje aktualnimu hledani, prida ho do zasobniku pro seznam
            if(shellObject.VyhovujeHledani(Query))
            { 
                ShellObjectsInGrid.Add(shellObject);
                AddObjectIndexToList(ShellObjectsInGrid.Count-1);
            }
        }

        public void DeleteRowsAndUpdateGrid(IEnumerable<TDataObject> arrDataObject)
        {
            // The selected shell is captured before removal so the same object can be selected
            // again afterwards. If that object was deleted, IndexOf gives -1 and nothing is
            // selected.
            var selectedShell = GetSelectedShellInGrid();
            foreach (var item in arrDataObject)
                RemoveDataObject(item);

            UpdateGridAndDatastoreByCurrentSortAndQuery(selectedShell);
        }

        public void DeleteRowAndUpdateGrid(TDataObject dataObject)
        {
            var selectedShell = GetSelectedShellInGrid();
            RemoveDataObject(dataObject);
            UpdateGridAndDatastoreByCurrentSortAndQuery(selectedShell);
        }

        /// <summary>
        /// Matches by reference, and the object must be in the store. Bridge.DeleteObject is called
        /// between removing the shell from the two lists.
        /// </summary>
        private void RemoveDataObject(TDataObject dataObject)
        {
            DataObjectShell<TDataObject> shellObject = ShellObjectsAll.FirstOrDefault(a => a.DataObject == dataObject);

            ShellObjectsAll.Remove(shellObject);
            Bridge.DeleteObject(shellObject.DataObject);
            ShellObjectsInGrid.Remove(shellObject);
        }

        public void SetSearchQueryAndUpdateGridAndDatastore(string strQuery)
        {
            Query = new QueryObject(strQuery);
            UpdateGridAndDatastoreByCurrentSortAndQuery();
        }

        private void UpdateGridAndDatastoreByCurrentSortAndQuery()
        {
            UpdateGridAndDatastoreByCurrentSortAndQuery(GetSelectedShellInGrid());
        }

        private DataObjectShell<TDataObject> GetSelectedShellInGrid()
        {
            // The value comes from the mapping, so it is an index into ShellObjectsInGrid and not
            // a grid row, which is why it indexes that list directly.
            int nSelectedRowIndex = GetSelectedRowIndexInGrid();
            return nSelectedRowIndex >= 0 ? ShellObjectsInGrid[nSelectedRowIndex] : null;
        }

        /// <summary>
        /// The steps run in this order: refilter, rebuild the mapping, recreate the grid rows, then
        /// restore the selection. Grid row creation and selection both read the new mapping, so
        /// they must come after it is rebuilt. An empty query copies all shells.
        /// </summary>
        private void UpdateGridAndDatastoreByCurrentSortAndQuery(DataObjectShell<TDataObject> selectedShell)
        {
            ShellObjectsInGrid = !Query.IsEmpty
                ? ShellObjectsAll.Where(a => a.VyhovujeHledani(Query)).ToList()
                : ShellObjectsAll.ToArray().ToList();

            CreateListSortedRowIndex();
            Bridge.CreateDataRows(ListSortedRowIndex_Count);
            SetSelectedRowIndex(selectedShell == null ? -1 : ShellObjectsInGrid.IndexOf(selectedShell));
        }

        #region - SORTING -

        public void ColumnHeaderMouseClick(int nColumnIndex)
        {
            if (SuppressSorting)
                return;

            SetSortingColumnAndToggleDescMode(nColumnIndex);
            SortAndUpdateGrid();
        }

        public void SortAndUpdateGrid()
        {
            // Sorting leaves ShellObjectsInGrid as it is and rebuilds only the mapping, so the
            // remembered filtered-list index still names the same object afterwards.
            var nSelectedRowIndex = GetSelectedRowIndexInGrid();
            CreateListSortedRowIndex();
            Bridge.CreateDataRows(ListSortedRowIndex_Count);
            SetSelectedRowIndex(nSelectedRowIndex);
        }

        private int? SortingColumn { get; set; }
        private bool DescMode { get; set; }

        private string Sipka(bool bDesc) => bDesc ? " ↑" : " ↓";

        /// <summary>
        /// Example: clicking column 2 sorts ascending and its header gets " ↓", and clicking it
        /// again gives descending with " ↑". Clicking column 3 then clears column 2's decoration
        /// and starts column 3 ascending.
        /// </summary>
        private void SetSortingColumnAndToggleDescMode(int nColumnIndex)
        {
            // sloupec pro radeni
            if (SortingColumn != nColumnIndex)
            { // pokud zmenil, tak v nem je sestupne radeni
                if (SortingColumn != null)
                    Bridge.DecorateColumnHeaderText((int)SortingColumn, "");

                SortingColumn = nColumnIndex;
                DescMode = false;
            }
            else
            { // pokud se nezmenil, tak zmen jen smer
                DescMode = !DescMode;
            }

            Bridge.DecorateColumnHeaderText(nColumnIndex, Sipka(DescMode));
        }

        private void CreateListSortedRowIndex()
        {
            // With a sort column, that column's info orders the filtered shells by their values;
            // without one, the mapping is built from CountActiveRows alone.
            if (SortingColumn != null)
            {
                ColumnInfoBase<TDataObject> info = Bridge.ColumnInfo[(int)SortingColumn];
                List<int> listObjectIndexByGridRowIndex = info.CreateObjectIndexByGridRow(ShellObjectsInGrid, DescMode);
                SetObjectIndexByGridRow(listObjectIndexByGridRowIndex);
            }
            else
            {
                List<int> listObjectIndexByGridRowIndex = CountActiveRows.SequenceFromZeroBeforeThis().ToList();
                SetObjectIndexByGridRow(listObjectIndexByGridRowIndex);
            }
        }

        // vrati index objektu, ktery je ve vybranem radku v gridu
        private int GetSelectedRowIndexInGrid()
        {
            // Returns -1 when sorting is suppressed, when no row is current, or when the current
            // row lies past the mapping.
            if (!SuppressSorting)
            {
                DataGridViewRow selRow = Bridge.CurrentRow;
                if (selRow != null)
                {
                    int nSelGridRow = selRow.Index;
                    if (nSelGridRow < ListSortedRowIndex_Count)
                        return GetObjectIndexByGridRow(nSelGridRow);
                }
            }
            return -1;
        }

        private void SetSelectedRowIndex(int nSelectedRowIndex)
        {
            if (!SuppressSorting)
            {
                // nastavi aktualni radek v gridu
                if (nSelectedRowIndex >= 0)
                {
                    // Searches linearly for the grid row that shows this filtered-list index and
                    // moves the current cell to column 0 of that row. An index that isn't found
                    // leaves the current cell unchanged.
                    for (int i = 0; i < ListSortedRowIndex_Count; i++)
                    {
                        if (GetObjectIndexByGridRow(i) == nSelectedRowIndex)
                        {
                            Bridge.CurrentCell = Bridge.Cell(i, 0);
                            break;
                        }
                    }
                }
            }
        }

        #endregion - SORTING -

        /// <summary>
        /// For an out-of-range row this gives false, GetValueAt_CellPosition gives null, and
        /// Set_ChangedValue_At_CellPosition does nothing; for a shown row, the setter only records
        /// a pending change in the shell.
        /// </summary>
        public bool IsValueChangedAtGridCellPosition(CellPosition gridCellPos)
            => ShellObjectAtGridRow(gridCellPos.Row)?.IsColumnChanged(gridCellPos.Column) ?? false;

        // vrati hodnotu v datovem objektu
        public object GetValueAt_CellPosition(CellPosition gridCellPos)
            => ShellObjectAtGridRow(gridCellPos.Row)?.CurrentValue(gridCellPos.Column);

        // nastavi hodnotu do dataobjekt na zadanem
        public void Set_ChangedValue_At_CellPosition(CellPosition gridCellPos, object objValue)
            => ShellObjectAtGridRow(gridCellPos.Row)?.SetValueTo_DictChangedValues(gridCellPos.Column, objValue);

        /// <summary>
        /// Applies the pending changes of every changed shell, including shells hidden by the
        /// query.
        /// </summary>
        public void Flush_ChangedValues_To_DataObjects()
        {
            var list = ShellObjectsAll.Where(a => a.IsThereSomeChange);
            foreach (var item in list) item.Flush_DictChangedValues_To_DataObject();
        }
    }
}
