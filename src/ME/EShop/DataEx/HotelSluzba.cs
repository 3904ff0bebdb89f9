/*
 * Maps one row of the HotelSluzba table, which holds only a CenaID reference besides its ID.
 * Values enter through ReadFrom, SetValue or SetImportValue and leave through SaveToDict or
 * SqlToTextBuilder, using the two column names in DATA_MEMBER_NAMES. Two child collections are
 * queried on demand through DataSource by matching their HotelSluzbaID to this row's ID.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;
using ME.Ut;

namespace ME.EShop.DataEx
{
    public class HotelSluzba : BaseDataObjectEx<HotelSluzba>
    {
        public const string TABLE_NAME = "HotelSluzba";
        public const string SqlToTextBuilderHeader = "CenaID;ID";

        public override string DBTableName => TABLE_NAME;

        public override void ReadFrom(SqlDataReader rd)
        {
            this.CenaID = rd.GetInt32("CenaID");
            this.ID = rd.GetInt32("ID");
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
                case "CenaID":
                    this.CenaID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "ID":
                    this.ID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
            }
        }

        /// <summary>
        /// CenaID is written as it is, and ID is written only when bSaveID is true.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["CenaID"] = this.CenaID;
            if (bSaveID)
                dict["ID"] = this.ID;
        }

        /// <summary>
        /// Writes CenaID and then ID, the same order as SqlToTextBuilderHeader.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd[nameof (CenaID)], sb);
            Utils.AddInt(rd[nameof (ID)], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "CenaID":
                    this.CenaID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "ID":
                    this.ID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
            }
        }

        public override string[] DataMemberNames => HotelSluzba.DATA_MEMBER_NAMES;

        public virtual int CenaID { get; set; }

        /// <summary>
        /// A row without a positive ID, such as one not yet saved, gets an empty array without
        /// querying. Otherwise every access runs a new query.
        /// </summary>
        public virtual HotelSluzbaLangSpec[] Kids_HotelSluzbaLangSpec
        {
            get
            {
                return this.ID > 0 ? this.DataSource.SelectWhereArray<HotelSluzbaLangSpec, int>("HotelSluzbaID", this.ID, a => a.HotelSluzbaID) : new HotelSluzbaLangSpec[0];
            }
        }

        public virtual HotelTypPokojeSluzba[] Kids_HotelTypPokojeSluzba
        {
            get
            {
                return this.ID > 0 ? this.DataSource.SelectWhereArray<HotelTypPokojeSluzba, int>("HotelSluzbaID", this.ID, a => a.HotelSluzbaID) : new HotelTypPokojeSluzba[0];
            }
        }

        /// <summary>
        /// Only CenaID decides emptiness, and ID is not considered.
        /// </summary>
        protected override bool IsEmptyRaw => FentaNex.Sys.IntExt.IsEmpty(this.CenaID);

        public override void CopyTo(HotelSluzba a)
        {
            this.CopyToEx(a);
            a.CenaID = this.CenaID;
            a.ID = this.ID;
        }

        public override bool Equals(HotelSluzba b) => this.EqualsDataEx(b);

        /// <summary>
        /// Requires the base EqualsEx check to pass and both CenaID and ID to match.
        /// </summary>
        public override bool EqualsDataEx(HotelSluzba b)
        {
            return b != null && this.EqualsEx(b) && this.CenaID == b.CenaID && this.ID == b.ID;
        }

        public HotelSluzba(IDataManager dataSource)
          : base(dataSource)
        {
        }

        public static string[] DATA_MEMBER_NAMES = new string[2]
        {
      "CenaID",
      "ID"
        };
    }
}
