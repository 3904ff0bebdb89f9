/*
 * Maps a row of AutomaticPageHodnota, which links an AutomaticPage to a Hodnota by their integer
 * keys. It reads and writes the two keys and ID in the shared column order of
 * SqlToTextBuilderHeader and DATA_MEMBER_NAMES. Each key is resolved through the DataSource passed
 * to the constructor. The class declares no Insert, Update or Delete of its own, so saving is left
 * to BaseDataObjectEx.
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
  public class AutomaticPageHodnota : BaseDataObjectEx<AutomaticPageHodnota>
  {
    
    public const string TABLE_NAME = "AutomaticPageHodnota";
    public const string SqlToTextBuilderHeader = "AutomaticPageID;HodnotaID;ID";
    
    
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
  
      AutomaticPageID = rd.GetInt32("AutomaticPageID");
      HodnotaID = rd.GetInt32("HodnotaID");
      ID = rd.GetInt32("ID");
      ReadFromFinish();
    }
    
    //SetValue
    
    /// <summary>
    /// Nastaví jednotlivý atribut objektu.
    /// Použité pro deskription z rd.
    /// </summary>
    
    public override void SetValue(string strName, object objValue)
    {
     // There is no default case, so a column name not listed here is ignored.
     switch(strName)
     {
      case "AutomaticPageID": AutomaticPageID = objValue.ToIntOrDefault(); break;
      
      
      
      case "HodnotaID": HodnotaID = objValue.ToIntOrDefault(); break;
      
      
      
      
      case "ID": ID = objValue.ToIntOrDefault(); break;
      
      
      
      

     }
    }

    /// <summary>
    /// Uloží data do slovníku dict.
    /// </summary>
    
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
     // Zero keys, meaning no link, pass through NullifyZero; ID is added only when bSaveID is
     // true.
     dict["AutomaticPageID"] = AutomaticPageID.NullifyZero(true); 
     dict["HodnotaID"] = HodnotaID.NullifyZero(true); 
     if (bSaveID) dict["ID"] = ID; 
     
    }
    /// <summary>
    /// SqlToTextBuilder
    /// </summary>
    
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
     Utils.AddInt(rd["AutomaticPageID"], sb); 
     Utils.AddInt(rd["HodnotaID"], sb); 
     Utils.AddInt(rd["ID"], sb); 
     
    }
    #region Export/Import
    


    /// <summary>
    /// Sets the same columns as SetValue, but from export strings parsed with ToIntOrDefault.
    /// </summary>
    public override void SetImportValue(string strName, string strValue)
    {
     switch(strName)
     {
      case "AutomaticPageID": AutomaticPageID = strValue.ToIntOrDefault(); break;
      
      
      
      case "HodnotaID": HodnotaID = strValue.ToIntOrDefault(); break;
      
      
      
      
      case "ID": ID = strValue.ToIntOrDefault(); break;
      
      
      
      

     }
    }
    #endregion



    //Vlastní
    
    public override string[] DataMemberNames
    {
     get { return DATA_MEMBER_NAMES; }
	}
	
	// Datové sloupce
	
    public virtual int AutomaticPageID
    {
     get;
     set;
    }
    
    public virtual int HodnotaID
    {
     get;
     set;
    }
    
    
    
    // Vazby
    
    
    
    
    public virtual AutomaticPage AutomaticPage
    {
     get
     {
      // Queried again on each read with no caching; a key of 0 is still handed to SelectByID.
      return DataSource.SelectByID<AutomaticPage>(AutomaticPageID);
     }
     set
     {
      AutomaticPageID = value == null ? 0 : value.ID;
     }
    }
    
    public virtual Hodnota Hodnota
    {
     get
     {
      return DataSource.SelectByID<Hodnota>(HodnotaID);
     }
     set
     {
      // Null clears the link to 0; otherwise only the Hodnota's ID is kept, not the object.
      HodnotaID = value == null ? 0 : value.ID;
     }
    }
    protected override bool IsEmptyRaw
    {
		get
		{
			// True only when both keys are empty; ID plays no part.
			return AutomaticPageID.IsEmpty() && HodnotaID.IsEmpty();
		}
	}
	
	public override void CopyTo(AutomaticPageHodnota a)
    {
     // Base state is copied first via CopyToEx, then both keys and ID.
     CopyToEx(a);
	 a.AutomaticPageID = AutomaticPageID;
     a.HodnotaID = HodnotaID;
     a.ID = ID;
    }
	
    public override bool Equals(AutomaticPageHodnota b)
    {
     return EqualsDataEx(b);
    }
    
    public override bool EqualsDataEx(AutomaticPageHodnota b)
    {
     // Stops at the first difference: null, base state, AutomaticPageID, HodnotaID, then ID.
     if (b == null) return false;
     else if (!EqualsEx(b)) return false; // Předki
     
     
     
     
     
     
     else if (!(AutomaticPageID == b.AutomaticPageID)) return false; // Testuji sloupce objektu  
     
     
     
     
     
     else if (!(HodnotaID == b.HodnotaID)) return false; // Testuji sloupce objektu  
     
     
     
     
     
     
     
     
     else if (!(ID == b.ID)) return false; // Testuji sloupce objektu  
     
     
     
     
     else return true;
    }

    //Konstruktor

    /// <summary>
    /// Kontruktor.
    /// </summary>

    public AutomaticPageHodnota(IDataManager dataSource) : base(dataSource){}

    /// <summary>
    /// The order matches SqlToTextBuilderHeader and SqlToTextBuilder.
    /// </summary>
    public static string[] DATA_MEMBER_NAMES = new string[] { "AutomaticPageID", "HodnotaID", "ID" };
    }
}
