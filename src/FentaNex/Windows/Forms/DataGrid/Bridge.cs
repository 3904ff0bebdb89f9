/*
 * Connects a virtual-mode DataGridView to a set of data objects held in a DataStore. Columns added
 * through the Add*Column methods pair each grid column with a ColumnInfo that holds its getter,
 * setter and nullability, kept in the same index order. The grid reads cell values through
 * CellValueNeeded. Each edit is checked in CellValidating, stored as a changed value in
 * CellValuePushed, and typed and reported in CellValidated. The Set* methods supply callbacks and
 * toolstrip items and must run before the first LoadAll, which wires the toolstrip once, fetches
 * source data through the subset filter and optional sort, and rebuilds the rows. OnClosing
 * commits a pending cell edit and asks whether to save or discard changes before deletes,
 * new-object edits, subset or view switches and form closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FentaNex.Collections.Generic;
using FentaNex.Sys;

namespace FentaNex.Windows.Forms.DataGrid {
	/// <summary>
	/// TDataObject must be a class with an ID, because IDs are how objects are found again after
	/// reloads, edits and deletes (NastavAktivniObjekt, the SelectedItem_NotDirty setter,
	/// DeleteItems, EditujDataObjektNew).
	/// </summary>
	public class Bridge<TDataObject> : IDisposable where TDataObject : class, IHasID {

		#region Data members 
		/// <summary>
		/// Row store created by DataStore_Init in the constructor. Every cell read, changed value,
		/// sort, search and delete goes through it, and its CountActiveRows decides which grid rows
		/// count as data rows.
		/// </summary>
		protected DataStore<TDataObject> DataStore;

		/// <summary>
		/// Callbacks set by the Set* methods. Each stays null until its setter runs, and the
		/// toolstrip wiring, CreateObject, CreateRange and DeleteItems check them before use.
		/// </summary>
		private Func<TDataObject> FceCreateObject;
		private Func<IEnumerable<TDataObject>> FceCreateObjectRange;
		private Action<TDataObject> FceDeleteObject;
		/// <summary>
		/// Invoked after the toolstrip state is refreshed, on every grid selection change and once
		/// at the end of LoadAll.
		/// </summary>
		public Action OnSelectionChanged;

		private DataGridView Grid;

		/// <summary>
		/// Toolstrip items handed in by the Set* methods. InitToolstripHandlers attaches their
		/// Click handlers only once, so they must be supplied before the first LoadAll.
		/// </summary>
		private ToolStripItem ToolStripSmazat_Internal;
		private ToolStripItem ToolStripUlozitZmeny_Internal;
		private ToolStripItem ToolStripCreateNew_Internal;
		private ToolStripItem ToolStripCreateRange_Internal;

		/// <summary>
		/// Set once by SetHideSelectionOnLostFocus. From then on, CellFormatting and LostFocus
		/// clear the selection whenever the grid lacks focus.
		/// </summary>
		private bool HideSelectionOnLostFocus;
		/// <summary>
		/// True for the Bridge(grid) constructor and false for Bridge(grid, string). It decides
		/// between EditujDataObjektNew and EditujDataObjektOld and which Set* methods are allowed.
		/// </summary>
		private readonly bool ModeNew;

		/// <summary>
		/// Reentrance guards for CreateDataRows, CreateNew and CreateRange: each returns at once
		/// while a call of itself is already running further up the stack.
		/// </summary>
		private bool CreateDataRows_Entered;
		private bool CreatingNew;
		private bool CreatingRange;

		/// <summary>
		/// Set by SetDoubleClickAction. When present, it replaces the default double-click handling
		/// for every cell.
		/// </summary>
		private Action FceDoubleClickAction;

		#endregion 

		#region AddColumns


		/// <summary>
		/// The AddColumn and AddColumnNN overloads only pick the typed Add*Column method. The NN
		/// variants pass bNotNull true, so empty cells get the null colour, and widths default to
		/// 90 unless given.
		/// </summary>
		public ColumnInfo<TDataObject, string> AddColumn(string strTitle, Func<TDataObject, string> funGetValueFromObject, Action<TDataObject, string> funSetValueToObject, int nWidth) {
			return AddStringColumn(strTitle, funGetValueFromObject, funSetValueToObject, nWidth);
		}
		public ColumnInfo<TDataObject, string> AddColumn(string strTitle, Func<TDataObject, string> funGetValueFromObject, int nWidth) {
			return AddStringColumn(strTitle, funGetValueFromObject, null, nWidth);
		}
		public ColumnInfo<TDataObject, string> AddColumn(string strTitle, Func<TDataObject, string> funGetValueFromObject) {
			return AddStringColumn(strTitle, funGetValueFromObject, null, 90);
		}
		public ColumnInfo<TDataObject, string> AddColumnNN(string strTitle, Func<TDataObject, string> funGetValueFromObject, Action<TDataObject, string> funSetValueToObject, int nWidth) {
			return AddStringColumn(strTitle, funGetValueFromObject, funSetValueToObject, true, nWidth);
		}

		public ColumnInfo<TDataObject, int> AddColumnNN(string strTitle, Func<TDataObject, int> funGetValueFromObject, Action<TDataObject, int> funSetValueToObject, int nWidth = 90) {
			return AddIntColumn(strTitle, funGetValueFromObject, funSetValueToObject, true, nWidth);
		}
		public ColumnInfo<TDataObject, decimal> AddColumnNN(string strTitle, Func<TDataObject, decimal> funGetValueFromObject, Action<TDataObject, decimal> funSetValueToObject, int nWidth, string strFormat) {
			return AddDecimalColumn(strTitle, funGetValueFromObject, funSetValueToObject, true, nWidth, strFormat);
		}

		public ColumnInfo<TDataObject, bool> AddColumn(string strTitle, Func<TDataObject, bool> funGetValueFromObject, Action<TDataObject, bool> funSetValueToObject, int nWidth) {
			return AddCheckBoxColumn(strTitle, funGetValueFromObject, funSetValueToObject, nWidth);
		}
		public ColumnInfo<TDataObject, bool> AddColumn(string strTitle, Func<TDataObject, bool> funGetValueFromObject, int nWidth) {
			return AddCheckBoxColumn(strTitle, funGetValueFromObject, null, nWidth);
		}
		public ColumnInfo<TDataObject, bool> AddColumn(string strTitle, Func<TDataObject, bool> funGetValueFromObject) {
			// No width is given, so the check-box column's own default of 50 applies rather than
			// 90.
			return AddCheckBoxColumn(strTitle, funGetValueFromObject);
		}

		public ColumnInfo<TDataObject, decimal> AddColumn(string strTitle, Func<TDataObject, decimal> funGetValueFromObject, int nWidth) {
			return AddDecimalColumn(strTitle, funGetValueFromObject, null, nWidth);
		}
		public ColumnInfo<TDataObject, decimal> AddColumn(string strTitle, Func<TDataObject, decimal> funGetValueFromObject) {
			return AddDecimalColumn(strTitle, funGetValueFromObject, null, 90);
		}
		public ColumnInfo<TDataObject, DateTime> AddDateColumn(string strTitle, Func<TDataObject, DateTime> funGetValueFromObject, int nWidth) {
			return AddDateColumn(strTitle, funGetValueFromObject, null, false, nWidth);
		}
		public ColumnInfo<TDataObject, DateTime?> AddDateXColumn(string strTitle, Func<TDataObject, DateTime?> funGetValueFromObject, int nWidth) {
			return AddDateXColumn(strTitle, funGetValueFromObject, null, false, nWidth);
		}
		public ColumnInfo<TDataObject, int?> AddColumn(string strTitle, Func<TDataObject, int?> funGetValueFromObject, int nWidth) {
			return AddIntXColumn(strTitle, funGetValueFromObject, null, nWidth);
		}
		public ColumnInfo<TDataObject, int> AddColumn(string strTitle, Func<TDataObject, int> funGetValueFromObject, int nWidth) {
			return AddIntColumn(strTitle, funGetValueFromObject, null, nWidth);
		}

		public ColumnInfo<TDataObject, decimal> AddComboNN(string strTitle, Func<TDataObject, decimal> funGetValueFromObject, Action<TDataObject, decimal> funSetValueToObject, IEnumerable<decimal> povoleneHodnoty, int nWidth) {
			return AddComboDecimalColumn(strTitle, funGetValueFromObject, funSetValueToObject, povoleneHodnoty, true, nWidth);
		}
		public ColumnInfo<TDataObject, decimal> AddComboNN(string strTitle, Func<TDataObject, decimal> funGetValueFromObject, Action<TDataObject, decimal> funSetValueToObject, IEnumerable<decimal> povoleneHodnoty, int nWidth, string strFormat) {
			return AddComboDecimalColumn(strTitle, funGetValueFromObject, funSetValueToObject, povoleneHodnoty, true, nWidth, strFormat);
		}


		/// <summary>
		/// The "d" standard format string shows the current culture's short date pattern, without
		/// the time.
		/// </summary>
		public ColumnInfo<TDataObject, DateTime> AddDateColumn(string strTitle, Func<TDataObject, DateTime> funGetValueFromObject, Action<TDataObject, DateTime> funSetValueToObject = null, bool bNotNull = false, int nWidth = 90) {
			return AddDateTimeColumn(strTitle, funGetValueFromObject, funSetValueToObject, "d", bNotNull, nWidth);
		}
		/// <summary>
		/// The text-based Add*Column methods below all build a left-aligned text box column and
		/// hand it to AddColumnInternal. They differ only in value type, the bNotNull flag and the
		/// format.
		/// </summary>
		public ColumnInfo<TDataObject, DateTime> AddDateTimeColumn(string strTitle, Func<TDataObject, DateTime> funGetValueFromObject, Action<TDataObject, DateTime> funSetValueToObject, string strFormat, bool bNotNull = false, int nWidth = 90) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, bNotNull, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		public ColumnInfo<TDataObject, DateTime?> AddDateXColumn(string strTitle, Func<TDataObject, DateTime?> funGetValueFromObject, Action<TDataObject, DateTime?> funSetValueToObject = null, bool bNotNull = false, int nWidth = 90) {
			return AddDateTimeXColumn(strTitle, funGetValueFromObject, funSetValueToObject, "d", bNotNull, nWidth);
		}
		public ColumnInfo<TDataObject, DateTime?> AddDateTimeXColumn(string strTitle, Func<TDataObject, DateTime?> funGetValueFromObject, Action<TDataObject, DateTime?> funSetValueToObject, string strFormat, bool bNotNull = false, int nWidth = 90) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, bNotNull, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		public ColumnInfo<TDataObject, DateTime?> AddDateTimeXColumn(string strTitle, Func<TDataObject, DateTime?> funGetValueFromObject, Action<TDataObject, DateTime?> funSetValueToObject, string strFormat, int nWidth = 90) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, false, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		/// <summary>
		/// With no format given, "g" shows the short date followed by the short time.
		/// </summary>
		public ColumnInfo<TDataObject, DateTime?> AddDateTimeXColumn(string strTitle, Func<TDataObject, DateTime?> funGetValueFromObject, Action<TDataObject, DateTime?> funSetValueToObject, bool bNotNull, string strFormat = "g", int nWidth = 90) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, bNotNull, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}

		public ColumnInfo<TDataObject, string> AddStringColumn(string strTitle, Func<TDataObject, string> funGetValueFromObject, int nWidth) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, false, funGetValueFromObject, null, nWidth, null);
		}
		public ColumnInfo<TDataObject, string> AddStringColumn(string strTitle, Func<TDataObject, string> funGetValueFromObject, Action<TDataObject, string> funSetValueToObject = null, int nWidth = 90, string strFormat = null) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, false, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		public ColumnInfo<TDataObject, string> AddStringColumn(string strTitle, Func<TDataObject, string> funGetValueFromObject,  Action<TDataObject, string> funSetValueToObject, bool bNotNull, int nWidth = 90, string strFormat = null) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, bNotNull, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}

		public ColumnInfo<TDataObject, int> AddIntColumn(string strTitle, Func<TDataObject, int> funGetValueFromObject, Action<TDataObject, int> funSetValueToObject = null, int nWidth = 90, string strFormat = null) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, false, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		public ColumnInfo<TDataObject, int> AddIntColumn(string strTitle, Func<TDataObject, int> funGetValueFromObject, Action<TDataObject, int> funSetValueToObject, bool bNotNull, int nWidth = 90, string strFormat = null) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, bNotNull, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		public ColumnInfo<TDataObject, int?> AddIntXColumn(string strTitle, Func<TDataObject, int?> funGetValueFromObject, Action<TDataObject, int?> funSetValueToObject = null, int nWidth = 90, string strFormat = null) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, false, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		public ColumnInfo<TDataObject, int?> AddIntXColumn(string strTitle, Func<TDataObject, int?> funGetValueFromObject, Action<TDataObject, int?> funSetValueToObject, bool bNotNull, int nWidth = 90, string strFormat = null) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, bNotNull, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		public ColumnInfo<TDataObject, long?> AddLongXColumn(string strTitle, Func<TDataObject, long?> funGetValueFromObject, Action<TDataObject, long?> funSetValueToObject = null, bool bNotNull = false, int nWidth = 90, string strFormat = null) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, bNotNull, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		public ColumnInfo<TDataObject, long> AddLongColumn(string strTitle, Func<TDataObject, long> funGetValueFromObject, Action<TDataObject, long> funSetValueToObject = null, int nWidth = 90, string strFormat = null) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, false, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}


		public ColumnInfo<TDataObject, decimal> AddDecimalColumn(string strTitle, Func<TDataObject, decimal> funGetValueFromObject, Action<TDataObject, decimal> funSetValueToObject = null, int nWidth = 90, string strFormat = null) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, false, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		public ColumnInfo<TDataObject, decimal> AddDecimalColumn(string strTitle, Func<TDataObject, decimal> funGetValueFromObject, Action<TDataObject, decimal> funSetValueToObject, bool bNotNull, int nWidth = 90, string strFormat = null) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, bNotNull, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		public ColumnInfo<TDataObject, decimal?> AddDecimalXColumn(string strTitle, Func<TDataObject, decimal?> funGetValueFromObject, Action<TDataObject, decimal?> funSetValueToObject, bool bNotNull, int nWidth = 90, string strFormat = null) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, bNotNull, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		public ColumnInfo<TDataObject, decimal?> AddDecimalXColumn(string strTitle, Func<TDataObject, decimal?> funGetValueFromObject, Action<TDataObject, decimal?> funSetValueToObject = null, int nWidth = 90, string strFormat = null) {
			var col = new DataGridViewTextBoxColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			return AddColumnInternal(col, strTitle, false, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}

		/// <summary>
		/// Setting NullValue to null makes a cell with no bitmap draw empty instead of the grid's
		/// default error image. The displayed bitmap comes from GetImageCellValue, not directly
		/// from the getter.
		/// </summary>
		public ColumnInfo<TDataObject, TValue> AddImageColumn<TValue>(string strTitle, Func<TDataObject, TValue> funGetValueFromObject, Action<TDataObject, TValue> funSetValueToObject, int nWidth = 90) {
			var col = new DataGridViewImageColumn();
			col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			col.DefaultCellStyle.NullValue = null;
			return AddColumnInternal(col, strTitle, false, funGetValueFromObject, funSetValueToObject, nWidth, null);
		}
		public ColumnInfo<TDataObject, bool> AddCheckBoxColumn(string strTitle, Func<TDataObject, bool> funGetValueFromObject, Action<TDataObject, bool> funSetValueToObject = null, int nWidth = 50) {
			var col = new DataGridViewCheckBoxColumn();
			return AddColumnInternal(col, strTitle, false, funGetValueFromObject, funSetValueToObject, nWidth, null);
		}

		/// <summary>
		/// The allowed values are turned into their on-screen strings by the string converter and
		/// become the combo's list. DisplayStyle Nothing draws the cell without a drop-down button
		/// until it is edited.
		/// </summary>
		public ColumnInfo<TDataObject, string> AddComboStringColumn(string strTitle, Func<TDataObject, string> funGetValueFromObject, Action<TDataObject, string> funSetValueToObject, IEnumerable<string> povoleneHodnoty, int nWidth = 90, string strFormat = null) {
			var typeConverter = ConvBase.GetConverter<string>();
			var col = new DataGridViewComboBoxColumn() {
				DataSource = povoleneHodnoty.Select(a => typeConverter.ConvertValueToScreen(a)).ToArray(),
				DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing
			};
			return AddColumnInternal(col, strTitle, false, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		/// <summary>
		/// Works like the string combo, but the decimals are listed as converter-formatted text,
		/// and validation converts the chosen text back through the column.
		/// </summary>
		public ColumnInfo<TDataObject, decimal> AddComboDecimalColumn(string strTitle, Func<TDataObject, decimal> funGetValueFromObject, Action<TDataObject, decimal> funSetValueToObject, IEnumerable<decimal> povoleneHodnoty, bool bNotNull, int nWidth = 90, string strFormat = null) {
			var typeConverter = ConvBase.GetConverter<decimal>();
			var col = new DataGridViewComboBoxColumn() {
				DataSource = povoleneHodnoty.Select(a => typeConverter.ConvertValueToScreen(a)).ToArray(),
				DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing
			};
			return AddColumnInternal(col, strTitle, bNotNull, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		public ColumnInfo<TDataObject, decimal?> AddComboDecimalXColumn(string strTitle, Func<TDataObject, decimal?> funGetValueFromObject, Action<TDataObject, decimal?> funSetValueToObject, IEnumerable<decimal> povoleneHodnoty, int nWidth = 90, string strFormat = null) {
			var typeConverter = ConvBase.GetConverter<decimal>();
			var col = new DataGridViewComboBoxColumn() {
				DataSource = povoleneHodnoty.Select(a => typeConverter.ConvertValueToScreen(a)).ToArray(),
				DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing
			};
			return AddColumnInternal(col, strTitle, false, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		/// <summary>
		/// This overload puts the given strings into the list as they are, skipping the converter
		/// pass of the other string combo.
		/// </summary>
		public ColumnInfo<TDataObject, string> AddComboStringColumn(string strTitle, Func<TDataObject, string> funGetValueFromObject, Action<TDataObject, string> funSetValueToObject, IEnumerable<string> povoleneHodnoty, bool bNotNull, int nWidth = 90, string strFormat = null) {
			var col = new DataGridViewComboBoxColumn() {
				DataSource = povoleneHodnoty.ToArray(),
				DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing
			};
			return AddColumnInternal(col, strTitle, bNotNull, funGetValueFromObject, funSetValueToObject, nWidth, strFormat);
		}
		#endregion

		#region AddColumns_Internal

		/// <summary>
		/// Builds one column and its ColumnInfo and appends both in the same call, so ColumnInfo[i]
		/// matches Grid.Columns[i]. ColumnInfoForColumnIdx and Grid_CellValueNeeded index by that
		/// shared position.
		/// </summary>
		private ColumnInfo<TDataObject, TValue> AddColumnInternal<TValue>(DataGridViewColumn col, string strHeaderText, bool bNotNull, Func<TDataObject, TValue> funGetValueFromObject, Action<TDataObject, TValue> funSetValueToObject, int nWidth, string strFormat) {

			// The typed text is pushed as typed and converted by the column (as Windows does for
			// an unbound text column); Mono would parse it first by the cell value's own type.
			if (col is DataGridViewTextBoxColumn) col.CellTemplate = new TypedTextCell();
			// Without a setter an edit cannot be written back, so the column is made read-only and
			// gets the read-only colour below.
			col.ReadOnly = (funSetValueToObject == null);
			// Name is the key that SetWidth and Column(name) look up. Two columns with the same
			// title therefore share one width entry, and Column returns only one of them.
			col.Name = strHeaderText; // KVULI DB A RESTORE COLUMN WIDTHS !!!!!!!!
			col.HeaderText = strHeaderText;
			// A null or empty format leaves the cell style's existing format in place.
			if (strFormat.IsNotEmpty()) col.DefaultCellStyle.Format = strFormat;

			// The width stored for this GridIdent and column name wins; otherwise nDefaultWidth is
			// used.
			SetWidth(col, nWidth);

			if (col.ReadOnly)
				col.DefaultCellStyle.BackColor = ColorDef.GetColorReadOnly();

			// AllowNull is the inverse of bNotNull. IsEmptyAndShouldNotBe and ComputeColorEx read
			// it to flag empty required cells.
			var info = new ColumnInfo<TDataObject, TValue>(this, col) {
				AllowNull = !bNotNull,
				Title = strHeaderText,
				FunGetValueFromObject = funGetValueFromObject,
				FunSetValueToObject = funSetValueToObject
			};
			ColumnInfo.Add(info);
			Grid.Columns.Add(info.Column);
			RestoreColumnWidth(info.Column);

			return info;
		}

		/// <summary>
		/// Text-column cell template. Empty text becomes null, and any other text is returned
		/// unchanged as a string, so it reaches CellValuePushed and is converted there by the
		/// column's GetValueFromString.
		/// </summary>
		private class TypedTextCell : DataGridViewTextBoxCell {
			public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
				=> (formattedValue as string) == "" ? null : formattedValue;
		}

		/// <summary>
		/// Removes grid columns, their ColumnInfo entries and the DataStore's rows together, which
		/// keeps the index pairing made by AddColumnInternal. ForceLoad calls this before a view's
		/// setup adds its own columns.
		/// </summary>
		public void ClearColumns() {
			Grid.Columns.Clear();
			this.ColumnInfo.Clear();
			this.DataStore.ClearRows();
		}
		#endregion

		#region Column width : restore

		private void RestoreColumnWidth(DataGridViewColumn col) {
			if (SuppressColumnWidthRestore) return;

			string strWidthSettings = null;
			if (strWidthSettings.IsEmpty()) return;

			int nWidth;
			if (!int.TryParse(strWidthSettings, out nWidth)) return;

			if (nWidth < 5) nWidth = 5;// protoze jinak je v tabulce strasne uzky sloupec s pousuvatkem k pohledu
			col.Width = nWidth;
		}

		#endregion

		#region Cells
		public DataGridViewCell CurrentCell {
			get {
				return Grid.CurrentCell;
			}
			set {
				Grid.CurrentCell = value;
			}
		}

		/// <summary>
		/// Takes the row first, while the DataGridView indexer it calls takes the column first.
		/// </summary>
		public DataGridViewCell Cell(int nRow, int nColumn) {
			return Grid[nColumn, nRow];
		}
		#endregion

		/// <summary>
		/// Commits a cell that is still being edited by moving the current cell away and back.
		/// Returns true when the commit failed or was refused, and callers then abort; returns
		/// false when there was nothing to commit or it went through.
		/// </summary>
		public bool FlushCurrectDirtyCell() {
			if (Grid.IsCurrentCellInEditMode) {
				// Moving the current cell can make the grid raise NewRowNeeded. The flag is put
				// back in finally so these moves do not start an inline CreateNew through
				// Grid_RowsAdded.
				var oldNewRowNeeded = this.NewRowNeeded;
				try {
					var curEditCell = Grid.CurrentCell;

					var rowIndex = Grid.Rows.Count - 2; // vynechame z tabulky posledni radku, do ktere se cosi muze prave zapisovat
					if (rowIndex >= 0) {
						// Leaving the edited cell forces its validation and value push. Example:
						// with 5 grid rows the target is row 3, last cell; if that is the edited
						// cell itself, the following move to (0,0) leaves it instead.
						var cellIndex = Grid.Rows[rowIndex].Cells.Count - 1;
						SetCurrentCell(rowIndex, cellIndex); // snezim momentalne editovanou bunku do datoveho pole
					}
					SetCurrentCell(0, 0);
					// The edited cell itself at (0,0) (a one-row list) is not left by the moves above.
					if (Grid.IsCurrentCellInEditMode && !Grid.EndEdit()) return true;
					// Returns the user to the cell they were in, now that its value has been
					// committed.
					Grid.CurrentCell = curEditCell;
				} catch (Exception) {
					return true; // problem - kdo vi co je v bunce, takze cancelnem
				}
				finally {
					NewRowNeeded = oldNewRowNeeded;
				}
			}

			return false; // OK
		}

		#region Virtual Mode

		/// <summary>
		/// Je hodnota v bunce oznacena jako prazdna a neni v povolen jako NULL ?
		/// to znamena, ze je podbarvena na ruzovo
		/// </summary>
		/// <param name="cellPos"></param>
		/// <returns></returns>
		public bool IsEmptyAndShouldNotBe(CellPosition cellPos) {
			// Read-only cells never count as missing, whatever they hold. Empty means null or an
			// empty string; a string of spaces is not empty.
			if (IsReadOnlyCell(cellPos)) return false;
			var obj = this.DataStore.GetValueAt_CellPosition(cellPos);
			var isEmpty = (obj == null || (obj as string) == "");
			var isAllowNull = (AllowNull(cellPos));
			return (isEmpty && !isAllowNull);
		}

		#region Validator
		/// <summary>
		/// Replacement value chosen during validation: a picked allowed value, or DBNull.Value for
		/// an explicit empty choice. SetTypedValue consumes and clears it; null means nothing was
		/// chosen.
		/// </summary>
		protected object ValidatedValue { get; set; }

		/// <summary>
		/// Virtual per-cell hooks. The base versions all defer to the ColumnInfo at the cell's
		/// column index.
		/// </summary>
		protected virtual bool IsReadOnlyCell(CellPosition cellPos) {
			return ColumnInfoForColumnIdx(cellPos.Column).ReadOnly;
		}
		protected virtual bool ValidateCellType(CellPosition cellPos, object objValue) {
			return ColumnInfoForColumnIdx(cellPos.Column).ValidateCellType(objValue);
		}
		protected virtual bool ValidateCellUserDef(CellPosition cellPos, object objValue) {
			return ColumnInfoForColumnIdx(cellPos.Column).ValidateCellUserDef(objValue);
		}
		protected virtual object GetValueFromString(CellPosition cellPos, string strText) {
			return ColumnInfoForColumnIdx(cellPos.Column).GetValueFromString(strText);
		}

		protected virtual bool AllowNull(CellPosition cellPos) {
			return ColumnInfoForColumnIdx(cellPos.Column).AllowNull;
		}
		protected virtual bool IsSetValueToObjectDefined(CellPosition cellPos) {
			return ColumnInfoForColumnIdx(cellPos.Column).IsSetValueToObjectDefined;
		}
		protected virtual bool JePovolenaHodnota(CellPosition cellPos, object objValue) {
			return ColumnInfoForColumnIdx(cellPos.Column).JePovolenaHodnota(objValue);
		}
		protected virtual object[] PovoleneHodnoty(CellPosition cellPos) {
			return ColumnInfoForColumnIdx(cellPos.Column).GetPovoleneHodnoty();
		}

		/// <summary>
		/// Converts what the grid cell currently holds through its column; the column is found by
		/// reference via GetColumnInfo.
		/// </summary>
		protected virtual object GetValueFromString(DataGridViewCell cell) {
			var ci = GetColumnInfo(cell);
			var obj = cell.Value;
			return ci.GetValueFromString(obj);
		}
		/// <summary>
		/// Tells the column which grid row changed and what the cell now holds. The row and cell
		/// are read from the grid, so the position must be a real grid cell.
		/// </summary>
		protected virtual void OnCellChanged(CellPosition cellPos) {
			var row = Grid.Rows[cellPos.Row];
			var cell = row.Cells[cellPos.Column];
			GetColumnInfo(cell).OnCellChanged(row, cell.Value);
		}
		#endregion

		/// <summary>
		/// True only inside EnforceEndEdit. While it is set, CellValidating accepts everything and
		/// CellValidated does nothing, so ending an edit before a row rebuild neither opens a value
		/// picker nor writes a value.
		/// </summary>
		protected bool EnforcingEndEdit { get; set; }
		/// <summary>
		/// Set by the grid's NewRowNeeded event when the user enters the add row. The next
		/// Grid_RowsAdded consumes it to create an object inline.
		/// </summary>
		protected bool NewRowNeeded { get; set; }
		/// <summary>
		/// Empty hook, called before ComputeColorEx assigns the back colour, so any BackColor set
		/// in an override is replaced afterwards.
		/// </summary>
		protected virtual void CellFormatting(DataGridViewCellFormattingEventArgs e) {
		}

		protected virtual void RowPrePaint(DataGridViewRowPrePaintEventArgs e) {
		}

		#region Grid Events
		/// <summary>
		/// Virtual-mode write path. Strings are converted by the column before entering the
		/// DataStore as changed values; other values, such as check-box states or null from
		/// TypedTextCell, go in as they are.
		/// </summary>
		private void Grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e) {
			// Mono pushes the typed text after CellValidated (Windows before it), so the text is
			// made the column's type here and Save is enabled here, not only in CellValidated.
			var cellPos = new CellPosition(e);
			this.DataStore.Set_ChangedValue_At_CellPosition(cellPos, e.Value is string str ? GetValueFromString(cellPos, str) : e.Value);
			UpdateSmazatButton();
		}
		private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
			// Rows past the DataStore's active rows, such as the add row, keep the grid's default
			// style.
			if (e.RowIndex >= this.DataStore.CountActiveRows) return;

			CellPosition cellPos = new CellPosition(e);
			this.CellFormatting(e);
			e.CellStyle.BackColor = ComputeColorEx(cellPos);

			// Editability is set per cell on every formatting pass, so it follows IsReadOnlyCell
			// even where an override decides per row.
			DataGridView_Extensions.Cell(Grid, cellPos).ReadOnly = IsReadOnlyCell(cellPos);

			if (HideSelectionOnLostFocus && !Grid.Focused) {
				Grid.ClearSelection();
			}

		}

		/// <summary>
		/// Virtual-mode read path: the grid asks for each cell it needs. Rows outside the active
		/// range get no value.
		/// </summary>
		private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
			if (e.RowIndex < this.DataStore.CountActiveRows) {
				var cellPos = new CellPosition(e);
				var isImage = this.ColumnInfo[e.ColumnIndex].IsImage;
				e.Value = isImage ? GetImageCellValue(cellPos) : this.DataStore.GetValueAt_CellPosition(cellPos);
			}
		}

		/// <summary>
		/// Setting e.Cancel keeps the user in the cell. CellValidating returns true exactly when
		/// the text must be refused.
		/// </summary>
		private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
			e.Cancel = CellValidating(new CellPosition(e), Convert.ToString(e.FormattedValue));
		}
		private void Grid_CellValidated(object sender, DataGridViewCellEventArgs e) {
			CellValidated(new CellPosition(e));
			UpdateSmazatButton();
		}
		#endregion


		private void InitCellHandlers() {
			Grid.CellValidated += Grid_CellValidated;
			Grid.CellValidating += Grid_CellValidating;
			Grid.CellFormatting += Grid_CellFormatting;
			Grid.CellValueNeeded += Grid_CellValueNeeded;
			Grid.CellValuePushed += Grid_CellValuePushed;
			Grid.RowTemplate.DefaultCellStyle.Padding = new Padding(0, 0, 0, 0);
			Grid.CellDoubleClick += Grid_CellDoubleClick;
		}
		/// <summary>
		/// An action set by SetDoubleClickAction takes every double-click. Otherwise only read-only
		/// columns open the editor, which leaves editable cells to in-place editing. For the row
		/// header the column index is -1, and GetColumnInfo then returns null.
		/// </summary>
		private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
			if (FceDoubleClickAction != null) {
				FceDoubleClickAction();
				return;
			}

			var cellInfo = GetColumnInfo(e.ColumnIndex);
			if (cellInfo != null) {
				if (cellInfo.ReadOnly && FceEditObjectInNewForm != null)
					EditujDataObjekt(e.RowIndex);
			}
		}
		/// <summary>
		/// A null cell value gives no image. Otherwise the column renders the value into a bitmap
		/// sized to the current column width and row height.
		/// </summary>
		private Bitmap GetImageCellValue(CellPosition cellPos) {
			var obj = this.DataStore.GetValueAt_CellPosition(cellPos);
			if (obj == null) return null;

			var cellInfo = ColumnInfoForColumnIdx(cellPos.Column);
			var cell = DataGridView_Extensions.Cell(Grid, cellPos);
			return cellInfo.GetBitmap(obj, cell.OwningColumn.Width, cell.OwningRow.Height);
		}
		/// <summary>
		/// Returns true to refuse the text. Image columns, read-only columns and forced end-edits
		/// always pass. Next, non-empty text that the type check flags is refused, and non-empty
		/// text must then pass the allowed-values check. Finally, the column's own rule decides.
		/// Empty text skips the first two checks, so a missing required value is shown only by
		/// colour.
		/// </summary>
		private bool CellValidating(CellPosition cellPos, string objFormattedValue) {
			var info = ColumnInfoForColumnIdx(cellPos.Column);

			if (info.IsImage)
				return false;

			if (info.ReadOnly) return false;
			if (EnforcingEndEdit) return false;

			if (ValidateCellDataType(cellPos, objFormattedValue)) return true;

			// NENI PRAZDNY, takze musi byt v definovanem seznamu
			if (objFormattedValue.IsNotEmpty() && ValidatePovoleneHodnoty(cellPos, objFormattedValue))
				return true;

			return ValidateCellUserDef(cellPos, objFormattedValue);
		}
		/// <summary>
		/// Returns true to refuse. Text whose converted value is allowed passes at once; otherwise
		/// the user picks from the allowed values through VyberHodnot.Run, and a true result from
		/// Run refuses the text.
		/// </summary>
		private bool ValidatePovoleneHodnoty(CellPosition cellPos, string obj) {
			var ovalue = GetValueFromString(cellPos, obj);
			if (JePovolenaHodnota(cellPos, ovalue)) return false;

			string strSelectedObj;
			if (VyberHodnot.Run(this.PovoleneHodnoty(cellPos).Select(o => o?.ToString()), out strSelectedObj))
				return true;

			// A pick replaces the typed text through ValidatedValue, but only when the typed text
			// converted to something; otherwise the text is refused. No pick stores DBNull.Value,
			// which, unlike null, passes SetTypedValue's null check and is written through
			// RemoveDBNull.
			if (strSelectedObj != null) {
				var objSelectedValue = GetValueFromString(cellPos, strSelectedObj);
				if (ovalue == null) return true;
				ValidatedValue = objSelectedValue;
			}
			else
				ValidatedValue = DBNull.Value; // musime zajistit, ze prijmeme DBNull;

			return false;
		}

		/// <summary>
		/// True means refuse: the text is non-empty and the column's type check flags it.
		/// </summary>
		private bool ValidateCellDataType(CellPosition cellPos, object obj) {
			return (!IsEmpty(obj) && ValidateCellType(cellPos, obj));
		}
		private bool IsEmpty(object obj) {
			return (obj == null || (obj as string) == "");
		}

		/// <summary>
		/// Does nothing during EnforceEndEdit and for image columns. Otherwise the cell gets its
		/// typed value and the column is notified. In virtual mode, writing cell.Value goes back
		/// through CellValuePushed into the DataStore.
		/// </summary>
		private void CellValidated(CellPosition cellPos) {
			if (EnforcingEndEdit) return;
			if (ColumnInfoForColumnIdx(cellPos.Column).IsImage) return;
			var cell = DataGridView_Extensions.Cell(Grid, cellPos);
			SetTypedValue(cell);
			OnCellChanged(cellPos);
		}
		/// <summary>
		/// A replacement from validation wins and is cleared, so it applies to this cell only.
		/// Otherwise the current value is converted and written only when it differs, so an
		/// unchanged cell causes no extra push.
		/// </summary>
		private void SetTypedValue(DataGridViewCell cell) {
			if (ValidatedValue != null) {
				cell.Value = ValidatedValue.RemoveDBNull();
				ValidatedValue = null;
				return;
			}
			var obj = GetValueFromString(cell);
			if (!object.Equals(cell.Value, obj)) {
				cell.Value = obj;
			}
		}

		/// <summary>
		/// The first match wins: read-only, then empty but required, then changed in the DataStore,
		/// else OK. Example: with AllowUserToAddRows and RowCount 6, row 5 is the add row and
		/// always OK; a changed read-only cell in row 2 shows the read-only colour.
		/// </summary>
		private Color ComputeColorEx(CellPosition gridCellPos) {
			if (!(Grid.AllowUserToAddRows && gridCellPos.Row >= Grid.RowCount - 1)) {

				if (IsReadOnlyCell(gridCellPos))
					return ColorDef.GetColorReadOnly();
				if (IsEmptyAndShouldNotBe(gridCellPos))
					return ColorDef.GetColorNull();
				if (this.DataStore.IsValueChangedAtGridCellPosition(gridCellPos))
					return ColorDef.GetColorChanged();

				return ColorDef.GetColorOK();
			}

			// posledni radek je pridavaci radek
			return ColorDef.GetColorOK();
		}

		private void Paste() {
			this.Control.TryFun(PasteInternal);
		}
		/// <summary>
		/// Nothing happens without clipboard text or without selected cells, which also keeps the
		/// Min calls in MultiLinePaste from running on an empty selection.
		/// </summary>
		private void PasteInternal() {
			var strText = ClipboardMaster.GetTextFromClipboard();
			if (strText == null || Grid.SelectedCells.Count == 0) return;

			// Splitting on '\r' leaves the '\n' of a CRLF pair at the start of the next line.
			// PasteGetLines trims it away together with other whitespace.
			var arrLinesTxt = strText.Split('\r');
			if (arrLinesTxt.Length <= 1)
				SingleLinePaste(strText);
			else
				MultiLinePaste(arrLinesTxt);
		}
		/// <summary>
		/// Puts the same text into every selected cell, in Grid.SelectedCells order. Read-only
		/// cells are passed over; the first cell that refuses the text is reselected and pasting
		/// stops there.
		/// </summary>
		private void SingleLinePaste(string strText) {
			foreach (DataGridViewCell dataGridCell in Grid.SelectedCells)
				if (Paste(dataGridCell, strText)) {
					dataGridCell.Selected = true;
					break;
				}
		}
		/// <summary>
		/// The block is anchored at the smallest selected row and column, and each selected cell
		/// takes the text at its offset. Example: with rows 3-4 and columns 1-2 selected and lines
		/// "a,b" and "c,d", cell (row 4, column 2) has offset (1,1) and gets "d". Unselected cells
		/// receive nothing.
		/// </summary>
		private void MultiLinePaste(string[] arrLinesTxt) {
			var arrLines = PasteGetLines(arrLinesTxt);
			var arrCellsToPaste = PasteGetCells();
			var firstRow = arrCellsToPaste.Min(c => c.RowIndex);
			var firstCol = arrCellsToPaste.Min(c => c.ColumnIndex);
			foreach (DataGridViewCell cell in Grid.SelectedCells)
				PasteToCell(cell, arrLines, firstRow, firstCol);
		}
		private void PasteToCell(DataGridViewCell cell, List<List<string>> arrLines, int nFirstRow, int nFirstCol) {
			var iRow = cell.RowIndex - nFirstRow;
			var iCol = cell.ColumnIndex - nFirstCol;
			// Offsets past the pasted rows or fields are skipped, not wrapped around.
			if (iRow < arrLines.Count) {
				var arrLineText = arrLines[iRow];
				if (iCol < arrLineText.Count) {
					var strText = arrLineText[iCol];
					Paste(cell, strText);
				}
			}
		}
		private List<DataGridViewCell> PasteGetCells() {
			var arrCells = new List<DataGridViewCell>();
			foreach (DataGridViewCell cell in Grid.SelectedCells)
				arrCells.Add(cell);
			return arrCells;
		}
		/// <summary>
		/// Each tab-separated field is trimmed. This also strips the line feed left over from CRLF
		/// and any spaces around values.
		/// </summary>
		private static List<List<string>> PasteGetLines(string[] arrLinesTxt) {
			var arrLines = new List<List<string>>();
			foreach (var line in arrLinesTxt) {
				var arr = line.Split('\t').Select(str => str.Trim()).ToArray();
				var type = new List<string>(arr);
				arrLines.Add(type);
			}

			return arrLines;
		}

		/// <summary>
		/// Returns true when validation refused the text. The text goes through the same
		/// CellValidating and CellValidated steps as a typed edit, with ValidatedValue carrying the
		/// value for SetTypedValue to write.
		/// </summary>
		private bool Paste(DataGridViewCell cell, string strText) {
			var cellPos = new CellPosition(cell);

			if (IsReadOnlyCell(cellPos)) return false;

			// Only a replacement chosen while validating this text may stand for it below.
			ValidatedValue = null;
			if (CellValidating(cellPos, strText)) {
				return true;
			}
			// Without a pick from the allowed-values list, the column converts the pasted text
			// itself.
			if (ValidatedValue == null)
				ValidatedValue = GetValueFromString(cellPos, strText);
			CellValidated(cellPos);

			return false;
		}

		#endregion

		#region Columns
		/// <summary>
		/// Read by RestoreColumnWidth and LoadColumnWidths. SetWidth in AddColumnInternal does not
		/// check it.
		/// </summary>
		public bool SuppressColumnWidthRestore { get; set; }
		public int ColumnsCount { get { return this.ColumnInfo.Count; } }
		public DataGridViewColumn Column(string strColumnName) {
			return Grid.Columns[strColumnName];
		}
		public int ColumnIndexOfColumnName(string strColumnName) {
			return Column(strColumnName)?.Index ?? -1;
		}
		/// <summary>
		/// The header is rebuilt from the stored Title each time, so decorations do not pile up.
		/// Example: Title "Price" with " *" shows "Price *"; a later call with "" shows "Price"
		/// again.
		/// </summary>
		internal void DecorateColumnHeaderText(int nColumn, string strDecoration) {
			Grid.Columns[nColumn].HeaderText = this.ColumnInfo[nColumn].Title + strDecoration;
		}
		public ColumnInfoBase<TDataObject> ColumnInfoForColumnIdx(int nColumnIdx) {
			return this.ColumnInfo[nColumnIdx];
		}
		/// <summary>
		/// Parallel to Grid.Columns by index, as long as columns are added only through
		/// AddColumnInternal and removed only through ClearColumns.
		/// </summary>
		public List<ColumnInfoBase<TDataObject>> ColumnInfo { get; } = new List<ColumnInfoBase<TDataObject>>();
		protected string GridIdent { get; set; }
		/// <summary>
		/// Static, so the width map is shared by every bridge in the process. The outer key is
		/// GridIdent and the inner key is the column name.
		/// </summary>
		protected static SafeDictionary<string, SafeDictionary<string, int>> ArrColumnSizes { get; set; } = new SafeDictionary<string, SafeDictionary<string, int>>();

		private void InitColumnHandlers() {
			Grid.ColumnWidthChanged += Grid_ColumnWidthChanged;
			Grid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
		}

		/// <summary>
		/// Header clicks go to the DataStore with the grid column index, which matches the
		/// ColumnInfo order.
		/// </summary>
		private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
			this.DataStore.ColumnHeaderMouseClick(e.ColumnIndex);
		}
		private void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
		}

		// sirka sloupce je ulozena pod GridIdent : column.Name
		private void SetWidth(DataGridViewColumn col, int nDefaultWidth) {

			// When a map exists for GridIdent and holds the column's name, the stored width
			// replaces nDefaultWidth.
			var map = GetWidthSettings();
			if (map != null && map.ContainsKey(col.Name)) {
				col.Width = map[col.Name];
			}
			else {
				col.Width = nDefaultWidth;
			}
		}
		private SafeDictionary<string, int> GetWidthSettings() {
			return ArrColumnSizes[GridIdent];
		}

		/// <summary>
		/// Applies stored widths to the columns already registered. The constructor calls it before
		/// any column exists, so there it finds nothing, and SetWidth supplies widths as columns
		/// are added.
		/// </summary>
		private void LoadColumnWidths() {
			if (SuppressColumnWidthRestore) return;

			var settings = ArrColumnSizes[GridIdent];
			if (settings != null) {
				foreach (var col in ColumnInfo.Where(a => settings.ContainsKey(a.ColumnIdent)))
					col.Column.Width = settings[col.ColumnIdent];
			}
		}

		private ColumnInfoBase<TDataObject> GetColumnInfo(DataGridViewCell cell) {
			return GetColumnInfo(cell.ColumnIndex);
		}
		/// <summary>
		/// Finds the ColumnInfo by the grid column object rather than by position. Index -1 (the
		/// row header) gives null.
		/// </summary>
		private ColumnInfoBase<TDataObject> GetColumnInfo(int nColumnIndex) {
			if (nColumnIndex >= 0) {
				var col = Grid.Columns[nColumnIndex];
				return ColumnInfo.FirstOrDefault(
					a => col == a.Column
				);
			}
			return null;
		}
		#endregion

		public TDataObject[] AllDataObjects { get { return this.DataStore.AllDataObjects; } }
		#region Load
		private Func<IEnumerable<TDataObject>> FceGetData { get; set; }
		/// <summary>
		/// Optional step in LoadAll between fetching with the subset filter and handing the data to
		/// the grid; it may reorder the sequence.
		/// </summary>
		public Func<IEnumerable<TDataObject>, TDataObject[]> FceSortOnLoad { get; set; }

		#endregion

		#region Save
		private Func<TDataObject, TDataObject> FceEditObjectInNewForm { get; set; }
		private Action<TDataObject> FceSaveObject { get; set; }
		private Action<TDataObject> FceInsertObject { get; set; }
		private Action<IEnumerable<TDataObject>> FceInsertObjectRange { get; set; }
		private Action<TDataObject, TDataObject> FceUpdateObjectToCombo { get; set; }
		public Predicate<TDataObject> FceCanDeleteObject { get; set; }
		/// <summary>
		/// True by default, set in the constructor. After a save, LoadAll then fetches the rows
		/// again from the source.
		/// </summary>
		public bool ReloadAfterSave { get; set; }
		public TDataObject[] ActiveDataObjectsFromGrid { get { return this.DataStore.GetActiveDataObjectsInGrid(); } }
		/// <summary>
		/// The objects of the rows that hold selected cells, each row once. Rows past the active
		/// objects, such as the add row, are dropped. Example: cells in rows 2, 2 and 5 with 5
		/// active rows give only row 2's object.
		/// </summary>
		public TDataObject[] SelectedItems {
			get { return GetSelectedDataObjectsBySelectedCells().ToArray(); }
		}
		/// <summary>
		/// Counts only whole selected rows; a selection of single cells gives an empty array here.
		/// </summary>
		public TDataObject[] SelectedRowObjects {
			get { return GetSelectedDataObjectsBySelectedRows(); }
		}

		public bool SuppressSorting {
			get {
				return this.DataStore.SuppressSorting;
			}
			set {
				this.DataStore.SuppressSorting = value;
			}

		}

		/// <summary>
		/// Reads the object of the current cell's row straight from the DataStore, without
		/// committing an edit in progress. Returns default when there is no current cell.
		/// </summary>
		public TDataObject SelectedItem_NotDirty {
			get {
				var cur = Grid.CurrentCell;
				return cur != null ? this.DataStore.GetDataObjectAtGridRow(cur.RowIndex) : default;
			}
			// Finds the object again by ID among the active rows and moves to its first cell.
			// Null, or no match, leaves the current cell as it is.
			set {
				var id = value as IHasID;
				if (id != null) {
					for (var i = 0; i < this.DataStore.CountActiveRows; i++) {
						var dataObj = this.DataStore.GetDataObjectAtGridRow(i);
						var id2 = dataObj as IHasID;
						if (id2 != null) {
							if (id2.ID == id.ID) {
								Grid.CurrentCell = Grid.Rows[i].Cells[0];
								return;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Throws when no create callback is set or when it returns null, so callers can add the
		/// result without checking it.
		/// </summary>
		public TDataObject CreateObject() {
			if (FceCreateObject == null) throw new Exception("Funkce FceCreateObject() není definovaná");
			var dataObject = FceCreateObject();
			if (dataObject == null) {
				throw new Exception("FceCreateObject() vrací null");

			}
			return dataObject;
		}

		public IEnumerable<TDataObject> CreateObjectRange() {
			if (FceCreateObjectRange == null) throw new Exception("Funkce FceCreateObject() není definovaná");
			return FceCreateObjectRange() ?? throw new Exception("FceCreateObjectRange() vrací null");
		}
		/// <summary>
		/// The DataStore saves the changed values first. With ReloadAfterSave set, the grid is then
		/// filled again from the source through LoadAll.
		/// </summary>
		public virtual void SaveGridValueChangesToDB() {
			this.DataStore.SaveChangedValues_Via_FceSavedObject();

			if (ReloadAfterSave)
				LoadAll();
		}
		public virtual void FlushChangesFromBridgeToDataObject() {
			this.DataStore.Flush_ChangedValues_To_DataObjects();
		}
		public void EditNewSafe(Func<TDataObject> funCreateEditSave) { // to .editujNovy

			// kvuli tomu, ze cela tato trida zatim nepouziva TRY FUN PRO EVENT HANDLERY
			var form = Grid.GetTopParent();
			// The create-edit-save runs under TryFunWait of the top-level form, and the grid
			// reloads only when an object comes back.
			form.TryFunWait(() => {// ukládá to do db, takze waitCursor
				var objNew = funCreateEditSave();
				if (objNew != null)
					LoadAll();
			});
		}
		public void EditSafe(Func<TDataObject, bool> funEdit) { // to .editujVybrany				

			// kvuli tomu, ze cela tato trida zatim nepouziva TRY FUN PRO EVENT HANDLERY
			var form = Grid.GetTopParent();
			// Acts on the current row's object and reloads only when funEdit returns true. Nothing
			// runs when there is no current row.
			form.TryFunWait(() => {// ukládá to do db, takze waitCursor
				var selObj = SelectedItem_NotDirty;
				if (selObj != null) {
					if (funEdit(selObj))
						LoadAll();
				}
			});
		}

		public void RunActionThenLoadAll(Action action) {
			if (action == null) throw new ArgumentNullException(nameof(action));
			var form = Grid.GetTopParent();
			form.TryFunWait(() => {
				RunActionThenLoadAll_Inner(action);
			});
		}
		private void RunActionThenLoadAll_Inner(Action action) {
			action();
			LoadAll();
		}

		/// <summary>
		/// Order matters. ConnectToUIControls comes first, because selecting a combo item there can
		/// start a load of its own. Then come fetch and filter and the optional sort. The selected
		/// object is captured before the rows are replaced, so LoadData can select it again. Last,
		/// the toolstrip state is refreshed as on a selection change.
		/// </summary>
		public void LoadAll() {
			ConnectToUIControls();
			var data = GetDataForActualSubset();                 // ze source

			if (FceSortOnLoad != null) data = FceSortOnLoad(data);   // rozpocitej a popr. seradi

			var objSel = SelectedItem_NotDirty;
			LoadData(data, objSel);                                   // nastav do DataGridView

			Grid_SelectionChanged(null, null);
		}

		/// <summary>
		/// Rebuilds the DataStore rows from arrData, preloads the rows' original values and selects
		/// objActive again by ID. Search is enabled only when the store holds any rows.
		/// </summary>
		public void LoadData(IEnumerable<TDataObject> arrData, TDataObject objActive) {
			ConnectToUIControls();

			this.DataStore.CreateAllRowsAndUpdateGridBySortAndQuery(arrData);
			PreloadValuesFromDataObjects();

			NastavAktivniObjekt(objActive);

			if (ToolStripSearch != null)
				ToolStripSearch.Enabled = this.DataStore.CountAll > 0;
		}
		#endregion

		#region GetData for Edit

		/// <summary>
		/// OnClosing runs first. It commits any cell edit and may ask to save or discard pending
		/// changes; a Cancel there returns default, and nothing is edited.
		/// </summary>
		public TDataObject GetCloneOfDataObjectToEdit() {
			if (OnClosing())
				return default;

			var cell = Grid.CurrentCell;
			return cell != null ? GetCloneOfDataObjectToEdit(cell.RowIndex) : null;
		}

		/// <summary>
		/// The editor receives a clone that carries the row's current grid values, unsaved edits
		/// included, while the row keeps its own object.
		/// </summary>
		private TDataObject GetCloneOfDataObjectToEdit(int nRowIndex) {
			var dataObj = this.DataStore.GetDataObjectAtGridRow(nRowIndex);
			if (dataObj != null) {
				var dataObjChange = dataObj.To_IHasClone<TDataObject>().Clone();
				this.DataStore.ShellObjectAtGridRow(nRowIndex).SaveCurrentValuesToObject(dataObjChange);

				return dataObjChange;
			}

			return null;
		}

		#endregion

		#region Internal : Get and set
		internal virtual object GetValueFromObject(TDataObject obj, ColumnInfoBase<TDataObject> info) {
			return null;
		}
		internal virtual void SetValueToObject(TDataObject obj, ColumnInfoBase<TDataObject> info, object objValue) {
		}
		#endregion

		#region Save Delete Create

		#region Internal

		internal void SaveObject(TDataObject dataObject) {
			FceSaveObject?.Invoke(dataObject);
		}

		internal void DeleteObject(TDataObject dataObject) {
			FceDeleteObject?.Invoke(dataObject);
		}

		#endregion


		/// <summary>
		/// Must run before the event handlers are attached, since they read DataStore; the
		/// constructor calls it first.
		/// </summary>
		protected void DataStore_Init() { this.DataStore = new DataStore<TDataObject>(this); }
		/// <summary>
		/// Without a load callback this returns an empty array, and LoadAll then shows no rows.
		/// </summary>
		protected virtual IEnumerable<TDataObject> GetDataObjectsFromSource() {
			return FceGetData != null ? FceGetData() : (new TDataObject[] { });
		}
		/// <summary>
		/// The Delete-key path uses whole selected rows (SelectedRowObjects), while the toolstrip
		/// item uses the rows of selected cells (SelectedItems).
		/// </summary>
		private void DeleteSelected() {
			this.Control.TryFun(() => { DeleteItems(SelectedRowObjects); });
		}
		private void PreloadValuesFromDataObjects() {
			// Walks at least 20 row positions, or every active row when there are more; positions
			// with no shell are passed over by the null check. Example: 5 active rows still give i
			// = 0..19.
			for (int i = 0, imax = Math.Max(20, this.DataStore.CountActiveRows); i < imax; i++) {
				var obj = this.DataStore.ShellObjectAtGridRow(i);
				obj?.Load_ListOriginalValues_From_DataObject();
			}
		}
		private IEnumerable<TDataObject> GetDataForActualSubset() {
			var data = GetDataObjectsFromSource();
			var filter = ActiveSubsetFilter();

			return filter != null ?
				filter.Invoke(data) :
				data;
		}

		/// <summary>
		/// The first entry whose name equals the selected combo text wins. No combo, or no match,
		/// means no filter.
		/// </summary>
		private Func<IEnumerable<TDataObject>, IEnumerable<TDataObject>> ActiveSubsetFilter() {
			if (SubsetCombo != null) {
				var filterName = SubsetCombo.SelectedItem as string;
				return ArrSubset.Where(kv => kv.Key == filterName).Select(kv => kv.Value).FirstOrDefault();
			}
			return null;
		}
		private IEnumerable<TDataObject> GetSelectedDataObjectsBySelectedCells() {
			var arrDataObjectsByRow = this.DataStore.GetActiveDataObjectsInGrid();
			var indexy = Grid.SelectedCells.Cast<DataGridViewCell>().Select(a => a.RowIndex).Distinct().ToArray();
			return indexy.Where(a => a < arrDataObjectsByRow.Length).
				Select(a => arrDataObjectsByRow[a]);
		}
		/// <summary>
		/// Row indexes are collected in a Mnozina&lt;int&gt; first, then looked up by index in the
		/// active objects.
		/// </summary>
		private TDataObject[] GetSelectedDataObjectsBySelectedRows() {
			var arrDataObjectsByRow = ActiveDataObjectsFromGrid; // Rozšíří pole
			var list = new List<TDataObject>();
			var rowIndexes = new Mnozina<int>();
			foreach (DataGridViewRow row in Grid.SelectedRows)
				rowIndexes.Add(row.Index);
			foreach (var i in rowIndexes) {
				var obj = arrDataObjectsByRow[i];
				list.Add(obj);
			}
			return list.ToArray();
		}

		/// <summary>
		/// Writes an edited object into an existing row in place. The shell's object is first
		/// swapped for its stored value when it implements IHasStoredValue, and its column values
		/// are captured. Then obj is copied into it. Finally, the captured values and obj's values
		/// are passed, in that order, to the shell's changed-value store.
		/// </summary>
		private void SetObjectToRow(TDataObject obj, int nGridRow) {
			var shell = this.DataStore.ShellObjectAtGridRow(nGridRow);
			if (shell == null || shell.DataObject == null) throw new Exception("Vnitřní chyba: SetObjectToRow");

			if (shell.DataObject is IHasStoredValue<TDataObject>) {
				shell.DataObject = shell.DataObject.Get_StoredValue_Safe();
			}

			var backup = shell.GetObjectColumnValues_ToList(shell.DataObject);
			obj.To_IHasCopyTo().CopyTo(shell.DataObject);

			shell.SetListValuesTo_DictChangedValues(backup);
			shell.SetObjectDataTo_DictChangedValues(obj);
		}
		#endregion

		#region Toolstrip
		public bool NeptejSeNaDelete { get; set; }
		public Action FceAfterEdit { get; set; }
		private ToolStripItem ToolStripNovy { get; set; }
		private ToolStripItem ToolStripOtevrit { get; set; }
		public Button ButtonOtevrit { get; set; }

		/// <summary>
		/// Assigning the item also refreshes its enabled state from the current change count.
		/// </summary>
		private ToolStripItem ToolStripUlozitZmeny {
			get { return ToolStripUlozitZmeny_Internal; }
			set {
				ToolStripUlozitZmeny_Internal = value;
				UpdateSmazatButton();
			}
		}
		public ToolStripTextBox ToolStripSearch { get; set; }
		public string Text_OznačenouStránku { get; set; }
		public string Text_OznačenéStránky { get; set; }
		/// <summary>
		/// Hooks FormClosing only once. A top-level control that is not a Form gets no hook, but
		/// the flag is still set.
		/// </summary>
		public void SetHookOnFormClosing() {
			if (!HookedOnFormClosing) {
				var form = Control as Form;
				if (form != null)
					form.FormClosing += Form_FormClosing;
				HookedOnFormClosing = true;
			}
		}
		public void UlozitZmeny() {
			this.Control.TryFun(UlozitZmenyInner);
		}
		protected bool PreventReentrance_ZobrazeniCombo_SelectedIndexChanged { get; set; }
		protected bool PreventReentrance_SubsetCombo_SelectedIndexChanged { get; set; }
		protected bool ToolstripInitOnceDone { get; set; }
		private bool HookedOnFormClosing { get; set; }

		private void Form_FormClosing(object sender, FormClosingEventArgs e) {
			// Closing is cancelled when OnClosing reports a refused cell edit, a Cancel answer or
			// an error.
			e.Cancel = OnClosing();
		}
		private void ToolStripSearch_TextChanged(object sender, EventArgs e) {
			this.Control.TryFun(SearchedTextChanged);
		}
		private void ToolStripSmazat_Click(object sender, EventArgs e) {
			this.Control.TryFun(() => { DeleteItems(SelectedItems); });
		}
		private void ToolStripNovy_Click(object sender, EventArgs e) {
			this.Control.TryFun(EditujNovyDataObjekt);
		}
		private void ToolStripOtevrit_Click(object sender, EventArgs e) {
			this.Control.TryFun(EditovatObjektNaCurrentCell);
		}
		private void EditovatObjektNaCurrentCell() {
			var cell = Grid.CurrentCell;
			if (cell != null)
				EditujDataObjekt(cell.RowIndex);
		}
		private void ToolStripUlozitZmeny_Click(object sender, EventArgs e) {
			this.Control.TryFun(UlozitZmeny);
		}

		private void ToolStripCreateNew_Internal_Click(object sender, EventArgs e) {
			this.Control.TryFun(() => { CreateNew(ETypVolani.OpenEditForm); });
		}
		private void ToolStripCreateRange_Internal_Click(object sender, EventArgs e) {
			this.Control.TryFun(() => { CreateRange(); });
		}

		private void ZobrazeniCombo_SelectedIndexChanged(object sender, EventArgs e) {
			this.Control.TryFun(ZobrazeniCombo_SelectedIndexChanged);
		}
		private void SubsetCombo_SelectedIndexChanged(object sender, EventArgs e) {
			this.Control.TryFun(SubsetCombo_SelectedIndexChanged);
		}

		private void ConnectToUIControls() {
			if (!ToolstripInitOnceDone) {
				// The flag is set before the init steps, so a load started by selecting a combo
				// item inside them does not run the init again.
				ToolstripInitOnceDone = true; // Pouze poprvé nastavuje implementace
				InitToolstripHandlers();
				Tolstrip_InitZobrazeniCombo();
				Toolstrip_InitSubsetCombo();
			}
		}
		/// <summary>
		/// Runs once. Without an editor, the new and open items are disabled instead of wired;
		/// ButtonOtevrit and the other items are wired whenever they were supplied.
		/// </summary>
		private void InitToolstripHandlers() {
			if (ToolStripsInitialized) return;
			ToolStripsInitialized = true;

			if (this.ToolStripNovy != null) {
				if (this.FceEditObjectInNewForm != null)
					this.ToolStripNovy.Click += ToolStripNovy_Click;
				else
					this.ToolStripNovy.Enabled = false;
			}

			if (ToolStripOtevrit != null) {
				if (this.FceEditObjectInNewForm != null)
					ToolStripOtevrit.Click += ToolStripOtevrit_Click;
				else
					ToolStripOtevrit.Enabled = false;
			}

			if (ButtonOtevrit != null) {
				ButtonOtevrit.Click += ToolStripOtevrit_Click;
			}

			if (ToolStripSmazat_Internal != null)
				ToolStripSmazat_Internal.Click += ToolStripSmazat_Click;

			if (ToolStripUlozitZmeny != null)
				ToolStripUlozitZmeny.Click += ToolStripUlozitZmeny_Click;

			if (ToolStripCreateNew_Internal != null) {
				ToolStripCreateNew_Internal.Click += ToolStripCreateNew_Internal_Click;
			}

			if (ToolStripCreateRange_Internal != null) {
				ToolStripCreateRange_Internal.Click += ToolStripCreateRange_Internal_Click;
			}


			if (ToolStripSearch != null) {
				ToolStripSearch.TextChanged += ToolStripSearch_TextChanged;
			}
		}

		private void SearchedTextChanged() {
			this.Control.TryFun(() => {
				// Each text change passes the whole search text to the DataStore, which updates
				// the grid.
				this.DataStore.SetSearchQueryAndUpdateGridAndDatastore(ToolStripSearch.Text);
			});
		}

		private bool ToolStripsInitialized { get; set; }

		private void EditujDataObjekt(int nRowIndex) {
			if (ModeNew)
				EditujDataObjektNew(nRowIndex);
			else
				EditujDataObjektOld(nRowIndex);
		}
		private void EditujDataObjektNew(int nRowIndex) {
			// As the old path (GetCloneOfDataObjectToEdit via OnClosing): a cell still in edit mode
			// is committed first, else its stale text is pushed over the edited object later.
			if (FlushCurrectDirtyCell()) return;
			var objOld = GetCloneOfDataObjectToEdit(nRowIndex);
			if (objOld == null) return;
			var objNew = CallFceEditObject(objOld);
			if (objNew == null) return;
			// Called with both versions before the grid is updated.
			FceUpdateObjectToCombo?.Invoke(objOld, objNew);
			// With the same ID, the edited object replaces the row in place. A different ID means
			// the row no longer matches, so the grid is reloaded from the source.
			if (objOld.ID == objNew.ID) {
				this.DataStore.SetDataObjectAtRowAndUpdateGrid(nRowIndex, objNew);
			}
			else {
				LoadAll();
			}
		}

		/// <summary>
		/// FceAfterEdit runs only when the editor returned an object. Without an editor, the
		/// unchanged object is returned.
		/// </summary>
		private TDataObject CallFceEditObject(TDataObject objOld) {
			if (this.FceEditObjectInNewForm != null) {
				var objNew = FceEditObjectInNewForm(objOld);
				if (objNew != null)
					FceAfterEdit?.Invoke();
				return objNew;
			}
			return objOld;// nemelo by nikdy nastat
		}

		private void EditujDataObjektOld(int nRowIndex) {
			// The clone comes from the current cell's row, while nRowIndex picks where the result
			// is written. An ID change sets nRowIndex to -1 and forces a full reload.
			var objOld = GetCloneOfDataObjectToEdit();
			if (objOld == null) return;
			var objNew = CallFceEditObject(objOld);
			if (objNew != null) {
				if (objOld is IHasID id1 && objNew is IHasID id2 && id1.ID != id2.ID)
					nRowIndex = -1;

				if (nRowIndex >= 0) {
					SetObjectToRow(objNew, nRowIndex);
					this.Grid.Invalidate();
				}
				else {
					LoadAll();
				}
			}
		}
		/// <summary>
		/// The editor is called with default, meaning no existing object. After a successful edit
		/// the grid reloads and the new object is selected by ID.
		/// </summary>
		private void EditujNovyDataObjekt() {
			if (OnClosing())
				return;
			if (this.FceEditObjectInNewForm != null) {
				var obj = FceEditObjectInNewForm(default);
				if (obj != null) {
					FceAfterEdit?.Invoke();
					LoadAll();
					SelectedItem_NotDirty = obj;
				}
			}
		}

		private void UlozitZmenyInner() {
			// Saves only after the pending cell edit committed; a refused cell blocks the save.
			// The save item is refreshed afterwards.
			if (!FlushCurrectDirtyCell()) {
				SaveGridValueChangesToDB();
				UpdateSmazatButton();
			}
		}
		private void DeleteItems(TDataObject[] arrObjects) {
			// NewRowNeeded is switched off during the delete, so a RowsAdded raised while the rows
			// are rebuilt creates no inline object. It is restored in finally.
			var o = NewRowNeeded;
			try {
				NewRowNeeded = false;

				// Nothing happens without a delete callback or an object to delete. OnClosing then
				// commits edits and may save or reload first; a Cancel there stops the delete.
				if (FceDeleteObject == null || arrObjects.Length == 0)
					return;
				if (OnClosing())
					return;
				// OnClosing may have saved and reloaded the rows (new objects): the selected ones are
				// taken again by ID from what the grid holds now.
				var arrAll = AllDataObjects;
				arrObjects = arrObjects.Select(o => arrAll.FirstOrDefault(a => a == o) ?? arrAll.FirstOrDefault(a => a.ID == o.ID)).Where(o => o != null).ToArray();
				if (arrObjects.Length == 0)
					return;
				var bSmazatTed = true;
				// The confirmation uses the singular text for one object and the plural text with
				// a count otherwise, e.g. "(Celkem: 3)" for three. NeptejSeNaDelete skips the
				// question.
				if (!NeptejSeNaDelete) {
					var s = arrObjects.Length == 1 ?
					"Opravdu chcete smazat " + Text_OznačenouStránku + "?"
					:
					string.Format("Opravdu chcete smazat " + Text_OznačenéStránky + "? (Celkem: {0})", arrObjects.Length)
					;
					bSmazatTed = Msg.WarningYNC_B(s);
				}
				if (bSmazatTed)
					DeleteRowsAndUpdateGridBySortAndQuery(arrObjects);
			}
			finally {
				NewRowNeeded = o;
			}
		}
		private void SubsetCombo_SelectedIndexChanged() {
			// Reacts only to a real change of subset, and not while its own reselection runs. A
			// Cancel from OnClosing puts the previous subset back; otherwise the data is reloaded
			// and the new name remembered.
			if (!this.PreventReentrance_SubsetCombo_SelectedIndexChanged && SubsetCombo.SelectedItem as string != LastSubset) {
				try {
					PreventReentrance_SubsetCombo_SelectedIndexChanged = true;

					if (OnClosing()) {
						if (LastSubset.IsNotEmpty())
							SubsetCombo.SelectedItem = LastSubset;
						return;
					}
					ForceLoad();
					LastSubset = SubsetCombo.SelectedItem as string;
				}
				finally {
					PreventReentrance_SubsetCombo_SelectedIndexChanged = false;
				}
			}
		}
		/// <summary>
		/// Enables ToolStripUlozitZmeny when the DataStore holds changed objects or the current
		/// cell has uncommitted text. Example: no changed rows and a dirty cell give 1, so the item
		/// is enabled.
		/// </summary>
		private void UpdateSmazatButton() {
			if (ToolStripUlozitZmeny != null) {
				var nChanged = ChangedRowsCount;
				if (Grid.IsCurrentCellDirty) nChanged++;
				ToolStripUlozitZmeny.Enabled = nChanged > 0;
			}
		}
		/// <summary>
		/// Open needs an editor and a current object; delete needs a delete callback and a current
		/// object. When FceCanDeleteObject is set, it overrides the delete state: every selected
		/// object must pass, so 2 deletable objects out of 3 selected disable the item, and an
		/// empty selection does too.
		/// </summary>
		private void UpdateToolstripAfterSelectionChanged() {
			var bSelected = SelectedItem_NotDirty != null;
			if (ToolStripOtevrit != null)
				ToolStripOtevrit.Enabled = FceEditObjectInNewForm != null && bSelected;
			if (ToolStripSmazat_Internal != null)
				ToolStripSmazat_Internal.Enabled = FceDeleteObject != null && bSelected;
			if (FceCanDeleteObject != null && ToolStripSmazat_Internal != null) {
				var arrSelected = SelectedItems;
				var nCanDelete = arrSelected.Count(obj => FceCanDeleteObject(obj));
				ToolStripSmazat_Internal.Enabled = arrSelected.Length != 0 && arrSelected.Length == nCanDelete;
			}
		}
		public void DeleteRowAndUpdateGridBySortAndQuery(TDataObject dataObject) {
			this.DataStore.DeleteRowAndUpdateGrid(dataObject);
		}
		public void DeleteRowsAndUpdateGridBySortAndQuery(IEnumerable<TDataObject> arrDataObjects) {
			this.DataStore.DeleteRowsAndUpdateGrid(arrDataObjects);
		}

		/// <summary>
		/// Requires SetCreateRange, and a second call returns while one is running. An empty result
		/// adds nothing. Otherwise the new objects go through the insert callback, are added to the
		/// store and sorted, and the first cell of the last active row becomes current when that
		/// row exists in the grid.
		/// </summary>
		public void CreateRange() {
			if (FceInsertObjectRange == null) throw new Exception("FceInsertObjectRange is null");
			if (CreatingRange) return;
			try {
				CreatingRange = true;
				var arrNovy = CreateObjectRange().ToArray();

				if (arrNovy == null || arrNovy.Length == 0) return;
				FceInsertObjectRange(arrNovy);
				AddRowsAndUpdateGrid(arrNovy);
				var rc = this.DataStore.CountActiveRows;
				if (rc <= Grid.Rows.Count)
					SetCurrentCell(rc - 1, 0);
			}
			finally {
				CreatingRange = false;
			}
		}

		public enum ETypVolani { OpenEditForm, InlineEdit }
		/// <summary>
		/// OpenEditForm passes the new object through the editor, which may return null to drop it;
		/// InlineEdit adds it straight away. After insert and add, the last active row becomes
		/// current and its first cell enters edit mode with its text selected.
		/// </summary>
		public void CreateNew(ETypVolani eTypVolani) {
			if (CreatingNew) return;
			try {
				CreatingNew = true;
				var novy = CreateObject();
				if (eTypVolani == ETypVolani.OpenEditForm) {
					if (this.FceEditObjectInNewForm != null)
						novy = FceEditObjectInNewForm(novy);
				}
				if (novy != null) {
					FceInsertObject?.Invoke(novy);
					AddRowAndUpdateGrid(novy);
					var rc = this.DataStore.CountActiveRows;
					if (rc <= Grid.Rows.Count) {
						SetCurrentCell(rc - 1, 0);
						Grid.BeginEdit(true); // keep it for easy editing
					}
				}
			}
			finally {
				CreatingNew = false;
			}
		}

		/// <summary>
		/// Single-object form of AddRowsAndUpdateGrid; a null object throws.
		/// </summary>
		public void AddRowAndUpdateGrid(TDataObject dataObject) {

			if (dataObject != null) {
				AddRowsAndUpdateGrid(new[] { dataObject });
			}
			else {
				throw new Exception("Data objekt nesmí být null");
			}
		}
		/// <summary>
		/// Each object is added to the store, then one sort and grid update runs for the whole
		/// batch. A null item throws after earlier items were added and before the sort.
		/// </summary>
		public void AddRowsAndUpdateGrid(IEnumerable<TDataObject> arrDataObjects) {
			foreach (var dataObject in arrDataObjects) {
				if (dataObject != null) {
					this.DataStore.AddNewRow(dataObject);
				}
				else {
					throw new Exception("Data objekt nesmí být null");
				}
			}

			this.DataStore.SortAndUpdateGrid();
		}
		/// <summary>
		/// Creates nNewLinesCount objects through CreateObject. Zero or a negative count adds none
		/// but still sorts.
		/// </summary>
		public void AddRowsAndUpdateGrid(int nNewLinesCount) {
			var list = new List<TDataObject>();
			for (int i = 0; i < nNewLinesCount; i++)
				list.Add(CreateObject());
			AddRowsAndUpdateGrid(list);
		}

		/// <summary>
		/// Je hodnota v řádku oznaEcena jako prazdna a není v povolen jako NULL ?
		/// to znamená, ze je podbarvena na ruzovo
		/// </summary>
		/// <param name="nRow"></param>
		/// <returns></returns>
		public bool IsEmptyAndShouldNotBe(int nRow) {
			// True as soon as any column of the row is empty but required.
			var arr = Enumerable.Range(0, this.ColumnInfo.Count).ToArray();
			foreach (var i in arr)
				if (IsEmptyAndShouldNotBe(new CellPosition(nRow, i)))
					return true;
			return false;
		}

		/// <summary>
		/// Pripravi nutny pocet radku
		/// </summary>
		/// <param name="nCount"></param>
		internal void CreateDataRows(int nCount) {
			// Sets the grid row count to nCount data rows, plus one add row when inline adding is
			// on.
			if (CreateDataRows_Entered) return;
			try {
				CreateDataRows_Entered = true;
				// A pending edit is ended first with validation switched off, so clearing the rows
				// neither validates nor writes into rows that are about to go.
				EnforceEndEdit();
				var nAddRowIfX = Grid.AllowUserToAddRows ? 1 : 0;
				var nTotalReq = nCount + nAddRowIfX;
				// Rows are rebuilt only when the count differs. Otherwise only a repaint is
				// requested, and virtual mode then asks for the values again.
				if (Grid.RowCount != nTotalReq) {
					Grid.Rows.Clear();
					if (nTotalReq > 0)
						Grid.Rows.Add(nTotalReq);
					// If the grid keeps its own new row through Clear, Add leaves one row too
					// many. Example: 5 data rows with inline adding need 6, and 1 kept + 6 added =
					// 7, so row 0 is removed. NewRowNeeded is kept unchanged across the removal.
					if (Grid.RowCount > nTotalReq) {
						var old = this.NewRowNeeded;
						Grid.Rows.RemoveAt(0);
						this.NewRowNeeded = old;
					}
					if (Grid.RowCount != nTotalReq)
						Debug.Assert(false, "Grid rows count mismatch");
				}
				Grid.Invalidate();
			}
			finally {
				CreateDataRows_Entered = false;
			}
		}

		#region All Events handlers

		private void InitDataGridViewEventHandlers() {
			// In virtual mode the grid stores no values: reads come from CellValueNeeded and
			// committed edits arrive in CellValuePushed.
			Grid.VirtualMode = true;
			// Mono makes the form's BindingContext only when a combo cell's editor first binds its
			// list; the grid, told of it, binds again and moves to its first cell, ending that edit.
			Grid.BindingContext = new BindingContext();
			Grid.PreviewKeyDown += Grid_PreviewKeyDown;
			InitGridHandlers();
			InitRowHandlers();
			InitColumnHandlers();
			InitCellHandlers();
		}

		private void InitGridHandlers() {
			Grid.SelectionChanged += Grid_SelectionChanged;
			Grid.DataError += Grid_DataError;
		}

		/// <summary>
		/// LoadAll also calls this directly with null arguments, so it must not use sender or e.
		/// </summary>
		private void Grid_SelectionChanged(object sender, EventArgs e) {
			UpdateToolstripAfterSelectionChanged();
			OnSelectionChanged?.Invoke();
		}

		/// <summary>
		/// Handling the event at all replaces the grid's default data-error dialog; the error is
		/// dropped here.
		/// </summary>
		private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e) {
		}

		private void Grid_GotFocus(object sender, EventArgs e) {
		}

		/// <summary>
		/// Clears the selection and paints selected row headers white, so nothing looks selected
		/// while another control has focus.
		/// </summary>
		private void Grid_LostFocus(object sender, EventArgs e) {
			if (HideSelectionOnLostFocus) {
				Grid.RowHeadersDefaultCellStyle.SelectionBackColor = Color.White;
				Grid.ClearSelection();
				Grid.Invalidate();
			}
		}

		private void InitRowHandlers() {
			// The grid itself never deletes rows unless SetDelete switches inline deleting on
			// later.
			Grid.AllowUserToDeleteRows = false;
			Grid.RowHeaderMouseDoubleClick += Grid_RowHeaderMouseDoubleClick;
			Grid.NewRowNeeded += Grid_NewRowNeeded;
			Grid.RowsAdded += Grid_RowsAdded;
			Grid.RowPrePaint += DataGridViewEvent_RowPrePaint;
		}

		private void Grid_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
			EditujDataObjekt(e.RowIndex);
		}
		private void DataGridViewEvent_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e) { RowPrePaint(e); }
		/// <summary>
		/// With NewRowNeeded set, a new object is created inline and a Right key press is sent. The
		/// flag is then cleared, so later RowsAdded events do nothing.
		/// </summary>
		private void Grid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
			if (NewRowNeeded) {
				CreateNew(ETypVolani.InlineEdit);
				SendKeys.Send("{Right}");
				NewRowNeeded = false;
			}
		}
		private void Grid_NewRowNeeded(object sender, DataGridViewRowEventArgs e) {
			NewRowNeeded = true;
		}

		#endregion


		private void EnforceEndEdit() {
			// Exceptions from EndEdit are swallowed, and the flag is always reset in finally.
			try {
				EnforcingEndEdit = true;
				Grid.EndEdit();
			}
			catch (Exception) {
			}
			finally {
				EnforcingEndEdit = false;
			}
		}

		/// <summary>
		/// Selects the row whose object has the same ID as objDefault. Null selects nothing, and no
		/// match leaves the selection as the reload left it.
		/// </summary>
		private void NastavAktivniObjekt(TDataObject objDefault) {
			if (objDefault == null) return;
			for (var i = 0; i < Grid.Rows.Count; i++) {
				var obj = this.DataStore.GetDataObjectAtGridRow(i);
				if (obj != null) {
					if (objDefault.ID == obj.ID) {
						var row = Grid.Rows[i];
						Grid.CurrentCell = row.Cells[0];
						row.Selected = true;
						return;
					}
				}
			}
		}
		#endregion

		#region Subset
		/// <summary>
		/// Volitelne, pouziti: vyber jine sady objektu
		/// </summary>
		public ToolStripComboBox SubsetCombo { get; set; }
		/// <summary>
		/// Name-to-filter pairs. Duplicate names can be added, but ActiveSubsetFilter uses the
		/// first.
		/// </summary>
		private List<KeyValuePair<string, Func<IEnumerable<TDataObject>, IEnumerable<TDataObject>>>> ArrSubset { get; } = new List<KeyValuePair<string, Func<IEnumerable<TDataObject>, IEnumerable<TDataObject>>>>();

		public void AddSubset(string strNazev, Func<IEnumerable<TDataObject>, IEnumerable<TDataObject>> action) {

			KeyValuePair<string, Func<IEnumerable<TDataObject>, IEnumerable<TDataObject>>> pair = new KeyValuePair<string, Func<IEnumerable<TDataObject>, IEnumerable<TDataObject>>>(strNazev, action);

			ArrSubset.Add(pair);
		}
		private string LastSubset { get; set; }

		/// <summary>
		/// Wires the change handler, fills the combo with subset names in insertion order and then
		/// selects an entry. Selecting raises SelectedIndexChanged, which loads the chosen subset.
		/// </summary>
		private void Toolstrip_InitSubsetCombo() {
			if (SubsetCombo != null) {
				if (ArrSubset != null)
					SubsetCombo.SelectedIndexChanged += SubsetCombo_SelectedIndexChanged;

				SubsetCombo.Items.Clear();
				foreach (var pair in ArrSubset)
					SubsetCombo.Items.Add(pair.Key);

				var subsetIdent = CreateSubsetIdent();
				string idx = null;
				if (SubsetCombo.Items.Count > 0)
					SubsetCombo.SelectedIndex = idx.TryParseInt(0);

			}
		}
		/// <summary>
		/// Builds a text key from the control's and the bridge's type GUIDs, Base64-encodes its
		/// UTF-8 bytes and strips the '=' padding.
		/// </summary>
		private string CreateSubsetIdent() {
			var s = String.Format("Subset|{0}|{1}", Control.GetType().GUID, GetType().GUID);
			s = Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
			s = s.Replace("=", "");
			return s;
		}
		#endregion

		#region DragDrop
		public bool AllowDrop { get { return Grid.AllowDrop; } }
		private bool DragDropInitialized { get; set; }

		/// <summary>
		/// Runs once and wires the four mouse and drag handlers that make up row reordering.
		/// </summary>
		public void AllowDragDrop() {
			if (!DragDropInitialized) {
				DragDropInitialized = true;

				SuppressSorting = true; // ma vyznam kvuli reloadu po Drag and Drop
				Grid.AllowDrop = true;
				Grid.MouseMove += DataGridView_Polozky_MouseMove;
				Grid.MouseDown += DataGridView_Polozky_MouseDown;
				Grid.DragOver += DataGridView_Polozky_DragOver;
				Grid.DragDrop += DataGridView_Polozky_DragDrop;
			}
		}
		private Rectangle DragBoxFromMouseDown { get; set; }
		private int RowIndexFromMouseDown { get; set; } = -1;
		private void DataGridView_Polozky_DragDrop(object sender, DragEventArgs e) {
			// The drop point arrives in screen coordinates and is converted before the hit test. A
			// drop outside any row gives index -1 and moves nothing; a valid drop moves one row in
			// the DataStore from the dragged index to the target index.
			Point clientPoint = Grid.PointToClient(new Point(e.X, e.Y));
			var dropHit = Grid.HitTest(clientPoint.X, clientPoint.Y);

			if (e.Effect == DragDropEffects.Move) {
				object o = e.Data.GetData(typeof(DataGridViewRow));
				DataGridViewRow draggedRow = o as DataGridViewRow;

				if (draggedRow != null) {
					var rowNew = dropHit.RowIndex;
					var rowOld = draggedRow.Index;
					if (rowOld >= 0 && rowNew >= 0) {
						this.DataStore.Move(rowOld, rowNew, 1);
						Invalidate();
					}
				}
			}
			RowIndexFromMouseDown = -1;
		}

		private void DataGridView_Polozky_MouseMove(object sender, MouseEventArgs e) {
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
				MouseMoveWithLeftButton(e);

			if (RowIndexFromMouseDown >= 0) {
				Point clientPoint = new Point(e.X, e.Y);

				// Get the row index of the item the mouse is below. 
				var dataGridHitTestInfo = Grid.HitTest(clientPoint.X, clientPoint.Y);
			}
		}

		/// <summary>
		/// A drag starts only once the mouse has left the DragSize box around the press point, so
		/// small movement during a click starts none.
		/// </summary>
		private void MouseMoveWithLeftButton(MouseEventArgs e) {

			// If the mouse moves outside the rectangle, start the drag.
			if (DragBoxFromMouseDown != Rectangle.Empty &&
				!DragBoxFromMouseDown.Contains(e.X, e.Y)) {
				var dd = Grid.DoDragDrop(
						Grid.Rows[RowIndexFromMouseDown],
						DragDropEffects.Move); System.Diagnostics.Debug.WriteLine(dd.ToStringSafe());
			}
		}

		private void DataGridView_Polozky_MouseDown(object sender, MouseEventArgs e) {
			RowIndexFromMouseDown = Grid.HitTest(e.X, e.Y).RowIndex;
			if (RowIndexFromMouseDown != -1) {
				// Remember the point where the mouse down occurred. 
				// The DragSize indicates the size that the mouse can move 
				// before a drag event should be started.                
				Size dragSize = SystemInformation.DragSize;

				// Create a rectangle using the DragSize, with the mouse position being
				// at the center of the rectangle.
				DragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2),
																e.Y - (dragSize.Height / 2)), dragSize);
			}
			else
				// Reset the rectangle if the mouse is not over an item in the DataGrid.
				DragBoxFromMouseDown = Rectangle.Empty;
		}
		private void DataGridView_Polozky_DragOver(object sender, DragEventArgs e) {
			e.Effect = DragDropEffects.Move;
		}
		#endregion

		#region ZobrazeniCombo
		public ToolStripComboBox ZobrazeniCombo { get; set; }
		/// <summary>
		/// Name-to-setup pairs. A setup receives the bridge and runs after ForceLoad has cleared
		/// all columns, so it defines that view's columns.
		/// </summary>
		private List<KeyValuePair<string, Action<Bridge<TDataObject>>>> ArrZobrazeni { get; } = new List<KeyValuePair<string, Action<Bridge<TDataObject>>>>();

		public void AddZobrazeni(string strNazev, Action<Bridge<TDataObject>> action) {
			var pair = new KeyValuePair<string, Action<Bridge<TDataObject>>>(strNazev, action);
			ArrZobrazeni.Add(pair);
		}

		/// <summary>
		/// Public and repeatable: the handler is hooked again without doubling and the items are
		/// refilled. An out-of-range stored index falls back to 0, and the selection made here
		/// starts the load of that view.
		/// </summary>
		public void Tolstrip_InitZobrazeniCombo() {
			if (ZobrazeniCombo == null) return;

			HookOnZobrazeniCombo();
			ZobrazeniCombo.Items.Clear();

			foreach (var pair in ArrZobrazeni)
				ZobrazeniCombo.Items.Add(pair.Key);

			var zobrazeniIdent = CreateZobrazeniIdent();
			string idx = null;

			var iZobrazeni = 0;
			if (idx.IsNotEmpty()) int.TryParse(idx, out iZobrazeni);
			if (iZobrazeni < 0 || iZobrazeni >= ZobrazeniCombo.Items.Count)
				iZobrazeni = 0;

			if (ZobrazeniCombo.Items.Count > 0)
				ZobrazeniCombo.SelectedIndex = iZobrazeni;
		}
		private void ZobrazeniCombo_SelectedIndexChanged() {
			// Acts only when the view really changed, and not while its own reselection runs. A
			// Cancel from OnClosing puts the previous view back.
			if (!this.PreventReentrance_ZobrazeniCombo_SelectedIndexChanged && this.ZmeniloSeZobrazeni) {
				try {
					PreventReentrance_ZobrazeniCombo_SelectedIndexChanged = true;

					if (OnClosing()) {
						if (strLastZobrazeni.IsNotEmpty())
							ZobrazeniCombo.SelectedItem = strLastZobrazeni;
						return;
					}
					if (this.ZmeniloSeZobrazeni)
						ForceLoad();

				}
				finally {
					PreventReentrance_ZobrazeniCombo_SelectedIndexChanged = false;
				}
			}
		}

		/// <summary>
		/// Compares the combo's selected text with the view loaded last; both being null counts as
		/// unchanged.
		/// </summary>
		private bool ZmeniloSeZobrazeni => ZobrazeniCombo.SelectedItem as string != strLastZobrazeni;

		private string strLastZobrazeni = null;
		private string CreateZobrazeniIdent() {
			var s = String.Format("Zobrazeni|{0}|{1}", Control.GetType().GUID, GetType().GUID);
			s = Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
			s = s.Replace("=", "");
			return s;
		}
		/// <summary>
		/// With the same view still selected, only the data reload runs. A different view clears
		/// columns and rows, runs that view's setup, then loads. strLastZobrazeni is updated only
		/// after the load, and becomes null when there is no combo.
		/// </summary>
		private void ForceLoad() {
			string strText = null;
			if (ZobrazeniCombo != null) {
				strText = ZobrazeniCombo.SelectedItem as string;
				if (strText == strLastZobrazeni) { LoadAll(); return; }

				ClearColumns(); // nas zajimaji jen nove columns, take vsechny vymazeme
				var action =
				ArrZobrazeni.Where(kv => kv.Key == strText)
					.Select(kv => kv.Value).FirstOrDefault();
				if (action != null)
					action(this);
			}
			LoadAll();

			strLastZobrazeni = strText;
		}

		private void HookOnZobrazeniCombo() {
			if (ZobrazeniCombo != null && ArrZobrazeni != null) {
				// Removing before adding keeps a single subscription, however often the init runs.
				ZobrazeniCombo.SelectedIndexChanged -= ZobrazeniCombo_SelectedIndexChanged;
				ZobrazeniCombo.SelectedIndexChanged += ZobrazeniCombo_SelectedIndexChanged;
			}
		}
		#endregion


		#region PUBLIC CONSTRUCTORS

		/// <summary>
		/// The public constructors choose the mode: no second argument gives ModeNew, and any
		/// string gives the older mode, its value unused.
		/// </summary>
		public Bridge(DataGridView grid) : this(grid, true) { }
		public Bridge(DataGridView grid, string oldMode) : this(grid, false) { }

		/// <summary>
		/// Grid flags and identity are set first, the DataStore before the handlers that read it,
		/// and widths last. Adding and deleting rows stay off until SetCreate, SetCreateRows or
		/// SetDelete switch them on.
		/// </summary>
		private Bridge(DataGridView grid, bool bModeNew = false) {
			ModeNew = bModeNew;

			Grid = grid ?? throw new ArgumentNullException(nameof(grid));

			DataGridView_Extensions.SetDoubleBuffered(Grid);
			Grid.AllowUserToAddRows = false;
			Grid.AllowUserToDeleteRows = false;


			Control = grid.GetTopParent();
			// aby bylo mozno ukladat sirky sloupcu
			GridIdent = Control.GetType().FullName + "+" + grid.GetType().FullName;
			Text_OznačenéStránky = "označené objekty";
			Text_OznačenouStránku = "označený objekt";

			this.ReloadAfterSave = true;

			// DataStore
			DataStore_Init();

			// DataGridView
			InitDataGridViewEventHandlers();

			this.LoadColumnWidths();
		}
		#endregion

		#region Public methods
		private bool disposedValue = false; // To detect redundant calls

		public void Invalidate() {
			Grid.Invalidate();
		}

		public void SetCurrentCell(int nRowIndex, int nColumnIndex) {
			// Throws for a row or column index outside the grid.
			Grid.CurrentCell = Grid.Rows[nRowIndex].Cells[nColumnIndex];
		}
		public void SetSelectionChanged(EventHandler handler) {
			if (handler == null) throw new ArgumentNullException(nameof(handler));
			Grid.SelectionChanged += handler;
		}
		public void SelectOwningTabPage() {
			Grid.SelectOwningTabPage();
		}

		/// <summary>
		/// Scans every data row, leaving out the add row, and stops at the first empty required
		/// cell.
		/// </summary>
		public bool IsEmptyAndShouldNotBe() {
			var n = Grid.RowCount;
			if (Grid.AllowUserToAddRows) n--;
			var arrRow = Enumerable.Range(0, n).ToArray();
			foreach (var iRow in arrRow)
				if (IsEmptyAndShouldNotBe(iRow))
					return true;
			return false;
		}

		/// <summary>
		/// Asserts that the grid rows, minus the add row, equal the DataStore's active rows.
		/// </summary>
		public void DebugCheckDataConsistency() {
			var n = Grid.RowCount;
			if (Grid.AllowUserToAddRows) n--;
			var nActiveRows = this.DataStore.CountActiveRows;
			if (nActiveRows != n) {
				Debug.Assert(false, "Zjištěna nekonzistence");
			}
		}

		public void SetHideSelectionOnLostFocus() {
			if (!HideSelectionOnLostFocus) {
				Grid.GotFocus += Grid_GotFocus;
				Grid.LostFocus += Grid_LostFocus;
				HideSelectionOnLostFocus = true;
			}
		}

		public void TryFunSave(Action action) {
			// The action runs only when OnClosing did not cancel, that is, when pending edits were
			// committed and any save question was answered Yes or No.
			if (!OnClosing())
				Control.TryFun(action);
		}

		/// <summary>
		/// Returns true to cancel the caller's action. A refused cell edit cancels. When there are
		/// changes and KeepDirtyValues is off: Yes saves, No reloads and drops the changes, and
		/// Cancel, the default button, cancels. Any exception is shown and cancels.
		/// </summary>
		public bool OnClosing() {
			try {
				if (FlushCurrectDirtyCell())
					return true;

				this.DataStore.NastavPoradi();
				int nUpdated = this.DataStore.ChangedDataObjectsCount;
				if (KeepDirtyValues || nUpdated == 0) return false;
				var s = string.Format("Změnili jste data {0} {1}. Chcete tyto změny uložit?", nUpdated, GetMessageText(nUpdated));

				var dr = MessageBox.Show(s, "Výstraha", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3);
				switch (dr) {
					case DialogResult.Yes:
						SaveGridValueChangesToDB();
						break;
					case DialogResult.No:
						LoadAll();
						break;
					case DialogResult.Cancel:
						return true;
				}
				// Saved or reloaded: nothing is left to save.
				UpdateSmazatButton();
				return false;
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return true;
			}
		}

		/// <summary>
		/// A count of 1 picks MessageText_1Stránky and every other count picks MessageText_Stránek;
		/// e.g. 3 changes show the second text after the number.
		/// </summary>
		private string GetMessageText(int nChangedCount) {
			switch (nChangedCount) {
				case 1: return MessageText_1Stránky;
				default: return this.MessageText_Stránek;
			}
		}
		#endregion

		#region PRIVATE DATA MEMBERS
		protected System.Windows.Forms.Control Control { get; }
		#endregion

		#region PROTECTED METHODS
		/// <summary>
		/// Delete goes through DeleteSelected; Ctrl+V and Shift+Insert both paste. The method is
		/// virtual, so a subclass can handle further keys.
		/// </summary>
		protected virtual void Grid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
			switch (e.KeyCode) {
				case Keys.Delete: DeleteSelected(); break;
			}
			if (e.Control) {
				switch (e.KeyCode) {
					case Keys.V: Paste(); break;
					default: break;
				}
			}
			if (e.Shift) {
				switch (e.KeyCode) {
					case Keys.Insert: Paste(); break;
					default: break;
				}
			}
		}
		#endregion

		public void SetDoubleClickAction(Action doubleClickAction) {

			FceDoubleClickAction = doubleClickAction;

		}

		public bool KeepDirtyValues { get; set; }
		public Func<string> FceTitleText { get; set; }
		public string MessageText_1Stránky { get; set; }
		public string MessageText_Stránek { get; set; }

		#region IDisposable
		protected virtual void Dispose(bool disposing) {
			if (!disposedValue) {
				Grid = null;
				ToolStripNovy = null;
				ToolStripOtevrit = null;
				ButtonOtevrit = null;
				ToolStripSmazat_Internal = null;
				ToolStripUlozitZmeny = null;
				ToolStripSearch = null;
				ToolStripCreateNew_Internal = null;
				disposedValue = true;
			}
		}

		public void Dispose() {
			Dispose(true);
		}
		#endregion

		#region Grid access
		public int ChangedRowsCount { get => this.DataStore.ChangedDataObjectsCount; }

		public DataGridViewRow CurrentRow { get { return Grid.CurrentRow; } }

		public DataGridViewRow RowTemplate { get { return Grid.RowTemplate; } }

		public DataGridViewRowCollection GridRows { get { return Grid.Rows; } }
		#endregion

		#region Setup
		public void SetSearch(ToolStripTextBox toolStripSearch) {
			ToolStripSearch = toolStripSearch;
		}

		public void SetLoad(Func<IEnumerable<TDataObject>> fceGetData) {
			FceGetData = fceGetData;
		}

		/// <summary>
		/// Must come before the first LoadAll, which wires the toolstrip once. The save item may be
		/// null, and assigning it refreshes its enabled state.
		/// </summary>
		public void SetSave(Action<TDataObject> fceSaveObject, ToolStripItem toolStripUlozitZmeny = null) {
			if (ToolStripsInitialized) throw new Exception("Toolstrips already initialized");
			FceSaveObject = fceSaveObject ?? throw new ArgumentNullException(nameof(fceSaveObject));
			ToolStripUlozitZmeny = toolStripUlozitZmeny;
		}

		public void SetCreate(Func<TDataObject> fceCreateObject, ToolStripItem toolStripCreateNew, bool bAllowInlineAdd = false) {
			SetCreateForCombo(fceCreateObject, null, toolStripCreateNew, bAllowInlineAdd);
		}

		/// <summary>
		/// Allowed only in ModeNew. A null insert callback means new objects are only added to the
		/// grid; bAllowInlineAdd switches the grid's add row.
		/// </summary>
		public void SetCreateForCombo(Func<TDataObject> fceCreateObject, Action<TDataObject> fceInsertObject, ToolStripItem toolStripCreateNew, bool bAllowInlineAdd = false) {
			if (ToolStripsInitialized) throw new Exception("Toolstrips already initialized");
			if (!ModeNew) throw new Exception("Tuto lze volat jen v 'ModeNew' ");
			FceCreateObject = fceCreateObject ?? throw new ArgumentNullException(nameof(fceCreateObject));
			FceInsertObject = fceInsertObject;//ev. null
			ToolStripCreateNew_Internal = toolStripCreateNew;
			Grid.AllowUserToAddRows = bAllowInlineAdd;
		}
		/// <summary>
		/// Allowed only in ModeNew. Both callbacks are required, since CreateRange uses them
		/// together.
		/// </summary>
		public void SetCreateRange(Func<IEnumerable<TDataObject>> FceCreateObjectRange, Action<IEnumerable<TDataObject>> FceInsertObjectRange, ToolStripItem ToolStripCreateRange) {
			if (ToolStripsInitialized) throw new Exception("Toolstrips already initialized");
			if (!ModeNew) throw new Exception("Tuto lze volat jen v 'ModeNew' ");
			this.FceCreateObjectRange = FceCreateObjectRange ?? throw new ArgumentNullException(nameof(FceCreateObjectRange));
			this.FceInsertObjectRange = FceInsertObjectRange ?? throw new ArgumentNullException(nameof(FceInsertObjectRange));
			ToolStripCreateRange_Internal = ToolStripCreateRange;
		}

		public void SetEdit(Func<TDataObject, TDataObject> fceEditObject, ToolStripItem toolStripOtevrit) => SetEditForCombo(fceEditObject, null, toolStripOtevrit);

		/// <summary>
		/// Nastavi editaci; fceUpdateObjectToCombo se vola po editaci s puvodnim a novym objektem
		/// </summary>
		/// <param name="fceEditObject"></param>
		/// <param name="fceUpdateObjectToCombo"></param>
		/// <param name="toolStripOtevrit"></param>
		public void SetEditForCombo(Func<TDataObject, TDataObject> fceEditObject, Action<TDataObject, TDataObject> fceUpdateObjectToCombo, ToolStripItem toolStripOtevrit) {
			if (ToolStripsInitialized) throw new Exception("Toolstrips already initialized");
			if (!ModeNew) throw new Exception("Tuto lze volat jen v 'ModeNew' ");

			FceUpdateObjectToCombo = fceUpdateObjectToCombo;
			FceEditObjectInNewForm = fceEditObject ?? throw new ArgumentNullException(nameof(fceEditObject));
			ToolStripOtevrit = toolStripOtevrit ?? throw new ArgumentNullException(nameof(toolStripOtevrit));
		}

		/// <summary>
		/// Older-mode counterpart of SetEdit, with the same required arguments.
		/// </summary>
		public void SetEditRows(Func<TDataObject, TDataObject> fceEditObject, ToolStripItem toolStripOtevrit) {
			if (ToolStripsInitialized) throw new Exception("Toolstrips already initialized");
			if (ModeNew) throw new Exception("Tuto funkci nelze volat v 'ModeNew'. Místo toho volejte 'SetEdit' ");

			FceEditObjectInNewForm = fceEditObject ?? throw new ArgumentNullException(nameof(fceEditObject));
			ToolStripOtevrit = toolStripOtevrit ?? throw new ArgumentNullException(nameof(toolStripOtevrit));
		}

		/// <summary>
		/// Older-mode counterpart of SetCreate. Either a toolstrip item or inline adding must be
		/// given.
		/// </summary>
		public void SetCreateRows(Func<TDataObject> fceCreateObject, ToolStripItem toolStripCreateNew, bool bAllowInlineAdd = false) {
			if (ToolStripsInitialized) throw new Exception("Toolstrips already initialized");
			if (ModeNew) throw new Exception("Tuto funkci nelze volat v ModeNew. Místo toho volejte 'SetCreate' ");
			if (fceCreateObject == null) throw new ArgumentNullException(nameof(fceCreateObject));
			if (toolStripCreateNew == null && !bAllowInlineAdd)
				throw new ArgumentNullException("toolStripAddRow + bAllowInlineAdd");

			FceCreateObject = fceCreateObject;
			ToolStripCreateNew_Internal = toolStripCreateNew;
			Grid.AllowUserToAddRows = bAllowInlineAdd;
		}

		/// <summary>
		/// Inicializuje nastavení metody delete.
		/// </summary>
		/// <param name="fceDeleteObject">Metoda pro delete</param>
		/// <param name="toolStripSmazat">Tlačítko pro spuštění delete activity</param>
		/// <param name="bAllowInlineDelete">
		/// Povolení delete prvků v datagridu. 
		/// toolStripSmazat musí být nastaveno na null v tomto případě.
		/// </param>
		public void SetDelete(Action<TDataObject> fceDeleteObject, ToolStripItem toolStripSmazat, bool bAllowInlineDelete = false) {
			// Either a toolstrip item or inline deleting must be given; inline deleting sets the
			// grid's AllowUserToDeleteRows.
			if (ToolStripsInitialized) throw new Exception("Toolstrips already initialized");
			if (fceDeleteObject == null) throw new ArgumentNullException(nameof(fceDeleteObject));
			if (toolStripSmazat == null && !bAllowInlineDelete)
				throw new ArgumentNullException(nameof(toolStripSmazat) + " + " + nameof(bAllowInlineDelete));

			FceDeleteObject = fceDeleteObject;
			ToolStripSmazat_Internal = toolStripSmazat;
			Grid.AllowUserToDeleteRows = bAllowInlineDelete;
		}
		#endregion
	}
}
