/*
 * Converts between #RRGGBB strings and System.Drawing.Color, checks that form, and strips a fixed
 * placeholder from stylesheet text. Only the six-digit form is accepted here; three-digit
 * shorthand is handled by PropertyParser.
 */
using System;
using FentaNex.Sys;
using System.Drawing;

namespace FentaNex.FileFormat.Css
{
    public static class CssUtils
    {
        public static string RemoveOldJunkFromCss(string strCssData)
        {
            return strCssData.Replace("%%[URLPrefix]%%", "");
        }

        public static bool IsItValidCssColor(string strColor)
        {
            // Exactly seven characters are required, '#' plus six hex digits, so both "#fff" and
            // "#ffffff80" fail.
            if (strColor == null || strColor.Length != 7) return false;
            if (strColor[0] != '#') return false;
            for (int i = 1; i < 7; i++) 
            {
                if (!strColor[i].IsHexadecimal()) return false;
            }
            return true;
        }

        public static Color GetColorFromCssFormat(string strColor)
        {
            if (strColor == null || strColor.Length != 7) throw new ExceptionMessage(strColor + " není barva ve formátu CSS");

            if (strColor[0] != '#') throw new ExceptionMessage(strColor + " není barva ve formátu CSS");
            // Each channel is high digit times 16 plus low digit, e.g. "#1A2B3C" gives R = 1*16 +
            // 10 = 26. Only the length and the '#' are checked above, not the digits.
            int R = (CharExtensions.HexCharValue(strColor[1]) * 16) + CharExtensions.HexCharValue(strColor[2]);
            int G = (CharExtensions.HexCharValue(strColor[3]) * 16) + CharExtensions.HexCharValue(strColor[4]);
            int B = (CharExtensions.HexCharValue(strColor[5]) * 16) + CharExtensions.HexCharValue(strColor[6]);           
            return Color.FromArgb(R,G,B);
        }

        public static string ColorToCssFormat(Color color)
        {
            // Alpha is dropped; only R, G and B are written.
            return "#" + color.R.ToHex(2) + color.G.ToHex(2) + color.B.ToHex(2);
        }

    }
}
