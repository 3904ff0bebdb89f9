/*
 * Grid converter for Url values. A cell shows the object's URL text, and text converted back is
 * looked up as a Url in the data manager passed to the constructor.
 */
using FentaNex.Windows.Forms.DataGrid;
using ME.EShop.DataEx;
using System;
using System.Windows.Forms;
namespace ME
{
    public class ConvUrl : FentaNex.Windows.Forms.DataGrid.ConvBaseTyped<EShop.DataEx.Url>
    {
        private ME.EShop.Common.IDataManager DataSource { get; }
        public ConvUrl(ME.EShop.Common.IDataManager dataSource)
        {
            DataSource = dataSource;
        }

        public override EShop.DataEx.Url ConvertBack(Object obj) => Convert(obj);
        public override Boolean ValidateType(Object objValue) => ValidateUrl(objValue);
        public override DataGridViewContentAlignment Align { get { return DataGridViewContentAlignment.MiddleRight; } }

        public override Object ConvertValueToScreen(Object obj)
        {
            // Null passes through unchanged. A non-null value that is not a Url makes the cast
            // yield null, and reading URL then throws.
            if (obj == null) return obj;

            EShop.DataEx.Url urlObj = obj as EShop.DataEx.Url;

            return urlObj.URL;
        }

        private Boolean ValidateUrl(Object a)
        {
            return false;
        }

        /// <summary>
        /// Only strings are looked up, through Url.FindByURL against DataSource; any other input
        /// gives null.
        /// </summary>
        private EShop.DataEx.Url Convert(Object obj)
        {
            String strVal = obj as String;
            if (strVal == null) return null;

            return EShop.DataEx.Url.FindByURL(strVal, DataSource);
        }
    }
}
