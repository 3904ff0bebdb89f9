/*
 * Maps rows of table ClankyTypySkupin, each just an ID and a Typ text, with the same read, save,
 * import, copy and compare pattern as the group class. ClanekSkupina links to it through
 * TypSkupinyID, and its wording properties branch on Typ. GetAll returns every type but first
 * inserts the required ones when the table has fewer rows than required names. GridFormat defines
 * how a grid shows the types.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ME.DataGridEx;
using FentaNex.Sys;
using FentaNex.Data;
using FentaNex.Text;
using ME.EShop.Common;
using FentaNex.Data.Sql;
using System.Linq;

namespace ME.EShop.DataEx
{
    public class ClanekTypSkupiny : BaseDataObjectEx<ClanekTypSkupiny>
    {
        /// <summary>
        /// Table name returned by DBTableName.
        /// </summary>
        public const string TABLE_NAME = "ClankyTypySkupin";
        #region DB columns names
        
        #region ID Column name
        #endregion // ID Column name
        #region Typ Column name
        #endregion // Typ Column name
        #endregion // DB columns names
        public override string DBTableName 
        { 
            get { return TABLE_NAME; } 
        }
        
        #region Constructors
        public ClanekTypSkupiny(IDataManager dataSource) : base(dataSource)
        {
        }
        #endregion // Constructors
        
        #region Properties
        
        #region ID Property
        #endregion // ID Property
        #region Typ Property
        public const int Typ_MaxLength = 50;
        protected string _strTyp;
        public virtual string Typ
        {
            get => _strTyp;
            set
            {
                // Typ is limited to 50 characters, checked on every assignment, including reads
                // and imports.
                Utils__.CheckLength(value, "Typ", Typ_MaxLength);
                _strTyp = value;
            }
        }
        #endregion // Typ Property
        #endregion // Properties
        
        #region Foreign object access properties
        
        #region Kids_ClankySkupiny Property
        public virtual ClanekSkupina[] Kids_ClankySkupiny
        {
            // Child groups whose TypSkupinyID equals this ID. An unsaved type with ID 0 or below
            // gets an empty array without a query.
            get => ID > 0 ? DataSource.SelectWhereArray<ClanekSkupina, int>("TypSkupinyID", ID, a => a.TypSkupinyID) : new ClanekSkupina[0];
        }
        #endregion // Kids_ClankySkupiny Property
        #endregion // Foreign object access properties
        
        #region Internal methods
        
        #region DB methods
        
        #region ReadFrom
        /// <summary>
        /// Reads both columns, then calls ReadFromFinish once the fields are set.
        /// </summary>
        public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
        {
            ID = rd.GetInt32("ID");
            Typ = rd.GetString("Typ");
			ReadFromFinish();
		}
        #endregion // ReadFrom
        #region SetValue
        /// <summary>
        /// Unknown names are ignored, and a non-string Typ value becomes null.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch(strName)
            {
                case "ID":
                    ID = objValue.ToIntOrDefault();
                    break;
                case "Typ":
                    Typ = objValue as string;
                    break;
            }
        }
        #endregion // SetValue
        #region SaveToDict
        /// <summary>
        /// ID goes into the dictionary only when bSaveID is true.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Typ"] = Typ;
            if(bSaveID)
                dict["ID"] = ID;
        }
        #endregion // SaveToDict
        
        #region SqlToTextBuilder
        /// <summary>
        /// Output order ID then Typ must match SqlToTextBuilderHeader.
        /// </summary>
        public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Typ"], sb);
            }
        #endregion // SqlToTextBuilder
        #region SqlToTextBuilderHeader const string
        public const string SqlToTextBuilderHeader = "ID;Typ";
        #endregion // SqlToTextBuilderHeader const string
        #endregion // DB methods
        
        #region Excel import/export methods
        
        #region SetImportValue
        /// <summary>
        /// Text import. ID goes through ToIntOrDefault, and Typ is restored with
        /// ToStringFromExport.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch(strName)
            {
                case "ID":
                    ID = strValue.ToIntOrDefault();
                    break;
                case "Typ":
                    Typ = Utils.ToStringFromExport(strValue);
                    break;
            }
        }
        #endregion // SetImportValue
        #endregion // Excel import/export methods
        
        #region Misc value methods
        
        #region DataMemberNames
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
        public static string[] DATA_MEMBER_NAMES = new string[] { 
            "ID", 
            "Typ", 
        };
        #endregion // DataMemberNames
        #region CopyTo
        /// <summary>
        /// CopyToEx runs before the two fields are copied.
        /// </summary>
        public override void CopyTo(ClanekTypSkupiny a)
        {
            CopyToEx(a);
            a.ID = ID;
            a.Typ = Typ;
        }
        #endregion // CopyTo
        #region IsEmpty
        protected override bool IsEmptyRaw
        {
            get
            {
                // ID is ignored, so a type is empty exactly when Typ is empty.
                return Typ.IsEmpty()
                ;
            }
        }
        #endregion // IsEmpty
        #region Equals
        public override bool Equals(ClanekTypSkupiny b) => EqualsDataEx(b);
        /// <summary>
        /// Null is unequal. Otherwise EqualsEx, ID and Typ must all match.
        /// </summary>
        public override bool EqualsDataEx(ClanekTypSkupiny b)
        {
            if(b == null) return false;
            else if(!EqualsEx(b)) return false;
            else if(!ID.Equals(b.ID)) return false;
            else if(!Typ.EqualsNotNull(b.Typ)) return false;
            else return true;
        }
        #endregion // Equals
        #endregion // Misc value methods
        #endregion // Internal methods
        
        #region Public methods
        
        #region NazevDoComba
        /// <summary>
        /// Combo boxes show the type by its Typ text.
        /// </summary>
        public override string NazevDoComba => Typ;
        #endregion // NazevDoComba
        #endregion // Public methods
        
        #region Equals
        #endregion // Equals
        
        #region Static methods
        
        #region Find by
        
        #region FindByTyp
        /// <summary>
        /// Returns the first type whose Typ equals the given text. TypSkupinyNazev in ClanekSkupina
        /// uses it to link a group by name.
        /// </summary>
        public static ClanekTypSkupiny FindByTyp(string strNazev, IDataManager dataSource) => dataSource.SelectWhereFirst<ClanekTypSkupiny, string>("Typ", strNazev, a => a.Typ);
        #endregion // FindByTyp
        #endregion // Find by
        #endregion // Static methods
        
        #region Overrides
        
        #region GridFormat Property
        public static GridFormatter GridFormat
        {
            get
            {
                var fmt = new GridFormatter();
                // The column is bound to Typ, the display member of ClanekTypSkupiny.
                fmt.AddColumnFormatter("Typ", "Název", typeof(DataGridTextBoxColumn), 150);
                return fmt;
            }
        }
        #endregion // GridFormat Property
        
        #region Extensions
        #region GetAll
        /// <summary>
        /// The check runs only when the table has fewer rows than required names. With an empty
        /// table, both names are inserted and the re-read returns two rows. With only "Aktualita"
        /// present, just "Běžný článek" is inserted. With two or more rows of any Typ, nothing is
        /// inserted.
        /// </summary>
        public static ClanekTypSkupiny[] GetAll(IDataManager dataSource)
        {
            string[] arrRequiredCategories = { "Aktualita", "Běžný článek" };
            var arrData = dataSource.SelectAll<ClanekTypSkupiny>().ToArray();
            if(arrData.Length < arrRequiredCategories.Length)
            {
                // Rows are keyed by Typ so each required name is checked by key, and a duplicate
                // Typ simply overwrites the earlier entry.
                var sl = new System.Collections.SortedList();
                foreach(var a in arrData)
                    sl[a.Typ] = a;
                foreach(var strKat in arrRequiredCategories)
                {
                    if(!sl.ContainsKey(strKat))
                    {
                        var z = new ClanekTypSkupiny(dataSource) { Typ = strKat };
                        z.Insert();
                    }
                }
                // Reading again after the inserts makes the returned array include the new rows
                // with their database ids.
                arrData = dataSource.SelectAll<ClanekTypSkupiny>().ToArray();
            }

            return arrData;
        }
        #endregion // GetAll
        #endregion // Extensions
        #endregion // Overrides
    }
}
