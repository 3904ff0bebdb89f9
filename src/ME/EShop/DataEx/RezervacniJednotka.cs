/*
 * RezervacniJednotka maps the RezervacniJednotky table: a name limited to 150 characters and a
 * link to a RezervaceCasovaJednotka. Its child RezervaceTermin and CKApartman rows are queried by
 * RezervacniJednotkaID on every access. The class decides whether a date range is free:
 * JeVolnoVTerminu requires both dates to be unchanged by the time unit's Accomodate and then tests
 * them against all child ranges. RezervaceTermin.Insert and Update call CanInsert and CanUpdate,
 * and Delete removes the child ranges before the row itself.
 */
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.Data;
using System.Windows.Forms;
using FentaNex.Text;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    public class RezervacniJednotka : BaseDataObjectEx<RezervacniJednotka>
    {
        #region Constructors
        public RezervacniJednotka(IDataManager dataSource)
            : base(dataSource) { }
        #endregion

        #region SQL data access
        public const string TABLE_NAME = "RezervacniJednotky";
        /// <summary>
        /// Same column order as SqlToTextBuilder writes, so keep the two in step.
        /// </summary>
        public const string SqlToTextBuilderHeader = "CasovaJednotkaID;ID;Nazev";
        public const int Nazev_MaxLength = 150;

        public override string DBTableName
        {
            get { return TABLE_NAME; }
        }

        public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
        {
            CasovaJednotkaID = rd.GetInt32("CasovaJednotkaID");
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            ReadFromFinish();
        }

        /// <summary>
        /// A Nazev that is not a string becomes null through the cast. The Nazev setter's length
        /// check still runs.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "CasovaJednotkaID":
                    CasovaJednotkaID = objValue.ToIntOrDefault();
                    break;
                case "ID":
                    ID = objValue.ToIntOrDefault();
                    break;
                case "Nazev":
                    Nazev = objValue as string;
                    break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["CasovaJednotkaID"] = (CasovaJednotkaID.NullifyZero());
            dict["Nazev"] = (Nazev);
            if (bSaveID)
                dict["ID"] = (ID);
        }

        public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["CasovaJednotkaID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
        }

        /// <summary>
        /// Nazev is passed through Utils.ToStringFromExport rather than taken raw, while numeric
        /// fields use ToIntOrDefault.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "CasovaJednotkaID":
                    CasovaJednotkaID = strValue.ToIntOrDefault();
                    break;
                case "ID":
                    ID = strValue.ToIntOrDefault();
                    break;
                case "Nazev":
                    Nazev = Utils.ToStringFromExport(strValue);
                    break;
            }
        }

        #endregion

        #region DataMembers

        public static string[] DATA_MEMBER_NAMES = new string[] { "CasovaJednotkaID", "ID", "Nazev" };
        public override string[] DataMemberNames
        {
            get
            {
                return DATA_MEMBER_NAMES;
            }
        }

        public virtual int CasovaJednotkaID { get; set; }

        /// <summary>
        /// The setter calls CheckLength against Nazev_MaxLength before storing. Writing _strNazev
        /// directly skips that check.
        /// </summary>
        public virtual string Nazev
        {
            get { return _strNazev; }
            set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); _strNazev = value; }
        }
        protected string _strNazev;

        #endregion

        #region Back and Kids

        public virtual RezervaceCasovaJednotka CasovaJednotka
        {
            get { return DataSource.SelectByID<RezervaceCasovaJednotka>(CasovaJednotkaID); }
            set { CasovaJednotkaID = (value == null ? 0 : value.ID); }
        }

        /// <summary>
        /// An unsaved unit (ID 0 or less) gets an empty array without a query. Otherwise every read
        /// runs a new SelectWhereArray.
        /// </summary>
        public virtual RezervaceTermin[] Kids_RezervaceTerminy
        {
            get { return ID > 0 ? DataSource.SelectWhereArray<RezervaceTermin, int>("RezervacniJednotkaID", ID, a => a.RezervacniJednotkaID) : new RezervaceTermin[0]; }
        }

        public virtual CKApartman[] Kids_CKApartmany
        {
            get { return ID > 0 ? DataSource.SelectWhereArray<CKApartman, int>("RezervacniJednotkaID", ID, a => a.RezervacniJednotkaID) : new CKApartman[0]; }
        }

        #endregion

        #region Extensions
        #region Misc. utility

        protected override bool IsEmptyRaw
        {
            get
            {
                return CasovaJednotkaID.IsEmpty()
                    && Nazev.IsEmpty()
                    ;
            }
        }

        #endregion

        #region Copy & Equals

        public override void CopyTo(RezervacniJednotka a)
        {
            CopyToEx(a);
            a.CasovaJednotkaID = CasovaJednotkaID;
            a.ID = ID;
            a.Nazev = Nazev;
        }

        public override bool Equals(RezervacniJednotka b)
        {
            return EqualsDataEx(b);
        }

        public override bool EqualsDataEx(RezervacniJednotka b)
        {
            if (b == null)
                return false;

            if (!EqualsEx(b))
                return false;

            if (!(CasovaJednotkaID == b.CasovaJednotkaID)) return false;
            if (!(ID == b.ID)) return false;
            if (!(Nazev.EqualsNotNull(b.Nazev))) return false;
            return true;
        }
        #endregion
        #endregion

        #region Specials

        /// <summary>
        /// No apartment gives null, and exactly one gives that apartment. More than one throws,
        /// because a unit is expected to hold at most one.
        /// </summary>
        public CKApartman Apartman
        {
            get
            {
                var arr = Kids_CKApartmany;
                switch (arr.Length)
                {
                    case 0:
                        return null;
                    case 1:
                        return arr[0];
                    default:
                        throw new Exception("Chyba v datech: vícenásobný apartmán v registrační jednotce");
                }
            }
        }

        public static DataGridEx.GridFormatter GridFormat
        {
            get { var gf = new DataGridEx.GridFormatter(); gf.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), Nazev_MaxLength); return gf; }
        }

        #endregion

        #region Specials II - reservation

        #region Termin retrieval
        /// <summary>
        /// Compares dates with the time dropped via .Date and returns the first child that
        /// CasySePrekryvaji reports as overlapping, or null. The order of the children comes from
        /// the query.
        /// </summary>
        public RezervaceTermin GetRezervaceTerminFor(DateTime dtOd, DateTime dtDo)
        {
            foreach (var a in Kids_RezervaceTerminy)
            {
                if (ME.Ut.Obj.CasySePrekryvaji(a.TerminOd.Date, a.TerminDo.Date, dtOd.Date, dtDo.Date))
                    return a;
            }
            return null;
        }

        /// <summary>
        /// Same search, but it uses each child's SpecSure bounds instead of the plain TerminOd and
        /// TerminDo.
        /// </summary>
        public RezervaceTermin GetRezervaceTerminForSpec(DateTime dtOd, DateTime dtDo)
        {
            foreach (var a in Kids_RezervaceTerminy)
            {
                if (ME.Ut.Obj.CasySePrekryvaji(a.TerminOdSpecSure.Date, a.TerminDoSpecSure.Date, dtOd.Date, dtDo.Date))
                    return a;
            }
            return null;
        }

        /// <summary>
        /// Same as the date-pair overload, with the bounds taken from a CKTerminVSezone.
        /// </summary>
        public RezervaceTermin GetRezervaceTerminFor(CKTerminVSezone termin)
        {
            foreach (var a in Kids_RezervaceTerminy)
            {
                if (ME.Ut.Obj.CasySePrekryvaji(a.TerminOd.Date, a.TerminDo.Date, termin.TerminOd.Date, termin.TerminDo.Date))
                    return a;
            }
            return null;
        }
        #endregion

        #region Processor methods
        /// <summary>
        /// Loads CasovaJednotka on each call and throws ArgumentException unless Accomodate leaves
        /// both dates unchanged. Only aligned ranges reach the overlap test against every child.
        /// </summary>
        public bool JeVolnoVTerminu(DateTime dtOd, DateTime dtDo, RezervaceTermin terminCurr)
        {
            var cj = CasovaJednotka;
            if (dtOd != cj.Accomodate(dtOd) || dtDo != cj.Accomodate(dtDo))
                throw new ArgumentException();
            return RezervaceTermin.JeVolnoVTerminech(dtOd, dtDo, Kids_RezervaceTerminy, terminCurr);
        }

        #region Insert & Update checks
        /// <summary>
        /// Passes the range itself as terminCurr, so a child with the same ID is skipped. This path
        /// applies the Accomodate alignment check.
        /// </summary>
        public bool CanInsert(RezervaceTermin termin)
        {
            return JeVolnoVTerminu(termin.TerminOd, termin.TerminDo, termin);
        }

        /// <summary>
        /// Builds the list of children without the entry's own ID, then also passes the entry as
        /// terminCurr. Unlike CanInsert, it does not run the Accomodate check.
        /// </summary>
        public bool CanUpdate(RezervaceTermin termin)
        {
            System.Collections.ArrayList arr = new System.Collections.ArrayList();
            foreach (var a in Kids_RezervaceTerminy)
                if (!(a.ID == termin.ID))
                    arr.Add(a);
            return RezervaceTermin.JeVolnoVTerminech(termin.TerminOd,
                termin.TerminDo,
                arr.ToArray(typeof(RezervaceTermin)) as RezervaceTermin[],
                termin);
        }
        #endregion

        #endregion

        /// <summary>
        /// Child RezervaceTermin rows are deleted one by one through their own Delete before
        /// DeleteRaw removes this row. CKApartman children are not touched here.
        /// </summary>
        public override void Delete()
        {
            foreach (var a in Kids_RezervaceTerminy)
                a.Delete();
            DataSource.DeleteRaw(this);
        }
        #endregion
    }
}
