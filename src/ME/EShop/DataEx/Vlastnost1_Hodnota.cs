/*
 * Maps one row of the Vlastnosti1_Hodnota table that holds three integer keys, HodnotaVyctovaID,
 * TypProduktuID and VlastnostID, plus its own ID. Rows come in through ReadFrom from a
 * SqlDataReader or field by field through SetValue and SetImportValue, and go out through
 * SaveToDict or as text through SqlToTextBuilder. The three reference properties keep only the key
 * and look up the related object through the shared DataSource whenever they are read.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using FentaNex.Data.Sql;
using FentaNex.Net;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Web;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    #region Vlastnost1_Hodnota

    /// <summary>
    /// Row object whose state is just four integers, so copying, comparing and emptiness checks are
    /// plain integer work.
    /// </summary>
    public class Vlastnost1_Hodnota : BaseDataObjectEx<Vlastnost1_Hodnota>
    {
        public const string TABLE_NAME = "Vlastnosti1_Hodnota";
        /// <summary>
        /// The names are in the same order as DATA_MEMBER_NAMES and as the columns SqlToTextBuilder
        /// appends, so a header line lines up with each data line.
        /// </summary>
        public const string SqlToTextBuilderHeader = "HodnotaVyctovaID;ID;TypProduktuID;VlastnostID";

        public static string[] DATA_MEMBER_NAMES = new string[] { "HodnotaVyctovaID", "ID", "TypProduktuID", "VlastnostID" };

        public Vlastnost1_Hodnota(IDataManager dataSource) : base(dataSource)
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
            // No object is cached: every read runs a new SelectByID with the current
            // HodnotaVyctovaID, so changing the key changes what the next read returns.
            get { return DataSource.SelectByID<HodnotaVyctova>(HodnotaVyctovaID); }
            // Assigning null stores key 0, which IsEmptyRaw counts as empty.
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
                // ID is left out, so a row with an ID but all three keys empty still counts as
                // empty.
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
            // Called only after all four fields are set, so it sees the whole row.
            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "HodnotaVyctovaID":
                    // Names not listed in the switch are ignored, and a value that ToIntOrDefault
                    // cannot convert becomes 0.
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
            // Each key goes through IntExt.NullifyZero before it is stored, rather than being
            // stored as the raw integer.
            dict["HodnotaVyctovaID"] = FentaNex.Sys.IntExt.NullifyZero(HodnotaVyctovaID, true);
            dict["TypProduktuID"] = FentaNex.Sys.IntExt.NullifyZero(TypProduktuID, true);
            dict["VlastnostID"] = FentaNex.Sys.IntExt.NullifyZero(VlastnostID, true);
            // Without bSaveID the dictionary holds only the three keys, and any ID entry it
            // already had is left unchanged.
            if (bSaveID)
                dict["ID"] = ID;
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            // Reads raw reader values, not object properties, in the SqlToTextBuilderHeader order,
            // so the static method needs no instance.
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

        public override void CopyTo(Vlastnost1_Hodnota a)
        {
            // CopyToEx runs first, so the four field assignments after it set the final key values
            // on the target.
            CopyToEx(a);
            a.HodnotaVyctovaID = HodnotaVyctovaID;
            a.ID = ID;
            a.TypProduktuID = TypProduktuID;
            a.VlastnostID = VlastnostID;
        }

        public override bool Equals(Vlastnost1_Hodnota b)
        {
            return EqualsDataEx(b);
        }

        public override bool EqualsDataEx(Vlastnost1_Hodnota b)
        {
            // A null argument gives false, and so does any difference in the base data checked by
            // EqualsEx or in any of the four integers.
            return b != null
                && EqualsEx(b)
                && HodnotaVyctovaID == b.HodnotaVyctovaID
                && ID == b.ID
                && TypProduktuID == b.TypProduktuID
                && VlastnostID == b.VlastnostID;
        }
    }

    #endregion
}
