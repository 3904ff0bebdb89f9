/*
 * Holds the customer-login settings: three flags that turn off account editing, password change
 * and recovery, and new registration, plus the ID of an outer template (VnejsiSablona). Values are
 * read, set, imported, saved and exported through the same column-by-column paths as the other
 * data objects. Each Allow property requires CanBeUsed, which reads MaNovyLogin from the module
 * settings, and then checks that its own Cannot flag is false. GetMe returns the first stored row,
 * or inserts a new row holding default values when the table is empty. VnejsiSablonaSure falls
 * back to the order settings' template when none is set here.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Data.RemoteSql.Strategy;
using FentaNex.Sys;
using FentaNex.Text;
using System.Collections;
using FentaNex.Net;
using ME.EShop;
using ME.EShop.Common;
using System.Linq;

namespace ME.EShop.DataEx
{
    public class NastaveniCustomerLogin : BaseDataObjectEx<NastaveniCustomerLogin>
    {
        #region Member Name Constants

            public const string TABLE_NAME = @"NastaveniCustomerLogin";

            /// <summary>
            /// Lists the same five columns as SqlToTextBuilderHeader, and DataMemberNames returns
            /// this array.
            /// </summary>
            public static string[] DATA_MEMBER_NAMES = new string[] {
                    "CannotEditAccountData",
                    "CannotChangeAndRecoverPassword",
                    "CannotRegisterNewAccount",
                    "ID",
                    "VnejsiSablonaID",
                };

            /// <summary>
            /// The order must match the order of the Add calls in SqlToTextBuilder.
            /// </summary>
            public const string SqlToTextBuilderHeader =
                "CannotEditAccountData;" +
                "CannotChangeAndRecoverPassword;" +
                "CannotRegisterNewAccount;" +
                "ID;" +
                "VnejsiSablonaID";
        #endregion

        #region Instance section

            public override string DBTableName { get { return TABLE_NAME; } }

            #region DBR & Setter

                public override void ReadFrom(SqlDataReader rd)
                {
                    CannotEditAccountData = rd.GetBool("CannotEditAccountData");
                    CannotChangeAndRecoverPassword = rd.GetBool("CannotChangeAndRecoverPassword");
                    CannotRegisterNewAccount = rd.GetBool("CannotRegisterNewAccount");
                    ID = rd.GetInt32("ID");
                    VnejsiSablonaID = rd.GetInt32("VnejsiSablonaID");
                    // Runs only after all five columns have been assigned.
                    ReadFromFinish();
                }

                public override void SetValue(string strName, object objValue)
                {
                    // Names that match no case are ignored. Flags go through ToBoolOrDefault and
                    // IDs through ToIntOrDefault.
                    switch(strName)
                    {
                        case "CannotEditAccountData":
                            CannotEditAccountData = objValue.ToBoolOrDefault();
                            break;
                        case "CannotChangeAndRecoverPassword":
                            CannotChangeAndRecoverPassword = objValue.ToBoolOrDefault();
                            break;
                        case "CannotRegisterNewAccount":
                            CannotRegisterNewAccount = objValue.ToBoolOrDefault();
                            break;
                        case "ID":
                            ID = objValue.ToIntOrDefault();
                            break;
                        case "VnejsiSablonaID":
                            VnejsiSablonaID = objValue.ToIntOrDefault();
                            break;
                    }
                }

                /// <summary>
                /// Only VnejsiSablonaID passes through NullifyZero, because the flags are plain
                /// bools. ID is written only when bSaveID is true.
                /// </summary>
                public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
                {
                    dict["CannotEditAccountData"] = (CannotEditAccountData);
                    dict["CannotChangeAndRecoverPassword"] = (CannotChangeAndRecoverPassword);
                    dict["CannotRegisterNewAccount"] = (CannotRegisterNewAccount);
                    dict["VnejsiSablonaID"] = (VnejsiSablonaID).NullifyZero();
                    if(bSaveID)
                        dict["ID"] = (ID);
                }

                /// <summary>
                /// Static, so a reader row can be exported without creating an instance.
                /// </summary>
                public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
                {
                    Utils.AddBool(rd["CannotEditAccountData"], sb);
                    Utils.AddBool(rd["CannotChangeAndRecoverPassword"], sb);
                    Utils.AddBool(rd["CannotRegisterNewAccount"], sb);
                    Utils.AddInt(rd["ID"], sb);
                    Utils.AddInt(rd["VnejsiSablonaID"], sb);
                }

                public override void SetImportValue(string strName, string strValue)
                {
                    // Same cases as SetValue, but the source is exported text instead of an
                    // object.
                    switch(strName)
                    {
                        case "CannotEditAccountData":
                            CannotEditAccountData = strValue.ToBoolOrDefault();
                            break;
                        case "CannotChangeAndRecoverPassword":
                            CannotChangeAndRecoverPassword = strValue.ToBoolOrDefault();
                            break;
                        case "CannotRegisterNewAccount":
                            CannotRegisterNewAccount = strValue.ToBoolOrDefault();
                            break;
                        case "ID":
                            ID = strValue.ToIntOrDefault();
                            break;
                        case "VnejsiSablonaID":
                            VnejsiSablonaID = strValue.ToIntOrDefault();
                            break;
                    }
                }

                public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

            #endregion

            #region Member section

                public virtual bool CannotEditAccountData { get; set; }
                public virtual bool CannotChangeAndRecoverPassword { get; set; }
                public virtual bool CannotRegisterNewAccount { get; set; }
                public virtual int VnejsiSablonaID { get; set; }

                public virtual Sablona VnejsiSablona
                {
                    // Each read queries DataSource with the current VnejsiSablonaID, and assigning
                    // null stores 0.
                    get { return DataSource.SelectByID<Sablona>(VnejsiSablonaID); }
                    set { VnejsiSablonaID = value == null ? 0 : value.ID; }
                }
            #endregion

            #region Empty section

                protected override bool IsEmptyRaw
                {
                    get
                    {
                        // ID is left out of the emptiness check.
                        return
                            CannotEditAccountData.IsEmpty() &&
                            CannotChangeAndRecoverPassword.IsEmpty() &&
                            CannotRegisterNewAccount.IsEmpty() &&
                            VnejsiSablonaID.IsEmpty();
                    }
                }

            #endregion

            #region Compare & Copy section

                /// <summary>
                /// Kopíruje všechna persistentní data z this do a
                /// </summary>
                /// <param name="a">cílová datová položka</param>
                public override void CopyTo(NastaveniCustomerLogin a)
                {
                    // CopyToEx runs first, and all five columns, including ID, are then copied
                    // over the target.
                    CopyToEx(a);
                    a.CannotEditAccountData = CannotEditAccountData;
                    a.CannotChangeAndRecoverPassword = CannotChangeAndRecoverPassword;
                    a.CannotRegisterNewAccount = CannotRegisterNewAccount;
                    a.ID = ID;
                    a.VnejsiSablonaID = VnejsiSablonaID;
                }

                public override bool Equals(NastaveniCustomerLogin b) => EqualsDataEx(b);

                public override bool EqualsDataEx(NastaveniCustomerLogin b)
                {
                    // Returns false at the first difference, with the base EqualsEx check made
                    // before any column is compared.
                    if(b == null) return false; else
                    if(!EqualsEx(b)) return false;
                    else if(!(CannotEditAccountData == b.CannotEditAccountData)) return false;
                    else if(!(CannotChangeAndRecoverPassword == b.CannotChangeAndRecoverPassword)) return false;
                    else if(!(CannotRegisterNewAccount == b.CannotRegisterNewAccount)) return false;
                    else if(!(ID == b.ID)) return false;
                    else if(!(VnejsiSablonaID == b.VnejsiSablonaID)) return false;
                    else return true;
                }

            #endregion
        #endregion
        #region Constructors
            public NastaveniCustomerLogin(IDataManager dataSource) : base(dataSource) { }
        #endregion

            /// <summary>
            /// If MaNovyLogin is false, every Allow property is false whatever the flags hold. If
            /// it is true and CannotRegisterNewAccount is false, AllowCreateNewAccount is true.
            /// </summary>
            public bool CanBeUsed => Modules.GetModule(DataSource).MaNovyLogin;
            public bool AllowCreateNewAccount => CanBeUsed && !CannotRegisterNewAccount;
            public bool AllowEditAccountData => CanBeUsed && !CannotEditAccountData;
            public bool AllowChangeAndRecoverPassword => CanBeUsed && !CannotChangeAndRecoverPassword;

            /// <summary>
            /// Uses the stored template first. If none is set and NastaveniEshopOrder is null, the
            /// null-conditional makes the result null.
            /// </summary>
            public virtual Sablona VnejsiSablonaSure => VnejsiSablona ?? DataSource.Status.NastaveniEshopOrder?.ModerniObjednavkovySystemVnejsiSablona;
            public static NastaveniCustomerLogin GetMe(IDataManager dataSource)
            {
                try
                {
                    // Loads every row, but only the first one is used.
                    NastaveniCustomerLogin[] me = dataSource.SelectAll<NastaveniCustomerLogin>().ToArray();
                    if(me.Length > 0) return me[0];

                    // A new instance has all three flags false and VnejsiSablonaID 0, so once
                    // inserted it allows everything that CanBeUsed allows.
                    NastaveniCustomerLogin me2 = new NastaveniCustomerLogin(dataSource);
                    me2.Insert();
                    return me2;
                }
                catch(Exception) { return null; }
            }
    }
}
