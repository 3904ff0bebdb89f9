/*
 * Maps one row of the AkcePoradatel table, a named entry with a colour string in Barva. Loading,
 * import and export follow the same column-name pattern as the other data classes. Kids_Akce finds
 * the Akce rows whose AkcePoradatelID points here. Both string setters check length, and
 * BarvaChecked adds a CSS colour check on top of the plain Barva setter.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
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
using FentaNex.FileFormat.Css;

namespace ME.EShop.DataEx
{
    public class AkcePoradatel : BaseDataObjectEx<AkcePoradatel>
    {
        #region Basic values

        public const string TABLE_NAME = "AkcePoradatel";
        public static string[] DATA_MEMBER_NAMES = new[] { "Barva", "ID", "Nazev" };

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            Barva = rd.GetString("Barva");
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            ReadFromFinish();
        }
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                // Values set here, or through ReadFrom and import, skip the CSS colour check that
                // BarvaChecked applies. Only the length limit holds.
                case "Barva": Barva = objValue as string; break;
                case "ID": ID = objValue.ToIntOrDefault(); break;
                case "Nazev": Nazev = objValue as string; break;

            }
        }
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Barva"] = Barva;
            dict["Nazev"] = Nazev;
            // ID is added only when bSaveID is true. Otherwise dict holds just Barva and Nazev.
            if (bSaveID) dict["ID"] = ID;

        }

        public const string SqlToTextBuilderHeader = "Barva;ID;Nazev";

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddString(rd["Barva"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "Barva": Barva = Utils.ToStringFromExport(strValue); break;
                case "ID": ID = strValue.ToIntOrDefault(); break;
                case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;

            }
        }

        #endregion

        #region Data members

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        public const int Barva_MaxLength = 20;
        protected string _strBarva;
        /// <summary>
        /// The 20-character limit is checked by Utils__.CheckLength on every assignment, including
        /// loads from the reader.
        /// </summary>
        public virtual string Barva { get { return _strBarva; } set { Utils__.CheckLength(value, "Barva", Barva_MaxLength); _strBarva = value; } }

        public const int Nazev_MaxLength = 500;
        protected string _strNazev;
        public virtual string Nazev { get { return _strNazev; } set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); _strNazev = value; } }

        #endregion

        #region Kids

        /// <summary>
        /// Returns an empty array without a query for an unsaved organiser with ID 0 or less.
        /// Otherwise it selects by AkcePoradatelID.
        /// </summary>
        public virtual Akce[] Kids_Akce { get { return ID > 0 ? DataSource.SelectWhereArray<Akce, int>("AkcePoradatelID", ID, a => a.AkcePoradatelID) : new Akce[0]; } }

        #endregion

        #region Empty

        /// <summary>
        /// Only Barva and Nazev decide emptiness, and the ID is ignored.
        /// </summary>
        protected override bool IsEmptyRaw { get { return (Barva.IsEmpty() && Nazev.IsEmpty()); } }

        #endregion

        #region Constructors

        public AkcePoradatel(IDataManager dataSource) : base(dataSource) { }

        #endregion

        #region Code from templates

        public override void CopyTo(AkcePoradatel a)
        {
            CopyToEx(a);

            a.Barva = Barva;
            a.ID = ID;
            a.Nazev = Nazev;

        }

        public override bool Equals(AkcePoradatel b) { return EqualsDataEx(b); }

        public override bool EqualsDataEx(AkcePoradatel b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;

            if (!Barva.EqualsNotNull(b.Barva)) return false;
            if (ID != b.ID) return false;
            if (!Nazev.EqualsNotNull(b.Nazev)) return false;

            return true;
        }

        /// <summary>
        /// Meant for user input. The value must pass CssUtils.IsItValidCssColor, or an
        /// ExceptionMessage with a format hint is thrown and Barva stays unchanged. A valid value
        /// still goes through the Barva setter and its 20-character limit. Reading returns Barva as
        /// it is.
        /// </summary>
        public string BarvaChecked
        {
            get { return Barva; }
            set { if (CssUtils.IsItValidCssColor(value)) Barva = value; else throw new ExceptionMessage("Barva má nesprávný formát: " + value + "\nPoužijte CSS formát, např.: #ff00aa"); }
        }

        #endregion
    }
}
