using FentaNex.Sys;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace FentaNex.Windows.Forms.DataGrid
{
  /// <summary>
  /// A hand-built grid row; the cell array size is fixed by the constructor.
  /// </summary>
  public class BridgeSpecRow : IHasID, IHasClone<BridgeSpecRow>, IHasCopyTo<BridgeSpecRow>, IHasStoredValue<BridgeSpecRow>
  {
    public BridgeSpecCellBase[] Cells { get; protected set; }

    private BridgeSpec Bridge { get; }

    //Text do horni listy tabulky
    public string HeaderText { get; set; }

    public int Index { get; internal set; }

    /// <summary>
    /// ID mirrors the row index and cannot be set.
    /// </summary>
    public int ID
    {
      get { return Index; }
      set
      {
        Debug.Assert(false); //unsupported ... Index read only
      }
    }

    public BridgeSpecCellBase this[int nColumnIndex]
    {
      get
      {
        return Cells[nColumnIndex];
      }
      internal set
      {
        Cells[nColumnIndex] = value;
      }
    }

    public BridgeSpecCellBase this[string strName]
    {
      get
      {
        // Resolves the column by name through the bridge, then reads the same array as the index
        // getter.
        int nColumnIndex = Bridge.ColumnIndexOfColumnName(strName);
        return Cells[nColumnIndex];
      }
    }

    public BridgeSpecRow(BridgeSpec bridge, int nRowIndex, int nCells)
    {
      Bridge = bridge;
      Cells = new BridgeSpecCellBase[nCells];
      Index = nRowIndex;
    }

    /// <summary>
    /// Prida bunku (obycejny text box) odpovidajici typu v displayed value function
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    /// <param name="nCol"></param>
    /// <param name="fceGetValue"></param>
    /// <param name="fceSetValue"></param>
    public BridgeSpecCell<TValue> AddCell<TValue>(int nCol, Func<TValue> fceGetValue, Action<TValue> fceSetValue)
    {
      // Every factory creates the cell with AllowNull set; the cell constructor places it into
      // this row.
      var cell = new BridgeSpecCell<TValue>(Bridge, this, nCol)
      {
        AllowNull = true,
        FceGetValue = fceGetValue,
        FceSetValue = fceSetValue,
        FceCreateCell = c => CreateCell<TValue>()
      };

      return cell;
    }

    /// <summary>
    /// Prida bunku jako combobox s rozbalovacim seznamem moznosti<para></para>
    /// Veskerou konverzi na combo provadi bridge, zde se jen definuje chovani tesne okolo bunky
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    /// <param name="nCol"></param>
    /// <param name="fceGetValue"></param>
    /// <param name="fceSetValue"></param>
    /// <param name="povoleneHodnoty">Povolene hodnoty</param>
    public BridgeSpecCell<TValue> AddComboCell<TValue>(int nCol, Func<TValue> fceGetValue, Action<TValue> fceSetValue, System.Collections.Generic.IEnumerable<TValue> povoleneHodnoty)
    {
      var nCell = new BridgeSpecCell<TValue>(Bridge, this, nCol)
      {
        AllowNull = true,
        FceGetValue = fceGetValue,
        FceSetValue = fceSetValue,
        PovoleneHodnoty = povoleneHodnoty.ToArray(),
        FceCreateCell = c => CreateComboCell(c),
      };

      return nCell;
    }

    /// <summary>
    /// Prida bunku jako polickove pole
    /// </summary>
    /// <param name="nCol"></param>
    /// <param name="fceGetValue"></param>
    /// <param name="fceSetValue"></param>
    public BridgeSpecCell<bool> AddCheckBoxCell(int nCol, Func<bool> fceGetValue, Action<bool> fceSetValue)
    {
      var cell = new BridgeSpecCell<bool>(Bridge, this, nCol)
      {
        AllowNull = true,
        FceGetValue = fceGetValue,
        FceSetValue = fceSetValue,
        FceCreateCell = c => CreateCheckBoxCell<bool>()
      };

      return cell;
    }

    private DataGridViewCell CreateComboCell<TValue>(BridgeSpecCell<TValue> cell)
    {
      // DisplayStyle Nothing shows no drop-down button until the cell is edited.
      var c = new DataGridViewComboBoxCell
      {
        DataSource = cell.PovoleneHodnoty, DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing
      };
      return c;
    }

    private DataGridViewCell CreateCell<TValue>()
    {
      return new DataGridViewTextBoxCell();
    }

    private DataGridViewCell CreateCheckBoxCell<TValue>()
    {
      return new DataGridViewCheckBoxCell();
    }

    /// <summary>
    /// Clone, CopyTo and StoredValue share this instance instead of copying it.
    /// </summary>
    public BridgeSpecRow Clone()
    {
      return this;
    }

    public void CopyTo(BridgeSpecRow obj)
    {
    }

    public BridgeSpecRow StoredValue()
    {
      return this;
    }
  }
}
