/*
 * Keeps a table of FulltextWord rows per Language, each holding Slovo and a SlovoBezDiakritiky
 * copy made with RemoveDiacritics. FindWord looks a row up by lowercased Slovo and language.
 * RegisterWord returns the existing row or creates and saves a new one. GetTvarySlova looks up
 * each form that a caller-supplied function yields and creates none. Update and UpdateSmart are
 * overridden so that SlovoBezDiakritiky is recomputed from Slovo just before either save path
 * runs. Kids_FulltextWordLocation lists the location rows that point to a word through WordID.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Data.Sql;
using ME.EShop.Common;
using FentaNex.Sys;
using ME.WinForm;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
    // Table: FulltextWord
    // ========================== FulltextWord ==========================
    public class FulltextWord : BaseDataObjectEx<FulltextWord>, IShell
    {
        public FulltextWord(IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Both text columns share the 150-character limit enforced by their setters. The derived
        /// SlovoBezDiakritiky is checked again whenever a save recomputes it.
        /// </summary>
        public const int Slovo_MaxLength = 150;
        public const int SlovoBezDiakritiky_MaxLength = 150;

        /// <summary>
        /// Backing fields; writing them directly skips the length checks.
        /// </summary>
        protected string _strSlovo;
        protected string _strSlovoBezDiakritiky;

        public const string TABLE_NAME = "FulltextWord"; // DBTableName.FulltextWord

        public static string[] DATA_MEMBER_NAMES = new string[]
        { 
            "ID", 
            "LanguageID", 
            "Slovo", 
            "SlovoBezDiakritiky" 
        };

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            ID = rd.GetInt32("ID");
            LanguageID = rd.GetInt32("LanguageID");
            Slovo = rd.GetString("Slovo");
            SlovoBezDiakritiky = rd.GetString("SlovoBezDiakritiky");

            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                // Unmatched names are ignored. A non-string value for a text column becomes null
                // through the as cast.
                case "ID": ID = objValue.ToIntOrDefault(); break;
                case "LanguageID": LanguageID = objValue.ToIntOrDefault(); break;
                case "Slovo": Slovo = objValue as string; break;
                case "SlovoBezDiakritiky": SlovoBezDiakritiky = objValue as string; break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Only LanguageID passes through NullifyZero. The text columns are written as they
            // are, and ID only when bSaveID is true.
            dict["LanguageID"] = LanguageID.NullifyZero(true);
            dict["Slovo"] = Slovo;
            dict["SlovoBezDiakritiky"] = SlovoBezDiakritiky;

            if (bSaveID) dict["ID"] = ID;
        }

        public const string SqlToTextBuilderHeader = "ID;LanguageID;Slovo;SlovoBezDiakritiky";

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            // Column order must match SqlToTextBuilderHeader.
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["LanguageID"], sb);
            Utils.AddString(rd["Slovo"], sb);
            Utils.AddString(rd["SlovoBezDiakritiky"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID": ID = strValue.ToIntOrDefault(); break;
                case "LanguageID": LanguageID = strValue.ToIntOrDefault(); break;
                case "Slovo": Slovo = Utils.ToStringFromExport(strValue); break;
                case "SlovoBezDiakritiky": SlovoBezDiakritiky = Utils.ToStringFromExport(strValue); break;
            }
        }

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
        public virtual int LanguageID { get; set; }
        /// <summary>
        /// Every assignment is checked against Slovo_MaxLength before the field is set.
        /// </summary>
        public virtual string Slovo { get { return _strSlovo; } set { Utils__.CheckLength(value, "Slovo", Slovo_MaxLength); _strSlovo = value; } }
        public virtual string SlovoBezDiakritiky { get { return _strSlovoBezDiakritiky; } set { Utils__.CheckLength(value, "SlovoBezDiakritiky", SlovoBezDiakritiky_MaxLength); _strSlovoBezDiakritiky = value; } }

        /// <summary>
        /// Looked up through DataSource on every read. Assigning null stores 0.
        /// </summary>
        public virtual Language Language { get { return DataSource.SelectByID<Language>(LanguageID); } set { LanguageID = value == null ? 0 : value.ID; } }

        // Property kardinality [0..*]
        public virtual FulltextWordLocation[] Kids_FulltextWordLocation { get { return ID <= 0 ? new FulltextWordLocation[0] : DataSource.SelectWhereArray<FulltextWordLocation,int>("WordID", ID, a => a.WordID); } }

        /// <summary>
        /// ID is excluded from the emptiness test.
        /// </summary>
        protected override bool IsEmptyRaw { get { return LanguageID.IsEmpty() && Slovo.IsEmpty() && SlovoBezDiakritiky.IsEmpty(); } }

        public override void CopyTo(FulltextWord target)
        {
            CopyToEx(target);
            target.ID = ID;
            target.LanguageID = LanguageID;
            target.Slovo = Slovo;
            target.SlovoBezDiakritiky = SlovoBezDiakritiky;
        }

        /// <summary>
        /// Value equality over EqualsEx and every column, ID included.
        /// </summary>
        public override bool Equals(FulltextWord b) { return EqualsDataEx(b); }
        public override bool EqualsDataEx(FulltextWord b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (ID != b.ID) return false;
            if (LanguageID != b.LanguageID) return false;
            if (! Slovo.EqualsNotNull(b.Slovo)) return false;
            if (! SlovoBezDiakritiky.EqualsNotNull(b.SlovoBezDiakritiky)) return false;

            return true;
        }

        /// <summary>
        /// Calls funGetTvarySlova once, then FindWord for each returned form in order. Forms with
        /// no row in lang are dropped, so the result may be shorter than the list of forms or
        /// empty, and nothing is created. The function must return an array, since Select runs on
        /// its result.
        /// </summary>
        public static FulltextWord[] GetTvarySlova(string strWord, Language lang, System.Func<string, string[]> funGetTvarySlova)
        {
            return funGetTvarySlova(strWord).Select(a => FindWord(a, lang)).Where(a => a != null).ToArray();
        }

        /// <summary>Pokusí se najít slovo v db, pokud neexistuje, vytvoří                                               </summary>
        /// <param name="strSlovo">Slovo                                                                                 </param>
        /// <param name="lang">Jazyková mutace                                                                           </param>
        /// <returns>Existující nebo resp. nově vytvořené slovo                                                          </returns>
        public static FulltextWord RegisterWord(string strSlovo, Language lang)
        {
            // Looks up first, so a Slovo already registered for this language is returned rather
            // than inserted a second time.
            FulltextWord result = FindWord(strSlovo, lang);
            if (result == null)
            {
                // The new row takes the language's DataSource. UpdateSmart, overridden below,
                // fills SlovoBezDiakritiky before saving.
                result = new FulltextWord(lang.DataSource) { Slovo = strSlovo, Language = lang };
                result.UpdateSmart();
            }

            return result;
        }

        public static FulltextWord FindWord(string strSlovo, Language lang)
        {
            // ToLower uses the current culture. strSlovo must not be null.
            strSlovo = strSlovo.ToLower();
            // The query matches on Slovo only. The language filter runs in memory on the returned
            // rows, and the first match or null is returned. A Slovo stored only under another
            // language therefore yields null.
            return lang.DataSource.SelectWhere<FulltextWord, string>("Slovo", strSlovo, a => a.Slovo).FirstOrDefault(a => a.LanguageID == lang.ID);
        }

        /// <summary>
        /// Both save paths derive SlovoBezDiakritiky from Slovo first, so a value assigned to it
        /// directly is replaced when the row is saved.
        /// </summary>
        public override void Update()
        {
            SetSlovoBezDiakritiky();
            base.Update();
        }

        public override void UpdateSmart()
        {
            SetSlovoBezDiakritiky();
            base.UpdateSmart();
        }

        /// <summary>
        /// Assigning through the property runs the 150-character check on the stripped text as
        /// well.
        /// </summary>
        private void SetSlovoBezDiakritiky()
        {
            SlovoBezDiakritiky = Slovo.RemoveDiacritics();
        }
    }
}
