/*
 * Maps one row of the ImageOriginals table to an object and adds the image operations built on it.
 * Rows come in through ReadFrom, SetValue or SetImportValue. They go out through SaveToDict and
 * SqlToTextBuilder, and are compared with EqualsDataEx. Each Kids_ property runs a new query keyed
 * on this ID. The static Register helpers find an existing image or add one through
 * dataSource.AddImage. They then get a sized ImageVersion through FindOrCreateVersion, which
 * reuses a version whose size matches or asks the data source to create one. Update resets the
 * cached ImageVersion set whenever GroupName changes.
 */
#define TRACE

using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using System.Windows.Forms;
using System.Drawing;

using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Security.Cryptography;
using FentaNex.Text;
using FentaNex.IO;
using FentaNex.Net;
using FentaNex.Collections.Generic;
using FentaNex.Drawing;


using FentaNex.Data.Sql;
using FentaNex.Data.RemoteSql;

using FentaNex.Web;

using ME.EShop.Common;

namespace ME.EShop.DataEx
{
  public class ImageOriginal : BaseDataObjectEx<ImageOriginal>
  {

    #region Constants

    #region Table constants

    public const string TABLE_NAME = "ImageOriginals";

    /// <summary>
    /// Column names for text export, in the same order that SqlToTextBuilder writes values; change
    /// both together or the columns no longer line up with their header.
    /// </summary>
    public const string SqlToTextBuilderHeader = "CRC;ExternalSourceIdent;FileSize;GroupName;Height;ID;LastConsistencyCheck;Nazev;RelativeURL;Width";

    #endregion

    #region Column constants

    /// <summary>
    /// Limits passed to Utils__.CheckLength by the setters of ExternalSourceIdent, Nazev and
    /// RelativeURL, so they also apply to values loaded from the database or an import.
    /// </summary>
    public const int ExternalSourceIdent_MaxLength = 250;
    public const int Nazev_MaxLength = 255;
    public const int RelativeURL_MaxLength = 255;

    #endregion

    #endregion

    #region Constructor

    public ImageOriginal(IDataManager dataSource)
      : base(dataSource)
    {
    }

    #endregion

    #region Properties

    #region Table properties

    public override String DBTableName
    {
      get { return TABLE_NAME; }
    }

    #endregion

    #region Column properties

    /// <summary>
    /// Holds the source path when RegisterImageExtIdentOnClient creates the image;
    /// FindByExternalSourceIdent looks it up again so the same source is not registered twice.
    /// </summary>
    protected string _strExternalSourceIdent;
    public virtual String ExternalSourceIdent
    {
      get { return _strExternalSourceIdent; }
      set 
      { 
        Utils__.CheckLength(value, "ExternalSourceIdent", ExternalSourceIdent_MaxLength);
        _strExternalSourceIdent = value; 
      }
    }

    protected string _strNazev;
    public virtual String Nazev
    {
      get { return _strNazev; }
      set 
      { 
        Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
        _strNazev = value; 
      }
    }

    protected string _strRelativeURL;
    public virtual String RelativeURL
    {
      get { return _strRelativeURL; }
      set 
      { 
        Utils__.CheckLength(value, "RelativeURL", RelativeURL_MaxLength);
        _strRelativeURL = value; 
      }
    }

    /// <summary>
    /// Together with FileSize, lets FastDataEquals compare bytes without loading stored data:
    /// FileSize is checked against the byte length and CRC against Crc.CalcCrc64 cast to long.
    /// </summary>
    public virtual Int64 CRC { get; set; }

    public virtual Int64 FileSize { get; set; }

    /// <summary>
    /// Update compares this with the stored value and resets the cached ImageVersion set when it
    /// differs.
    /// </summary>
    public virtual String GroupName { get; set; }

    public virtual Int32 Height { get; set; }

    public virtual DateTime LastConsistencyCheck { get; set; }

    public virtual Int32 Width { get; set; }

    #endregion

    #region Kids properties

