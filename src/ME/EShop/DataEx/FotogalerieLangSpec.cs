/*
 * Maps one row of the FotogalerieLangSpec table, holding a Fotogalerie's Autor, Nazev and Popis
 * for one Language, to an object and back. ReadFrom loads it from a SqlDataReader. SetValue and
 * SetImportValue set single columns by name, SaveToDict writes the values to be stored, and
 * SqlToTextBuilder exports a raw reader row in the order of SqlToTextBuilderHeader. The
 * Fotogalerie and Language properties keep only IDs and look the records up through DataSource on
 * each read. The language-version members forward to the parent Fotogalerie, and Create builds a
 * new, not yet inserted version from one.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using ME.EShop.Common;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
    // Table: FotogalerieLangSpec
    // ========================== FotogalerieLangSpec ==========================
    public class FotogalerieLangSpec : BaseDataObjectEx<FotogalerieLangSpec>, ILangObjectEdit, IHasLanguage
    {
        public FotogalerieLangSpec(IDataManager dataSource) : base(dataSource)
        {
        }

        public const string TABLE_NAME = "FotogalerieLangSpec"; // DBTableName.FotogalerieLangSpec

        /// <summary>
        /// Column names in the same order as SqlToTextBuilderHeader. ID is listed here even though
        /// SaveToDict writes it only on request.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[]
        { 
            "Autor", 
            "FotogalerieID", 
            "ID", 
            "LanguageID", 
            "Nazev", 
            "Popis" 
        };

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            Autor = rd.GetString("Autor");
            FotogalerieID = rd.GetInt32("FotogalerieID");
            ID = rd.GetInt32("ID");
            LanguageID = rd.GetInt32("LanguageID");
            Nazev = rd.GetString("Nazev");
            Popis = rd.GetString("Popis");

            // Runs only after every column has been assigned, so it sees the fully loaded values.
            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            // Names that match no case are ignored silently. For the text columns, a value that is
            // not a string becomes null through the as cast; for example, SetValue("Nazev", 5)
            // leaves Nazev null.
            switch (strName)
            {
                case "Autor": Autor = objValue as string; break;
                case "FotogalerieID": FotogalerieID = objValue.ToIntOrDefault(); break;
                case "ID": ID = objValue.ToIntOrDefault(); break;
                case "LanguageID": LanguageID = objValue.ToIntOrDefault(); break;
                case "Nazev": Nazev = objValue as string; break;
                case "Popis": Popis = objValue as string; break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Autor"] = Autor;
            // The two key columns pass through NullifyZero, while the text columns are stored as
            // they are.
            dict["FotogalerieID"] = FotogalerieID.NullifyZero(true);
            dict["LanguageID"] = LanguageID.NullifyZero(true);
            dict["Nazev"] = Nazev;
            dict["Popis"] = Popis;

            // ID goes into the dictionary only when bSaveID is true, so a caller can leave the key
            // out of the written values.
            if (bSaveID) dict["ID"] = ID;
        }

        public const string SqlToTextBuilderHeader = "Autor;FotogalerieID;ID;LanguageID;Nazev;Popis";

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            // Writes raw reader values in exactly the order of SqlToTextBuilderHeader, so adding
            // or reordering a column means changing both.
            Utils.AddString(rd["Autor"], sb);
            Utils.AddInt(rd["FotogalerieID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["LanguageID"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddString(rd["Popis"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                // Text columns go through Utils.ToStringFromExport and numeric ones through
                // ToIntOrDefault, mirroring SetValue for string input. Unknown names are ignored
                // here as well.
                case "Autor": Autor = Utils.ToStringFromExport(strValue); break;
                case "FotogalerieID": FotogalerieID = strValue.ToIntOrDefault(); break;
                case "ID": ID = strValue.ToIntOrDefault(); break;
                case "LanguageID": LanguageID = strValue.ToIntOrDefault(); break;
                case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
                case "Popis": Popis = Utils.ToStringFromExport(strValue); break;
            }
        }

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
        public virtual string Autor { get; set; }
        public virtual int FotogalerieID { get; set; }
        public virtual int LanguageID { get; set; }
        public virtual string Nazev { get; set; }
        public virtual string Popis { get; set; }

        /// <summary>
        /// Each read queries DataSource by FotogalerieID instead of caching the object. Assigning
        /// null stores 0.
        /// </summary>
        public virtual Fotogalerie Fotogalerie { get { return DataSource.SelectByID<Fotogalerie>(FotogalerieID); } set { FotogalerieID = value == null ? 0 : value.ID; } }

        public virtual Language Language { get { return DataSource.SelectByID<Language>(LanguageID); } set { LanguageID = value == null ? 0 : value.ID; } }

        /// <summary>
        /// ID is not part of the test, so a row that has an ID but whose other columns are all
        /// empty still counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw { get { return Autor.IsEmpty() && FotogalerieID.IsEmpty() && LanguageID.IsEmpty() && Nazev.IsEmpty() && Popis.IsEmpty(); } }

        public override void CopyTo(FotogalerieLangSpec target)
        {
            // CopyToEx runs first, then every column, ID included, is overwritten on target.
            CopyToEx(target);
            target.Autor = Autor;
            target.FotogalerieID = FotogalerieID;
            target.ID = ID;
            target.LanguageID = LanguageID;
            target.Nazev = Nazev;
            target.Popis = Popis;
        }

        /// <summary>
        /// Equality is by value: EqualsEx plus every column, ID included. A null argument gives
        /// false.
        /// </summary>
        public override bool Equals(FotogalerieLangSpec b) { return EqualsDataEx(b); }
        public override bool EqualsDataEx(FotogalerieLangSpec b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (! Autor.EqualsNotNull(b.Autor)) return false;
            if (FotogalerieID != b.FotogalerieID) return false;
            if (ID != b.ID) return false;
            if (LanguageID != b.LanguageID) return false;
            if (! Nazev.EqualsNotNull(b.Nazev)) return false;
            if (! Popis.EqualsNotNull(b.Popis)) return false;

            return true;
        }

        #region ILangObjectEdit Members

        /// <summary>
        /// These members forward to the parent found by FotogalerieID, so every access repeats that
        /// lookup, and all language versions of one Fotogalerie give the same answers.
        /// </summary>
        public bool NoDefaultLanguageVersion { get { return Fotogalerie.NoDefaultLanguageVersion; } }

        public ILangObject MasterLangVersion { get { return Fotogalerie; } }

        public ILangObject[] SlaveLangSpec { get { return Fotogalerie.SlaveLangSpec; } }

        public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
        {
            return Fotogalerie.CreateLanguageVersionAndInsert(lang, bNastavHodnoty);
        }

        #endregion

        /// <summary>
        /// Throws ArgumentNullException when the Fotogalerie, its DataSource or the language is
        /// null. The result shares the parent's DataSource and gets its IDs through the Fotogalerie
        /// and Language setters. It is not inserted here. With bNastavHodnoty true it starts from
        /// the parent's Nazev, Autor and Popis; otherwise those stay unset.
        /// </summary>
        internal static FotogalerieLangSpec Create(Fotogalerie fotogalerie, Language lang, bool bNastavHodnoty)
        {
            if (fotogalerie == null || fotogalerie.DataSource == null || lang == null) throw new ArgumentNullException();

            var result = new FotogalerieLangSpec(fotogalerie.DataSource) { Fotogalerie = fotogalerie, Language = lang };
            if (bNastavHodnoty)
            {
                result.Nazev = fotogalerie.Nazev;
                result.Autor = fotogalerie.Autor;
                result.Popis = fotogalerie.Popis;
            }

            return result;
        }
    }
}
