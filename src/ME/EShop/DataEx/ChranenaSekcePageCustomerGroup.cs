/*
 * Represents one row linking a Page to a CustomerGroup, stored as two integer foreign keys plus
 * ID. Rows come in from a SqlDataReader, from name/value pairs or from text import, and go out to
 * a save dictionary or to semicolon-separated export text. The Page and CustomerGroup properties
 * run a DataSource lookup by ID on every read. FindBy locates the link for a given pair.
 * FillDataGridView shows an array of links in a grid.
 */
using ME.DataGridEx;
using ME.EShop.Common;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace ME.EShop.DataEx
{
  public class ChranenaSekcePageCustomerGroup : BaseDataObjectEx<ChranenaSekcePageCustomerGroup>, IHasJoinedTarget<CustomerGroup>, IComboSlave<Page, ChranenaSekcePageCustomerGroup>
  {
    public const string TABLE_NAME = "ChraneneSekcePageCustomerGroups";
    /// <summary>
    /// Column order here must match the order SqlToTextBuilder writes and DATA_MEMBER_NAMES lists,
    /// or exported values land under the wrong heading.
    /// </summary>
    public const string SqlToTextBuilderHeader = "CustomerGroupID;ID;PageID";
    public override string DBTableName { get { return TABLE_NAME; } }
    /// <summary>
    /// Every field is assigned before ReadFromFinish is called, so any finishing work sees a fully
    /// loaded row.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd)
    {
      CustomerGroupID = rd.GetInt32("CustomerGroupID");
      ID = rd.GetInt32("ID");
      PageID = rd.GetInt32("PageID");
      ReadFromFinish();
    }
    /// <summary>
    /// Names not listed are ignored, and a value that does not convert to an int becomes 0.
    /// </summary>
    public override void SetValue(string strName, object objValue)
    {
      switch (strName)
      {
        case "CustomerGroupID": CustomerGroupID = objValue.ToIntOrDefault(0); break;
        case "ID": ID = objValue.ToIntOrDefault(0); break;
        case "PageID": PageID = objValue.ToIntOrDefault(0); break;
      }
    }
    /// <summary>
    /// The foreign keys pass through NullifyZero, while ID is written unchanged and only when
    /// bSaveID is true, so a caller can leave the key out.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
      dict["CustomerGroupID"] = CustomerGroupID.NullifyZero();
      dict["PageID"] = PageID.NullifyZero();
      if (bSaveID) dict["ID"] = ID;
    }
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddInt(rd["CustomerGroupID"], sb);
      Utils.AddInt(rd["ID"], sb);
      Utils.AddInt(rd["PageID"], sb);
    }
    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
        case "CustomerGroupID": CustomerGroupID = strValue.ToIntOrDefault(); break;
        case "ID": ID = strValue.ToIntOrDefault(); break;
        case "PageID": PageID = strValue.ToIntOrDefault(); break;
      }
    }
    public static string[] DATA_MEMBER_NAMES = new string[] { "CustomerGroupID", "ID", "PageID" };
    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
    public virtual int CustomerGroupID { get; set; }
    public virtual int PageID { get; set; }
    /// <summary>
    /// Each get runs a new SelectByID call, so cache the result when it is used in a loop.
    /// Assigning null stores 0.
    /// </summary>
    public virtual CustomerGroup CustomerGroup
    {
      get { return DataSource.SelectByID<CustomerGroup>(CustomerGroupID); }
      set { CustomerGroupID = value?.ID ?? 0; }
    }
    public virtual Page Page
    {
      get { return DataSource.SelectByID<Page>(PageID); }
      set { PageID = value?.ID ?? 0; }
    }

    /// <summary>
    /// ID is left out, so a row that has an ID but no page or group still counts as empty.
    /// </summary>
    protected override bool IsEmptyRaw
    {
      get
      {
        return CustomerGroupID.IsEmpty() &&
 PageID.IsEmpty();
      }
    }
    /// <summary>
    /// Base state is copied through CopyToEx first, and then the three fields, including ID.
    /// </summary>
    public override void CopyTo(ChranenaSekcePageCustomerGroup a)
    {
      CopyToEx(a);
      a.CustomerGroupID = CustomerGroupID;
      a.ID = ID;
      a.PageID = PageID;
    }
    public override bool Equals(ChranenaSekcePageCustomerGroup b) => EqualsDataEx(b);
    /// <summary>
    /// Nulls fail, then the base comparison runs, then each field is compared. The first difference
    /// returns false.
    /// </summary>
    public override bool EqualsDataEx(ChranenaSekcePageCustomerGroup b)
    {
      if (b == null) return false;
      else if (!EqualsEx(b)) return false;
      else if (!(CustomerGroupID == b.CustomerGroupID)) return false;
      else if (!(ID == b.ID)) return false;
      else if (!(PageID == b.PageID)) return false;
      else return true;
    }

    /// <summary>
    /// Exposes the page and group through the combo and join interfaces. Assignments go through the
    /// same setters, so null becomes 0.
    /// </summary>
    public Page JoinedMaster { get { return Page; } set { Page = value; } }
    public CustomerGroup JoinedTarget { get { return CustomerGroup; } set { CustomerGroup = value; } }
    /// <summary>
    /// Needs non-null page and group, and queries through page.DataSource. Example: for page.ID 5
    /// and group.ID 3, it loads every row with PageID 5 and returns the first one with
    /// CustomerGroupID 3, or null.
    /// </summary>
    public static ChranenaSekcePageCustomerGroup FindBy(Page page, CustomerGroup group)
    {
      return page.DataSource.SelectWhere<ChranenaSekcePageCustomerGroup, int>("PageID", page.ID, delegate(ChranenaSekcePageCustomerGroup a) { return a.PageID; })
        .FirstOrDefault(delegate(ChranenaSekcePageCustomerGroup a) { return a.CustomerGroupID == group.ID; });
    }
    /// <summary>
    /// The current row index is stored before the columns are rebuilt and restored after the data
    /// is added. Columns may only be defined between EnterDesignMode and FinishDesignMode.
    /// </summary>
    public static void FillDataGridView(ME.DataGridEx.DataGridView dataGrid, ChranenaSekcePageCustomerGroup[] arrData)
    {
      dataGrid.StoreRowIndex();
      dataGrid.EnterDesignMode();
      dataGrid.AddTextColumn("CustomerGroup.Nazev", "Název", 150, false, false);
      dataGrid.AddObjectColumn(typeof(ChranenaSekcePageCustomerGroup));
      dataGrid.FinishDesignMode();
      dataGrid.AddDataArray(arrData);
      dataGrid.RestoreRowIndex();
    }

    public ChranenaSekcePageCustomerGroup(IDataManager dataSource) : base(dataSource) { }
    /// <summary>
    /// Uses the navigation setters, so a null page or group is stored as ID 0.
    /// </summary>
    public ChranenaSekcePageCustomerGroup(Page page, CustomerGroup customerGroup, IDataManager dataSource) : base(dataSource)
    {
      Page = page;
      CustomerGroup = customerGroup;
    }

    #region MainEditInterface methods

    /// <summary>
    /// Insert, Update and Delete all hand the row directly to the Raw methods on DataSource.
    /// </summary>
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
