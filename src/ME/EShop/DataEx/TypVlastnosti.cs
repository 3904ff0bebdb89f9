/*
 * Maps the TypyVlastnosti table, whose Nazev names a property data type, and derives behaviour
 * from that name. GetTyp parses Nazev case-insensitively into TypVlastnosti_ETyp on every read.
 * Typ then drives JeVyctova, ColumnName, NazevEx and the value column used for product parameters.
 * GetAll also makes sure a "DateTime" type exists when fewer than five rows are present, while
 * Find and FindByNazevEx locate a row by its parsed type. Any row with an unrecognised Nazev
 * throws when its Typ is read, including during these lookups.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ME.EShop.Common;
using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;
using FentaNex.Sys;

using ME.DataGridEx;

namespace ME.EShop.DataEx
{
    public class TypVlastnosti : BaseDataObjectEx<TypVlastnosti>
    {
        public const string TABLE_NAME = "TypyVlastnosti";
        public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev" };

        public const string SqlToTextBuilderHeader =
            "ID;Nazev";

        #region assignments

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            // ReadFromFinish runs after both columns are read.
            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ID": ID = objValue.ToIntOrDefault(); break;
                // The as cast leaves Nazev null for a non-string value, and unknown member names
                // are ignored.
                case "Nazev": Nazev = objValue as string; break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Nazev"] = Nazev;
            if (bSaveID) dict["ID"] = ID;
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID": ID = strValue.ToIntOrDefault(); break;
                // The imported name passes through ToStringFromExport and is then length-checked
                // by the setter.
                case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
            }
        }

        #endregion generic

        #region object

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        public const int Nazev_MaxLength = 50;
        protected string _strNazev;
        public virtual string Nazev
        {
            get { return _strNazev; }
            set
            {
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }

        public virtual Vlastnost[] Kids_Vlastnosti
        {
            // Properties are linked to their type by TypID. Without a saved ID (0 or less), an
            // empty array is returned.
            get { return ID > 0 ? DataSource.SelectWhereArray<Vlastnost, int>("TypID", ID, a => a.TypID) : new Vlastnost[0]; }
        }

        protected override bool IsEmptyRaw
        {
            get
            {
                return Nazev.IsEmpty();
            }
        }

        /// <summary>
        /// Nakopíruje obsah do daného datového objektu.
        /// </summary>
        /// <param name="a"></param>
        public override void CopyTo(TypVlastnosti a)
        {
            CopyToEx(a);

            a.ID = ID;
            a.Nazev = Nazev;
        }
                
        public override bool Equals(TypVlastnosti b)
        {
            return EqualsDataEx(b);
        }

        public override bool EqualsDataEx(TypVlastnosti b)
        {
            if (b == null) return false;

            if (!EqualsEx(b)) return false;

            if (ID != b.ID) return false;
            if (!Nazev.EqualsNotNull(b.Nazev)) return false;

            return true;
        }

        #endregion object

        public static TypVlastnosti[] GetAll(IDataManager dataSource)
        {
            var typy = dataSource.SelectAll<TypVlastnosti>().ToArray();

            // Five rows are treated as the full set, so no repair is attempted.
            if (typy.Length >= 5) return typy;

            // Example: four rows named enum, integer, decimal and text give no typDateTime match,
            // so a "DateTime" row is created. The fresh read then returns five rows.
            var typDateTime = typy.FirstOrDefault(a => a.Typ == TypVlastnosti_ETyp.typDateTime);
            if (typDateTime == null)
            {
                typDateTime = new TypVlastnosti(dataSource);
                typDateTime.Nazev = "DateTime";
                typDateTime.UpdateSmart();
            }

            // The table is read again so the result includes any row just created.
            return dataSource.SelectAll<TypVlastnosti>().ToArray();
        }

        /// <summary>
        /// Vyhledá typ, který je ve správném úvaru. Typ s daným názvem prostě existuje (jinak projebe).
        /// </summary>
        /// <param name="strNazevEx"></param>
        /// <param name="dataSource"></param>
        /// <returns></returns>
        public static TypVlastnosti FindByNazevEx(string strNazevEx, IDataManager dataSource)
        {
            // Enumerable.First throws when no stored row parses to the requested type.
            var typ = TypVlastnosti_ETyp_Extensions.GetTypFromNazevEx(strNazevEx);
            return dataSource.SelectAll<TypVlastnosti>().Where(tv => tv.Typ == typ).First();
        }

        public static TypVlastnosti Find(IDataManager dataSource, TypVlastnosti_ETyp typ)
        {
            // Unlike FindByNazevEx, this returns null when no row matches.
            var a = dataSource.SelectAll<TypVlastnosti>().ToArray();

            foreach (var b in a)
            {
                if (b.Typ == typ)
                    return b;
            }

            return null;
        }


        #region Assignments

        public string NazevEx { get { return Typ.GetNazevEx(); } }
        public TypVlastnosti_ETyp Typ { get { return GetTyp(); } }
        public bool JeVyctova { get { return GetJeVyctova(); } }

        public string ColumnName { get { return Typ.GetColumnName(); } }
        /// <summary>
        /// This gives the VerzeProduktuParametr column that holds a value of this type.
        /// </summary>
        public string VerzeProduktuParametr_Value_ColumnName { get { return GetVerzeProduktuParametr_Value_ColumnName(); } }

        #endregion Assignments

        #region Init

        public TypVlastnosti(IDataManager dataSource) : base(dataSource) { }

        #endregion Init

        #region GetSet

        private string GetVerzeProduktuParametr_Value_ColumnName()
        {
            switch (Typ)
            {
                // Enum and text values share the TextValue column. Each numeric and date type has
                // its own column.
                case TypVlastnosti_ETyp.typDecimal: return "DecValue";
                case TypVlastnosti_ETyp.typInteger: return "IntValue";
                case TypVlastnosti_ETyp.typText: return "TextValue";
                case TypVlastnosti_ETyp.typDateTime: return "DateTimeValue";
                case TypVlastnosti_ETyp.typEnum: return "TextValue";

                default:
                    throw new Exception("Nezimplementováno: " + Typ.ToString());
            }

        }

        private TypVlastnosti_ETyp GetTyp()
        {
            // Matching is case-insensitive through ToLower, and "int" and "integer" map to the
            // same type. For example, "DateTime" becomes "datetime" and resolves to typDateTime.
            switch (Nazev.ToLower())
            {
                case "enum": return TypVlastnosti_ETyp.typEnum;
                case "integer": case "int": return TypVlastnosti_ETyp.typInteger;
                case "decimal": return TypVlastnosti_ETyp.typDecimal;
                case "datetime": return TypVlastnosti_ETyp.typDateTime;
                case "text": return TypVlastnosti_ETyp.typText;

                default:
                    // An unrecognised name throws here, and so does every property built on Typ.
                    throw new Exception("Neznámý typ vlastnosti: " + Nazev);
            }
        }

        private bool GetJeVyctova()
        {
            switch (Typ)
            {
                // Only the enum type is enumerable. The four scalar types return false.
                case TypVlastnosti_ETyp.typEnum:
                    return true;
                
                case TypVlastnosti_ETyp.typInteger:
                case TypVlastnosti_ETyp.typDecimal:
                case TypVlastnosti_ETyp.typText:
                case TypVlastnosti_ETyp.typDateTime:
                    return false;

                default:
                    throw new Exception("Nezimplementováno: " + Typ.ToString());
            }
        }
        #endregion GetSet
    }
}
