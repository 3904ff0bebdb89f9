/*
 * Maps ImageVersions rows between SqlDataReader, name/value setters, dictionaries and
 * semicolon-separated text, all using the same twelve columns. The only difference is that
 * SaveToDict writes ID only on request. Master resolves MasterID to an ImageOriginal, and
 * Kids_EditableContentToImageVersion finds link rows by this ID. Static helpers build /img/
 * relative URLs from the bytes of an ID, and map URLs back to a record or ID: first by exact
 * RelativeURL match, then by decoding a numeric /img/ path. The URL properties derive from
 * RelativeURL through GetAbsoluteURLWithoutDomain and DataSource.Status, and Delete hands the
 * object to the data source.
 */
using System;
using FentaNex.Sys;
using FentaNex.Drawing;
using FentaNex.Text;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Třída reprezentující obrázek, který je nebo není slave
    /// </summary>
    public partial class ImageVersion : BaseDataObjectEx<ImageVersion>
    {
        /// <summary>
        /// The same table name is also hard-coded in the SQL text of RelativeURLExistsInDB.
        /// </summary>
        public const string TABLE_NAME = "ImageVersions";
        public override string DBTableName { get { return TABLE_NAME; } }

        /// <summary>
        /// Načti data ze čtecí data connection
        /// </summary>
        /// <param name="rd"></param>
        public override void ReadFrom(SqlDataReader rd)
        {
            // Each column is read by name, so the order of these lines does not matter.
            // ReadFromFinish is called only after all twelve fields have been assigned.
            this.CRC = rd.GetInt64("CRC");
            this.FileSize = rd.GetInt64("FileSize");
            this.Height = rd.GetInt32("Height");
            this.ID = rd.GetInt32("ID");
            this.LastConsistencyCheck = rd.GetDateTime("LastConsistencyCheck");
            this.MasterID = rd.GetInt32("MasterID");
            this.Nazev = rd.GetString("Nazev");
            this.OldRelativeURL = rd.GetString("OldRelativeURL");
            this.RelativeURL = rd.GetString("RelativeURL");
            this.TrueHeight = rd.GetInt32("TrueHeight");
            this.TrueWidth = rd.GetInt32("TrueWidth");
            this.Width = rd.GetInt32("Width");
            this.ReadFromFinish();
        }

        /// <summary>
        /// Names that are not in the switch are ignored without error. A number that fails to
        /// convert becomes 0, and a non-string value given for a string field becomes null through
        /// "as". Dates are parsed with en-US culture here, but SetImportValue uses cs-CZ.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "CRC":
                    this.CRC = objValue.ToLongOrDefault(0);
                    break;
                case "FileSize":
                    this.FileSize = objValue.ToLongOrDefault(0);
                    break;
                case "Height":
                    this.Height = objValue.ToIntOrDefault(0);
                    break;
                case "ID":
                    this.ID = objValue.ToIntOrDefault(0);
                    break;
                case "LastConsistencyCheck":
                    this.LastConsistencyCheck = objValue.ToDateTimeOrDefault(FentaNex.Sys.Globalization.Culture.enUS);
                    break;
                case "MasterID":
                    this.MasterID = objValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    this.Nazev = objValue as string;
                    break;
                case "OldRelativeURL":
                    this.OldRelativeURL = objValue as string;
                    break;
                case "RelativeURL":
                    this.RelativeURL = objValue as string;
                    break;
                case "TrueHeight":
                    this.TrueHeight = objValue.ToIntOrDefault(0);
                    break;
                case "TrueWidth":
                    this.TrueWidth = objValue.ToIntOrDefault(0);
                    break;
                case "Width":
                    this.Width = objValue.ToIntOrDefault(0);
                    break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["CRC"] = CRC;
            dict["FileSize"] = FileSize;
            dict["Height"] = Height;
            dict["LastConsistencyCheck"] = LastConsistencyCheck;
            // A MasterID of 0 means no master, because the Master setter stores 0 for null.
            // MasterID is the only integer passed through NullifyZero before it is stored.
            dict["MasterID"] = MasterID.NullifyZero(true);
            dict["Nazev"] = Nazev;
            dict["OldRelativeURL"] = OldRelativeURL;
            dict["RelativeURL"] = RelativeURL;
            dict["TrueHeight"] = TrueHeight;
            dict["TrueWidth"] = TrueWidth;
            dict["Width"] = Width;
            // ID is written last and only when bSaveID is true; otherwise the dictionary gets no
            // ID key at all.
            if (bSaveID) { dict["ID"] = ID; }
        }

        /// <summary>
        /// Writes raw reader columns in the exact order of SqlToTextBuilderHeader, so adding or
        /// moving a column means changing both places.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddLong(rd["CRC"], sb);
            Utils.AddLong(rd["FileSize"], sb);
            Utils.AddInt(rd["Height"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddDateTime(rd["LastConsistencyCheck"], sb);
            Utils.AddInt(rd["MasterID"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddString(rd["OldRelativeURL"], sb);
            Utils.AddString(rd["RelativeURL"], sb);
            Utils.AddInt(rd["TrueHeight"], sb);
            Utils.AddInt(rd["TrueWidth"], sb);
            Utils.AddInt(rd["Width"], sb);
        }

        /// <summary>
        /// The header and DATA_MEMBER_NAMES list the columns in the same alphabetical order as
        /// SqlToTextBuilder.
        /// </summary>
        public const string SqlToTextBuilderHeader = "CRC;FileSize;Height;ID;LastConsistencyCheck;MasterID;Nazev;OldRelativeURL;RelativeURL;TrueHeight;TrueWidth;Width";

        /// <summary>
        /// Reverses the text export. Strings go through Utils.ToStringFromExport, dates are parsed
        /// with cs-CZ culture, numbers that fail to parse become 0, and unknown names are ignored.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "CRC":
                    this.CRC = strValue.ToLongOrDefault(0);
                    break;
                case "FileSize":
                    this.FileSize = strValue.ToLongOrDefault(0);
                    break;
                case "Height":
                    this.Height = strValue.ToIntOrDefault(0);
                    break;
                case "ID":
                    this.ID = strValue.ToIntOrDefault(0);
                    break;
                case "LastConsistencyCheck":
                    this.LastConsistencyCheck = strValue.ToDateTimeOrDefault(FentaNex.Sys.Globalization.Culture.csCZ);
                    break;
                case "MasterID":
                    this.MasterID = strValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    Nazev = Utils.ToStringFromExport(strValue);
                    break;
                case "OldRelativeURL":
                    OldRelativeURL = Utils.ToStringFromExport(strValue);
                    break;
                case "RelativeURL":
                    RelativeURL = Utils.ToStringFromExport(strValue);
                    break;
                case "TrueHeight":
                    this.TrueHeight = strValue.ToIntOrDefault(0);
                    break;
                case "TrueWidth":
                    this.TrueWidth = strValue.ToIntOrDefault(0);
                    break;
                case "Width":
                    this.Width = strValue.ToIntOrDefault(0);
                    break;
            }
        }

        public override string[] DataMemberNames
        {
            get { return DATA_MEMBER_NAMES; }
        }

        /// <summary>
        /// This single static array is returned by DataMemberNames for every instance.
        /// </summary>
        static public string[] DATA_MEMBER_NAMES = new string[]{
  "CRC",
  "FileSize",
  "Height",
  "ID",
  "LastConsistencyCheck",
  "MasterID",
  "Nazev",
  "OldRelativeURL",
  "RelativeURL",
  "TrueHeight",
  "TrueWidth",
  "Width"
     };

        public virtual long CRC { get; set; }

        public virtual long FileSize { get; set; }

        public virtual int Height { get; set; }

        public virtual DateTime LastConsistencyCheck { get; set; }

        /// <summary>
        /// 0 stands for "no master"; the Master getter turns this ID back into an object on each
        /// read.
        /// </summary>
        public virtual int MasterID { get; set; }

        protected string _strNazev;

        public virtual string Nazev
        {
            get { return _strNazev; }
            set
            {
                // The check runs on every assignment, including from ReadFrom, SetValue,
                // SetImportValue, CopyTo and the constructor, and tests against Nazev_MaxLength
                // (500).
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }
        public const int Nazev_MaxLength = 500;

        public virtual string OldRelativeURL { get; set; }

        protected string _strRelativeURL;

        public virtual string RelativeURL
        {
            get { return _strRelativeURL; }
            set
            {
                // The limit is 250 characters. CreateRelativeURL cuts its result to 180 characters
                // before adding the extension, so generated URLs stay under this limit only if the
                // extension is short.
                Utils__.CheckLength(value, "RelativeURL", RelativeURL_MaxLength);
                _strRelativeURL = value;
            }
        }
        public const int RelativeURL_MaxLength = 250;

        public virtual int TrueHeight { get; set; }

        public virtual int TrueWidth { get; set; }

        public virtual int Width { get; set; }

        public virtual ImageOriginal Master
        {
            // The getter calls SelectByID on every read, and the setter keeps only the ID of the
            // master, or 0 when it is given null.
            get { return DataSource.SelectByID<ImageOriginal>(this.MasterID); }
            set { MasterID = value?.ID ?? 0; }
        }

        public virtual EditableContentToImageVersion[] Kids_EditableContentToImageVersion
        {
            // A version that has not been saved (ID ≤ 0) gets an empty array without a query.
            // Otherwise link rows are selected where ImageVersionID equals this ID.
            get { return ID > 0 ? DataSource.SelectWhereArray<EditableContentToImageVersion, int>("ImageVersionID", ID, delegate (EditableContentToImageVersion a) { return a.ImageVersionID; }) : new EditableContentToImageVersion[0]; }
        }

        protected override bool IsEmptyRaw
        {
            get
            {
                // The result is true only when every data field except ID is empty, so an object
                // that has only its ID set still counts as empty.
                return
                    FentaNex.Sys.IntExt.IsEmpty(CRC) &&
                    FentaNex.Sys.IntExt.IsEmpty(FileSize) &&
                    FentaNex.Sys.IntExt.IsEmpty(Height) &&
                    FentaNex.Sys.DateTimeExtension.IsEmpty(LastConsistencyCheck) &&
                    FentaNex.Sys.IntExt.IsEmpty(MasterID) &&
                    FentaNex.Sys.String_Extensions.IsEmpty(Nazev) &&
                    FentaNex.Sys.String_Extensions.IsEmpty(OldRelativeURL) &&
                    FentaNex.Sys.String_Extensions.IsEmpty(RelativeURL) &&
                    FentaNex.Sys.IntExt.IsEmpty(TrueHeight) &&
                    FentaNex.Sys.IntExt.IsEmpty(TrueWidth) &&
                    FentaNex.Sys.IntExt.IsEmpty(Width);
            }
        }

        public override void CopyTo(ImageVersion a)
        {
            // CopyToEx copies the base state first, then every field including ID is copied. Nazev
            // and RelativeURL go through their length-checking setters on the target.
            CopyToEx(a);
            a.CRC = CRC;
            a.FileSize = FileSize;
            a.Height = Height;
            a.ID = ID;
            a.LastConsistencyCheck = LastConsistencyCheck;
            a.MasterID = MasterID;
            a.Nazev = Nazev;
            a.OldRelativeURL = OldRelativeURL;
            a.RelativeURL = RelativeURL;
            a.TrueHeight = TrueHeight;
            a.TrueWidth = TrueWidth;
            a.Width = Width;
        }

        public override bool Equals(ImageVersion b) => EqualsDataEx(b);

        /// <summary>
        /// Equality tests all data fields. Foreign keys included.
        /// </summary>
        public override bool EqualsDataEx(ImageVersion b)
        {
            // Base state is compared through EqualsEx before any field. Fields are then compared
            // one by one, stopping at the first mismatch, and the three strings use EqualsNotNull.
            if (b == null)
            { return false; }
            if (!EqualsEx(b))
            { return false; }
            if (!(CRC == b.CRC))
            { return false; }
            if (!(FileSize == b.FileSize))
            { return false; }
            if (!(Height == b.Height))
            { return false; }
            if (!(ID == b.ID))
            { return false; }
            if (LastConsistencyCheck != b.LastConsistencyCheck)
            { return false; }
            if (!(MasterID == b.MasterID))
            { return false; }
            if (!(FentaNex.Sys.String_Extensions.EqualsNotNull(Nazev, b.Nazev)))
            { return false; }
            if (!(FentaNex.Sys.String_Extensions.EqualsNotNull(OldRelativeURL, b.OldRelativeURL)))
            { return false; }
            if (!(FentaNex.Sys.String_Extensions.EqualsNotNull(RelativeURL, b.RelativeURL)))
            { return false; }
            if (!(TrueHeight == b.TrueHeight))
            { return false; }
            if (!(TrueWidth == b.TrueWidth))
            { return false; }
            if (!(Width == b.Width))
            { return false; }
            return true;
        }
        #region Extension methods

        public static int GetImageQuality(int nWidth, int nHeight)
        {
            // The area is multiplied in long so that large sizes do not overflow int: for example,
            // 50,000 × 50,000 = 2,500,000,000.
            long kuli = (long)nWidth * nHeight;
            if (kuli <= 100000) return 80;

            if (kuli <= 1000000) return 80;
            return 80;
        }


        /// <summary>
        /// Vytvoří a vrátí URL pro relativní URLCesta pro dané ID a název obrázku
        /// </summary>
        /// <param name="nID">ID používané pro umístění do virtuálního adresáře</param>
        /// <param name="strNazev">Název obrázku</param>
        /// <param name="arrImageData">Data obrázku</param>
        public static string CreateRelativeURL(int nID, string strNazev, byte[] arrImageData)
        {
            // The extension comes from the image bytes themselves. If the format is not
            // recognized, "?." makes it null, and appending null in C# adds nothing, so the URL
            // has no extension.
            string strPripona = FentaNex.Drawing.BitmapShell.GetImageFormat(arrImageData)?.FileExtension();
            return CreateRelativeURL(nID, strNazev, strPripona);
        }

        public static string CreateRelativeURL(int nID, string strNazev, FentaNex.Drawing.BitmapShellImageFormat imageFormat)
        {
            var strPripona = imageFormat.FileExtension();
            return CreateRelativeURL(nID, strNazev, strPripona);
        }

        /// <summary>
        /// Example with nID 300 and no name: 300 is 0x12C, so CreateNumDir gives directory "1/" and
        /// file "44", joined under "/img/". A non-empty name replaces only the numeric file part,
        /// with its URL-safe form, and the numeric directories stay. The 180-character cut happens
        /// before the extension is appended, so the extension is never cut off.
        /// </summary>
        public static string CreateRelativeURL(int nID, string strNazev, string strPripona)
        {
            CreateNumDir((uint)nID, out string strDir, out string strFileName);
            if (strNazev.IsNotEmpty()) { strFileName = FentaNex.IO.Path.ConvertToValidURL(strNazev); }
            string strResult = FentaNex.IO.Path.JoinPathsAll("/img/", strDir, strFileName);
            if (strResult.Length > 180) strResult = strResult.Substring(0, 180);
            return strResult + strPripona;
        }

        private static void CreateNumDir(uint nID, out string strDir, out string strFileName)
        {
            // Splits the 32-bit ID into bytes from lowest to highest. The lowest byte is always
            // the file name; higher bytes become directories only when they are not zero. For
            // example, 66051 (0x010203) gives "1/2/" and "3", while 65539 (0x010003) gives "1/"
            // and "3" because the zero middle byte is dropped.
            uint uiLastByte = nID & 0x000000ff;
            nID >>= 8;
            uint uiPrevLastByte = nID & 0x000000ff;
            nID >>= 8;
            uint uiTriLastByte = nID & 0x000000ff;
            nID >>= 8;
            uint uiQuadLastByte = nID & 0x000000ff;

            strDir = "";
            if (uiQuadLastByte != 0)
            { strDir = strDir + uiQuadLastByte.ToString() + "/"; }
            if (uiTriLastByte != 0)
            { strDir = strDir + uiTriLastByte.ToString() + "/"; }
            if (uiPrevLastByte != 0)
            { strDir = strDir + uiPrevLastByte.ToString() + "/"; }
            strFileName = uiLastByte.ToString();
        }

        /// <summary>
        /// Pokud najde totožné relativeURL, smaže všechny stejně
        /// pojmenované.
        /// </summary>
        public static void Cisteni(IDataManager dataSource)
        {
            // The group key is lower-cased, so addresses that differ only in case count as
            // clashes. A version with no RelativeURL is skipped.
            FentaNex.Collections.Generic.MultiDictionary<string, ImageVersion> collect = new FentaNex.Collections.Generic.MultiDictionary<string, ImageVersion>();
            foreach (ImageVersion v in dataSource.SelectAll<ImageVersion>())
            {
                if (v.RelativeURL == null) { continue; }
                collect.Add(v.RelativeURL.ToLower(), v);
            }

            FentaNex.Collections.Generic.SafeDictionary<string, ImageVersion[]> resultSorted = collect.ToSafeDictionaryValuesToArrays();

            foreach (ImageVersion[] skupina in resultSorted.Values)
            {
                // A group with one member is a unique address and is kept. In a group of two or
                // more, every member is removed, and none is kept as the survivor.
                if (skupina.Length > 1)
                {
                    foreach (ImageVersion v in skupina)
                    {
                        // Delete passes each version to DataSource.DeleteImageVersion.
                        v.Delete();
                    }
                }
            }
        }

        #endregion

        #region Extension properties

        public bool JeMoznoPrejmenovat
        {
            get { return GetJeMoznoPrejmenovat(); }
        }

        public virtual string AbsoluteURLWithDomain
        {
            get { return GetAbsoluteURLWithDomain(); }
        }

        public string AbsoluteURLWithoutDomain
        {
            get { return GetAbsoluteURLWithoutDomain(); }
        }

        public virtual string URLForWeb
        {
            // URLWithoutDomain, which has forward slashes and a leading "/", is the form passed to
            // Status for web addresses.
            get { return DataSource.Status.GetURLForWeb(URLWithoutDomain); }
        }

        public virtual string URLForWebAbsolute
        {
            get { return DataSource.Status.GetURLForWebAbsolute(URLWithoutDomain); }
        }

        public string URLForMailAbsolute
        {
            get { return GetURLForMailAbsolute(); }
        }

        public string URLWithDomain
        {
            get { return AbsoluteURLWithDomain; }
        }

        public string URLWithoutDomain
        {
            get { return AbsoluteURLWithoutDomain; }
        }

        /// <summary>
        /// Najde souvisící obrázek podle relativní URL pro člověka
        /// </summary>
        /// <param name="strRelativeURL"></param>
        public static ImageVersion FindByRelativeURL(string strRelativeURL, IDataManager dataSource)
            => dataSource.SelectWhereFirst<ImageVersion, string>("RelativeURL", strRelativeURL, (a) => a.RelativeURL);

        /// <summary>
        /// Otestuje podle přesné shody řetezce z URL zda existuje relativní URL v databazi
        /// </summary>
        public static bool RelativeURLExistsInDB(SQLConnection connection, string strRelativeURL)
        {
            // Matches the value exactly through the parameter @p1. The first row returned gives
            // the count, and the exception is reached only if the query returns no row.
            string strCom = "SELECT Count(*) FROM ImageVersions" +
            " WHERE RelativeURL = @p1";
            FentaNex.Collections.Generic.SafeDictionary<string, object> connectionParams = new FentaNex.Collections.Generic.SafeDictionary<string, object>()
            {
                { "p1", strRelativeURL }
            };

            foreach (SqlDataReader rd in connection.Select(strCom, connectionParams))
            {
                var size = rd.GetInt32(0);
                return size > 0;
            }

            throw new Exception("Nespecifikovaná chyba v RelativeURLExistsInDB()");
        }

        public static ImageVersion FindByRelativeURLSpec(string strURL, IDataManager dataSource)
        {
            // Turns a URL under imgvar into its stored backslash form. For example,
            // "/imgvar/x/3/a.jpg" becomes "imgvar/x/3/a.jpg" and then "imgvar\x\3\a.jpg". Any
            // other URL is looked up unchanged.
            if (strURL == null) { return null; }
            if (strURL.StartsWith("/imgvar/")) { strURL = strURL.Substring(1); }
            if (strURL.StartsWith("imgvar/")) { strURL = strURL.Replace('/', '\\'); }
            return ImageVersion.FindByRelativeURL(strURL, dataSource);
        } // FindByRelativeURLSpec

        /// <summary>
        /// Získá ImageVersion pro URL v abstraktním smyslu.
        /// - Např pro zadaná...
        /// 
        ///     /img/02my183/vizawi1.jpg
        /// -> najde jak to je ve skutečném relativeURL virutálního adresáře
        ///  - /imgvar/02my181/x/3/vizawi1.jpg
        /// </summary>
        /// <param name="strAbsoluteURL"></param>
        /// <returns></returns>
        public static ImageVersion FindImageVersionForAbsoluteURL(string strAbsoluteURL, IDataManager dataSource)
        {
            int? id = FindImageVersionIDForAbsoluteURL_X(strAbsoluteURL, dataSource);
            return dataSource.Status.Get_ImageVersion_ByID(id);
        }

        /// <summary>
        /// Získá ImageVersion.ID pro URL v abstraktním smyslu.
        /// - Např pro zadaná...
        /// 
        ///     /img/02my183/vizawi1.jpg
        /// -> najde jak to je ve skutečném relativeURL virutálního adresáře
        ///  - /imgvar/02my181/x/3/vizawi1.jpg
        /// </summary>
        /// <param name="strAbsoluteURL"></param>
        /// <returns></returns>
        public static int? FindImageVersionIDForAbsoluteURL_X(string strAbsoluteURL, IDataManager dataSource)
        {
            // An exact RelativeURL match wins. The numeric decoding below is used only when no
            // stored URL matches.
            string strURL = ToLookupURL(strAbsoluteURL); //   Path url + relative URL + bez parametru 
            ImageVersion rec = FindByRelativeURL(strURL, dataSource);
            if (rec != null) { return rec.ID; }
            //
            // Pokud to je url /img/02my183/vizawi1.jpg
            //
            if (strURL.IndexOf("/img/") < 0) { return null; }
            string strFileName = FentaNex.IO.Path.GetFileName(strURL);
            // A file name like "112" is only the lowest byte of the ID, so the numeric directory
            // parts built by CreateNumDir are combined with it to rebuild the whole ID (exact unless
            // CreateNumDir left out a zero byte between non-zero ones).
            if (Int32.TryParse(strFileName, out int id))
            {
                // Every segment after "/img/", including the last one, must be a number from 0 to
                // 255. For example, "/img/1/2/3" gives ((1 << 8 | 2) << 8) | 3 = 66051. The
                // decoded ID is returned without checking that such a record exists.
                string[] arrParts = strURL.Substring(strURL.IndexOf("/img/") + 5).Split('/');
                long nFull = 0;
                foreach (string strPart in arrParts)
                {
                    if (!Int32.TryParse(strPart, out int nPart) || nPart < 0 || nPart > 255) { return null; }
                    nFull = (nFull << 8) | (uint)nPart;
                }
                return (int)nFull;
            }
            return null;
        } // FindImageVersionForAbsoluteURL(/img/)

        internal static string ToLookupURL(string strAbsURL)
        {
            string strURL = FentaNex.IO.Path.GetURLRightPartWithoutParams(strAbsURL);
            // Example: "/imgvar/x/3/a.jpg" becomes "imgvar\x\3\a.jpg", the same form
            // FindByRelativeURLSpec builds. URLs outside /imgvar/ are returned as they are.
            if (strURL.StartsWith("/imgvar/")) { return strURL.Substring(1).Replace('/', '\\'); }
            return strURL;
        }

        #region Logic: DB consistency

        #region Insert/Update functions

        public override void Insert()
        {
            base.Insert();
        }

        public override void Update()
        {
            base.Update();
        }
        #endregion

        //
        // Delete
        //
        public override void Delete()
        {
            // Removal does not go through the base class; DataSource.DeleteImageVersion does it.
            DataSource.DeleteImageVersion(this);
        }

        #endregion

        #region Constructors, static factory
        /// <summary>
        /// Create
        /// </summary>
        static public ImageVersion Create(IDataManager dataSource) => new ImageVersion(dataSource);
        /// <summary>
        /// Create with others
        /// </summary>
        static public ImageVersion Create(ImageOriginal masterImage, System.Drawing.Size size, string strNazev) => new ImageVersion(masterImage, size, strNazev);

        public ImageVersion(IDataManager dataSource) : base(dataSource) { }

        /// <summary>
        /// Create with others
        /// </summary>
        protected ImageVersion(ImageOriginal masterImage, System.Drawing.Size size, string strNazev) : base(masterImage.DataSource)
        {
            // masterImage must not be null, because its DataSource is already read in the base
            // call. Master stores its ID, so the master needs a saved ID for the link to be
            // non-zero. The size fills Width and Height only; TrueWidth and TrueHeight stay 0.
            this.Master = masterImage;
            this.Width = size.Width;
            this.Height = size.Height;
            this.Nazev = strNazev;
        }
        #endregion

        public bool GetJeMoznoPrejmenovat()
        {
            // Renaming is allowed when there is no URL, when the file part is empty, when the URL
            // is stored under imgvar, or when the file part is a plain number as CreateRelativeURL
            // produces by default. For example, "/img/1/44.jpg" gives "44", which returns true,
            // while "/img/1/photo.jpg" returns false.
            if (RelativeURL.IsEmpty()) { return true; }
            string strNameWithoutExtension = FentaNex.IO.Path.GetFileNameWithoutExtension(RelativeURL);

            if (strNameWithoutExtension.IsEmpty() ||
                    RelativeURL.StartsWith("imgvar"))
            { return true; }

            return Ut.Text.IsPureInt(strNameWithoutExtension);
        }

        public string GetAbsoluteURLWithDomain() => FentaNex.IO.Path.JoinPaths(DataSource.Status.WebURL_WithProtocol, AbsoluteURLWithoutDomain);

        public string GetAbsoluteURLWithoutDomain()
        {
            // null stays null. For example, "imgvar\x\a.jpg" becomes "/imgvar/x/a.jpg":
            // backslashes are turned into slashes and a leading slash is added when it is missing.
            string strResult = RelativeURL;
            if (strResult == null) { return strResult; }
            strResult = strResult.Replace("\\", "/");
            if (strResult != null && !strResult.StartsWith("/")) { strResult = "/" + strResult; }
            return strResult;
        }

        public bool SizeOrTrueSizeMatches(System.Drawing.Size size)
        {
            // Either pair can match. For example, with Width×Height 800×600 and
            // TrueWidth×TrueHeight 800×533, both 800×600 and 800×533 return true.
            if (Width == size.Width && Height == size.Height) { return true; }
            if (TrueWidth == size.Width && TrueHeight == size.Height) { return true; }
            return false;
        }

        private string GetURLForMailAbsolute()
        {
            string strURL = URLForWebAbsolute;
            // A protocol-relative address such as "//host/img/1/44.jpg" gets "http:" in front, so
            // a mail message carries a full address.
            if (strURL.StartsWith("//"))
            { return "http:" + strURL; }
            return strURL;
        }

        public string GetUrlForWeb(bool absolute)
        {
            if (absolute) { return URLForWebAbsolute; }
            return URLForWeb;
        }
        #endregion
    }
}
