/*
 * Represents one row linking a Page to a UserGroup through integer foreign keys plus ID. The row
 * is filled from a SqlDataReader, from name/value pairs or from import text. It is written to a
 * save dictionary or to export text in header order. The Page and UserGroup properties resolve
 * their IDs through DataSource on every get. Insert, Update and Delete forward to the DataSource
 * Raw operations.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

using FentaNex.Data.Sql;
using ME.DataGridEx;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
  public class ChranenaSekcePageUserGroup : BaseDataObjectEx<ChranenaSekcePageUserGroup>
  {
    public const string TABLE_NAME = "ChranenaSekcePageUserGroup";
    /// <summary>
    /// Must stay in the same order as SqlToTextBuilder and DATA_MEMBER_NAMES.
    /// </summary>
    public const string SqlToTextBuilderHeader = "ID;PageID;UserGroupID";
    public override string DBTableName { get { return TABLE_NAME; } }
    public override void ReadFrom(SqlDataReader rd)
    {
      ID = rd.GetInt32("ID");
      PageID = rd.GetInt32("PageID");
      UserGroupID = rd.GetInt32("UserGroupID");
      ReadFromFinish();
    }
    /// <summary>
    /// Names not listed are ignored. A value that does not convert to an int becomes 0.
    /// </summary>
    public override void SetValue(string strName, object objValue)
    {
      switch (strName)
      {
        case "ID": ID = objValue.ToIntOrDefault(0); break;
        case "PageID": PageID = objValue.ToIntOrDefault(0); break;
        case "UserGroupID": UserGroupID = objValue.ToIntOrDefault(0); break;
      }
    }
    /// <summary>
    /// ID is added only when bSaveID is true. Both foreign keys pass through NullifyZero first.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
      dict["PageID"] = PageID.NullifyZero();
      dict["UserGroupID"] = UserGroupID.NullifyZero();
      if (bSaveID) dict["ID"] = ID;
    }
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddInt(rd["ID"], sb);
      Utils.AddInt(rd["PageID"], sb);
      Utils.AddInt(rd["UserGroupID"], sb);
    }
    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
        case "ID": ID = strValue.ToIntOrDefault(); break;
        case "PageID": PageID = strValue.ToIntOrDefault(); break;
        case "UserGroupID": UserGroupID = strValue.ToIntOrDefault(); break;
      }
    }
    public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "PageID", "UserGroupID" };
    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
    public virtual int PageID { get; set; }
    public virtual int UserGroupID { get; set; }
    /// <summary>
    /// Each get runs a new SelectByID call. Setting null stores PageID 0.
    /// </summary>
    public virtual Page Page
    {
      get { return DataSource.SelectByID<Page>(PageID); }
      set { PageID = value?.ID ?? 0; }
    }
    public virtual UserGroup UserGroup
    {
      get { return DataSource.SelectByID<UserGroup>(UserGroupID); }
      set { UserGroupID = value?.ID ?? 0; }
    }

    /// <summary>
    /// ID does not count here. The row is empty only when both PageID and UserGroupID are empty.
    /// </summary>
    protected override bool IsEmptyRaw
    {
      get
      {
        return PageID.IsEmpty() &&
 UserGroupID.IsEmpty();
      }
    }
    /// <summary>
    /// CopyToEx copies base state before the fields, and ID is copied as well.
    /// </summary>
    public override void CopyTo(ChranenaSekcePageUserGroup a)
    {
      CopyToEx(a);
      a.ID = ID;
      a.PageID = PageID;
      a.UserGroupID = UserGroupID;
    }
    public override bool Equals(ChranenaSekcePageUserGroup b) => EqualsDataEx(b);
    /// <summary>
    /// Nulls fail, then the base check runs, then ID, PageID and UserGroupID are compared in turn.
    /// </summary>
    public override bool EqualsDataEx(ChranenaSekcePageUserGroup b)
    {
      if (b == null) return false;
      else if (!EqualsEx(b)) return false;
      else if (!(ID == b.ID)) return false;
      else if (!(PageID == b.PageID)) return false;
      else if (!(UserGroupID == b.UserGroupID)) return false;
      else return true;
    }

    #region GridFormat
    /// <summary>
    /// Each get returns a new formatter with no columns added.
    /// </summary>
    public static ME.DataGridEx.GridFormatter GridFormat
    {
      get
      {
        return new ME.DataGridEx.GridFormatter();
      }
    }
    #endregion

    public ChranenaSekcePageUserGroup(IDataManager dataSource) : base(dataSource) { }

    #region MainEditInterface methods

    public override void Insert()
    {
      DataSource.InsertRaw(this);
    }
    public override void Update()
    {
      DataSource.UpdateRaw(this);
    }
    public override void Delete()
    {
      DataSource.DeleteRaw(this);
    }

    #endregion
  }
}
