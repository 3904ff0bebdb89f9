using System;
using System.Diagnostics;
using System.Data;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace ME.DataGridEx
{
  public class DataGridView : System.Windows.Forms.DataGrid, IDisposable
  {
    private string strOriginalSort;
    private System.Windows.Forms.DataGridTableStyle tableStyle = null;
    private bool bDesignMode = false;
    private ArrayList ArrEditableColumns = new ArrayList();
    private Type typeObject = null;
    public const string ObjectIdent = "__Object__";
    private int nCurrentRowIndex = -1;
    private bool bSirkySloupcuNastaveny = false;
    private int nObjectColumnIndex = -1;
    private bool bExtendedMode = false;
    private Cache Cache;
    private bool bHasRowNames = false;
    private SortedList arrRowYPositions = null;
		private SortedList ArrChangedRows = new SortedList();
		
		private System.Data.DataView DataView
		{
			get;
		}
		
		private System.Data.DataTable DataTable
		{
			get;
		}
		
		public DataRowCollection Rows {
			get {
				return DataTable.Rows;
			}
		}
		
		public bool HasRowNames {
			get {
				return bHasRowNames;
			}
			set {
				bHasRowNames = value;
			}
		}

    public void PaintsRaw(int nRowNo,System.Drawing.Rectangle rectBounds) {
      if (arrRowYPositions!=null) arrRowYPositions[nRowNo]=rectBounds.Y;
    }

    public string Sort {
      get {
        if (bExtendedMode) return Cache.Sort;
          else return DataView.Sort;
      }
      set {
        if (bExtendedMode) Cache.Sort=value;
          else DataView.Sort=value;
      }
    }

    public object SelectedItem {
      get {
        if (DataTable.Columns[ObjectIdent]==null) {
          if (DataTable.Rows.Count==0) return null;
          throw new ArgumentException();
        }
        return this[CurrentRowIndex];
      }
    }

    public object this[int nRow] {
      get {
        if (nRow<0) return null;
        DataRow row=DataView[nRow].Row;
        return row[ObjectIdent];
      }
    }

    public DataRow GetRow(int nRow)
    {
      if (nRow<0) return null;
      return DataView[nRow].Row;
    }

    public void ResetRowChanged()
    {
      ArrChangedRows.Clear();
    }

    public void NotifyRowChanged(int nRow)
    {
      DataRow row=GetRow(nRow);
      ArrChangedRows[nRow]=row;
    }

    public int GetRowNo(DataRow row)
    {
      return GetRowIndex(row)+1;
    }

    public int GetRowIndex(DataRow row)
    {
      int nCount=DataTable.Rows.Count;
      for (int i=0;i<nCount;i++) {
        DataRow rw=DataView[i].Row;
        if (rw==row) return i;
      }
      return -1;
    }

    public Array SelectedItems {
      get {
        ArrayList arr=new ArrayList();
        for (int i=0;i<DataTable.Rows.Count;i++) {
          if (IsSelected(i)) arr.Add(this[i]);
        }
        if (arr.Count==0) {
          object obj=SelectedItem;
          if (obj!=null) arr.Add(obj);
        }
        return arr.ToArray(typeObject);
      }
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
      if (HasRowNames)
        arrRowYPositions=new SortedList();
      else
        arrRowYPositions=null;
      base.OnPaint (e);
      if (arrRowYPositions==null) return;
      using (SolidBrush brush=new SolidBrush(Color.Black)) {
				int s;
				int t;
				IDataGridColors gridColors;
				
				foreach (DictionaryEntry pom in arrRowYPositions) {
	        s=(int)pom.Key;
	        t=(int)pom.Value;
	        gridColors=this[s] as IDataGridColors;
	        if (gridColors != null) {
	          string strText=gridColors.GetRowTitle();
	          if (ME.Ut.Text.IsNotEmpty(strText)) {
	            e.Graphics.DrawString(strText,Font,brush,12,t);
	          }
	        }
				}
      }
    }


    public DataGridView()
    {
      DataView=new DataView();
      DataView.AllowNew=false;
      DataView.AllowDelete=false;
      DataView.AllowEdit=true;
      DataTable=new DataTable("Tabulka");
      DataView.Table=DataTable;
      DataSource=DataView;
      MouseDown+=new MouseEventHandler(DataGridView_MouseDown);
    }

    public int TopRow()
    {
      HitTestInfo hit=this.HitTest(GetCellBounds(0,0).X+4, GetCellBounds(0,0).Y+4);
      return hit.Row;
    }

    public void LoadWidths()
    {
      if (typeObject==null) return;
      DataGridColSpaceCollection.LoadWidths(typeObject.FullName,tableStyle);
      bSirkySloupcuNastaveny=true;
    }

    public void SaveWidths()
    {
      if (Rows.Count>0) {
        object objMain=this[0];
        DataGridColSpaceCollection.SaveWidths(objMain, tableStyle);
      }
    }

    protected override void OnLostFocus(EventArgs e)
    {
      SaveWidths();
      base.OnLostFocus (e);
    }

    protected override void OnEnter(EventArgs e)
    {
      try {
        base.OnEnter (e);
      }
      catch (Exception ex) {
        Debug.WriteLine(ex.Message);
      }
      return;
    }

    public void StoreRowIndex()
    {
      nCurrentRowIndex=CurrentRowIndex;
      if (nCurrentRowIndex>=0) {
        int nCol=CurrentCell.ColumnNumber;
        int nRow=CurrentCell.RowNumber;
        DataGridColumnStyle cs=TableStyles[0].GridColumnStyles[nCol];
        // jemny trik, aby se opustila bunka, v ktere se prave edituje
        try {
          if (BeginEdit(cs,nRow)) {
            EndEdit(cs,nRow,true);
          }
        }
        catch (Exception) {
        }
      }
    }

    public void RestoreRowIndex()
    {
      if (0<=nCurrentRowIndex && nCurrentRowIndex<DataTable.Rows.Count)
        CurrentRowIndex=nCurrentRowIndex;
    }

    public int ChangedObjectsCount {
      get {
        return ArrChangedRows.Count;
      }
    }

    public int SaveChangesToObjects()
    {
      object[] arrChanged=GetChangedObjects();
      return arrChanged.Length;
    }

    public object[] GetChangedObjects()
    {
      if (typeObject==null) return null;
      ArrayList arr=new ArrayList();
      foreach (int nRow in ArrChangedRows.Keys) {
        DataRow row=ArrChangedRows[nRow] as DataRow;
        if (!IsChanged(row)) continue;
        object obj=row[ObjectIdent];
        MethodInfo mi=obj.GetType().GetMethod("Clone",Type.EmptyTypes);
        if (mi!=null) obj=mi.Invoke(obj,null);
        UpdateChanged(obj,row);
        arr.Add(obj);
      }
      return arr.ToArray(typeObject) as object[];
    }

    public object[] GetAllObjects()
    {
      if (typeObject==null) return null;
      ArrayList arr=new ArrayList();
      foreach (DataRow row in Rows) {
        object obj=row[ObjectIdent];
        MethodInfo mi=obj.GetType().GetMethod("Clone",Type.EmptyTypes);
        if (mi!=null) obj=mi.Invoke(obj,null);
        UpdateChanged(obj,row);
        arr.Add(obj);
      }
      return arr.ToArray(typeObject) as object[];
    }

    private void UpdateChanged(object obj, DataRow row)
    {
      foreach (string strColumnName in ArrEditableColumns) {
        object objValue=row[strColumnName];
        if (objValue==DBNull.Value) objValue=null;
        try {
          SetPropValue2(obj,strColumnName,objValue);
        }
        catch (TargetInvocationException ee) {
          throw ee.InnerException;
        }
      }
    }

    private object GetPropValue2(object obj, string strName) {
      try {
        if (obj==null || obj==DBNull.Value) return DBNull.Value;
        int index=strName.IndexOf('.');
        if (index>0) {
          string strSec=strName.Substring(0,index);
          string strRest=strName.Substring(index+1);
          object objSec=GetPropValue2(obj,strSec);
          return GetPropValue2(objSec,strRest);
        }
        object objValue=ME.Ut.Obj.GetProperty(obj,strName);
        if (objValue==null) return DBNull.Value;
        return objValue;
      }
      catch (Exception ex) {
        if (ex.InnerException!=null) ex=ex.InnerException;
        ME.Ut.Message.Error(ex);
        return null;
      }
    }

    private void SetPropValue2(object obj,string strName,object objValue) {
      try {
        if (obj==null || obj==DBNull.Value) return;
        int index=strName.IndexOf('.');
        if (index>0) {
          string strSec=strName.Substring(0,index);
          string strRest=strName.Substring(index+1);
          object objSec=GetPropValue2(obj,strSec);
          SetPropValue2(objSec,strRest,objValue);
          return;
        }
        Type after_type=obj.GetType();
        PropertyInfo pi=after_type.GetProperty(strName);
        pi.SetValue(obj,objValue,null);
      }
      catch (TargetInvocationException ex) {
        // vnoreny exception
        ME.Ut.Message.Error(ex.InnerException.Message);
      }
      catch (Exception ex) {
        ME.Ut.Message.Error(ex);
      }
    }

    private bool IsChanged(DataRow row)
    {
      object obj=row[ObjectIdent];
      if (obj==null) return false;
      foreach (string strColumnName in ArrEditableColumns) {
        object objFromObject;
        object objFromData;
        objFromObject=Normalize(GetPropValue2(obj,strColumnName));
        objFromData=Normalize(row[strColumnName]);
        if (objFromObject is decimal && objFromData is string) { // jak je to mozny?
          decimal deco;
          if (ME.Ut.Obj.TryDecimal(objFromData.ToString(),out deco)) objFromData=deco;
        }
        if (objFromObject is int && objFromData is string) {
          if (ME.Ut.Text.IsPureInt(objFromData.ToString())) objFromData=int.Parse(objFromData.ToString());
        }
        if (!object.Equals(objFromObject,objFromData)) return true;
      }
      return false;
    }

    private object Normalize(object obj)
    {
      if (obj==DBNull.Value) return null;
      if (object.Equals(obj,"")) return null;
      return obj;
    }

    public void Clear()
    {
      EnterDesignMode();
      AddHiddenColumn(" ");
      FinishDesignMode();
    }

    public void ResumeLayout()
    {
      if (bExtendedMode) {
        ProcessExtendedMode();
        bExtendedMode=false;
      }
      base.ResumeLayout();
    }

    private void ProcessExtendedMode()
    {
      Debug.Assert(bExtendedMode);
      // do prazdne tabulky BeginLoadData prida radky bez hlaseni a nakonec ohlasi Reset, na nemz DataGrid
      // v Mono selze stejne jako u AddTableRow: plni se bez vazby
      bool bUnbound=DataTable.Rows.Count==0 && DataSource==DataView;
      if (bUnbound) DataSource=null;
      try {
        base.SuspendLayout();
        try {
          DataTable.BeginInit();
          try {
            DataTable.BeginLoadData();
            if (ColumnsChanged()) RemakeColumns();
            UpdateRows();
            if (!bSirkySloupcuNastaveny) LoadWidths();
            if (ME.Ut.Text.IsNotEmpty(Cache.Sort)) DataView.Sort=Cache.Sort;
          }
          finally {
            DataTable.EndLoadData();
          }
        }
        finally {
          DataTable.EndInit();
        }
      }
      finally {
        base.ResumeLayout();
        if (bUnbound) DataSource=DataView;
      }
    }

    private void RemakeColumns()
    {
      InitDataTable();
      foreach (DataGridColumnStyle column in Cache.ColumnStyles)
        tableStyle.GridColumnStyles.Add(column);
      foreach (DataColumn column in Cache.Columns) {
        DataTable.Columns.Add(column);
        if (!column.ReadOnly && ReadOnly) ReadOnly=false;
        if (!column.ReadOnly && column.ColumnName!=ObjectIdent) ArrEditableColumns.Add(column.ColumnName);
      }
      Debug.Assert(Cache.type!=null);
      AddObjectColumnInternal(Cache.type);
      FinishDesignModeInternal();
    }

    public void SuspendLayout()
    {
      bExtendedMode=false;
      Cache=null;
      base.SuspendLayout ();
    }

    public void SuspendLayoutEx()
    {
      bExtendedMode=true;
      Cache=new Cache();
      base.SuspendLayout ();
    }

    public void EnterDesignMode()
    {
      if (!bExtendedMode) InitDataTable();
    }

    private void InitDataTable()
    {
      if (tableStyle!=null) {
        foreach (DataGridColumnStyle cs in tableStyle.GridColumnStyles) {
          DataGridUniversalColumn uc=cs as DataGridUniversalColumn;
					if (uc != null) {
            uc.LooseFocus();
					}
        }
      }
      if (DataTable.Rows.Count>0) DataTable.Rows.Clear();
      if (DataTable.Columns.Count>0) DataTable.Columns.Clear();
      typeObject=null;
      nObjectColumnIndex=-1;
      TableStyles.Clear();
      tableStyle=new DataGridTableStyle();
      tableStyle.MappingName=DataTable.TableName;
      ArrEditableColumns.Clear();
      strOriginalSort=Sort;
      Sort=null;
      bDesignMode=true;
    }

    public void FinishDesignMode()
    {
      if (!bExtendedMode) {
        Debug.Assert(bDesignMode);
        FinishDesignModeInternal();
        bDesignMode=false;
      }
    }

    private void FinishDesignModeInternal()
    {
      TableStyles.Add(tableStyle);
      if (strOriginalSort!=null) {
        try {
          Sort=strOriginalSort;
        }
        catch (Exception) {
          //ignore
        }
      }
    }

    public void AddRow(params object[] arrObj) {
      AddRowObjects(arrObj);
    }

    private void UpdateRows() {
      Debug.Assert(bExtendedMode);
      SortedList arrOrig=new SortedList();
      foreach (DataRow row in DataTable.Rows) AddOrigRowToList(row,arrOrig);
      SortedList arrNew=new SortedList();
      foreach (object[] arrData in Cache.Rows) AddNewRowToList(arrData,arrNew);
      RemoveDeletedRows(arrOrig,arrNew);
      UpdateRowsValues(arrOrig,arrNew);
      AddNew(arrOrig);
    }

    private void RemoveDeletedRows(SortedList arrOrig, SortedList arrNew) {
      foreach (DictionaryEntry de in arrOrig) {
        int nID=(int)de.Key;
        if (!arrNew.ContainsKey(nID)) { //smazana
          DataRow row=de.Value as DataRow;
          DataTable.Rows.Remove(row);
        }
      }
    }

    private void UpdateRowsValues(SortedList arrOrig, SortedList arrNew) {
      foreach (DictionaryEntry de in arrOrig) {
        int nID=(int)de.Key;
        object[] arr=arrNew[nID] as object[];
        if (arr!=null) {
          DataRow row=de.Value as DataRow;
          UpdateRowValues(row,arr);
        }
      }
    }

    private void AddNew(SortedList arrOrig) {
      foreach (object[] arr in Cache.Rows) {
        int nID=GetIDFromData(arr);
        if (!(arrOrig[nID] is DataRow)) {
          AddTableRow(arr);
        }
      }
    }

    private DataRow CurrentRow {
      get {
        if (0<=CurrentRowIndex && CurrentRowIndex<DataTable.Rows.Count)
          return DataView[CurrentRowIndex].Row;
        else
          return null;
      }
    }

    // najde radek, resp. bunky, v nichz je uloZen objekt nID
    private DataRow FindRowByObjectID(int nID)
    {
      // nejdriv se koukne na aktualni radek
      DataRow row=CurrentRow;
      if (row!=null) {
        int nRowID=GetObjectID(row);
        if (nRowID==nID) return row;
      }
      // jinak se to vsechno projde
      foreach (DataRow rw in DataTable.Rows) {
        if (GetObjectID(rw)==nID) return rw;
      }
      return null;
    }

    public void UpdateRowValues(object objMain)
    {
      object[] arrData=GetDataArrayFromObject(objMain);
      UpdateRowValues(objMain,arrData);
    }

    public void UpdateRowValues(object objMain,object[] arrData)
    {
      if (arrData.Length!=DataTable.Columns.Count) throw new Exception("Počet prvků není shodný s počtem slouců");
      int id=GetIDFromObject(objMain);
      object objFromData=arrData[nObjectColumnIndex];
      if (objFromData==null) throw new Exception("Main object undefined");
      int idFromData=GetIDFromObject(objFromData);
      if (idFromData!=id) throw new Exception("Main object misdefined");
      DataRow row=FindRowByObjectID(id);
      if (row==null) throw new Exception("Nenalezen DataRow ID="+id.ToString());
      UpdateRowValues(row,arrData);
    }

    private void UpdateRowValues(DataRow row,object[] arrData)
    {
      for (int i=0;i<arrData.Length;i++) {
        object objValue=row[i];
        object objValueNew=arrData[i];
        if (i==nObjectColumnIndex
          || object.Equals(objValue,objValueNew)) continue;
        DataColumn dc=DataTable.Columns[i];
        bool bReadOnly=dc.ReadOnly;
        if (bReadOnly) dc.ReadOnly=false;
        row[i]=objValueNew;
        if (bReadOnly) dc.ReadOnly=true;
        int nChangedIdx=ArrChangedRows.IndexOfValue(row);
        if (nChangedIdx>=0) ArrChangedRows.RemoveAt(nChangedIdx);
      }
    }

    private void AddOrigRowToList(DataRow row, SortedList arrOrig) {
      int nID=GetObjectID(row);
      if (nID!=0) arrOrig.Add(nID,row);
    }

    private void AddNewRowToList(object[] arrData, SortedList arrOrig) {
      int nID=GetIDFromData(arrData);
      arrOrig[nID]=arrData;
    }

    private int GetIDFromData(object[] arrData) {
      object obj=arrData[nObjectColumnIndex];
      return GetIDFromObject(obj);
    }

    private int GetIDFromObject(object obj) {
      return (int) ME.Ut.Obj.GetProperty(obj,"ID");
    }

    private int GetObjectID(DataRow row)
    {
      object obj=GetObject(row);
      return GetIDFromObject(obj);
    }

    private object GetObject(DataRow row)
    {
      return row[ObjectIdent];
    }

    public void AddRowObjects(object[] arrObj)
    {
      if (typeObject!=null && nObjectColumnIndex>=0 && nObjectColumnIndex<arrObj.Length
        && DataTable.Rows.Count==0) {
        object objVal=arrObj[nObjectColumnIndex];
        if (objVal!=null && objVal.GetType().FullName!=typeObject.FullName) {
          Debug.Assert(false,"Typ sloupce "+ObjectIdent+" ("+typeObject.FullName+") není shodný s vkládaným typem("+objVal.GetType().FullName+")");
        }
      }
      if (bExtendedMode) {
        Cache.Rows.Add(arrObj);
      }
      else {
        AddTableRow(arrObj);
        if (!bSirkySloupcuNastaveny) {
          LoadWidths();
        }
      }
    }
    public void AddRows(ArrayList arrRows)
    {
      foreach (object[] arrData in arrRows) AddTableRow(arrData);
    }

    // DataGrid v Mono presune aktualni radek na prvni radek prazdneho seznamu driv, nez pro nej udela misto,
    // a selze (radky se neukazou, pozdejsi klik vyhodi IndexOutOfRange): prvni radek se pridava bez vazby
    private void AddTableRow(object[] arrObj)
    {
      bool bFirst=DataTable.Rows.Count==0 && DataSource==DataView;
      if (bFirst) DataSource=null;
      DataTable.Rows.Add(arrObj);
      if (bFirst) DataSource=DataView;
    }

    public ArrayList GetRowsArray()
    {
      ArrayList arr=new ArrayList();
      foreach (DataRow row in DataTable.Rows) arr.Add(row.ItemArray);
      return arr;
    }

    public void AddDataArray(object[] arrData)
    {
      foreach (object obj in arrData) AddDataObject(obj);
    }

    public void AddDataObject(object obj)
    {
      if (bExtendedMode) {
        int n=Cache.Columns.Count;
        object[] arrData=new object[n+1];
        for (int i=0;i<n;i++) {
          DataColumn column=Cache.Columns[i] as DataColumn;
          arrData[i]=this.GetPropValue2(obj,column.ColumnName);
        }
        arrData[n]=obj;
        AddRow(arrData);
      }
      else {
        object[] arrData=GetDataArrayFromObject(obj);
        AddRow(arrData);
      }
    }

    private object[] GetDataArrayFromObject(object obj)
    {
      int n=DataTable.Columns.Count;
      object[] arrData=new object[n];
      for (int i=0;i<n;i++) {
        DataColumn column=DataTable.Columns[i];
        if (column.ColumnName!=ObjectIdent) arrData[i]=GetPropValue2(obj,column.ColumnName);
          else arrData[i]=obj;
      }
      return arrData;
    }

    public void AddBoolColumn(string strName,bool bCanEdit)
    {
      AddBoolColumn(strName,strName,bCanEdit);
    }

    public void AddBoolColumn(string strName,string strHeaderText,bool bCanEdit)
    {
      AddDataColumn(strName,typeof(bool),bCanEdit,false);
      AddBoolStyleColumn(strName,strHeaderText,bCanEdit);
    }

    public void AddDateTimeColumn(string strName,int nWidth)
    {
      AddDateTimeColumn(strName,strName,nWidth,false);
    }

    public void AddDateTimeColumn(string strName,int nWidth,bool bCanEdit)
    {
      AddDateTimeColumn(strName,strName,nWidth,bCanEdit);
    }

    public void AddDateTimeColumn(string strName,string strHeaderText,int nWidth)
    {
      AddDataColumn(strName,typeof(DateTime),false,false);
      AddDateTimeStyleColumn(strName,strHeaderText,nWidth,false);
    }

    public void AddDateTimeColumn(string strName,string strHeaderText,int nWidth,bool bCanEdit)
    {
      AddDataColumn(strName,typeof(DateTime),bCanEdit,false);
      AddDateTimeStyleColumn(strName,strHeaderText,nWidth,bCanEdit);
    }

    public void AddTextColumn(string strName,int nWidth)
    {
      AddUniversalTextColumn(strName,strName,nWidth,false,true,HorizontalAlignment.Left);
    }

    public void AddTextColumn(string strName, int nWidth, HorizontalAlignment align)
    {
      AddUniversalTextColumn(strName, strName, nWidth, false, true, align);
    }

    public void AddTextColumn(string strName,int nWidth,bool bCanEdit)
    {
      AddUniversalTextColumn(strName,strName,nWidth,bCanEdit,true,HorizontalAlignment.Left);
    }

    public void AddTextColumn(string strName,int nWidth,bool bCanEdit,bool bAllowNull)
    {
      AddUniversalTextColumn(strName,strName,nWidth,bCanEdit,bAllowNull,HorizontalAlignment.Left);
    }

    public void AddTextColumn(string strName,int nWidth,bool bCanEdit,bool bAllowNull,HorizontalAlignment horizAlignment)
    {
      AddUniversalTextColumn(strName,strName,nWidth,bCanEdit,bAllowNull,horizAlignment);
    }

    public void AddTextColumn(string strName,string strHeaderText,int nWidth)
    {
      AddUniversalTextColumn(strName,strHeaderText,nWidth,false,true,HorizontalAlignment.Left);
    }

    public void AddTextColumn(string strName,string strHeaderText,int nWidth,bool bCanEdit,bool bAllowNull)
    {
      AddUniversalTextColumn(strName,strHeaderText,nWidth,bCanEdit,bAllowNull,HorizontalAlignment.Left);
    }

    public void AddTextColumn(string strName,string strHeaderText,int nWidth,bool bCanEdit,bool bAllowNull,HorizontalAlignment horizAlignment)
    {
      AddUniversalTextColumn(strName,strHeaderText,nWidth,bCanEdit,bAllowNull,horizAlignment);
    }

    public void AddUniversalTextColumn(string strName,string strHeaderText,int nWidth,bool bCanEdit,bool bAllowNull)
    {
      AddUniversalTextColumn(strName,strHeaderText,nWidth,bCanEdit,bAllowNull,HorizontalAlignment.Left);
    }

    public void AddUniversalTextColumn(string strName,string strHeaderText,int nWidth,bool bCanEdit,bool bAllowNull,HorizontalAlignment horizAlignment)
    {
      AddDataColumn(strName, typeof(string), bCanEdit, bAllowNull);
      AddUniversalStyleColumn(strName, strHeaderText, nWidth, bCanEdit, DataGridUniversalColumn.EditType.eTextBox, null, 0, horizAlignment);
    }

    public void AddUniversalBitmapColumn(string strName,string strHeaderText,int nWidth,bool bCanEdit,bool bAllowNull,int nPreferredHeight)
    {
      AddDataColumn(strName,typeof(IBitmapHolder),bCanEdit,bAllowNull);
			AddUniversalStyleColumn(strName,strHeaderText,nWidth,bCanEdit,DataGridUniversalColumn.EditType.eBitmap,null,nPreferredHeight, HorizontalAlignment.Center);
    }

    public void AddUniversalColumn(string strName,string strHeaderText,int nWidth,bool bCanEdit,bool bAllowNull,IGridUniversalFeedback feedback)
    {
      AddDataColumn(strName,typeof(string),bCanEdit,bAllowNull);
      AddUniversalStyleColumn(strName,strHeaderText,nWidth,bCanEdit,feedback);
    }

    public void AddUniversalColumn(string strName,string strHeaderText,int nWidth,bool bCanEdit,bool bAllowNull, DataGridUniversalColumn.EditType eType,string[] arrChoices)
    {
      AddDataColumn(strName,typeof(string),bCanEdit,bAllowNull);
			AddUniversalStyleColumn(strName,strHeaderText,nWidth,bCanEdit,eType,arrChoices, 0, HorizontalAlignment.Left);
    }

    public void AddIntColumn(string strName,int nWidth,bool bCanEdit,bool bAllowNull)
    {
      AddIntColumn(strName,strName,nWidth,bCanEdit,bAllowNull);
    }

    public void AddIntColumn(string strName,string strHeaderText,int nWidth,bool bCanEdit,bool bAllowNull)
    {
      AddDataColumn(strName,typeof(int),bCanEdit,bAllowNull);
      AddIntStyleColumn(strName,strHeaderText,nWidth,null,bCanEdit);
    }

    public void AddDecimalColumn(string strName,int nWidth,string strFormat)
    {
      AddDecimalColumn(strName,strName,nWidth,strFormat,false,true,HorizontalAlignment.Right);
    }

    public void AddDecimalColumn(string strName,int nWidth,string strFormat, HorizontalAlignment align)
    {
      AddDecimalColumn(strName,strName,nWidth,strFormat,false,true,align);
    }

    public void AddDecimalColumn(string strName,int nWidth,string strFormat,bool bCanEdit,bool bAllowNull)
    {
      AddDecimalColumn(strName,strName,nWidth,strFormat,bCanEdit,bAllowNull,HorizontalAlignment.Right);
    }

    public void AddDecimalColumn(string strName,string strHeaderText,int nWidth,string strFormat,bool bCanEdit,bool bAllowNull)
    {
      AddDecimalColumn(strName,strHeaderText,nWidth,strFormat,bCanEdit,bAllowNull,HorizontalAlignment.Right);
    }

    public void AddDecimalColumn(string strName,string strHeaderText,int nWidth,string strFormat,bool bCanEdit,bool bAllowNull, HorizontalAlignment align)
    {
      AddDataColumn(strName,typeof(decimal),bCanEdit,bAllowNull);
      AddDecimalStyleColumn(strName,strHeaderText,nWidth,strFormat,bCanEdit,align);
    }

    public void AddHiddenObjectColumn()
    {
      AddDataColumn(ObjectIdent,typeof(object),false,true);
    }

    public void AddHiddenColumn(string strName)
    {
      AddDataColumn(strName,typeof(object),false,true);
    }

    public void AddObjectColumn(Type type)
    {
      if (bExtendedMode) {
        Debug.Assert(Cache.type==null);
        Cache.type=type;
      }
      else {
        AddObjectColumnInternal(type);
      }
    }

    private void AddObjectColumnInternal(Type type)
    {
      Debug.Assert(typeObject==null);
      typeObject=type;
      AddDataColumnInternal(false,ObjectIdent,type,true,true);
      nObjectColumnIndex=DataTable.Columns.Count-1;
    }

    public DataColumn GetColumn(string strName)
    {
      return DataTable.Columns[strName];
    }

    private void AddDataColumn(string strName,Type type,bool bCanEdit,bool bAllowNull)
    {
      AddDataColumnInternal(bExtendedMode,strName,type,bCanEdit,bAllowNull);
    }

    private void AddDataColumnInternal(bool bExtMode, string strName,Type type,bool bCanEdit,bool bAllowNull)
    {
      if (!bCanEdit) bAllowNull=true;
      DataColumn column=new DataColumn(strName,type);
      column.ReadOnly=!bCanEdit;
      column.AllowDBNull=bAllowNull;
      if (!bExtMode) {
        DataTable.Columns.Add(column);
        if (bCanEdit && ReadOnly) ReadOnly=false;
        if (bCanEdit && strName!=ObjectIdent) ArrEditableColumns.Add(strName);
      }
      else Cache.Columns.Add(column);
    }

    private bool ColumnsChanged()
    {
      if (tableStyle==null || tableStyle.GridColumnStyles.Count!=Cache.ColumnStyles.Count) return true;
      for (int i=0;i<Cache.ColumnStyles.Count;i++) {
        DataGridColumnStyle csOrig=tableStyle.GridColumnStyles[i];
        DataGridColumnStyle csNew=Cache.ColumnStyles[i] as DataGridColumnStyle;
        if (!ColumnStyleEquals(csOrig,csNew)) return true;
      }
      return false;
    }

    private bool ColumnStyleEquals(DataGridColumnStyle a,DataGridColumnStyle b)
    {
      if (a.Alignment!=b.Alignment
        || a.HeaderText!=b.HeaderText
        || a.MappingName!=b.MappingName
        || a.NullText!=b.NullText
        || a.ReadOnly!=b.ReadOnly) return false;
      DataGridBoolColumn bca =a as DataGridBoolColumn;
      DataGridBoolColumn bcb =b as DataGridBoolColumn;
      if (bca!=null &&bcb!=null) {
        if (bca.AllowNull!=bcb.AllowNull) return false;
      }
      DataGridUniversalColumn uca=a as DataGridUniversalColumn;
      DataGridUniversalColumn ucb=b as DataGridUniversalColumn;
      if (uca!=null && ucb!=null) {
        if (uca.Format!=ucb.Format) return false;
      }
      return true;
    }

    private void AddBoolStyleColumn(string strName, string strHeaderText, bool bCanEdit)
    {
      DataGridBoolColumn col=new DataGridBoolColumn();
      col.HeaderText=strHeaderText;
      col.MappingName=strName;
      col.ReadOnly=!bCanEdit;
      col.AllowNull=false;
      if (bExtendedMode) Cache.ColumnStyles.Add(col);
        else tableStyle.GridColumnStyles.Add(col);
    }

    private void AddDateTimeStyleColumn(string strName, string strHeaderText, int nWidth, bool bCanEdit)
    {
      DataGridUniversalColumn col=new DataGridUniversalColumn(this,null,0,HorizontalAlignment.Left);
      col.HeaderText=strHeaderText;
      col.MappingName=strName;
      col.NullText="";
      col.Width=nWidth;
      col.ReadOnly=!bCanEdit;
      col.Alignment=HorizontalAlignment.Right;
      if (bExtendedMode) Cache.ColumnStyles.Add(col);
        else tableStyle.GridColumnStyles.Add(col);
    }

    private void AddUniversalStyleColumn(string strName, string strHeaderText, int nWidth, bool bCanEdit, IGridUniversalFeedback feedback)
    {
      DataGridUniversalColumn col=new DataGridUniversalColumn(this,feedback,0,HorizontalAlignment.Left);
      col.HeaderText=strHeaderText;
      col.MappingName=strName;
      col.NullText="";
      col.Width=nWidth;
      col.ReadOnly=!bCanEdit;
      if (bExtendedMode) Cache.ColumnStyles.Add(col);
        else tableStyle.GridColumnStyles.Add(col);
    }

    private void AddUniversalStyleColumn(string strName,string strHeaderText,int nWidth,bool bCanEdit,DataGridUniversalColumn.EditType typDefault, string[] arrChoices, int nPreferredHeight, HorizontalAlignment horizAlignment)
    {
      DataGridUniversalColumn col=new DataGridUniversalColumn(this,typDefault,arrChoices, nPreferredHeight, horizAlignment);
      col.HeaderText=strHeaderText;
      col.MappingName=strName;
      col.NullText="";
      col.Width=nWidth;
      col.ReadOnly=!bCanEdit;
      if (bExtendedMode) Cache.ColumnStyles.Add(col);
        else tableStyle.GridColumnStyles.Add(col);
    }

    public void Commit()
    {
      foreach (DataGridColumnStyle cs in tableStyle.GridColumnStyles) {
        DataGridUniversalColumn uc=cs as DataGridUniversalColumn;
        if (uc!=null) uc.CommitMe();
      }
    }

    private void AddIntStyleColumn(string strName,string strHeaderText,int nWidth,string strFormat,bool bCanEdit)
    {
      DataGridUniversalColumn col=new DataGridUniversalColumn(this,null,0,HorizontalAlignment.Right);
      col.HeaderText=strHeaderText;
      col.MappingName=strName;
      col.NullText="";
      col.Width=nWidth;
      col.ReadOnly=!bCanEdit;
      col.Alignment=HorizontalAlignment.Right;
      if (strFormat!=null) col.Format=strFormat;
      if (bExtendedMode) Cache.ColumnStyles.Add(col);
        else tableStyle.GridColumnStyles.Add(col);
    }

    private void AddDecimalStyleColumn(string strName,string strHeaderText,int nWidth,string strFormat,bool bCanEdit, HorizontalAlignment align)
    {
      DataGridUniversalColumn col=new DataGridUniversalColumn(this,null,0,HorizontalAlignment.Right);
      col.HeaderText=strHeaderText;
      col.MappingName=strName;
      col.NullText="";
      col.Width=nWidth;
      col.ReadOnly=!bCanEdit;
      col.Alignment=align;
      if (strFormat!=null) col.Format=strFormat;
      if (bExtendedMode) Cache.ColumnStyles.Add(col);
        else tableStyle.GridColumnStyles.Add(col);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown (e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp (e);
    }

    public object GetObject(MouseEventArgs e)
    {
      HitTestInfo hit=this.HitTest(e.X,e.Y);
      if (hit.Row>=0 && hit.Column>=0) {
        return this[hit.Row];
      }
      return null;
    }

    public DataGridColumnStyle GetColumnStyle(MouseEventArgs e)
    {
      HitTestInfo hit=this.HitTest(e.X,e.Y);
      if (hit.Row>=0 && hit.Column>=0) {
        return tableStyle.GridColumnStyles[hit.Column];
      }
      return null;
    }

    public Point GetMousePoint(MouseEventArgs e)
    {
      Point point=new Point(e.X,e.Y);
      return point;
    }

    private void DataGridView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      try {
        if(e.Button == MouseButtons.Right) {
          HitTestInfo hit=this.HitTest(e.X,e.Y);
          if (hit.Row>=0 && hit.Column>=0) {
            object objPositioned=this[hit.Row];
            DataGridColumnStyle cs=this.tableStyle.GridColumnStyles[hit.Column];
          }
        }
      }
      catch (Exception ex) {
#if DEBUG
        Debug.WriteLine(ex);
#endif
      }
    }

  }
}
