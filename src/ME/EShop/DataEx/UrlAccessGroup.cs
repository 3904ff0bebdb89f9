/*
 * Maps one row of the UrlAccessGroup table, which links a Url to a CustomerGroup by their IDs, to
 * and from SQL readers, value dictionaries, import strings and export text. ReadFrom, SetValue,
 * SetImportValue and SqlToTextBuilder handle the same three columns, and SaveToDict writes the two
 * foreign keys plus ID when asked. The CustomerGroup and Url properties resolve their IDs through
 * DataSource on every read. The static Find, RegisterToDB and RemoveFromDB work on a Url and
 * CustomerGroup pair: Find looks up the link, RegisterToDB finds or creates it, and RemoveFromDB
 * deletes it if present.
 */
using FentaNex.Data.Sql;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Data.RemoteSql.Strategy;
using ME.EShop.Common;
namespace ME.EShop.DataEx;

public class UrlAccessGroup : BaseDataObjectEx<UrlAccessGroup>, IHasJoinedTarget<CustomerGroup>,IComboSlave<Url,UrlAccessGroup>
{
    public override string DBTableName => TABLE_NAME;

    public const string TABLE_NAME = "UrlAccessGroup";

    // @import-columns@:CustomerGroupID;ID;UrlID
    // @import-assign-values@

    public override void ReadFrom(SqlDataReader rd) {
        CustomerGroupID = rd.GetInt32("CustomerGroupID");
        ID = rd.GetInt32("ID");
        UrlID = rd.GetInt32("UrlID");

        // ReadFromFinish comes after every column is assigned, so the base class completes the
        // read on a fully loaded object.
        ReadFromFinish();
    }

    /// <summary>
    /// A member name that matches no case is ignored and changes nothing.
    /// </summary>
    public override void SetValue(string strName,object objValue) {
        switch (strName) {
            case "CustomerGroupID": CustomerGroupID = objValue.ToIntOrDefault(); break;
            case "ID": ID = objValue.ToIntOrDefault(); break;
            case "UrlID": UrlID = objValue.ToIntOrDefault(); break;
        }
    }

    /// <summary>
    /// ID is written only when bSaveID is set, while the two foreign keys always go through
    /// NullifyZero.
    /// </summary>
    public override void SaveToDict(IDictionary<string,object> dict,bool bSaveID) {
        dict["CustomerGroupID"] = CustomerGroupID.NullifyZero();
        dict["UrlID"] = UrlID.NullifyZero();

        if (bSaveID) dict["ID"] = ID;
    }

    public const string SqlToTextBuilderHeader = "CustomerGroupID;ID;UrlID";
    /// <summary>
    /// Writes the columns in the same order as SqlToTextBuilderHeader, so the two must change
    /// together.
    /// </summary>
    public static void SqlToTextBuilder(SqlDataReader rd,TextBuilder sb) {
        Utils.AddInt(rd["CustomerGroupID"],sb);
        Utils.AddInt(rd["ID"],sb);
        Utils.AddInt(rd["UrlID"],sb);
    }

    public override void SetImportValue(string strName, string strValue) {
        switch (strName) {
            case "CustomerGroupID": CustomerGroupID = strValue.ToIntOrDefault(); break;
            case "ID": ID = strValue.ToIntOrDefault(); break;
            case "UrlID": UrlID = strValue.ToIntOrDefault(); break;
        }
    }



    public static string[] DATA_MEMBER_NAMES = new string[] { "CustomerGroupID", "ID", "UrlID" };
    public override string[] DataMemberNames => DATA_MEMBER_NAMES;

    public virtual int CustomerGroupID { get; set; }
    public virtual int UrlID { get; set; }

    public virtual CustomerGroup CustomerGroup { 
        // Each read calls SelectByID, and setting null stores 0 in CustomerGroupID.
        get => DataSource.SelectByID<CustomerGroup>(CustomerGroupID);
        set => CustomerGroupID= value?.ID??0; 
    }

    public virtual Url Url { 
        get => DataSource.SelectByID<Url>(UrlID);
        set => UrlID= value?.ID??0; 
    }

    /// <summary>
    /// ID is left out, so a row that holds only an ID still counts as empty.
    /// </summary>
    protected override bool IsEmptyRaw =>
            CustomerGroupID.IsEmpty() &&
            UrlID.IsEmpty();

    public override void CopyTo(UrlAccessGroup a) {
        CopyToEx(a);
        a.CustomerGroupID = this.CustomerGroupID;
        a.ID = this.ID;
        a.UrlID = this.UrlID;
    }

    public override bool Equals(UrlAccessGroup b) => EqualsDataEx(b);
    public override bool EqualsDataEx(UrlAccessGroup b) {
        if (b == null) return false;
        if (!EqualsEx(b)) return false;

        if (CustomerGroupID != b.CustomerGroupID) return false;
        if (ID != b.ID) return false;
        if (UrlID != b.UrlID) return false;

        return true;
    }

    public Url JoinedMaster { 
        get => this.Url; 
        set=> this.Url=value;
    }

    public CustomerGroup JoinedTarget { 
        get => this.CustomerGroup; 
        set=>this.CustomerGroup=value; 
    }

    /// <summary>
    /// A second call with the same pair returns the row that Find locates instead of inserting
    /// another.
    /// </summary>
    public static UrlAccessGroup RegisterToDB(Url url,CustomerGroup group) {
        var a= Find(url, group);

        if (a == null) {
            a = new UrlAccessGroup(url.DataSource) { CustomerGroupID = group.ID, UrlID = url.ID };
            a.UpdateSmart();
        }

        return a;
    }

    public static void RemoveFromDB(Url url,CustomerGroup group) {
        var a = Find(url, group);
        
        if (a!=null) a.DeleteSmart();
    }

    public static UrlAccessGroup Find(Url url,CustomerGroup group) {
        // Loads every row for the Url's ID from the data source, then picks the first row with the
        // group's ID in memory, or null when none matches.
        return url.DataSource.SelectWhere<UrlAccessGroup, int>(nameof(UrlID), url.ID, a => a.UrlID).FirstOrDefault(a => a.CustomerGroupID == group.ID);
    }

    public UrlAccessGroup(IDataManager dataSource) : base(dataSource) { }

    
    public void UpdateStrategyForDelete(StrategyForDelete strategy, long nDepth) => strategy.AddDeleteObjectID(DBTableName, ID, nDepth);
}
