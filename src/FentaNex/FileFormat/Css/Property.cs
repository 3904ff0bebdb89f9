/*
 * Holds CSS property name/value pairs and parses colour values out of them. Property.Color and
 * Style.Color both call PropertyParser.ParseColor, which sends "#..." values to ParseColorHash and
 * function-style values through FunctionCall.CreateFromText. Of the functions, only rgba is turned
 * into a Color, and unrecognised forms give null.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;

namespace FentaNex.FileFormat.Css
{
    [System.Diagnostics.DebuggerDisplay("{DebugText}")]
    public class Property 
    {
        public string DebugText => Name + ": " + Value;

        public string Name { get; set; }
        public string Value { get; set; }
        
        /// <summary>
        /// Parsed again on every read; nothing is cached.
        /// </summary>
        public Color? Color => PropertyParser.ParseColor(Value);

        internal  void Load(string strName, string strValue)
        {
            Name = strName;
            Value = strValue;
        }
    }

    public class PropertyParser 
    {
        private class FunctionCall
        {
            public string FunctionName { get; }
            public string[] Params { get; }

            private FunctionCall(string strName, string[] arrParams)
            {
                FunctionName = strName;
                Params = arrParams;
            }

            public static FunctionCall CreateFromText( string strText)
            {                
                strText = strText.Trim();
                // E.g. "rgba(255, 0, 0, 0.5)" gives name "rgba" and four parameters; the first ')'
                // must be the last character, so nested or trailing text yields null.
                int iStart1 = strText.IndexOf("(");
                int iStart2 = strText.IndexOf(")");
                if (!(iStart1 >= 0 && iStart2 >= 0 && iStart2 >= iStart1)) return null;
                if (!(iStart2 + 1 == strText.Length)) return null;

                string strFcName = strText.Substring(0, iStart1).TrimSafe();               
                string strValues = strText.Substring(iStart1 + 1, iStart2 - iStart1-1);

                // Only letters are allowed in the name, so "rgb2(...)" is rejected; an empty name
                // passes.
                if (strFcName.Any(a => !a.IsLetter())) return null;

                string[] arrValues = strValues.SplitToSectionsTrim(",");

                return new FunctionCall(strFcName, arrValues);
            }
        }

        public static Color? ParseColor(string strValue)
        {
            if (strValue.IsEmptyTrim()) return null;

            if (strValue.StartsWith("#"))
            {
                return ParseColorHash(strValue);
            }

            // Anything else, including named colours such as "red", must parse as a function call,
            // or null comes back.
            FunctionCall fnCall = FunctionCall.CreateFromText(strValue);
            if (fnCall == null) 
            {
                Debug.WriteLine("ERR: "+strValue);
                return null;
            }

            switch (fnCall.FunctionName.ToLowerSafe())
            {
                case "rgba":
                    return CreateRgbaColor(fnCall);
            }
            Debug.WriteLine("NOT IMPL");
            return null;
        }

        private static Color? CreateRgbaColor(FunctionCall funcCall)
        {
            if (!funcCall.FunctionName.EqualsNoCase("rgba")) throw new ArgumentException();
            if (funcCall.Params.Length != 4) return null;

            decimal?[] arrDecVals = funcCall.Params.Select(a => ParseDecimalSafe(a)).ToArray();
            if (arrDecVals.Any(a => !a.HasValue)) return null;

            // Alpha is scaled from 0–1 with Math.Round on decimal, which rounds halves to even:
            // 0.5 gives 127.5, then 128. The channels are cast, so 12.7 becomes 12, and values
            // outside 0–255 make Color.FromArgb throw.
            Color res = Color.FromArgb(
                (int)Math.Round(arrDecVals[3].Value*255),
                (int)arrDecVals[0].Value,
                (int)arrDecVals[1].Value,
                (int)arrDecVals[2].Value);

            return res;
        }

        private static decimal? ParseDecimalSafe(string strValue)
        {
            decimal val;
            // NumberStyles.Any with Culture.enUS accepts "0.5" with a dot decimal point and
            // surrounding spaces.
            if (decimal.TryParse(strValue, System.Globalization.NumberStyles.Any, Culture.enUS, out val)) return val;
            else return null;
        }

        private static Color? ParseColorHash(string strFullValue)
        {
            if (!strFullValue.StartsWith("#")) throw new ArgumentException();

            string strValue = strFullValue.Substring(1);
            // Three-digit shorthand doubles each digit, so "#f80" becomes "ff8800".
            if (strValue.Length == 3) 
            {
                char[] arr = new char[6];
                arr[0] = strValue[0];
                arr[1] = strValue[0];
                arr[2] = strValue[1];
                arr[3] = strValue[1];
                arr[4] = strValue[2];
                arr[5] = strValue[2];
                strValue = new string(arr);
            }
            // Any other length, such as an eight-digit value with alpha, gives null.
            if (strValue.Length != 6) return null;

            string strR = strValue.Substring(0, 2);
            string strG = strValue.Substring(2, 2);
            string strB = strValue.Substring(4, 2);

            byte r = strR.HexToBytes()[0];
            byte g = strG.HexToBytes()[0];
            byte b = strB.HexToBytes()[0];

            return Color.FromArgb(r, g, b);
        }
    }


	
}
