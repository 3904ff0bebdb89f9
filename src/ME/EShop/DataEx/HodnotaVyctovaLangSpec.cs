/*
 * Maps one language-specific text of a HodnotaVyctova row to the HodnotyVyctoveLangSpecs table and
 * back. Rows come in through ReadFrom, SetValue or SetImportValue and go out through SaveToDict or
 * SqlToTextBuilder, all keyed by the column names listed in DATA_MEMBER_NAMES. Each row carries
 * its own HodnotaText plus the IDs of its master value and its language. The language-version
 * members (MasterLangVersion, SlaveLangSpec, Nazev, CreateLanguageVersionAndInsert) pass through
 * to the master fetched by HodnotaVyctovaID. Create builds a new row for a given master and
 * language.
 */
namespace ME.EShop.DataEx;

using ME.EShop.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.IO;
using FentaNex.Net;
using FentaNex.Sys;
using FentaNex.Text;


    /// <summary>
    /// Language Specific of HodnotaVyctova (database table: "HodnotyVyctoveLangSpecs")
    /// </summary>
    [FentaNex.Sys.AdminPageAttribute("HodnotyVyctoveLangSpecs.aspx")]
    public class HodnotaVyctovaLangSpec : BaseDataObjectEx<HodnotaVyctovaLangSpec>, ME.EShop.DataEx.ILangObjectEdit, IComboSlaveLang<ME.EShop.DataEx.HodnotaVyctova, ME.EShop.DataEx.HodnotaVyctovaLangSpec>, ME.EShop.DataEx.IHodnotaVyctovaLangSpecData
    {
        /// <summary>
        /// SQL table name ("HodnotyVyctoveLangSpecs")
        /// </summary>
        public const string TABLE_NAME = "HodnotyVyctoveLangSpecs";

        /// <summary>
        /// headline for SqlToTextBuilder static method ("HodnotaText;HodnotaVyctovaID;ID;LanguageID")
        /// </summary>
        public const string SqlToTextBuilderHeader = "HodnotaText;HodnotaVyctovaID;ID;LanguageID";
        

        /// <summary>
        /// Max length of property HodnotaText ()
        /// </summary>
        public const int HodnotaText_MaxLength = 255;

        /// <summary>
        /// Backing field for HodnotaText; it sits behind the property so every write, including
        /// those from ReadFrom and import, goes through the length check.
        /// </summary>
        protected string _strHodnotaText;
        
        #region Properties declarations
        /// <summary>
        /// Gets name of DB table, it corresponds to constnat TABLE_NAME
        /// </summary>
        public override string DBTableName => TABLE_NAME;

        /// <summary>
        /// Assigns through the property setters, so a database text longer than
        /// HodnotaText_MaxLength hits the same check as any other assignment; ReadFromFinish runs
        /// last, after all four columns are set.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd) {
            this.HodnotaText = rd.GetString("HodnotaText");
            this.HodnotaVyctovaID = rd.GetInt32("HodnotaVyctovaID");
            this.ID = rd.GetInt32("ID");
            this.LanguageID = rd.GetInt32("LanguageID");
            this.ReadFromFinish();
        }

        /// <summary>
        /// Converts loosely typed values by column name: a non-string HodnotaText becomes null
        /// through the as-cast, IDs fall back to 0 through ToIntOrDefault, and unknown names are
        /// ignored.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                #region Property cases
                case "HodnotaText": this.HodnotaText = objValue as string; break;
                case "HodnotaVyctovaID": this.HodnotaVyctovaID = objValue.ToIntOrDefault(0); break;
                case "ID": this.ID = objValue.ToIntOrDefault(0); break;
                case "LanguageID": this.LanguageID = objValue.ToIntOrDefault(0); break;
                #endregion
            }
        }

        /// <summary>
        /// ID is written only when bSaveID is set, the two foreign keys go through NullifyZero, and
        /// the text is stored as is.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
            dict["HodnotaText"] = this.HodnotaText;
            dict["HodnotaVyctovaID"] = this.HodnotaVyctovaID.NullifyZero();
            dict["LanguageID"] = this.LanguageID.NullifyZero();
            if(bSaveID) dict["ID"] = this.ID;
        }

        /// <summary>
        /// Appends the columns in the same order as SqlToTextBuilderHeader, so the two must change
        /// together when a column is added.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
            Utils.AddString(rd["HodnotaText"], sb);
            Utils.AddInt(rd["HodnotaVyctovaID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["LanguageID"], sb);
        }

        /// <summary>
        /// Import counterpart of SetValue for text input: the text is decoded with
        /// Utils.ToStringFromExport, numbers that do not parse become 0, and unknown names fall to
        /// the empty default branch.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                #region Import property
                case "HodnotaText": this.HodnotaText = Utils.ToStringFromExport(strValue); break;
                case "HodnotaVyctovaID": this.HodnotaVyctovaID = strValue.ToIntOrDefault(0); break;
                case "ID": this.ID = strValue.ToIntOrDefault(0); break;
                case "LanguageID": this.LanguageID = strValue.ToIntOrDefault(0); break;
                default:
                #endregion
                break;
            }
        }

        /// <summary>
        /// HodnotaText ()
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.String HodnotaText { 
            get => _strHodnotaText;
            set {
                Utils__.CheckLength(value, "HodnotaText", HodnotaText_MaxLength);
                _strHodnotaText = value;
            }
        }

        /// <summary>
        /// HodnotaVyctovaID (type int)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.Int32 HodnotaVyctovaID { get; set; }

        /// <summary>
        ///  (type int)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.Int32 LanguageID { get; set; }
        #endregion
        #region Reference to parent objects
        /// <summary>
        /// HodnotaVyctova (ME.EShop.DataEx.HodnotaVyctova) 
        /// </summary>
        [FentaNex.Sys.AdminPageAttribute("HodnotyVyctove.aspx")]
        virtual public HodnotaVyctova HodnotaVyctova { 
            // Queries DataSource on every read, so code that touches this repeatedly pays one
            // lookup each time.
            get {
                return DataSource.SelectByID<ME.EShop.DataEx.HodnotaVyctova>(this.HodnotaVyctovaID);
            }
            set {
                // Assigning null stores 0 rather than failing.
                this.HodnotaVyctovaID = value?.ID ?? 0;
            }
        }

        /// <summary>
        /// Language (ME.EShop.DataEx.Language) 
        /// </summary>
        [FentaNex.Sys.AdminPageAttribute("Jazyky.aspx")]
        virtual public Language Language { 
            get {
                return DataSource.SelectByID<ME.EShop.DataEx.Language>(this.LanguageID);
            }
            set {
                this.LanguageID = value?.ID ?? 0;
            }
        }
        #endregion

        public static string[] DATA_MEMBER_NAMES = { "HodnotaText", "HodnotaVyctovaID", "ID", "LanguageID" };
        public override string[] DataMemberNames { get => DATA_MEMBER_NAMES; }


