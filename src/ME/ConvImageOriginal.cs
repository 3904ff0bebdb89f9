/*
 * Grid converter that marks its column as an image column and draws an ImageOriginal cell value as
 * a bitmap of the size the grid asks for.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using FentaNex.Sys;
using FentaNex.IO;
using FentaNex.Drawing;
using FentaNex.Windows.Forms.DataGrid;
using ME.EShop.DataEx;

namespace ME
{
    public class ConvImageOriginal : FentaNex.Windows.Forms.DataGrid.ConvBaseTyped<ImageOriginal>
    {
        public override ImageOriginal ConvertBack(Object obj) => null;
        public override Boolean ValidateType(Object objValue) => false;
        public override DataGridViewContentAlignment Align => DataGridViewContentAlignment.MiddleRight;
        public override Boolean IsImage => true;

        /// <summary>
        /// Renders through CreateBitmap at the requested width and height; null or a value of any
        /// other type gives no bitmap.
        /// </summary>
        public override Bitmap GetBitmap(Object obj, Int32 nWidth, Int32 nHeight)
        {
            ImageOriginal im = obj as ImageOriginal;
            if (im != null) return im.CreateBitmap(new Size(nWidth, nHeight));
            return null;
        }
    }
}
