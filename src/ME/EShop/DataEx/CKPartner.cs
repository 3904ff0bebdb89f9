/*
 * Represents a partner record in table CKPartneri that stores only a link to a Firma (FirmaID) and
 * its own ID. Rows are loaded from a SqlDataReader, from name/value pairs or from imported
 * strings, and exported to a dictionary or a semicolon text line. The name, city, postcode and
 * country shown in the grid are all read through the linked Firma. FindOneByNazev finds a partner
 * through its firm's name, and Delete removes the partner together with its firm.
 */
using System;
using ME.EShop.Common;
using FentaNex.Sys;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Text;
using System.Collections.Generic;
using ME.DataGridEx;
using System.Windows.Forms;

namespace ME.EShop.DataEx
{
    public class CKPartner : BaseDataObjectEx<CKPartner>
    {
        public const string TABLE_NAME = "CKPartneri";
        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            this.FirmaID = rd.GetInt32("FirmaID");
            this.ID = rd.GetInt32("ID");

            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "FirmaID": this.FirmaID = objValue.ToIntOrDefault(0); break;
                case "ID": this.ID = objValue.ToIntOrDefault(0); break;
            }
        }

        /// <summary>
        /// ID is written only when bSaveID is true, so the dictionary can be built with or without
        /// the key.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["FirmaID"] = FirmaID.NullifyZero(true);
            if (bSaveID) dict["ID"] = this.ID;
        }

        /// <summary>
        /// Values are appended in the same order as SqlToTextBuilderHeader, so both must change
        /// together.
        /// </summary>
        public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["FirmaID"], sb);
            Utils.AddInt(rd["ID"], sb);
        }
        public const string SqlToTextBuilderHeader = "FirmaID;ID";

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "FirmaID": this.FirmaID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "ID": this.ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
            }
        }
        public static string[] DATA_MEMBER_NAMES = new string[] { "FirmaID", "ID" };
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        public virtual int FirmaID { get; set; }
        public virtual Firma Firma
        {
            // Each read calls SelectByID again with the current FirmaID.
            get { return DataSource.SelectByID<Firma>(FirmaID); }
            // Assigning null clears the link by setting FirmaID to 0.
            set { this.FirmaID = value == null ? 0 : value.ID; }
        }

        public virtual CKHotel[] Kids_CKHotely
        {
            get
            {
                // A partner with ID 0 or less has no CKHotel rows to find, so an empty array is
                // returned without a query.
                if (ID <= 0) return new CKHotel[] { };
                return DataSource.SelectWhereArray<CKHotel, int>("PartnerID", ID, a => a.PartnerID);
            }
        }
        
        protected override bool IsEmptyRaw
        {
            get
            {
                // A partner counts as empty when its firm link is empty, because FirmaID is its
                // only data field.
                return this.FirmaID.IsEmpty();
            }
        }

        public override void CopyTo(CKPartner a)
        {
            CopyToEx(a);
            a.FirmaID = this.FirmaID;
            a.ID = this.ID;
        }

        public override bool Equals(CKPartner b)
        {
            return EqualsDataEx(b);
        }

        /// <summary>
        /// Base fields are compared first, then FirmaID and ID, and the first difference returns
        /// false.
        /// </summary>
        public override bool EqualsDataEx(CKPartner b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (this.FirmaID != b.FirmaID) return false;
            if (this.ID != b.ID) return false;
            return true;
        }

/// <summary>
/// This and the other display properties go through the Firma getter, so each access loads the firm
/// again.
/// </summary>
public string Nazev
{
get
{
    return this.Firma.Nazev;
}
}
public override string NazevDoComba
{
get
{
    return Nazev;
}
}
public string Obec
{
get
{
    return this.Firma.Obec;
}
}
public string PSC
{
get
{
    return this.Firma.PSC;
}
}
public string CountryCeskyNazev
{
get
{
    return this.Firma.CountryCeskyNazev;
}
}

        public static GridFormatter GridFormat
        {
            get
            {
                GridFormatter f = new GridFormatter();

                // The first argument of each column must match a property name here: Nazev, Obec,
                // PSC or CountryCeskyNazev.
                f.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
        f.AddColumnFormatter("Obec", "Město", typeof(DataGridTextBoxColumn), 100);
        f.AddColumnFormatter("PSC", "PSČ", typeof(DataGridTextBoxColumn), 50);
        f.AddColumnFormatter("CountryCeskyNazev", "Stát", typeof(DataGridTextBoxColumn), 100);

                return f;
            }
        }

        /// <summary>
        /// The firm is found by name, then the partners linked to it are counted. With 0 partners
        /// the result is null, with 1 it is that partner, and with 2 or more it throws.
        /// </summary>
        public static CKPartner FindOneByNazev(string strNazev, IDataManager dataSource)
        {
            Firma f = Firma.FindOneByNazev(strNazev, dataSource);
            if (f == null) return null;

            CKPartner[] a = dataSource.SelectWhereArray<CKPartner, int>("FirmaID", f.ID, b => b.FirmaID);
            switch (a.Length)
            {
                case 0: return null;
                case 1: return a[0];
                default: throw new Exception("Chyba: více partnerů má stejný název: " + strNazev);
            }
        }


        #region Constr...

        public CKPartner(IDataManager dataSource)
            : base(dataSource)
        {
        }

        #endregion



        public override void Delete()
        {
            // The firm is read before DeleteRaw, so the partner row is deleted first and its firm
            // after it.
            Firma f = this.Firma;
            DataSource.DeleteRaw(this);
            if (f != null) f.Delete();
        }

    }
}
