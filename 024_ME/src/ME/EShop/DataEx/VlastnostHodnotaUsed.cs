using System.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Records that a list choice (HodnotaVyctova) of a property is in use for a product type; each
    /// row holds only the three foreign keys.
    /// </summary>
    public class
        VlastnostHodnotaUsed : BaseDataObjectEx<VlastnostHodnotaUsed>
    {
        /// <summary>
        /// Column order must match SqlToTextBuilder and the alphabetical DATA_MEMBER_NAMES.
        /// </summary>
        public const string SqlToTextBuilderHeader = "HodnotaVyctovaID;ID;TypProduktuID;VlastnostID";

        public override string DBTableName
        {
            get { return TABLE_NAME; }
        }

        public override void ReadFrom(SqlDataReader rd)
        {
            HodnotaVyctovaID = rd.GetInt32("HodnotaVyctovaID");
            ID = rd.GetInt32("ID");
            TypProduktuID = rd.GetInt32("TypProduktuID");
            VlastnostID = rd.GetInt32("VlastnostID");

            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case @"HodnotaVyctovaID":
                    HodnotaVyctovaID = objValue.ToIntOrDefault();
                    break;

                case @"ID":
                    ID = objValue.ToIntOrDefault();
                    break;

                case @"TypProduktuID":
                    TypProduktuID = objValue.ToIntOrDefault();
                    break;

                case @"VlastnostID":
                    VlastnostID = objValue.ToIntOrDefault();
                    break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Zero keys are saved as null so an unset reference does not point at ID 0.
            dict[@"HodnotaVyctovaID"] = HodnotaVyctovaID.NullifyZero();
            dict[@"TypProduktuID"] = TypProduktuID.NullifyZero();
            dict[@"VlastnostID"] = VlastnostID.NullifyZero();
            // ID is added only on request, so an insert can let the database assign it.
            if (bSaveID) dict[@"ID"] = ID;
        }

        /// <summary>
        /// Exports a reader row straight to text in header order, without building an object.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["HodnotaVyctovaID"], sb);
            Utils.AddInt(rd[@"ID"], sb);
            Utils.AddInt(rd["TypProduktuID"], sb);
            Utils.AddInt(rd[@"VlastnostID"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case @"HodnotaVyctovaID":
                    // Unparsable text becomes 0, which is later saved as a null key.
                    HodnotaVyctovaID = strValue.ToIntOrDefault();
                    break;

                case @"ID":
                    ID = strValue.ToIntOrDefault();
                    break;

                case @"TypProduktuID":
                    TypProduktuID = strValue.ToIntOrDefault();
                    break;

                case @"VlastnostID":
                    VlastnostID = strValue.ToIntOrDefault();
                    break;
            }
        }

        public override string[] DataMemberNames
        {
            get { return DATA_MEMBER_NAMES; }
        }

        public static string[] DATA_MEMBER_NAMES = new[]
        {
            "HodnotaVyctovaID",
            "ID",
            "TypProduktuID",
            "VlastnostID"
        };

        public const string TABLE_NAME = "VlastnostHodnotaUsed";

        // Properties 

        public virtual int HodnotaVyctovaID { get; set; }

        public virtual int TypProduktuID { get; set; }

        public virtual int VlastnostID { get; set; }

        /// <summary>
        /// Each get is a lookup through the data source; setting null clears the key to 0.
        /// </summary>
        public virtual ME.EShop.DataEx.HodnotaVyctova HodnotaVyctova
        {
            get { return DataSource.SelectByID<HodnotaVyctova>(HodnotaVyctovaID); }
            set { HodnotaVyctovaID = value?.ID ?? 0; }
        }

        public virtual ME.EShop.DataEx.TypProduktu TypProduktu
        {
            get { return DataSource.SelectByID<TypProduktu>(TypProduktuID); }
            set { TypProduktuID = value?.ID ?? 0; }
        }

        public virtual ME.EShop.DataEx.Vlastnost Vlastnost
        {
            get { return DataSource.SelectByID<Vlastnost>(VlastnostID); }
            set { VlastnostID = value?.ID ?? 0; }
        }

        protected override bool IsEmptyRaw
        {
            get
            {
                // ID does not count, so a row with only an ID is still empty.
                return HodnotaVyctovaID.IsEmpty() &&
                       TypProduktuID.IsEmpty() &&
                       VlastnostID.IsEmpty();
            }
        }

        public override void CopyTo(ME.EShop.DataEx.VlastnostHodnotaUsed a)
        {
            // ID is copied too, so the copy refers to the same database row.
            CopyToEx(a);
            a.HodnotaVyctovaID = HodnotaVyctovaID;
            a.ID = ID;
            a.TypProduktuID = TypProduktuID;
            a.VlastnostID = VlastnostID;
        }

        public override bool Equals(VlastnostHodnotaUsed b)
        {
            return EqualsDataEx(b);
        }

        public override bool EqualsDataEx(VlastnostHodnotaUsed b)
        {
            if (b == null) return false;
            // ID takes part in the comparison, so copies of different rows never compare equal.
            if (!base.EqualsEx(b)) return false;
            if (HodnotaVyctovaID != b.HodnotaVyctovaID) return false;
            if (ID != b.ID) return false;
            if (TypProduktuID != b.TypProduktuID) return false;
            if (VlastnostID != b.VlastnostID) return false;
            return true;
        }

        public VlastnostHodnotaUsed(IDataManager dataSource) : base(dataSource)
        {
        }
    }
}
