/*
 * Maps rows of the ModuleNamed table to objects with a text key (Enum), an integer ID and a
 * display name (Nazev), for reading, import/export, copying and comparison. The Enum text is
 * matched by name to the ETyp enum through Typ. GetByEnum gives one row per ETyp value, looking it
 * up by Enum and creating and saving it with a fixed name when it is absent. Orders and delivery
 * methods point to a row through their ModuleNamedID, and the Kids_ properties fetch them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ME.EShop.Common;
using System.Data.SqlClient;
using FentaNex.Sys;
using FentaNex.Text;
using System.Collections;
using FentaNex.Web;
using System.Web.UI;
using System.Drawing.Imaging;
using FentaNex.IO;
using FentaNex.Security.Cryptography;
using FentaNex.FileFormat.Html;
using System.Data;
using System.Data.SqlTypes;
using FentaNex.Data.Sql;
using ME.Ut;
using System.Linq.Expressions;
using Alvivel.Interfaces.Cms;



namespace ME.EShop.DataEx
{
    public class ModuleNamed : BaseDataObjectEx<ModuleNamed>
    {
        /// <summary>
        /// Names of these values are stored as the Enum column text, so renaming one detaches it
        /// from rows already saved.
        /// </summary>
        public enum ETyp { Undefined, CopyCentrumPartnerPrint, CopyCentrumPartnerProjekt, CopyCentrumEasyPrint }

        #region const

        public const string TABLE_NAME = "ModuleNamed";

        /// <summary>
        /// Column order matches what SqlToTextBuilder writes for each row.
        /// </summary>
        public const string SqlToTextBuilderHeader = "Enum;ID;Nazev";

        public const int Enum_MaxLength = 100;
        public const int Nazev_MaxLength = 250;

        #endregion

        #region fields

        protected string _strEnum;
        protected string _strNazev;

        #endregion

        #region properties

        public override string DBTableName
        {
            get { return TABLE_NAME; }
        }

        #endregion

        #region db

        public override void ReadFrom(SqlDataReader rd)
        {
            Enum = rd.GetString("Enum");
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");

            // context
            ReadFromFinish();
        }
        public override string[] DataMemberNames
        {
            get { return DATA_MEMBER_NAMES; }
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "Enum": Enum = objValue as string; break;
                // A missing or non-numeric value becomes 0, while non-string values for Enum or
                // Nazev become null through the as cast.
                case "ID": ID = objValue.ToIntOrDefault(0); break;
                case "Nazev": Nazev = objValue as string; break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Enum"] = Enum;
            dict["Nazev"] = Nazev;

            // ID
            if (bSaveID)
                dict["ID"] = ID;
        }

        public static void SqlToTextBuilder(
            SqlDataReader rd,
            TextBuilder sb)
        {
            // Same order as SqlToTextBuilderHeader: Enum, ID, Nazev.
            Utils.AddString(rd["Enum"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "Enum": Enum = strValue.ToStringFromExport(); break;
                case "ID": ID = strValue.ToIntOrDefault(0); break;
                case "Nazev": Nazev = strValue.ToStringFromExport(); break;
            }
        }

        #endregion

        #region properties

        public virtual string Enum
        {
            get
            {
                return _strEnum;
            }
            set
            {
                // The length limit is checked before the field is assigned.
                Utils__.CheckLength(value, "Enum", Enum_MaxLength);
                _strEnum = value;
            }
        }

        public virtual string Nazev
        {
            get
            {
                return _strNazev;
            }
            set
            {
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }

        #endregion
        #region Children methods

        public virtual ObjednavkaEx[] Kids_ObjednavkyEx
        {
            get
            {
                // A row with ID 0 or less has no linked orders, so an empty array is returned
                // without querying the data source.
                return (ID > 0) ? DataSource.SelectWhereArray<ObjednavkaEx, int>("ModuleNamedID", ID, delegate (ObjednavkaEx a) { return a.ModuleNamedID; }) : (new ObjednavkaEx[0]);
            }
        }

        public virtual ObjednavkaExZpusobDodani[] Kids_ObjednavkyExZpusobyDodani
        {
            get
            {
                return (ID > 0) ? DataSource.SelectWhereArray<ObjednavkaExZpusobDodani, int>("ModuleNamedID", ID, delegate (ObjednavkaExZpusobDodani a) { return a.ModuleNamedID; }) : (new ObjednavkaExZpusobDodani[0]);
            }
        }

        #endregion


        protected override bool IsEmptyRaw
        {
            // The row counts as empty only when both the key text and the name are empty.
            get { return Enum.IsEmpty() && Nazev.IsEmpty(); }
        }

        public override void CopyTo(ModuleNamed a)
        {
            // Base-class state is copied first, then the three columns, ID included.
            CopyToEx(a);
            a.Enum = this.Enum;
            a.ID = this.ID;
            a.Nazev = this.Nazev;
        }

        public override bool Equals(ModuleNamed b)
        {
            return EqualsDataEx(b);
        }

        public override bool EqualsDataEx(ModuleNamed b)
        {
            // A null argument is never equal; base-class data is compared before the columns.
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (!Enum.EqualsNotNull(b.Enum)) return false;
            if (!(ID == b.ID)) return false;
            if (!Nazev.EqualsNotNull(b.Nazev)) return false;
            return true;
        }



        #region Konstanty



        public static string[] DATA_MEMBER_NAMES = new string[] { "Enum", "ID", "Nazev" };

        #endregion


        public ETyp Typ
        {
            // Exact, case-sensitive match of each enum name against Enum; e.g.
            // "CopyCentrumEasyPrint" gives that value, while "copycentrumeasyprint" or null gives
            // Undefined.
            get { foreach (ETyp temp in Ut.Obj.GetEnumFields(typeof(ETyp))) if (temp.ToString() == Enum) return temp; return ETyp.Undefined; }
        }



        /// <summary>
        /// Find-or-create: a second call for the same ETyp finds the row saved by the first.
        /// Undefined has no case in CreateByEnum, so asking for it with no existing row throws.
        /// </summary>
        public static ModuleNamed GetByEnum(ETyp typ, IDataManager dataSource)
        {
            ModuleNamed existing = FindByEnum(typ, dataSource);
            if (existing == null) existing = CreateByEnum(typ, dataSource);
            return existing;
        }

        private static ModuleNamed FindByEnum(ETyp typ, IDataManager dataSource)
        {
            // Looks up by the enum name, the same text Typ compares against.
            return dataSource.SelectWhereFirst<ModuleNamed, string>("Enum", typ.ToString(), delegate (ModuleNamed a) { return a.Enum; });
        }

        private static ModuleNamed CreateByEnum(ETyp typ, IDataManager dataSource)
        {
            ModuleNamed a = new ModuleNamed(dataSource) { Enum = typ.ToString() };
            switch (typ)
            {
                case ETyp.CopyCentrumEasyPrint: a.Nazev = "Easy Print"; break;
                case ETyp.CopyCentrumPartnerPrint: a.Nazev = "Partner Print"; break;
                case ETyp.CopyCentrumPartnerProjekt: a.Nazev = "Partner Projekt"; break;
                // Every ETyp value except Undefined has a display name above.
                default: throw new Exception("Nezimplementováno: " + typ.ToString());
            }
            // The new object is saved before it is returned, so later FindByEnum calls can find
            // it.
            a.UpdateSmart();
            return a;
        }

        public ModuleNamed(IDataManager dataSource) : base(dataSource)
        {
        }
    }
}
