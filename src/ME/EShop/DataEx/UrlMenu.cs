/*
 * Maps one row of the UrlMenu table, holding a Menu ID and a Url ID, between SQL readers, value
 * dictionaries, import strings and export text. ReadFrom, SetValue, SetImportValue,
 * SqlToTextBuilder and DATA_MEMBER_NAMES cover the same three columns, while SaveToDict leaves out
 * ID unless asked. The Menu and Url properties turn the stored IDs into objects through
 * DataSource, and UpdateStrategyForDelete registers the row's ID for deletion.
 */
using FentaNex.Data.Sql;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Data.RemoteSql.Strategy;
using ME.EShop.Common;
namespace ME.EShop.DataEx;

public class UrlMenu : BaseDataObjectEx<UrlMenu>
{
    public override string DBTableName => TABLE_NAME;

    public const string TABLE_NAME = "UrlMenu";

    // @import-columns@:ID;MenuID;UrlID
    // @import-assign-values@

    public override void ReadFrom(SqlDataReader rd) {
        ID = rd.GetInt32("ID");
        MenuID = rd.GetInt32("MenuID");
        UrlID = rd.GetInt32("UrlID");

        ReadFromFinish();
    }

    public override void SetValue(string strName,object objValue) {
        switch (strName) {
            case "ID": ID = objValue.ToIntOrDefault(); break;
            case "MenuID": MenuID = objValue.ToIntOrDefault(); break;
            case "UrlID": UrlID = objValue.ToIntOrDefault(); break;
        }
    }

    /// <summary>
    /// The two reference IDs pass through NullifyZero, and ID itself is written raw and only when
    /// bSaveID is true.
    /// </summary>
    public override void SaveToDict(IDictionary<string,object> dict,bool bSaveID) {
        dict["MenuID"] = MenuID.NullifyZero();
        dict["UrlID"] = UrlID.NullifyZero();

        if (bSaveID) dict["ID"] = ID;
    }

    public const string SqlToTextBuilderHeader = "ID;MenuID;UrlID";
    public static void SqlToTextBuilder(SqlDataReader rd,TextBuilder sb) {
        Utils.AddInt(rd["ID"],sb);
        Utils.AddInt(rd["MenuID"],sb);
        Utils.AddInt(rd["UrlID"],sb);
    }

    public override void SetImportValue(string strName, string strValue) {
        switch (strName) {
            case "ID": ID = strValue.ToIntOrDefault(); break;
            case "MenuID": MenuID = strValue.ToIntOrDefault(); break;
            case "UrlID": UrlID = strValue.ToIntOrDefault(); break;
        }
    }



    public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "MenuID", "UrlID" };
    public override string[] DataMemberNames => DATA_MEMBER_NAMES;

    public virtual int MenuID { get; set; }
    public virtual int UrlID { get; set; }

    /// <summary>
    /// The getter looks the Menu up on every read, and assigning null resets MenuID to 0.
    /// </summary>
    public virtual Menu Menu { 
        get => DataSource.SelectByID<Menu>(MenuID);
        set => MenuID= value?.ID??0; 
    }

    public virtual Url Url { 
        get => DataSource.SelectByID<Url>(UrlID);
        set => UrlID= value?.ID??0; 
    }

    protected override bool IsEmptyRaw =>
            MenuID.IsEmpty() &&
            UrlID.IsEmpty();

    /// <summary>
    /// CopyToEx runs before the three fields are copied onto the target.
    /// </summary>
    public override void CopyTo(UrlMenu a) {
        CopyToEx(a);
        a.ID = this.ID;
        a.MenuID = this.MenuID;
        a.UrlID = this.UrlID;
    }

    public override bool Equals(UrlMenu b) => EqualsDataEx(b);
    /// <summary>
    /// A null argument or a failing EqualsEx check returns false before any field is compared.
    /// </summary>
    public override bool EqualsDataEx(UrlMenu b) {
        if (b == null) return false;
        if (!EqualsEx(b)) return false;

        if (ID != b.ID) return false;
        if (MenuID != b.MenuID) return false;
        if (UrlID != b.UrlID) return false;

        return true;
    }

    public UrlMenu(IDataManager dataSource) : base(dataSource) { }

    
    /// <summary>
    /// Adds this row's table and ID to the delete strategy at the given depth.
    /// </summary>
    public void UpdateStrategyForDelete(StrategyForDelete strategy, long nDepth) => strategy.AddDeleteObjectID(DBTableName, ID, nDepth);
}
