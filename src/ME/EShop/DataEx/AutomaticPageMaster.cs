/*
 * Maps a row of AutomaticPageMaster, which holds a URL pattern of at most URLPattern_MaxLength
 * characters and two keys that both point into Sablona. Data enters through ReadFrom, SetValue or
 * SetImportValue and leaves through SaveToDict or SqlToTextBuilder. The columns follow the order
 * of SqlToTextBuilderHeader and DATA_MEMBER_NAMES. Its children are AutomaticPage rows and
 * AutomaticPageVlastnost link rows, found by AutomaticPageMasterID. Vlastnosti follows those link
 * rows to the Vlastnost objects they name.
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
  public class AutomaticPageMaster : BaseDataObjectEx<AutomaticPageMaster>
  {
    
    public const string TABLE_NAME = "AutomaticPageMaster";
    public const string SqlToTextBuilderHeader = "ID;SablonaContentID;SablonaID;URLPattern";
    public const int URLPattern_MaxLength = 500;

    protected string _strURLPattern;
    
    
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
      SablonaContentID = rd.GetInt32("SablonaContentID");
      SablonaID = rd.GetInt32("SablonaID");
      // URLPattern is set through its property, so the length check applies while reading.
      URLPattern = rd.GetString("URLPattern");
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
      
      
      
      case "SablonaContentID": SablonaContentID = objValue.ToIntOrDefault(); break;
      
      
      
      case "SablonaID": SablonaID = objValue.ToIntOrDefault(); break;
      
      
      
      // A value that is not a string becomes null through the as cast.
      case "URLPattern": URLPattern = objValue as string; break;
      
      
      

     }
    }

    /// <summary>
    /// Uloží data do slovníku dict.
    /// </summary>
    
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
     // Both Sablona keys pass through NullifyZero for the zero that means no link; ID is written
     // only when bSaveID is true.
     dict["SablonaContentID"] = SablonaContentID.NullifyZero(true); 
     dict["SablonaID"] = SablonaID.NullifyZero(true); 
     dict["URLPattern"] = URLPattern; 
     if (bSaveID) dict["ID"] = ID; 
     
    }
    /// <summary>
    /// SqlToTextBuilder
    /// </summary>
    
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
     Utils.AddInt(rd["ID"], sb); 
     Utils.AddInt(rd["SablonaContentID"], sb); 
     Utils.AddInt(rd["SablonaID"], sb); 
     Utils.AddString(rd["URLPattern"], sb); 
     
    }
    #region Export/Import
    


    public override void SetImportValue(string strName, string strValue)
    {
     switch(strName)
     {
      case "ID": ID = strValue.ToIntOrDefault(); break;
      
      
      
      case "SablonaContentID": SablonaContentID = strValue.ToIntOrDefault(); break;
      
      
      
      case "SablonaID": SablonaID = strValue.ToIntOrDefault(); break;
      
      
      
      // Export strings are turned back into text by Utils.ToStringFromExport before the length
      // check.
      case "URLPattern": URLPattern = Utils.ToStringFromExport(strValue); break;
      
      
      

     }
    }
    #endregion



    //Vlastní
    
    public override string[] DataMemberNames
    {
     get { return DATA_MEMBER_NAMES; }
	}
	
	// Datové sloupce
	
    public virtual int SablonaContentID
    {
     get;
     set;
    }
    
    public virtual int SablonaID
    {
     get;
     set;
    }
    
    public virtual string URLPattern
    {
		get
		{
			return _strURLPattern;
		}
		set
		{
			Utils__.CheckLength(value, "URLPattern", URLPattern_MaxLength);
			_strURLPattern = value;
		}
    }
    
    
    
    // Vazby
    
    
    
    
    public virtual Sablona SablonaContent
    {
     get
     {
      // Both link properties return a Sablona: this one reads through SablonaContentID and the
      // next through SablonaID, each with a fresh query.
      return DataSource.SelectByID<Sablona>(SablonaContentID);
     }
     set
     {
      SablonaContentID = value == null ? 0 : value.ID;
     }
    }
    
    public virtual Sablona Sablona
    {
     get
     {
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
			// The row is empty only when both keys and the pattern are all empty; ID is ignored.
			return SablonaContentID.IsEmpty() && SablonaID.IsEmpty() && URLPattern.IsEmpty();
		}
	}
	
	public override void CopyTo(AutomaticPageMaster a)
    {
     CopyToEx(a);
	 a.ID = ID;
     a.SablonaContentID = SablonaContentID;
     a.SablonaID = SablonaID;
     a.URLPattern = URLPattern;
    }
	
    public override bool Equals(AutomaticPageMaster b)
    {
     return EqualsDataEx(b);
    }
    
    public override bool EqualsDataEx(AutomaticPageMaster b)
    {
     // Returns false at the first difference: null, base state, then ID, the two keys and
     // URLPattern.
     if (b == null) return false;
     else if (!EqualsEx(b)) return false; // Předki
     
     
     
     
     
     
     
     
     else if (!(ID == b.ID)) return false; // Testuji sloupce objektu  
     
     
     
     
     else if (!(SablonaContentID == b.SablonaContentID)) return false; // Testuji sloupce objektu  
     
     
     
     
     else if (!(SablonaID == b.SablonaID)) return false; // Testuji sloupce objektu  
     
     
     
     
     else if (!URLPattern.EqualsNotNull(b.URLPattern)) return false; // Testuji sloupce objektu  
     
     
     
     
     
     
     
     else return true;
    }

    // Vztahy M-N

    public Vlastnost[] Vlastnosti
    {
     get
     {
      // One query fetches the link rows, then each row costs one SelectByID through d.Vlastnost;
      // three link rows give a three-element array in link-row order.
      ArrayList a = new ArrayList();
      foreach (AutomaticPageVlastnost d in Kids_AutomaticPageVlastnost)
       a.Add(d.Vlastnost);
      
      // ToArray with the element type builds a Vlastnost[], so the as cast succeeds; a master with
      // no link rows, including an unsaved one, gets an empty array.
      return a.ToArray(typeof(Vlastnost)) as Vlastnost[];
     }
    }
    
    //Konstruktor

    /// <summary>
    /// Kontruktor.
    /// </summary>

    public AutomaticPageMaster(IDataManager dataSource) : base(dataSource){}

    #region Vazby

    public virtual AutomaticPageVlastnost[] Kids_AutomaticPageVlastnost
    {
     get
     {
      // A master with no positive ID gets an empty array instead of a query.
      return (ID > 0 ? DataSource.SelectWhereArray<AutomaticPageVlastnost, int>("AutomaticPageMasterID", ID, a => a.AutomaticPageMasterID) : new AutomaticPageVlastnost[0]);
     }
    }
    
    public virtual AutomaticPage[] Kids_AutomaticPage
    {
     get
     {
      return (ID > 0 ? DataSource.SelectWhereArray<AutomaticPage, int>("AutomaticPageMasterID", ID, a => a.AutomaticPageMasterID) : new AutomaticPage[0]);
     }
    }
    
    
    #endregion

    public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "SablonaContentID", "SablonaID", "URLPattern" };
    }
}
