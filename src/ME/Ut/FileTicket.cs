/*
 * Describes one file by a logical path, size, UTC timestamps and attributes. The file is backed
 * either by bytes in memory, by a file on local disk, or only by attributes recorded for an
 * external file. One of the three Init methods fixes that kind, and the kind decides whether the
 * LastModified and Attributes setters also write to disk and whether GetData can return bytes.
 * CopyToFile builds on GetData, and CompareTo orders tickets by path so they can be sorted.
 */
namespace ME.Ut;
using System;
using System.IO;
using FentaNex.IO;
using System.Security.Cryptography;
using FentaNex.Security.Cryptography;

public class FileTicket
    : IComparable
{
    /// <summary>
    /// Records which Init method filled the ticket; it stays Undefined until one of them runs.
    /// </summary>
    private enum TicketType
    {
        Undefined = -1,

        /// <summary>
        /// V paměti
        /// </summary>
        Memory,

        /// <summary>
        /// Na disku lokálně
        /// </summary>
        LocalFile,

        /// <summary>
        /// Externí soubor, u kterého jsou uloženy pouze jeho atributy
        /// </summary>
        ExternalFile,
    }

    /// <summary>
    /// Unikátní atribut, jednoznačně identifikující soubor
    /// <c>\jmeno.pripona</c>
    /// </summary>
    private string strPath;

    /// <summary>
    /// Cesta k umístění souboru, pokud zpracováváme položky lokálního typu <c>LocalFile</c>.
    /// 
    /// V atributu <c>strPath</c> může být cesta fyzicky nepřístupná (k importu)
    /// </summary>
    private string strLocalFilePath;

    /// <summary>
    /// Velikost souboru v bytech
    /// </summary>
    private long nFileSize;

    /// <summary>
    /// Datum vytvoření
    /// </summary>
    private DateTime dateCreated;

    /// <summary>
    /// Datum poslední editace
    /// </summary>
    private DateTime dateModified;

    /// <summary>
    /// Nastavení atributů: read, hide, archivace
    /// </summary>
    private FileAttributes attr;

    /// <summary>
    /// Charakter umístění <c>TicketType</c>
    /// </summary>
    private TicketType eType;

    /// <summary>
    /// Data binární nebo textová
    /// </summary>
    private byte[] arrData;

    private string strDomain;

    public string Path { get { return strPath; } }

    public long Size { get { return nFileSize; } }

    public string Domain { get { return strDomain; } set { strDomain = value; } }

    public DateTime Created { get { return dateCreated; } }

    public DateTime LastModified
    {
        get { return dateModified; }
        // For local files the setter writes through to disk: it sets last access and last write to
        // the new value and rewrites creation from dateCreated.
        set
        {
            dateModified = value;

            if( eType == TicketType.LocalFile )
            {
                FileAttributes attrOld = FentaNex.IO.File.GetAttributes( strLocalFilePath );
                // A read-only file is briefly set to Normal so the timestamp calls can write, and
                // the full old attribute set is then restored.
                if( ( attrOld & FileAttributes.ReadOnly ) != 0 )
                {
                    System.IO.File.SetAttributes( strLocalFilePath, FileAttributes.Normal );
                }

                FentaNex.IO.File.SetLastAccessTimeUtc( strLocalFilePath, value );
                FentaNex.IO.File.SetCreationTimeUtc( strLocalFilePath, dateCreated );
                FentaNex.IO.File.SetLastWriteTimeUtc( strLocalFilePath, value );

                if( ( attrOld & FileAttributes.ReadOnly ) != 0 )
                {
                    System.IO.File.SetAttributes( strLocalFilePath, attrOld );
                }
            }
        }
    }

    public FileAttributes Attributes
    {
        get { return attr; }
        set
        {
            attr = value;

            // Memory and external tickets only store the value; local files also get it applied on
            // disk.
            if( eType == TicketType.LocalFile )
            {
                System.IO.File.SetAttributes( strLocalFilePath, value );
            }
        }
    }

    public FileTicket()
    {
        strPath = null;
        strLocalFilePath = null;
        nFileSize = 0;
        eType = TicketType.Undefined;
        arrData = null;
    }

    /// <summary>
    /// Paths are compared case-insensitively by lowercasing both. A null or non-FileTicket argument
    /// sorts before this ticket. Both tickets need an Init call first, since a null strPath would
    /// throw.
    /// </summary>
    public int CompareTo( object obj )
    {
        FileTicket ticket = obj as FileTicket;
        if( ticket == null )
            return 1;
        return strPath.ToLower().CompareTo( ticket.strPath.ToLower() );
    }

    /// <summary>
    /// Sums Size over the list's values, ignoring keys; tickets of 100 and 250 bytes give 350.
    /// Every value is expected to be a FileTicket.
    /// </summary>
    public static long GetTotalFileLength( System.Collections.SortedList arrFileList )
    {
        long totalLength = 0;
        foreach( System.Collections.DictionaryEntry de in arrFileList )
        {
            FileTicket file = de.Value as FileTicket;
            totalLength += file.Size;
        }

        return totalLength;
    }

    /// <summary>
    /// Size comes from the array length, and created and modified both get the current UTC time.
    /// The caller's array is stored itself, not copied, so later changes to it show in GetData.
    /// </summary>
    public void InitFromMemory( string strPath, byte[] arrData )
    {
        this.strPath = strPath;
        strLocalFilePath = null;
        nFileSize = arrData.Length;
        dateCreated = dateModified = DateTime.UtcNow;
        attr = FileAttributes.Normal;
        eType = TicketType.Memory;
        this.arrData = arrData;
    }

    /// <summary>
    /// The local path comes first and the logical path second; only the logical path is checked for
    /// valid characters.
    /// </summary>
    public void InitFromLocalFile( string strLocalFilePath, string strPath )
    {
        FentaNex.IO.Path.CheckFilePathChars( strPath );

        this.strPath = strPath;
        this.strLocalFilePath = strLocalFilePath;

        System.IO.FileInfo fileInfo = FentaNex.IO.File.GetFileInfo( strLocalFilePath );
        dateModified = System.IO.File.GetLastWriteTimeUtc( strLocalFilePath );
        attr = System.IO.File.GetAttributes( strLocalFilePath );

        // When this throws, the paths assigned above remain set but eType keeps its previous
        // value.
        if( !fileInfo.Exists )
        {
            throw new System.Exception( "Soubor \"" + strLocalFilePath + "\" nenalezen" );
        }

        nFileSize = fileInfo.Length;
        dateCreated = fileInfo.CreationTimeUtc;
        eType = TicketType.LocalFile;
        arrData = null;
    }

    /// <summary>
    /// No disk access happens here: the path is purified and every other value is taken as given.
    /// </summary>
    public void InitByExternalFileName( string strPath, long nFileSize, DateTime dateCreated, DateTime dateModified, FileAttributes attr )
    {
        this.strPath = FentaNex.IO.Path.PurifyPath( strPath );
        strLocalFilePath = null;
        this.nFileSize = nFileSize;
        this.dateCreated = dateCreated;
        this.dateModified = dateModified;
        this.attr = attr;
        eType = TicketType.ExternalFile;
        arrData = null;
    }

    /// <summary>
    /// Porovná velikost, data a atributy se souborem na zadané cestě
    /// </summary>
    public bool HaveIdenticalAttributes( string strSecondFilePath )
    {
        // Compares size, creation time, last write time (UTC) and attributes; a missing file gives
        // false, and last access time is not compared.
        System.IO.FileInfo fileInfo = FentaNex.IO.File.GetFileInfo( strSecondFilePath );

        if( fileInfo.Exists &&
            nFileSize == fileInfo.Length &&
            dateCreated == fileInfo.CreationTimeUtc &&
            dateModified == fileInfo.LastWriteTimeUtc &&
            Attributes == fileInfo.Attributes )
            return true;
        else
            return false;
    }

    public byte[] GetData()
    {
        // Memory returns the stored array itself, and LocalFile rereads the whole file on each
        // call. ExternalFile and Undefined fall through to null.
        switch( eType )
        {
            case TicketType.Memory:
                return arrData;

            case TicketType.LocalFile:
                System.IO.FileStream stream = new System.IO.FileStream(
                    strLocalFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read );
                byte[] arrFileData = new byte[stream.Length];
                int nRealLen = stream.Read( arrFileData, 0, (int)stream.Length );
                System.Diagnostics.Debug.Assert( nRealLen == stream.Length );
                stream.Close();
                return arrFileData;
        }

        System.Diagnostics.Debug.Assert( false );
        return null;
    }

    public void CopyToFile( string strTargetPath )
    {
        System.IO.FileStream stream = null;
        try
        {
            // This needs a Memory or LocalFile ticket; for other kinds GetData returns null and
            // arrData.Length throws before any file is opened.
            byte[] arrData = GetData();

            FentaNex.IO.Directory.CreateDirForFile( strTargetPath );
            // FileMode.Create overwrites an existing target; missing directories are created
            // first, and the finally block closes the stream even when the write fails.
            stream = new System.IO.FileStream(
                strTargetPath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite );
            stream.Write( arrData, 0, arrData.Length );
        }
        finally
        {
            if( stream != null )
                stream.Close();
        }
    }
}
