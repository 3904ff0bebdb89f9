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
    /// Datový objekt tabulky 'CKTypyApartmanu'
    /// </summary>
    public partial class CKTypApartmanu : BaseDataObjectEx<CKTypApartmanu>
    {
        /// <summary>
        /// Table name returned by DBTableName; the data source uses it to address the table for
        /// this record type.
        /// </summary>
        public const string TABLE_NAME = "CKTypyApartmanu";

        /// <summary>
        /// Seznam sloupců, jehož použití method SqlToTextBuilder předpokládá        /// </summary>
        public const string SqlToTextBuilderHeader = "Alias;ID;Nazev;PocetPosteli;PocetPristylek";

        #region Konstanty public const (pokud nějaké potřebujete)

        public const int Alias_MaxLength = 250;
        public const int Nazev_MaxLength = 250;

        #endregion // Konstanty

        #region Proměnné protected (pokud nějaké potřebujete)

        protected string _strAlias;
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
            // Read order follows the column list in SqlToTextBuilderHeader. ReadFromFinish must
            // stay last so it sees all columns already assigned.
            Alias = rd.GetString("Alias");
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            PocetPosteli = rd.GetInt32("PocetPosteli");
            PocetPristylek = rd.GetInt32("PocetPristylek");
            ReadFromFinish();
        }

        /// <summary>
        /// Nastaví hodnotu jména sloupce
        /// </summary>
        /// <param name="strName">Jméno sloupce</param>
        /// <param name="objValue">Hodnota</param>
        public override void SetValue(string strName, object objValue)
        {
            // Unknown column names fall through the switch and are ignored without error.
            switch (strName)
            {
                case "Alias":
                    Alias = objValue as string;
                    break;
                case "ID":
                    // A null or non-numeric value becomes 0, which the dependent lists treat as an
                    // unsaved record.
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    Nazev = objValue as string;
                    break;
                case "PocetPosteli":
                    PocetPosteli = objValue.ToIntOrDefault(0);
                    break;
                case "PocetPristylek":
                    PocetPristylek = objValue.ToIntOrDefault(0);
                    break;
            }
        }

        /// <summary>
        /// Kopíruje data do nastaví do objektu 'CKTypyApartmanu' do dictionary
        /// </summary>
        /// <param name="dict">dictionary pro uložení</param>
        /// <param name="bSaveID">Má se do dictionary kopírovat i pole ID</param>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // ID is written only when bSaveID is set, so an insert can leave the key to the
            // database.
            dict["Alias"] = Alias;
            dict["Nazev"] = Nazev;
            dict["PocetPosteli"] = PocetPosteli;
            dict["PocetPristylek"] = PocetPristylek;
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
            // The order of these calls must match SqlToTextBuilderHeader, because the output is
            // read back by position.
            Utils.AddString(rd["Alias"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddInt(rd["PocetPosteli"], sb);
            Utils.AddInt(rd["PocetPristylek"], sb);
        }

        /// <summary>
        /// Interpretování hodnot przi importu CSV formátu s daty pro 'CKTypyApartmanu'
        /// </summary>
        /// <param name="strName">Jméno sloupce</param>
        /// <param name="strValue">Hodnota jak byla zapsána v CSV v pozici sloupce strName</param>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "Alias":
                    // Text fields go through ToStringFromExport so the import reverses the export
                    // encoding; numbers fall back to 0 when unparsable.
                    Alias = Utils.ToStringFromExport(strValue);
                    break;
                case "ID":
                    ID = strValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    Nazev = Utils.ToStringFromExport(strValue);
                    break;
                case "PocetPosteli":
                    PocetPosteli = strValue.ToIntOrDefault(0);
                    break;
                case "PocetPristylek":
                    PocetPristylek = strValue.ToIntOrDefault(0);
                    break;
            }
        }

        #endregion // Standardní methody

        #region Standardní metody pro DataMember

        /// <summary>
        /// Pole volně pro použití jako enumerátor
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = { "Alias", "ID", "Nazev", "PocetPosteli", "PocetPristylek" };

        /// <summary>
        /// Pole volně pro použití jako enumerátor
        /// </summary>
        public override string[] DataMemberNames
        {
            get { return DATA_MEMBER_NAMES; }
        }

        #endregion // Standardní metody pro DataMember

        #region DML metody pro sloupce

        public virtual string Alias
        {
            get { return _strAlias; }
            set
            {
                // Values longer than Alias_MaxLength characters are rejected before they are stored.
                Utils__.CheckLength(value, "Alias", Alias_MaxLength);
                _strAlias = value;
            }
        }

        public virtual string Nazev
        {
            get { return _strNazev; }
            set
            {
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }

        public virtual int PocetPosteli { get; set;}

        public virtual int PocetPristylek { get; set;}

        #endregion // Sloupcové DML metody

        #region DML metody pro závislosti

        /// <summary>
        /// Child records are fetched only for a saved row (ID &gt; 0). An unsaved row returns an
        /// empty array and makes no query.
        /// </summary>
        public virtual CKSezonaCenovaPolozka[] Kids_CKSezonyCenovePolozky => ID > 0 ? DataSource.SelectWhereArray<CKSezonaCenovaPolozka, int>("TypApartmanuID", ID, a => a.TypApartmanuID) : new CKSezonaCenovaPolozka[0];

        public virtual CKRezervace[] Kids_CKRezervace => ID > 0 ? DataSource.SelectWhereArray<CKRezervace, int>("TypApartmanuID", ID, a => a.TypApartmanuID) : new CKRezervace[0];

        public virtual CKApartman[] Kids_CKApartmany => ID > 0 ? DataSource.SelectWhereArray<CKApartman, int>("TypApartmanuID", ID, a => a.TypApartmanuID) : new CKApartman[0];

        #endregion // DML metody pro závislosti

        #region DML metody pro tuto tabulku

        /// <summary>
        /// ID is left out, so a new record with no data counts as empty. Zero bed counts count as
        /// empty.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return
                    Alias.IsEmpty()
                    && Nazev.IsEmpty()
                    && PocetPosteli.IsEmpty()
                    && PocetPristylek.IsEmpty();
            }
        }

        #endregion // Tabulkové DML metody

        #region Tabulkové methody

        /// <summary>
        /// Kopíruje data z tohoto objektu a nastaví je do objektu 'a' (BaseDataObjectEx.CopyTo)
        /// </summary>
        /// <param name="a">Cílový objekt</param>
        public override void CopyTo(CKTypApartmanu a)
        {
            // Base data is copied first by CopyToEx; the column setters then run their length
            // checks on the target.
            CopyToEx(a);
            a.Alias = Alias;
            a.ID = ID;
            a.Nazev = Nazev;
            a.PocetPosteli = PocetPosteli;
            a.PocetPristylek = PocetPristylek;
        }

        /// <summary>
        /// Porovnání sloupců s jiným objektem typu 'CKTypApartmanu'
        /// </summary>
        /// <param name="b">Druhý objekt</param>
        /// <returns>Objekty mají stejná data</returns>
        public override bool Equals(CKTypApartmanu b) => EqualsDataEx(b);

        /// <summary>
        /// Porovnání všech sloupců s jiným objektem typu 'CKTypApartmanu'
        /// </summary>
        /// <param name="b">Druhý objekt</param>
        /// <returns>Objekty mají stejná data</returns>
        public override bool EqualsDataEx(CKTypApartmanu b)
        {
            // EqualsEx compares the base state first; the columns are compared only after that
            // check passes.
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (!Alias.EqualsNotNull(b.Alias)) return false;
            if (ID != b.ID) return false;
            if (!Nazev.EqualsNotNull(b.Nazev)) return false;
            if (PocetPosteli != b.PocetPosteli) return false;
            if (PocetPristylek != b.PocetPristylek) return false;
            return true;
        }

        /// <summary>
        /// Alias pokud je k dispozici, pokud není tak Nazev
        /// </summary>
        public string AliasSure
        {
            get
            {
                // Nazev is used when Alias is null or empty, so the display name may still be
                // empty if both are.
                if (ME.Ut.Text.IsNotEmpty(Alias)) return Alias;
                return Nazev;
            }
        }

        /// <summary>
        /// Kapacita na maximální počet osob (PocetPosteli + PocetPristylek)
        /// </summary>
        public int Kapacita
        {
            get
            {
                // For example, 2 beds and 1 extra bed give a capacity of 3. Int addition with no
                // overflow check.
                return PocetPosteli + PocetPristylek;
            }
        }

        /// <summary>
        /// Najde typy apartmánů podle názvu
        /// </summary>
        public static CKTypApartmanu[] FindByNazev(string strNazev, IDataManager dataSource) => dataSource.SelectWhereArray<CKTypApartmanu, string>("Nazev", strNazev, a => a.Nazev);

        /// <summary>
        /// Najde jediný typ apartmánu podle názvu, pokud žádný není, vrátí null
        /// </summary>
        public static CKTypApartmanu FindOneByNazev(string strNazev, IDataManager dataSource)
        {
            // A duplicate name throws rather than picking one, so callers can rely on the result
            // being unique.
            var v = FindByNazev(strNazev, dataSource);
            switch (v.Length)
            {
                case 0: return null;
                case 1: return v[0];
                default:
                    throw new Exception("Chyba: více typů apartmánů má stejný název: " + strNazev);
            }
        }

        /// <summary>
        /// Statické vlastnosti pro formátování v DataGridEx
        /// </summary>
        public static GridFormatter GridFormat
        {
            get
            {
                GridFormatter aa = new GridFormatter();
                // Columns appear in the grid in this order, which differs from the data member
                // order; widths are in pixels.
                aa.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 350);
                aa.AddColumnFormatter("Alias", "Alias", typeof(DataGridTextBoxColumn), 100);
                aa.AddColumnFormatter("PocetPosteli", "Postele", typeof(DataGridTextBoxColumn), 55);
                aa.AddColumnFormatter("PocetPristylek", "Přistýlky", typeof(DataGridTextBoxColumn), 55);
                return aa;
            }
        }

        #endregion // Tabulkové DML methody

        #region DML konstruktor a základní metody

        /// <summary>
        /// Konstruktor pro vytvoření prázdného objektu
        /// </summary>
        public CKTypApartmanu(IDataManager dataSource) : base(dataSource) { }

        /// <summary>
        /// Vloží data do databáze a nastaví jím automaticky vygenerovaný sloupec ID
	    /// throws SqlException, ArgumentException
        /// </summary>
        public override void Insert()
        {
            // Insert is expected to fill in the generated ID, after which Kids_* can return child
            // rows.
            DataSource.InsertRaw(this);
        }

        /// <summary>
        /// Uloží data do databáze
	    /// throws SqlException, ArgumentException: Je-li NOT NULL v DB, je-li VARCHAR do DataObjektu a pod.
        /// </summary>
        public override void Update()
        {
            DataSource.UpdateRaw(this);
        }

        /// <summary>
        /// Smaže data z databáze
	    /// throws SqlException, ArgumentException
        /// </summary>
        public override void Delete()
        {
            DataSource.DeleteRaw(this);
        }

        public override string NazevDoComba => Nazev;

        #endregion // Konstruktor a základní metody
    }
}
