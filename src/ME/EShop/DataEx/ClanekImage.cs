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
    using System.Drawing;
    using System.Windows.Forms;
    using FentaNex.IO;
    using ME.EShop.Common;

    /// <summary>
    /// Datový objekt tabulky 'ClanekImage'
    /// </summary>
    public partial class ClanekImage : BaseDataObjectEx<ClanekImage>
    {
        /// <summary>
        /// This table links an article to an image, with a caption and a sort order.
        /// </summary>
        public const string TABLE_NAME = "ClanekImage";

        /// <summary>
        /// Seznam sloupců, jehož použití method SqlToTextBuilder předpokládá        /// </summary>
        public const string SqlToTextBuilderHeader = "ClanekID;ID;ImageID;Popis;Poradi";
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
            ImageID = rd.GetInt32("ImageID");
            Popis = rd.GetString("Popis");
            Poradi = rd.GetInt32("Poradi");
            ReadFromFinish();
        }

        /// <summary>
        /// Nastaví hodnotu jména sloupce
        /// </summary>
        /// <param name="strName">Jméno sloupce</param>
        /// <param name="objValue">Hodnota</param>
        public override void SetValue(string strName, object objValue)
        {
            // Names not listed here are ignored. A missing or invalid number becomes 0.
            switch (strName)
            {
                case "ClanekID":
                    ClanekID = objValue.ToIntOrDefault(0);
                    break;
                case "ID":
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "ImageID":
                    ImageID = objValue.ToIntOrDefault(0);
                    break;
                case "Popis":
                    Popis = objValue as string;
                    break;
                case "Poradi":
                    Poradi = objValue.ToIntOrDefault(0);
                    break;
            }
        }

        /// <summary>
        /// Kopíruje data do nastaví do objektu 'ClanekImage' do dictionary
        /// </summary>
        /// <param name="dict">dictionary pro uložení</param>
        /// <param name="bSaveID">Má se do dictionary kopírovat i pole ID</param>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Zero foreign keys are saved as NULL, so an unlinked row does not point at ID 0.
            dict["ClanekID"] = ClanekID.NullifyZero(true);
            dict["ImageID"] = ImageID.NullifyZero(true);
            dict["Popis"] = Popis;
            // Poradi is saved as is, including 0, because it is an order value and not a
            // reference.
            dict["Poradi"] = Poradi;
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
            Utils.AddInt(rd["ImageID"], sb);
            Utils.AddString(rd["Popis"], sb);
            Utils.AddInt(rd["Poradi"], sb);
        }

        /// <summary>
        /// Interpretování hodnot przi importu CSV formátu s daty pro 'ClanekImage'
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
                case "ImageID":
                    ImageID = strValue.ToIntOrDefault(0);
                    break;
                case "Popis":
                    // The caption is decoded from the export format. Numbers fall back to 0.
                    Popis = Utils.ToStringFromExport(strValue);
                    break;
                case "Poradi":
                    Poradi = strValue.ToIntOrDefault(0);
                    break;
            }
        }

        #endregion // Standardní methody

        #region Standardní metody pro DataMember

        /// <summary>
        /// Pole volně pro použití jako enumerátor
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = {"ClanekID", "ID", "ImageID", "Popis", "Poradi"};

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

        public virtual int ImageID { get; set;}

        public virtual string Popis { get; set;}

        public virtual int Poradi { get; set;}

        #endregion // Sloupcové DML metody

        #region DML metody pro závislosti

        /// <summary>
        /// Each access queries by ID. Assigning null clears the link to 0.
        /// </summary>
        public virtual Clanek Clanek { get => DataSource.SelectByID<Clanek>(ClanekID); set => ClanekID = value?.ID ?? 0; }

        public virtual ImageOriginal Image { get => DataSource.SelectByID<ImageOriginal>(ImageID); set => ImageID = value?.ID ?? 0; }

        #endregion // DML metody pro závislosti

        #region DML metody pro tuto tabulku

        protected override bool IsEmptyRaw
        {
            get
            {
                // ID is left out of the emptiness test.
                return
                    ClanekID.IsEmpty()
                    && ImageID.IsEmpty()
                    && Popis.IsEmpty()
                    && Poradi.IsEmpty();
            }
        }

        #endregion // Tabulkové DML metody

        #region Tabulkové methody

        /// <summary>
        /// Kopíruje data z tohoto objektu a nastaví je do objektu 'a' (BaseDataObjectEx.CopyTo)
        /// </summary>
        /// <param name="a">Cílový objekt</param>
        public override void CopyTo(ClanekImage a)
        {
            // CopyToEx runs first, then the columns.
            CopyToEx(a);
            a.ClanekID = ClanekID;
            a.ID = ID;
            a.ImageID = ImageID;
            a.Popis = Popis;
            a.Poradi = Poradi;
        }

        /// <summary>
        /// Porovnání sloupců s jiným objektem typu 'ClanekImage'
        /// </summary>
        /// <param name="b">Druhý objekt</param>
        /// <returns>Objekty mají stejná data</returns>
        public override bool Equals(ClanekImage b) => EqualsDataEx(b);

        /// <summary>
        /// Porovnání všech sloupců s jiným objektem typu 'ClanekImage'
        /// </summary>
        /// <param name="b">Druhý objekt</param>
        /// <returns>Objekty mají stejná data</returns>
        public override bool EqualsDataEx(ClanekImage b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (ClanekID != b.ClanekID) return false;
            if (ID != b.ID) return false;
            if (ImageID != b.ImageID) return false;
            if (!Popis.EqualsNotNull(b.Popis)) return false;
            if (Poradi != b.Poradi) return false;
            return true;
        }

        #endregion // Tabulkové DML methody

        #region DML konstruktor a základní metody

        /// <summary>
        /// Konstruktor pro vytvoření prázdného objektu
        /// </summary>
        public ClanekImage(IDataManager dataSource) : base(dataSource) { }
        #endregion // Konstruktor a základní metody
    }
}
