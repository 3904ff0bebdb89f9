/*
 * Grid converter that shows a CiselnikDPH cell value as its ProcentoDPH, aligned to the right.
 */
using FentaNex.Windows.Forms.DataGrid;

using System;
using ME.EShop.DataEx;
using System.Windows.Forms;

namespace ME
{
    public class ConvCiselnikDPH : FentaNex.Windows.Forms.DataGrid.ConvBaseTyped<ME.EShop.DataEx.CiselnikDPH>
    {
        public override ME.EShop.DataEx.CiselnikDPH ConvertBack(Object obj) => Convert(obj);
        public override Boolean ValidateType(Object objValue) => ValidateCiselnikDPH(objValue);
        public override DataGridViewContentAlignment Align { get { return DataGridViewContentAlignment.MiddleRight; } }

        public override Object ConvertValueToScreen(Object obj)
        {
            // Null passes through unchanged. A non-null value of another type makes the cast yield
            // null, and reading ProcentoDPH then throws.
            if (obj == null) return obj;

            EShop.DataEx.CiselnikDPH ciselnikDPH = obj as EShop.DataEx.CiselnikDPH;

            return ciselnikDPH.ProcentoDPH;
        }

        private Boolean ValidateCiselnikDPH(Object a)
        {
            return false;
        }

        private ME.EShop.DataEx.CiselnikDPH Convert(Object a)
        {
            return null;
        }

    }
}
