/*
 * Maps the TypySlevDopravy table, which holds shipping discount kinds rather than concrete
 * discounts, to objects with two string columns. ReadFrom, SetValue, SetImportValue and SaveToDict
 * move NazevTypuSlevy and TypSlevyEnum between the reader, dictionaries and text import. Both
 * setters enforce their own maximum length through CheckLength. Discounts that belong to a kind
 * are reached through Kids_SlevyDopravy by TypSlevyID.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Sys;

using ME.DataGridEx;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Slevy dopravy nemají konkrétní instance. Jde pouze o typy (význam) slev.
    /// </summary>
    public class TypSlevyDopravy : BaseDataObjectEx<TypSlevyDopravy>
    {
        public const string TABLE_NAME = "TypySlevDopravy";
        public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "NazevTypuSlevy", "TypSlevyEnum" };

        public const string SqlToTextBuilderHeader =
            "ID;NazevTypuSlevy;TypSlevyEnum";

        #region assignments

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            ID = rd.GetInt32("ID");
            NazevTypuSlevy = rd.GetString("NazevTypuSlevy");
            TypSlevyEnum = rd.GetString("TypSlevyEnum");
            // ReadFromFinish is called only after all three columns are assigned.
            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            // Member names not listed are ignored silently. The as cast turns a non-string value
            // into null.
            switch (strName)
            {
                case "ID": ID = objValue.ToIntOrDefault(); break;
                case "NazevTypuSlevy": NazevTypuSlevy = objValue as string; break;
                case "TypSlevyEnum": TypSlevyEnum = objValue as string; break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["NazevTypuSlevy"] = NazevTypuSlevy;
            dict["TypSlevyEnum"] = TypSlevyEnum;
            // ID is added only when bSaveID is true. The two text columns are always written.
            if (bSaveID) dict["ID"] = ID;
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            // Column order here must match SqlToTextBuilderHeader: ID, NazevTypuSlevy,
            // TypSlevyEnum.
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["NazevTypuSlevy"], sb);
            Utils.AddString(rd["TypSlevyEnum"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID": ID = strValue.ToIntOrDefault(); break;
                // Text fields pass through ToStringFromExport, and ID goes through ToIntOrDefault.
                case "NazevTypuSlevy": NazevTypuSlevy = Utils.ToStringFromExport(strValue); break;
                case "TypSlevyEnum": TypSlevyEnum = Utils.ToStringFromExport(strValue); break;
            }
        }

        #endregion generic

        #region object

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        public const int NazevTypuSlevy_MaxLength = 50;
        protected string _strNazevTypuSlevy;
        public virtual string NazevTypuSlevy
        {
            get { return _strNazevTypuSlevy; }
            set
            {
                // The name is limited to 50 characters, while TypSlevyEnum below allows 100.
                Utils__.CheckLength(value, "NazevTypuSlevy", NazevTypuSlevy_MaxLength);
                _strNazevTypuSlevy = value;
            }
        }
        public const int TypSlevyEnum_MaxLength = 100;
        protected string _strTypSlevyEnum;
        public virtual string TypSlevyEnum
        {
            get { return _strTypSlevyEnum; }
            set
            {
                Utils__.CheckLength(value, "TypSlevyEnum", TypSlevyEnum_MaxLength);
                _strTypSlevyEnum = value;
            }
        }

        public virtual SlevaDopravy[] Kids_SlevyDopravy
        {
            // An unsaved kind (ID 0 or less) returns an empty array without a query.
            get { return ID > 0 ? DataSource.SelectWhereArray<SlevaDopravy, int>("TypSlevyID", ID, a => a.TypSlevyID) : new SlevaDopravy[0]; }
        }

        protected override bool IsEmptyRaw
        {
            get
            {
                // The object is empty only if both strings are empty. Either one being set makes
                // it non-empty.
                return NazevTypuSlevy.IsEmpty()
                    && TypSlevyEnum.IsEmpty()
                    ;
            }
        }

        /// <summary>
        /// Nakopíruje obsah do daného datového objektu.
        /// </summary>
        /// <param name="a"></param>
        public override void CopyTo(TypSlevyDopravy a)
        {
            CopyToEx(a);

            a.ID = ID;
            a.NazevTypuSlevy = NazevTypuSlevy;
            a.TypSlevyEnum = TypSlevyEnum;
        }

        public override bool Equals(TypSlevyDopravy b)
        {
            return EqualsDataEx(b);
        }

        public override bool EqualsDataEx(TypSlevyDopravy b)
        {
            if (b == null) return false;

            // Base state is compared first. Then ID and both strings must match through
            // EqualsNotNull.
            if (!EqualsEx(b)) return false;

            if (ID != b.ID) return false;
            if (!NazevTypuSlevy.EqualsNotNull(b.NazevTypuSlevy)) return false;
            if (!TypSlevyEnum.EqualsNotNull(b.TypSlevyEnum)) return false;

            return true;
        }

        #endregion object


        //---------------
        public TypSlevyDopravy(IDataManager dataSource) : base(dataSource) { }
    }
}
