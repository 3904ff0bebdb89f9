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
    /// Datový objekt tabulky 'CKZakaznici'
    /// </summary>
    public partial class CKZakaznik : BaseDataObjectEx<CKZakaznik>
    {
        /// <summary>
        /// A customer row points to an Osoba row, and deleting a customer also deletes that person
        /// (see Delete).
        /// </summary>
        public const string TABLE_NAME = "CKZakaznici";

        /// <summary>
        /// Seznam sloupců, jehož použití method SqlToTextBuilder předpokládá        /// </summary>
        public const string SqlToTextBuilderHeader = "ID;NeposilatKatalog;OsobaID";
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
            ID = rd.GetInt32("ID");
            // NeposilatKatalog is a "do not send" flag, so true means no catalogue is sent.
            NeposilatKatalog = rd.GetBool("NeposilatKatalog");
            OsobaID = rd.GetInt32("OsobaID");
            ReadFromFinish();
        }

        /// <summary>
        /// Nastaví hodnotu jména sloupce
        /// </summary>
        /// <param name="strName">Jméno sloupce</param>
        /// <param name="objValue">Hodnota</param>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ID":
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "NeposilatKatalog":
                    NeposilatKatalog = objValue.ToBoolOrDefault(false);
                    break;
                case "OsobaID":
                    OsobaID = objValue.ToIntOrDefault(0);
                    break;
            }
        }

        /// <summary>
        /// Kopíruje data do nastaví do objektu 'CKZakaznici' do dictionary
        /// </summary>
        /// <param name="dict">dictionary pro uložení</param>
        /// <param name="bSaveID">Má se do dictionary kopírovat i pole ID</param>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["NeposilatKatalog"] = NeposilatKatalog;
            // OsobaID 0 is saved as NULL instead of a reference to a nonexistent row.
            dict["OsobaID"] = OsobaID.NullifyZero(true);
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
            Utils.AddInt(rd["ID"], sb);
            // The order must match SqlToTextBuilderHeader.
            Utils.AddBool(rd["NeposilatKatalog"], sb);
            Utils.AddInt(rd["OsobaID"], sb);
        }

        /// <summary>
        /// Interpretování hodnot przi importu CSV formátu s daty pro 'CKZakaznici'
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
                case "NeposilatKatalog":
                    // Text that cannot be parsed becomes false, meaning a catalogue is sent.
                    NeposilatKatalog = strValue.ToBoolOrDefault(false);
                    break;
                case "OsobaID":
                    OsobaID = strValue.ToIntOrDefault(0);
                    break;
            }
        }

        #endregion // Standardní methody

        #region Standardní metody pro DataMember

        /// <summary>
        /// Pole volně pro použití jako enumerátor
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = {"ID", "NeposilatKatalog", "OsobaID"};

        /// <summary>
        /// Pole volně pro použití jako enumerátor
        /// </summary>
        public override string[] DataMemberNames
        {
            get { return DATA_MEMBER_NAMES; }
        }

        #endregion // Standardní metody pro DataMember
        #region DML metody pro sloupce

        public virtual bool NeposilatKatalog { get; set;}

        public virtual int OsobaID { get; set;}

        #endregion // Sloupcové DML metody

        #region DML metody pro závislosti

        /// <summary>
        /// Each read queries the data source again. Assigning null sets OsobaID to 0.
        /// </summary>
        public virtual Osoba Osoba { get => DataSource.SelectByID<Osoba>(OsobaID); set => OsobaID = value?.ID ?? 0; }

        #endregion // DML metody pro závislosti

        #region DML metody pro tuto tabulku

        protected override bool IsEmptyRaw
        {
            get
            {
                // A false flag and a zero OsobaID together count as empty.
                return
                    NeposilatKatalog.IsEmpty()
                    && OsobaID.IsEmpty();
            }
        }

        #endregion // Tabulkové DML metody

        #region Tabulkové methody

        /// <summary>
        /// Kopíruje data z tohoto objektu a nastaví je do objektu 'a' (BaseDataObjectEx.CopyTo)
        /// </summary>
        /// <param name="a">Cílový objekt</param>
        public override void CopyTo(CKZakaznik a)
        {
            CopyToEx(a);
            a.ID = ID;
            a.NeposilatKatalog = NeposilatKatalog;
            a.OsobaID = OsobaID;
        }

        /// <summary>
        /// Porovnání sloupců s jiným objektem typu 'CKZakaznik'
        /// </summary>
        /// <param name="b">Druhý objekt</param>
        /// <returns>Objekty mají stejná data</returns>
        public override bool Equals(CKZakaznik b) => EqualsDataEx(b);

        /// <summary>
        /// Porovnání všech sloupců s jiným objektem typu 'CKZakaznik'
        /// </summary>
        /// <param name="b">Druhý objekt</param>
        /// <returns>Objekty mají stejná data</returns>
        public override bool EqualsDataEx(CKZakaznik b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (ID != b.ID) return false;
            if (NeposilatKatalog != b.NeposilatKatalog) return false;
            if (OsobaID != b.OsobaID) return false;
            return true;
        }

        /// <summary>
        /// These getters return null when there is no person. Each one loads Osoba separately, so
        /// reading all four runs four lookups.
        /// </summary>
        public string Jmeno { get => OsobaID != 0 ? Osoba.Jmeno : null; }
        public string Prijmeni { get => OsobaID != 0 ? Osoba.Prijmeni : null; }
        public string Obec { get => OsobaID != 0 ? Osoba.Obec : null; }
        public string PSC { get => OsobaID != 0 ? Osoba.PSC : null; }

        /// <summary>
        /// The flag is inverted for display: true shows "ne" and false shows "ano".
        /// </summary>
        public string KatalogAnoNe { get => NeposilatKatalog ? "ne" : "ano"; }

        public static GridFormatter GridFormat
        {
            get
            {
                var aa = new GridFormatter();
                // The grid shows columns taken from the linked person, not the stored columns.
                aa.AddColumnFormatter("Jmeno", "Jméno", typeof(DataGridTextBoxColumn), 120);
                aa.AddColumnFormatter("Prijmeni", "Příjmení", typeof(DataGridTextBoxColumn), 120);
                aa.AddColumnFormatter("Obec", "Město", typeof(DataGridTextBoxColumn), 150);
                aa.AddColumnFormatter("PSC", "PSC", typeof(DataGridTextBoxColumn), 70);
                return aa;
            }
        }

        #endregion // Tabulkové DML methody

        #region DML konstruktor a základní metody

        /// <summary>
        /// Konstruktor pro vytvoření prázdného objektu
        /// </summary>
        public CKZakaznik(IDataManager dataSource) : base(dataSource) { }

        /// <summary>
        /// Smaže data z databáze
	    /// throws SqlException, ArgumentException
        /// </summary>
        public override void Delete()
        {
            // The person is loaded before the customer row is deleted, so the link is still known.
            // The customer row is removed first, then the person. If the customer delete throws,
            // the person is kept.
            Osoba o = Osoba;
            DataSource.DeleteRaw(this);
            if (o != null)
                o.Delete();
        }

        #endregion // Konstruktor a základní metody
    }
}
