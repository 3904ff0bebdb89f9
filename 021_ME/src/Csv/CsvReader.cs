using FentaNex.Collections.Generic;
using System.Collections.Generic;

namespace ME.Csv
{
    /// <summary>
    /// Reads a separated text file whose header line names the columns; each row after it comes
    /// back keyed by column name (a missing column reads as null).
    /// </summary>
    public static class CsvReader
    {
        public static List<SafeDictionary<string, string>> ReadFromFile(string strPath, char cSeparator, int nHeaderLine = 0)
        {
            string[] arrLines = System.IO.File.ReadAllLines(strPath);
            List<SafeDictionary<string, string>> arrRows = new List<SafeDictionary<string, string>>();
            if (arrLines.Length <= nHeaderLine)
                return arrRows;

            string[] arrColumns = arrLines[nHeaderLine].Split(cSeparator);
            for (int i = nHeaderLine + 1; i < arrLines.Length; i++)
            {
                if (arrLines[i].Length == 0)
                    continue;

                string[] arrValues = arrLines[i].Split(cSeparator);
                SafeDictionary<string, string> row = new SafeDictionary<string, string>();
                for (int c = 0; c < arrColumns.Length && c < arrValues.Length; c++)
                    row[arrColumns[c]] = arrValues[c];
                arrRows.Add(row);
            }
            return arrRows;
        }
    }
}
