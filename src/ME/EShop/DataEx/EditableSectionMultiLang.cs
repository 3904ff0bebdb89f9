/*
 * Maps one row that ties a multi-language section, a language and a content block together, and
 * moves its three keys and ID between a SQL reader, a save dictionary, a text export and a text
 * import. The navigation properties turn each stored ID into an object through DataSource and
 * back. The static lookup path goes from the data source's current language to FindOrCreateByName
 * for the section, then to FindLang for the language row. When no row exists, it creates and saves
 * a content block before building and saving the row, so every ID is set when the row is written.
 */
using System;
using System.Collections.Generic;
using ME.EShop.Common;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
    public class EditableSectionMultiLang : BaseDataObjectEx<EditableSectionMultiLang>
    {
        /// <summary>
        /// One row per section and language, pointing at the content block for that language.
        /// </summary>
        public const string TABLE_NAME = "EditableSectionMultiLang";
        /// <summary>
        /// Field order here must match the order SqlToTextBuilder writes and DATA_MEMBER_NAMES
        /// lists; a new column has to be added to all three.
        /// </summary>
        public const string SqlToTextBuilderHeader = "EditableContentID;EditableSectionMultiID;ID;LanguageID";

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
        {
            // Column names must match the table exactly; ReadFromFinish runs only after all four
            // fields are set.
            EditableContentID = rd.GetInt32("EditableContentID");
            EditableSectionMultiID = rd.GetInt32("EditableSectionMultiID");
            ID = rd.GetInt32("ID");
            LanguageID = rd.GetInt32("LanguageID");
            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                // Names outside the four columns fall through the switch and leave the object
                // unchanged.
                case "EditableContentID": EditableContentID = objValue.ToIntOrDefault(); break;
                case "EditableSectionMultiID": EditableSectionMultiID = objValue.ToIntOrDefault(); break;
                case "ID": ID = objValue.ToIntOrDefault(); break;
                case "LanguageID": LanguageID = objValue.ToIntOrDefault(); break;
            }
        }

        /// <summary>
        /// Each unset foreign key is written as NULL instead of zero.
        /// </summary>
        public override void SaveToDict(IDictionary<string,object> dict, bool bSaveID)
        {
            dict["EditableContentID"] = EditableContentID.NullifyZero();
            dict["EditableSectionMultiID"] = EditableSectionMultiID.NullifyZero();
            dict["LanguageID"] = LanguageID.NullifyZero();
            // ID is added only when bSaveID is true; the three foreign keys are written in every
            // case.
            if (bSaveID) dict["ID"] = ID;
        }

        public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
        {
            // All four columns are integers, so each goes through AddInt in header order.
            Utils.AddInt(rd["EditableContentID"], sb);
            Utils.AddInt(rd["EditableSectionMultiID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["LanguageID"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                // All values are integers, so no export-form string conversion is needed here,
                // unlike the name columns of the section types.
                case "EditableContentID": EditableContentID = strValue.ToIntOrDefault(); break;
                case "EditableSectionMultiID": EditableSectionMultiID = strValue.ToIntOrDefault(); break;
                case "ID": ID = strValue.ToIntOrDefault(); break;
                case "LanguageID": LanguageID = strValue.ToIntOrDefault(); break;
            }
        }

        #region Properties

        public static string[] DATA_MEMBER_NAMES = new string[]
		{
			"EditableContentID",
			"EditableSectionMultiID",
			"ID",
			"LanguageID",
		};

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        #region Declaration

        public virtual int EditableContentID { get; set; }
        public virtual int EditableSectionMultiID { get; set; }
        public virtual int LanguageID { get; set; }

        #endregion

        #region Object Extensions

        public virtual EditableContent EditableContent
        {
            // Each read of this property runs a new SelectByID, so a caller using the object
            // repeatedly should keep the result in a local.
            get { return DataSource.SelectByID<EditableContent>(EditableContentID); }
            // The ID is copied at assignment, so an unsaved object gives 0, and a null clears the
            // link; SaveToDict then writes NULL.
            set { EditableContentID = value != null ? value.ID : 0; }
        }

        public virtual EditableSectionMulti EditableSectionMulti
        {
            get { return DataSource.SelectByID<EditableSectionMulti>(EditableSectionMultiID); }
            set { EditableSectionMultiID = value != null ? value.ID : 0; }
        }

        public virtual Language Language
        {
            get { return DataSource.SelectByID<Language>(LanguageID); }
            set { LanguageID = value != null ? value.ID : 0; }
        }

        #endregion

        #endregion

        protected override bool IsEmptyRaw
        {
            get
            {
                // The row counts as empty only when all three references are zero.
                return EditableContentID.IsEmpty() && EditableSectionMultiID.IsEmpty() && LanguageID.IsEmpty();
            }
        }

        //-----------------------------------------------------------------------------
        // Utility methods
        //-----------------------------------------------------------------------------

        #region Utility methods

        public override void CopyTo(EditableSectionMultiLang a)
        {
            // CopyToEx runs first, then every field including ID, so the target ends up with the
            // same row identity.
            CopyToEx(a);
            a.EditableContentID = EditableContentID;
            a.EditableSectionMultiID = EditableSectionMultiID;
            a.ID = ID;
            a.LanguageID = LanguageID;
        }

        /// <summary>
        /// Equality is by data only: two instances with the same ID, keys and base data compare
        /// equal.
        /// </summary>
        public override bool Equals(EditableSectionMultiLang b) { return EqualsDataEx(b); }

        public override bool EqualsDataEx(EditableSectionMultiLang b)
        {
            if (b == null) return false;
            // Base-class data is compared before the four integer fields.
            if (!EqualsEx(b)) return false;
            if (EditableContentID != b.EditableContentID) return false;
            if (EditableSectionMultiID != b.EditableSectionMultiID) return false;
            if (ID != b.ID) return false;
            if (LanguageID != b.LanguageID) return false;
            return true;
        }

        /// <summary>
        /// Always uses the data source's current language, so the same name gives different content
        /// in each language.
        /// </summary>
        public static EditableContent FindOrCreateEditableContent(string strName, IDataManager dataSource)
        {
            var lang = dataSource.Status.CurrentLanguage;
            var sml = FindOrCreateByNameLang(strName, lang);
            return sml.EditableContent;
        }

        /// <summary>
        /// Creates the section and the language row when missing, so the call never returns null
        /// for a valid language.
        /// </summary>
        public static EditableSectionMultiLang FindOrCreateByNameLang(string strName, Language lang)
        {
            var dataSource = lang.DataSource;
            var sm = ME.EShop.DataEx.EditableSectionMulti.FindOrCreateByName(strName, dataSource);
            // FindLang loads every language row of the section and keeps the first whose
            // LanguageID matches, so duplicate rows for one language are not detected.
            var a = sm.FindLang(lang);
            if (a == null)
            {
                // Content is saved first so its ID is set before the row takes it; saving the row
                // with content 0 would store NULL.
                var cont = new EditableContent(dataSource);
                cont.UpdateSmart();
                // The initializer setters copy sm.ID, lang.ID and cont.ID; sm already has a real
                // ID because FindOrCreateByName saves a new section at once.
                a = new EditableSectionMultiLang(dataSource) 
                { 
                    EditableSectionMulti = sm, 
                    Language = lang, 
                    EditableContent = cont 
                };
                // A second call with the same name and language finds this row through FindLang
                // instead of creating another.
                a.UpdateSmart();
            }

            return a;
        }

        public EditableSectionMultiLang(IDataManager dataSource) : base(dataSource) { }

        /// <summary>
        /// The override only forwards to base.Delete; the linked content block and section are not
        /// deleted here.
        /// </summary>
        public override void Delete()
        {
            base.Delete();
        }

        #endregion
    }
}
