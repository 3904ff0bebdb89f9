/*
 * Converts lengths between the units px, pt, pc, in, cm and mm, and parses and formats
 * number-plus-unit strings. Parsing runs from ReadNumberAndUnitDecimal, which splits a leading
 * number from its unit suffix, through GetNumberInUnits, which adds three border keywords, to
 * ConvertToUnit, which routes each source unit through points or millimetres. Czech unit names are
 * mapped to and from their HTML forms for display.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using FentaNex.Collections.Generic;
using FentaNex.Sys.Globalization;
using FentaNex.Sys;
using static FentaNex.Sys.String_Extensions;

namespace ME.Ut
{
    public class Units
    {
        Units() { }

        public static decimal ConvertToUnit(decimal valSrc, string strSrcUnit, string strTgtUnit)
        {
            // Equal units return the value untouched, and a zero value returns zero before any
            // unit is examined, so neither case can reach an assertion for an unknown unit.
            if (string.Compare(strSrcUnit, strTgtUnit, ignoreCase: true) == 0)
                return valSrc;
            if ( valSrc == decimal.Zero )
                return decimal.Zero;
            // Each source unit is first scaled into points or millimetres and then jumps into that
            // branch by goto; a null or empty unit counts as pixels. Example: 96 px times 0.75 is
            // 72 pt, and 72 pt converted to in gives 1.
            switch (Text.ToLower(strSrcUnit))
            {
                case null: case "": case "px":
                    valSrc *= 0.75M;
                    goto case "pt";
                // Centimetres become millimetres first: 2.54 cm is 25.4 mm, which gives 72 pt or
                // 96 px.
                case "cm":
                    valSrc *= 10;
                    goto case "mm";
                case "mm":
                    switch (Text.ToLower(strTgtUnit))
                    {
                        case "pt":
                            return valSrc / 25.4M * 72;
                        case "in":
                            return valSrc / 25.4M;
                        case "pc":
                            return valSrc / 25.4M * 6;
                        case "px":
                            return valSrc / 25.4M * 96;
                        case "cm":
                            return valSrc / 10;
                        case "mm":
                            return valSrc;
                        // An unknown target unit asserts in debug builds and returns 0.
                        default:
                            Debug.Assert(false); return 0;
                    }
                case "pt":
                    switch (Text.ToLower(strTgtUnit))
                    {
                        case "in":
                            return valSrc / 72;
                        case "pc":
                            return valSrc / 12;
                        case "px":
                            return valSrc / 0.75M;
                        case "pt":
                            return valSrc;
                        case "cm":
                            // Divides by 72 points per inch: 72 pt gives 2.54 cm
                            // here, as 1 in gives 2.54 cm in the millimetre branch.
                            return valSrc / 72 * 2.54M;
                        case "mm":
                            return valSrc / 72 * 25.4M;
                        default:
                            Debug.Assert(false); return 0;
                    }
                // Inches and picas join the point branch: 1 in is 72 pt and 1 pc is 12 pt.
                case "in":
                    valSrc *= 72;
                    goto case "pt";
                case "pc":
                    valSrc *= 12;
                    goto case "pt";
                default:
                    Debug.Assert(false); return 0;
            }
        }

		public static string SetTwoNumbersInUnit( decimal dVal1, decimal dVal2, string strUnit )
		{
			return Convert.ToString ( dVal1 ) + strUnit + " " + Convert.ToString ( dVal2 ) + strUnit;
		}
		/// <summary>
		///   Metoda převádí text na dvojici čísel v daném rozměru
		/// </summary>

		public static decimal[] GetTwoNumbersInUnit (string strData, string strUnit )
		{
			// The result always has two entries. The input is split on whitespace, and only the
			// first two tokens are parsed and converted to strUnit; a missing second token copies
			// the first. Example: "10px 20px" in pt gives 7.5 and 15, and "12pt" gives 12 and 12.
			decimal[] rval = new decimal [ 2 ];
			if ( strData == null || strData == "" )
			{
				rval[0] = 0;
				rval[1] = 1;					// Aby proporce byla rovnice 1
			}
			else
			{
				int nStart = Text.SkipWhiteChars( strData, 0 );
				int nEnd = Text.SkipNonWhiteChars( strData, nStart );
				int nNextStart = Text.SkipWhiteChars( strData, nEnd );
				int nNextEnd = Text.SkipNonWhiteChars( strData, nNextStart );
				if ( nStart < nEnd )
					rval[0] = GetNumberInUnits( strData.Substring( nStart, nEnd - nStart ),
						 strUnit );
				else
					rval[0] = 0;
				if ( nNextStart < nNextEnd )
					rval[1] = GetNumberInUnits( strData.Substring( nNextStart, nNextEnd - nNextStart ), 
						strUnit );
				else
					rval[1] = rval[0];		// Dupliku
			}
			return rval;
		}

		/// <summary>
		/// strUnit is a Czech unit name and is turned into its HTML form, so 12 with "bodů" gives
		/// "12pt". Convert.ToString formats with the current culture, unlike SetNumberAndUnit.
		/// </summary>
		public static string CreateNumberAndUnitCZ ( decimal decValue, string strUnit )
		{
			return Convert.ToString ( decValue ) + UnitsCzechToHtml ( strUnit );
		}
		public static string CreateNumberAndUnit ( decimal decValue, string strUnit )
		{
			return Convert.ToString ( decValue ) + strUnit;
		}
		public static string UnitsHtmlToCzech ( string strHtmlUnit )
		{
			if  ( strHtmlUnit == null || strHtmlUnit.Length == 0 )
				return "";
			// Matching ignores surrounding whitespace and case; an unknown unit asserts in debug
			// builds and yields an empty string.
			switch ( strHtmlUnit.Trim().ToLower() )
			{
				case "%": return "%";
				case "pt": return "bodů";
				case "px": return "pixelů";
				case "auto": return "auto";
				default: Debug.Assert ( false, "Not implemented" ); return "";
			}
		}

		public static string UnitsCzechToHtml ( string strCzechUnit )
		{
			if  ( strCzechUnit == null || strCzechUnit.Length == 0 )
				return "";
			switch ( strCzechUnit.Trim().ToLower() )
			{
				case "%": return "%";
				case "bodů": return "pt";
				case "pixelů": return "px";
				case "auto": return "auto";
                case "automatický": return "auto";
				default: Debug.Assert ( false, "Not implemented" ); return "";
			}
		}
		public static decimal GetNumberInUnitsOrNegative(string strVal, string strTargetUnit)
		{
			// Only the exact lowercase "auto" is caught here. Other casings such as "AUTO" parse
			// as 0 with unit "auto", and ConvertToUnit then returns 0 for the zero value.
			if ( strVal == "auto" )			// < 0 = Nesouvisí s číslem v tomto jednotkovém smyslu, negativní
				return -1;
            if (Text.IsNotEmpty(strVal))
                   return GetNumberInUnits(strVal, strTargetUnit); 
			return -1;
		}

		public static int GetNumberInPixels ( string strVal )
		{
			// The cast truncates toward zero, so 7.9 px becomes 7.
			return (int) GetNumberInUnits ( strVal, "px" );
		}

		public static decimal GetNumberInUnits(string strVal, string strTargetUnit)
		{
			decimal decSize;
			string strUnit = "px";

			// A null value reads as "0" and gives zero; a number with no unit suffix is taken as
			// pixels by ConvertToUnit.
			if (strVal == null)
				strVal = "0";
			switch ( Text.ToLower ( strVal ) )
			{
				// The border-width keywords are fixed pixel sizes; for example "medium" converted
				// to pt gives 4 times 0.75, which is 3.
				case "thin": decSize = 2 ;
					break;
				case "medium": decSize = 4;
					break;
				case "thick": decSize = 6;
					break;
				default:
					(decSize, strUnit) = ReadNumberAndUnitDecimal(strVal);
					break;
			}
			return ConvertToUnit (decSize, strUnit, strTargetUnit );
		}


		
		public static int GetNumberInUnitsInt(string strVal, string strTargetUnit)
		{
			// Convert.ToInt32 rounds to the nearest integer, with ties going to even, so 2.5 gives
			// 2 and 3.5 gives 4, unlike the truncating cast in GetNumberInPixels.
			return Convert.ToInt32 (  GetNumberInUnits ( strVal, strTargetUnit ) );
		}

		public static string SetNumberAndUnit ( decimal dVal, string strUnit )
		{
			// Formats with the en-US culture, so the decimal separator is always a dot, the same
			// culture ReadNumberAndUnitDecimal parses with.
			return Convert.ToString( dVal, Culture.enUS ) + strUnit;
		}

        public static ( int val, string Unit )  ReadNumberAndUnitInt(string strVal)
        {
            var res = ReadNumberAndUnitDecimal(strVal);
            // The cast drops the fraction, so "2.9px" gives 2.
            return ((int)res.val, res.Unit);
        }

        public static (double val, string Unit) ReadNumberAndUnitDouble(string strVal)
        {
            var res = ReadNumberAndUnitDecimal(strVal);
            return ((double)res.val, res.Unit);
        }

        public static (decimal val, string Unit) ReadNumberAndUnitDecimal(string strVal)
        {
            if (strVal.IsEmpty())
                return (0, "");
            strVal = strVal.Trim();
            // The number ends at the first character that is not a digit, dot, plus or minus.
            // Example: "-3 mm" splits at the space into "-3" and "mm", and "12.5pt" splits into
            // 12.5 and "pt".
            var idx = Array.FindIndex(strVal.ToCharArray(), c => !c.IsDigit() && !c.IsOneOfChars(".+-"));
            if (idx < 0)
            {
                decimal.TryParse(strVal, System.Globalization.NumberStyles.Any, Culture.enUS, out var num);
                return (num, "");         // Jenom číslo, bez jednotky
            }
            var unit = strVal.Substring(idx).Trim();
            var valstr = strVal.Substring(0, idx);
            // A failed parse leaves 0, so a unit with no number, or a malformed number such as
            // "1.2.3", reads as zero.
            decimal.TryParse(valstr, System.Globalization.NumberStyles.Any, Culture.enUS, out var val);
            return (val, unit);
        }
    }
}
