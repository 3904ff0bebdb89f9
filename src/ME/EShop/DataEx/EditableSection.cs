/*
 * Maps a row of the EditableSection table: a named section with a length-checked Nazev that points
 * to one EditableContent record. Fields are filled from a data reader, a named object value or an
 * imported string, and are written back through SaveToDict and SqlToTextBuilder in the order of
 * DATA_MEMBER_NAMES. Insert and Update both call EnsureEditableContent first. That method creates
 * and saves a blank EditableContent when no content is linked, so the raw write gets a content ID
 * instead of 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ME.EShop.Common;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
    /// <summary> 
    /// specializovany objekt obsahujici html text 
    /// </summary>
    public class EditableSection : BaseDataObjectEx<EditableSection>
    {
        public const string TABLE_NAME = "EditableSection";
        /// <summary>
        /// Must list columns in the same order as SqlToTextBuilder writes them.
        /// </summary>
        public const string SqlToTextBuilderHeader = "EditableContentID;ID;Nazev";

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
        {
            EditableContentID = rd.GetInt32("EditableContentID");
            ID = rd.GetInt32("ID");
            // The value goes through the Nazev setter, so a stored value is length-checked during
            // reading as well.
            Nazev = rd.GetString("Nazev");
            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "EditableContentID": EditableContentID = objValue.ToIntOrDefault(); break;
                case "ID": ID = objValue.ToIntOrDefault(); break;
                // A value that is not a string becomes null through the as cast instead of
                // throwing.
                case "Nazev": Nazev = objValue as string; break;
            }
        }

        public override void SaveToDict(IDictionary<string,object> dict, bool bSaveID)
        {
            dict["EditableContentID"] = EditableContentID.NullifyZero();
            // Nazev is written as it stands, with no NullifyZero step like the ID column gets.
            dict["Nazev"] = Nazev;
            if (bSaveID) dict["ID"] = ID;
        }

        public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["EditableContentID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "EditableContentID": EditableContentID = strValue.ToIntOrDefault(); break;
                case "ID": ID = strValue.ToIntOrDefault(); break;
                // Imported text is converted by Utils.ToStringFromExport before the setter's
                // length check; SetValue only casts.
                case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
            }
        }

        #region Properties

        public static string[] DATA_MEMBER_NAMES = new string[]
		{
			"EditableContentID",
			"ID",
			"Nazev",
		};

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        #region Declaration

        public virtual int EditableContentID { get; set; }
        protected string _strNazev;
        /// <summary>
        /// A limit of 250 characters, applied by the setter on every assignment, including reads,
        /// imports and CopyTo.
        /// </summary>
        public const int Nazev_MaxLength = 250;
        public virtual string Nazev
        {
            get { return _strNazev; }
            set
            {
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }

        #endregion

        #region Object Extensions

        public virtual EditableContent EditableContent
        {
            get { return DataSource.SelectByID<EditableContent>(EditableContentID); }
            set { EditableContentID = value != null ? value.ID : 0; }
        }

        #endregion

        #endregion

        protected override bool IsEmptyRaw
        {
            get
            {
                // The row counts as empty only when both the content ID and the name are empty.
                return EditableContentID.IsEmpty() && Nazev.IsEmpty();
            }
        }

        //-----------------------------------------------------------------------------
        // Utility methods
        //-----------------------------------------------------------------------------

        #region Utility methods

        public override void CopyTo(EditableSection a)
        {
            CopyToEx(a);
            a.EditableContentID = EditableContentID;
            a.ID = ID;
            // Assigning through the setter reruns the length check on the target.
            a.Nazev = Nazev;
        }

        public override bool Equals(EditableSection b) { return EqualsDataEx(b); }

        public override bool EqualsDataEx(EditableSection b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (EditableContentID != b.EditableContentID) return false;
            if (ID != b.ID) return false;
            if (!FentaNex.Sys.String_Extensions.EqualsNotNull(Nazev, b.Nazev)) return false;
            return true;
        }

        public EditableSection(IDataManager dataSource) : base(dataSource) { }

        public override void Insert()
        {
            // The content link is made sure of before the raw insert, so the row is written with a
            // content ID instead of 0.
            EnsureEditableContent();
            DataSource.InsertRaw(this);
        }

        public override void Update()
        {
            // Same step as Insert, so a section saved by either path gets a content record.
            EnsureEditableContent();
            DataSource.UpdateRaw(this);
        }

        private void EnsureEditableContent()
        {
            // Only a zero ID triggers creation; a nonzero ID is kept without checking that the
            // record exists.
            if (EditableContentID == 0)
            {
                var a = new EditableContent(DataSource);
                // The new content is saved before it is assigned, so the ID copied by the
                // EditableContent setter is the saved one.
                a.UpdateSmart();
                EditableContent = a;
            }
        }

        #endregion
    }
}
