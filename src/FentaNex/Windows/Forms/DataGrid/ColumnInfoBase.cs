/*
 * Gives grid columns a type-independent face, so the bridge and the data store can read, write,
 * validate, convert and sort columns of any value type through object-typed members. It also ties
 * each column description to its DataGridViewColumn and its owning bridge.
 */
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FentaNex.Windows.Forms.DataGrid
{
    public abstract class ColumnInfoBase<TDataObject> where TDataObject : class, FentaNex.Sys.IHasID
    {
        public enum ETyp { Text, Int, Decimal, DateTime, Bool, Long }

        protected Bridge<TDataObject> Bridge { get; }

        /// <summary>
        /// ColumnIdent, ReadOnly, ColumnIndex and Width read through to the DataGridViewColumn each
        /// time, so they reflect the grid column's current state; Typ, Title and AllowNull are
        /// plain fields.
        /// </summary>
        public string ColumnIdent => Column.Name;
        public bool ReadOnly => Column.ReadOnly;

        public int ColumnIndex => Column.Index;
        public ETyp Typ;
        public DataGridViewColumn Column;
        public string Title { get; set; }
        public int Width { get => Column.Width; set => Column.Width = value; }
        public bool AllowNull;

        public abstract object GetValueFromObject(TDataObject obj);
        public abstract void SetValueToObject(TDataObject obj, object objValue);
        public abstract bool ValidateCellUserDef(object objValue);
        public abstract bool ValidateCellType(object objValue);
        public abstract object GetValueFromString(object obj);
        public abstract bool IsSetValueToObjectDefined { get; }
        public abstract bool JePovolenaHodnota(object obj);
        public abstract object[] GetPovoleneHodnoty();
        public abstract void OnCellChanged(DataGridViewRow row, object obj);

        // vraci seznam indexu v DataObjektu
        public abstract List<int> CreateObjectIndexByGridRow(IEnumerable<DataObjectShell<TDataObject>> arrData, bool bDesc);

        public abstract bool IsImage { get; }
        public abstract Bitmap GetBitmap(object obj, int nWidth, int nHeight);
        public abstract object ConvertValueToScreen(object val);
        public ColumnInfoBase(Bridge<TDataObject> bridge, DataGridViewColumn column)
        {
            Bridge = bridge;
            Column = column;
        }
        /// <summary>
        /// Because the parameterless constructor is private, derived classes must call the
        /// two-argument constructor.
        /// </summary>
        private ColumnInfoBase() {}
    }

}
