/*
 * Maps one row of the HotelSluzbaLangSpec table to an object and back. ReadFrom, SetValue and
 * SetImportValue fill the fields from a data reader, by column name or from exported text, and
 * SaveToDict writes them out for storage. Every path that assigns Nazev goes through its setter
 * and so through the length check. The HotelSluzba and Language properties look up the referenced
 * records through the data source each time they are read.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;
using ME.Ut;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Translated name of a service for one language; linked to the service by HotelSluzbaID.
    /// </summary>
    public class HotelSluzbaLangSpec : BaseDataObjectEx<HotelSluzbaLangSpec>
    {
        public const string TABLE_NAME = "HotelSluzbaLangSpec";
        /// <summary>
        /// Column order is alphabetical and matches both the write order in SqlToTextBuilder and
        /// DATA_MEMBER_NAMES, so all three must change together.
        /// </summary>
        public const string SqlToTextBuilderHeader = "HotelSluzbaID;ID;LanguageID;Nazev";
        /// <summary>
        /// Upper limit enforced by the Nazev setter; longer text is rejected there.
        /// </summary>
        public const int Nazev_MaxLength = 250;
        /// <summary>
        /// Backing field for Nazev; writing to it directly skips the length check in the setter.
        /// </summary>
        protected string _strNazev;

        public override string DBTableName => TABLE_NAME;

        public override void ReadFrom(SqlDataReader rd)
        {
            this.HotelSluzbaID = rd.GetInt32("HotelSluzbaID");
            this.ID = rd.GetInt32("ID");
            this.LanguageID = rd.GetInt32("LanguageID");
            // Assigning through the property applies the length check to database values too.
            this.Nazev = rd.GetString("Nazev");
            this.ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "HotelSluzbaID":
                    // Values that cannot be converted to an int become 0, so they read as an empty
                    // reference.
                    this.HotelSluzbaID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "ID":
                    this.ID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "LanguageID":
                    this.LanguageID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "Nazev":
                    // A value that is not a string sets Nazev to null instead of throwing.
                    this.Nazev = objValue as string;
                    break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Zero references are stored as NULL.
            dict["HotelSluzbaID"] = FentaNex.Sys.IntExt.NullifyZero(this.HotelSluzbaID, true);
            dict["LanguageID"] = FentaNex.Sys.IntExt.NullifyZero(this.LanguageID, true);
            dict["Nazev"] = this.Nazev;
            // ID is added only when the caller asks for it, so an insert can leave the key to the
            // database.
            if (bSaveID)
                dict["ID"] = this.ID;
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd[nameof (HotelSluzbaID)], sb);
            Utils.AddInt(rd[nameof (ID)], sb);
            Utils.AddInt(rd[nameof (LanguageID)], sb);
            // Nazev is the only text column; the other three columns are written as ints.
            Utils.AddString(rd[nameof (Nazev)], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "HotelSluzbaID":
                    this.HotelSluzbaID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "ID":
                    this.ID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "LanguageID":
                    this.LanguageID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "Nazev":
                    // Import text goes through the export decoding so that it round-trips what
                    // SqlToTextBuilder wrote.
                    this.Nazev = Utils.ToStringFromExport(strValue);
                    break;
            }
        }

        public override string[] DataMemberNames => HotelSluzbaLangSpec.DATA_MEMBER_NAMES;

        public virtual int HotelSluzbaID { get; set; }

        public virtual int LanguageID { get; set; }

        public virtual string Nazev
        {
            get => this._strNazev;
            set
            {
                // Checked on every assignment, including reads from the database and CopyTo.
                Utils__.CheckLength(value, "Nazev", HotelSluzbaLangSpec.Nazev_MaxLength);
                this._strNazev = value;
            }
        }

        public virtual HotelSluzba HotelSluzba
        {
            // Each read runs a fresh lookup by HotelSluzbaID, so cache the result in a local
            // variable when it is used more than once.
            get => this.DataSource.SelectByID<HotelSluzba>(this.HotelSluzbaID);
            // Assigning null stores 0, which SaveToDict then writes as NULL.
            set => this.HotelSluzbaID = value?.ID ?? 0;
        }

        public virtual Language Language
        {
            get => this.DataSource.SelectByID<Language>(this.LanguageID);
            set => this.LanguageID = value?.ID ?? 0;
        }

        protected override bool IsEmptyRaw
        {
            get
            {
                // Empty only when both references are zero and the name is empty.
                return FentaNex.Sys.IntExt.IsEmpty(this.HotelSluzbaID) && FentaNex.Sys.IntExt.IsEmpty(this.LanguageID) && FentaNex.Sys.String_Extensions.IsEmpty(this.Nazev);
            }
        }

        public override void CopyTo(HotelSluzbaLangSpec a)
        {
            // Base-class state is copied first, then the columns; the Nazev assignment runs the
            // length check again on the target.
            this.CopyToEx(a);
            a.HotelSluzbaID = this.HotelSluzbaID;
            a.ID = this.ID;
            a.LanguageID = this.LanguageID;
            a.Nazev = this.Nazev;
        }

        /// <summary>
        /// Equality compares data fields plus ID.
        /// </summary>
        public override bool Equals(HotelSluzbaLangSpec b) => this.EqualsDataEx(b);

        public override bool EqualsDataEx(HotelSluzbaLangSpec b)
        {
            // Names are compared with EqualsNotNull, so how null names compare depends on that
            // helper.
            if (b == null || !this.EqualsEx(b) || this.HotelSluzbaID != b.HotelSluzbaID || this.ID != b.ID || this.LanguageID != b.LanguageID || !FentaNex.Sys.String_Extensions.EqualsNotNull(this.Nazev, b.Nazev))
                return false;
            return true;
        }

        public HotelSluzbaLangSpec(IDataManager dataSource)
          : base(dataSource)
        {
        }

        /// <summary>
        /// The names are column names, and SetValue and SetImportValue switch on the same strings,
        /// so a renamed column must be changed in all of these places.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[4]
        {
      "HotelSluzbaID",
      "ID",
      "LanguageID",
      "Nazev"
        };
    }
}
