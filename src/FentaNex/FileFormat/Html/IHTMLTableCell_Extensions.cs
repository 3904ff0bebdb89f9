using System.Collections.Generic;
using System.Linq;

namespace FentaNex.FileFormat.Html
{
    public static class IHTMLTableCell_IEnumerable_Extensions
    {

        /// <summary>
        /// Vrací table na kterou odkazují buňky.
        /// Table buňky využívají pro definici vztahu k celé skupině buněk grupy.
        /// </summary>
        /// <param name="arrCells"></param>
        /// <returns></returns>
        public static IEnumerable<mshtml.IHTMLTable> ParentTables(this IEnumerable<mshtml.IHTMLTableCell> arrCells)
        {
            // Yields one table per cell, so cells of the same table repeat it.
            return arrCells.Select(a => IHTMLTableCell_Extensions.ParentTable(a));
        }
    }




    public static class IHTMLTableCell_Extensions
    {
        /// <summary>
        /// Vrací tabulku, do které patří buňka
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        public static mshtml.IHTMLTable ParentTable(this mshtml.IHTMLTableCell cell)
        {
            return (cell as mshtml.IHTMLElement).AncestorOfType<mshtml.IHTMLTable>();
        }

        /// <summary>
        /// Sums colSpan of the earlier cells in the same row; with spans 2 and 1 before it the cell
        /// starts at column 3, zero-based. Row spans from rows above are not counted.
        /// </summary>
        public static int StartColumn(this mshtml.IHTMLTableCell cell)
        {
            mshtml.IHTMLTableRow row = (cell as mshtml.IHTMLElement).AncestorOfType<mshtml.IHTMLTableRow>();

            int nStartCol = row.cells.Cast<mshtml.IHTMLTableCell>()
                .Where(a => a.cellIndex < cell.cellIndex)
                .Select(a => a.colSpan)
                .Sum();
           
            return nStartCol;
        }


        public static int EndColumn(this mshtml.IHTMLTableCell cell)
        {
            // Inclusive end: a cell starting at column 3 with colSpan 2 ends at column 4.
            return cell.StartColumn() + cell.colSpan - 1;
        }
    }
}
