using FentaNex.Collections.Generic;
using FentaNex.Sys;
using System;
using System.Collections.Generic;

namespace FentaNex.Windows.Forms.DataGrid
{
  /// <summary>
  /// Co je DataObjectShell: DataObject je obal pro vnitrni datovy objekt
  ///   Podstatnou soucasti je slovnik s nahrazenimi hodnotami. Ten je typu SafeDictionaryDebug, coz je rozsireni SafeDictionary o funkci debugovani.
  /// </summary>
  public class DataObjectShell<TDataObject> where TDataObject : class, IHasID
  {
    private TDataObject _dataObject;

    /// <summary>
    /// Assigning a new object drops both the original-value snapshot and all pending edits.
    /// </summary>
    public TDataObject DataObject
    {
      get
      {
        return _dataObject;
      }
      set
      {
        _dataObject = value;
        ListOriginalValues = null;
        DictChangedValues = null;
      }
    }

    /// <summary>
    /// A pending row-order change counts as an edit even when no column value changed.
    /// </summary>
    public bool IsThereSomeChange
    {
      get
      {
        {
          var t = DataObject as IHasPoradi;
          if (Poradi != null && t != null && t.Poradi != Poradi)
          {
            return true;
          }
        }

        return DictChangedValues != null && DictChangedValues.Count > 0;
      }
    }

    public DataObjectShell(Bridge<TDataObject> bridge, TDataObject dataObject)
    {
      X_Bridge = bridge;
      DataObject = dataObject;
    }

    /// <summary>
    /// Pending edits take precedence over the original snapshot.
    /// </summary>
    public object CurrentValue(int nColumn)
    {
      if (DictChangedValues != null && DictChangedValues.ContainsKey(nColumn))
      {
        return DictChangedValues[nColumn];
      }

      return Get_OriginalValue_ForColumn(nColumn);
    }

    public void SaveCurrentValuesToObject(TDataObject obj)
    {
      if (obj == null)
        throw new ArgumentNullException(nameof(obj));

      if (ListOriginalValues != null)
      {
        // Writes every column, both edited and unchanged, and only after the snapshot has been
        // loaded.
        for (int i = 0; i < ListOriginalValues.Count; i++)
          Bridge_ColumnInfo(i).SetValueToObject(obj, CurrentValue(i));
      }
    }

    public bool VyhovujeHledani(QueryObject query)
    {
      var listValues = new List<object>(Bridge_ColumnsCount);
      for (int i = 0; i < Bridge_ColumnsCount; i++)
        listValues.Add(CurrentValue(i));

      return query.Matches(listValues);
    }

    /// <summary>
    /// Nastavi hodnoty kolon zadaneho objektu do slovniku zmen
    /// </summary>
    /// <param name="obj"></param>
    public void SetObjectDataTo_DictChangedValues(TDataObject obj)
    {
      List<object> nListValues = GetObjectColumnValues_ToList(obj);

      SetListValuesTo_DictChangedValues(nListValues);
    }

    public void SetListValuesTo_DictChangedValues(List<object> listValues)
    {
      for (int i = 0; i < listValues.Count; i++)
        SetValueTo_DictChangedValues(i, listValues[i]);
    }

    /// <summary>
    /// Nastavi hodnotu do slovniku zmen
    /// </summary>
    /// <param name="nColumn"></param>
    /// <param name="objNewValue"></param>
    public void SetValueTo_DictChangedValues(int nColumn, object objNewValue)
    {
      // Empty text and null count as equal, so clearing a null cell records no change.
      objNewValue = NormalizeEmptyTextToNull(objNewValue);
      object objOrgValue = NormalizeEmptyTextToNull(Get_OriginalValue_ForColumn(nColumn));

      // Setting a value back to its original drops the edit, keeping IsThereSomeChange accurate.
      if (Equals(objNewValue, objOrgValue))
      {
        DictChangedValues?.Remove(nColumn); //hodnota je stejna jako puvodni - zmena se rusi
      }
      else
      {
        if (DictChangedValues == null)
          DictChangedValues = new SafeDictionaryDebug<int, object>();

        DictChangedValues[nColumn] = objNewValue;
      }
    }

    /// <summary>
    /// Zjisti, zda na radku je zmena pro zadanou kolonu
    /// </summary>
    /// <param name="nColumn"></param>
    /// <returns></returns>
    public bool IsColumnChanged(int nColumn) => DictChangedValues?.ContainsKey(nColumn) ?? false;

    /// <summary>
    /// Tato fce dava hodnoty ze SafeDictionaryDebug <DictChangedValues> do zdroje DataObject
    /// </summary>
    public void Flush_DictChangedValues_To_DataObject()
    {
      {
        // The order is written first, then the column edits, and the pending edits are cleared
        // last.
        var t = DataObject as IHasPoradi;
        if (Poradi != null && t != null)
        {
          t.Poradi = (int)Poradi;
        }
      }

      if (DictChangedValues != null)
      {
        foreach (KeyValuePair<int, object> item in DictChangedValues)
          SetValueToObjectColumnProperty(item.Key, item.Value);

        ListOriginalValues = GetObjectColumnValues_ToList(DataObject);
      }

      DictChangedValues = null;
    }

    /// <summary>
    /// Pokud je nejaka zmena, provede Flush_DictChangedValues_To_DataObject() a ulozi DataObject pres bridge
    /// </summary>
    public void Flush_DictChangedValues_Via_FceSavedObject()
    {
      // SaveObject is called only when something changed; the flush happens before it so the saved
      // object holds the edits.
      if (IsThereSomeChange)
      {
        Flush_DictChangedValues_To_DataObject();
        X_Bridge.SaveObject(DataObject);
      }
    }

    public List<object> GetObjectColumnValues_ToList(TDataObject obj)
    {
      int nCountCol = Bridge_ColumnsCount;
      var nListValues = new List<object>();
      for (int i = 0; i < nCountCol; i++)
      {
        {
          ColumnInfoBase<TDataObject> colInfo = Bridge_ColumnInfo(i);
          object objValue = colInfo.GetValueFromObject(obj);
          nListValues.Add(objValue);
        }
      }
      return nListValues;
    }

    public void SetPoradi(int nRow) => Poradi = nRow;

    /// <summary>
    /// The snapshot is taken lazily on the first read of an original value, and again when edits are flushed into the object.
    /// </summary>
    internal void Load_ListOriginalValues_From_DataObject()
    {
      if (ListOriginalValues == null)
        ListOriginalValues = GetObjectColumnValues_ToList(DataObject);
    }

    private List<object> ListOriginalValues { get; set; }

    private SafeDictionaryDebug<int, object> DictChangedValues { get; set; }

    private int? Poradi { get; set; }

    private Bridge<TDataObject> X_Bridge { get; }

    private ColumnInfoBase<TDataObject> Bridge_ColumnInfo(int nCol) => X_Bridge.ColumnInfo[nCol];

    private int Bridge_ColumnsCount { get => X_Bridge.ColumnsCount; }

    private void SetValueToObjectColumnProperty(int nColumn, object objValue) => Bridge_ColumnInfo(nColumn).SetValueToObject(DataObject, objValue);
    
    private object Get_OriginalValue_ForColumn(int nColumn)
    {
      Load_ListOriginalValues_From_DataObject();
      // A column beyond the snapshot reads as null.
      return nColumn < ListOriginalValues.Count ? ListOriginalValues[nColumn] : null;
    }
    
    private object NormalizeEmptyTextToNull(object obj) => obj as string == "" ? null : obj;
  }
}
