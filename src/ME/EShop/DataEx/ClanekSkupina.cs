/*
 * Maps one row of table ClankySkupiny (template id, name, type id) onto an object that is read
 * from SqlDataReader, written to a column dictionary, imported from text, copied and compared
 * field by field. The related template, type and child Clanek rows are looked up through
 * DataSource on each property read, with no references held in fields. A zero id stands for no
 * related row: lookups skip it and SaveToDict passes it through NullifyZero. Several derived
 * properties filter the children by current language and activity and sort them by one date.
 */
using System;
using System.Collections.Generic;
using ME.DataGridEx;
using FentaNex.Sys;
using FentaNex.Data;
using FentaNex.Text;
using ME.EShop.Common;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;
using System.Linq;

namespace ME.EShop.DataEx
{
    public partial class ClanekSkupina : BaseDataObjectEx<ClanekSkupina>, IHasChanged, IHasStoredValue<ClanekSkupina>, ILangObjectEdit
    {
        /// <summary>
        /// Table name returned by DBTableName and so used for every database operation on this
        /// type.
        /// </summary>
        public const string TABLE_NAME = "ClankySkupiny";
        #region DB columns names
        
        #region DefaultniSablonaID Column name
        #endregion // DefaultniSablonaID Column name
        #region ID Column name
        #endregion // ID Column name
        #region Nazev Column name
        #endregion // Nazev Column name
        #region TypSkupinyID Column name
        #endregion // TypSkupinyID Column name
        #endregion // DB columns names
        public override string DBTableName 
        { 
            get { return TABLE_NAME; } 
        }
        
        #region Properties
        
        #region DefaultniSablonaID Property
        /// <summary>
        /// Zero means no default template: DefaultniSablonaNazev returns null for it, and setting
        /// DefaultniSablona to null stores 0.
        /// </summary>
        public virtual int DefaultniSablonaID { get; set; }
        #endregion // DefaultniSablonaID Property
        #region ID Property
        #endregion // ID Property
        #region Nazev Property
        public const int Nazev_MaxLength = 250;
        protected string _strNazev;
        public virtual string Nazev
        {
            get => _strNazev;
            set
            {
                // Every assignment of Nazev passes this length check against 250, including
                // ReadFrom, SetValue, SetImportValue and CopyTo, because they all go through this
                // setter.
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }
        #endregion // Nazev Property
        #region TypSkupinyID Property
        public virtual int TypSkupinyID { get; set; }
        #endregion // TypSkupinyID Property
        #endregion // Properties
        
        #region Foreign object access properties
        
        #region DefaultniSablona Property
        public virtual Sablona DefaultniSablona
        {
            // The getter keeps nothing in this object and asks DataSource by the current id on
            // every read. The setter stores only the id, with 0 for null.
            get => DataSource.SelectByID<Sablona>(DefaultniSablonaID);
            set => DefaultniSablonaID = value?.ID ?? 0;
        }
        #endregion // DefaultniSablona Property
        #region TypSkupiny Property
        public virtual ClanekTypSkupiny TypSkupiny
        {
            // Same pattern as DefaultniSablona, linking to ClanekTypSkupiny through TypSkupinyID.
            get => DataSource.SelectByID<ClanekTypSkupiny>(TypSkupinyID);
            set => TypSkupinyID = value?.ID ?? 0;
        }
        #endregion // TypSkupiny Property
        #region Kids_Clanky Property
        public virtual Clanek[] Kids_Clanky
        {
            // An unsaved group (ID 0 or below) gets an empty array without a query. Otherwise, all
            // Clanek rows whose SkupinaClankuID equals this ID are selected, regardless of
            // language or activity.
            get => ID > 0 ? DataSource.SelectWhereArray<Clanek, int>("SkupinaClankuID", ID, a => a.SkupinaClankuID) : new Clanek[0];
        }
        #endregion // Kids_Clanky Property
        #endregion // Foreign object access properties
        
        #region Internal methods
        
        #region DB methods
        
        #region ReadFrom
        /// <summary>
        /// Fields are read by column name, and ReadFromFinish runs only after all four are set.
        /// </summary>
        public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
        {
            DefaultniSablonaID = rd.GetInt32("DefaultniSablonaID");
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            TypSkupinyID = rd.GetInt32("TypSkupinyID");
            ReadFromFinish();
        }
        #endregion // ReadFrom
        #region SetValue
        /// <summary>
        /// Sets a field by its column name. Names not in DATA_MEMBER_NAMES are ignored silently. A
        /// non-string value for Nazev becomes null through the as cast.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch(strName)
            {
                case "DefaultniSablonaID":
                    DefaultniSablonaID = objValue.ToIntOrDefault();
                    break;
                case "ID":
                    ID = objValue.ToIntOrDefault();
                    break;
                case "Nazev":
                    Nazev = objValue as string;
                    break;
                case "TypSkupinyID":
                    TypSkupinyID = objValue.ToIntOrDefault();
                    break;
            }
        }
        #endregion // SetValue
        #region SaveToDict
        /// <summary>
        /// ID is written only when bSaveID is true, so callers choose whether the key column is
        /// part of the dictionary.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["DefaultniSablonaID"] = DefaultniSablonaID.NullifyZero();
            dict["Nazev"] = Nazev;
            dict["TypSkupinyID"] = TypSkupinyID.NullifyZero();
            if(bSaveID)
                dict["ID"] = ID;
        }
        #endregion // SaveToDict
        
