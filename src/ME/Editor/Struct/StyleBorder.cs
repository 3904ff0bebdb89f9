/*
 * Holds the border style, width and color for each of four sides, plus margin, padding,
 * border-collapse and a two-valued border spacing, for a group of HTML elements edited together.
 * LoadDataFrom fills the fields from the CSS values the elements share, and SaveDataTo writes them
 * back through the Save helpers and then calls OptimizeStyle on each element. Four-entry arrays
 * are indexed top, right, bottom, left, as LoadDataFrom fills them. A negative number,
 * LineStyle.Undefined or a null color marks a value that is unknown, and the save helpers skip it
 * or write nothing definite for it. The IsSingle, GetSingle and SetSingle members let callers
 * treat all four sides as one value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Diagnostics;
using mshtml;
using ME.Ut;
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.Html;
namespace ME.Editor.Struct
{
    public class StyleBorder
    {
        /// <summary>
        /// Undefined (-1) marks a style that is unknown; LineStyleEnumToStr turns it into null,
        /// while None becomes the CSS keyword "none".
        /// </summary>
        public enum LineStyle { Undefined = -1, None = 0, Solid, Dotted, Dashed, Double, Groove, Ridge, Inset, Outset }
        public enum BorderCollapse { Collapse = 0, Separate }

        /// <summary>
        /// Index order is top, right, bottom, left; IsSingleStyle compares all four entries.
        /// </summary>
        public LineStyle[] BorderStyle { get; private set; } = new LineStyle[4];
        /// <summary>
        /// A value of -1 means the width is unknown; SaveBorder and SaveBorderWidth write only
        /// values that are zero or more.
        /// </summary>
        public decimal[] BorderWidth { get; private set; } = new decimal[4];
        public bool BorderEnabled { get; set; } = true;
        /// <summary>
        /// A null entry means the color is unknown; SaveBorderColor skips null sides, and
        /// IsSingleColor is false if any side is null.
        /// </summary>
        public Color?[] BorderColor { get; private set; } = new Color?[4];
        public BorderCollapse eCollapse;
        /// <summary>
        /// Two entries that SaveBorderSpacing writes as a pair; LoadDataFrom replaces the whole
        /// array rather than filling this one.
        /// </summary>
        public decimal[] BorderSpacing { get; private set; } = new decimal[2];
        /// <summary>
        /// Negative entries are skipped by SaveMargin, and SavePadding does the same for Padding.
        /// </summary>
        public decimal[] Margin { get; private set; } = new decimal[4];
        public decimal[] Padding { get; private set; } = new decimal[4];

        public StyleBorder()
        {
            // Separate is also the value LoadDataFrom falls back to when border-collapse is
            // missing or not recognized.
            eCollapse = BorderCollapse.Separate;
        }

        public StyleBorder Clone()
        {
            // Each array is copied into the new object's own arrays, so later edits to the clone
            // do not change this instance; Color? is a value type, so copying colors copies them
            // fully.
            StyleBorder that = new StyleBorder();
            BorderStyle.CopyTo(that.BorderStyle, 0);
            BorderWidth.CopyTo(that.BorderWidth, 0);
            that.BorderEnabled = BorderEnabled;
            BorderColor.CopyTo(that.BorderColor, 0);
            BorderSpacing.CopyTo(that.BorderSpacing, 0);
            that.eCollapse = eCollapse;
            Margin.CopyTo(that.Margin, 0);
            Padding.CopyTo(that.Padding,0);
            return that;
        }

        /**
         * Initializes the border fields by copying from HTML elements if BorderEnabled == true.
         * Margin, padding, border collapse and border spacing are always loaded.
         **/
        public void LoadDataFrom(IEnumerable<IHTMLElement> arrElems)
        { //Carefull: Do not use 'out' params
            //This is because default values cannot be set for out param (C# - Why are default values not supported for out parameters? - Stack Overflow.mht)

            if (BorderEnabled)
            {

                // A null common value becomes Undefined; a string that is not recognized trips a
                // debug assertion and becomes None.
                BorderStyle[0] = LineStyleStrToEnum(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderTopStyle));
                BorderStyle[1] = LineStyleStrToEnum(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderRightStyle));
                BorderStyle[2] = LineStyleStrToEnum(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderBottomStyle));
                BorderStyle[3] = LineStyleStrToEnum(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderLeftStyle));

                string strVal;
                // A null common width is stored as -1, so a side stays unknown and SaveBorderWidth
                // writes nothing for it.
                strVal = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderTopWidth);
                if (strVal != null) BorderWidth[0] = Units.GetNumberInUnits(strVal, "px");
                else BorderWidth[0] = -1;
                strVal = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderRightWidth);
                if (strVal != null) BorderWidth[1] = Units.GetNumberInUnits(strVal, "px");
                else BorderWidth[1] = -1;
                strVal = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderBottomWidth);
                if (strVal != null) BorderWidth[2] = Units.GetNumberInUnits(strVal, "px");
                else BorderWidth[2] = -1;
                strVal = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderLeftWidth);
                if (strVal != null) BorderWidth[3] = Units.GetNumberInUnits(strVal, "px");
                else BorderWidth[3] = -1;
                // A side with zero width is forced to None whatever style was read; for example,
                // widths {0,1,1,1} with all-solid styles give styles {None,Solid,Solid,Solid},
                // which IsSingleStyle then reports as mixed.
                for (int i = 0; i < 4; ++i)
                    if (BorderWidth[i] == 0) BorderStyle[i] = LineStyle.None;

                // Colors are read only when BorderEnabled is set; otherwise the four color entries
                // keep their earlier values.
                BorderColor[0] = Colors.ColorHTMLToNETX(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderTopColor));
                BorderColor[1] = Colors.ColorHTMLToNETX(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderRightColor));
                BorderColor[2] = Colors.ColorHTMLToNETX(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderBottomColor));
                BorderColor[3] = Colors.ColorHTMLToNETX(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderLeftColor));
            }
            // Margin and padding are read whether or not BorderEnabled is set, because SaveDataTo
            // always writes them.
            Margin[0] = Units.GetNumberInUnitsOrNegative(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.MarginTop), "px");
            Margin[1] = Units.GetNumberInUnitsOrNegative(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.MarginRight), "px");
            Margin[2] = Units.GetNumberInUnitsOrNegative(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.MarginBottom), "px");
            Margin[3] = Units.GetNumberInUnitsOrNegative(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.MarginLeft), "px");

            Padding[0] = Units.GetNumberInUnitsOrNegative(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.PaddingTop), "px");
            Padding[1] = Units.GetNumberInUnitsOrNegative(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.PaddingRight), "px");
            Padding[2] = Units.GetNumberInUnitsOrNegative(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.PaddingBottom), "px");
            Padding[3] = Units.GetNumberInUnitsOrNegative(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.PaddingLeft), "px");

           
            string strBorderCollapse = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderCollapse);
            // A null value and an unrecognized keyword both give Separate; only the unrecognized
            // keyword also trips a debug assertion.
            switch (Text.ToLower(strBorderCollapse))
            {
                case null: eCollapse = BorderCollapse.Separate; break;
                case "collapse": eCollapse = BorderCollapse.Collapse; break;
                case "separate": eCollapse = BorderCollapse.Separate; break;
                default: eCollapse = BorderCollapse.Separate; Debug.Assert(false); break;
            }
            // The property value supplies both spacing numbers, converted to px.
            BorderSpacing = Units.GetTwoNumbersInUnit(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.BorderSpacing), "px");
        }

        /**
         * Applies set values of fields to given elements.
         **/
        public void SaveDataTo(IEnumerable<IHTMLElement> arrElems)
        {
            // When BorderEnabled is false, no border width, style or color is written, but margin,
            // padding, collapse and spacing still are.
            if (BorderEnabled)
            {
                // These checks are computed once and passed to the per-part helpers, so each
                // helper can pick its shorthand or its per-side form without checking again.
                bool bIsSingleWidth = IsSingleWidth();
                bool bIsSingleStyle = IsSingleStyle();
                bool bIsSingleColor = IsSingleColor();

                // The border shorthand is used only when all three parts are uniform and a color,
                // a style and a width are set. Otherwise width, style and color are written
                // separately, per side where they differ.
                if (bIsSingleWidth && bIsSingleStyle && bIsSingleColor && BorderColor[0].HasValue
                    && BorderStyle[0] != LineStyle.Undefined && BorderWidth[0] >= 0)
                {
                    // Example: widths all 1, styles all Solid and one shared color give a single
                    // border value such as "1px solid" followed by that color in HTML form.
                    SaveBorder(arrElems);
                }
                else
                {
                    // Each helper decides for itself whether to use its shorthand, so for example
                    // a uniform width can still be written as border-width while the colors are
                    // written per side.
                    SaveBorderWidth(arrElems, bIsSingleWidth);
                    SaveBorderStyle(arrElems, bIsSingleStyle);
                    SaveBorderColor(arrElems, bIsSingleColor);
                }
            }
            SaveMargin(arrElems);
            SavePadding(arrElems);
            SaveBorderCollapse(arrElems);
            SaveBorderSpacing(arrElems);

            // Runs after every property has been set, so it sees the final combined style of each
            // element.
            arrElems.ForEach(a => a.OptimizeStyle());
        }

        private void SaveBorder(IEnumerable<IHTMLElement> arrElems)
        {
            string strWidth = Units.SetNumberAndUnit(BorderWidth[0], "px");
            string strStyle = LineStyleEnumToStr(BorderStyle[0]);
            string strColor = Colors.ColorNETToHTML(BorderColor[0]);
            string strBorder;
            // A zero width or a None style is written as "0", so for example width 0 with a solid
            // style does not produce "0px solid" plus a color.
            if (strStyle == "none" || strWidth == "0px") strBorder = "0";
            else strBorder = strWidth + " " + strStyle + " " + strColor;
            arrElems.SetCommonCssProperty(ECssPropertyType.Border, strBorder);
        }

        private void SaveBorderWidth(IEnumerable<IHTMLElement> arrElems, bool bIsSingleWidth)
        {
            if (bIsSingleWidth)
            {
                // If all four widths are -1 (all unknown), IsSingleWidth is true but nothing is
                // written.
                if (BorderWidth[0] >= 0) arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderWidth, Units.SetNumberAndUnit(BorderWidth[0], "px"));
            }
            else
            {
                if (BorderWidth[0] >= 0) arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderTopWidth, Units.SetNumberAndUnit(BorderWidth[0], "px"));
                if (BorderWidth[1] >= 0) arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderRightWidth, Units.SetNumberAndUnit(BorderWidth[1], "px"));
                if (BorderWidth[2] >= 0) arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderBottomWidth, Units.SetNumberAndUnit(BorderWidth[2], "px"));
                if (BorderWidth[3] >= 0) arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderLeftWidth, Units.SetNumberAndUnit(BorderWidth[3], "px"));

            }
        }
        private void SaveBorderStyle(IEnumerable<IHTMLElement> arrElems, bool bIsSingleStyle)
        {
            // An Undefined style is passed on as null from LineStyleEnumToStr; no other check is
            // made here.
            if (bIsSingleStyle)
                arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderStyle, LineStyleEnumToStr(BorderStyle[0]));
            else
            {
                // Each side is written even when its style is Undefined, in which case its value
                // is null.
                arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderTopStyle, LineStyleEnumToStr(BorderStyle[0]));
                arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderRightStyle, LineStyleEnumToStr(BorderStyle[1]));
                arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderBottomStyle, LineStyleEnumToStr(BorderStyle[2]));
                arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderLeftStyle, LineStyleEnumToStr(BorderStyle[3]));
            }
        }
        private void SaveBorderColor(IEnumerable<IHTMLElement> arrElems, bool bIsSingleColor)
        {
            if (bIsSingleColor)
            {
                // When IsSingleColor is true, it has already checked that all four sides are
                // non-null.
                if (BorderColor[0] != null)
                {
                    string strColor = Colors.ColorNETToHTML(BorderColor[0]);
                    arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderColor, strColor);
                }
            }
            else
            {
                if (BorderColor[0] != null)
                {
                    string strColor = Colors.ColorNETToHTML(BorderColor[0]);
                    arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderTopColor, strColor);
                }
                if (BorderColor[1] != null)
                {
                    string strColor = Colors.ColorNETToHTML(BorderColor[1]);
                    arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderRightColor, strColor);
                }
                if (BorderColor[2] != null)
                {
                    string strColor = Colors.ColorNETToHTML(BorderColor[2]);
                    arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderBottomColor, strColor);
                }
                if (BorderColor[3] != null)
                {
                    string strColor = Colors.ColorNETToHTML(BorderColor[3]);
                    arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderLeftColor, strColor);
                }
            }
        }

        private void SaveMargin(IEnumerable<IHTMLElement> arrElems)
        {
            // All four equal and non-negative gives one margin shorthand; equal but negative
            // writes nothing.
            if (IsSingleMargin())
            {
                if (Margin[0] >= 0) arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.Margin, Units.SetNumberAndUnit(Margin[0], "px"));
            }
            else
            {
                if (Margin[0] >= 0) arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.MarginTop, Units.SetNumberAndUnit(Margin[0], "px"));
                if (Margin[1] >= 0) arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.MarginRight, Units.SetNumberAndUnit(Margin[1], "px"));
                if (Margin[2] >= 0) arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.MarginBottom, Units.SetNumberAndUnit(Margin[2], "px"));
                if (Margin[3] >= 0) arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.MarginLeft, Units.SetNumberAndUnit(Margin[3], "px"));

            }
        }
        private void SavePadding(IEnumerable<IHTMLElement> arrElems)
        {
            // Padding is always written per side, so IsSinglePadding does not change what is
            // written here.
            if (Padding[0] >= 0) arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.PaddingTop, Units.SetNumberAndUnit(Padding[0], "px"));
            if (Padding[1] >= 0) arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.PaddingRight, Units.SetNumberAndUnit(Padding[1], "px"));
            if (Padding[2] >= 0) arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.PaddingBottom, Units.SetNumberAndUnit(Padding[2], "px"));
            if (Padding[3] >= 0) arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.PaddingLeft, Units.SetNumberAndUnit(Padding[3], "px"));

        }

        private void SaveBorderCollapse(IEnumerable<IHTMLElement> arrElems)
        {
            switch (eCollapse)
            {
                case BorderCollapse.Collapse: arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderCollapse, "collapse"); break;
                // Both values are written explicitly, even though separate is the default.
                case BorderCollapse.Separate: arrElems.SetCommonCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderCollapse, "separate"); break; //separate is default
            }
        }
        private void SaveBorderSpacing(IEnumerable<IHTMLElement> arrElems)
        {
            // Each element is handled on its own: only TABLE elements get the two spacing numbers,
            // and every other element is given a null border-spacing value.
            foreach (var oElem in arrElems)
            {
                string strBorderSpacing = null;
                if (oElem.IsTagName("TABLE"))
                    strBorderSpacing = Units.SetTwoNumbersInUnit(BorderSpacing[0], BorderSpacing[1], "px");
                oElem.SetCssProperty_KeepChildrenUnchanged(ECssPropertyType.BorderSpacing, strBorderSpacing);
            }
        }

        public bool IsSingleStyle()
        {
            // Three comparisons cover all four sides: top equals right, bottom equals left, and
            // top equals bottom.
            return (BorderStyle[0] == BorderStyle[1] && BorderStyle[2] == BorderStyle[3] && BorderStyle[0] == BorderStyle[2]);
        }
        public bool IsSingleWidth()
        {
            return (BorderWidth[0] == BorderWidth[1] && BorderWidth[2] == BorderWidth[3] && BorderWidth[0] == BorderWidth[2]);
        }
        public bool IsSingleColor()
        {
            // Sides are compared by RGB through Colors.EqualsRGB, and any null side makes the
            // result false, even when all four are null.
            return (Colors.EqualsRGB(BorderColor[0], BorderColor[1]) && Colors.EqualsRGB(BorderColor[2], BorderColor[3]) && Colors.EqualsRGB(BorderColor[0], BorderColor[2])
                && BorderColor[0] != null && BorderColor[1] != null && BorderColor[2] != null && BorderColor[3] != null);
        }
        public bool IsSingleMargin()
        {
            return (Margin[0] == Margin[1] && Margin[2] == Margin[3] && Margin[0] == Margin[2]);
        }
        public bool IsSinglePadding()
        {
            return (Padding[0] == Padding[1] && Padding[2] == Padding[3] && Padding[0] == Padding[2]);
        }

        public LineStyle GetSingleStyle()
        {
            // When the sides differ, the result is Undefined, the same value as a style that was
            // never read.
            if (IsSingleStyle()) return BorderStyle[0];
            return LineStyle.Undefined;
        }
        public void SetSingleStyle(LineStyle style)
        {
            BorderStyle[0] = style;
            BorderStyle[1] = style;
            BorderStyle[2] = style;
            BorderStyle[3] = style;
        }
        public decimal GetSingleWidth()
        {
            // A -1 result is ambiguous: the widths differ, or all four are unknown (-1).
            if (IsSingleWidth()) return BorderWidth[0];
            return -1m; //Undefined
        }
        public decimal GetSingleMargin()
        {
            // Same rule as GetSingleWidth: -1 means the margins differ, or all four are unknown.
            if (IsSingleMargin()) return Margin[0];
            return -1m; //Undefined
        }
        public decimal GetSinglePadding()
        {
            // Same rule for padding: -1 means the sides differ, or all four are unknown.
            if (IsSinglePadding()) return Padding[0];
            return -1m; //Undefined
        }
        public void SetSingleWidth(decimal dWidth)
        {
            // Setting -1 here marks every side unknown, so SaveBorderWidth writes no width.
            BorderWidth[0] = dWidth;
            BorderWidth[1] = dWidth;
            BorderWidth[2] = dWidth;
            BorderWidth[3] = dWidth;
        }
        public void SetSingleMargin(decimal dMargin)
        {
            // A negative value makes SaveMargin skip every side.
            Margin[0] = dMargin;
            Margin[1] = dMargin;
            Margin[2] = dMargin;
            Margin[3] = dMargin;
        }
        public void SetSinglePadding(decimal dPadding)
        {
            // A negative value makes SavePadding skip every side.
            Padding[0] = dPadding;
            Padding[1] = dPadding;
            Padding[2] = dPadding;
            Padding[3] = dPadding;
        }
        public Color? GetSingleColor()
        {
            // When the colors differ or any side is null, a non-null fallback of
            // SystemColors.Control is returned instead of null.
            if (IsSingleColor()) return BorderColor[0];
            return SystemColors.Control;
        }
        public void SetSingleColor(Color? color)
        {
            // Passing null marks every side unknown, which also makes IsSingleColor false.
            BorderColor[0] = color;
            BorderColor[1] = color;
            BorderColor[2] = color;
            BorderColor[3] = color;
        }

        /// <summary>
        /// Matching is case-insensitive through Text.ToLower; null gives Undefined, and both "none"
        /// and "hidden" give None, so a hidden border is saved back as "none".
        /// </summary>
        public static LineStyle LineStyleStrToEnum(string strBorderStyle)
        {
            switch (Text.ToLower(strBorderStyle))
            {
                case null: return LineStyle.Undefined;
                case "none": return LineStyle.None;
                case "hidden": return LineStyle.None;//Mode border-style='none' denies overriding border widths by value 0. Then the border-style value will be 'hidden'
                case "solid": return LineStyle.Solid;
                case "dotted": return LineStyle.Dotted;
                case "dashed": return LineStyle.Dashed;
                case "double": return LineStyle.Double;
                case "groove": return LineStyle.Groove;
                case "ridge": return LineStyle.Ridge;
                case "inset": return LineStyle.Inset;
                case "outset": return LineStyle.Outset;
            }
            Debug.Assert(false);
            return LineStyle.None;
        }
        /// <summary>
        /// The reverse of LineStyleStrToEnum except that None always gives "none"; a value outside
        /// the enum trips a debug assertion and also gives "none".
        /// </summary>
        public static string LineStyleEnumToStr(LineStyle eStyle)
        {
            switch (eStyle)
            {
                case LineStyle.Undefined: return null;
                case LineStyle.None: return "none";
                case LineStyle.Solid: return "solid";
                case LineStyle.Dotted: return "dotted";
                case LineStyle.Dashed: return "dashed";
                case LineStyle.Double: return "double";
                case LineStyle.Groove: return "groove";
                case LineStyle.Ridge: return "ridge";
                case LineStyle.Inset: return "inset";
                case LineStyle.Outset: return "outset";
            }
            Debug.Assert(false);
            return "none";
        }

    }
}