    /// <summary>
    /// Each Kids_ getter runs a fresh query on every read, so cache the array if it is used
    /// repeatedly; when ID is 0 or negative no query is made and an empty array is returned.
    /// </summary>
    public virtual AkceImage[] Kids_AkceImage { get { return ID > 0 ? DataSource.SelectWhereArray<AkceImage, int>("ImageID", ID, (a) => a.ImageID) : new AkceImage[0]; } }
    /// <summary>
    /// The key selector is int? here because Akce.ImageMasterID is nullable, unlike the other child
    /// keys.
    /// </summary>
    public virtual Akce[] Kids_Akce { get { return ID > 0 ? DataSource.SelectWhereArray<Akce, int?>("ImageMasterID", ID, (a) => a.ImageMasterID) : new Akce[0]; } }
    public virtual ProduktImage[] Kids_ProduktImages { get { return ID > 0 ? DataSource.SelectWhereArray<ProduktImage, int>("ImageID", ID, (a) => a.ImageID) : new ProduktImage[0]; } }
    public virtual Vyrobce[] Kids_Vyrobci { get { return ID > 0 ? DataSource.SelectWhereArray<Vyrobce, int>("ImageMasterID", ID, (a) => a.ImageMasterID) : new Vyrobce[0]; } }
    public virtual ImageVersion[] Kids_ImageVersions { get { return ID > 0 ? DataSource.SelectWhereArray<ImageVersion, int>("MasterID", ID, (a) => a.MasterID) : new ImageVersion[0]; } }
    public virtual Fotogalerie[] Kids_Fotogalerie { get { return ID > 0 ? DataSource.SelectWhereArray<Fotogalerie, int>("UvodniObrazekID", ID, (a) => a.UvodniObrazekID) : new Fotogalerie[0]; } }
    public virtual Clanek[] Kids_Clanky { get { return ID > 0 ? DataSource.SelectWhereArray<Clanek, int>("ImageID", ID, (a) => a.ImageID) : new Clanek[0]; } }
    public virtual DiskusniPrispevekImage[] Kids_DiskusniPrispevekImage { get { return ID > 0 ? DataSource.SelectWhereArray<DiskusniPrispevekImage, int>("ImageID", ID, (a) => a.ImageID) : new DiskusniPrispevekImage[0]; } }
    public virtual Produkt[] Kids_Produkty { get { return ID > 0 ? DataSource.SelectWhereArray<Produkt, int>("MasterImageID", ID, (a) => a.MasterImageID) : new Produkt[0]; } }
    public virtual ClanekImage[] Kids_ClanekImage { get { return ID > 0 ? DataSource.SelectWhereArray<ClanekImage, int>("ImageID", ID, (a) => a.ImageID) : new ClanekImage[0]; } }
    public virtual URLRedirect[] Kids_URLRedirect { get { return ID > 0 ? DataSource.SelectWhereArray<URLRedirect, int>("ImageOriginalID", ID, (a) => a.ImageOriginalID) : new URLRedirect[0]; } }
    public virtual HotelPokoj[] Kids_HotelPokoj { get { return ID > 0 ? DataSource.SelectWhereArray<HotelPokoj, int>("FotografieID", ID, (a) => a.FotografieID) : new HotelPokoj[0]; } }
    public virtual FotogalerieObrazek[] Kids_FotogalerieObrazky { get { return ID > 0 ? DataSource.SelectWhereArray<FotogalerieObrazek, int>("ObrazekID", ID, (a) => a.ObrazekID) : new FotogalerieObrazek[0]; } }
    public virtual MenuItem[] Kids_MenuItems { get { return ID > 0 ? DataSource.SelectWhereArray<MenuItem, int>("MasterImageID", ID, (a) => a.MasterImageID) : new MenuItem[0]; } }
    public virtual Kategorie[] Kids_Kategorie { get { return ID > 0 ? DataSource.SelectWhereArray<Kategorie, int>("MasterImageID", ID, (a) => a.MasterImageID) : new Kategorie[0]; } }
    public virtual HodnotaVyctova[] Kids_HodnotyVyctove { get { return ID > 0 ? DataSource.SelectWhereArray<HodnotaVyctova, int>("HodnotaImageID", ID, (a) => a.HodnotaImageID) : new HodnotaVyctova[0]; } }
    public virtual Url[] Kids_URLs { get { return ID > 0 ? DataSource.SelectWhereArray<Url, int>("DesignImageID", ID, (a) => a.DesignImageID) : new Url[0]; } }
    public virtual VerzeProduktu[] Kids_VerzeProduktu { get { return ID > 0 ? DataSource.SelectWhereArray<VerzeProduktu, int>("ImageID", ID, (a) => a.ImageID) : new VerzeProduktu[0]; } }

