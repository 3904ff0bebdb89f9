/*
 * Maps a row of CKTypPojisteni, an insurance type with a daily rate, an export flag and a name,
 * and exposes it to grids and combo boxes. Each assignment through the Nazev setter is checked
 * against Nazev_MaxLength, and ReadFrom, SetValue, SetImportValue and CopyTo all use that setter.
 * Travelers that use this insurance type are looked up by TypPojisteniID only once the object has
 * a positive ID.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    public class CKTypPojisteni : BaseDataObjectEx<CKTypPojisteni>, ME.WinForm.IShell
    {
        public const string TABLE_NAME = "CKTypPojisteni";
        public const string SqlToTextBuilderHeader = "DenniSazba;ExportovatProPojistovnu;ID;Nazev";
        /// <summary>
        /// Checked in the Nazev setter through Utils__.CheckLength.
        /// </summary>
        public const int Nazev_MaxLength = 250;

        public static string[] DATA_MEMBER_NAMES = new string[] { "DenniSazba", "ExportovatProPojistovnu", "ID", "Nazev" };

        /// <summary>
        /// Backing field for Nazev. Writing it directly skips the length check.
        /// </summary>
        protected string _strNazev;

        public CKTypPojisteni(IDataManager dataSource) : base(dataSource)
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

        public virtual decimal DenniSazba { get; set; }

        public virtual bool ExportovatProPojistovnu { get; set; }

        /// <summary>
        /// Checks the value against Nazev_MaxLength before storing it.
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
        /// Without a positive ID, this returns an empty array and runs no query.
        /// </summary>
        public virtual CKRezervaceCestujici[] Kids_CKRezervaceCestujici
        {
            get
            {
                return ID > 0
                    ? DataSource.SelectWhereArray<CKRezervaceCestujici, int>("TypPojisteniID", ID, a => a.TypPojisteniID)
                    : new CKRezervaceCestujici[0];
            }
        }

        /// <summary>
        /// Tests the rate, the flag and the name only; ID is not considered.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return FentaNex.Sys.DecimalExt.IsEmpty(DenniSazba)
                    && BooleanExtensions.IsEmpty(ExportovatProPojistovnu)
                    && FentaNex.Sys.String_Extensions.IsEmpty(Nazev);
            }
        }

        /// <summary>
        /// Builds a new formatter on each get, with one text column for Nazev titled "Název" and
        /// 150 wide.
        /// </summary>
        public static ME.DataGridEx.GridFormatter GridFormat
        {
            get
            {
                ME.DataGridEx.GridFormatter formatter = new ME.DataGridEx.GridFormatter();
                formatter.AddColumnFormatter("Nazev", "Název", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
                return formatter;
            }
        }

        /// <summary>
        /// The combo box shows the insurance type by its name.
        /// </summary>
        public override string NazevDoComba
        {
            get { return Nazev; }
        }

        public override void ReadFrom(SqlDataReader rd)
        {
            DenniSazba = rd.GetDecimal("DenniSazba");
            ExportovatProPojistovnu = rd.GetBool("ExportovatProPojistovnu");
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            ReadFromFinish();
        }

        /// <summary>
        /// DenniSazba is converted with en-US culture and becomes zero when it can't be converted.
        /// A non-string value for Nazev becomes null through the as cast.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "DenniSazba":
                    DenniSazba = ObjectExtension.ToDecimalOrDefault(objValue, FentaNex.Sys.Globalization.Culture.enUS, decimal.Zero);
                    break;
                case "ExportovatProPojistovnu":
                    ExportovatProPojistovnu = ObjectExtension.ToBoolOrDefault(objValue, false);
                    break;
                case "ID":
                    ID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "Nazev":
                    Nazev = objValue as string;
                    break;
            }
        }

        /// <summary>
        /// Values are written as they are, and ID is added only when bSaveID is true.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["DenniSazba"] = DenniSazba;
            dict["ExportovatProPojistovnu"] = ExportovatProPojistovnu;
            dict["Nazev"] = Nazev;
            if (bSaveID)
                dict["ID"] = ID;
        }

        /// <summary>
        /// Writes the values in SqlToTextBuilderHeader order.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddDecimal(rd["DenniSazba"], sb);
            Utils.AddBool(rd["ExportovatProPojistovnu"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
        }

        /// <summary>
        /// DenniSazba is converted here with cs-CZ culture, unlike SetValue, and Nazev goes through
        /// ToStringFromExport.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "DenniSazba":
                    DenniSazba = ObjectExtension.ToDecimalOrDefault(strValue, FentaNex.Sys.Globalization.Culture.csCZ, decimal.Zero);
                    break;
                case "ExportovatProPojistovnu":
                    ExportovatProPojistovnu = ObjectExtension.ToBoolOrDefault(strValue, false);
                    break;
                case "ID":
                    ID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "Nazev":
                    Nazev = Utils.ToStringFromExport(strValue);
                    break;
            }
        }

        /// <summary>
        /// Nazev is assigned through the target's setter, so the length check runs on the copy as
        /// well.
        /// </summary>
        public override void CopyTo(CKTypPojisteni target)
        {
            CopyToEx(target);
            target.DenniSazba = DenniSazba;
            target.ExportovatProPojistovnu = ExportovatProPojistovnu;
            target.ID = ID;
            target.Nazev = Nazev;
        }

        public override bool Equals(CKTypPojisteni other)
        {
            return EqualsDataEx(other);
        }

        /// <summary>
        /// The name is compared with FentaNex.Sys.String_Extensions.EqualsNotNull, and the other fields, ID
        /// included, must also match.
        /// </summary>
        public override bool EqualsDataEx(CKTypPojisteni other)
        {
            if (other == null)
                return false;
            if (!EqualsEx(other))
                return false;
            return DenniSazba == other.DenniSazba
                && ExportovatProPojistovnu == other.ExportovatProPojistovnu
                && ID == other.ID
                && FentaNex.Sys.String_Extensions.EqualsNotNull(Nazev, other.Nazev);
        }
    }
}
