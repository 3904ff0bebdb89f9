/*
 * Maps one row of the NamedEditableContent table to an object that links an EditableContent record
 * and a Url record by their integer IDs and gives the link a name (Nazev). Column values arrive
 * through ReadFrom from an SqlDataReader, through SetValue as objects, or through SetImportValue
 * as exported text. SaveToDict writes them back keyed by column name, and SqlToTextBuilder writes
 * a reader row as text. The EditableContent and Url properties store only the ID and query
 * DataSource again on every read. CreateDuplicateFor copies both the content and this link and
 * points the copy at another Url.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using FentaNex.Data.Sql;
using FentaNex.Data.RemoteSql.Strategy;
using FentaNex.Sys;
using FentaNex.Text;
using System.Collections;
using FentaNex.Net;
using ME.EShop;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    public class NamedEditableContent : BaseDataObjectEx<NamedEditableContent>
    {
        #region Member Name Constants

            public const string TABLE_NAME = @"NamedEditableContent";

            /// <summary>
            /// Lists the same four columns as SqlToTextBuilderHeader, and DataMemberNames returns
            /// this array.
            /// </summary>
            public static string[] DATA_MEMBER_NAMES = new string[] {
                    "EditableContentID",
                    "ID",
                    "Nazev",
                    "UrlID",
                };

            /// <summary>
            /// The header order must match the order of the Add calls in SqlToTextBuilder, so a
            /// column added or moved in one place has to change in the other.
            /// </summary>
            public const string SqlToTextBuilderHeader =
                "EditableContentID;" +
                "ID;" +
                "Nazev;" +
                "UrlID";
        #endregion

        #region Instance section

            public override string DBTableName { get { return TABLE_NAME; } }

            #region DBR & Setter

                public override void ReadFrom(SqlDataReader rd)
                {
                    EditableContentID = rd.GetInt32("EditableContentID");
                    ID = rd.GetInt32("ID");
                    Nazev = rd.GetString("Nazev");
                    UrlID = rd.GetInt32("UrlID");
                    // Runs only after every column has been assigned from the reader.
                    ReadFromFinish();
                }

                public override void SetValue(string strName, object objValue)
                {
                    // A name that matches no case falls through and is ignored. Nazev is read with
                    // "as string", so any non-string value sets it to null.
                    switch(strName)
                    {
                        case "EditableContentID":
                            EditableContentID = objValue.ToIntOrDefault();
                            break;
                        case "ID":
                            ID = objValue.ToIntOrDefault();
                            break;
                        case "Nazev":
                            Nazev = objValue as string;
                            break;
                        case "UrlID":
                            UrlID = objValue.ToIntOrDefault();
                            break;
                    }
                }

                public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
                {
                    // The two reference IDs pass through NullifyZero. ID is written only when
                    // bSaveID is true, while the other three keys are always set.
                    dict["EditableContentID"] = (EditableContentID).NullifyZero();
                    dict["Nazev"] = (Nazev);
                    dict["UrlID"] = (UrlID).NullifyZero();
                    if(bSaveID)
                        dict["ID"] = (ID);
                }

                /// <summary>
                /// Static, so it reads straight from the reader without building an instance.
                /// </summary>
                public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
                {
                    Utils.AddInt(rd["EditableContentID"], sb);
                    Utils.AddInt(rd["ID"], sb);
                    Utils.AddString(rd["Nazev"], sb);
                    Utils.AddInt(rd["UrlID"], sb);
                }

                public override void SetImportValue(string strName, string strValue)
                {
                    switch(strName)
                    {
                        case "EditableContentID":
                            EditableContentID = strValue.ToIntOrDefault();
                            break;
                        case "ID":
                            ID = strValue.ToIntOrDefault();
                            break;
                        case "Nazev":
                            Nazev = strValue.ToStringFromExport();
                            break;
                        case "UrlID":
                            UrlID = strValue.ToIntOrDefault();
                            break;
                    }
                }

                public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

            #endregion

            #region Member section

                public virtual int EditableContentID { get; set; }
                public const int Nazev_MaxLength = 250;
                protected string _strNazev;
                public virtual string Nazev
                {
                    get { return _strNazev; }
                    set
                    {
                        // The length is checked against Nazev_MaxLength (250) before the backing
                        // field is assigned.
                        value.CheckLength("Nazev", Nazev_MaxLength);
                        _strNazev = value;
                    }
                }
                public virtual int UrlID { get; set; }

                public virtual EditableContent EditableContent
                {
                    // No result is cached, so each read runs a new SelectByID for the current
                    // EditableContentID.
                    get { return DataSource.SelectByID<EditableContent>(EditableContentID); }
                    // Assigning null stores 0 as the ID.
                    set { EditableContentID = value == null ? 0 : value.ID; }
                }

                public virtual Url Url
                {
                    get { return DataSource.SelectByID<Url>(UrlID); }
                    set { UrlID = value == null ? 0 : value.ID; }
                }
            #endregion

            #region Empty section

                protected override bool IsEmptyRaw
                {
                    get
                    {
                        // ID is left out, so a record counts as empty whenever its three data
                        // columns are empty, whatever its ID.
                        return
                            EditableContentID.IsEmpty() &&
                            Nazev.IsEmpty() &&
                            UrlID.IsEmpty();
                    }
                }

            #endregion

            #region Compare & Copy section

                /// <summary>
                /// Kopíruje všechna persistentní data z this do a
                /// </summary>
                /// <param name="a">cílová datová položka</param>
                public override void CopyTo(NamedEditableContent a)
                {
                    // CopyToEx runs first, and the four columns, including ID, are then copied
                    // over the target.
                    CopyToEx(a);
                    a.EditableContentID = EditableContentID;
                    a.ID = ID;
                    a.Nazev = Nazev;
                    a.UrlID = UrlID;
                }

                public override bool Equals(NamedEditableContent b) => EqualsDataEx(b);

                public override bool EqualsDataEx(NamedEditableContent b)
                {
                    // Returns false at the first mismatch, with the base EqualsEx check made
                    // before any column is compared.
                    if(b == null) return false; else
                    if(!EqualsEx(b)) return false;
                    else if(!(EditableContentID == b.EditableContentID)) return false;
                    else if(!(ID == b.ID)) return false;
                    else if(!(Nazev.EqualsNotNull(b.Nazev))) return false;
                    else if(!(UrlID == b.UrlID)) return false;
                    else return true;
                }

            #endregion
        #endregion

            #region Constructors
                public NamedEditableContent(IDataManager dataSource) : base(dataSource) { }
            #endregion

            public NamedEditableContent CreateDuplicateFor(Url urlTgt)
            {
                // The referenced content is duplicated and saved first, so that its ID exists
                // before the copied link is pointed at it.
                EditableContent ec = EditableContent.CreateDuplicateAndSave();
                NamedEditableContent nec = Duplicate();
                nec.EditableContent = ec;
                nec.Url = urlTgt;
                // UpdateSmart persists the copy only after both references have been replaced.
                nec.UpdateSmart();
                return nec;
            }

            /// <summary>
            /// Registers this row's table name and ID with the delete strategy at the depth it is
            /// given.
            /// </summary>
            public void UpdateStrategyForDelete(StrategyForDelete strategy, long nDepth) =>
                strategy.AddDeleteObjectID(DBTableName, ID, nDepth);                                    
    }
}
