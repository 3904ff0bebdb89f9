/*
 * Parses xsd:dateTime text into a DateTime by hand: the value is split at 'T', the date at '-',
 * and the first eight time characters at ':'. Fractional seconds are dropped, and a trailing hh:mm
 * offset shifts the result to UTC clock time; a bare Z or no suffix leaves the clock time as
 * written. Wrong section counts throw, as do non-numeric parts in int.Parse.
 */
namespace ME.Xml
{
	using System;
	using ME.Ut;
	
	/// <summary>
	/// Summary description for Xsd.
	/// </summary>
	public class Xsd
	{
        #region Constructor
        /// <summary>
        /// Private so the class serves only as a holder of static methods.
        /// </summary>
        private Xsd()
        {
        }
        #endregion

        #region GetDateTime
        public static DateTime GetDateTime(string strValue)
        {
            string[] arrSections = Text.SplitToSectionsStr(strValue, 'T');
            if (arrSections.Length != 2)
                throw new Exception("Chybný formát xsd:dateTime " + strValue );

            string[] arrDatum = Text.SplitToSectionsStr(arrSections[0], '-');
            if (arrDatum.Length != 3)
                throw new Exception("Chybný formát xsd:dateTime " + strValue);

            int nYear = int.Parse(arrDatum[0]);
            int nMonth = int.Parse(arrDatum[1]);
            int nDay = int.Parse(arrDatum[2]);

            // definition: http://www.w3.org/TR/xmlschema-2/#dateTime

            if (arrSections[1].Length < 8)
                throw new Exception("Chybný formát xsd:dateTime " + strValue);

            // The time always takes exactly eight characters, hh:mm:ss; whatever follows, e.g.
            // ".123+02:00", is the fraction and zone part.
            string strCas = arrSections[1].Substring(0, 8);
            string strCasDetail = arrSections[1].Substring(8);

            string[] arrCas = Text.SplitToSectionsStr(strCas, ':');
            if (arrCas.Length != 3)
                throw new Exception("Chybný formát xsd:dateTime " + strValue);

            int nHour = int.Parse(arrCas[0]);
            int nMinute = int.Parse(arrCas[1]);

            string[] arrSec = Text.SplitToSectionsStr(arrCas[2], '.');
            int nSecond = int.Parse(arrSec[0]);

            DateTime dt = new DateTime(nYear, nMonth, nDay, nHour, nMinute, nSecond);

            if (strCasDetail.Length > 1)
            {
                // Skips the dot and its digits: ".123+02:00" becomes "+02:00", while ".5" becomes
                // empty and ends processing.
                if (strCasDetail[0] == '.')
                {
                    int i = 1;
                    for(; i < strCasDetail.Length; i++)
                        if (!Char.IsDigit(strCasDetail[i]))
                            break;

                    strCasDetail = strCasDetail.Substring(i);
                }                
            }

            // A lone "Z" has length 1 and skips this block; a "Z" followed by an offset is removed
            // first.
            if (strCasDetail.Length > 1)
            {
                if (strCasDetail.StartsWith("Z"))
                    strCasDetail = strCasDetail.Substring(1);

                bool bSubstract = false;

                if (strCasDetail[0] == '+')
                {
                    strCasDetail = strCasDetail.Substring(1);
                }
                else if (strCasDetail[0] == '-')
                {
                    bSubstract = true;
                    strCasDetail = strCasDetail.Substring(1);
                }

                // The offset must be hh:mm and is applied to the clock time: "+05:30" subtracts 5 h
                // 30 min, "-05:30" adds both parts.
                string[] arrSubstr = Text.SplitToSectionsStr(strCasDetail, ':');
                if (arrSubstr.Length != 2)
                    throw new Exception("Chybný formát xsd:dateTime " + strValue);

                int nHourSubstract = int.Parse(arrSubstr[0]);
                int nMinuteSubstract = int.Parse(arrSubstr[1]);

                // bSubstract marks a '-' offset; positive offsets are negated here so the same
                // AddHours and AddMinutes calls serve both signs.
                if (!bSubstract)
                {
                    nHourSubstract = -nHourSubstract;
                    nMinuteSubstract = -nMinuteSubstract;
                }

                dt = dt.AddHours(nHourSubstract);
                dt = dt.AddMinutes(nMinuteSubstract);
            }

            return dt;
        }
        #endregion
    }
}