    #endregion

    #endregion

    #region Methods

    #region ReadFrom

    /// <summary>
    /// Columns are read by name, so their order in the reader does not matter; ReadFromFinish runs
    /// only after every field, ID included, has been set.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd)
    {
      CRC               = rd.GetInt64("CRC");
      ExternalSourceIdent = rd.GetString("ExternalSourceIdent");
      FileSize          = rd.GetInt64("FileSize");
      GroupName         = rd.GetString("GroupName");
      Height            = rd.GetInt32("Height");
      ID                = rd.GetInt32("ID");
      LastConsistencyCheck = rd.GetDateTime("LastConsistencyCheck");
      Nazev             = rd.GetString("Nazev");
      RelativeURL       = rd.GetString("RelativeURL");
      Width             = rd.GetInt32("Width");
      ReadFromFinish();
    }

    #endregion

    #region SetValue

    /// <summary>
    /// Unknown names are ignored. Numbers that cannot be converted become 0, non-string values for
    /// string columns become null through the as cast, and dates are parsed with the en-US culture,
    /// unlike SetImportValue.
    /// </summary>
    public override void SetValue(String strName, Object objValue)
    {
      switch (strName)
      {
        case "CRC":
          CRC      =  objValue.ToLongOrDefault(0L);
          break;
        case "ExternalSourceIdent":
          ExternalSourceIdent = objValue as string;
          break;
        case "FileSize":
          FileSize =  objValue.ToLongOrDefault(0L);
          break;
        case "GroupName":
          GroupName = objValue as string;
          break;
        case "Height":
          Height   =  objValue.ToIntOrDefault(0);
          break;
        case "ID":
          ID       =  objValue.ToIntOrDefault(0);
          break;
        case "LastConsistencyCheck":
          LastConsistencyCheck =  objValue.ToDateTimeOrDefault(Culture.enUS);
          break;
        case "Nazev":
          Nazev = objValue as string;
          break;
        case "RelativeURL":
          RelativeURL = objValue as string;
          break;
        case "Width":
          Width    =  objValue.ToIntOrDefault(0);
          break;
      }
    }

    #endregion

    #region SaveToDict

    /// <summary>
    /// ID is written only when bSaveID is true, so callers can leave it out of the dictionary.
    /// </summary>
    public override void SaveToDict(IDictionary<String, Object> dict, Boolean bSaveID)
    {
      dict["CRC"] = CRC;
      dict["ExternalSourceIdent"] = ExternalSourceIdent;
      dict["FileSize"] = FileSize;
      dict["GroupName"] = GroupName;
      dict["Height"] = Height;
      dict["LastConsistencyCheck"] = LastConsistencyCheck;
      dict["Nazev"] = Nazev;
      dict["RelativeURL"] = RelativeURL;
      dict["Width"] = Width;
      if (bSaveID) dict["ID"] = ID;
    }

    #endregion

    #region SqlToTextBuilder

    /// <summary>
    /// Writes the ten columns in the order of SqlToTextBuilderHeader, each through the Utils helper
    /// for its type.
    /// </summary>
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddLong(rd["CRC"], sb);
      Utils.AddString(rd["ExternalSourceIdent"], sb);
      Utils.AddLong(rd["FileSize"], sb);
      Utils.AddString(rd["GroupName"], sb);
      Utils.AddInt(rd["Height"], sb);
      Utils.AddInt(rd["ID"], sb);
      Utils.AddDateTime(rd["LastConsistencyCheck"], sb);
      Utils.AddString(rd["Nazev"], sb);
      Utils.AddString(rd["RelativeURL"], sb);
      Utils.AddInt(rd["Width"], sb);
    }

    #endregion

    #region SetImportValue

