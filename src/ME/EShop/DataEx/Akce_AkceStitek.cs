/*
 * Maps one row of the Akce_AkceStitek table, the link that attaches one AkceStitek tag to one
 * Akce. It stores only the two foreign keys and its own ID. The Akce and AkceStitek properties
 * look the rows up through DataSource on each read and store just the ID on write. JoinedMaster
 * and JoinedTarget expose the same pair to the generic link code through IComboSlave and
 * IHasJoinedTarget.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Sys;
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
    public class Akce_AkceStitek : BaseDataObjectEx<Akce_AkceStitek>, IHasJoinedTarget<AkceStitek>, IComboSlave<Akce, Akce_AkceStitek>
    {
        #region Basic values

        public const string TABLE_NAME = "Akce_AkceStitek";
        public static string[] DATA_MEMBER_NAMES = new[] { "AkceID", "AkceStitekID", "ID" };

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            AkceID = rd.GetInt32("AkceID");
            AkceStitekID = rd.GetInt32("AkceStitekID");
            ID = rd.GetInt32("ID");
            ReadFromFinish();
        }
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "AkceID": AkceID = objValue.ToIntOrDefault(); break;
                case "AkceStitekID": AkceStitekID = objValue.ToIntOrDefault(); break;
                case "ID": ID = objValue.ToIntOrDefault(); break;

            }
        }
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Both keys pass through NullifyZero before they go into dict. ID is added only when
            // bSaveID is true.
            dict["AkceID"] = AkceID.NullifyZero();
            dict["AkceStitekID"] = AkceStitekID.NullifyZero();
            if (bSaveID) dict["ID"] = ID;

        }

        public const string SqlToTextBuilderHeader = "AkceID;AkceStitekID;ID";

        /// <summary>
        /// Writes the three ints in the order given by SqlToTextBuilderHeader.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["AkceID"], sb);
            Utils.AddInt(rd["AkceStitekID"], sb);
            Utils.AddInt(rd["ID"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "AkceID": AkceID = strValue.ToIntOrDefault(); break;
                case "AkceStitekID": AkceStitekID = strValue.ToIntOrDefault(); break;
                case "ID": ID = strValue.ToIntOrDefault(); break;

            }
        }

        #endregion

        #region Data members

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        public virtual int AkceID { get; set; }

        public virtual int AkceStitekID { get; set; }

        #endregion

        #region Joined values

        public virtual Akce Akce
        {
            // Each read runs SelectByID with the current AkceID, and the object is not kept.
            get { return DataSource.SelectByID<Akce>(AkceID); }
            // Assigning null stores 0, which clears the link key instead of throwing.
            set { AkceID = value == null ? 0 : value.ID; }
        }
        public virtual AkceStitek AkceStitek
        {
            get { return DataSource.SelectByID<AkceStitek>(AkceStitekID); }
            set { AkceStitekID = value == null ? 0 : value.ID; }
        }

        #endregion

        #region Empty

        /// <summary>
        /// Emptiness depends only on the two keys, so a row with both keys at 0 is empty whatever
        /// its ID.
        /// </summary>
        protected override bool IsEmptyRaw { get { return AkceID.IsEmpty() && AkceStitekID.IsEmpty(); } }

        #endregion

        #region Constructors

        public Akce_AkceStitek(IDataManager dataSource) : base(dataSource) { }
        /// <summary>
        /// DataSource comes from akce, and the keys are then set through the joined setters. A null
        /// stitek raises ArgumentNullException.
        /// </summary>
        public Akce_AkceStitek(Akce akce, AkceStitek stitek) : base(akce.DataSource)
        {
            Akce = akce ?? throw new ArgumentNullException(nameof(akce));
            AkceStitek = stitek ?? throw new ArgumentNullException(nameof(stitek));
        }

        #endregion

        #region Code from templates

        public override void CopyTo(Akce_AkceStitek a)
        {
            CopyToEx(a);

            a.AkceID = AkceID;
            a.AkceStitekID = AkceStitekID;
            a.ID = ID;

        }

        public override bool Equals(Akce_AkceStitek b) { return EqualsDataEx(b); }

        /// <summary>
        /// Stops at the first difference: a null b, then EqualsEx, then AkceID, AkceStitekID and ID
        /// in that order.
        /// </summary>
        public override bool EqualsDataEx(Akce_AkceStitek b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;

            if (AkceID != b.AkceID) return false;
            if (AkceStitekID != b.AkceStitekID) return false;
            if (ID != b.ID) return false;

            return true;
        }

        public AkceStitek JoinedTarget { get { return AkceStitek; } set { AkceStitek = value; } }
        public Akce JoinedMaster { get { return Akce; } set { Akce = value; } }

        #endregion
    }
}
