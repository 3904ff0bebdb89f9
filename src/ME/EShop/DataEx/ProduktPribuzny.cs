/*
 * Maps one row of the ProduktyPribuzne table, a link from a master product to a related kid
 * product, each stored only as an int ID. It reads from a SqlDataReader or by column name, writes
 * back through SaveToDict, and exports the columns in the order of SqlToTextBuilderHeader.
 * JoinedMaster and JoinedTarget expose the two ends to generic join code through ProduktMaster and
 * ProduktKid.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ME.EShop.Common;
using ME.EShop.Data;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
    public class ProduktPribuzny : BaseDataObjectEx<ProduktPribuzny>, IHasJoinedTarget<Produkt>, IComboSlave<Produkt, ProduktPribuzny>, IHasJoinedMaster<Produkt>
    {
        /// <summary>
        /// Table name returned by DBTableName.
        /// </summary>
        public const string TABLE_NAME = "ProduktyPribuzne";

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            ID = rd.GetInt32("ID");
            ProduktKidID = rd.GetInt32("ProduktKidID");
            ProduktMasterID = rd.GetInt32("ProduktMasterID");
            ReadFromFinish();
        }

        /// <summary>
        /// Names that match no case are ignored; values that do not convert become 0.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ID": ID = objValue.ToIntOrDefault(0); break;
                case "ProduktKidID": ProduktKidID = objValue.ToIntOrDefault(0); break;
                case "ProduktMasterID": ProduktMasterID = objValue.ToIntOrDefault(0); break;
            }
        }

        /// <summary>
        /// Both product IDs go through NullifyZero; ID is written only when bSaveID is true.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["ProduktKidID"] = ProduktKidID.NullifyZero(true);
            dict["ProduktMasterID"] = ProduktMasterID.NullifyZero(true);
            if (bSaveID) dict["ID"] = ID;
        }

        /// <summary>
        /// Column order matches SqlToTextBuilderHeader.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["ProduktKidID"], sb);
            Utils.AddInt(rd["ProduktMasterID"], sb);
        }

        public const string SqlToTextBuilderHeader = "ID;ProduktKidID;ProduktMasterID";

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID": ID = strValue.ToIntOrDefault(0); break;
                case "ProduktKidID": ProduktKidID = strValue.ToIntOrDefault(0); break;
                case "ProduktMasterID": ProduktMasterID = strValue.ToIntOrDefault(0); break;
            }
        }

        public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "ProduktKidID", "ProduktMasterID" };
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
        public virtual int ProduktKidID { get; set; }
        public virtual int ProduktMasterID { get; set; }

        /// <summary>
        /// Each getter queries the data source again by ID; setting null stores 0.
        /// </summary>
        public virtual Produkt ProduktKid { get { return DataSource.SelectByID<Produkt>(ProduktKidID); } set { ProduktKidID = value == null ? 0 : value.ID; } }
        public virtual Produkt ProduktMaster { get { return DataSource.SelectByID<Produkt>(ProduktMasterID); } set { ProduktMasterID = value == null ? 0 : value.ID; } }
        /// <summary>
        /// True only when neither product ID is set; ID itself is not part of the check.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return
                    ProduktKidID.IsEmpty() &&
                    ProduktMasterID.IsEmpty();
            }
        }

        public override void CopyTo(ProduktPribuzny a)
        {
            CopyToEx(a);
            a.ID = this.ID;
            a.ProduktKidID = this.ProduktKidID;
            a.ProduktMasterID = this.ProduktMasterID;
        }

        public override bool Equals(ProduktPribuzny b)
        {
            return EqualsDataEx(b);
        }

        /// <summary>
        /// A null argument gives false; the base comparison runs before ID and both product IDs are
        /// compared.
        /// </summary>
        public override bool EqualsDataEx(ProduktPribuzny b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (this.ID != b.ID) return false;
            if (this.ProduktKidID != b.ProduktKidID) return false;
            if (this.ProduktMasterID != b.ProduktMasterID) return false;
            return true;
        }

        #region IHasJoinedMaster
        /// <summary>
        /// The master end of the join maps to ProduktMaster, and the target end maps to ProduktKid.
        /// </summary>
        public Produkt JoinedMaster { get { return ProduktMaster; } set { ProduktMaster = value; } }
        #endregion
        #region IHasJoinedTarget
        public Produkt JoinedTarget { get { return ProduktKid; } set { ProduktKid = value; } }
        #endregion

        public ProduktPribuzny(IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Takes its data source from the master product and links both products by ID; a null
        /// product throws ArgumentNullException.
        /// </summary>
        public ProduktPribuzny(Produkt produktMaster, Produkt produktKid) : base(produktMaster.DataSource)
        {
            ProduktMaster = produktMaster ?? throw new ArgumentNullException(nameof(produktMaster));
            ProduktKid = produktKid ?? throw new ArgumentNullException(nameof(produktKid));
        }
    }
}