    /// <summary>
    /// Reverses the text export: strings go through Utils.ToStringFromExport, numbers default to 0,
    /// and dates are parsed with the cs-CZ culture rather than the en-US used by SetValue.
    /// </summary>
    public override void SetImportValue(String strName, String strValue)
    {
      switch (strName)
      {
        case "CRC":
          CRC      =  strValue.ToLongOrDefault(0L);
          break;
        case "ExternalSourceIdent":
          ExternalSourceIdent = Utils.ToStringFromExport(strValue);
          break;
        case "FileSize":
          FileSize =  strValue.ToLongOrDefault(0L);
          break;
        case "GroupName":
          GroupName = Utils.ToStringFromExport(strValue);
          break;
        case "Height":
          Height   =  strValue.ToIntOrDefault(0);
          break;
        case "ID":
          ID       =  strValue.ToIntOrDefault(0);
          break;
        case "LastConsistencyCheck":
          LastConsistencyCheck =  strValue.ToDateTimeOrDefault(Culture.csCZ);
          break;
        case "Nazev":
          Nazev = Utils.ToStringFromExport(strValue);
          break;
        case "RelativeURL":
          RelativeURL = Utils.ToStringFromExport(strValue);
          break;
        case "Width":
          Width    =  strValue.ToIntOrDefault(0);
          break;
      }
    }

    #endregion

    #region DataExEquals

    /// <summary>
    /// The same ten column names as SqlToTextBuilderHeader, exposed through DataMemberNames.
    /// </summary>
    public static String[] DATA_MEMBER_NAMES = 
    { 
      "CRC", 
      "ExternalSourceIdent", 
      "FileSize", 
      "GroupName", 
      "Height", 
      "ID", 
      "LastConsistencyCheck", 
      "Nazev", 
      "RelativeURL", 
      "Width" };

