/*
 * Maps one row of the ProduktyPrilohy table, which ties a Priloha to a Produkt by their int IDs.
 * Rows are read by column name or from text import, saved through SaveToDict with ID only on
 * request, and exported in the order given by SqlToTextBuilderHeader. The Priloha and Produkt
 * properties look up the linked records through the data source on each access.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using ME.EShop.Common;
using ME.EShop.Data;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
    public class ProduktPriloha : BaseDataObjectEx<ProduktPriloha>
    {
        public const string TABLE_NAME = "ProduktyPrilohy";

        public override string DBTableName { get { return TABLE_NAME; } }

        /// <summary>
        /// Reads each column by name, then calls ReadFromFinish once every field is set.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            ID = rd.GetInt32("ID");
            PrilohaID = rd.GetInt32("PrilohaID");
            ProduktID = rd.GetInt32("ProduktID");
            ReadFromFinish();
        }

        /// <summary>
        /// Unknown names are ignored; values that do not convert become 0.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ID": ID = objValue.ToIntOrDefault(0); break;
                case "PrilohaID": PrilohaID = objValue.ToIntOrDefault(0); break;
                case "ProduktID": ProduktID = objValue.ToIntOrDefault(0); break;
            }
        }

        /// <summary>
        /// Both foreign keys pass through NullifyZero; ID is added only when bSaveID is set.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["PrilohaID"] = PrilohaID.NullifyZero(true);
            dict["ProduktID"] = ProduktID.NullifyZero(true);
            if (bSaveID) dict["ID"] = ID;
        }

        /// <summary>
        /// Writes ID, PrilohaID and ProduktID in the same order as the header constant.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["PrilohaID"], sb);
            Utils.AddInt(rd["ProduktID"], sb);
        }

        public const string SqlToTextBuilderHeader = "ID;PrilohaID;ProduktID";

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID": ID = strValue.ToIntOrDefault(0); break;
                case "PrilohaID": PrilohaID = strValue.ToIntOrDefault(0); break;
                case "ProduktID": ProduktID = strValue.ToIntOrDefault(0); break;
            }
        }

        public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "PrilohaID", "ProduktID" };
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
        public virtual int PrilohaID { get; set; }
        public virtual int ProduktID { get; set; }

        /// <summary>
        /// Getters do a new SelectByID each time; assigning null stores 0.
        /// </summary>
        public virtual Priloha Priloha { get { return DataSource.SelectByID<Priloha>(PrilohaID); } set { PrilohaID = value == null ? 0 : value.ID; } }
        public virtual Produkt Produkt { get { return DataSource.SelectByID<Produkt>(ProduktID); } set { ProduktID = value == null ? 0 : value.ID; } }
        /// <summary>
        /// The object counts as empty only when both foreign keys are empty.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return
                    PrilohaID.IsEmpty() &&
                    ProduktID.IsEmpty();
            }
        }

        public override void CopyTo(ProduktPriloha a)
        {
            CopyToEx(a);
            a.ID = this.ID;
            a.PrilohaID = this.PrilohaID;
            a.ProduktID = this.ProduktID;
        }

        public override bool Equals(ProduktPriloha b)
        {
            return EqualsDataEx(b);
        }

        /// <summary>
        /// Returns false for null, then requires the base EqualsEx check and equal ID, PrilohaID
        /// and ProduktID.
        /// </summary>
        public override bool EqualsDataEx(ProduktPriloha b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (this.ID != b.ID) return false;
            if (this.PrilohaID != b.PrilohaID) return false;
            if (this.ProduktID != b.ProduktID) return false;
            return true;
        }

        public ProduktPriloha(IDataManager dataSource) : base(dataSource)
        {
        }
    }
}
