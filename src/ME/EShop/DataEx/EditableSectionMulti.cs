/*
 * Maps rows of the EditableSectionMulti table, each one a named group whose per-language rows are
 * EditableSectionMultiLang records pointing back by EditableSectionMultiID. The reading,
 * value-setting, import and export methods mirror each other over the ID and Name columns. Name is
 * limited to 150 characters by its setter. FindOrCreateByName looks a group up by name and saves a
 * new one when none is found. FindLang picks the child row for one language from
 * Kids_EditableSectionMultiLang.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ME.EShop.Common;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Holds no foreign key of its own; its child rows refer to it.
    /// </summary>
    public class EditableSectionMulti : BaseDataObjectEx<EditableSectionMulti>
    {
        public const string TABLE_NAME = "EditableSectionMulti";
        public const string SqlToTextBuilderHeader = "ID;Name";

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
        {
            ID = rd.GetInt32("ID");
            Name = rd.GetString("Name");
            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ID": ID = objValue.ToIntOrDefault(); break;
                // A value that is not a string becomes null through the as cast.
                case "Name": Name = objValue as string; break;
            }
        }

        public override void SaveToDict(IDictionary<string,object> dict, bool bSaveID)
        {
            // Only Name, and ID when bSaveID is true, are written; the table has no other column.
            dict["Name"] = Name;
            if (bSaveID) dict["ID"] = ID;
        }

        public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Name"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID": ID = strValue.ToIntOrDefault(); break;
                // Imported text passes through Utils.ToStringFromExport and then the length check
                // in the setter.
                case "Name": Name = Utils.ToStringFromExport(strValue); break;
            }
        }

        #region Properties

        public static string[] DATA_MEMBER_NAMES = new string[]
		{
			"ID",
			"Name",
		};

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        #region Declaration

        protected string _strName;
        /// <summary>
        /// Name may hold at most 150 characters; each assignment calls Utils__.CheckLength with
        /// this limit.
        /// </summary>
        public const int Name_MaxLength = 150;
        public virtual string Name
        {
            get { return _strName; }
            set
            {
                Utils__.CheckLength(value, "Name", Name_MaxLength);
                _strName = value;
            }
        }

        #endregion

        #region Object Extensions

        public virtual EditableSectionMultiLang[] Kids_EditableSectionMultiLang
        {
            // A group with an ID of 0 or less returns an empty array without querying. Otherwise
            // each get queries the children afresh.
            get { return ID > 0 ? DataSource.SelectWhereArray<EditableSectionMultiLang, int>(
                "EditableSectionMultiID", ID, a => a.EditableSectionMultiID) : new EditableSectionMultiLang[0]; }
        }

        #endregion

        #endregion

        protected override bool IsEmptyRaw
        {
            get
            {
                // Only the name decides emptiness, so a group with an ID but no name counts as
                // empty.
                return Name.IsEmpty();
            }
        }

        //-----------------------------------------------------------------------------
        // Utility methods
        //-----------------------------------------------------------------------------

        #region Utility methods

        public override void CopyTo(EditableSectionMulti a)
        {
            CopyToEx(a);
            a.ID = ID;
            a.Name = Name;
        }

        public override bool Equals(EditableSectionMulti b) { return EqualsDataEx(b); }

        public override bool EqualsDataEx(EditableSectionMulti b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (ID != b.ID) return false;
            // Names are compared with EqualsNotNull from the FentaNex string extensions.
            if (!FentaNex.Sys.String_Extensions.EqualsNotNull(Name, b.Name)) return false;
            return true;
        }

        public static EditableSectionMulti FindOrCreateByName(string strName, IDataManager dataSource)
        {
            // Looking up first means repeated calls with the same name return the existing record.
            // A new group is saved immediately under that name.
            var res = FindByName(strName, dataSource);
            if (res == null)
            {
                res = new EditableSectionMulti(dataSource) { Name = strName };
                res.UpdateSmart();
            }

            return res;
        }

        public static EditableSectionMulti FindByName(string strName, IDataManager dataSource)
        {
            // Returns the first row whose Name matches; FindOrCreateByName tests the result
            // against null to decide whether to create.
            return dataSource.SelectWhereFirst<EditableSectionMulti, string>("Name", strName, a => a.Name);
        }

        public EditableSectionMulti(IDataManager dataSource) : base(dataSource) { }

        /// <summary>
        /// lang must be non-null because its ID is read. The method returns null when no child has
        /// that LanguageID; for example, a group with children for languages 1 and 2 gives null for
        /// language 3.
        /// </summary>
        public EditableSectionMultiLang FindLang(Language lang)
        {
            // Each call reloads all children through the property and filters them in memory.
            return this.Kids_EditableSectionMultiLang.FirstOrDefault(a =>
                a.LanguageID == lang.ID
            );
        }

        #endregion
    }
}
