/*
 * Maps a row of AutomaticPageVlastnost, which links an AutomaticPageMaster to a Vlastnost;
 * AutomaticPageMaster.Vlastnosti walks these rows to list a master's Vlastnost objects. Keys and
 * ID flow in through ReadFrom, SetValue or SetImportValue and out through SaveToDict or
 * SqlToTextBuilder, in the column order of SqlToTextBuilderHeader. Each key resolves to its object
 * through the DataSource given to the constructor. Persistence is left to BaseDataObjectEx, since
 * no Insert, Update or Delete is declared here.
 */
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
  public class AutomaticPageVlastnost : BaseDataObjectEx<AutomaticPageVlastnost>
  {
    
    public const string TABLE_NAME = "AutomaticPageVlastnost";
    /// <summary>
    /// The column order is alphabetical and shared with SqlToTextBuilder and DATA_MEMBER_NAMES, so
    /// here ID sits between the two keys.
    /// </summary>
    public const string SqlToTextBuilderHeader = "AutomaticPageMasterID;ID;VlastnostID";
    
    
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
  
      AutomaticPageMasterID = rd.GetInt32("AutomaticPageMasterID");
      ID = rd.GetInt32("ID");
      VlastnostID = rd.GetInt32("VlastnostID");
      ReadFromFinish();
    }
    
    //SetValue
    
    /// <summary>
    /// Nastaví jednotlivý atribut objektu.
    /// Použité pro deskription z rd.
    /// </summary>
    
    public override void SetValue(string strName, object objValue)
    {
     // There is no default case, so an unknown name changes nothing.
     switch(strName)
     {
      case "AutomaticPageMasterID": AutomaticPageMasterID = objValue.ToIntOrDefault(); break;
      
      
      
      case "ID": ID = objValue.ToIntOrDefault(); break;
      
      
      
      case "VlastnostID": VlastnostID = objValue.ToIntOrDefault(); break;
      
      
      
      

     }
    }

    /// <summary>
    /// Uloží data do slovníku dict.
    /// </summary>
    
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
     // A zero key goes through NullifyZero rather than being stored as a link to 0; ID is written
     // only with bSaveID.
     dict["AutomaticPageMasterID"] = AutomaticPageMasterID.NullifyZero(true); 
     dict["VlastnostID"] = VlastnostID.NullifyZero(true); 
     if (bSaveID) dict["ID"] = ID; 
     
    }
    /// <summary>
    /// SqlToTextBuilder
    /// </summary>
    
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
     Utils.AddInt(rd["AutomaticPageMasterID"], sb); 
     Utils.AddInt(rd["ID"], sb); 
     Utils.AddInt(rd["VlastnostID"], sb); 
     
    }
    #region Export/Import
    


    public override void SetImportValue(string strName, string strValue)
    {
     switch(strName)
     {
      // Import strings are parsed with ToIntOrDefault for every column, including ID.
      case "AutomaticPageMasterID": AutomaticPageMasterID = strValue.ToIntOrDefault(); break;
      
      
      
      case "ID": ID = strValue.ToIntOrDefault(); break;
      
      
      
      case "VlastnostID": VlastnostID = strValue.ToIntOrDefault(); break;
      
      
      
      

     }
    }
    #endregion



    //Vlastní
    
    public override string[] DataMemberNames
    {
     get { return DATA_MEMBER_NAMES; }
	}
	
	// Datové sloupce
	
    public virtual int AutomaticPageMasterID
    {
     get;
     set;
    }
    
    public virtual int VlastnostID
    {
     get;
     set;
    }
    
    
    
    // Vazby
    
    
    
    
    public virtual AutomaticPageMaster AutomaticPageMaster
    {
     get
     {
      // A fresh query runs on every read, keyed by AutomaticPageMasterID.
      return DataSource.SelectByID<AutomaticPageMaster>(AutomaticPageMasterID);
     }
     set
     {
      AutomaticPageMasterID = value == null ? 0 : value.ID;
     }
    }
    
    public virtual Vlastnost Vlastnost
    {
     get
     {
      return DataSource.SelectByID<Vlastnost>(VlastnostID);
     }
     set
     {
      // Null stores 0; otherwise only the Vlastnost's ID is kept, not the object itself.
      VlastnostID = value == null ? 0 : value.ID;
     }
    }
    protected override bool IsEmptyRaw
    {
		get
		{
			// ID is ignored, so the row is empty only when neither key is set.
			return AutomaticPageMasterID.IsEmpty() && VlastnostID.IsEmpty();
		}
	}
	
	public override void CopyTo(AutomaticPageVlastnost a)
    {
     // Base state is copied through CopyToEx before the three columns.
     CopyToEx(a);
	 a.AutomaticPageMasterID = AutomaticPageMasterID;
     a.ID = ID;
     a.VlastnostID = VlastnostID;
    }
	
    public override bool Equals(AutomaticPageVlastnost b)
    {
     return EqualsDataEx(b);
    }
    
    public override bool EqualsDataEx(AutomaticPageVlastnost b)
    {
     // Returns false on null or at the first difference, after EqualsEx has compared base state.
     if (b == null) return false;
     else if (!EqualsEx(b)) return false; // Předki
     
     
     
     
     
     
     else if (!(AutomaticPageMasterID == b.AutomaticPageMasterID)) return false; // Testuji sloupce objektu  
     
     
     
     
     
     else if (!(ID == b.ID)) return false; // Testuji sloupce objektu  
     
     
     
     
     
     
     
     else if (!(VlastnostID == b.VlastnostID)) return false; // Testuji sloupce objektu  
     
     
     
     
     else return true;
    }

    //Konstruktor

    /// <summary>
    /// Kontruktor.
    /// </summary>

    public AutomaticPageVlastnost(IDataManager dataSource) : base(dataSource){}

    public static string[] DATA_MEMBER_NAMES = new string[] { "AutomaticPageMasterID", "ID", "VlastnostID" };
    }
}
