/*
 * Holds a data file record together with its binary content, so that both can be edited and saved
 * as one unit. The constructor loads the record by ID and works on a clone of it, or on a new
 * record when none is found. It reads the bytes only when the record has a positive ID.
 * UpdateSmart saves the record before it writes the bytes.
 */
using ME.Ut;

namespace ME.EShop.DataEx
{
    public class DatovySouborShell
    {
        #region properties
        DatovySoubor Soubor { get; }
        public DatovySoubor DatovySoubor
        {
            get { return Soubor; }
        }

        /// <summary>
        /// Stays null for a new record until bytes are assigned.
        /// </summary>
        public byte[] Data
        {
            get { return arrData; }
            set { arrData = value; }
        }

        #endregion properties

        public DatovySouborShell(ME.EShop.Common.IDataManager dataSource, DatovySoubor soubor)
            : this(dataSource, soubor != null ? soubor.ID : 0)
        {
        }

        private byte[] arrData = null;

        public DatovySouborShell(ME.EShop.Common.IDataManager dataSource, int nDatovySouborID)
        {
            Soubor = dataSource.SelectByID<DatovySoubor>(nDatovySouborID);
            if (Soubor != null)
                Soubor = Soubor.Clone(); //ne, použit jsou staré a kalalogy atd se taky nevrazí do UC a nezkazí ho
            else
                Soubor = new DatovySoubor(dataSource);

            if (Soubor.ID > 0)
                arrData = Soubor.LoadData();
            else
                arrData = null;
        }

        public void UpdateSmart()
        {
            Soubor.UpdateSmart();
            Soubor.SaveData(arrData);
        }
    }
}
