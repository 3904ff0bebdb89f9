using System.Windows.Forms;

namespace FentaNex.Windows.Forms.DataGrid
{
  /// <summary>
  /// Datova cast bridge, pouzita pokud se definuje rucne a ne pomoci Binding atributu
  /// </summary>
  public abstract class BridgeSpecCellBase
  {
    /// <summary>
    /// A cell is bound to one bridge, row and column index, which together key its cached value.
    /// </summary>
    public BridgeSpecRow OwningRow { get; protected set; }

    protected BridgeSpec Bridge { get; }

    public int ColumnIndex { get; protected set; }

    public DataGridViewContentAlignment Alignment { get; set; }

    public bool AllowNull { get; set; }

    public string Format { get; set; }

    protected BridgeSpecCellBase(BridgeSpec bridge)
    {
      Bridge = bridge;
    }

    public object GetCachedValue()
    {
      var nPos = new CellPosition(OwningRow.Index, ColumnIndex);
      return Bridge.GetCachedValueRaw(nPos);
    }

    /// <summary>
    /// Storing a value also invalidates the bridge so the grid repaints.
    /// </summary>
    public void SetCachedValue(object objValue)
    {
      var nPos = new CellPosition(OwningRow.Index, ColumnIndex);
      Bridge.SetCachedValueAtRowAndColumn(nPos, objValue);
      Bridge.Invalidate();
    }

    public abstract object GetValue();

    public abstract void SetValue(object objVal);

    public abstract bool GetReadOnly();

    public abstract object[] GetPovoleneHodnoty();

    public abstract bool JePovolenaHodnota(object objVal);

    public abstract object GetValueFromString(string strText);

    /// <summary>
    /// Returns true when the value is rejected, the same convention as ValidateCellType.
    /// </summary>
    public abstract bool ValidateCellUserDef(object objValue);

    /// <summary>
    /// Kontroluje, zda uzivatelem zadana hodnota odpovida typu bunky
    /// </summary>
    /// <returns></returns>
    public abstract bool ValidateCellType(object objValue);

    /// <summary>
    /// Je volano v momente, kdy bunka realne zmenila hodnotu
    /// </summary>
    /// <returns></returns>
    public abstract void OnCellChanged();

    public abstract System.Windows.Forms.DataGridViewCell CreateCellObject();

    public abstract bool IsSetValueToObjectDefined { get; }
  }
}
