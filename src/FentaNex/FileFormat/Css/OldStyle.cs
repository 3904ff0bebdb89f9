/*
 * Holds an inline style declaration as name/value pairs, with width and height kept in their own
 * properties and everything else in a dictionary. Init parses a "name: value; ..." string through
 * Store, the indexer reads and writes through GetValue and Store, and ToString rebuilds the
 * string. The pixel properties convert through OldUnits, so setting WidthPx rewrites Width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FentaNex.Collections.Generic;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Css
{
    public class OldStyle
    {
        public string Width { get; set; }
        public string Height { get; set; }

        public decimal? WidthPx
        {
            get { return OldUnits.GetValueInPixels(Width); }
            set { Width = OldUnits.AddPx(value); }
        }

        public decimal? HeightPx
        {
            get { return OldUnits.GetValueInPixels(Height); }
            set { Height = OldUnits.AddPx(value); }
        }

        public string this[string strName]
        {
            get { return GetValue(strName); }
            set { Store(strName, value); }
        }

        public string CssString => this.ToString();

        /// <summary>
        /// Keys are stored lowercase; width and height never land here.
        /// </summary>
        private SafeDictionary<string, string> Data { get; } = new SafeDictionary<string, string>();

        public OldStyle()
        {
        }

        public void Init(string strStyleString)
        {
            // Clearing first means values from an earlier Init or assignment do not survive a
            // reload.
            Clear();
            if (strStyleString.IsEmptyTrim()) return;

            string[] arrSections = strStyleString.Split(';').Select(a => a.Trim()).Where(a => a.IsNotEmptyTrim()).ToArray();
            foreach (string strSect in arrSections)
            {
                string[] arrNamVal = strSect.Split(':').Select(a => a.Trim()).ToArray();
                // A section with no colon, or with a second colon such as in a URL, does not split
                // into two parts and is dropped.
                if (arrNamVal.Length != 2) 
                {
                    continue;
                }
                Store(arrNamVal[0], arrNamVal[1]);
            }
        }

        public void Clear()
        {
            Data.Clear();
            Width = null;
            Height = null;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Width and height come first, then the other pairs in dictionary order, each followed
            // by "; ", e.g. "width: 10px; color: red; ".
            if (Width != null) sb.Append("width: " + Width + "; ");
            if (Height != null) sb.Append("height: " + Height + "; ");

            foreach (KeyValuePair<string, string> t in Data)
            {
                sb.Append(t.Key + ": " + t.Value + "; ");
            }

            string strResult = sb.ToString();
            // An empty result is returned as null, not as an empty string.
            if (strResult.IsNotEmpty()) return strResult;
            else return null;
        }

        private void Store(string strKey, string strValue)
        {
            // Lowercasing makes "Width" and "width" the same key for both Init and the indexer.
            strKey = strKey.ToLower();
            switch (strKey)
            {
                case "width":
                    Width = strValue;
                    break;
                case "height":
                    Height = strValue;
                    break;
                default:
                    Data[strKey] = strValue;
                    break;
            }
        }

        private string GetValue(string strKey)
        {
            strKey = strKey.ToLower();
            switch (strKey)
            {
                case "width":
                    return this.Width;
                case "height":
                    return this.Height;
                default:
                    return Data[strKey];
            }
        }

    }
}
