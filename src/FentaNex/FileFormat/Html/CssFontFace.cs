/*
 * Reads a parsed CSS @font-face rule into a font family, a numeric weight and a style value.
 * LoadFromStyle first checks that one of the selector units is named @font-face. It then copies
 * font-family as it is, turns keyword weights into numbers before parsing them, and maps
 * font-style keywords onto EFontStyle.
 */
using FentaNex.FileFormat.Css;
using FentaNex.Sys;
using System;
using System.Linq;

namespace FentaNex.FileFormat.Html
{
    public class CssFontFace
    {
        public String FontFamily { get; set; }
        public Int32? FontWeight { get; set; }
        public Html.CssFontFace.EFontStyle FontStyle { get; set; } = EFontStyle.Normal;
        public void LoadFromStyle(Style style)
        {
            // The name check ignores case. A style with no @font-face unit throws
            // ArgumentOutOfRangeException before any property is touched.
            if (!style.Selector.SelectorUnits.Any(a => a.Name.EqualsNoCase("@font-face")))
                throw new ArgumentOutOfRangeException("Toto není @font-style");

            FontFamily = style.Properties["font-family"];

            string strWeigth = style.Properties["font-weight"];

            // Only the keywords "normal" (400) and "bold" (700) are rewritten, in any case. A
            // value such as "600" passes through unchanged and is parsed below.
            switch (strWeigth.ToLowerSafe())
            {
                case "normal": strWeigth = "400";break;
                case "bold":strWeigth = "700";break;
            }
            // A weight that does not parse, such as "lighter", leaves FontWeight as it was: null
            // on a new instance, or the earlier value if the object is loaded again.
            if (strWeigth.IsNotEmptyTrim())
            {
                
                int n;
                if (Int32.TryParse(strWeigth, out n))
                    FontWeight = n;
            }
            String strFontStyle = style.Properties["font-style"];
            // Unmatched values, including "normal", leave FontStyle unchanged. It therefore stays
            // Normal only on a fresh instance.
            switch (strFontStyle.ToLowerSafe())
            {
                case "bold":
                    this.FontStyle = Html.CssFontFace.EFontStyle.Bold;
                    break;
                case "oblique":
                    this.FontStyle = Html.CssFontFace.EFontStyle.Oblique;
                    break;
                case "italic":
                    this.FontStyle = Html.CssFontFace.EFontStyle.Italic;
                    break;
                default:
                    break;

            }
        }
        public enum EFontStyle
        {
            Normal,
            Bold,
            Oblique,
            Italic
        }
    }
}
