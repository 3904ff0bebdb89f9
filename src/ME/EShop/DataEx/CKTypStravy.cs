namespace ME.EShop.DataEx
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using FentaNex.Data.Sql;
    using FentaNex.Text;
    using FentaNex.Sys;
    using ME.DataGridEx;
    using System.Windows.Forms;
    using FentaNex.IO;
    using ME.EShop.Common;

    /// <summary>
    /// Datový objekt tabulky 'CKTypyStravy'
    /// </summary>
    public partial class CKTypStravy : BaseDataObjectEx<CKTypStravy>
    {
        /// <summary>
        /// Rows in this table are created on demand by FindByTyp, so the table need not be seeded
        /// in advance.
        /// </summary>
        public const string TABLE_NAME = "CKTypyStravy";

        /// <summary>
        /// Seznam sloupců, jehož použití method SqlToTextBuilder předpokládá        /// </summary>
        public const string SqlToTextBuilderHeader = "ID;Nazev";

        #region Konstanty public const (pokud nějaké potřebujete)

        public const int Nazev_MaxLength = 50;

        #endregion // Konstanty

        #region Proměnné protected (pokud nějaké potřebujete)

        protected string _strNazev;

        #endregion // Proměnné

        #region Standardní metody k sobě

        /// <summary>
        /// Jméno tabulky, k níž tato datová vrstva přísluší
        /// </summary>
        public override string DBTableName
        {
            get { return TABLE_NAME; }
        }

        /// <summary>
        /// Načtení hodnot z DataReader-u.
        /// Pokud se používá návrhářový pohled, tak tato method obsahuje stejná
        /// přiřazení jako je atribut ColumnName jednotlivých položek
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            // ReadFromFinish runs after every column has been assigned.
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            ReadFromFinish();
        }

        /// <summary>
        /// Nastaví hodnotu jména sloupce
        /// </summary>
        /// <param name="strName">Jméno sloupce</param>
        /// <param name="objValue">Hodnota</param>
        public override void SetValue(string strName, object objValue)
        {
            // Names not listed here are ignored.
            switch (strName)
            {
                case "ID":
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    Nazev = objValue as string;
                    break;
            }
        }

        /// <summary>
        /// Kopíruje data do nastaví do objektu 'CKTypyStravy' do dictionary
        /// </summary>
        /// <param name="dict">dictionary pro uložení</param>
        /// <param name="bSaveID">Má se do dictionary kopírovat i pole ID</param>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // ID is written only when requested, so an insert leaves the key to the database.
            dict["Nazev"] = Nazev;
            if (bSaveID)
                dict["ID"] = ID;
        }

        /// <summary>
        /// Metoda pro použití v plném XMLEditoru v SqlDataManageru
        /// </summary>
        /// <param name="rd">SqlDataReader, z kterého se čerpá</param>
        /// <param name="sb">TextBuilder do kterého se naplní 
        /// stejný seznam sloupců jako je v SqlToTextBuilderHeader</param>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            // The order must match SqlToTextBuilderHeader ("ID;Nazev").
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
        }

        /// <summary>
        /// Interpretování hodnot przi importu CSV formátu s daty pro 'CKTypyStravy'
        /// </summary>
        /// <param name="strName">Jméno sloupce</param>
        /// <param name="strValue">Hodnota jak byla zapsána v CSV v pozici sloupce strName</param>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID":
                    ID = strValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    Nazev = Utils.ToStringFromExport(strValue);
                    break;
            }
        }

        #endregion // Standardní methody

        #region Standardní metody pro DataMember

        /// <summary>
        /// Pole volně pro použití jako enumerátor
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = { "ID", "Nazev" };

        /// <summary>
        /// Pole volně pro použití jako enumerátor
        /// </summary>
        public override string[] DataMemberNames
        {
            get { return DATA_MEMBER_NAMES; }
        }

        #endregion // Standardní metody pro DataMember

        #region DML metody pro sloupce

        /// <summary>
        /// The enum member names are stored as Nazev, so renaming a member changes which row is
        /// matched and creates a new one.
        /// </summary>
        public enum ETyp { vlastní, snídaně, polopenze }

        public virtual string Nazev
        {
            get { return _strNazev; }
            set
            {
                // Nazev holds at most 50 characters (Nazev_MaxLength). The enum names fit well
                // within that.
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }

        #endregion // Sloupcové DML metody

        #region DML metody pro závislosti

        /// <summary>
        /// A query runs only for saved rows; ID 0 gives an empty array.
        /// </summary>
        public virtual CKSezona[] Kids_CKSezony => ID > 0 ? DataSource.SelectWhereArray<CKSezona, int>("TypStravyID", ID, a => a.TypStravyID) : new CKSezona[0];

        public virtual CKRezervace[] Kids_CKRezervace => ID > 0 ? DataSource.SelectWhereArray<CKRezervace, int>("TypStravyID", ID, a => a.TypStravyID) : new CKRezervace[0];

        #endregion // DML metody pro závislosti

        #region DML metody pro tuto tabulku

        protected override bool IsEmptyRaw
        {
            get
            {
                return
                    Nazev.IsEmpty();
            }
        }

        #endregion // Tabulkové DML metody

        #region Tabulkové methody

        /// <summary>
        /// Kopíruje data z tohoto objektu a nastaví je do objektu 'a' (BaseDataObjectEx.CopyTo)
        /// </summary>
        /// <param name="a">Cílový objekt</param>
        public override void CopyTo(CKTypStravy a)
        {
            CopyToEx(a);
            a.ID = ID;
            a.Nazev = Nazev;
        }

        /// <summary>
        /// Porovnání sloupců s jiným objektem typu 'CKTypStravy'
        /// </summary>
        /// <param name="b">Druhý objekt</param>
        /// <returns>Objekty mají stejná data</returns>
        public override bool Equals(CKTypStravy b) => EqualsDataEx(b);

        /// <summary>
        /// Porovnání všech sloupců s jiným objektem typu 'CKTypStravy'
        /// </summary>
        /// <param name="b">Druhý objekt</param>
        /// <returns>Objekty mají stejná data</returns>
        public override bool EqualsDataEx(CKTypStravy b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (ID != b.ID) return false;
            if (!Nazev.EqualsNotNull(b.Nazev)) return false;
            return true;
        }

        /// <summary>
        /// Najde typ stravy podle názvu
        /// </summary>
        public static CKTypStravy FindByNazev(string strNazev, IDataManager dataSource)
        {
            ETyp eTyp;
            // Only the three enum names are accepted. Any other text, including null, throws
            // ArgumentException before the database is touched.
            switch (strNazev)
            {
                case "vlastní":
                    eTyp = ETyp.vlastní;
                    break;
                case "snídaně":
                    eTyp = ETyp.snídaně;
                    break;
                case "polopenze":
                    eTyp = ETyp.polopenze;
                    break;
                default:
                    throw new ArgumentException("Nedefinovaný typ stravy: " + strNazev);
            }
            return FindByTyp(eTyp, dataSource);
        }

        public static CKTypStravy FindByTyp(ETyp eTyp, IDataManager dataSource)
        {
            // Matches on the exact enum name. If there are duplicates, the first row wins and no
            // error is raised.
            var found = dataSource.SelectWhereArray<CKTypStravy, string>("Nazev", eTyp.ToString(), a => a.Nazev);
            if (found.Length > 0)
                return found[0];
            // When no row is found, one is created and saved straight away, so each call can write
            // to the database.
            var newObject = new CKTypStravy(dataSource) { Nazev = eTyp.ToString() };
            newObject.UpdateSmart();
            return newObject;
        }

        /// <summary>
        /// Statické vlastnosti pro formátování v DataGridEx
        /// </summary>
        public static GridFormatter GridFormat
        {
            // No columns are configured, so the grid falls back to its own default layout.
            get
            {
                return new GridFormatter();
            }
        }

        #endregion // Tabulkové DML methody

        #region DML konstruktor a základní metody

        /// <summary>
        /// Konstruktor pro vytvoření prázdného objektu
        /// </summary>
        public CKTypStravy(IDataManager dataSource) : base(dataSource) { }

        public override string NazevDoComba => Nazev;

        #endregion // Konstruktor a základní metody
    }
}