#region Redefinition of base functions and properties

        /// <summary>
        /// ID is left out, so a row with only an ID set still counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw { get {
            if(! HodnotaText.IsEmpty()) return false;
            if(! HodnotaVyctovaID.IsEmpty()) return false;
            if(! LanguageID.IsEmpty()) return false;
            return true;
        } }

        public override void CopyTo(ME.EShop.DataEx.HodnotaVyctovaLangSpec a) {
            this.CopyToEx(a);
            a.HodnotaText = this.HodnotaText;
            a.HodnotaVyctovaID = this.HodnotaVyctovaID;
            a.ID = this.ID;
            a.LanguageID = this.LanguageID;
        }

        public override bool Equals(HodnotaVyctovaLangSpec b) => this.EqualsDataEx(b);

        /// <summary>
        /// Compares base state first, then every column including ID; HodnotaText uses
        /// EqualsNotNull rather than ==.
        /// </summary>
        public override bool EqualsDataEx(HodnotaVyctovaLangSpec b) {
            if(b == null) return false;
            if(! base.EqualsEx(b)) return false;
            if(! this.HodnotaText.EqualsNotNull(b.HodnotaText)) return false; 
            if(!(this.HodnotaVyctovaID == b.HodnotaVyctovaID)) return false; 
            if(!(this.ID == b.ID)) return false; 
            if(!(this.LanguageID == b.LanguageID)) return false; 
            return true;
        }
#endregion
        public HodnotaVyctovaLangSpec(IDataManager dataSource) : base(dataSource)
        {
        }
        /// <summary>
        /// Like the other language members below, this reads the master through HodnotaVyctova,
        /// which fetches it by ID on each access.
        /// </summary>
        public bool NoDefaultLanguageVersion { get => HodnotaVyctova.NoDefaultLanguageVersion; }

        /// <summary>
        /// Only the ID side of the join is writable; setting the master object throws
        /// NotSupportedException, so callers must assign JoinedMasterID instead.
        /// </summary>
        public ME.EShop.DataEx.HodnotaVyctova JoinedMaster { get => HodnotaVyctova; set => throw new NotSupportedException(); }
        public int JoinedMasterID { get => HodnotaVyctovaID; set => HodnotaVyctovaID = value; }

        public ME.EShop.DataEx.ILangObject MasterLangVersion => HodnotaVyctova;

        public ME.EShop.DataEx.ILangObject[] SlaveLangSpec => HodnotaVyctova.SlaveLangSpec;

        public ME.EShop.DataEx.ILangObject CreateLanguageVersionAndInsert(ME.EShop.DataEx.Language lang, bool bNastavHodnoty) => HodnotaVyctova.CreateLanguageVersionAndInsert(lang, bNastavHodnoty);

        /// <summary>
        /// The name comes from the master, not from this row's HodnotaText, and setting it throws
        /// NotSupportedException.
        /// </summary>
        public string Nazev { get => HodnotaVyctova.Nazev; set => throw new NotSupportedException(); }

        /// <summary>
        /// Builds a row for master hv in language lang without saving it, starting from the
        /// master's HodnotaText; hv and lang must not be null because their IDs are read directly.
        /// </summary>
        public static HodnotaVyctovaLangSpec Create(HodnotaVyctova hv, ME.EShop.DataEx.Language lang) =>
            new HodnotaVyctovaLangSpec(hv.DataSource)
            {
                HodnotaVyctovaID = hv.ID,
                LanguageID = lang.ID,
                HodnotaText = hv.HodnotaText,
            };
    }