    public override String[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

    /// <summary>
    /// ID is left out, so an object that has only an ID assigned still counts as empty.
    /// </summary>
    protected override bool IsEmptyRaw
    {
      get
      {
        return CRC.IsEmpty()
          && ExternalSourceIdent.IsEmpty()
          && FileSize.IsEmpty()
          && GroupName.IsEmpty()
          && Height.IsEmpty()
          && LastConsistencyCheck.IsEmpty()
          && Nazev.IsEmpty()
          && RelativeURL.IsEmpty()
          && Width.IsEmpty();
      }
    }

    /// <summary>
    /// CopyToEx runs first so that base state is copied before the column values; ID is copied too,
    /// so the target then refers to the same row.
    /// </summary>
    public override void CopyTo(ImageOriginal a)
    {
      CopyToEx(a);
      a.CRC = CRC;
      a.ExternalSourceIdent = ExternalSourceIdent;
      a.FileSize = FileSize;
      a.GroupName = GroupName;
      a.Height = Height;
      a.ID = ID;
      a.LastConsistencyCheck = LastConsistencyCheck;
      a.Nazev = Nazev;
      a.RelativeURL = RelativeURL;
      a.Width = Width;
    }

    #region Equals

    public override bool Equals(ImageOriginal b)
    {
      return EqualsDataEx(b);
    }

    /// <summary>
    /// The base comparison EqualsEx comes first, and ID is compared as well, so two rows with
    /// identical content but different IDs are not equal.
    /// </summary>
    public override bool EqualsDataEx(ImageOriginal b)
    {
      if (b == null) return false;
      if (!EqualsEx(b)) return false;
      if (CRC != b.CRC) return false;
      if (!ExternalSourceIdent.EqualsNotNull(b.ExternalSourceIdent)) return false;
      if (FileSize != b.FileSize) return false;
      if (!GroupName.EqualsNotNull(b.GroupName)) return false;
      if (Height != b.Height) return false;
      if (ID != b.ID) return false;
      if (LastConsistencyCheck != b.LastConsistencyCheck) return false;
      if (!Nazev.EqualsNotNull(b.Nazev)) return false;
      if (!RelativeURL.EqualsNotNull(b.RelativeURL)) return false;
      if (Width != b.Width) return false;
      return true;
    }

    #endregion

    #endregion

    /// <summary>
    /// Loads the stored bytes, resizes them with ResizeUpTo, and returns a copy so that the result
    /// outlives the disposal of the BitmapShell.
    /// </summary>
    public Bitmap CreateBitmap(Size size)
    {
      byte[] arrImageData = GetImageData();
      using (BitmapShell bmp = BitmapShell.CreateFromBytes(arrImageData))
      {
        bmp.ResizeUpTo(size);
        return bmp.CreateBitmapCopy();
      }
    }

    /// <summary>
    /// Reindexes every EditableContent through IndexWhole_NewVersion and then returns a fixed
    /// status text; no ImageOriginal rows are touched here.
    /// </summary>
    public static string CleanImagesForSEO(IDataManager dataSource)
    {
      TextBuilder tb = new TextBuilder();

      foreach (EditableContent ec in dataSource.SelectAll<EditableContent>())
        ec.IndexWhole_NewVersion();

      tb.AppendLine("\nObrázky jsou:\nVyčišteny\n");

      return tb.ToString();
    }

    /// <summary>
    /// Resizes the data against Nastaveni.MaxImageSize; bChanged carries the second item of the
    /// tuple from BitmapShell.ResizeUpTo, telling whether the returned bytes differ from the input.
    /// </summary>
    public static byte[] PrepareImageDataForUpload(byte[] arrImageData, IDataManager dataSource, out bool bChanged)
    {
      Size sizeMax = dataSource.Nastaveni.MaxImageSize;
      var result = BitmapShell.ResizeUpTo(arrImageData, sizeMax);
      byte[] arrImageDataResized = result.Item1;
      bool _bChanged = result.Item2;
      bChanged = _bChanged;
      return arrImageDataResized;
    }

    public static ImageOriginal FindByExternalSourceIdent(String strIdent, IDataManager dataSource)
    {
      return dataSource.SelectWhereFirst<ImageOriginal, string>("ExternalSourceIdent", strIdent, (a) => a.ExternalSourceIdent);
    }

    public static ImageOriginal FindByRelativeURL(String strRelativeURL, IDataManager dataSource)
    {
      return dataSource.SelectWhereFirst<ImageOriginal, string>("RelativeURL", strRelativeURL, (a) => a.RelativeURL);
    }

    /// <summary>
    /// Lazy: each source is checked only when enumerated, and it is matched against ImageVersion
    /// relative URLs, not against ImageOriginal.RelativeURL.
    /// </summary>
    public static IEnumerable<String> GetLocalImagesNotInDB(IEnumerable<String> arrSrc, IDataManager dataSource)
    {
      foreach (string strSrc in arrSrc) if (ImageVersion.FindByRelativeURL(strSrc, dataSource) == null) yield return strSrc;
    }

    /// <summary>
    /// The ID-keyed set of images referenced from editable content is built on the first
    /// enumeration step. An image is then yielded when its name is blank or only digits (for
    /// example "  123 ") and IsConnected finds it linked to a product, a product image or that set.
    /// </summary>
    public static IEnumerable<ImageOriginal> GetImagesWithoutName(IDataManager dataSource)
    {
      Mnozina<ImageOriginal> mnozImageOrig = new Mnozina<ImageOriginal>((a) => a.ID);
      mnozImageOrig.AddRange(EditableContent.GetAllImageOriginals(dataSource));

      foreach (ImageOriginal image in dataSource.SelectAll<ImageOriginal>())
      {
        if (IsNotName(image.Nazev))
          if (image.IsConnected(mnozImageOrig))
            yield return image;
      }
    }

    // True = Jestli je obrázek spojen s produkty nebo s editovatelnými objekty
    bool IsConnected(Mnozina<ImageOriginal> mnozEC) { return !(Kids_Produkty.Length == 0 && Kids_ProduktImages.Length == 0) || mnozEC.Contains(this); }

    // Jestli je název obrázku prázdný nebo jen číslo
    static bool IsNotName(string strNazev) { return strNazev.IsEmptyTrim() || strNazev.Trim().IsPureNumber(); }

    /// <summary>
    /// An existing version with the same absolute URL wins, and its master is returned without any
    /// download. Otherwise a file URI is read from its local path, any other scheme is downloaded,
    /// and the bytes are registered under the file name taken from the URL.
    /// </summary>
    public static ImageOriginal RegisterImageByAbsoluteURL_OnKlient(string strAbsoluteURL, IDataManager dataSource)
    {
      ImageVersion iv = ImageVersion.FindImageVersionForAbsoluteURL(strAbsoluteURL, dataSource);
      if (iv != null)
        return iv.Master;
      
      Uri uri = new Uri(strAbsoluteURL);
      byte[] arrBinary;
      // A file URI is read from disk using its local path. Any other scheme is downloaded
      // over HTTP.
      if (uri.IsFile) arrBinary = File.ReadAllBytes(uri.LocalPath);
      else arrBinary = HttpClient.DownloadBytes(strAbsoluteURL);
      string strImageName = Path.GetFileName(strAbsoluteURL);
      return RegisterImageByDataOnClient(strImageName, arrBinary, dataSource);
    }

    /// <summary>
    /// Returns master.Clone(dataSource) instead of the instance that AddImage produced.
    /// </summary>
    public static ImageOriginal RegisterImageByDataOnClient(string strImageName, byte[] arrBinary, IDataManager dataSource)
    {
      ImageOriginal master = dataSource.AddImage(strImageName, arrBinary);

      return master.Clone(dataSource);
    }

    /// <summary>
    /// Registers or finds the image, then returns the domain-qualified URL of its version at the
    /// original Width and Height, creating that version if needed.
    /// </summary>
    public static string DomestikujImage_OnKlient(string strURL, string strNazev, IDataManager dataSource)
    {
      ImageOriginal master = RegisterImageByAbsoluteURL_OnKlient(strURL, dataSource);
      ImageVersion version = master.FindOrCreateVersion(master.ImageSize);
      return version.AbsoluteURLWithDomain;
    }

    /// <summary>
    /// The version size is BitmapShell.ComputeFitInner of the original size and the given box.
    /// </summary>
    public static ImageVersion RegisterByURLFitInner_OnKlient(string strURL, Size size, IDataManager dataSource)
    {
      ImageOriginal master = RegisterImageByAbsoluteURL_OnKlient(strURL, dataSource);
      return master.FindOrCreateVersion_FitInner_OnKlient(size);
    }

    /// <summary>
    /// Unlike RegisterByURLFitInner_OnKlient, the requested size is used as it is.
    /// </summary>
    public static ImageVersion RegisterByURLExactSize_OnKlient(string strURL, Size size, IDataManager dataSource)
    {
      ImageOriginal master = RegisterImageByAbsoluteURL_OnKlient(strURL, dataSource);
      return master.FindOrCreateVersion(size);
    }

    /// <summary>
    /// For a file URI the local path is passed on, and RegisterImageByAbsoluteURL_OnKlient parses
    /// it again into a Uri.
    /// </summary>
    public static ImageOriginal RegisterImageByUri(Uri uri, IDataManager dataSource)
    {
      if (uri.IsFile)
        return RegisterImageByAbsoluteURL_OnKlient(uri.LocalPath, dataSource);
      return RegisterImageByAbsoluteURL_OnKlient(uri.AbsoluteUri, dataSource);
    }

    /// <summary>
    /// Compares only ID, unlike Equals, which compares every column.
    /// </summary>
    public bool EqualsByID(ImageOriginal other)
    {
      return ID == other.ID;
    }

    /// <summary>
    /// An empty path, returned when no folder was chosen, ends the method before any image is
    /// loaded.
    /// </summary>
    public static void DownloadAllImages(IDataManager dataSource)
    {
      string strPath = SelectDirectory();
      if (strPath.IsEmpty()) return;
      foreach (ImageOriginal image in dataSource.SelectAll<ImageOriginal>())
        image.SaveToLocalDir(strPath);
    }

    /// <summary>
    /// Shows the folder dialog and returns its SelectedPath; DownloadAllImages treats an empty
    /// result as no choice.
    /// </summary>
    internal static string SelectDirectory()
    {
      using (FolderBrowserDialog dlg = new FolderBrowserDialog())
      {
        dlg.ShowDialog();
        return dlg.SelectedPath;
      }
    }

    /// <summary>
    /// strPath serves as the lookup key, the image name and the stored ExternalSourceIdent.
    /// UpdateSmart persists the ident so the next call with the same path finds this image instead
    /// of downloading it again.
    /// </summary>
    public static ImageOriginal RegisterImageExtIdentOnClient(IDataManager dataSource, String strPath)
    {
      ImageOriginal image = FindByExternalSourceIdent(strPath, dataSource);
      if (image != null) return image;

      byte[] arrImageData = HttpClient.GetBytesUniversal(strPath);
      image = dataSource.AddImage(strPath, arrImageData);
      image.ExternalSourceIdent = strPath;
      image.UpdateSmart();
      return image;
    }

    /// <summary>
    /// Chooses the file name and extension and writes the bytes. For example, with Nazev "a/b" and
    /// ID 42 the name becomes "42", because names containing a slash or backslash are replaced by
    /// the ID. The extension comes from the detected image format and is omitted when no format is
    /// recognized.
    /// </summary>
    private void SaveToLocalDir(string strDir)
    {
      String strFileName = Nazev;
      if (strFileName.IsNotEmpty() && (strFileName.Contains('/') || strFileName.Contains('\\')))
        strFileName = null;
      if (strFileName.IsEmpty())
        strFileName = ID.ToStr();

      byte[] arrImageData = GetImageData();

      BitmapShellImageFormat? format1 = BitmapShell.GetImageFormat(arrImageData);
      string strFileExtension = format1 == null ? null : format1.GetValueOrDefault().FileExtension();

      string strFilePath = Path.JoinPaths(strDir, strFileName + strFileExtension);
      File.WriteAllBytes(strFilePath, arrImageData, 2000);
    }

    #endregion

    /// <summary>
    /// RelativeURL joined to the site's WebURL_WithProtocol from DataSource.Status.
    /// </summary>
    public String AbsoluteURL
    {
      get { return Path.MakeWebAbsolutePath(DataSource.Status.WebURL_WithProtocol, RelativeURL); }
    }

    /// <summary>
    /// The relative URLs of all versions joined with a semicolon and two spaces; each read queries
    /// the versions again.
    /// </summary>
    public string ImageVersionsRelativeURL_LF
    {
      get { return ImageVersionsRelativeURL.JoinStrings(";  "); }
    }

    public IEnumerable<string> ImageVersionsRelativeURL
    {
      get { return ImageVersions.Select((a) => a.RelativeURL); }
    }

    public IEnumerable<ImageVersion> ImageVersions
    {
      get { return Kids_ImageVersions; }
    }

    /// <summary>
    /// Built from the Width and Height columns; used as the size of the native version.
    /// </summary>
    public Size ImageSize
    {
      get { return new Size(Width, Height); }
    }

    /// <summary>
    /// Same query as Kids_ImageVersions, rerun on every read.
    /// </summary>
    public virtual ImageVersion[] Versions
    {
      get { return Kids_ImageVersions; }
    }

    /// <summary>
    /// Can create a version when none matches the original size, so each NativeURL property below
    /// may query and write.
    /// </summary>
    public ImageVersion GetNativeVersion()
    {
      return FindOrCreateVersion(ImageSize);
    }

    public virtual string NativeURLForWeb
    {
      get { return GetNativeVersion().URLForWeb; }
    }

    public string NativeURLForWebAbsolute
    {
      get { return GetNativeVersion().URLForWebAbsolute; }
    }

    public string NativeURLForWebAbsoluteWithDomain
    {
      get { return GetNativeVersion().AbsoluteURLWithDomain; }
    }

    /// <summary>
    /// The length check short-circuits, so the CRC of the data is computed only when the sizes
    /// match.
    /// </summary>
    public bool FastDataEquals(byte[] arrImageData)
    {
      return FileSize == arrImageData.Length && CRC == (long) Crc.CalcCrc64(arrImageData);
    }

    /// <summary>
    /// Data that does not match as given is compared again after the upload resize. The recursion
    /// ends as soon as PrepareImageDataForUpload reports no change, which then returns false.
    /// </summary>
    public bool FastDataEqualsForUpload(byte[] arrImageData)
    {
      if (FastDataEquals(arrImageData)) return true;
      bool bChanged;
      byte[] arrImageDataEx = PrepareImageDataForUpload(arrImageData, DataSource, out bChanged);
      return bChanged && FastDataEqualsForUpload(arrImageDataEx); // could be ignored some times, but better is to check, and if not, overwrite it
    }

    /// <summary>
    /// Takes the first version whose nominal or true size matches according to
    /// SizeOrTrueSizeMatches. Only when none exists does it ask DataSource.GetImageVersion to
    /// produce one.
    /// </summary>
    private ImageVersion FindOrCreateVersion(Size size)
    {
      ImageVersion iv = Kids_ImageVersions.FirstOrDefault((a) => a.SizeOrTrueSizeMatches(size));
      if (iv != null) return iv;
      return DataSource.GetImageVersion(this, size, null);
    }

    /// <summary>
    /// Always true for this type.
    /// </summary>
    public override bool IsVolatile
    {
      get { return true; }
    }

    /// <summary>
    /// Deletion is handed to DataSource.DeleteImageOriginal instead of the base behaviour.
    /// </summary>
    public override void Delete()
    {
      DataSource.DeleteImageOriginal(this);
    }
    
    /// <summary>
    /// Set by NotifyUpdateBeforeOnServer to the group name of the stored row, or null when no
    /// stored row is found.
    /// </summary>
    public string OldGroupName;

    /// <summary>
    /// Reads the stored copy through Status by ID before the update overwrites it, so the old
    /// GroupName stays available after the update.
    /// </summary>
    public override void NotifyUpdateBeforeOnServer()
    {
      OldGroupName = null;
      ImageOriginal master = DataSource.Status.Get_ImageOriginal_ByID(ID);
      if (master != null)
        OldGroupName = master.GroupName;
    }

    /// <summary>
    /// The stored value is read before base.Update, because afterwards it would already hold the
    /// new group. The ImageVersion cache is reset only when the data source is a DataManagerCached.
    /// </summary>
    public override void Update()
    {
      var dsc = DataSource as DataManagerCached;
      var old = StoredValue();
      bool bChangingGroup = dsc != null && old != null && GroupName != old.GroupName;
      base.Update();
      if (bChangingGroup)
        dsc.Reset<ImageVersion>();
    }

    /// <summary>
    /// Wraps UpdateRaw in the before and after notifications, so OldGroupName is filled before the
    /// row changes.
    /// </summary>
    public void UpdateDataExObjectOnServer()
    {
      NotifyUpdateBeforeOnServer();
      UpdateRaw();
      NotifyUpdateAfterOnServer();
    }

    /// <summary>
    /// Maps the box to a size with BitmapShell.ComputeFitInner of the original size, then finds or
    /// creates the version of that size.
    /// </summary>
    public ImageVersion FindOrCreateVersion_FitInner_OnKlient(Size sizeOuterBox)
    {
      Size size = BitmapShell.ComputeFitInner(ImageSize, sizeOuterBox);
      return FindOrCreateVersion(size);
    }

    /// <summary>
    /// Same as the fit-inner variant, but the size comes from BitmapShell.ComputeFitBig.
    /// </summary>
    public ImageVersion FindOrCreateVersion_FitBig_OnKlient(Size sizeOuterBox)
    {
      Size size = BitmapShell.ComputeFitBig(ImageSize, sizeOuterBox);
      return FindOrCreateVersion(size);
    }

    /// <summary>
    /// Returns the first version, in Versions order, whose nominal or true width and height both
    /// equal the requested size; null when none matches, and nothing is created.
    /// </summary>
    public ImageVersion FindVersionBySize(Size size)
    {
      foreach (ImageVersion version in Versions)
      {
        // Precization is here 2012-09-12, because it must works with several already downloaded versions
        // with size dimensions important.
        if ((version.Width == size.Width && version.Height == size.Height) ||
          (version.TrueWidth == size.Width && version.TrueHeight == size.Height))
          return version;
      }
      return null;
    }

    /// <summary>
    /// Every call fetches the bytes from the data source again; CreateBitmap and SaveToLocalDir
    /// rely on it.
    /// </summary>
    public byte[] GetImageData()
    {
      return DataSource.GetImageData(this);
    }

  }
}
