/*
 * Implements table editing for an HTML editing engine: static menu commands insert tables, rows
 * and columns, join and split cells, clear cells and remove rows or columns in the live MSHTML
 * document, and a tabbed dialog formats the selected tables. Each command that changes the
 * document wraps its work in engine.IUndo.NewBox(), or in engine.TryUndoFun for row insertion.
 * Column work uses the StartColumn and EndColumn extensions together with colSpan, so column
 * positions follow spans rather than cell indexes. The dialog runs LoadAll, which fills every tab
 * from the selected TABLE elements and keeps that list in arrTableElems. SaveAll then writes the
 * tabs back to the same list when OK or Apply is pressed.
 */
using ME.Editor.UserControl;
using FentaNex.FileFormat.Html;
using FentaNex.Sys;
using mshtml;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ME.Editor.Dialog
{
	public class Table : ME.Dialog.IntelliForm
	{
		private TabControl tabControl1;
		private TabPage tabPage_Border;
		private TabPage tabPage_Background;
		private TabPage tabPage_Title;
		private TabPage tabPage_Grid;
		private TabPage tabPage_Size;
		private Button button_Apply;
		private Button button_OK;
		private Button button_Cancel;
		private ME.Editor.UserControl.Background usrCtrlBackground;
		private ME.Editor.UserControl.Title usrCtrlTitle;
		private ME.Editor.UserControl.Border usrCtrlBorder;
		private ME.Editor.UserControl.TableGrid usrCtrlTableGrid;
		private ME.Editor.UserControl.SizeAndPosition usrCtrlElementSize;
		private ME.Editor.UserControl.MouseEvents usrCtrlEvents;
		private TabPage tabPage_Events;
		private Button button_OpenFileSablona;
		private Button button_SablonaUkaz;
		private TextBox textBox_DatovySoubor;
		private CheckBox checkBox_JeSablona;
		private TabPage tabPage_Hramadne;
		private NumericUpDown numericUpDown_DataMaxCols;
		private Label label1;
		private GroupBox groupBox_GenerovatObsah;

		private WebEngine Engine { get; }

		/// <summary>
		/// Filled by LoadAll and reused by SaveAll, so Apply and OK write to the tables that were
		/// loaded, even if the selection changes in between.
		/// </summary>
		List<IHTMLElement> arrTableElems = null;

		private readonly Container components = null;

		public Table(WebEngine engine)
		{
			Engine = engine;
			InitializeComponent();
			// These calls need the controls created by InitializeComponent, so they must follow
			// it.
			this.usrCtrlBorder.SetBase(engine);
			this.usrCtrlBackground.SetBase(engine);
			this.usrCtrlTableGrid.SetBase(engine);
			this.usrCtrlElementSize.SetBase(true);
		}

		// Insert quick table
		public static void MenuInsertTable(WebEngine engine)
		{
			// Editability is ensured before the size dialog opens, so the table goes in at an
			// editable caret position.
			engine.Selection.EnsureEditability();
			using (TableInsert form = new TableInsert())
			{
				if (ME.Ut.WinForm.Succeeded(form.ShowDialog()))
				{
					// The element, its rows and cells, and the border and padding styling all
					// share one undo box, so a single undo removes the whole new table.
					using (engine.IUndo.NewBox())
					{
						CreateTable(engine, form);
					}
				}
			}
		}
		static void CreateTable(WebEngine engine, TableInsert form)
		{
			IHTMLElement elemTable = CreateTableElement(engine);
			CreateTableRowsAndCols(form, elemTable);

			// Set visible border between cells, if there is no border at the moment
			IHTMLElement[] arrElemAll = elemTable.AllKids().ToArray();
			IHTMLElement[] arrTd = arrElemAll.Where(a => a.IsTagName("td")).ToArray();
			foreach (IHTMLElement elem in arrTd)
			{
				// Only cells without a visible top border get the 1px solid black top border,
				// while padding is applied to every cell.
				if (!IsBorderVisible(elem))
				{
					elem.SetCssProperty(ECssPropertyType.BorderTopWidth, "1px");
					elem.SetCssProperty(ECssPropertyType.BorderTopStyle, "solid");
					elem.SetCssProperty(ECssPropertyType.BorderTopColor, "black");
				}
				// Set padding
				elem.SetCssProperty(ECssPropertyType.PaddingLeft, "5px");
				elem.SetCssProperty(ECssPropertyType.PaddingTop, "5px");
			}
		}
		/// <summary>
		/// Reports false as soon as any of the style, width or color checks shows that the computed
		/// top border cannot be seen.
		/// </summary>
		static bool IsBorderVisible(IHTMLElement elem)
		{
			string strWidth = elem.GetCurrentCssProperty(ECssPropertyType.BorderTopWidth);
			string strColor = elem.GetCurrentCssProperty(ECssPropertyType.BorderTopColor);
			string strStyle = elem.GetCurrentCssProperty(ECssPropertyType.BorderTopStyle);

			switch (strStyle.ToLowerSafe())
			{
				case "none":
				// A null value from ToLowerSafe means no style was reported, and that counts as no
				// border.
				case null:
					return false;
			}

			switch (strWidth.ToLowerSafe())
			{
				case "0":
				case "0px":
				case "0pt":
				case "0mm":
				case null:
					return false;
			}

			if (strColor == null) return false;
			Color color = ME.Editor.Colors.ColorHTMLToNET(strColor);
			// A color counts as invisible when every channel is within 19 of 255. For example,
			// F0F0F0 gives 15 on each channel and is treated as no border, while E0E0E0 gives 31
			// and is visible.
			const int maxDiff = 20;
			if ((255 - color.R) < maxDiff &&
				(255 - color.G) < maxDiff &&
				(255 - color.B) < maxDiff) return false;

			return true;
		}

		static void CreateTableRowsAndCols(TableInsert form, IHTMLElement elemTable)
		{
			IHTMLTable table = elemTable as IHTMLTable;
			// Rows and cells are inserted at increasing indexes, so each one is appended in order;
			// zero rows leave an empty table.
			for (int i = 0; i < form.NumRows; i++)
			{
				IHTMLTableRow row = table.insertRow(i) as IHTMLTableRow;
				for (int j = 0; j < form.NumColumns; j++)
					row.insertCell(j);
			}
		}

		static IHTMLElement CreateTableElement(WebEngine engine)
		{
			IHTMLElement elemTable = engine.Browser.AxDoc.createElement("table");
			IMarkupPointer2 ptrCaret = engine.Browser.AxDoc.CaretMarkupPointer();
			// The new table is placed at the caret's markup pointer.
			ptrCaret.InsertElement(elemTable);
			return elemTable;
		}


		// Insert rows
		public static void MenuInsertRowsAbove(WebEngine engine)
		{
			// The false and true arguments choose insertion above or below the selection.
			engine.TryUndoFun(() => TableEdit.InsertRows(engine.Selection, false));
		}
		public static void MenuInsertRowsBelow(WebEngine engine)
		{
			engine.TryUndoFun(() => TableEdit.InsertRows(engine.Selection, true));
		}

		IEnumerable<IHTMLElement> GetArrTableElems()
		{
			return Engine.Selection.SelectedEditable("TABLE");
		}


		// Insert columns
		public static void MenuInsertColumnOnLeft(WebEngine engine)
		{
			using (engine.IUndo.NewBox())
			{
				IEnumerable<IHTMLElement> arr = engine.Selection.SelectedEditable("TD");
				List<IHTMLElement> arrCells = arr.EditableSurroundingElementsOfType("TD").ToList();
				if (arrCells.Count == 0) return;
				// The command does nothing unless all selected cells lie in exactly one table.
				if (arr.EditableSurroundingElementsOfType("TABLE").Count() != 1) return;

				// The new column goes before the leftmost selected cell
				int nCol = arrCells.Min(elem => ((IHTMLTableCell)elem).StartColumn());

				IHTMLTable table = arr.EditableSurroundingElementsOfType("TABLE").FirstOrDefault() as IHTMLTable;
				// Walks each row, adding up colSpan until it reaches nCol. For example, with nCol
				// = 2 and three single cells, the walk stops at the third cell with nColId = 2,
				// and the new cell goes before it. A row holding one cell with colSpan 3 ends at 3
				// > 2, so that cell is widened to 4 instead.
				foreach (IHTMLTableRow row in table.rows)
				{
					int nColId = 0;
					int nRowCols = 0;
					IHTMLTableCell lastCell = null;
					IHTMLTableCell nextCell = null;
					foreach (IHTMLTableCell datacell in row.cells)
					{
						// When nCol is 0, the walk breaks at the first cell, and the new cell is
						// inserted at index 0 with that cell's style.
						if (nRowCols >= nCol)
						{
							nextCell = datacell;
							break;
						}
						lastCell = datacell;
						nRowCols += datacell.colSpan;
						nColId++;
					}

					// A spanning cell that crosses the column is widened instead, as on the right.
					if (nRowCols > nCol && lastCell != null)
					{
						lastCell.colSpan++;
					}
					else
					{
						IHTMLElement elemCell = row.insertCell(nColId) as IHTMLElement;
						// The new cell copies the inline style of the cell it precedes, or of the
						// row's last cell when the row ended first.
						IHTMLTableCell styleCell = nextCell ?? lastCell;
						if (styleCell != null) elemCell.style.cssText = (styleCell as IHTMLElement).style.cssText;
						// A space gives the new cell content.
						elemCell.innerText = " ";
					}
				}
			}
		}
		public static void MenuInsertColumnOnRight(WebEngine engine)
		{
			using (engine.IUndo.NewBox())
			{
				IEnumerable<IHTMLElement> arr = engine.Selection.SelectedEditable("TD");
				List<IHTMLElement> arrCells = arr.EditableSurroundingElementsOfType("TD").ToList();
				if (arrCells.Count == 0) return;
				if (arr.EditableSurroundingElementsOfType("TABLE").Count() != 1) return;

				// Determine number of columns in whole table
				int nCols = 0;
				foreach (IHTMLElement elem in arrCells)
				{
					IHTMLTableCell cell = (IHTMLTableCell)elem;
					// nCols ends up as the column just past the rightmost selected cell. For
					// example, cells starting at 1 and 2 with span 1 give nCols = 3.
					int c = cell.StartColumn() + cell.colSpan;
					if (c > nCols) nCols = c;
				}

				IHTMLTable table = arr.EditableSurroundingElementsOfType("TABLE").FirstOrDefault() as IHTMLTable;
				foreach (IHTMLTableRow row in table.rows)
				{
					// Get number of columns in row
					int nColId = 0;
					int nRowCols = 0;
					IHTMLTableCell lastCell = null;
					foreach (IHTMLTableCell datacell in row.cells)
					{
						// With nCols = 3, a row of four single cells stops with nColId = 3, so the
						// cell is inserted after the third column. A row with spans 2 and 2 ends
						// at 4 > 3, so its second cell is widened instead.
						if (nRowCols >= nCols)
						{
							break;
						}
						lastCell = datacell;
						nRowCols += datacell.colSpan;
						nColId++;
					}

					if (nRowCols > nCols && lastCell != null)
					{
						lastCell.colSpan++;

					}
					else
					{
						IHTMLElement elemCell = row.insertCell(nColId) as IHTMLElement;
						// The inserted cell copies the inline style of the cell to its left.
						if (lastCell != null) elemCell.style.cssText = (lastCell as IHTMLElement).style.cssText;
						elemCell.innerText = " ";
					}
				}
			}
		}

		/// <summary>
		/// Builds the dialog caption from the table count. A count of 0 is not expected: debug
		/// builds assert, and release builds return an empty string.
		/// </summary>
		public static string CreateMenuText(int nCountTables)
		{
			switch (nCountTables)
			{
				case 0:
					Debug.Assert(false);
					return "";
				case 1:
					return "Formát tabulky";
				default:
					return "Formát " + nCountTables.ToString() + " tabulek";
			}
		}

		// Join cells
		public static void MenuJoinCells(WebEngine engine)
		{
			using (engine.IUndo.NewBox())
			{
				IEnumerable<IHTMLElement> arrEl = engine.Selection.SelectedElements(false);
				// Joining works only within a single row and needs at least two cells.
				if (arrEl.EditableSurroundingElementsOfType("TR").Count() != 1) return;
				List<IHTMLElement> arr = arrEl.EditableSurroundingElementsOfType("TD").ToList();
				int nCount = arr.Count;
				if (nCount < 2) return;
				IHTMLTableCell chief = arr[0] as IHTMLTableCell;
				IHTMLDOMNode chiefNode = chief as IHTMLDOMNode;
				Debug.Assert(chief != null);
				// The first cell absorbs the others, and its colSpan grows by one per removed
				// cell. For example, joining three cells gives the first cell colSpan + 2.
				chief.colSpan += nCount - 1;
				foreach (IHTMLElement elem in arr)
				{
					// The cast to object compares COM references, so the chief cell itself is
					// skipped.
					if ((object)elem != (object)chief)
					{
						IHTMLDOMNode node = elem as IHTMLDOMNode;
						// appendChild moves the node, so firstChild advances until the cell is
						// empty and all its content has moved into the chief cell.
						while (node.firstChild != null)
						{
							chiefNode.appendChild(node.firstChild);
						}
						elem.Remove();
					}
				}
			}
		}

		// Split cells
		public static void MenuSplitCells(WebEngine engine)
		{
			using (engine.IUndo.NewBox())
			{
				IEnumerable<IHTMLElement> arr = engine.Selection.SelectedEditable("TD");
				foreach (IHTMLElement elem in arr)
				{

					IHTMLTableCell cell = (IHTMLTableCell)elem;
					// A cell with colSpan n becomes n cells with span 1. For example, colSpan 3
					// leaves the original plus two empty clones placed behind it.
					if (cell.colSpan > 1)
					{
						int add = cell.colSpan - 1;
						cell.colSpan = 1;
						for (int i = 0; i < add; i++)
						{
							// The deep clone keeps the cell's attributes and styles; its children
							// are then removed, so only the original keeps the content.
							IHTMLDOMNode cp = (cell as IHTMLDOMNode).cloneNode(true);
							cp.RemoveAllChildren();
							cp.InsertMeBehind(cell as IHTMLDOMNode);
						}
					}
				}
			}
		}

		// Clear cell content
		public static void MenuClearCell(WebEngine engine)
		{
			using (engine.IUndo.NewBox())
			{
				IEnumerable<IHTMLElement> arr = engine.Selection.SelectedEditable("TD");
				foreach (IHTMLElement iHTMLElement in arr)
				{
					// Only the contents are cleared, and the cells themselves stay in place.
					iHTMLElement.innerHTML = "";
				}
			}
		}


		// Remove selected rows
		public static void MenuRemoveRows(WebEngine engine)
		{
			using (engine.IUndo.NewBox())
			{
				IHTMLElement[] selectedRows = engine.Selection.SelectedEditable("TR").ToArray();
				if (selectedRows.Length == 0) return;

				// The table is taken from the first selected row.
				IHTMLElement tableElement = selectedRows[0].ParentOrSelfTagName("table");
				IHTMLTable table = tableElement as IHTMLTable;

				// All rows selected - removing one by one is unstable, for that the best solution is remove whole table
				if (table.rows.length == selectedRows.Length)
				{
					// The pointer is created before removal so the caret can be parked where the
					// table was.
					IMarkupPointer2 ptr = tableElement.CreateMarkupPointerBeforeBegin();
					tableElement.Remove();
					ptr.MoveCaretToMe(true);
					return;
				}

				foreach (IHTMLElement row in selectedRows)
				{
					// After each row removal, the caret is moved to just before the table.
					IMarkupPointer2 ptr = tableElement.CreateMarkupPointerBeforeBegin();

					row.Remove();
					ptr.MoveCaretToMe(true);
				}

			}
		}

		// Number of columns to remove
		public static int MenuGetNumOfColumnsToRemove(WebEngine engine)
		{
			IHTMLTableCell[] cells = engine.Selection.SelectedCells.ToArray();
			int nMinColIdx = cells.MinOrDefault(a => a.StartColumn());
			int nMaxColIdx = cells.MaxOrDefault(a => a.EndColumn());
			// A negative start index yields 0 columns. Otherwise, for example, cells spanning
			// columns 1 through 3 give 3 - 1 + 1 = 3.
			if (nMinColIdx < 0) return 0;
			return nMaxColIdx - nMinColIdx + 1;
		}

		// Text of remove menu
		public static string CreateMenuTextForColumnRemoval(int nColCount)
		{
			// Three text forms are chosen by count: 1, 2 to 4, and every other count, including 0.
			switch (nColCount)
			{
				case 1:
					return "Odstranit sloupec";
				case 2:
				case 3:
				case 4:
					return "Odstranit " + nColCount.ToString() + " sloupce";
				default:
					return "Odstranit " + nColCount.ToString() + " sloupců";
			}
		}

		// Remove column
		public static void MenuRemoveColumns(WebEngine engine)
		{
			using (engine.IUndo.NewBox())
			{
				IHTMLTable[] tables = engine.Selection.SelectedCellsParentTables.ToArray();
				IHTMLTable table = tables.FirstOrDefault();
				if (table == null) return;

				IHTMLTableCell[] cells = engine.Selection.SelectedCells.ToArray();
				int nMinColIdx = cells.MinOrDefault(a => a.StartColumn());
				int nMaxColIdx = cells.MaxOrDefault(a => a.EndColumn());
				List<IHTMLTableCell> toRemove = new List<IHTMLTableCell>();
				List<GenericClass<IHTMLTableCell, int>> toDecreaseSpan = new List<GenericClass<IHTMLTableCell, int>>();
				// Cells are only collected here and changed afterwards, so the StartColumn values
				// and row.cells collections read in this pass still match the table before any
				// edit.
				foreach (IHTMLTableRow row in table.rows)
				{
					foreach (IHTMLTableCell cell in row.cells)
					{
						int nStartI = cell.StartColumn();
						int nEndI = nStartI + cell.colSpan - 1;
						// The cell overlaps the removed range. The overlap width is its end
						// clipped to nMaxColIdx minus its start clipped to nMinColIdx, plus 1. For
						// example, a cell covering 1 to 3 with removal of 2 to 4 gives 3 - 2 + 1 =
						// 2, so its colSpan drops from 3 to 1.
						if (nMinColIdx <= nEndI && nMaxColIdx >= nStartI)
						{
							int nMin = Math.Min(nMaxColIdx, nEndI);
							int nMax = Math.Max(nMinColIdx, nStartI);
							int nSpanDecrease = nMin - nMax + 1;
							// A cell whose whole span lies in the range is deleted, and any other
							// overlapping cell is narrowed.
							if (nSpanDecrease >= cell.colSpan) toRemove.Add(cell);
							else toDecreaseSpan.Add(new GenericClass<IHTMLTableCell, int>(cell, nSpanDecrease));
						}
					}
				}

				// Remove cells
				foreach (IHTMLTableCell cell in toRemove)
				{
					// cellIndex is read at deletion time, so it reflects any earlier deletions in
					// the same row.
					IHTMLTableRow row = (cell as IHTMLElement).AncestorOrSelfOfType("TR") as IHTMLTableRow;
					row.deleteCell(cell.cellIndex);
				}

				// Decrement spans
				foreach (GenericClass<IHTMLTableCell, int> pair in toDecreaseSpan)
				{
					IHTMLTableCell cell = pair.Value1;
					int nSpanDecrease = pair.Value2;
					cell.colSpan -= nSpanDecrease;
				}
			}
		}

		/// <summary>
		/// Handles Tab inside a table cell by moving the caret to the next cell in the row, then to
		/// the first cell of the next row, and past the last cell by adding a row.
		/// </summary>
		public static void ProcessTabKeydownInTable(IHTMLElement elem, WebEngine engine)
		{
			IHTMLTableCell cell = elem.AncestorOrSelfOfType("TD") as IHTMLTableCell;
			if (cell == null) return;
			IHTMLTableRow row = (cell as IHTMLElement).AncestorOrSelfOfType("TR") as IHTMLTableRow;
			// Moves the caret within the same row when a cell follows.
			if (cell.cellIndex + 1 < row.cells.length)
			{
				int idx = cell.cellIndex + 1;
				IHTMLElement elemCell = row.cells.item(idx, idx) as IHTMLElement;
				elemCell.MoveCaretToMe();
			}
			else
			{
				IHTMLTable table = (cell as IHTMLElement).AncestorOrSelfOfType("TABLE") as IHTMLTable;
				if (row.rowIndex + 1 < table.rows.length)
				{
					int i = row.rowIndex + 1;
					row = table.rows.item(i, i) as IHTMLTableRow;
					IHTMLElement elemRow = row.cells.item(0, 0) as IHTMLElement;
					elemRow.MoveCaretToMe();
				}
				else
				{
					// Přidání řádku za konec tabulky
					using (engine.IUndo.NewBox())
					{
						// Uses the row count as the new row's position and the last row's index as
						// the other argument, inside its own undo box.
						TableEdit.InsertRow(table, table.rows.length, table.rows.length - 1);
					}
				}
			}
		}

		/// <summary>
		/// Returns true when any selected cell spans more than one column, which is the only case
		/// MenuSplitCells acts on.
		/// </summary>
		public static bool CanShowMenuRozdelitBunky(List<IHTMLElement> arrElems)
		{
			IEnumerable<IHTMLElement> arr = arrElems.EditableSurroundingElementsOfType("TD");
			foreach (IHTMLElement elem in arr)
			{
				IHTMLTableCell cell = (IHTMLTableCell)elem;
				if (cell.colSpan > 1) return true;
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		// MenuFormat
		public static void MenuFormat(WebEngine engine)
		{
			// The dialog is disposed after MenuFormatInternal returns.
			using (Table dlg = new Table(engine))
			{
				dlg.MenuFormatInternal();
			}
		}

		void MenuFormatInternal()
		{
			// With no editable table selected, the dialog is never shown.
			if (!LoadAll()) return;
			if (ME.Ut.WinForm.Succeeded(ShowDialog()))
			{
				SaveAll();
			}
		}

		#region set/get data functions
		/// <summary>
		/// Builds the seven tab pages with their user controls, the generator page, and the OK,
		/// Apply and Cancel buttons. The generator's column count is limited to a range of 1 to
		/// 200.
		/// </summary>
		void InitializeComponent()
		{
			this.tabControl1 = new TabControl();
			this.tabPage_Border = new TabPage();
			this.usrCtrlBorder = new ME.Editor.UserControl.Border();
			this.tabPage_Grid = new TabPage();
			this.usrCtrlTableGrid = new ME.Editor.UserControl.TableGrid();
			this.tabPage_Background = new TabPage();
			this.usrCtrlBackground = new ME.Editor.UserControl.Background();
			this.tabPage_Size = new TabPage();
			this.usrCtrlElementSize = new ME.Editor.UserControl.SizeAndPosition();
			this.tabPage_Title = new TabPage();
			this.usrCtrlTitle = new ME.Editor.UserControl.Title();
			this.tabPage_Events = new TabPage();
			this.usrCtrlEvents = new ME.Editor.UserControl.MouseEvents();
			this.tabPage_Hramadne = new TabPage();
			this.checkBox_JeSablona = new CheckBox();
			this.groupBox_GenerovatObsah = new GroupBox();
			this.numericUpDown_DataMaxCols = new NumericUpDown();
			this.label1 = new Label();
			this.textBox_DatovySoubor = new TextBox();
			this.button_OpenFileSablona = new Button();
			this.button_SablonaUkaz = new Button();
			this.button_OK = new Button();
			this.button_Cancel = new Button();
			this.button_Apply = new Button();
			this.tabControl1.SuspendLayout();
			this.tabPage_Border.SuspendLayout();
			this.tabPage_Grid.SuspendLayout();
			this.tabPage_Background.SuspendLayout();
			this.tabPage_Size.SuspendLayout();
			this.tabPage_Title.SuspendLayout();
			this.tabPage_Events.SuspendLayout();
			this.tabPage_Hramadne.SuspendLayout();
			this.groupBox_GenerovatObsah.SuspendLayout();
			this.numericUpDown_DataMaxCols.BeginInit();
			this.SuspendLayout();
			this.tabControl1.Controls.Add(this.tabPage_Border);
			this.tabControl1.Controls.Add(this.tabPage_Grid);
			this.tabControl1.Controls.Add(this.tabPage_Background);
			this.tabControl1.Controls.Add(this.tabPage_Size);
			this.tabControl1.Controls.Add(this.tabPage_Title);
			this.tabControl1.Controls.Add(this.tabPage_Events);
			this.tabControl1.Controls.Add(this.tabPage_Hramadne);
			this.tabControl1.Location = new System.Drawing.Point(8, 16);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(448, 312);
			this.tabControl1.TabIndex = 0;
			this.tabPage_Border.Controls.Add(this.usrCtrlBorder);
			this.tabPage_Border.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Border.Name = "tabPage_Border";
			this.tabPage_Border.Size = new System.Drawing.Size(440, 286);
			this.tabPage_Border.TabIndex = 1;
			this.tabPage_Border.Text = "Rámeček";
			this.usrCtrlBorder.BorderEnabled = true;
			this.usrCtrlBorder.Location = new System.Drawing.Point(0, 8);
			this.usrCtrlBorder.Name = "usrCtrlBorder";
			this.usrCtrlBorder.Size = new System.Drawing.Size(528, 368);
			this.usrCtrlBorder.TabIndex = 0;
			this.tabPage_Grid.Controls.Add(this.usrCtrlTableGrid);
			this.tabPage_Grid.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Grid.Name = "tabPage_Grid";
			this.tabPage_Grid.Size = new System.Drawing.Size(440, 286);
			this.tabPage_Grid.TabIndex = 0;
			this.tabPage_Grid.Text = "Mřížka";
			this.usrCtrlTableGrid.Location = new System.Drawing.Point(0, 8);
			this.usrCtrlTableGrid.Name = "usrCtrlTableGrid";
			this.usrCtrlTableGrid.Size = new System.Drawing.Size(448, 360);
			this.usrCtrlTableGrid.TabIndex = 0;
			this.tabPage_Background.Controls.Add(this.usrCtrlBackground);
			this.tabPage_Background.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Background.Name = "tabPage_Background";
			this.tabPage_Background.Size = new System.Drawing.Size(440, 286);
			this.tabPage_Background.TabIndex = 2;
			this.tabPage_Background.Text = "Pozadí";
			this.usrCtrlBackground.Location = new System.Drawing.Point(0, 8);
			this.usrCtrlBackground.Name = "usrCtrlBackground";
			this.usrCtrlBackground.Size = new System.Drawing.Size(528, 360);
			this.usrCtrlBackground.TabIndex = 0;
			this.tabPage_Size.Controls.Add(this.usrCtrlElementSize);
			this.tabPage_Size.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Size.Name = "tabPage_Size";
			this.tabPage_Size.Size = new System.Drawing.Size(440, 286);
			this.tabPage_Size.TabIndex = 5;
			this.tabPage_Size.Text = "Rozměr a umístění";
			this.usrCtrlElementSize.Location = new System.Drawing.Point(0, 8);
			this.usrCtrlElementSize.Name = "usrCtrlElementSize";
			this.usrCtrlElementSize.Size = new System.Drawing.Size(504, 360);
			this.usrCtrlElementSize.TabIndex = 0;
			this.tabPage_Title.Controls.Add(this.usrCtrlTitle);
			this.tabPage_Title.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Title.Name = "tabPage_Title";
			this.tabPage_Title.Size = new System.Drawing.Size(440, 286);
			this.tabPage_Title.TabIndex = 4;
			this.tabPage_Title.Text = "Popiska";
			this.usrCtrlTitle.Location = new System.Drawing.Point(0, 0);
			this.usrCtrlTitle.Name = "usrCtrlTitle";
			this.usrCtrlTitle.Size = new System.Drawing.Size(456, 360);
			this.usrCtrlTitle.TabIndex = 0;
			this.tabPage_Events.Controls.Add(this.usrCtrlEvents);
			this.tabPage_Events.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Events.Name = "tabPage_Events";
			this.tabPage_Events.Size = new System.Drawing.Size(440, 286);
			this.tabPage_Events.TabIndex = 6;
			this.tabPage_Events.Text = "Events";
			this.usrCtrlEvents.Location = new System.Drawing.Point(-8, 0);
			this.usrCtrlEvents.Name = "usrCtrlEvents";
			this.usrCtrlEvents.Size = new System.Drawing.Size(440, 264);
			this.usrCtrlEvents.TabIndex = 0;
			this.tabPage_Hramadne.Controls.Add(this.checkBox_JeSablona);
			this.tabPage_Hramadne.Controls.Add(this.groupBox_GenerovatObsah);
			this.tabPage_Hramadne.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Hramadne.Name = "tabPage_Hramadne";
			this.tabPage_Hramadne.Size = new System.Drawing.Size(440, 286);
			this.tabPage_Hramadne.TabIndex = 7;
			this.tabPage_Hramadne.Text = "Generátor";
			this.checkBox_JeSablona.Location = new System.Drawing.Point(32, 16);
			this.checkBox_JeSablona.Name = "checkBox_JeSablona";
			this.checkBox_JeSablona.Size = new System.Drawing.Size(200, 28);
			this.checkBox_JeSablona.TabIndex = 31;
			this.checkBox_JeSablona.Text = "Generovat obsah tabulky podle dat";
			this.checkBox_JeSablona.CheckedChanged += new System.EventHandler(this.CheckBox_JeSablona_CheckedChanged);
			this.groupBox_GenerovatObsah.Controls.Add(this.numericUpDown_DataMaxCols);
			this.groupBox_GenerovatObsah.Controls.Add(this.label1);
			this.groupBox_GenerovatObsah.Controls.Add(this.textBox_DatovySoubor);
			this.groupBox_GenerovatObsah.Controls.Add(this.button_OpenFileSablona);
			this.groupBox_GenerovatObsah.Controls.Add(this.button_SablonaUkaz);
			this.groupBox_GenerovatObsah.Location = new System.Drawing.Point(16, 24);
			this.groupBox_GenerovatObsah.Name = "groupBox_GenerovatObsah";
			this.groupBox_GenerovatObsah.Size = new System.Drawing.Size(408, 232);
			this.groupBox_GenerovatObsah.TabIndex = 35;
			this.groupBox_GenerovatObsah.TabStop = false;
			this.numericUpDown_DataMaxCols.Location = new System.Drawing.Point(144, 96);
			this.numericUpDown_DataMaxCols.Maximum = new Decimal(new int[4]
			{
	200,
	0,
	0,
	0
			});
			this.numericUpDown_DataMaxCols.Minimum = new Decimal(new int[4]
			{
	1,
	0,
	0,
	0
			});
			this.numericUpDown_DataMaxCols.Name = "numericUpDown_DataMaxCols";
			this.numericUpDown_DataMaxCols.Size = new System.Drawing.Size(48, 20);
			this.numericUpDown_DataMaxCols.TabIndex = 35;
			this.numericUpDown_DataMaxCols.Value = new Decimal(new int[4]
			{
	1,
	0,
	0,
	0
			});
			this.label1.Location = new System.Drawing.Point(16, 96);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.TabIndex = 36;
			this.label1.Text = "Počet sloupců v tabulce:";
			this.textBox_DatovySoubor.Location = new System.Drawing.Point(16, 40);
			this.textBox_DatovySoubor.Name = "textBox_DatovySoubor";
			this.textBox_DatovySoubor.Size = new System.Drawing.Size(304, 20);
			this.textBox_DatovySoubor.TabIndex = 32;
			this.textBox_DatovySoubor.Text = "";
			this.button_OpenFileSablona.Location = new System.Drawing.Point(328, 40);
			this.button_OpenFileSablona.Name = "button_OpenFileSablona";
			this.button_OpenFileSablona.Size = new System.Drawing.Size(24, 23);
			this.button_OpenFileSablona.TabIndex = 34;
			this.button_OpenFileSablona.Text = "...";
			this.button_OpenFileSablona.Click += new System.EventHandler(this.Button_OpenFileSablona_Click);
			this.button_SablonaUkaz.Location = new System.Drawing.Point(360, 40);
			this.button_SablonaUkaz.Name = "button_SablonaUkaz";
			this.button_SablonaUkaz.Size = new System.Drawing.Size(40, 23);
			this.button_SablonaUkaz.TabIndex = 33;
			this.button_SablonaUkaz.Text = "Ukaž";
			this.button_OK.DialogResult = DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(240, 344);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(64, 23);
			this.button_OK.TabIndex = 1;
			this.button_OK.Text = "OK";
			this.button_Cancel.DialogResult = DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(384, 344);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(64, 23);
			this.button_Cancel.TabIndex = 2;
			this.button_Cancel.Text = "Storno";
			this.button_Apply.Location = new System.Drawing.Point(312, 344);
			this.button_Apply.Name = "button_Apply";
			this.button_Apply.Size = new System.Drawing.Size(64, 23);
			this.button_Apply.TabIndex = 3;
			this.button_Apply.Text = "&Použít";
			this.button_Apply.Click += new System.EventHandler(this.Button_Apply_Click);
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(466, 383);
			this.Controls.Add(this.button_Apply);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Table";
			this.Text = "Formát tabulky";
			this.tabControl1.ResumeLayout(false);
			this.tabPage_Border.ResumeLayout(false);
			this.tabPage_Grid.ResumeLayout(false);
			this.tabPage_Background.ResumeLayout(false);
			this.tabPage_Size.ResumeLayout(false);
			this.tabPage_Title.ResumeLayout(false);
			this.tabPage_Events.ResumeLayout(false);
			this.tabPage_Hramadne.ResumeLayout(false);
			this.groupBox_GenerovatObsah.ResumeLayout(false);
			this.numericUpDown_DataMaxCols.EndInit();
			this.ResumeLayout(false);
		}

		bool LoadAll()
		{
			arrTableElems = GetArrTableElems().ToList();
			if (arrTableElems.Count == 0) return false;
			// The caption uses the table count, so several selected tables get the plural caption.
			this.Text = CreateMenuText(arrTableElems.Count);

			usrCtrlBorder.LoadDataFrom(arrTableElems);
			usrCtrlBackground.LoadDataFrom(arrTableElems);
			usrCtrlTitle.LoadDataFrom(arrTableElems);
			usrCtrlTableGrid.LoadDataFrom(arrTableElems);
			usrCtrlElementSize.LoadDataFrom(arrTableElems);
			usrCtrlEvents.LoadDataFrom(arrTableElems);
			// Generator settings load last, and UpdateControls then sets which of its controls are
			// enabled.
			LoadGenerovani(arrTableElems);

			UpdateControls();
			return true;
		}

		/// <summary>
		/// Requires LoadAll to have filled arrTableElems. Each call, whether from OK or Apply,
		/// makes its own undo box.
		/// </summary>
		void SaveAll()
		{
			Debug.Assert(arrTableElems != null);
			ME.WinForm.FormEditBase.TakeTypedNumbers(this);   // Mono: a margin typed over the first 0 was read as 0
			using (Engine.IUndo.NewBox())
			{
				usrCtrlBorder.SaveDataTo(arrTableElems);
				usrCtrlBackground.SaveDataTo(arrTableElems);
				usrCtrlTitle.SaveDataTo(arrTableElems);
				// The grid control saves without the element list and relies on the engine passed
				// through SetBase.
				usrCtrlTableGrid.SaveData();
				usrCtrlElementSize.SaveDataTo(arrTableElems);
				usrCtrlEvents.SaveDataTo(arrTableElems);
				SaveGenerovani(arrTableElems);
			}
		}


		void LoadGenerovani(List<IHTMLElement> arrTableElems)
		{
			// Generator settings apply only to a single table; when several are selected, the
			// check box and group are disabled.
			if (arrTableElems.Count != 1)
			{
				checkBox_JeSablona.Enabled = false;
				groupBox_GenerovatObsah.Enabled = false;
				return;
			}
			IHTMLElement elem = arrTableElems[0];

			textBox_DatovySoubor.Text = elem.getAttribute("DataFilePath", 0) as string;
			checkBox_JeSablona.Checked = ME.Ut.Text.EqualNoCase(elem.getAttribute("DataGen", 0) as string, "true");
			string maxCols = elem.getAttribute("DataMaxCols", 0) as string;
			// A DataMaxCols attribute that is not a plain number falls back to 1.
			if (ME.Ut.Text.IsPureNumber(maxCols)) numericUpDown_DataMaxCols.Value = System.Convert.ToInt32(maxCols);
			else numericUpDown_DataMaxCols.Value = 1;
		}

		void SaveGenerovani(List<IHTMLElement> arrTableElems)
		{
			// Multiple tables are skipped here, matching the disabled controls from
			// LoadGenerovani.
			if (arrTableElems.Count != 1) return;
			IHTMLElement elem = arrTableElems[0];
			// When the box is checked, all three attributes are written with the path trimmed.
			// When it is unchecked, all three are removed, so no partial settings remain.
			if (checkBox_JeSablona.Checked)
			{
				elem.setAttribute("DataGen", "true", 0);
				elem.setAttribute("DataFilePath", textBox_DatovySoubor.Text.Trim(), 0);
				int i = (int)numericUpDown_DataMaxCols.Value;
				elem.setAttribute("DataMaxCols", i.ToString(), 0);
			}
			else
			{
				elem.removeAttribute("DataFilePath", 0);
				elem.removeAttribute("DataGen", 0);
				elem.removeAttribute("DataMaxCols", 0);
			}
		}

		/// <summary>
		/// The generator group is usable only while its check box is ticked.
		/// </summary>
		void UpdateControls()
		{
			groupBox_GenerovatObsah.Enabled = checkBox_JeSablona.Checked;
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Apply writes the changes and leaves the dialog open, so a later OK writes them again in
		/// a new undo box.
		/// </summary>
		void Button_Apply_Click(object sender, EventArgs e)
		{
			SaveAll();
		}

		private void CheckBox_JeSablona_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				UpdateControls();
			}
			catch (Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
		}

		void Button_OpenFileSablona_Click(object sender, EventArgs e)
		{
			try
			{
				string path = textBox_DatovySoubor.Text.Trim();
				Debug.Assert(false, "Nezimplementováno");
				textBox_DatovySoubor.Text = path;
			}
			catch (Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
		}
		#endregion
	}
}