        #region SqlToTextBuilder
        /// <summary>
        /// Writes the raw reader values in the same order as the names in SqlToTextBuilderHeader.
        /// Both must change together.
        /// </summary>
        public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["DefaultniSablonaID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddInt(rd["TypSkupinyID"], sb);
            }
        #endregion // SqlToTextBuilder
        #region SqlToTextBuilderHeader const string
        public const string SqlToTextBuilderHeader = "DefaultniSablonaID;ID;Nazev;TypSkupinyID";
        #endregion // SqlToTextBuilderHeader const string
        #endregion // DB methods
        
        #region Excel import/export methods
        
        #region SetImportValue
        /// <summary>
        /// Text counterpart of SetValue, used for import. Numbers go through ToIntOrDefault, and
        /// Nazev is converted back with ToStringFromExport. Unknown names are ignored.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch(strName)
            {
                case "DefaultniSablonaID":
                    DefaultniSablonaID = strValue.ToIntOrDefault();
                    break;
                case "ID":
                    ID = strValue.ToIntOrDefault();
                    break;
                case "Nazev":
                    Nazev = Utils.ToStringFromExport(strValue);
                    break;
                case "TypSkupinyID":
                    TypSkupinyID = strValue.ToIntOrDefault();
                    break;
            }
        }
        #endregion // SetImportValue
        #endregion // Excel import/export methods
        
        #region Misc value methods
        
        #region DataMemberNames
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
        /// <summary>
        /// Lists the same four names that SetValue and SetImportValue recognise.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[] { 
            "DefaultniSablonaID", 
            "ID", 
            "Nazev", 
            "TypSkupinyID", 
        };
        #endregion // DataMemberNames
        #region CopyTo
        /// <summary>
        /// CopyToEx runs first, and the four data fields, including ID, are then copied onto the
        /// target.
        /// </summary>
        public override void CopyTo(ClanekSkupina a)
        {
            CopyToEx(a);
            a.DefaultniSablonaID = DefaultniSablonaID;
            a.ID = ID;
            a.Nazev = Nazev;
            a.TypSkupinyID = TypSkupinyID;
        }
        #endregion // CopyTo
        #region IsEmpty
        protected override bool IsEmptyRaw
        {
            get
            {
                // ID is left out, so a group with only an ID and otherwise zero or empty values
                // counts as empty.
                return DefaultniSablonaID.IsEmpty()
                && Nazev.IsEmpty()
                && TypSkupinyID.IsEmpty()
                ;
            }
        }
        #endregion // IsEmpty
        #region Equals
        /// <summary>
        /// Both Equals overloads share one comparison. A null argument is unequal, the base
        /// EqualsEx result must hold, and then each of the four fields must match.
        /// </summary>
        public override bool Equals(ClanekSkupina b) => EqualsDataEx(b);
        public override bool EqualsDataEx(ClanekSkupina b)
        {
            if(b == null) return false;
            else if(!EqualsEx(b)) return false;
            else if(!DefaultniSablonaID.Equals(b.DefaultniSablonaID)) return false;
            else if(!ID.Equals(b.ID)) return false;
            else if(!Nazev.EqualsNotNull(b.Nazev)) return false;
            else if(!TypSkupinyID.Equals(b.TypSkupinyID)) return false;
            else return true;
        }
        #endregion // Equals
        #endregion // Misc value methods
        #endregion // Internal methods
        
        #region ILangObject
        
        #region NoDefaultLanguageVersion Property
        /// <summary>
        /// This type has a single language version: it reports the data source's current language,
        /// it is its own master, and it has no slave versions.
        /// </summary>
        public bool NoDefaultLanguageVersion => false;
        #endregion // NoDefaultLanguageVersion Property
        #region Language Property
        /// <summary>
        /// Not stored; it follows DataSource.Status.CurrentLanguage, so it changes whenever the
        /// current language changes.
        /// </summary>
        public Language Language { get => DataSource.Status.CurrentLanguage; }
        #endregion // Language Property
        #region MasterLangVersion Property
        public ILangObject MasterLangVersion => this;
        #endregion // MasterLangVersion Property
        #region SlaveLangSpec Property
        public ILangObject[] SlaveLangSpec => null;
        #endregion // SlaveLangSpec Property
        /// <summary>
        /// A group has only its one version, so no language version can be created.
        /// </summary>
        public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) => throw new NotSupportedException();
        #endregion // ILangObject
        
        #region Public properties
        
        #region TypSkupinyNazev
        public string TypSkupinyNazev
        {
            // Reads null when no type is linked. Setting it looks up the type by its Typ text and
            // assigns it through TypSkupiny, so a lookup yielding null stores 0.
            get { return TypSkupiny?.Typ; }
            set { TypSkupiny = ClanekTypSkupiny.FindByTyp(value, DataSource); }
        }
        #endregion // TypSkupinyNazev
        
        #region Ostatni
        
        #region DefaultniSablonaNazev
        public string DefaultniSablonaNazev
        {
            get
            {
                // The zero check avoids a lookup for a group without a template.
                if(DefaultniSablonaID != 0)
                    return DefaultniSablona.Nazev;
                else
                    return null;
            }
            set
            {
                // The name is resolved through Sablona.FindByNazev, and only the found template's
                // id is kept.
                DefaultniSablona = Sablona.FindByNazev(value, DataSource);
            }
        }
        #endregion // DefaultniSablonaNazev
        #region NejnovejsiClanek
        public Clanek NejnovejsiClanek
        {
            get
            {
                // ClankyPodleDataVytvoreni is sorted descending by DatumVytvoreni, so the first
                // item is the active current-language article created last. It is null when there
                // is none.
                return ClankyPodleDataVytvoreni.FirstOrDefault();
            }
        }
        #endregion // NejnovejsiClanek
        #region PojmenovaniClanku
        public string PojmenovaniClanku
        {
            get
            {
                // Only the type "Aktualita" gets its own wording. Every other type uses the
                // generic word. The two sibling properties below follow the same rule for the
                // new-item and accusative forms.
                switch(TypSkupiny.Typ)
                {
                    case "Aktualita":
                        return "Aktualita";
                    default:
                        return "Článek";
                }
            }
        }
        #endregion
        #region PojmenovaniNovehoClanku
        public string PojmenovaniNovehoClanku
        {
            get
            {
                switch(TypSkupiny.Typ)
                {
                    case "Aktualita":
                        return "Nová aktualita";
                    default:
                        return "Nový článek";
                }
            }
        }
        #endregion
        #region PojmenovaniMazanehoClanku
        public string PojmenovaniMazanehoClanku
        {
            get
            {
                switch(TypSkupiny.Typ)
                {
                    case "Aktualita":
                        return "aktualitu";
                    default:
                        return "článek";
                }
            }
        }
        #endregion
        #endregion // Ostatni
        #region ClankyPodleDatumuLang
        public Clanek[] ClankyPodleDatumuLang
        {
            get
            {
                // Keeps children that contain the current language and are active, newest
                // DatumVytvoreni first. ClankyPodleDatumu and ClankyPodleDataVytvoreni return the
                // same filter and order.
                return Kids_Clanky.Where(a => a.ContainsCurrentLang && a.JeAktivni).GetSortDesc(a => a.DatumVytvoreni).ToArray();
            }
        }
        #endregion // ClankyPodleDatumuLang
        #region ClankyPodleDatumu
        public Clanek[] ClankyPodleDatumu
        {
            get
            {
                return Kids_Clanky.Where(a => a.ContainsCurrentLang && a.JeAktivni).GetSortDesc(a => a.DatumVytvoreni).ToArray();
            }
        }
        #endregion // ClankyPodleDatumu
        #region ClankyPodleDataVytvoreni
        public Clanek[] ClankyPodleDataVytvoreni
        {
            get
            {
                return Kids_Clanky.Where(a => a.ContainsCurrentLang && a.JeAktivni).GetSortDesc(a => a.DatumVytvoreni).ToArray();
            }
        }
        #endregion // ClankyPodleDataVytvoreni
        #region ClankyPodleDataZverejneni
        public Clanek[] ClankyPodleDataZverejneni
        {
            get
            {
                // Active current-language children, newest DatumZverejneni first.
                // GetOrderedLimitedClanky starts from this list.
                return Kids_Clanky.Where(a => a.ContainsCurrentLang && a.JeAktivni).GetSortDesc(a => a.DatumZverejneni).ToArray();
            }
        }
        #endregion
        #region ClankyPodleDataZverejneniDesc
        public Clanek[] ClankyPodleDataZverejneniDesc
        {
            get
            {
                // Same filter as above, but sorted ascending by DatumZverejneni, so the earliest
                // publication comes first.
                return Kids_Clanky.Where(a => a.ContainsCurrentLang && a.JeAktivni).GetSortAsc(a => a.DatumZverejneni).ToArray();
            }
        }
        #endregion
        #region ClankyPodleDatumuAll
        public Clanek[] ClankyPodleDatumuAll
        {
            get
            {
                // The All variants drop the JeAktivni filter and keep only the language check.
                // This one orders by DatumClanku, newest first.
                return Kids_Clanky.Where(a => a.ContainsCurrentLang).GetSortDesc(a => a.DatumClanku).ToArray();
            }
        }
        #endregion
        #region ClankyPodleDataVytvoreniAll
        public Clanek[] ClankyPodleDataVytvoreniAll
        {
            get
            {
                return Kids_Clanky.Where(a => a.ContainsCurrentLang).GetSortDesc(a => a.DatumVytvoreni).ToArray();
            }
        }
        #endregion // ClankyPodleDataVytvoreniAll
        #region ClankyPodleDataZverejneniAll
        public Clanek[] ClankyPodleDataZverejneniAll
        {
            get
            {
                return Kids_Clanky.Where(a => a.ContainsCurrentLang).GetSortDesc(a => a.DatumZverejneni).ToArray();
            }
        }
        #endregion
        #region ClankyPodleDataZverejneniDescAll
        public Clanek[] ClankyPodleDataZverejneniDescAll
        {
            get
            {
                // Ascending by DatumZverejneni, including inactive children.
                return Kids_Clanky.Where(a => a.ContainsCurrentLang).GetSortAsc(a => a.DatumZverejneni).ToArray();
            }
        }
        #endregion
        #endregion // Public properties
        
        #region Equals
        #endregion // Equals
        
        #region Static methods
        
        #region Find by
        
        #region FindByNazev
        public static ClanekSkupina FindByNazev(string strNazev, IDataManager dataSource)
        {
            // Returns the first group whose Nazev equals the given text.
            return dataSource.SelectWhereFirst<ClanekSkupina, string>("Nazev", strNazev, a => a.Nazev);
        }
        #endregion // FindByNazev
        #endregion // Find by
        #endregion // Static methods
    }
}
