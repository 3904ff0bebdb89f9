/*
 * Maps a row of AutoSenderFiles, which holds only a path, and ties it to a file on disk whose
 * bytes are kept in arrFileContent. Insert needs FileDir and FileContent set on a new object. It
 * picks a fresh path under FileDir with GenerujFilePath, writes the bytes there, then inserts the
 * row. FileContent reads the file lazily on first access when nothing was set. Delete removes the
 * file and then the row, and DeleteIfUnused and RemoveUnusedFiles call it only for files that no
 * attachment or queue email points to.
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
using FentaNex.IO;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
  public class AutoSenderFile : BaseDataObjectEx<AutoSenderFile>
  {
    
    public const string TABLE_NAME = "AutoSenderFiles";
    public const string SqlToTextBuilderHeader = "FilePath;ID";
    public const int FilePath_MaxLength = 250;
    /// <summary>
    /// Target folder for new files; it is not a column, so it is never saved or loaded and must be
    /// set before each Insert.
    /// </summary>
    private string strFileDir = null;

    protected string _strFilePath;
    /// <summary>
    /// Cached file bytes, set by the caller before Insert or filled on the first read of
    /// FileContent.
    /// </summary>
    private byte[] arrFileContent = null;
    
    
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
  
      FilePath = rd.GetString("FilePath");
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
     switch(strName)
     {
      case "FilePath": FilePath = objValue as string; break;
      
      
      
      

      
      case "ID": ID = objValue.ToIntOrDefault(); break;
      
      
      
      

     }
    }

    /// <summary>
    /// Uloží data do slovníku dict.
    /// </summary>
    
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
     dict["FilePath"] = FilePath; 
     if (bSaveID) dict["ID"] = ID; 
     
    }
    /// <summary>
    /// SqlToTextBuilder
    /// </summary>
    
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
     Utils.AddString(rd["FilePath"], sb); 
     Utils.AddInt(rd["ID"], sb); 
     
    }
    #region Export/Import
    


    public override void SetImportValue(string strName, string strValue)
    {
     switch(strName)
     {
      case "FilePath": FilePath = Utils.ToStringFromExport(strValue); break;
      
      
      
      

      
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
	
    public virtual string FilePath
    {
		get
		{
			return _strFilePath;
		}
		set
		{
			// Length is checked against FilePath_MaxLength before the value is stored, including
			// paths built by GenerujFilePath.
			Utils__.CheckLength(value, "FilePath", FilePath_MaxLength);
			_strFilePath = value;
		}
    }
    
    
    
    // Vazby
    
    
    
    
    public virtual AutoSenderQueueEmail[] Kids_AutoSenderQueueEmails
    {
     get
     {
      // Queue emails point to this file through AutoSenderBodyFileID; an object with no positive
      // ID gets an empty array without a query.
      return (ID > 0 ? DataSource.SelectWhereArray<AutoSenderQueueEmail, int>("AutoSenderBodyFileID", ID, a => a.AutoSenderBodyFileID) : new AutoSenderQueueEmail[0]);
     }
    }
    
    public virtual AutoSenderAttachment[] Kids_AutoSenderAttachments
    {
     get
     {
      return (ID > 0 ? DataSource.SelectWhereArray<AutoSenderAttachment, int>("AutoSenderFileID", ID, a => a.AutoSenderFileID) : new AutoSenderAttachment[0]);
     }
    }
    protected override bool IsEmptyRaw
    {
		get
		{
			return FilePath.IsEmpty();
		}
	}
	
	public override void CopyTo(AutoSenderFile a)
    {
     CopyToEx(a);
	 a.FilePath = FilePath;
     a.ID = ID;
    }
	
    public override bool Equals(AutoSenderFile b)
    {
     return EqualsDataEx(b);
    }
    
    public override bool EqualsDataEx(AutoSenderFile b)
    {
     if (b == null) return false;
     else if (!EqualsEx(b)) return false; // Předki
     
     
     
     
     
     
     
     
     else if (!FilePath.EqualsNotNull(b.FilePath)) return false; // Testuji sloupce objektu  
     
     
     
     
     
     
     
     else if (!(ID == b.ID)) return false; // Testuji sloupce objektu  
     
     
     
     
     else return true;
    }

    //Konstruktor

    /// <summary>
    /// Kontruktor.
    /// </summary>

    public AutoSenderFile(IDataManager dataSource) : base(dataSource){}
	/// <summary>
	/// Složka pro ukládání souborů
	/// </summary>
	public string FileDir
	{
		get 
		{ 
			return strFileDir;
		}
		set
		{
			strFileDir = value;
		}
	}

	public byte[] FileContent
	{
		get
		{ 
			// Loads only when nothing is cached and the path names an existing file; otherwise the
			// cached value, possibly null, is returned. Once loaded, the bytes stay cached even if
			// FilePath changes later.
			if (arrFileContent == null && File.Exists(FilePath)) 
			{
				arrFileContent = File.ReadAllBytes(FilePath);
			}
			return arrFileContent;
		}
		set
		{
			arrFileContent = value;
		}
	}
	
	public static void RemoveUnusedFiles(IDataManager dataSource)
	{
		foreach (AutoSenderFile aq in dataSource.SelectAll<AutoSenderFile>())
			aq.DeleteIfUnused();
	}
	
	/// <summary>
	/// Object uloží do SQL DB.
	/// Přepis metody, vlastní uložení.
	/// </summary>

	public override void Insert()
	{
		// Only a new object may be inserted, because the file and the row are created together
		// here.
		if (ID != 0) throw new Exception("Pokus o ukládání uloženého objektu");
		if (arrFileContent == null) throw new Exception("FileContent nebyl inicializován");
		// The path is generated and the bytes written before InsertRaw, so a row is only inserted
		// after its file was written.
		GenerujFilePath();
		File.WriteAllBytes(FilePath, arrFileContent, 2000);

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
		try
		{
			File.Delete(FilePath, 1000);
		}
		catch(Exception)
		{
			throw;
		}
		finally
		{
			// Because this runs in finally, the row is deleted even when removing the file throws,
			// and that exception still reaches the caller.
			DataSource.DeleteRaw(this);
		}	
	}

	public void DeleteIfUnused()
	{
		// Kdo používá soubor?
		if (Kids_AutoSenderAttachments.Length == 0 && Kids_AutoSenderQueueEmails.Length == 0)
		{
			Delete();
		}
	}

	public void GenerujFilePath()
	{
		// Fails early when FileDir is unset or missing, before any path is assigned.
		if (Ut.Text.IsEmpty(strFileDir)) throw new Exception("Není definována složka pro soubory");
		if (!Directory.Exists(strFileDir)) throw new Exception("Složka neexistuje: " + strFileDir);
		
		string guid = Ut.Random.GenerateUniqueID();
		// The file name is just the generated unique ID, with no extension, joined onto FileDir.
		FilePath = Path.JoinPaths(strFileDir, guid);
		// A name that already exists on disk is refused, so Insert never writes over an existing
		// file.
		if (File.Exists(FilePath)) throw new Exception("Vnitřní chyba - Soubor už existuje: " + FilePath);
	}

    public static string[] DATA_MEMBER_NAMES = new string[] { "FilePath", "ID" };
  }
}
