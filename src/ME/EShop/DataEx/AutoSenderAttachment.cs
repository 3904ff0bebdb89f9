/*
 * Maps one row of the AutoSenderAttachments table, which joins an AutoSenderFile to an
 * AutoSenderQueueEmail by their two integer keys. Rows come in through ReadFrom, SetValue or
 * SetImportValue. They go out through SaveToDict, while SqlToTextBuilder writes the same three
 * columns straight from a reader. The link properties turn each key into an object by asking the
 * DataSource given to the constructor. Insert, Update and Delete pass the object unchanged to the
 * raw DataSource methods.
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
  public class AutoSenderAttachment : BaseDataObjectEx<AutoSenderAttachment>
  {
    
    public const string TABLE_NAME = "AutoSenderAttachments";
    /// <summary>
    /// Column order here matches SqlToTextBuilder and DATA_MEMBER_NAMES, so a header line lines up
    /// with the values written below it.
    /// </summary>
    public const string SqlToTextBuilderHeader = "AutoSenderFileID;AutoSenderQueueEmailID;ID";
    
    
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
  
      // A NULL foreign key is read back as zero, matching what SaveToDict writes.
      AutoSenderFileID = rd["AutoSenderFileID"].ToIntOrDefault();
      AutoSenderQueueEmailID = rd["AutoSenderQueueEmailID"].ToIntOrDefault();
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
     // There is no default case, so a name not listed here falls through and changes nothing.
     switch(strName)
     {
      case "AutoSenderFileID": AutoSenderFileID = objValue.ToIntOrDefault(); break;
      
      
      
      case "AutoSenderQueueEmailID": AutoSenderQueueEmailID = objValue.ToIntOrDefault(); break;
      
      
      
      case "ID": ID = objValue.ToIntOrDefault(); break;
      
      
      
      

     }
    }

    /// <summary>
    /// Uloží data do slovníku dict.
    /// </summary>
    
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
     // A zero key means no link, and it is handed to NullifyZero instead of being written as the
     // plain integer.
     dict["AutoSenderFileID"] = AutoSenderFileID.NullifyZero(true); 
     dict["AutoSenderQueueEmailID"] = AutoSenderQueueEmailID.NullifyZero(true); 
     // ID is written only when the caller asks for it, so a dictionary built with bSaveID false
     // carries no ID entry at all.
     if (bSaveID) dict["ID"] = ID; 
     
    }
    /// <summary>
    /// SqlToTextBuilder
    /// </summary>
    
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
     Utils.AddInt(rd["AutoSenderFileID"], sb); 
     Utils.AddInt(rd["AutoSenderQueueEmailID"], sb); 
     Utils.AddInt(rd["ID"], sb); 
     
    }
    #region Export/Import
    


    public override void SetImportValue(string strName, string strValue)
    {
     // Import values arrive as strings and each key is parsed with ToIntOrDefault; as in SetValue,
     // unknown names are ignored.
     switch(strName)
     {
      case "AutoSenderFileID": AutoSenderFileID = strValue.ToIntOrDefault(); break;
      
      
      
      case "AutoSenderQueueEmailID": AutoSenderQueueEmailID = strValue.ToIntOrDefault(); break;
      
      
      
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
	
    public virtual int AutoSenderFileID
    {
     get;
     set;
    }
    
    public virtual int AutoSenderQueueEmailID
    {
     get;
     set;
    }
    
    
    
    // Vazby
    
    
    
    
    public virtual AutoSenderFile AutoSenderFile
    {
     get
     {
      // Each read queries DataSource again with the stored key; nothing is cached on this object.
      return DataSource.SelectByID<AutoSenderFile>(AutoSenderFileID);
     }
     set
     {
      // Assigning null clears the link by storing 0; otherwise only the other object's ID is kept,
      // so an object not yet saved, with ID 0, also yields 0.
      AutoSenderFileID = value == null ? 0 : value.ID;
     }
    }
    
    public virtual AutoSenderQueueEmail AutoSenderQueueEmail
    {
     get
     {
      return DataSource.SelectByID<AutoSenderQueueEmail>(AutoSenderQueueEmailID);
     }
     set
     {
      AutoSenderQueueEmailID = value == null ? 0 : value.ID;
     }
    }
    protected override bool IsEmptyRaw
    {
		get
		{
			// ID is left out, so a row with both keys empty counts as empty whatever its ID.
			return AutoSenderFileID.IsEmpty() && AutoSenderQueueEmailID.IsEmpty();
		}
	}
	
	public override void CopyTo(AutoSenderAttachment a)
    {
     // Base state is copied by CopyToEx first, then the three columns.
     CopyToEx(a);
	 a.AutoSenderFileID = AutoSenderFileID;
     a.AutoSenderQueueEmailID = AutoSenderQueueEmailID;
     a.ID = ID;
    }
	
    public override bool Equals(AutoSenderAttachment b)
    {
     return EqualsDataEx(b);
    }
    
    public override bool EqualsDataEx(AutoSenderAttachment b)
    {
     // Comparison stops at the first difference: null, then base state via EqualsEx, then each
     // column in turn.
     if (b == null) return false;
     else if (!EqualsEx(b)) return false; // Předki
     
     
     
     
     
     
     
     
     else if (!(AutoSenderFileID == b.AutoSenderFileID)) return false; // Testuji sloupce objektu  
     
     
     
     
     
     else if (!(AutoSenderQueueEmailID == b.AutoSenderQueueEmailID)) return false; // Testuji sloupce objektu  
     
     
     
     
     
     else if (!(ID == b.ID)) return false; // Testuji sloupce objektu  
     
     

     else return true;
    }
    /// <summary>
    /// GridFormat
    /// </summary>

    public static ME.DataGridEx.GridFormatter GridFormat
    {
     get
     {
	  // A fresh formatter with no column formatters added is returned on every read.
	  return new ME.DataGridEx.GridFormatter();
     }
    }

    //Konstruktor

    /// <summary>
    /// Kontruktor.
    /// </summary>

    public AutoSenderAttachment(IDataManager dataSource) : base(dataSource){}
	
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

    public static string[] DATA_MEMBER_NAMES = new string[] { "AutoSenderFileID", "AutoSenderQueueEmailID", "ID" };
	}
}
