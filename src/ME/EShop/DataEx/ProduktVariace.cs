/*
 * Maps one row of the ProduktyVariace table: a name of up to 500 characters and a link to a Cena
 * by its int ID. Values come from a SqlDataReader, from SetValue or from text import, and go back
 * out through SaveToDict or a semicolon export in header order. The Nazev setter checks the length
 * on every path that assigns it.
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
    public class ProduktVariace : BaseDataObjectEx<ProduktVariace>
    {
        public const string TABLE_NAME = "ProduktyVariace";

        public override string DBTableName { get { return TABLE_NAME; } }

        /// <summary>
        /// Nazev goes through its setter here, so an overlong value from the database fails the
        /// length check.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            CenaID = rd.GetInt32("CenaID");
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            ReadFromFinish();
        }

        /// <summary>
        /// Unknown names are ignored; CenaID falls back to 0 when the value does not convert.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "CenaID": CenaID = objValue.ToIntOrDefault(0); break;
                case "ID": ID = objValue.ToIntOrDefault(0); break;
                case "Nazev": Nazev = objValue as string; break;
            }
        }

        /// <summary>
        /// CenaID goes through NullifyZero, and ID is included only when bSaveID is true.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["CenaID"] = CenaID.NullifyZero(true);
            dict["Nazev"] = Nazev;
            if (bSaveID) dict["ID"] = ID;
        }

        /// <summary>
        /// Column order matches SqlToTextBuilderHeader.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["CenaID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
        }

        public const string SqlToTextBuilderHeader = "CenaID;ID;Nazev";

        /// <summary>
        /// Nazev is decoded with ToStringFromExport before the length check in its setter.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "CenaID": CenaID = strValue.ToIntOrDefault(0); break;
                case "ID": ID = strValue.ToIntOrDefault(0); break;
                case "Nazev": Nazev = strValue.ToStringFromExport(); break;
            }
        }

        public static string[] DATA_MEMBER_NAMES = new string[] { "CenaID", "ID", "Nazev" };
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
        public virtual int CenaID { get; set; }
        public const int Nazev_MaxLength = 500;
        protected string _strNazev;
        /// <summary>
        /// The length is checked before the backing field is written, so an overlong value is never
        /// kept.
        /// </summary>
        public virtual string Nazev
        {
            get { return _strNazev; }
            set
            {
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }

        /// <summary>
        /// Looks up the Cena on every access; setting null stores 0.
        /// </summary>
        public virtual Cena Cena { get { return DataSource.SelectByID<Cena>(CenaID); } set { CenaID = value == null ? 0 : value.ID; } }
        /// <summary>
        /// Empty only when both CenaID and Nazev are empty.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return
                    CenaID.IsEmpty() &&
                    Nazev.IsEmpty();
            }
        }

        public override void CopyTo(ProduktVariace a)
        {
            CopyToEx(a);
            a.CenaID = this.CenaID;
            a.ID = this.ID;
            a.Nazev = this.Nazev;
        }

        public override bool Equals(ProduktVariace b)
        {
            return EqualsDataEx(b);
        }

        /// <summary>
        /// Null gives false; after EqualsEx, CenaID, ID and Nazev must all match.
        /// </summary>
        public override bool EqualsDataEx(ProduktVariace b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (this.CenaID != b.CenaID) return false;
            if (this.ID != b.ID) return false;
            if (!this.Nazev.EqualsNotNull(b.Nazev)) return false;
            return true;
        }

        public ProduktVariace(IDataManager dataSource) : base(dataSource)
        {
        }
    }
}
