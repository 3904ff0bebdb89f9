/*
 * Maps one row of a link table that joins an editable content record to a URL record; each link
 * holds the two foreign IDs plus its own ID. ReadFrom, SetValue and SetImportValue fill the fields
 * from a data reader, a named object value or an imported string. SaveToDict and SqlToTextBuilder
 * write the fields back out in the column order of DATA_MEMBER_NAMES and SqlToTextBuilderHeader.
 * CreateLink reuses a link found by FindLink before saving a new one, and CreateDuplicateFor
 * clones both the linked content and the link for another URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ME.EShop.Common;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
    /// <summary> 
    /// Row in the EditableContentToURLs table
    /// </summary>
    public class EditableContentToURL : BaseDataObjectEx<EditableContentToURL>
    {
        public const string TABLE_NAME = "EditableContentToURLs";
        /// <summary>
        /// Column names in the order SqlToTextBuilder emits them, so the header and that method
        /// must change together.
        /// </summary>
        public const string SqlToTextBuilderHeader = "EditableContentID;ID;UrlID";

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
        {
            EditableContentID = rd.GetInt32("EditableContentID");
            ID = rd.GetInt32("ID");
            UrlID = rd.GetInt32("UrlID");
            // Runs only after all three columns have been assigned.
            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                // Names not in the switch are ignored, so a misspelt column leaves every field
                // unchanged.
                case "EditableContentID": EditableContentID = objValue.ToIntOrDefault(); break;
                case "ID": ID = objValue.ToIntOrDefault(); break;
                case "UrlID": UrlID = objValue.ToIntOrDefault(); break;
            }
        }

        public override void SaveToDict(IDictionary<string,object> dict, bool bSaveID)
        {
            dict["EditableContentID"] = EditableContentID.NullifyZero();
            dict["UrlID"] = UrlID.NullifyZero();
            // The key is added only when bSaveID is true, so callers can leave ID out of the
            // dictionary.
            if (bSaveID) dict["ID"] = ID;
        }

        public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["EditableContentID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["UrlID"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "EditableContentID": EditableContentID = strValue.ToIntOrDefault(); break;
                case "ID": ID = strValue.ToIntOrDefault(); break;
                case "UrlID": UrlID = strValue.ToIntOrDefault(); break;
            }
        }

        #region Properties

        /// <summary>
        /// The order matches SqlToTextBuilderHeader and the reads in SqlToTextBuilder.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[]
		{
			"EditableContentID",
			"ID",
			"UrlID",
		};

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        #region Declaration

        public virtual int EditableContentID { get; set; }
        public virtual int UrlID { get; set; }

        #endregion

        #region Object Extensions

        public virtual EditableContent EditableContent
        {
            // Each get calls SelectByID again; nothing is cached on this object.
            get { return DataSource.SelectByID<EditableContent>(EditableContentID); }
            // Assigning null stores 0 instead of throwing.
            set { EditableContentID = value != null ? value.ID : 0; }
        }

        public virtual Url Url
        {
            get { return DataSource.SelectByID<Url>(UrlID); }
            set { UrlID = value != null ? value.ID : 0; }
        }

        #endregion

        #endregion

        protected override bool IsEmptyRaw
        {
            get
            {
                // The row counts as empty only when both foreign IDs are empty; its own ID is not
                // considered.
                return EditableContentID.IsEmpty() && UrlID.IsEmpty();
            }
        }

        //-----------------------------------------------------------------------------
        // Utility methods
        //-----------------------------------------------------------------------------

        #region Utility methods

        public override void CopyTo(EditableContentToURL a)
        {
            // Base fields are copied first, then the three columns. Because ID is copied too, the
            // target describes the same row.
            CopyToEx(a);
            a.EditableContentID = EditableContentID;
            a.ID = ID;
            a.UrlID = UrlID;
        }

        public override bool Equals(EditableContentToURL b) { return EqualsDataEx(b); }

        public override bool EqualsDataEx(EditableContentToURL b)
        {
            // A null argument is unequal; otherwise the base fields and then each column must
            // match.
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (EditableContentID != b.EditableContentID) return false;
            if (ID != b.ID) return false;
            if (UrlID != b.UrlID) return false;
            return true;
        }

        public static EditableContentToURL CreateLink(EditableContent cont, Url url)
        {
            // Reusing an existing link means that calling twice with the same pair does not add a
            // second row. Both cont and url must be non-null, because their ID and DataSource are
            // read.
            var a = FindLink(cont, url);
            if (a == null)
            {
                // The new link is created on the content's data source, not the URL's.
                a = new EditableContentToURL(cont.DataSource)
                { 
                    EditableContentID = cont.ID, 
                    UrlID = url.ID 
                };
                a.UpdateSmart();
            }

            return a;
        }

		public static EditableContentToURL FindLink(EditableContent cont, Url url)
		{
			// Loads every link of the content and picks the first one whose UrlID matches, in
			// memory. If several rows match, only the first is returned.
			return cont.DataSource.SelectWhere<EditableContentToURL, int>(
                "EditableContentID", cont.ID, a => a.EditableContentID
            ).FirstOrDefault(a => (a.UrlID == url.ID));
		}

        public EditableContentToURL(IDataManager dataSource) : base(dataSource) { }

        public EditableContentToURL CreateDuplicateFor(Url urlTgt)
        {
            // Needs a linked EditableContent, because the getter's result is duplicated. The copy
            // is saved before the new link points at it, so the setter copies the saved ID.
            var cont = EditableContent.Duplicate();
            cont.UpdateSmart();

            var a = Duplicate();
			// Assigning the saved copy replaces the duplicated EditableContentID with the copy's
			// ID.
			a.EditableContent = cont;
            a.Url = urlTgt;
            a.UpdateSmart();

            return a;
        }

		public void UpdateStrategyForDelete(FentaNex.Data.RemoteSql.Strategy.StrategyForDelete strategy, long nDepth)
		{
			// Registers only this link's own row for deletion at the given depth; the linked
			// content and URL are not added.
			strategy.AddDeleteObjectID(DBTableName, ID, nDepth);
		}

        #endregion
    }
}
