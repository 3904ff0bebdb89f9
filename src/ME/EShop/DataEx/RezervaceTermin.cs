/*
 * RezervaceTermin maps one row of the RezervaceTerminy table: a date range from TerminOd to
 * TerminDo, two special bounds, and links by ID to a RezervacniJednotka and a Rezervace. It moves
 * these values between a SQL reader, name/value setters, dictionaries, a semicolon text export and
 * the service-side I_RezervaceTermin_Data objects. Overlap tests use the SpecSure bounds, which
 * fall back to the main dates whenever a special date lies outside the main range. Insert and
 * Update run Check first and then ask the owning RezervacniJednotka whether the range is still
 * free before calling the base write.
 */
using FentaNex.Data.Sql;
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using FentaNex.Sys.Globalization;
using System.Windows.Forms;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using ME.EShop.Common;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
    public class RezervaceTermin : BaseDataObjectEx<RezervaceTermin>
    {
        #region Constructors
        public RezervaceTermin(IDataManager dataSource)
            : base(dataSource) { }
        #endregion

        #region SQL data access
        public const string TABLE_NAME = "RezervaceTerminy";
        /// <summary>
        /// The columns are in the same order that SqlToTextBuilder writes values, so the header and
        /// the rows line up; change both together.
        /// </summary>
        public const string SqlToTextBuilderHeader = "ID;RezervacniJednotkaID;RezevaceID;TerminDo;TerminDoSpecial;TerminOd;TerminOdSpecial";

        public override string DBTableName
        {
            get { return TABLE_NAME; }
        }

        /// <summary>
        /// Reads every column by name, and ReadFromFinish runs only after all seven fields are set.
        /// </summary>
        public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
        {
            ID = rd.GetInt32("ID");
            RezervacniJednotkaID = rd.GetInt32("RezervacniJednotkaID");
            RezevaceID = rd.GetInt32("RezevaceID");
            TerminDo = rd.GetDateTime("TerminDo");
            TerminDoSpecial = rd.GetDateTime("TerminDoSpecial");
            TerminOd = rd.GetDateTime("TerminOd");
            TerminOdSpecial = rd.GetDateTime("TerminOdSpecial");
            ReadFromFinish();
        }

        /// <summary>
        /// Names that match no case are ignored. Dates are parsed with the en-US culture here,
        /// while SetImportValue uses cs-CZ.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ID":
                    ID = objValue.ToIntOrDefault();
                    break;
                case "RezervacniJednotkaID":
                    RezervacniJednotkaID = objValue.ToIntOrDefault();
                    break;
                case "RezevaceID":
                    RezevaceID = objValue.ToIntOrDefault();
                    break;
                case "TerminDo":
                    TerminDo = objValue.ToDateTimeOrDefault(Culture.enUS);
                    break;
                case "TerminDoSpecial":
                    TerminDoSpecial = objValue.ToDateTimeOrDefault(Culture.enUS);
                    break;
                case "TerminOd":
                    TerminOd = objValue.ToDateTimeOrDefault(Culture.enUS);
                    break;
                case "TerminOdSpecial":
                    TerminOdSpecial = objValue.ToDateTimeOrDefault(Culture.enUS);
                    break;
            }
        }

        /// <summary>
        /// The two link IDs go through NullifyZero, but the four dates are stored as they are. ID
        /// is added only when bSaveID is true.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["RezervacniJednotkaID"] = (RezervacniJednotkaID.NullifyZero());
            dict["RezevaceID"] = (RezevaceID.NullifyZero());
            dict["TerminDo"] = (TerminDo);
            dict["TerminDoSpecial"] = (TerminDoSpecial);
            dict["TerminOd"] = (TerminOd);
            dict["TerminOdSpecial"] = (TerminOdSpecial);
            if (bSaveID)
                dict["ID"] = (ID);
        }

        /// <summary>
        /// Writes one reader row through the Utils helpers, in exactly the header's column order.
        /// </summary>
        public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["RezervacniJednotkaID"], sb);
            Utils.AddInt(rd["RezevaceID"], sb);
            Utils.AddDateTime(rd["TerminDo"], sb);
            Utils.AddDateTime(rd["TerminDoSpecial"], sb);
            Utils.AddDateTime(rd["TerminOd"], sb);
            Utils.AddDateTime(rd["TerminOdSpecial"], sb);
        }

        /// <summary>
        /// Import strings are parsed with the cs-CZ culture, so day/month order follows Czech
        /// formatting. Names that match no case are ignored.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID":
                    ID = strValue.ToIntOrDefault();
                    break;
                case "RezervacniJednotkaID":
                    RezervacniJednotkaID = strValue.ToIntOrDefault();
                    break;
                case "RezevaceID":
                    RezevaceID = strValue.ToIntOrDefault();
                    break;
                case "TerminDo":
                    TerminDo = strValue.ToDateTimeOrDefault(Culture.csCZ);
                    break;
                case "TerminDoSpecial":
                    TerminDoSpecial = strValue.ToDateTimeOrDefault(Culture.csCZ);
                    break;
                case "TerminOd":
                    TerminOd = strValue.ToDateTimeOrDefault(Culture.csCZ);
                    break;
                case "TerminOdSpecial":
                    TerminOdSpecial = strValue.ToDateTimeOrDefault(Culture.csCZ);
                    break;
            }
        }

        #endregion

        #region DataMembers

        /// <summary>
        /// Holds the same seven names as the header. DataMemberNames returns this shared array
        /// instance.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "RezervacniJednotkaID", "RezevaceID", "TerminDo", "TerminDoSpecial", "TerminOd", "TerminOdSpecial" };
        public override string[] DataMemberNames
        {
            get
            {
                return DATA_MEMBER_NAMES;
            }
        }

        public virtual int RezervacniJednotkaID { get; set; }

        public virtual int RezevaceID { get; set; }

        public virtual DateTime TerminDo { get; set; }

        public virtual DateTime TerminDoSpecial { get; set; }

        public virtual DateTime TerminOd { get; set; }

        public virtual DateTime TerminOdSpecial { get; set; }

        #endregion

        #region Back and Kids

        /// <summary>
        /// Each get runs a new SelectByID on DataSource, so cache the result when reading it
        /// several times. Assigning null stores ID 0.
        /// </summary>
        public virtual RezervacniJednotka RezervacniJednotka
        {
            get { return DataSource.SelectByID<RezervacniJednotka>(RezervacniJednotkaID); }
            set { RezervacniJednotkaID = (value == null ? 0 : value.ID); }
        }

        /// <summary>
        /// Same pattern as RezervacniJednotka: a lookup on every read, and null clears the ID to 0.
        /// </summary>
        public virtual Rezervace Rezevace
        {
            get { return DataSource.SelectByID<Rezervace>(RezevaceID); }
            set { RezevaceID = (value == null ? 0 : value.ID); }
        }

        #endregion

        #region Extensions
        #region Misc. utility

        /// <summary>
        /// ID is not considered, so an object with only an ID still counts as empty when all six
        /// other fields are empty.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return RezervacniJednotkaID.IsEmpty() &&
                       RezevaceID.IsEmpty() &&
                       TerminDo.IsEmpty() &&
                       TerminDoSpecial.IsEmpty() &&
                       TerminOd.IsEmpty() &&
                       TerminOdSpecial.IsEmpty();
            }
        }

        #endregion

        #region Copy & Equals

        /// <summary>
        /// CopyToEx runs before the seven fields are copied, and ID is copied as well.
        /// </summary>
        public override void CopyTo(RezervaceTermin a)
        {
            CopyToEx(a);
            a.ID = ID;
            a.RezervacniJednotkaID = RezervacniJednotkaID;
            a.RezevaceID = RezevaceID;
            a.TerminDo = TerminDo;
            a.TerminDoSpecial = TerminDoSpecial;
            a.TerminOd = TerminOd;
            a.TerminOdSpecial = TerminOdSpecial;
        }

        public override bool Equals(RezervaceTermin b)
        {
            return EqualsDataEx(b);
        }

        /// <summary>
        /// Returns false for null or when EqualsEx fails. Otherwise every field, ID included, must
        /// match exactly, dates to the tick.
        /// </summary>
        public override bool EqualsDataEx(RezervaceTermin b)
        {
            if (b == null)
                return false;

            if (!EqualsEx(b))
                return false;

            if (!(ID == b.ID)) return false;
            if (!(RezervacniJednotkaID == b.RezervacniJednotkaID)) return false;
            if (!(RezevaceID == b.RezevaceID)) return false;
            if (TerminDo != b.TerminDo) return false;
            if (TerminDoSpecial != b.TerminDoSpecial) return false;
            if (TerminOd != b.TerminOd) return false;
            if (TerminOdSpecial != b.TerminOdSpecial) return false;
            return true;
        }
        #endregion
        #endregion

        #region Specials

        /// <summary>
        /// TerminOdSpecial is used only when it lies within [TerminOd, TerminDo]. Example: TerminOd
        /// 1 Jul and TerminDo 10 Jul with TerminOdSpecial unset (MinValue) give 1 Jul, while
        /// TerminOdSpecial 3 Jul gives 3 Jul.
        /// </summary>
        public DateTime TerminOdSpecSure
        {
            get { if (TerminOdSpecial < TerminOd || TerminDo < TerminOdSpecial) return TerminOd; else return TerminOdSpecial; }
        }

        /// <summary>
        /// Mirror of TerminOdSpecSure. With TerminOd 1 Jul and TerminDo 10 Jul, a TerminDoSpecial
        /// of 12 Jul falls outside the range, so 10 Jul is returned.
        /// </summary>
        public DateTime TerminDoSpecSure
        {
            get { if (TerminDoSpecial < TerminOd || TerminDo < TerminDoSpecial) return TerminDo; else return TerminDoSpecial; }
        }

        /// <summary>
        /// Fallback value for Hotel, returned only when no apartment resolves.
        /// </summary>
        CKHotel hotel = null;
        public CKHotel Hotel
        {
            get 
            {
                var apmt = Apartman;
                if (apmt != null)
                    return apmt.Hotel; else
                    return hotel;                    
            }
            set { hotel = value; }
        }

        /// <summary>
        /// Returns null without a lookup when RezervacniJednotkaID is 0. Otherwise it loads the
        /// unit and defers to its Apartman, which throws when the unit has more than one apartment.
        /// </summary>
        public CKApartman Apartman
        {
            get
            {
                if (RezervacniJednotkaID != 0)
                    return RezervacniJednotka.Apartman; else
                    return null;
            }
        }

        /// <summary>
        /// Returns true when no entry in arrTerminy collides with the range, and an empty array
        /// gives true. An entry whose ID equals terminCurr's ID is skipped, so a range being
        /// changed is not tested against its own stored copy.
        /// </summary>
        public static bool JeVolnoVTerminech(DateTime dtOd, DateTime dtDo, RezervaceTermin[] arrTerminy, RezervaceTermin terminCurr)
        {
            foreach (var a in arrTerminy)
            {
                if (terminCurr == null || ! (a.ID == terminCurr.ID))
                    if (!a.JeVolnoVTerminu(dtOd, dtDo)) return false;
            }
            return true;
        }

        /// <summary>
        /// Declares five columns in design mode before any row is added. Each row shows the
        /// apartment type name (empty when missing), the room number and both dates with the time
        /// dropped. The last column carries the RezervaceTermin itself.
        /// </summary>
        public static void FillDataGridCKApartman(RezervaceTermin[] arrTerminy, DataGridEx.DataGridView dataGrid)
        {
            dataGrid.EnterDesignMode();
            dataGrid.AddTextColumn("Typ pokoje", 180, false, true);
            dataGrid.AddTextColumn("Číslo pokoje", 90, false, true);
            dataGrid.AddDateTimeColumn("Termín od:", 90, false);
            dataGrid.AddDateTimeColumn("Termín do:", 90, false);
            dataGrid.AddObjectColumn(typeof(RezervaceTermin));
            dataGrid.FinishDesignMode();
            foreach (var a in arrTerminy)
            {
                var ckA = a.RezervacniJednotka.Apartman;
                dataGrid.AddRow(new object[] { 
                    ckA.TypApartmanu?.Nazev ?? string.Empty, 
                    ckA.CisloApartmanu, 
                    a.TerminOd.Date, 
                    a.TerminDo.Date, 
                    a });
            }
        }

        /// <summary>
        /// A fresh formatter is built on each access, with a single Nazev column 150 wide.
        /// </summary>
        public static DataGridEx.GridFormatter GridFormat
        {
            get { var gf = new DataGridEx.GridFormatter(); gf.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150); return gf; }
        }

        /// <summary>
        /// returns null if not needed
        /// </summary>
        public string SerializationNeededReason
        {
            get
            {
                if (SerializationNeeded)
                    return "Is not empty";
                return null;
            }
        }
        /// <summary>
        /// True as soon as any of the six non-ID fields differs from 0 or DateTime.MinValue, which
        /// are the same defaults CreateFromData uses for missing values.
        /// </summary>
        public bool SerializationNeeded
        {
            get
            {
                if (RezevaceID != 0)
                    return true;
                if (RezervacniJednotkaID != 0)
                    return true;
                if (TerminOd != DateTime.MinValue)
                    return true;
                if (TerminDo != DateTime.MinValue)
                    return true;
                if (TerminOdSpecial != DateTime.MinValue)
                    return true;
                if (TerminDoSpecial != DateTime.MinValue)
                    return true;
                return false;
            }
        }

        #endregion

        #region Specials II - terminUtils

        /// <summary>
        /// Passes the requested range and this entry's SpecSure bounds to CasySePrekryvaji and
        /// returns the negated result. Valid special dates can therefore narrow the span this entry
        /// occupies.
        /// </summary>
        public bool JeVolnoVTerminu(DateTime dtOd, DateTime dtDo)
        {
            return !ME.Ut.Obj.CasySePrekryvaji(dtOd, dtDo, this.TerminOdSpecSure, this.TerminDoSpecSure);
        }

        #endregion

        #region SpecialMethods
        /// <summary>
        /// Uses &gt;=, so a zero-length range with equal start and end is rejected as well as a
        /// reversed one.
        /// </summary>
        public void Check()
        {
            if (this.TerminOd >= this.TerminDo)
                throw new Exception("Koncové datum termínu je dřívější datum než datum počáteční: " +
                    this.TerminOd.ToString() + " vs. " + this.TerminDo.ToString());
        }

        /// <summary>
        /// The order matters: Check rejects a bad range before the unit is loaded through
        /// RezervacniJednotka and CanInsert tests for collisions. ExceptionMessage is thrown when
        /// the range is taken.
        /// </summary>
        public override void Insert()
        {
            Check();
            if (RezervacniJednotka.CanInsert(this))
                base.Insert(); else
                throw new ExceptionMessage("Termín nelze uložit, je již obsazen");
        }

        /// <summary>
        /// Same order as Insert, but it uses CanUpdate, which leaves out the stored entry with this
        /// ID.
        /// </summary>
        public override void Update()
        {
            Check();
            if (RezervacniJednotka.CanUpdate(this))
                base.Update(); else
                throw new ExceptionMessage("Termín nelze změnit, je již obsazen");
        }

        #endregion


        #region VSTypes

        /// <summary>
        /// ID is not passed, so a round trip through CreateFromData yields an object with ID 0.
        /// </summary>
        public I_RezervaceTermin_Data SaveToData()
        {
            return DataSource.CF.Cms.VisitorStatusServices.NewRezervaceTermin(
                RezevaceID.NullifyZero(), RezervacniJednotkaID.NullifyZero(), TerminOd.NullifyZero(), TerminDo.NullifyZero(),
                TerminOdSpecial.NullifyZero(), TerminDoSpecial.NullifyZero()
                );
        }

        /// <summary>
        /// A null source gives null, not an empty list. Otherwise there is one item per entry, in
        /// source order.
        /// </summary>
        public static List<I_RezervaceTermin_Data> SaveToList(IEnumerable<RezervaceTermin> arrScr)
        {
            if (arrScr == null)
                return null;
            var arr = new List<I_RezervaceTermin_Data>();
            foreach (var t in arrScr)
            {
                var a = t.SaveToData();
                arr.Add(a);
            }
            return arr;
        }

        /// <summary>
        /// A null source gives null. Each element goes through CreateFromData, so a null element
        /// becomes a null entry.
        /// </summary>
        public static List<RezervaceTermin> CreateListFrom(IEnumerable<I_RezervaceTermin_Data> arrSrc, IDataManager dataSource)
        {
            if (arrSrc == null)
                return null;
            var arr = new List<RezervaceTermin>();
            foreach (var t in arrSrc)
            {
                var a = CreateFromData(t, dataSource);
                arr.Add(a);
            }
            return arr;
        }

        /// <summary>
        /// Missing values become 0 or DateTime.MinValue, and ID stays at its default. Example: a
        /// null TerminOdSpecial turns into MinValue, which TerminOdSpecSure then replaces with
        /// TerminOd.
        /// </summary>
        public static RezervaceTermin CreateFromData(I_RezervaceTermin_Data src, IDataManager dataSource)
        {
            if (src is null)
                return null;
            return new RezervaceTermin(dataSource)
            {
                RezevaceID = src.RezevaceID.GetValueOrDefault(),
                RezervacniJednotkaID = src.RezervacniJednotkaID.GetValueOrDefault(),
                TerminOd = src.TerminOd ?? DateTime.MinValue,
                TerminDo = src.TerminDo ?? DateTime.MinValue,
                TerminOdSpecial = src.TerminOdSpecial ?? DateTime.MinValue,
                TerminDoSpecial = src.TerminDoSpecial ?? DateTime.MinValue
            };
        }


        #endregion
    }
}
