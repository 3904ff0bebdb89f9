/*
 * Maps a row of CKTerminyVSezone: a date range inside a season, with last-minute and SdovolenaXML
 * flags. It also derives availability and prices from the season's hotel. Availability goes
 * through NajdiVolnyApartman, which asks the hotel for a free apartment of a given type between
 * the night-adjusted dates. Prices come from the CKSezonaCenovaPolozka links for the season and
 * apartment type; when there are several, the one with the highest gross price for the given
 * currency and customer group is chosen. The _ForWeb members take the currency and group from
 * DataSource.Status, and static helpers fill a grid and list upcoming terms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    public class CKTerminVSezone : BaseDataObjectEx<CKTerminVSezone>
    {
        public const string TABLE_NAME = "CKTerminyVSezone";
        public const string SqlToTextBuilderHeader = "ID;LastMinute;SdovolenaXML;SezonaID;TerminDo;TerminOd";

        public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "LastMinute", "SdovolenaXML", "SezonaID", "TerminDo", "TerminOd" };

        /// <summary>
        /// Created once for the type and used to format prices in CenaVolnehoApartmanuStr.
        /// </summary>
        private static CultureInfo CultureCZ { get; } = CultureInfo.CreateSpecificCulture("cs-CZ");

        public CKTerminVSezone(IDataManager dataSource) : base(dataSource)
        {
        }

        public override string DBTableName
        {
            get { return TABLE_NAME; }
        }

        public override string[] DataMemberNames
        {
            get { return DATA_MEMBER_NAMES; }
        }

        public virtual bool LastMinute { get; set; }

        public virtual bool SdovolenaXML { get; set; }

        public virtual int SezonaID { get; set; }

        public virtual DateTime TerminDo { get; set; }

        public virtual DateTime TerminOd { get; set; }

        public virtual CKSezona Sezona
        {
            get { return DataSource.SelectByID<CKSezona>(SezonaID); }
            set { SezonaID = value?.ID ?? 0; }
        }

        protected override bool IsEmptyRaw
        {
            get
            {
                return BooleanExtensions.IsEmpty(LastMinute)
                    && BooleanExtensions.IsEmpty(SdovolenaXML)
                    && FentaNex.Sys.IntExt.IsEmpty(SezonaID)
                    && FentaNex.Sys.DateTimeExtension.IsEmpty(TerminDo)
                    && FentaNex.Sys.DateTimeExtension.IsEmpty(TerminOd);
            }
        }

        /// <summary>
        /// Reached through Sezona, which is a SelectByID lookup, so the term must belong to an
        /// existing season.
        /// </summary>
        public CKHotel Hotel
        {
            get { return Sezona.Hotel; }
        }

        /// <summary>
        /// Adjusts TerminOd with Accomodate for the night unit. The availability checks use these
        /// adjusted dates rather than the raw ones.
        /// </summary>
        public DateTime TerminOdPresny
        {
            get { return RezervaceCasovaJednotka.Accomodate(TerminOd, RezervaceCasovaJednotka.ETyp.Noc); }
        }

        public DateTime TerminDoPresny
        {
            get { return RezervaceCasovaJednotka.Accomodate(TerminDo, RezervaceCasovaJednotka.ETyp.Noc); }
        }

        /// <summary>
        /// Rounds the day count to a whole number, which absorbs time-of-day differences. Example:
        /// 14:00 on one day to 10:00 seven days later is 6.83 days, giving 7 nights. Exact halves
        /// round with Math.Round's default to-even rule.
        /// </summary>
        public int PocetNoci
        {
            get { return (int)Math.Round((TerminDo - TerminOd).TotalDays, 0); }
        }

        /// <summary>
        /// Joins start day, start month, end day and end month, each passed through ToStringFill
        /// with 2, and then the end year. The start year is not included.
        /// </summary>
        public string Ident
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(ME.Ut.Obj.ToStringFill(TerminOd.Day, 2));
                sb.Append(ME.Ut.Obj.ToStringFill(TerminOd.Month, 2));
                sb.Append(ME.Ut.Obj.ToStringFill(TerminDo.Day, 2));
                sb.Append(ME.Ut.Obj.ToStringFill(TerminDo.Month, 2));
                sb.Append(TerminDo.Year);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Counts both the first and the last day, so 7 nights give 8 days.
        /// </summary>
        public int PocetDni
        {
            get { return PocetNoci + 1; }
        }

        public string[] DostupneCenyApartmanu
        {
            get { return DostupneCenyApartmanu_ForWeb; }
        }

        /// <summary>
        /// Returns one string per hotel apartment type, in the order of Hotel.TypyApartmanu.
        /// </summary>
        public string[] DostupneCenyApartmanu_ForWeb
        {
            get { return GetDostupneCenyApartmanu(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku); }
        }

        /// <summary>
        /// Runs one availability lookup for each apartment type of the hotel.
        /// </summary>
        public CKTypApartmanu[] DostupneTypyApartmanu
        {
            get
            {
                ArrayList list = new ArrayList();
                foreach (CKTypApartmanu typ in Hotel.TypyApartmanu)
                {
                    if (NajdiVolnyApartman(typ) != null)
                        list.Add(typ);
                }
                return (CKTypApartmanu[])list.ToArray(typeof(CKTypApartmanu));
            }
        }

        /// <summary>
        /// Stops at the first type that has a free apartment. Returns false if the hotel has no
        /// apartment types.
        /// </summary>
        public bool JeVolny
        {
            get
            {
                foreach (CKTypApartmanu typ in Hotel.TypyApartmanu)
                {
                    if (NajdiVolnyApartman(typ) != null)
                        return true;
                }
                return false;
            }
        }

        public override void ReadFrom(SqlDataReader rd)
        {
            ID = rd.GetInt32("ID");
            LastMinute = rd.GetBool("LastMinute");
            SdovolenaXML = rd.GetBool("SdovolenaXML");
            SezonaID = rd.GetInt32("SezonaID");
            TerminDo = rd.GetDateTime("TerminDo");
            TerminOd = rd.GetDateTime("TerminOd");
            ReadFromFinish();
        }

        /// <summary>
        /// Dates are converted here with en-US culture, whereas SetImportValue uses cs-CZ. Unknown
        /// names are ignored.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ID":
                    ID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "LastMinute":
                    LastMinute = ObjectExtension.ToBoolOrDefault(objValue, false);
                    break;
                case "SdovolenaXML":
                    SdovolenaXML = ObjectExtension.ToBoolOrDefault(objValue, false);
                    break;
                case "SezonaID":
                    SezonaID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "TerminDo":
                    TerminDo = ObjectExtension.ToDateTimeOrDefault(objValue, FentaNex.Sys.Globalization.Culture.enUS);
                    break;
                case "TerminOd":
                    TerminOd = ObjectExtension.ToDateTimeOrDefault(objValue, FentaNex.Sys.Globalization.Culture.enUS);
                    break;
            }
        }

        /// <summary>
        /// Flags and dates are written as they are, SezonaID goes through NullifyZero, and ID is
        /// added only when bSaveID is true.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["LastMinute"] = LastMinute;
            dict["SdovolenaXML"] = SdovolenaXML;
            dict["SezonaID"] = FentaNex.Sys.IntExt.NullifyZero(SezonaID, true);
            dict["TerminDo"] = TerminDo;
            dict["TerminOd"] = TerminOd;
            if (bSaveID)
                dict["ID"] = ID;
        }

        /// <summary>
        /// Writes the values in SqlToTextBuilderHeader order.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddBool(rd["LastMinute"], sb);
            Utils.AddBool(rd["SdovolenaXML"], sb);
            Utils.AddInt(rd["SezonaID"], sb);
            Utils.AddDateTime(rd["TerminDo"], sb);
            Utils.AddDateTime(rd["TerminOd"], sb);
        }

        /// <summary>
        /// Takes the text form of imported values and converts dates with cs-CZ culture.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID":
                    ID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "LastMinute":
                    LastMinute = ObjectExtension.ToBoolOrDefault(strValue, false);
                    break;
                case "SdovolenaXML":
                    SdovolenaXML = ObjectExtension.ToBoolOrDefault(strValue, false);
                    break;
                case "SezonaID":
                    SezonaID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "TerminDo":
                    TerminDo = ObjectExtension.ToDateTimeOrDefault(strValue, FentaNex.Sys.Globalization.Culture.csCZ);
                    break;
                case "TerminOd":
                    TerminOd = ObjectExtension.ToDateTimeOrDefault(strValue, FentaNex.Sys.Globalization.Culture.csCZ);
                    break;
            }
        }

        public override void CopyTo(CKTerminVSezone target)
        {
            CopyToEx(target);
            target.ID = ID;
            target.LastMinute = LastMinute;
            target.SdovolenaXML = SdovolenaXML;
            target.SezonaID = SezonaID;
            target.TerminDo = TerminDo;
            target.TerminOd = TerminOd;
        }

        public override bool Equals(CKTerminVSezone other)
        {
            return EqualsDataEx(other);
        }

        /// <summary>
        /// A null other gives false. Otherwise EqualsEx must agree and all six fields, ID included,
        /// must match.
        /// </summary>
        public override bool EqualsDataEx(CKTerminVSezone other)
        {
            if (other == null)
                return false;
            if (!EqualsEx(other))
                return false;
            return ID == other.ID
                && LastMinute == other.LastMinute
                && SdovolenaXML == other.SdovolenaXML
                && SezonaID == other.SezonaID
                && TerminDo == other.TerminDo
                && TerminOd == other.TerminOd;
        }

        /// <summary>
        /// Element i of the result belongs to typy[i]. A type with no free apartment or no price
        /// gets the text from CenaVolnehoApartmanuStr.
        /// </summary>
        public string[] GetDostupneCenyApartmanu(Currency currency, CenovaSkupinaZakazniku skupina)
        {
            CKTypApartmanu[] typy = Hotel.TypyApartmanu;
            string[] ceny = new string[typy.Length];
            for (int i = 0; i < ceny.Length; i++)
                ceny[i] = CenaVolnehoApartmanuStr(currency, skupina, typy[i]);
            return ceny;
        }

        /// <summary>
        /// Defines five columns: two 80-wide date columns, two flag columns and an object column
        /// that holds the term itself. It then adds one row per term, with both dates reduced to
        /// their Date part.
        /// </summary>
        public static void FillDataGrid(CKTerminVSezone[] arrTerminy, ME.DataGridEx.DataGridView dataGrid)
        {
            dataGrid.EnterDesignMode();
            dataGrid.AddDateTimeColumn("Od", 80, false);
            dataGrid.AddDateTimeColumn("Do", 80, false);
            dataGrid.AddBoolColumn("Last minute", false);
            dataGrid.AddBoolColumn("SDovolená", false);
            dataGrid.AddObjectColumn(typeof(CKTerminVSezone));
            dataGrid.FinishDesignMode();
            foreach (CKTerminVSezone termin in arrTerminy)
                dataGrid.AddRow(new object[] { termin.TerminOd.Date, termin.TerminDo.Date, termin.LastMinute, termin.SdovolenaXML, termin });
        }

        /// <summary>
        /// Loads every term and keeps, in memory, those starting strictly after today, so a term
        /// starting today is left out.
        /// </summary>
        public static CKTerminVSezone[] AktivniTerminy(IDataManager dataSource)
        {
            return dataSource.SelectAll<CKTerminVSezone>()
                .Where(a => a.TerminOd > DateTime.Today)
                .ToArray();
        }

        /// <summary>
        /// Keeps the upcoming terms that still have a free apartment of any type. JeVolny runs a
        /// hotel lookup per type for each term.
        /// </summary>
        public static CKTerminVSezone[] AktivniVolneTerminy(IDataManager dataSource)
        {
            DateTime today = DateTime.Today;
            return AktivniTerminy(dataSource)
                .Where(term => term.JeVolny && term.TerminOd >= today)
                .ToArray();
        }

        /// <summary>
        /// Compares dates only, and both ends of the range count as inside.
        /// </summary>
        public bool ObsahujeDatum(DateTime dtDate)
        {
            return TerminOd.Date <= dtDate.Date && dtDate.Date <= TerminDo.Date;
        }

        /// <summary>
        /// Formats the gross price with "N0" in cs-CZ, so it has no decimal places. When no price
        /// is found it returns the fixed text instead.
        /// </summary>
        public string CenaVolnehoApartmanuStr(Currency currency, CenovaSkupinaZakazniku skupina, CKTypApartmanu typApartmanu)
        {
            Cena cena = CenaVolnehoApartmanu(currency, skupina, typApartmanu);
            if (cena != null)
                return cena.GetCenaSDPH(currency, skupina).ToString("N0", CultureCZ.NumberFormat);
            return "Vyprodáno";
        }

        /// <summary>
        /// Returns null when no apartment of the type is free or when the season has no price link
        /// for the type. A single link is returned directly without computing any price. With
        /// several links, the one with the highest gross price is returned.
        /// </summary>
        public Cena CenaVolnehoApartmanu(Currency currency, CenovaSkupinaZakazniku skupina, CKTypApartmanu typApartmanu)
        {
            CKApartman volnyApartman = NajdiVolnyApartman(typApartmanu);
            if (volnyApartman == null)
                return null;

            CKSezonaCenovaPolozka[] polozky = CKSezonaCenovaPolozka.FindBy(Sezona, typApartmanu, DataSource);
            if (polozky.Length == 0)
                return null;
            if (polozky.Length == 1)
                return polozky[0].CenovaPolozka.CenaProdej;

            int idx = GetIdxNejvetsiPolozky(currency, skupina, polozky);
            return polozky[idx].CenovaPolozka.CenaProdej;
        }

        /// <summary>
        /// The array must not be empty. On equal prices the earlier index is kept. Example: gross
        /// prices 100, 150, 150 give index 1.
        /// </summary>
        public int GetIdxNejvetsiPolozky(Currency currency, CenovaSkupinaZakazniku skupina, CKSezonaCenovaPolozka[] arrPolozky)
        {
            int idxMax = 0;
            decimal max = arrPolozky[0].CenovaPolozka.CenaProdej.GetCenaSDPH(currency, skupina);
            for (int i = 1; i < arrPolozky.Length; i++)
            {
                decimal cena = arrPolozky[i].CenovaPolozka.CenaProdej.GetCenaSDPH(currency, skupina);
                if (cena > max)
                {
                    idxMax = i;
                    max = cena;
                }
            }
            return idxMax;
        }

        /// <summary>
        /// Uses the night-adjusted dates, not the raw TerminOd and TerminDo.
        /// </summary>
        public CKApartman NajdiVolnyApartman(CKTypApartmanu typ)
        {
            return Hotel.NajdiVolnyApartman(TerminOdPresny, TerminDoPresny, typ);
        }
    }
}
