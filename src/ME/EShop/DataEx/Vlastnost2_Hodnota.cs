/*
 * Maps rows of the second property-value link table to objects. ReadFrom fills the fields from a
 * SQL reader, SetValue and SetImportValue set one field by column name, SaveToDict hands the
 * fields back for writing, and SqlToTextBuilder writes a row as text. The navigation properties
 * query the data source by the stored ID on each read. Find, Create and Remove work on a product
 * type and an enumerated value: Create and Remove both call Find first, and Find loads every link
 * of the type and keeps the first one whose value matches.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using FentaNex.Data.Sql;
using FentaNex.Net;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Web;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    #region Vlastnost2_Hodnota

    /// <summary>
    /// Same shape as the first link table but stored in its own table, and adds helpers to find,
    /// create and remove the link for a product type.
    /// </summary>
    public class Vlastnost2_Hodnota : BaseDataObjectEx<Vlastnost2_Hodnota>
    {
        public const string TABLE_NAME = "Vlastnosti2_Hodnota";
        /// <summary>
        /// Columns are separated by semicolons and listed in the same order SqlToTextBuilder writes
        /// the fields.
        /// </summary>
        public const string SqlToTextBuilderHeader = "HodnotaVyctovaID;ID;TypProduktuID;VlastnostID";

        /// <summary>
        /// The order matches SqlToTextBuilderHeader, so names and exported columns line up.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[] { "HodnotaVyctovaID", "ID", "TypProduktuID", "VlastnostID" };

        public Vlastnost2_Hodnota(IDataManager dataSource) : base(dataSource)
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

        public virtual int HodnotaVyctovaID { get; set; }

        public virtual int TypProduktuID { get; set; }

        public virtual int VlastnostID { get; set; }

        public virtual HodnotaVyctova HodnotaVyctova
        {
            // Each read queries the data source again by ID, so using it in a loop costs one
            // lookup per access. Assigning null stores 0.
            get { return DataSource.SelectByID<HodnotaVyctova>(HodnotaVyctovaID); }
            set { HodnotaVyctovaID = value?.ID ?? 0; }
        }

        public virtual TypProduktu TypProduktu
        {
            get { return DataSource.SelectByID<TypProduktu>(TypProduktuID); }
            set { TypProduktuID = value?.ID ?? 0; }
        }

        public virtual Vlastnost Vlastnost
        {
            get { return DataSource.SelectByID<Vlastnost>(VlastnostID); }
            set { VlastnostID = value?.ID ?? 0; }
        }

        protected override bool IsEmptyRaw
        {
            get
            {
                // ID is left out, so a record that holds only an ID still counts as empty.
                return FentaNex.Sys.IntExt.IsEmpty(HodnotaVyctovaID)
                    && FentaNex.Sys.IntExt.IsEmpty(TypProduktuID)
                    && FentaNex.Sys.IntExt.IsEmpty(VlastnostID);
            }
        }

        public override void ReadFrom(SqlDataReader rd)
        {
            HodnotaVyctovaID = SqlDataReader_Extensions.GetInt32(rd, "HodnotaVyctovaID");
            ID = SqlDataReader_Extensions.GetInt32(rd, "ID");
            TypProduktuID = SqlDataReader_Extensions.GetInt32(rd, "TypProduktuID");
            VlastnostID = SqlDataReader_Extensions.GetInt32(rd, "VlastnostID");
            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            // Names not listed here fall through the switch and are ignored, with no error.
            switch (strName)
            {
                case "HodnotaVyctovaID":
                    // A value that cannot be converted becomes 0, which SaveToDict later writes as
                    // null.
                    HodnotaVyctovaID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "ID":
                    ID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "TypProduktuID":
                    TypProduktuID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "VlastnostID":
                    VlastnostID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Zero IDs go to the database as null.
            dict["HodnotaVyctovaID"] = FentaNex.Sys.IntExt.NullifyZero(HodnotaVyctovaID, true);
            dict["TypProduktuID"] = FentaNex.Sys.IntExt.NullifyZero(TypProduktuID, true);
            dict["VlastnostID"] = FentaNex.Sys.IntExt.NullifyZero(VlastnostID, true);
            // ID is written only when asked, so it is left out on inserts where the database
            // assigns it.
            if (bSaveID)
                dict["ID"] = ID;
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            // The calls must follow the order in SqlToTextBuilderHeader. Reordering them shifts
            // every column of the output.
            Utils.AddInt(rd["HodnotaVyctovaID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["TypProduktuID"], sb);
            Utils.AddInt(rd["VlastnostID"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "HodnotaVyctovaID":
                    // Import text is parsed the same way as in SetValue, so a blank or non-numeric
                    // string becomes 0.
                    HodnotaVyctovaID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "ID":
                    ID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "TypProduktuID":
                    TypProduktuID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "VlastnostID":
                    VlastnostID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
            }
        }

        public override void CopyTo(Vlastnost2_Hodnota a)
        {
            // Base fields are copied first and own fields after them, so own values win if the
            // base step sets the same members.
            CopyToEx(a);
            a.HodnotaVyctovaID = HodnotaVyctovaID;
            a.ID = ID;
            a.TypProduktuID = TypProduktuID;
            a.VlastnostID = VlastnostID;
        }

        public override bool Equals(Vlastnost2_Hodnota b)
        {
            // Delegates to EqualsDataEx, so equality includes ID as well as the link fields.
            return EqualsDataEx(b);
        }

        public override bool EqualsDataEx(Vlastnost2_Hodnota b)
        {
            // A null argument gives false. ID is compared too, so two copies with different IDs
            // are not equal.
            return b != null
                && EqualsEx(b)
                && HodnotaVyctovaID == b.HodnotaVyctovaID
                && ID == b.ID
                && TypProduktuID == b.TypProduktuID
                && VlastnostID == b.VlastnostID;
        }

        /// <summary>
        /// Loads all links of the product type, then matches the value in memory; returns null when
        /// none match. Neither argument may be null, since their members are read directly.
        /// </summary>
        public static Vlastnost2_Hodnota Find(TypProduktu typ, HodnotaVyctova hv)
        {
            // For example, with typ.ID 5 and hv.ID 12, every link with TypProduktuID 5 is loaded
            // and the first with HodnotaVyctovaID 12 is returned. VlastnostID is not compared.
            return typ.DataSource
                .SelectWhere<Vlastnost2_Hodnota, int>("TypProduktuID", typ.ID, a => a.TypProduktuID)
                .FirstOrDefault(a => a.HodnotaVyctovaID == hv.ID);
        }

        /// <summary>
        /// Returns the existing link when one is found, so calling twice for the same pair does not
        /// add a duplicate.
        /// </summary>
        public static Vlastnost2_Hodnota Create(TypProduktu typ, HodnotaVyctova hv)
        {
            // Find reads members of both arguments, so neither may be null here either.
            Vlastnost2_Hodnota a = Find(typ, hv);
            if (a == null)
            {
                // The property ID is taken from the value itself, so the link always names the
                // property the value belongs to.
                a = new Vlastnost2_Hodnota(typ.DataSource)
                {
                    TypProduktu = typ,
                    HodnotaVyctova = hv,
                    Vlastnost = hv.Vlastnost
                };
                // Saved right away; the returned record is already stored.
                a.UpdateSmart();
            }
            // The result is either the record Find returned or the newly saved one.
            return a;
        }

        /// <summary>
        /// Does nothing when no link exists, so removing twice is harmless.
        /// </summary>
        public static void Remove(TypProduktu typ, HodnotaVyctova hv)
        {
            // Only the first matching link is deleted. Any other rows for the same pair stay in
            // place.
            Vlastnost2_Hodnota a = Find(typ, hv);
            if (a != null)
                a.DeleteSmart();
        }
    }

    #endregion
}
