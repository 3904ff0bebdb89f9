/*
 * Describes one typed grid column: it reads and writes column values on data objects, converts
 * between screen values and typed values, checks allowed values, and builds the row order for
 * sorting. Most of its behavior comes from optional delegates set by the caller. When the getter
 * or setter delegate is missing, it falls back to the owning bridge. The type converter chosen for
 * ThisType drives alignment, conversion, type validation and image handling.
 */
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FentaNex.Windows.Forms.DataGrid
{
    // ThisType = hodnota ve sloupci
    public class ColumnInfo<TDataObject, ThisType> : ColumnInfoBase<TDataObject>
                                                     where TDataObject : class, FentaNex.Sys.IHasID
    {
        public Func<TDataObject, ThisType> FunGetValueFromObject { get; set; }
        public Action<TDataObject, ThisType> FunSetValueToObject { get; set; }
        public Func<object, bool> FunValidateUserDef { get; set; }
        public Mnozina<ThisType> PovoleneHodnoty { get; set; }
        public Action<DataGridViewRow, ThisType> FceCellChanged { get; set; }
        public ConvBaseTyped<ThisType> TypeConverter { get; protected set; }
        public override bool IsImage => TypeConverter.IsImage;
        public string HeaderText => Column.HeaderText;

        public ColumnInfo(Bridge<TDataObject> bridge, DataGridViewColumn Column) : base(bridge, Column)
        {
            // The converter is fixed per ThisType when the column is constructed, and the column's
            // alignment is taken from it immediately.
            TypeConverter = ConvBase.GetConverter<ThisType>();
           Column.DefaultCellStyle.Alignment = TypeConverter.Align;
        }

        public override Bitmap GetBitmap(object img, int nWidth, int nHeight)
            => TypeConverter.GetBitmap(img, nWidth, nHeight);

        /// <summary>
        /// For each shell, the current value in this column is converted back and typed, paired
        /// with the shell's position, and the pairs are sorted by value. Example: values 5, 2 and 9
        /// sorted ascending give [1, 0, 2], so grid row 0 shows the shell at position 1. A null
        /// value becomes default(ThisType), so for int it sorts together with zeros.
        /// </summary>
        public override List<int> CreateObjectIndexByGridRow(IEnumerable<DataObjectShell<TDataObject>> arrData, bool bDesc)
        {
            List<SortInfo> sortInfo = new List<SortInfo>();

            int nObjectIndex = 0;
            foreach (var item in arrData)
            {
                object objValue     = item.CurrentValue(Column.Index);
                object valueFromStr = GetValueFromString(objValue);
                SortInfo si = new SortInfo() { Value = ObjectToThisType(valueFromStr),  Index = nObjectIndex };
                sortInfo.Add(si);
                nObjectIndex++;
            }

            var listSortedInfo = bDesc ? sortInfo.GetSortDesc(a => a.Value)
                                       : sortInfo.GetSortAsc(a => a.Value);

            return listSortedInfo.Select(a => a.Index).ToList();
        }

        public override bool IsSetValueToObjectDefined => FunSetValueToObject != null;

        /// <summary>
        /// Returns an empty array, not null, when no allowed set is defined.
        /// </summary>
        public override object[] GetPovoleneHodnoty()
        => PovoleneHodnoty != null ? PovoleneHodnoty.Cast<object>().ToArray() : new object[0];

        public override object ConvertValueToScreen(object val)
                                => TypeConverter.ConvertValueToScreen(val);

        /// <summary>
        /// Returns true when there is no allowed set, or when the value is null or an empty string
        /// and AllowNull is set; otherwise the value must be in PovoleneHodnoty. Example: with the
        /// set {1, 2} and AllowNull false, the value 2 gives true and 3 gives false.
        /// </summary>
        public override bool JePovolenaHodnota(object obj)
            => !(PovoleneHodnoty != null && (!obj.IsNullOrEmptyString() || !AllowNull))
               || PovoleneHodnoty.Contains((ThisType)obj);

        public override object GetValueFromString(object obj) => obj != null ? TypeConverter.ConvertBack(obj) : null;

        public override object GetValueFromObject(TDataObject obj)
            => FunGetValueFromObject != null ? FunGetValueFromObject(obj) : Bridge.GetValueFromObject(obj, this);

        /// <summary>
        /// The delegate path converts the value with ConvertBack first, while the bridge fallback
        /// receives the raw value.
        /// </summary>
        public override void SetValueToObject(TDataObject obj, object objValue)
        {
            if (FunSetValueToObject != null)
                FunSetValueToObject(obj, TypeConverter.ConvertBack(objValue));
            else
                Bridge.SetValueToObject(obj, this, objValue);
        }

        public override bool ValidateCellType(object objValue) => TypeConverter.ValidateType(objValue);

        /// <summary>
        /// Without FunValidateUserDef this returns false.
        /// </summary>
        public override bool ValidateCellUserDef(object objValue) => FunValidateUserDef != null && FunValidateUserDef(objValue);

        public override void OnCellChanged(DataGridViewRow row, object obj)
        {
            if (FceCellChanged != null)
            {
                var val = ObjectToThisType(obj);
                FceCellChanged?.Invoke(row, val);
            }
        }

        /// <summary>
        /// Null gives default(ThisType); any other value is cast directly, so a boxed value must
        /// already be exactly ThisType to unbox.
        /// </summary>
        private ThisType ObjectToThisType(object obj) => obj == null ? default(ThisType) : (ThisType)obj;

        public class SortInfo
        {
            public ThisType Value;
            public int Index;
        }
    }

}
