/*
 * Maps a row of the FotogalerieObrazekLangSpec table, the Popis of one FotogalerieObrazek in one
 * Language, to an object, and loads, saves, exports and imports it by column name like the other
 * data classes. Its link to the parent is the FotogalerieObrazekID column, which the
 * FotogalerieObrazek property resolves through DataSource on each access. The language-version
 * members forward to that parent. As a result, this row, its sibling versions and the parent share
 * one master, one list of versions and one way of creating new ones.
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
    // Table: FotogalerieObrazekLangSpec
    // ========================== FotogalerieObrazekLangSpec ==========================
    public class FotogalerieObrazekLangSpec : BaseDataObjectEx<FotogalerieObrazekLangSpec>, ILangObjectEdit,
        IFotogalerieObrazekLangSpecData
    {
        public FotogalerieObrazekLangSpec(IDataManager dataSource) : base(dataSource)
        {
        }

        public const string TABLE_NAME = "FotogalerieObrazekLangSpec"; // DBTableName.FotogalerieObrazekLangSpec

        /// <summary>
        /// Same column order as SqlToTextBuilderHeader.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[]
        { 
            "FotogalerieObrazekID", 
            "ID", 
            "LanguageID", 
            "Popis" 
        };

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            FotogalerieObrazekID = rd.GetInt32("FotogalerieObrazekID");
            ID = rd.GetInt32("ID");
            LanguageID = rd.GetInt32("LanguageID");
            Popis = rd.GetString("Popis");

            // Called only after all four columns are assigned.
            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            // Unmatched names are ignored. A non-string value for Popis becomes null through the
            // as cast.
            switch (strName)
            {
                case "FotogalerieObrazekID": FotogalerieObrazekID = objValue.ToIntOrDefault(); break;
                case "ID": ID = objValue.ToIntOrDefault(); break;
                case "LanguageID": LanguageID = objValue.ToIntOrDefault(); break;
                case "Popis": Popis = objValue as string; break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Both key columns pass through NullifyZero. ID is added only when bSaveID is true.
            dict["FotogalerieObrazekID"] = FotogalerieObrazekID.NullifyZero(true);
            dict["LanguageID"] = LanguageID.NullifyZero(true);
            dict["Popis"] = Popis;

            if (bSaveID) dict["ID"] = ID;
        }

        public const string SqlToTextBuilderHeader = "FotogalerieObrazekID;ID;LanguageID;Popis";

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            // Column order must match SqlToTextBuilderHeader.
            Utils.AddInt(rd["FotogalerieObrazekID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["LanguageID"], sb);
            Utils.AddString(rd["Popis"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "FotogalerieObrazekID": FotogalerieObrazekID = strValue.ToIntOrDefault(); break;
                case "ID": ID = strValue.ToIntOrDefault(); break;
                case "LanguageID": LanguageID = strValue.ToIntOrDefault(); break;
                case "Popis": Popis = Utils.ToStringFromExport(strValue); break;
            }
        }

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
        public virtual int FotogalerieObrazekID { get; set; }
        public virtual int LanguageID { get; set; }
        public virtual string Popis { get; set; }

        /// <summary>
        /// Each read looks the parent up by FotogalerieObrazekID. Assigning null stores 0.
        /// </summary>
        public virtual FotogalerieObrazek FotogalerieObrazek { get { return DataSource.SelectByID<FotogalerieObrazek>(FotogalerieObrazekID); } set { FotogalerieObrazekID = value == null ? 0 : value.ID; } }

        public virtual Language Language { get { return DataSource.SelectByID<Language>(LanguageID); } set { LanguageID = value == null ? 0 : value.ID; } }

        /// <summary>
        /// ID is excluded from the emptiness test.
        /// </summary>
        protected override bool IsEmptyRaw { get { return FotogalerieObrazekID.IsEmpty() && LanguageID.IsEmpty() && Popis.IsEmpty(); } }

        public override void CopyTo(FotogalerieObrazekLangSpec target)
        {
            CopyToEx(target);
            target.FotogalerieObrazekID = FotogalerieObrazekID;
            target.ID = ID;
            target.LanguageID = LanguageID;
            target.Popis = Popis;
        }

        /// <summary>
        /// Value equality over EqualsEx and every column, ID included. A null argument gives false.
        /// </summary>
        public override bool Equals(FotogalerieObrazekLangSpec b) { return EqualsDataEx(b); }
        public override bool EqualsDataEx(FotogalerieObrazekLangSpec b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (FotogalerieObrazekID != b.FotogalerieObrazekID) return false;
            if (ID != b.ID) return false;
            if (LanguageID != b.LanguageID) return false;
            if (! Popis.EqualsNotNull(b.Popis)) return false;

            return true;
        }

        #region ILangObjectEdit Members

        /// <summary>
        /// Each member below repeats the FotogalerieObrazek lookup on every access.
        /// </summary>
        public bool NoDefaultLanguageVersion { get { return FotogalerieObrazek.NoDefaultLanguageVersion; } }

        public ILangObject MasterLangVersion { get { return FotogalerieObrazek; } }

        /// <summary>
        /// This is the parent's full list of per-language rows, sibling versions included.
        /// </summary>
        public ILangObject[] SlaveLangSpec { get { return FotogalerieObrazek.Kids_FotogalerieObrazekLangSpec; } }

        /// <summary>
        /// The bool is passed on, but the parent ignores it. The new version copies the parent's
        /// own Popis, not this row's, and is inserted straight away.
        /// </summary>
        public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
        {
            return FotogalerieObrazek.CreateLanguageVersionAndInsert(lang, bNastavHodnoty);
        }

        #endregion
        #region ILangCommonData Members

        /// <summary>
        /// Reading yields the parent's Nazev, which always returns null. Any assignment throws
        /// NotSupportedException.
        /// </summary>
        public string Nazev { get { return FotogalerieObrazek.Nazev; } set { throw new NotSupportedException(); } }

        #endregion
    }
}
