/*
 * Collects the path, byte length and 64-bit checksum of each added file ticket, reading each
 * file's data once when it is added. It then writes these entries, in the order they were added,
 * as File child elements under a Files root named after the web code.
 */
namespace ME.Ut;
using System.Collections;
using FentaNex.Security.Cryptography;
using FentaNex.Sys;
using FentaNex.Web;
using FentaNex.IO;
using System.Xml;
class FileInfo
{
    public string strPath = null;
    public int nLength = 0;
    public ulong crc64 = 0;
}

public class FileInfoList
{
    private string WebCode
    {
        get;
    }

    /// <summary>
    /// Holds FileInfo entries in the order AddFile received them, and duplicate paths are kept.
    /// </summary>
    private ArrayList ArrFiles
    {
        get;
    } = new ArrayList();

    public FileInfoList( string strWebCode )
    {
        WebCode = strWebCode;
    }

    public void AddFile( FileTicket file )
    {
        FileInfo info = new FileInfo();
        info.strPath = file.Path;
        byte[] data = file.GetData();
        // Length and checksum come from the same data array, so both describe one snapshot of the
        // file.
        info.crc64 = Crc.CalcCrc64( data );
        info.nLength = data.Length;
        ArrFiles.Add( info );
    }

    public XmlDocument CreateXmlDoc()
    {
        XmlDocument xmlDoc = new XmlDocument();

        xmlDoc.LoadXml(
            @"<Files></Files>" );

        XmlNode root = Xml.GetFirstNode( xmlDoc, "/Files" );

        // The cast is needed because SetAttribute is defined on XmlElement, not on XmlNode.
        XmlElement elem = (XmlElement)root;
        elem.SetAttribute( "Name", WebCode );
        foreach( FileInfo info in ArrFiles )
        {
            XmlElement elemFile = Xml.AddChildElement( elem, "File" );
            elemFile.SetAttribute( "Path", info.strPath );
            elemFile.SetAttribute( "Length", info.nLength.ToString() );
            // The checksum is written as unsigned decimal text by ulong.ToString, not as hex.
            elemFile.SetAttribute( "Crc64", info.crc64.ToString() );
        }

        return xmlDoc;
    }
}
