/*
 * Parses whitespace-separated log text into PageHit records and tallies hits. ReadAllLines splits
 * the text into lines, ReadWords splits each line into fields, and GetPageHits keeps lines of
 * exactly 21 fields, reading date, time, IP, URL and a referer from them. AnalyzePageHits counts
 * hits per referer and per IP in sorted lists.
 */
using System;
using System.Collections;
using System.Diagnostics;

using FentaNex.IO;

namespace MarketManager
{
	public class PageHit
	{
		public DateTime date = DateTime.MinValue;
		public DateTime time = DateTime.MinValue;
		public string   strIP = null;
		public string   strReferer = null;
		public string   strURL = null;
	}

	public class PageHitAnalysis
	{
		public PageHitAnalysis()
		{
		}

		public void AnalyzePageHits(string strData)
		{
			ArrayList arrHits = GetPageHits(strData);

			SortedList arrReferers = new SortedList();
			SortedList arrIPs = new SortedList();
            foreach (PageHit hit in arrHits)
			{
				if (hit.strReferer != null)
				{
					// Each key maps to a boxed int count: the first sighting stores 1 and later
					// ones add 1, so three hits from one referer leave 3.
					if (arrReferers.ContainsKey(hit.strReferer))
						arrReferers[hit.strReferer] = (((int) arrReferers[hit.strReferer]) + 1);
					else
						arrReferers[hit.strReferer] = 1;
				}

				if (hit.strIP != null)
				{
					if (arrIPs.ContainsKey(hit.strIP))
						arrIPs[hit.strIP] = (((int) arrIPs[hit.strIP]) + 1);
					else
						arrIPs[hit.strIP] = 1;
				}
			}
		}

		public ArrayList GetPageHits(string strData)
		{
			ArrayList arrLines = ReadArrayOfArrays(strData);

			ArrayList arrRet = new ArrayList();
			foreach (ArrayList arrLine in arrLines)
			{
                // Blank and short lines are dropped here; field 0 must be yyyy-MM-dd and field 1
                // HH:mm:ss, as GetDate and GetTime expect.
                if (arrLine.Count != 21) continue;

				PageHit hit = new PageHit();
				hit.date = GetDate((string) arrLine[0]);
				hit.time = GetTime((string) arrLine[1]);
				hit.strIP = (string) arrLine[9];
				hit.strURL = (string) arrLine[13];
				// The referer comes from field 6 through Path.GetURLParam with the name "r", then
				// unescaped.
				hit.strReferer = Path.ReplaceUrlEscapes(Path.GetURLParam((string) arrLine[6], "r"));

				arrRet.Add(hit);
			}

			return arrRet;
		}

		public DateTime GetDate(string strDate)
		{
			Debug.Assert(strDate.Length == 10 && strDate[4] == '-' && strDate[7] == '-');

			int nYear = Convert.ToInt32(strDate.Substring(0, 4));
			int nMonth = Convert.ToInt32(strDate.Substring(5, 2));
			int nDay = Convert.ToInt32(strDate.Substring(8, 2));

			return new DateTime(nYear, nMonth, nDay);
		}

		public DateTime GetTime(string strDate)
		{
			Debug.Assert(strDate.Length == 8 && strDate[2] == ':' && strDate[5] == ':');

			int nHour = Convert.ToInt32(strDate.Substring(0, 2));
			int nMinute = Convert.ToInt32(strDate.Substring(3, 2));
			int nSecond = Convert.ToInt32(strDate.Substring(6, 2));

			// Only the time of day matters; the date part is the minimum DateTime date.
			return new DateTime(1, 1, 1, nHour, nMinute, nSecond);
		}


		public static ArrayList ReadArrayOfArrays(string strData)
		{
			ArrayList arrLines = ReadAllLines(strData);
			ArrayList arrData = new ArrayList();
			foreach (string strLine in arrLines)
			{
				ArrayList arrLine = ReadWords(strLine);
				arrData.Add(arrLine);
			}
			
			return arrData;
		}

		public static ArrayList ReadWords(string strLine)
		{
			ArrayList arrLine = new ArrayList();

			int nPos = 0;
			while (nPos < strLine.Length)
			{
				while (nPos < strLine.Length && Char.IsWhiteSpace(strLine[nPos]))
					nPos++;

				if (nPos >= strLine.Length)
					break;

				int nNextPos = nPos;
				while(nNextPos < strLine.Length && !Char.IsWhiteSpace(strLine[nNextPos]))
					nNextPos++;

				string strWord = strLine.Substring(nPos, nNextPos - nPos);
				arrLine.Add(strWord);
				// Adding 1 steps over the whitespace character that ended the word; the loop above
				// skips any further whitespace.
				nPos = nNextPos + 1;
			}

			return arrLine;
		}

		public static ArrayList ReadAllLines(string strData)
		{
			ArrayList arrLines = new ArrayList();

			char[] chsSeparators = new char[] { '\r', '\n' };
			int nPos = 0;
			while (nPos < strData.Length)
			{
				// The search starts one past nPos, so after a \r\n pair the next line begins with
				// the \n: "ab\r\ncd" yields "ab" and "\ncd", and ReadWords later drops that \n as
				// whitespace.
				int nNextPos = strData.IndexOfAny(chsSeparators, nPos + 1);
				if (nNextPos < 0)
					nNextPos = strData.Length;

				string strLine;
				if (strData[nNextPos-1] == '\r')
					strLine = strData.Substring(nPos, nNextPos - nPos - 1);
				else
					strLine = strData.Substring(nPos, nNextPos - nPos);
				arrLines.Add(strLine);
				nPos = nNextPos + 1;
			}

			return arrLines;
		}
	}
}
