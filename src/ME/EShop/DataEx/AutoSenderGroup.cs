/*
 * Maps a row of AutoSenderGroups, which holds a name limited to Nazev_MaxLength characters and a
 * key to a Sablona. Values arrive through ReadFrom, SetValue or SetImportValue and leave through
 * SaveToDict or SqlToTextBuilder. The columns follow the order of SqlToTextBuilderHeader and
 * DATA_MEMBER_NAMES. The child properties query the users and messages that point to this group by
 * AutoSenderGroupID. GridFormatter describes how the name is shown in a grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
  public class AutoSenderGroup : BaseDataObjectEx<AutoSenderGroup>
  {
    
    public const string TABLE_NAME = "AutoSenderGroups";
    public const string SqlToTextBuilderHeader = "ID;Nazev;SablonaID";
    public const int Nazev_MaxLength = 150;

    protected string _strNazev;
    
    
    //Override
    
    public override string DBTableName
    {
     get { return TABLE_NAME; }
    }

    /// <summary>
    /// Načte data z SqlDataReaderu.
    /// </summary>
    
    public override void ReadFrom(SqlDataReader rd)
    {
  
      ID = rd.GetInt32("ID");
      // Nazev is assigned through its property, so the length check also runs while reading from
      // the database.
      Nazev = rd.GetString("Nazev");
      SablonaID = rd.GetInt32("SablonaID");
      ReadFromFinish();
    }
    
    //SetValue
    
    /// <summary>
    /// Nastaví jednotlivý atribut objektu.
    /// Použité pro deskription z rd.
    /// </summary>
    
    public override void SetValue(string strName, object objValue)
    {
     switch(strName)
     {
      case "ID": ID = objValue.ToIntOrDefault(); break;
      
      
      
      // A value that is not a string becomes null through the as cast.
      case "Nazev": Nazev = objValue as string; break;
      
      
      
      case "SablonaID": SablonaID = objValue.ToIntOrDefault(); break;
      
      
      
      

     }
    }

    /// <summary>
    /// Uloží data do slovníku dict.
    /// </summary>
    
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
     dict["Nazev"] = Nazev; 
     // A SablonaID of 0 means no Sablona and is passed through NullifyZero; Nazev is written as it
     // is, even when null.
     dict["SablonaID"] = SablonaID.NullifyZero(true); 
     if (bSaveID) dict["ID"] = ID; 
     
    }
    /// <summary>
    /// SqlToTextBuilder
    /// </summary>
    
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
     Utils.AddInt(rd["ID"], sb); 
     Utils.AddString(rd["Nazev"], sb); 
     Utils.AddInt(rd["SablonaID"], sb); 
     
    }
    #region Export/Import
    


    public override void SetImportValue(string strName, string strValue)
    {
     switch(strName)
     {
      case "ID": ID = strValue.ToIntOrDefault(); break;
      
      
      
      // Export strings go through Utils.ToStringFromExport before the length check in the Nazev
      // setter.
      case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
      
      
      
      case "SablonaID": SablonaID = strValue.ToIntOrDefault(); break;
      
      
      
      

     }
    }
    #endregion



    //Vlastní
    
    public override string[] DataMemberNames
    {
     get { return DATA_MEMBER_NAMES; }
	}
	
	// Datové sloupce
	
    public virtual string Nazev
    {
		get
		{
			return _strNazev;
		}
		set
		{
			// Every path that sets the name passes through this check: ReadFrom, SetValue, import
			// and CopyTo.
			Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
			_strNazev = value;
		}
    }
    
    public virtual int SablonaID
    {
     get;
     set;
    }
    
    
    
    // Vazby
    
    
    
    
    public virtual AutoSenderGroupToUser[] Kids_AutoSenderGroupToUsers
    {
     get
     {
      // An empty array is returned without a query while the group has no positive ID.
      return (ID > 0 ? DataSource.SelectWhereArray<AutoSenderGroupToUser, int>("AutoSenderGroupID", ID, a => a.AutoSenderGroupID) : new AutoSenderGroupToUser[0]);
     }
    }
    
    public virtual AutoSenderMessage[] Kids_AutoSenderMessages
    {
     get
     {
      return (ID > 0 ? DataSource.SelectWhereArray<AutoSenderMessage, int>("AutoSenderGroupID", ID, a => a.AutoSenderGroupID) : new AutoSenderMessage[0]);
     }
    }
    
    public virtual Sablona Sablona
    {
     get
     {
      // Looked up again on every read; setting null stores 0.
      return DataSource.SelectByID<Sablona>(SablonaID);
     }
     set
     {
      SablonaID = value == null ? 0 : value.ID;
     }
    }
    protected override bool IsEmptyRaw
    {
		get
		{
			// The group is empty only when both the name and SablonaID are empty; ID is not
			// considered.
			return Nazev.IsEmpty() && SablonaID.IsEmpty();
		}
	}
	
	public override void CopyTo(AutoSenderGroup a)
    {
     CopyToEx(a);
	 a.ID = ID;
     a.Nazev = Nazev;
     a.SablonaID = SablonaID;
    }
	
    public override bool Equals(AutoSenderGroup b)
    {
     return EqualsDataEx(b);
    }
    
    public override bool EqualsDataEx(AutoSenderGroup b)
    {
     // Returns false at the first difference, checking null, base state, then ID, Nazev and
     // SablonaID in that order.
     if (b == null) return false;
     else if (!EqualsEx(b)) return false; // Předki
     
     
     
     
     
     
     
     
     else if (!(ID == b.ID)) return false; // Testuji sloupce objektu  
     
     
     
     
     else if (!Nazev.EqualsNotNull(b.Nazev)) return false; // Testuji sloupce objektu  
     
     
     
     
     else if (!(SablonaID == b.SablonaID)) return false; // Testuji sloupce objektu  
     
     
     
     
     else return true;
    }
    /// <summary>
    /// GridFormatter
    /// </summary>

    
    public static ME.DataGridEx.GridFormatter GridFormatter
    {
     get
     {
      // A new formatter is built on every read with one text box column for Nazev, headed Název
      // and limited to Nazev_MaxLength.
      ME.DataGridEx.GridFormatter gf = new ME.DataGridEx.GridFormatter();
      gf.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), AutoSenderGroup.Nazev_MaxLength);
	  return gf;
     }
    }

    //Konstruktor

    /// <summary>
    /// Kontruktor.
    /// </summary>

    public AutoSenderGroup(IDataManager dataSource) : base(dataSource){}
	
	/// <summary>
	/// Object uloží do SQL DB.
	/// Přepis metody, vlastní uložení.
	/// </summary>

	public override void Insert()
	{
		DataSource.InsertRaw(this);
	}
	
	/// <summary>
	/// Object aktualizuje v SQL DB.
	/// Přepis metody, vlastní uložení.
	/// </summary>

	public override void Update()
	{
		DataSource.UpdateRaw(this);
	}
	
	/// <summary>
	/// Object vymaže v SQL DB.
	/// Přepis metody, vlastní uložení.
	/// </summary>

	public override void Delete()
	{
		DataSource.DeleteRaw(this);
	}

    public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev", "SablonaID" };
	}
}
