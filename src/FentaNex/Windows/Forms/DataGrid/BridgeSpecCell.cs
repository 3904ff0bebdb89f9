using System;
using System.Linq;
using System.Windows.Forms;
using FentaNex.Sys;

namespace FentaNex.Windows.Forms.DataGrid
{
  /// <summary>
  /// Jedna bunka s hodnotou jednoho typu
  /// </summary>
  /// <typeparam name="TValue"></typeparam>
  public class BridgeSpecCell<TValue> : BridgeSpecCellBase
  {
    protected ConvBaseTyped<TValue> TypeConverter;

    //Funkce nacitajici a ukladaji hodnotu v bunce a davaji dalsi funkcionalitu
    public Func<TValue> FceGetValue { get; set; }

    public Action<TValue> FceSetValue { get; set; }

    /// <summary>
    /// Uzivatelska validace hodnoty bunky; pokud je null, validace se neprovadi
    /// </summary>
    public Func<object, bool> FceValidateUserDef;

    /// <summary>
    /// Povolene hodnoty pro rozbalovaci seznam
    /// </summary>
    public TValue[] PovoleneHodnoty { get; set; }

    /// <summary>
    /// Pokud je zadana, vola se pri zmene hodnoty bunky
    /// </summary>
    public Action<BridgeSpecCellBase> FceCellChanged { get; set; }

    /// <summary>
    /// Pokud je zadana, pak se vytvareni bunky provadi touto funkci
    /// </summary>
    public Func<BridgeSpecCell<TValue>, DataGridViewCell> FceCreateCell { get; set; }

    /// <summary>
    /// The constructor registers the cell into its row's slot, replacing any cell already there.
    /// </summary>
    public BridgeSpecCell(BridgeSpec bridge, BridgeSpecRow row, int nColumnIndex) : base(bridge)
    {
      OwningRow = row;
      ColumnIndex = nColumnIndex;

      row[nColumnIndex] = this;

      // Throws if no converter is registered for TValue.
      TypeConverter = ConvBase.GetConverter<TValue>();
      Alignment = TypeConverter.Align;
    }

    /// <summary>
    /// Returns default(TValue) when nothing is cached at this row and column.
    /// </summary>
    public TValue GetCachedValue()
    {
      var nPos = new CellPosition(OwningRow.Index, ColumnIndex);
      object objValue = Bridge.GetCachedValueRaw(nPos);
      if (objValue != null)
        return (TValue)objValue;
      return default(TValue);
    }

    public override bool IsSetValueToObjectDefined { get { return FceSetValue != null; } }

    public override DataGridViewCell CreateCellObject()
    {
      if (FceCreateCell != null)
        return FceCreateCell(this);
      return null;
    }

    public override void OnCellChanged()
    {
      // The grid is invalidated only when a change handler exists.
      if (FceCellChanged != null)
      {
        FceCellChanged(this);
        Bridge.Invalidate();
      }
    }

    public override object[] GetPovoleneHodnoty()
    {
      if (PovoleneHodnoty == null)
        return new object[]{};

      return PovoleneHodnoty.Select(obj => (object)obj).ToArray();
    }

    /// <summary>
    /// With no list, any value is allowed; otherwise empty input is allowed only when AllowNull is
    /// set.
    /// </summary>
    public override bool JePovolenaHodnota(object obj)
    {
      if (PovoleneHodnoty == null)
        return true;

      if(AllowNull && (obj == null || obj as string == ""))
        return true;

      // The cast throws if obj is not a TValue, for example raw text.
      return PovoleneHodnoty.Contains((TValue)obj);
    }

    public override object GetValueFromString(string strText)
    {
      // Empty text becomes null before conversion, whatever TValue is.
      if (strText.IsEmpty())
        return null;

      return TypeConverter.ConvertBack(strText);
    }

    public override bool ValidateCellUserDef(object objValue)
    {
      if (FceValidateUserDef != null)
        return FceValidateUserDef(objValue);

      return false;
    }

    public override bool ValidateCellType(object objValue)
    {
      return TypeConverter.ValidateType(objValue);
    }

    /// <summary>
    /// Pokud neni definovana fce FceSetValue, pak true, jinak false
    /// </summary>
    /// <returns></returns>
    public override bool GetReadOnly()
    {
      return !(FceSetValue != null);
    }

    public override object GetValue()
    {
      return FceGetValue();
    }

    public override void SetValue(object objVal)
    {
      // Null turns into default(TValue), so a nullable value may arrive as 0 for non-nullable
      // types.
      TValue val = default(TValue);
      if (objVal != null)
        val = (TValue)objVal;

      // Throws if FceSetValue is null; read-only cells must not be written.
      FceSetValue(val);
    }
  }
}
