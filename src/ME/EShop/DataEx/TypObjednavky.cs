/*
 * Maps one row of the TypyObjednavek table, an ID and a length-checked Nazev, onto an object that
 * reads itself from a SqlDataReader, saves into a dictionary and takes part in text export and
 * import. Orders that refer to it through TypObjednavkyID can be listed from a saved record.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;
using ME.EShop.Common;
namespace ME.EShop.DataEx
{
    public class TypObjednavky : BaseDataObjectEx<TypObjednavky>
    {
        #region ITT: BaseDataObject
        public const string TABLE_NAME = "TypyObjednavek";
        public override string DBTableName => TABLE_NAME;

        /// <summary>
        /// Columns are read by name, and ReadFromFinish runs after both fields are set.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            this.ID = rd.GetInt32("ID");
            this.Nazev = rd.GetString("Nazev");
            ReadFromFinish();
        }

        /// <summary>
        /// Unknown names are ignored. A non-string value sets Nazev to null, and an ID that cannot
        /// be converted becomes 0.
        /// </summary>
        public override void SetValue(string strName, Object objValue)
        {
            switch (strName)
            {
                case "ID":
                    this.ID = objValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    this.Nazev = objValue as String;
                    break;
            }
        }

        /// <summary>
        /// ID is written only when bSaveID is true, and Nazev is always written.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Nazev"] = this.Nazev;
            if (bSaveID) dict["ID"] = this.ID;
        }

        /// <summary>
        /// The header order must match the order of the Add calls in SqlToTextBuilder.
        /// </summary>
        public const string SqlToTextBuilderHeader = "ID;Nazev";

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
        }

        /// <summary>
        /// Nazev is unescaped by ToStringFromExport, and an ID that cannot be parsed becomes 0.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID":
                    this.ID = strValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    this.Nazev = Utils.ToStringFromExport(strValue);
                    break;
            }
        }
        #endregion

        #region ITT: DataProperties
        public static String[] DATA_MEMBER_NAMES = new String[] { "ID", "Nazev" };

        public override String[] DataMemberNames => DATA_MEMBER_NAMES;

        public const int Nazev_MaxLength = 250;
        protected string _strNazev;

        public virtual String Nazev
        {
            get => this._strNazev;
            set
            {
                // Values longer than 250 characters are checked before the field is assigned.
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                this._strNazev = value;
            }
        }

        #endregion

        #region ITT: Table.Properties
        #endregion

        #region ITT: ForeignKeys
        #endregion

        #region ITT: Kids
        public virtual Objednavka[] Kids_Objednavky
        {
            // Records with an ID of 0 or below get an empty array without running a query.
            get => this.ID > 0 ? this.DataSource.SelectWhereArray<Objednavka, int>("TypObjednavkyID", this.ID, a => a.TypObjednavkyID) : new Objednavka[0];
        }
        #endregion

        #region ITT: BDO_Overrides
        /// <summary>
        /// ID is ignored, so a record with only an ID still counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw => this.Nazev.IsEmpty();
        #endregion

        #region ITT: BDO_Custom_Overrides
        public override void CopyTo(TypObjednavky a)
        {
            this.CopyToEx(a);
            a.ID = this.ID;
            a.Nazev = this.Nazev;
        }

        public override bool Equals(TypObjednavky b) => this.EqualsDataEx(b);
        /// <summary>
        /// EqualsEx is checked first, then ID, then Nazev through EqualsNotNull.
        /// </summary>
        public override bool EqualsDataEx(TypObjednavky b)
        {
            if (b == null) return false;
            else if (!this.EqualsEx(b)) return false;
            else if (this.ID != b.ID) return false;
            else if (!this.Nazev.EqualsNotNull(b.Nazev)) return false;
            else return true;
        }
        #endregion

        #region ITT: ImplIFS

        public TypObjednavky(Common.IDataManager dataSource) : base(dataSource)
        {
        }
        #endregion

    }
}
