using FentaNex.Collections.Generic;
using System.Collections.Generic;
using System.Text;

namespace ME.Csv
{
    /// <summary>
    /// Reads a separated text file whose header line names the columns; each row after it comes
    /// back keyed by column name (a missing column reads as null). A value in double quotes may
    /// hold the separator, and "" inside it stands for one quote.
    /// </summary>
    public static class CsvReader
    {
        public static List<SafeDictionary<string, string>> ReadFromFile(string strPath, char cSeparator, int nHeaderLine = 0)
        {
            string[] arrLines = System.IO.File.ReadAllLines(strPath);
            List<SafeDictionary<string, string>> arrRows = new List<SafeDictionary<string, string>>();
            if (arrLines.Length <= nHeaderLine)
                return arrRows;

            List<string> arrColumns = SplitLine(arrLines[nHeaderLine], cSeparator);
            for (int i = nHeaderLine + 1; i < arrLines.Length; i++)
            {
                if (arrLines[i].Length == 0)
                    continue;

                List<string> arrValues = SplitLine(arrLines[i], cSeparator);
                SafeDictionary<string, string> row = new SafeDictionary<string, string>();
                for (int c = 0; c < arrColumns.Count && c < arrValues.Count; c++)
                    row[arrColumns[c]] = arrValues[c];
                arrRows.Add(row);
            }
            return arrRows;
        }

        static List<string> SplitLine(string strLine, char cSeparator)
        {
            List<string> arrValues = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool bQuoted = false;
            for (int i = 0; i < strLine.Length; i++)
            {
                char c = strLine[i];
                if (bQuoted)
                {
                    if (c != '"') sb.Append(c);
                    else if (i + 1 < strLine.Length && strLine[i + 1] == '"') sb.Append(strLine[++i]);
                    else bQuoted = false;
                }
                else if (c == '"') bQuoted = true;
                else if (c == cSeparator) { arrValues.Add(sb.ToString()); sb.Clear(); }
                else sb.Append(c);
            }
            arrValues.Add(sb.ToString());
            return arrValues;
        }
    }
}
