namespace ME.EShop.DataEx
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using FentaNex.Data.Sql;
    using FentaNex.Text;
    using FentaNex.Sys;
    using ME.DataGridEx;
    using System.Windows.Forms;
    using FentaNex.IO;
    using ME.EShop.Common;

    /// <summary>
    /// Datový objekt tabulky 'ClanekRubrika'
    /// </summary>
    public partial class ClanekRubrika : BaseDataObjectEx<ClanekRubrika>
    {
        /// <summary>
        /// This table is the link between an article and a section.
        /// </summary>
        public const string TABLE_NAME = "ClanekRubrika";

        /// <summary>
        /// Seznam sloupců, jehož použití method SqlToTextBuilder předpokládá        /// </summary>
        public const string SqlToTextBuilderHeader = "ClanekID;ID;RubrikaID";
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
            // ReadFromFinish runs after all columns have been assigned.
            ClanekID = rd.GetInt32("ClanekID");
            ID = rd.GetInt32("ID");
            RubrikaID = rd.GetInt32("RubrikaID");
            ReadFromFinish();
        }

        /// <summary>
        /// Nastaví hodnotu jména sloupce
        /// </summary>
        /// <param name="strName">Jméno sloupce</param>
        /// <param name="objValue">Hodnota</param>
        public override void SetValue(string strName, object objValue)
        {
            // Names not listed here are ignored. Invalid values become 0.
            switch (strName)
            {
                case "ClanekID":
                    ClanekID = objValue.ToIntOrDefault(0);
                    break;
                case "ID":
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "RubrikaID":
                    RubrikaID = objValue.ToIntOrDefault(0);
                    break;
            }
        }

        /// <summary>
        /// Kopíruje data do nastaví do objektu 'ClanekRubrika' do dictionary
        /// </summary>
        /// <param name="dict">dictionary pro uložení</param>
        /// <param name="bSaveID">Má se do dictionary kopírovat i pole ID</param>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Zero IDs are saved as NULL.
            dict["ClanekID"] = ClanekID.NullifyZero(true);
            dict["RubrikaID"] = RubrikaID.NullifyZero(true);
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
            // The order must match SqlToTextBuilderHeader.
            Utils.AddInt(rd["ClanekID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["RubrikaID"], sb);
        }

        /// <summary>
        /// Interpretování hodnot przi importu CSV formátu s daty pro 'ClanekRubrika'
        /// </summary>
        /// <param name="strName">Jméno sloupce</param>
        /// <param name="strValue">Hodnota jak byla zapsána v CSV v pozici sloupce strName</param>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ClanekID":
                    ClanekID = strValue.ToIntOrDefault(0);
                    break;
                case "ID":
                    ID = strValue.ToIntOrDefault(0);
                    break;
                case "RubrikaID":
                    RubrikaID = strValue.ToIntOrDefault(0);
                    break;
            }
        }

        #endregion // Standardní methody

        #region Standardní metody pro DataMember

        /// <summary>
        /// Pole volně pro použití jako enumerátor
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = {"ClanekID", "ID", "RubrikaID"};

        /// <summary>
        /// Pole volně pro použití jako enumerátor
        /// </summary>
        public override string[] DataMemberNames
        {
            get { return DATA_MEMBER_NAMES; }
        }

        #endregion // Standardní metody pro DataMember
        #region DML metody pro sloupce

        public virtual int ClanekID { get; set;}

        public virtual int RubrikaID { get; set;}

        #endregion // Sloupcové DML metody

        #region DML metody pro závislosti

        /// <summary>
        /// Assigning null sets the key to 0, which SaveToDict writes as NULL.
        /// </summary>
        public virtual Clanek Clanek { get => DataSource.SelectByID<Clanek>(ClanekID); set => ClanekID = value?.ID ?? 0; }

        public virtual Rubrika Rubrika { get => DataSource.SelectByID<Rubrika>(RubrikaID); set => RubrikaID = value?.ID ?? 0; }

        #endregion // DML metody pro závislosti

        #region DML metody pro tuto tabulku

        protected override bool IsEmptyRaw
        {
            get
            {
                // ID is left out of the emptiness test.
                return
                    ClanekID.IsEmpty()
                    && RubrikaID.IsEmpty();
            }
        }

        #endregion // Tabulkové DML metody

        #region Tabulkové methody

        /// <summary>
        /// Kopíruje data z tohoto objektu a nastaví je do objektu 'a' (BaseDataObjectEx.CopyTo)
        /// </summary>
        /// <param name="a">Cílový objekt</param>
        public override void CopyTo(ClanekRubrika a)
        {
            CopyToEx(a);
            a.ClanekID = ClanekID;
            a.ID = ID;
            a.RubrikaID = RubrikaID;
        }

        /// <summary>
        /// Porovnání sloupců s jiným objektem typu 'ClanekRubrika'
        /// </summary>
        /// <param name="b">Druhý objekt</param>
        /// <returns>Objekty mají stejná data</returns>
        public override bool Equals(ClanekRubrika b) => EqualsDataEx(b);

        /// <summary>
        /// Porovnání všech sloupců s jiným objektem typu 'ClanekRubrika'
        /// </summary>
        /// <param name="b">Druhý objekt</param>
        /// <returns>Objekty mají stejná data</returns>
        public override bool EqualsDataEx(ClanekRubrika b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (ClanekID != b.ClanekID) return false;
            if (ID != b.ID) return false;
            if (RubrikaID != b.RubrikaID) return false;
            return true;
        }

        /// <summary>
        /// Loads every link for the section, then filters by article in memory. Returns null if
        /// there is no link. If duplicates exist, the first one is returned.
        /// </summary>
        public static ClanekRubrika FindVazba(Rubrika rubrika, Clanek clanek) => rubrika.DataSource.SelectWhere<ClanekRubrika, int>("RubrikaID", rubrika.ID, a => a.RubrikaID).FirstOrDefault(a => a.ClanekID == clanek.ID);

        /// <summary>
        /// Does not check for an existing link, so calling this after a successful FindVazba
        /// creates a duplicate.
        /// </summary>
        public static ClanekRubrika CreateVazba(Rubrika rubrika, Clanek clanek)
        {
            // Both objects should already be saved, because their IDs are copied at this point and
            // an ID of 0 would be stored as NULL.
            ClanekRubrika v = new ClanekRubrika(rubrika.DataSource) { Clanek = clanek, Rubrika = rubrika };
            v.UpdateSmart();
            return v;
        }

        #endregion // Tabulkové DML methody

        #region DML konstruktor a základní metody

        /// <summary>
        /// Konstruktor pro vytvoření prázdného objektu
        /// </summary>
        public ClanekRubrika(IDataManager dataSource) : base(dataSource) { }
        #endregion // Konstruktor a základní metody
    }
}
