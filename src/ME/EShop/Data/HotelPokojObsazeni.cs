/*
 * Builds a room-occupancy grid with one row per hotel room and one text column per day, where each
 * cell holds that room's reservation text for that day. GetHeaders names the day columns in "d.m."
 * form. GetObjects produces the matching cell values for one room and appends the object itself as
 * the last cell. FillDataGridView adds the columns first and then the rows. GetDatum turns a
 * column header back into a date, and GetBackColor uses that date to shade weekends and alternate
 * rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ME.Ut;
using ME.DataGridEx;
using ME.EShop.DataEx;
using FentaNex.Collections.Generic;

namespace ME.EShop.Data
{
    public class HotelPokojObsazeni : IDataGridColors
    {
        private HotelPokoj Pokoj { get; }
        private DateTime Od { get; }
        private int PocetDni { get; }

        public int ID => HotelPokoj.ID;
        public HotelPokoj HotelPokoj => Pokoj;

        /// <summary>
        /// Parses a "d.m." header back to the first such date on or after dtStartDatum, or returns
        /// DateTime.MinValue when the text does not split into two integer parts. Example: a start
        /// of 20 December of year Y and the header "3.1." give 3 January of Y, which is earlier
        /// than the start, so 3 January of Y+1 is returned.
        /// </summary>
        public static DateTime GetDatum(string strDatum, DateTime dtStartDatum)
        {
            string[] strs = Text.SplitToSectionsStr(strDatum, '.');
            if (strs.Length != 2) return DateTime.MinValue;
            if (!Text.IsPureInt(strs[0]) || !Text.IsPureInt(strs[1])) return DateTime.MinValue;

            {
                DateTime dtRet;
                DateTime dt = dtStartDatum;
                int nDay   = int.Parse(strs[0]);
                int nMonth = int.Parse(strs[1]);

                int nYear = dt.Year;
                // A day missing from the start year, such as "29.2.", is taken from the next year.
                if (nDay > DateTime.DaysInMonth(nYear, nMonth)) nYear++;
                dtRet = new DateTime(nYear, nMonth, nDay);
                if (dtRet < dt) dtRet = new DateTime(nYear + 1, nMonth, nDay);

                return dtRet;
            }
        }

        public HotelPokojObsazeni(HotelPokoj pokoj, DateTime dtOd, int nPocetDni)
        {
            this.Pokoj = pokoj;
            this.Od = dtOd;
            this.PocetDni = nPocetDni;
        }

        public static string[] GetHeaders(DateTime dtOd, int nPocetDni)
        {
            System.Collections.Generic.List<string> arrData = new System.Collections.Generic.List<string>();
            for (int a = 0; a < nPocetDni; a++)
            {
                DateTime dt = dtOd.AddDays(a);
                string str = GetColumnHeader(dt);
                arrData.Add(str);
            }
            return arrData.ToArray();
        }

        public static string GetColumnHeader(DateTime dtDatum)
        {
            return dtDatum.Day.ToString() + "." + dtDatum.Month.ToString() + ".";
        }

        public object[] GetObjects()
        {
            System.Collections.Generic.List<object> arrData = new System.Collections.Generic.List<object>();
            SafeDictionary<int, HotelRezervaceDen> hrds = Pokoj.RezervacePodleDni;
            for (int a = 0; a < PocetDni; a++)
            {
                // Day numbers come from HotelRezervaceDen.GetCisloDne, and day a of the range is
                // looked up under the start's number plus a. A day with no entry gets an empty
                // cell.
                int nCisloDne = a + HotelRezervaceDen.GetCisloDne(Od);
                HotelRezervaceDen hrd = hrds[nCisloDne];
                string str = (hrd != null) ? hrd.TextDoTabulkyObsazeni : "";
                arrData.Add(str);
            }
            // The row object itself goes into the object column that FillDataGridView adds last,
            // which lets the form recover the room from a clicked row.
            arrData.Add(this);
            return arrData.ToArray();
        }

        public static void FillDataGridView(ME.DataGridEx.DataGridView dataGrid, HotelPokojObsazeni[] arrData, DateTime dtOd, int nPocetDni)
        {
            // Within at most 365 consecutive days no "d.m." header repeats, so each header names
            // exactly one column. Longer ranges are cut to 365 days.
            if (nPocetDni > 365) nPocetDni = 365;

            dataGrid.SuspendLayoutEx();
            dataGrid.EnterDesignMode();

            string[] csHeaders = GetHeaders(dtOd, nPocetDni);
            // Both leading arguments are the header text, and GetBackColor and the form read the
            // date back from the column's MappingName.
            foreach (string s in csHeaders) dataGrid.AddTextColumn(s, s, 50, false, true, HorizontalAlignment.Center);
            dataGrid.AddObjectColumn(typeof(HotelPokojObsazeni));

            dataGrid.FinishDesignMode();

            foreach (HotelPokojObsazeni data in arrData)
            {
                object[] arrValues = data.GetObjects();
                dataGrid.AddRowObjects(arrValues);
            }

            dataGrid.ResumeLayout();
        }

        #region IDataGridColors Members

        public string GetRowTitle()
        {
            return Pokoj.CisloPokoje.ToString();
        }

        public bool GetForeColor(DataGridColumnStyle cs, ref Color foreColor, int nRowNum)
        {
            return false;
        }

        public bool GetFont(DataGridColumnStyle cs, ref Font font)
        {
            return false;
        }

        public bool GetBackColor(DataGridColumnStyle cs, ref Color backColor, int nRowNum)
        {
            // A column whose mapping name is not a date, such as the object column, gets
            // DateTime.MinValue, which is a Monday, so it is colored like a weekday.
            DateTime dt = HotelPokojObsazeni.GetDatum(cs.MappingName, Od);
            switch (dt.DayOfWeek)
            {
                case DayOfWeek.Saturday:
                case DayOfWeek.Sunday:
                    if (nRowNum % 2 == 1) backColor = Color.FromArgb(218, 218, 165);
                    else                  backColor = Color.LightGray;
                    return true;
            }

            if (nRowNum % 2 == 1)
            {
                backColor = Color.FromArgb(255, 255, 150);
                return true;
            }
            else return false;
        }

        #endregion
    }
}
