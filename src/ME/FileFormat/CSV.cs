/*
 * Holds a delimited text table in memory. The first line gives the column names, each later line
 * is stored as a string array, and a name-to-index list built from the header lets cells be read
 * or written by column name and zero-based data row. Load reads a windows-1250 file and passes the
 * text to LoadFromString, which first resets all state. Save writes the header and rows back with
 * the same separator. SplitChar and TrimQuotes only take effect if they are set before loading.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.IO;
using ME.Ut;

namespace ME.FileFormat
{
	/// <summary>
	/// Summary description for CSV.
	/// </summary>
	public class CSV
	{
	    // výstup načteného souboru se zalmanchuje do tohoto pole:
	    private string[] arrColumns = null;
	    private ArrayList arrLines = new ArrayList();

	    /// <summary>
	    /// Stays null until a header has been parsed, so GetValue and SetValue throw
	    /// NullReferenceException before any load.
	    /// </summary>
	    private SortedList arrColumnIndex = null;       // kvůli rychlosti

	    private char cSplitChar = ';';
	    private bool bTrimQuotes = false;

	    public int CountLines { get { return arrLines.Count; } }
	    public char SplitChar { get { return cSplitChar; } set { cSplitChar = value; } }
	    public bool TrimQuotes { get { return bTrimQuotes; } set { bTrimQuotes = value; } }
		public string[] Headers { get { return arrColumns; } }


	    public CSV()
	    {
	    }

		/// <summary>
		/// Builds the whole row through GetLineData just to read one cell; an unknown column name
		/// throws inside GetValue.
		/// </summary>
		public string this[int nRadek, string strColumn]
		{
			get {
				SortedList arrLineVals = GetLineData(nRadek);
				return arrLineVals[strColumn] as string;
			}
		}

		public SortedList this[int nRadek] { get { return GetLineData(nRadek); } }


	    public void Load(string strPath)
	    {
	        System.Text.Encoding enc = System.Text.Encoding.GetEncoding("windows-1250");
	        string strRes = FentaNex.IO.File.ReadAllText(strPath,enc);
	        LoadFromString(strRes);
	    }

	    public void LoadFromString(string strData)
	    {
	        // vyprázdnění dat v této instanci:
	        arrColumns = null;
	        arrLines = new ArrayList();
	        arrColumnIndex = null;

	        string[] arrRadky = Text.SplitToLinesNonEmpty(strData);
	        // Text that splits into no lines throws, and the instance stays empty because the
	        // reset has already run.
	        if (arrRadky.Length < 1)
	            throw new Exception("Prázdný soubor");

	        foreach (string strRadek in arrRadky)
	        {
	            string[] arrValues = Text.SplitToSectionsEx(strRadek, cSplitChar);

	            if (bTrimQuotes)
	                TrimThoseQuotes(arrValues);

	            // The first line becomes the header, so no data row is stored for it.
	            if (arrColumns == null)
	            {
	                arrColumns = arrValues;

	                InitColumnIndex();
	            }
	            else
	            {
	                if (arrValues.Length > arrColumns.Length)
	                {
	                    throw new Exception("Chybný formát CSV, řádek: " + (arrLines.Count + 2).ToString());
	                }

	                arrLines.Add(arrValues);
	            }
	        }
	    }

	    public void Save(string strTgtPath)
	    {
	        FentaNex.IO.Directory.CreateDirForFile(strTgtPath);

	        System.Text.Encoding enc = System.Text.Encoding.GetEncoding("windows-1250");
	        using (StreamWriter outputFile = new StreamWriter(strTgtPath, false, enc))
	        {
	            string strLine = "";
	            bool first = true;
	            foreach (string strValue in arrColumns)
	            {
	                if (first) 
	                    first = false; 
	                else 
	                    strLine += cSplitChar;

	                strLine += strValue;
	            }
	            strLine += "\r\n";
	            outputFile.Write(strLine);

	            foreach (string[] arrValues in arrLines)
	            {
	                strLine = "";
	                first = true;
	                foreach (string strValue in arrValues)
	                {
	                    if (first) 
	                        first = false; 
	                    else 
	                        strLine += cSplitChar;

	                    strLine += strValue;
	                }
	                strLine += "\r\n";
	                outputFile.Write(strLine);
	            }

	            outputFile.Close();
	        }
	    }

	    /// <summary>
	    /// Returns a new list on every call, keyed by column name, so changing it does not change
	    /// the table; use SetValue to change a cell.
	    /// </summary>
	    public SortedList GetLineData(int nRadek)
	    {
	        SortedList arrRes = new SortedList();
	        foreach (string strColumn in arrColumns)
	            arrRes[strColumn] = GetValue(strColumn, nRadek);

	        return arrRes;
	    }

	    public string GetValue(string strColumn, int nRadek)
	    {
	        object oColumnIndex = arrColumnIndex[strColumn];
	        if (oColumnIndex == null)
	            throw new Exception("Neznámý sloupec: " + strColumn);

	        int nColumnIndex = (int)oColumnIndex;
	        string[] arrValues = arrLines[nRadek] as string[];

	        // A short row yields null here rather than an index exception.
	        if (nColumnIndex < arrValues.Length) 
	            return arrValues[nColumnIndex];
	        else 
	            return null;
	    }

	    public void SetValue(string strColumn, int nRadek, string strValue)
	    {
	        object oColumnIndex = arrColumnIndex[strColumn];
	        if (oColumnIndex == null)
	            throw new Exception("Neznámý sloupec: " + strColumn);

	        int nColumnIndex = (int)oColumnIndex;
	        string[] arrValues = arrLines[nRadek] as string[];
	        // A short row is extended to reach the column before the value is stored.
	        if (nColumnIndex >= arrValues.Length)
	        {
	            Array.Resize(ref arrValues, nColumnIndex + 1);
	            // Array.Resize allocates a new array. It must be stored back into arrLines, or the
	            // write below would go to a copy. For example, a 2-cell row written at index 4
	            // becomes 5 cells, and cells 2 and 3 are null.
	            arrLines[nRadek] = arrValues;
	        }
	        arrValues[nColumnIndex] = strValue;
	    }

		private void TrimThoseQuotes(string[] arrValues)
		{
			for(int i=0; i<arrValues.Length; i++)
				arrValues[i] = Text.TrimQuotes(arrValues[i]);
		}

		private void InitColumnIndex()
		{
			arrColumnIndex = new SortedList();

			for(int i=0; i<arrColumns.Length; i++)
			{
				string strColumn = arrColumns[i];
				// With duplicate header names, the later index overwrites the earlier one, so
				// lookups reach the last column with that name.
				arrColumnIndex[strColumn] = i;
			}
		}
	}
}
