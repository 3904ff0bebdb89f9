/*
 * Maps one row of the AkceMisto table: four address lines, a name in Nazev and optional GPS
 * coordinates held as nullable decimals. Values arrive through ReadFrom, SetValue or
 * SetImportValue and leave through SaveToDict or the static SqlToTextBuilder, all keyed by the
 * names in DATA_MEMBER_NAMES. Kids_Akce finds the Akce rows that point back here through their
 * AkceMistoID column. Nazev is the only member whose setter checks length, so loading, import and
 * copying all pass through that check.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Security.Cryptography;
using FentaNex.Collections.Generic;
using FentaNex.IO;
using FentaNex.FileFormat.Html;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Web;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    public class AkceMisto : BaseDataObjectEx<AkceMisto>
    {
        #region Basic values

        public const string TABLE_NAME = "AkceMisto";
        public static string[] DATA_MEMBER_NAMES = new[] { "AdresaRadek1", "AdresaRadek2", "AdresaRadek3", "AdresaRadek4", "GpsLatitude", "GpsLongitude", "ID", "Nazev" };

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            AdresaRadek1 = rd.GetString("AdresaRadek1");
            AdresaRadek2 = rd.GetString("AdresaRadek2");
            AdresaRadek3 = rd.GetString("AdresaRadek3");
            AdresaRadek4 = rd.GetString("AdresaRadek4");
            GpsLatitude = rd.GetDecimalX("GpsLatitude");
            GpsLongitude = rd.GetDecimalX("GpsLongitude");
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            ReadFromFinish();
        }
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "AdresaRadek1": AdresaRadek1 = objValue as string; break;
                case "AdresaRadek2": AdresaRadek2 = objValue as string; break;
                case "AdresaRadek3": AdresaRadek3 = objValue as string; break;
                case "AdresaRadek4": AdresaRadek4 = objValue as string; break;
                // Direct values are converted with Culture.enUS, but SetImportValue uses
                // Culture.csCZ, so the same text can give a different number depending on which
                // path it takes.
                case "GpsLatitude": GpsLatitude = objValue.ToDecimalX(Culture.enUS); break;
                case "GpsLongitude": GpsLongitude = objValue.ToDecimalX(Culture.enUS); break;
                case "ID": ID = objValue.ToIntOrDefault(); break;
                case "Nazev": Nazev = objValue as string; break;

            }
        }
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["AdresaRadek1"] = AdresaRadek1;
            dict["AdresaRadek2"] = AdresaRadek2;
            dict["AdresaRadek3"] = AdresaRadek3;
            dict["AdresaRadek4"] = AdresaRadek4;
            dict["GpsLatitude"] = GpsLatitude;
            dict["GpsLongitude"] = GpsLongitude;
            dict["Nazev"] = Nazev;
            // Strings and coordinates go into dict unchanged. ID is added only when bSaveID is
            // true.
            if (bSaveID) dict["ID"] = ID;

        }

        /// <summary>
        /// Same column order as DATA_MEMBER_NAMES, and SqlToTextBuilder must append its values in
        /// exactly this order.
        /// </summary>
        public const string SqlToTextBuilderHeader = "AdresaRadek1;AdresaRadek2;AdresaRadek3;AdresaRadek4;GpsLatitude;GpsLongitude;ID;Nazev";

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddString(rd["AdresaRadek1"], sb);
            Utils.AddString(rd["AdresaRadek2"], sb);
            Utils.AddString(rd["AdresaRadek3"], sb);
            Utils.AddString(rd["AdresaRadek4"], sb);
            // Coordinates are written with AddDecimalX to match their decimal? type.
            // SetImportValue reads them back under Culture.csCZ.
            Utils.AddDecimalX(rd["GpsLatitude"], sb);
            Utils.AddDecimalX(rd["GpsLongitude"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "AdresaRadek1": AdresaRadek1 = Utils.ToStringFromExport(strValue); break;
                case "AdresaRadek2": AdresaRadek2 = Utils.ToStringFromExport(strValue); break;
                case "AdresaRadek3": AdresaRadek3 = Utils.ToStringFromExport(strValue); break;
                case "AdresaRadek4": AdresaRadek4 = Utils.ToStringFromExport(strValue); break;
                case "GpsLatitude": GpsLatitude = strValue.ToDecimalX(Culture.csCZ); break;
                case "GpsLongitude": GpsLongitude = strValue.ToDecimalX(Culture.csCZ); break;
                case "ID": ID = strValue.ToIntOrDefault(); break;
                case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;

            }
        }

        #endregion

        #region Data members

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        public virtual string AdresaRadek1 { get; set; }

        public virtual string AdresaRadek2 { get; set; }

        public virtual string AdresaRadek3 { get; set; }

        public virtual string AdresaRadek4 { get; set; }

        public virtual decimal? GpsLatitude { get; set; }

        public virtual decimal? GpsLongitude { get; set; }

        public const int Nazev_MaxLength = 500;
        protected string _strNazev;
        /// <summary>
        /// Every assignment, including those made by ReadFrom, SetValue, SetImportValue and CopyTo,
        /// calls Utils__.CheckLength with the limit of 500 before the value is stored in _strNazev.
        /// </summary>
        public virtual string Nazev { get { return _strNazev; } set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); _strNazev = value; } }

        #endregion

        #region Kids

        /// <summary>
        /// An unsaved place with ID 0 or below gets an empty array and no query. Otherwise the Akce
        /// rows whose AkceMistoID equals this ID are selected, with the column name and a selector
        /// for the same key passed in.
        /// </summary>
        public virtual Akce[] Kids_Akce { get { return ID > 0 ? DataSource.SelectWhereArray<Akce, int>("AkceMistoID", ID, a => a.AkceMistoID) : new Akce[0]; } }

        #endregion

        #region Empty

        /// <summary>
        /// A coordinate counts as empty only when it has no value, so a latitude of 0 makes the row
        /// non-empty. ID is not considered.
        /// </summary>
        protected override bool IsEmptyRaw { get { return (AdresaRadek1.IsEmpty() && AdresaRadek2.IsEmpty() && AdresaRadek3.IsEmpty() && AdresaRadek4.IsEmpty() && !GpsLatitude.HasValue && !GpsLongitude.HasValue && Nazev.IsEmpty()); } }

        #endregion

        #region Constructors

        public AkceMisto(IDataManager dataSource) : base(dataSource) { }

        #endregion

        #region Code from templates

        /// <summary>
        /// CopyToEx runs first. Nazev is copied through its setter, so the target repeats the
        /// length check.
        /// </summary>
        public override void CopyTo(AkceMisto a)
        {
            CopyToEx(a);

            a.AdresaRadek1 = AdresaRadek1;
            a.AdresaRadek2 = AdresaRadek2;
            a.AdresaRadek3 = AdresaRadek3;
            a.AdresaRadek4 = AdresaRadek4;
            a.GpsLatitude = GpsLatitude;
            a.GpsLongitude = GpsLongitude;
            a.ID = ID;
            a.Nazev = Nazev;

        }

        public override bool Equals(AkceMisto b) { return EqualsDataEx(b); }

        public override bool EqualsDataEx(AkceMisto b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;

            if (!AdresaRadek1.EqualsNotNull(b.AdresaRadek1)) return false;
            if (!AdresaRadek2.EqualsNotNull(b.AdresaRadek2)) return false;
            if (!AdresaRadek3.EqualsNotNull(b.AdresaRadek3)) return false;
            if (!AdresaRadek4.EqualsNotNull(b.AdresaRadek4)) return false;
            // These are nullable comparisons: two missing coordinates are equal, and a missing one
            // never equals a present one.
            if (GpsLatitude != b.GpsLatitude) return false;
            if (GpsLongitude != b.GpsLongitude) return false;
            if (ID != b.ID) return false;
            if (!Nazev.EqualsNotNull(b.Nazev)) return false;

            return true;
        }

        #endregion
    }
}
