using System.Drawing;
using System.Windows.Forms;

namespace ME.DataGridEx;

public delegate void EditFunction(object obj);

public delegate void EditRow(int nRow);

// Handler, ktery umoznuje transformaci textu pred zobrazenim a upravu barev buunek a radku.
public interface IDataGridColors
{
    /// <summary>
    /// Returns true when the colour was changed; the ref value holds the default colour on entry.
    /// </summary>
    bool GetBackColor(DataGridColumnStyle cs, ref Color backColor, int nRowNo);

    bool GetForeColor(DataGridColumnStyle cs, ref Color foreColor, int nRowNo);

    bool GetFont(DataGridColumnStyle cs, ref Font font);

    string GetRowTitle();
}

public interface IGridUniversalFeedback
{
    // Vrati typ sloupce
    DataGridUniversalColumn.EditType GetColumnType(int nRowNum);

    // Vraci textove hodnoty combo-boxu.
    string[] GetColumnOptions(int nRowNum);

    // Nastavi numericky upDown control.
    void SetNumericUpDown(NumericUpDown numUpDown, int nRowNum);
}

// Handler, ktery umoznuje vykreslit do buunky obrazek
public interface IBitmapHolder
{
    /// <summary>
    /// Draws into rectBounds with the brushes given.
    /// </summary>
    void PaintBitmap(Graphics gr, Rectangle rectBounds, Brush BackBrush, Brush ForeBrush);
}
