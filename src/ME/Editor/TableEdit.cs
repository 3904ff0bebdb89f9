/*
 * Deletes selected tables and inserts rows into the one selected table. InsertRows finds the table
 * and its selected rows, asks how many rows to add, and then calls InsertRow once per row. Each
 * call clones a template row, clears its text, and sets every cell to a single non-breaking space.
 */
using System.Linq;
using mshtml;
using System.Diagnostics;
using System.Collections.Generic;
using FentaNex.FileFormat.Html;
using ME.Editor.Dialog;
using System.Windows.Forms;
using System;

namespace ME.Editor
{
    public static class TableEdit
    {
        public static void DeleteTable(Selection selection)
        {
            var pEls = selection.SelectedElements();
            // Distinct keeps a table from being removed twice when several selected elements lie
            // inside it.
            var arrTables = pEls.Select(a => a.ParentOrSelfTagName("table")).Distinct().ToArray();
            foreach (var pTable in arrTables)
                pTable.Remove();
        }
        public static void InsertRows(Selection selection, bool bBelow)
        {
            List<IHTMLTable> arrTables = selection.SelectedTables.ToList();
            var nCntTables = arrTables.Count();
            // Exactly one selected table is required; otherwise nothing is inserted.
            if (nCntTables != 1)
            {
                Debug.Assert(false);
                return;
            }

            var lRows = selection.SelectedEditable("TR").SelectByType<IHTMLTableRow>().ToList();
            // With no selected editable rows, the rows around the element just clicked are used
            // instead.
            if (!lRows.Any())
            {
                var elemJustClicked = selection.ElemJustClicked;
                if (elemJustClicked != null)
                    lRows = elemJustClicked.SingleToList().EditableSurroundingElementsOfType("TR").SelectByType<IHTMLTableRow>().ToList();

                if (!lRows.Any())
                {
                    Debug.Assert(false); // nemelo by se stat, mela by byt alespon runka
                    return;
                }
            }

            var arrOfNewRows = AskCountOfNewRows();
            if (arrOfNewRows < 1)
                return; // uzivatel se zachoval neochotne nebo nejaka 
            int nNewRowId;
            IHTMLTableRow pRowWhere;
            // Below uses the last row as template and targets the index after it. Above uses the
            // first row and its own index.
            if (bBelow)
            {
                pRowWhere = lRows[lRows.Count - 1];
                nNewRowId = pRowWhere.rowIndex + 1;

            }
            else
            {
                pRowWhere = lRows[0];
                nNewRowId = pRowWhere.rowIndex;
            }

            IHTMLTable pTable = pRowWhere.AsElement().AncestorOrSelfOfType("TABLE") as IHTMLTable;

            // The template's index is reread on each pass. Example above a row at index 2:
            // nNewRowId stays 2, the first clone goes before the template and pushes it to 3, so
            // later clones also land just before it. Below: nNewRowId 3 stays greater than 2, so
            // each clone lands directly behind the template.
            while (arrOfNewRows-- > 0)
                InsertRow(pTable, nNewRowId, pRowWhere.rowIndex);
        }
        public static void InsertRow(IHTMLTable table, int nNewRowId, int nClonedRowId)
        {
            if (nNewRowId > table.rows.length)
                Debug.Assert(false); // row does not exists

            var nId = nClonedRowId;
            var pClonedRow = table.rows.item(nId, nId) as mshtml.IHTMLTableRow;
            // A deep clone copies the row's cells and attributes. The text is then cleared, and
            // each cell is filled with &nbsp;.
            var pRow = pClonedRow.AsDomNode().cloneNode(true).AsTableRow();

            var pElRow = pRow as IHTMLElement;
            pElRow.ClearText();

            // The direction comes from comparing the two indexes, not from the target index
            // itself.
            if (nNewRowId > nClonedRowId)
                pRow.AsDomNode().InsertMeBehind(pClonedRow.AsDomNode());
            else
                pRow.AsDomNode().InsertMeBefore(pClonedRow.AsDomNode());

            foreach (IHTMLTableCell pTD in pRow.cells)
            {
                var pEl = pTD.AsElement();
                pEl.innerHTML = "&nbsp;";
            }
        }
        private static int AskCountOfNewRows()
        {
            var frmCountOfNewRows = new TableAddRows
            {
                Text = "Vkládání řádků do tabulky",
                Label = "Počet nových řádků:",
            };

            if (ME.Ut.WinForm.Succeeded(frmCountOfNewRows.ShowDialog()))
                return frmCountOfNewRows.Value;
            // Returns -1 on cancel, which InsertRows treats as nothing to insert.
            return -1;
        }
    }
}
