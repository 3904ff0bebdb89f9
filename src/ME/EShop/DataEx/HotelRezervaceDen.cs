/*
 * Maps one row of the HotelRezervaceDen table, which ties one reservation and one room to one day,
 * and adds date arithmetic over such rows. Rows enter through ReadFrom, SetValue or SetImportValue
 * and leave through SaveToDict or SqlToTextBuilder, all using the five column names listed in
 * DATA_MEMBER_NAMES. Days are stored as CisloDne, a count of days from 1 January 2000, and the
 * static helpers convert between that count and dates. Static helpers over an array of these rows
 * give a stay's first date and its number of nights, and instance checks test whether the row's
 * day falls in a requested period.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;
using ME.Ut;

namespace ME.EShop.DataEx
{
    public class HotelRezervaceDen : BaseDataObjectEx<HotelRezervaceDen>
    {
        public const string TABLE_NAME = "HotelRezervaceDen";
        /// <summary>
        /// Column order here must match the order in which SqlToTextBuilder writes values and the
        /// order of DATA_MEMBER_NAMES.
        /// </summary>
        public const string SqlToTextBuilderHeader = "CisloDne;ID;PocetPosteli;PokojID;RezervaceID";

        public override string DBTableName => TABLE_NAME;

        public override void ReadFrom(SqlDataReader rd)
        {
            this.CisloDne = rd.GetInt32("CisloDne");
            this.ID = rd.GetInt32("ID");
            this.PocetPosteli = rd.GetInt32("PocetPosteli");
            this.PokojID = rd.GetInt32("PokojID");
            this.RezervaceID = rd.GetInt32("RezervaceID");
            this.ReadFromFinish();
        }

        /// <summary>
        /// Names that match no column are ignored, and values that cannot be converted to an
        /// integer become 0.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "CisloDne":
                    this.CisloDne = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "ID":
                    this.ID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "PocetPosteli":
                    this.PocetPosteli = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "PokojID":
                    this.PokojID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "RezervaceID":
                    this.RezervaceID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
            }
        }

        /// <summary>
        /// ID is written only when bSaveID is true, so the same method can serve both insert-style
        /// and update-style dictionaries.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["CisloDne"] = this.CisloDne;
            dict["PocetPosteli"] = this.PocetPosteli;
            dict["PokojID"] = FentaNex.Sys.IntExt.NullifyZero(this.PokojID, true);
            dict["RezervaceID"] = FentaNex.Sys.IntExt.NullifyZero(this.RezervaceID, true);
            if (bSaveID)
                dict["ID"] = this.ID;
        }

        /// <summary>
        /// Writes the five columns in the same order as SqlToTextBuilderHeader, so the header and
        /// the values line up.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd[nameof (CisloDne)], sb);
            Utils.AddInt(rd[nameof (ID)], sb);
            Utils.AddInt(rd[nameof (PocetPosteli)], sb);
            Utils.AddInt(rd[nameof (PokojID)], sb);
            Utils.AddInt(rd[nameof (RezervaceID)], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "CisloDne":
                    this.CisloDne = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "ID":
                    this.ID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "PocetPosteli":
                    this.PocetPosteli = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "PokojID":
                    this.PokojID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "RezervaceID":
                    this.RezervaceID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
            }
        }

        public override string[] DataMemberNames => HotelRezervaceDen.DATA_MEMBER_NAMES;

        public virtual int CisloDne { get; set; }

        public virtual int PocetPosteli { get; set; }

        public virtual int PokojID { get; set; }

        public virtual int RezervaceID { get; set; }

        /// <summary>
        /// Each get runs a fresh SelectByID through DataSource, and setting null stores PokojID 0.
        /// </summary>
        public virtual HotelPokoj Pokoj
        {
            get => this.DataSource.SelectByID<HotelPokoj>(this.PokojID);
            set => this.PokojID = value?.ID ?? 0;
        }

        public virtual HotelRezervace Rezervace
        {
            get => this.DataSource.SelectByID<HotelRezervace>(this.RezervaceID);
            set => this.RezervaceID = value?.ID ?? 0;
        }

        /// <summary>
        /// ID is left out, so a row with only an ID set still counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return FentaNex.Sys.IntExt.IsEmpty(this.CisloDne) && FentaNex.Sys.IntExt.IsEmpty(this.PocetPosteli) && FentaNex.Sys.IntExt.IsEmpty(this.PokojID) && FentaNex.Sys.IntExt.IsEmpty(this.RezervaceID);
            }
        }

        /// <summary>
        /// CopyToEx runs first, and then the five column values are copied over the base state.
        /// </summary>
        public override void CopyTo(HotelRezervaceDen a)
        {
            this.CopyToEx(a);
            a.CisloDne = this.CisloDne;
            a.ID = this.ID;
            a.PocetPosteli = this.PocetPosteli;
            a.PokojID = this.PokojID;
            a.RezervaceID = this.RezervaceID;
        }

        public override bool Equals(HotelRezervaceDen b) => this.EqualsDataEx(b);

        /// <summary>
        /// Rows are equal only when the base EqualsEx check passes and all five columns match, ID
        /// included.
        /// </summary>
        public override bool EqualsDataEx(HotelRezervaceDen b)
        {
            if (b == null || !this.EqualsEx(b) || this.CisloDne != b.CisloDne || this.ID != b.ID || this.PocetPosteli != b.PocetPosteli || this.PokojID != b.PokojID || this.RezervaceID != b.RezervaceID)
                return false;
            return true;
        }

        public DateTime Datum => GetDatumFromCisloDne(this.CisloDne);

        public string TextDoTabulkyObsazeni
        {
            get
            {
                // Shows "X" when Rezervace.PouzeBlokace is true, otherwise CisloRezervace as text.
                // Each access to Rezervace performs its own lookup.
                return this.Rezervace.PouzeBlokace ? "X" : this.Rezervace.CisloRezervace.ToString();
            }
        }

        /// <summary>
        /// Time of day is dropped, so 2000-01-03 at 18:00 gives 2 and any date before 2000 gives a
        /// negative number.
        /// </summary>
        public static int GetCisloDne(DateTime dtDate)
        {
            DateTime dateTime = new DateTime(2000, 1, 1);
            return (dtDate.Date - dateTime.Date).Days;
        }

        /// <summary>
        /// Inverse of GetCisloDne: 2 gives 2000-01-03 at midnight.
        /// </summary>
        public static DateTime GetDatumFromCisloDne(int nCisloDne)
        {
            DateTime dateTime = new DateTime(2000, 1, 1);
            return dateTime.AddDays(nCisloDne);
        }

        /// <summary>
        /// An empty array gives DateTime.MinValue.
        /// </summary>
        public static DateTime GetDatumNastupu(HotelRezervaceDen[] arrRezDen)
        {
            if (arrRezDen.Length == 0)
                return DateTime.MinValue;
            int cisloDne = HotelRezervaceDen.PrvniCisloDne(arrRezDen);
            return HotelRezervaceDen.GetDatumFromCisloDne(cisloDne);
        }

        /// <summary>
        /// Counts the span from the lowest to the highest day inclusive, without checking for gaps.
        /// Days 10, 11 and 12 give 3, and days 10 and 14 give 5. An empty array gives 0.
        /// </summary>
        public static int GetPocetNoci(HotelRezervaceDen[] arrRezDen)
        {
            if (arrRezDen.Length == 0)
                return 0;
            int prvniCisloDne = HotelRezervaceDen.PrvniCisloDne(arrRezDen);
            int posledniCisloDne = HotelRezervaceDen.PosledniCisloDne(arrRezDen);
            return posledniCisloDne - prvniCisloDne + 1;
        }

        private static int PrvniCisloDne(HotelRezervaceDen[] arrRezDen)
        {
            int minCisloDne = int.MaxValue;
            foreach (HotelRezervaceDen hotelRezervaceDen in arrRezDen)
            {
                if (hotelRezervaceDen.CisloDne < minCisloDne)
                    minCisloDne = hotelRezervaceDen.CisloDne;
            }
            return minCisloDne;
        }

        private static int PosledniCisloDne(HotelRezervaceDen[] arrRezDen)
        {
            int maxCisloDne = int.MinValue;
            foreach (HotelRezervaceDen hotelRezervaceDen in arrRezDen)
            {
                if (hotelRezervaceDen.CisloDne > maxCisloDne)
                    maxCisloDne = hotelRezervaceDen.CisloDne;
            }
            return maxCisloDne;
        }

        /// <summary>
        /// Loads every row for the room by PokojID and then picks the first one whose day equals
        /// the date's day number. Returns null when the room has no row for that day.
        /// </summary>
        public static HotelRezervaceDen FindForPokojADen(HotelPokoj pokoj, DateTime dtDate)
        {
            int cisloDne = HotelRezervaceDen.GetCisloDne(dtDate);
            int pokojId = pokoj.ID;
            return pokoj.DataSource.SelectWhere<HotelRezervaceDen, int>(nameof (PokojID), pokojId, a => a.PokojID).FirstOrDefault<HotelRezervaceDen>(a => a.CisloDne == cisloDne);
        }

        public HotelRezervaceDen(IDataManager dataSource)
          : base(dataSource)
        {
        }

        public override void Insert() => base.Insert();

        public override void UpdateSmart() => base.UpdateSmart();

        /// <summary>
        /// True when this row's day lies outside the period from the arrival day through arrival +
        /// nPocetDni - 1. With an arrival day of 100 and three days, days 100 to 102 are taken, so
        /// a row on day 102 gives false and a row on day 103 gives true. A value of 0 for nPocetDni
        /// makes the period empty, so the result is always true.
        /// </summary>
        public bool JeVolnyVTerminu(DateTime dtPrijezd, int nPocetDni)
        {
            int cisloDne = HotelRezervaceDen.GetCisloDne(dtPrijezd);
            int posledniCisloDne = cisloDne + nPocetDni - 1;
            return this.CisloDne < cisloDne || posledniCisloDne < this.CisloDne;
        }

        public bool JeVolnoVeDni(int nCisloDne) => this.CisloDne != nCisloDne;

        public static string[] DATA_MEMBER_NAMES = new string[5]
        {
      "CisloDne",
      "ID",
      "PocetPosteli",
      "PokojID",
      "RezervaceID"
        };
    }
}
