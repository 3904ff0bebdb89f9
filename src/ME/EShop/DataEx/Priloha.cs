/*
 * Persists an attachment: a row in Prilohy with a mime type and a link to a Url row, plus file
 * bytes kept apart through the data manager's file-data calls, keyed by table name and ID. Rows
 * come in through ReadFrom, SetValue or SetImportValue and go out through SaveToDict and
 * SqlToTextBuilder, all over the same six columns. Insert, Update and Delete keep the Url, the
 * language versions, the stored bytes and the fulltext index in step with the row. Static helpers
 * build attachment URLs, find attachments by URL or external ident, and create them from bytes or
 * from a file or web source. The instance also acts as the default-language version of itself.
 */
namespace ME.EShop.DataEx {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Windows.Forms;

    using FentaNex.Net;
    using FentaNex.Sys;
    using FentaNex.Data.Sql;
    using FentaNex.Text;
    using FentaNex.Collections.Generic;
    using FentaNex.IO;
    using FentaNex.Windows.Forms;
    using FentaNex.Windows.Forms.DataGrid;
    using FentaNex.Data;
    using FentaNex.FileFormat.Html;

    using ME.EShop.Common;
    using Ut = ME.Ut;

    public partial class Priloha : BaseDataObjectEx<Priloha>, IUrlOld, IHasID, IPrilohaLangSpecData, ILangObjectUrl, IComboMasterLang<Priloha> {
        /// <summary>
        /// TABLE_NAME is also the key given to LoadFileData, SaveFileData and RemoveFileData.
        /// Changing it makes those calls use a different key from the one that existing bytes were
        /// saved under.
        /// </summary>
        public const string TABLE_NAME = "Prilohy";
        /// <summary>
        /// The column order here matches DATA_MEMBER_NAMES and the order in which SqlToTextBuilder
        /// writes values, so the three must change together.
        /// </summary>
        public const string SqlToTextBuilderHeader = "ExternalSourceIdent;ID;MimeTypeID;NoDefaultLanguageVersion;Popis;UrlID";
        public const string IDENT = "Prilohy";

        public static string[] DATA_MEMBER_NAMES = new string[] { "ExternalSourceIdent", "ID", "MimeTypeID", "NoDefaultLanguageVersion", "Popis", "UrlID" };

        /// <summary>
        /// Set once LoadDataIfNeeded has fetched the bytes, so later calls return Data without
        /// another fetch. Nothing in this class resets it, so bytes saved later are not fetched
        /// again.
        /// </summary>
        private bool bLoaded = false;

        public Priloha(IDataManager dataSource) : base(dataSource) {
        }
        
        #region Overrides
        public override string DBTableName {
            get { return TABLE_NAME; }
        }

        /// <summary>
        /// Reads the six columns by name and then calls ReadFromFinish. The file bytes are not part
        /// of the row and stay unloaded until LoadDataIfNeeded runs.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd) {
				this.ExternalSourceIdent = rd.GetString("ExternalSourceIdent");
				this.ID = rd.GetInt32("ID");
				this.MimeTypeID = rd.GetInt32("MimeTypeID");
				this.NoDefaultLanguageVersion = rd.GetBool("NoDefaultLanguageVersion");
				this.Popis = rd.GetString("Popis");
				this.UrlID = rd.GetInt32("UrlID");
            ReadFromFinish();
        }

		/// <summary>
		/// Assigns one column from an untyped value. Integer and bool columns go through
		/// ToIntOrDefault and ToBoolOrDefault, strings through an as-cast, and a name that matches
		/// no case is ignored.
		/// </summary>
		public override void SetValue(string strName, object objValue) {
			switch (strName) {
			case "ExternalSourceIdent": this.ExternalSourceIdent = objValue as string; break;
			case "ID": this.ID = objValue.ToIntOrDefault(); break;
			case "MimeTypeID": this.MimeTypeID = objValue.ToIntOrDefault(); break;
			case "NoDefaultLanguageVersion": this.NoDefaultLanguageVersion = objValue.ToBoolOrDefault(); break;
			case "Popis": this.Popis = objValue as string; break;
			case "UrlID": this.UrlID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Fills the column dictionary used for writes. The two foreign keys pass through
		/// NullifyZero, and ID goes in only when bSaveID asks for it.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
			dict["ExternalSourceIdent"] = this.ExternalSourceIdent;
			dict["MimeTypeID"] = this.MimeTypeID.NullifyZero(true);
			dict["NoDefaultLanguageVersion"] = this.NoDefaultLanguageVersion;
			dict["Popis"] = this.Popis;
			dict["UrlID"] = this.UrlID.NullifyZero(true);
			if (bSaveID) dict["ID"] = this.ID;
		}

        /// <summary>
        /// Insert accepts only a new row (ID 0). When no Url is linked, one of type Priloha is
        /// created in the current language before the row goes in. The bytes are saved after
        /// InsertRaw because SaveData stores them under this.ID, and a null Data skips the file
        /// write.
        /// </summary>
        public override void Insert() {
            if (this.ID != 0) throw new Exception("Vnitřní chyba: Priloha.Insert() - ID is not null");
            if (this.Url == null) this.Url = Url.CreateUrlFromNazev(this.URL, this.DataSource.Status.CurrentLanguage, UrlType.EType.Priloha, this.DataSource);
            this.DataSource.InsertRaw<Priloha>(this);
            if (this.Data != null) SaveData();
            UpdateFulltext();
        }

        public override void Update() {
            this.DataSource.UpdateRaw<Priloha>(this);
            UpdateFulltext();
        }

        /// <summary>
        /// Fulltext entries are refreshed only when the data manager runs at the server; elsewhere
        /// Insert and Update leave the index as it is.
        /// </summary>
        public virtual void UpdateFulltext() {
            if (this.DataSource.RunsAtServer) FulltextWordLocation.UpdatePriloha(this);
        }

        /// <summary>
        /// Each foreach throws on its first element, so any linked menu item or page blocks
        /// deletion with a message naming it. Nothing is removed before both checks pass.
        /// </summary>
        public override void Delete() {
            foreach (MenuItem menuItem in this.Kids_MenuItems) {
                throw new ExceptionMessage("Přílohu nelze smazat - je navázaná na menu:\n" + menuItem.ErrIdent);
            }
            foreach (PagePriloha pagePriloha in this.Kids_PagesPrilohy) {
                throw new ExceptionMessage("Přílohu nelze smazat - je navázaná na stránku:\n" + pagePriloha.Page.Nazev + " (" + pagePriloha.Page.Url.AbsoluteURL + ")");
            }
            // Language versions are removed first, each through its own DeleteSmart, before the
            // attachment row itself.
            foreach (PrilohaLangSpec langSpec in this.Kids_PrilohaLangSpec) langSpec.DeleteSmart();
            Url url = this.Url;
            // The ID is captured because it is set to 0 right after DeleteRaw, and DeleteData
            // still needs it. The Url is removed only after the row that points to it through
            // UrlID.
            int nID = this.ID;
            this.DataSource.DeleteRaw<Priloha>(this);
            this.ID = 0;
            if (url != null) url.Delete();
            DeleteData(nID);
        }
        #endregion

        #region Import/Export
        /// <summary>
        /// Appends the six columns of the current reader row in SqlToTextBuilderHeader order, each
        /// through the writer for its type.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
				Utils.AddString(rd["ExternalSourceIdent"], sb);
				Utils.AddInt(rd["ID"], sb);
				Utils.AddInt(rd["MimeTypeID"], sb);
				Utils.AddBool(rd["NoDefaultLanguageVersion"], sb);
				Utils.AddString(rd["Popis"], sb);
				Utils.AddInt(rd["UrlID"], sb);
        }
		
		/// <summary>
		/// Counterpart of SqlToTextBuilder for one exported value: strings go through
		/// ToStringFromExport, numbers and flags through the OrDefault converters, and unknown
		/// names are skipped.
		/// </summary>
		public override void SetImportValue(string strName, string strValue) {
		    switch (strName) {
			case "ExternalSourceIdent": this.ExternalSourceIdent = strValue.ToStringFromExport(); break;
			case "ID": this.ID = strValue.ToIntOrDefault(); break;
			case "MimeTypeID": this.MimeTypeID = strValue.ToIntOrDefault(); break;
			case "NoDefaultLanguageVersion": this.NoDefaultLanguageVersion = strValue.ToBoolOrDefault(); break;
			case "Popis": this.Popis = strValue.ToStringFromExport(); break;
			case "UrlID": this.UrlID = strValue.ToIntOrDefault(); break;
			default: break;
		    }
		}
        #endregion

        #region Properties
        /// <summary>
        /// The ExternalSourceIdent setter passes each new value to CheckLength against this limit
        /// of 350 before storing it.
        /// </summary>
        public const int ExternalSourceIdent_MaxLength = 350;
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        protected string _strExternalSourceIdent;
        public virtual string ExternalSourceIdent {
            get {
                return _strExternalSourceIdent;
            }
            set {
                Utils__.CheckLength(value, "ExternalSourceIdent", ExternalSourceIdent_MaxLength);
                this._strExternalSourceIdent = value;
            }
        }

        public virtual int MimeTypeID { get; set; }

        public virtual bool NoDefaultLanguageVersion { get; set; }

        /// <summary>
        /// The Popis setter checks each new value against this limit of 500 before storing it.
        /// </summary>
        public const int Popis_MaxLength = 500;
        protected string _strPopis;
        public virtual string Popis {
            get {
                return _strPopis;
            }
            set {
                Utils__.CheckLength(value, "Popis", Popis_MaxLength);
                this._strPopis = value;
            }
        }

        public virtual int UrlID { get; set; }
        #endregion

        #region Helpers
        /// <summary>
        /// The getter queries the data manager by MimeTypeID on every read; setting null stores 0.
        /// </summary>
        public virtual MimeType MimeType {
            get { return this.DataSource.SelectByID<MimeType>(this.MimeTypeID); }
            set { this.MimeTypeID = value != null ? value.ID : 0; }
        }

        /// <summary>
        /// Looked up by UrlID on every read, and setting null stores 0. URL, Nazev, PopisSure and
        /// Insert all go through this lookup.
        /// </summary>
        public virtual Url Url {
            get { return this.DataSource.SelectByID<Url>(this.UrlID); }
            set { this.UrlID = value != null ? value.ID : 0; }
        }

        /// <summary>
        /// Each Kids_ property returns an empty array for an unsaved row (ID 0 or less) without
        /// querying. Otherwise it selects the child rows whose PrilohaID equals this ID.
        /// </summary>
        public virtual ProduktPriloha[] Kids_ProduktyPrilohy {
            get { return this.ID <= 0 ? new ProduktPriloha[0] : this.DataSource.SelectWhereArray<ProduktPriloha, int>("PrilohaID", this.ID, a => a.PrilohaID); }
        }

		public virtual FulltextWordLocation[] Kids_FulltextWordLocation {
            get { return this.ID <= 0 ? new FulltextWordLocation[0] : this.DataSource.SelectWhereArray<FulltextWordLocation, int>("PrilohaID", this.ID, a => a.PrilohaID); }
        }

        public virtual EmailAttachment[] Kids_EmailAttachment {
            get { return this.ID <= 0 ? new EmailAttachment[0] : this.DataSource.SelectWhereArray<EmailAttachment, int>("PrilohaID", this.ID, a => a.PrilohaID); }
        }

        public virtual PagePriloha[] Kids_PagesPrilohy {
            get { return this.ID <= 0 ? new PagePriloha[0] : this.DataSource.SelectWhereArray<PagePriloha, int>("PrilohaID", this.ID, a => a.PrilohaID); }
        }

        public virtual HotelTypPokojeLangSpecPriloha[] Kids_HotelTypPokojeLangSpecPriloha {
            get { return this.ID <= 0 ? new HotelTypPokojeLangSpecPriloha[0] : this.DataSource.SelectWhereArray<HotelTypPokojeLangSpecPriloha, int>("PrilohaID", this.ID, a => a.PrilohaID); }
        }
    
        public virtual PrilohaLangSpec[] Kids_PrilohaLangSpec {
            get { return this.ID <= 0 ? new PrilohaLangSpec[0] : this.DataSource.SelectWhereArray<PrilohaLangSpec, int>("PrilohaID", this.ID, a => a.PrilohaID); }
        }

        public virtual MenuItem[] Kids_MenuItems {
            get { return this.ID <= 0 ? new MenuItem[0] : this.DataSource.SelectWhereArray<MenuItem, int>("PrilohaID", this.ID, a => a.PrilohaID); }
        }
        #endregion

        /// <summary>Is instance empty?</summary>
        protected override bool IsEmptyRaw {
            get {
                // Empty means all five data columns are empty. ID, Data and the contents of the
                // linked Url are not looked at.
                return
                    this.ExternalSourceIdent.IsEmpty() &&
                    this.MimeTypeID.IsEmpty() &&
                    this.NoDefaultLanguageVersion.IsEmpty() &&
                    this.Popis.IsEmpty() &&
                    this.UrlID.IsEmpty();
            }
        }

        /// <summary>Copy this instance to other instance</summary>
        /// <param name="a">Other instance</param>
        public override void CopyTo(Priloha a) {
                // CopyToEx runs first, then the six columns are copied. ID is among them, so the
                // target ends up carrying this row's key.
                CopyToEx(a);
				a.ExternalSourceIdent = this.ExternalSourceIdent;
				a.ID = this.ID;
				a.MimeTypeID = this.MimeTypeID;
				a.NoDefaultLanguageVersion = this.NoDefaultLanguageVersion;
				a.Popis = this.Popis;
				a.UrlID = this.UrlID;
        }

        /// <summary>Are this instance data equals other instance data?</summary>
        /// <param name="b">Other instance</param>
        public override bool Equals(Priloha b) {
            return this.EqualsDataEx(b);
        }

        /// <summary>Are this instance data equals other instance data?</summary>
        /// <param name="b">Other instance</param>
        public override bool EqualsDataEx(Priloha b) {
            if (b == null) return false;
		    // The base part is compared through EqualsEx before the columns. String columns use
		    // EqualsNotNull, and the Data bytes play no part.
		    if (!this.EqualsEx(b)) return false;
			if (!this.ExternalSourceIdent.EqualsNotNull(b.ExternalSourceIdent)) return false;
			if (this.ID != b.ID) return false;
			if (this.MimeTypeID != b.MimeTypeID) return false;
			if (this.NoDefaultLanguageVersion != b.NoDefaultLanguageVersion) return false;
			if (!this.Popis.EqualsNotNull(b.Popis)) return false;
			if (this.UrlID != b.UrlID) return false;
            return true;
        }

		/// <summary>
		/// Builds the grid binding for a list of attachments. Loading uses FceGetData, and saving
		/// calls UpdateSmart on each item. Creating and editing are wired only when their button is
		/// given, and deleting only when FceDeleteObject is given. New rows get a fresh Priloha on
		/// DataSource.
		/// </summary>
		public static Bridge<Priloha> CreateGridVewBridge(DataGridView DataGrid, IDataManager DataSource, Func<IEnumerable<Priloha>> FceGetData, Func<Priloha, Priloha> FceEditObject, Action<Priloha> FceDeleteObject, ToolStripItem ToolStripButton_Nova, ToolStripItem ToolStripButton_Otevrit, ToolStripItem ToolStripButton_UlozitZmeny, ToolStripItem ToolStripButton_Smazat) {
			Bridge<Priloha> b = new Bridge<Priloha>(DataGrid) {
				Text_OznačenouStránku = "označenou stránku",
				Text_OznačenéStránky = "označené stránky",
				MessageText_1Stránky = "přílohy",
				MessageText_Stránek = "příloh"
			};
			b.SetLoad(FceGetData);
			b.SetSave(a => a.UpdateSmart(), ToolStripButton_UlozitZmeny);
			if (ToolStripButton_Nova != null) b.SetCreateRows(() => new Priloha(DataSource), ToolStripButton_Nova);
			if (ToolStripButton_Otevrit != null) b.SetEditRows(FceEditObject, ToolStripButton_Otevrit);
			if (FceDeleteObject != null) b.SetDelete(FceDeleteObject, ToolStripButton_Smazat);

            // The name column is bound to Nazev, which reads the linked URL. The mime column shows
            // the current-language mime type, and it and the protection flag read from the Url
            // have no setter.
            b.AddStringColumn("Název", a => a.Nazev, (a, val) => a.Nazev = val, true, 250);
            b.AddStringColumn("Popis", a => a.Popis, (a, val) => a.Popis = val, 250);
            b.AddStringColumn("Mime typ", a => a.MimeTypeLang?.Name, null, 120);
            b.AddCheckBoxColumn("Chráněná sekce", a => a.Url.AccessProtected, null, 50);

			return b;
		}

		#region from: ME.EShop.Source.cs
		/// <summary>
		/// Example: a URL ending in "Manual.pdf" with "application/pdf" in the default language
		/// joins "/prilohy/", "/pdf/" and "Manual.pdf". An "image/png" file in a language with code
		/// "EN" joins "/attachment/en/", "/other/" and the file name. The mime match ignores case,
		/// only PDF gets its own folder, and an empty or blank URL or mime type raises
		/// ArgumentException.
		/// </summary>
		public static string MakeRelativeUrl(string strURL, string strMimeType, Language lang) {
            if (strURL.IsEmptyTrim() || strMimeType.IsEmptyTrim()) throw new ArgumentException();

            string strBeginURL = GetBeginURL(lang);

            string strMimeDir;
            switch (strMimeType.ToLower()) {
                case "application/pdf":
                    strMimeDir = "/pdf/";
                    break;
                default:
                    strMimeDir = "/other/";
                    break;
            }

            string strFileName = Path.GetFileName(strURL);
            return Path.JoinPathsAll(strBeginURL, strMimeDir, strFileName);
        }

        private static string GetBeginURL(Language lang) {
            if (lang.IsDefaultLanguage) {
                return "/prilohy/";
            } else {
                return "/attachment/" + lang.LangCode.ToLower() + "/";
            }
        }

        /// <summary>
        /// Returns every attachment whose ExternalSourceIdent equals the ident; the array may be
        /// empty or hold several.
        /// </summary>
        public static Priloha[] FindByExternalSourceIdent(string strIdent, IDataManager dataSource) {
            return dataSource.SelectWhere<Priloha, string>("ExternalSourceIdent", strIdent, a => a.ExternalSourceIdent).ToArray();
        }

        /// <summary>
        /// Null means no Url has this URL. A URL that exists but belongs to no attachment raises an
        /// exception instead, so callers can tell a taken path from a free one.
        /// </summary>
        public static Priloha FindByURLRel(string strURL, IDataManager dataSource) {
            Url url = Url.FindByURL(strURL, dataSource);
            if (url == null) return null;
            Priloha priloha = url.Priloha;
            if (priloha != null) return priloha;
            throw new Exception("URL už existuje, ale není to příloha: " + strURL);
        }

        /// <summary>
        /// Derives the mime name from the URL and hands everything to the overload below.
        /// </summary>
        public static Priloha CreateAndInsert(string strURL, byte[] arrData, Language lang, IDataManager dataSource) {
            string strMimeType = MimeType.GetMimeNameFromUrl(strURL);
            return Priloha.CreateAndInsert(strURL, arrData, strMimeType, lang, dataSource);
        }

        /// <summary>
        /// Builds the attachment with its bytes, a new Url of type Priloha in the given language
        /// and the mime type found by ident, then persists it through UpdateSmart and returns it.
        /// </summary>
        public static Priloha CreateAndInsert(string strURL, byte[] arrData, string strMimeType, Language lang, IDataManager dataSource) {
            var priloha = new Priloha(dataSource) {
                Data = arrData,
                Url = Url.CreateUrlFromNazev(strURL, lang, UrlType.EType.Priloha, dataSource),
                MimeType = EShop.DataEx.MimeType.FindMimeTypeByIdent(dataSource, strMimeType)
            };
            priloha.UpdateSmart();
            return priloha;
        }

		/// <summary>
		/// Copies a remote file into the attachment store under /prilohy/ and returns the local
		/// URL. The download is compared byte for byte with any attachment already at that path,
		/// and when Compare reports 0 the existing URL is returned without writing. Otherwise a new
		/// PrilohaCombo loads the file again from the source in the default language and is saved.
		/// FindByURLRel throws when a non-attachment holds the path, which ends the call.
		/// </summary>
		public static string Domestikuj(string strPathOrig, string strDir, IDataManager dataSource) {
            byte[] arr = HttpClient.DownloadBytes(strPathOrig);
			string strFile = Path.GetFileName(strPathOrig);
			string strPath = Url.GetURLFromNazev(Path.JoinPaths("/prilohy/", strFile));
			// A leading slash is added when the normalized path lacks one, so the lookup always
			// gets a rooted path such as /prilohy/name.
			if (!strPath.StartsWith("/")) strPath = "/" + strPath;
            Priloha priloha = Priloha.FindByURLRel(strPath, dataSource);
            PrilohaCombo combo;
			if (priloha != null) {
				byte[] data = priloha.GetDataSure();
				if (Ut.Obj.Compare(data, arr) == 0) return priloha.URL;
			}
            combo = PrilohaCombo.CreateNew(dataSource);
			combo.LoadFromFileToDir(strPathOrig, "/prilohy/", dataSource.Status.DefaultLanguage);
			combo.UpdateSmart();
            return combo.Url.URL;
		}

		/// <summary>
		/// Falls back to the linked URL when Popis is empty, and yields null when neither is
		/// present.
		/// </summary>
		public string PopisSure {
			get { return this.Popis.IsNotEmpty() ? this.Popis : this.Url?.URL; }
		}
		#endregion

        /// <summary>
        /// Loads the stored bytes on first use before returning them. For an unsaved row (ID 0) it
        /// returns whatever Data already holds.
        /// </summary>
        public byte[] GetDataSure() {
            LoadDataIfNeeded();
            return this.Data;
        }

        /// <summary>
        /// Creates and inserts a language version for lang, copying Nazev (the linked URL) and
        /// Popis. UrlID 0 leaves the version without a Url of its own.
        /// </summary>
        public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) {
            var langSpec = new PrilohaLangSpec(this.DataSource) {
                LanguageID = lang.ID,
                Priloha = this,
                Nazev = this.Nazev,
                Popis = this.Popis,
                UrlID = 0
            };
            langSpec.Insert();
            return langSpec;
        }

        public void ShowNahled() {
            string strURL = this.Url.AbsoluteURL;
            if (strURL.StartsWith("https://")) strURL = strURL.Replace("https://", "http://");
            Ut.Misc.ShowInExplorer(strURL);
        }

        /// <summary>
        /// Fetches bytes from the file store at most once per instance, and only for a saved row.
        /// The fetch overwrites Data, so bytes assigned before the first call are replaced by the
        /// stored ones.
        /// </summary>
        public void LoadDataIfNeeded() {
            if (!bLoaded && this.ID != 0) {
                this.Data = this.DataSource.LoadFileData(TABLE_NAME, this.ID);
                bLoaded = true;
            }
        }

        /// <summary>
        /// Writes Data under this table name and ID, so ID must already be assigned.
        /// </summary>
        public void SaveData() {
            this.DataSource.SaveFileData(TABLE_NAME, this.ID, this.Data);
        }

        private void DeleteData(int nID) {
            this.DataSource.RemoveFileData(TABLE_NAME, nID);
        }

        public Url GetUrlLang(Language lang) {
            return null;
        }

        public void LoadFromFileToDir(string strURL, string strTargetDir, Language lang) {
            if (strURL.StartsWith("http://") || strURL.StartsWith("https://")) SetData(HttpClient.DownloadBytes(strURL), lang);
            else SetData(File.ReadAllBytes(strURL), lang);
            SetMimeType(MimeType.FindMimeTypeForURL(this.DataSource, strURL), lang);
            string strURLRel = Path.JoinPaths(strTargetDir, Path.GetFileName(strURL));
            strURLRel = Url.GetURLFromNazev(strURLRel);
            SetURL(strURLRel, lang);
        }

        // The default language is the attachment itself; another language goes to its stored
        // language version, and a language without one is left as it is.
        private PrilohaLangSpec GetLangSpec(Language lang) => this.Kids_PrilohaLangSpec.FirstOrDefault(a => a.LanguageID == lang.ID);

        private void SetData(byte[] arrData, Language lang) {
            if (lang.IsDefaultLanguage) { this.Data = arrData; return; }
            var spec = GetLangSpec(lang);
            if (spec != null) spec.Data = arrData;
        }

        private void SetMimeType(MimeType mimeType, Language lang) {
            if (lang.IsDefaultLanguage) { this.MimeType = mimeType; return; }
            var spec = GetLangSpec(lang);
            if (spec != null) spec.MimeType = mimeType;
        }

        private void SetURL(string strURL, Language lang) {
            if (lang.IsDefaultLanguage) { this.URL = strURL; return; }
            var spec = GetLangSpec(lang);
            if (spec != null) spec.Url.URL = strURL;
        }

        #region IPrilohaLangSpecData Members
        /// <summary>
        /// The setter writes into the linked Url record, so a Url must be linked before assigning.
        /// The getter returns null when none is linked.
        /// </summary>
        public string URL {
            get {
                return this.Url?.URL;
            }
            set {
                this.Url.URL = value;
            }
        }

        /// <summary>
        /// The bytes live in memory here. They reach the file store through SaveData, which Insert
        /// calls when Data is not null, and come back through LoadDataIfNeeded.
        /// </summary>
        public byte[] Data { get; set; }

        public string NazevLang {
            get {
                return this.Url?.URL;
            }
        }

        /// <summary>
        /// The file-name part of the linked URL; NazevLang and Nazev return the whole URL.
        /// </summary>
        public virtual string Nazev_ForWeb { get { return Path.GetFileName(this.Url?.URL); } }
        public string Nazev {
            get {
                return this.Url?.URL;
            }
            set {
            }
        }

        public virtual MenuItem[] MenuItems { get { return this.Kids_MenuItems; } }

        /// <summary>
        /// The mime type and Url for the current language come from LangSpecData, so they can
        /// differ from MimeType and Url, which always read this row.
        /// </summary>
        public MimeType MimeTypeLang {
            get { return this.LangSpecData?.MimeType; }
        }

        public virtual Url UrlLang => this.LangSpecData?.Url;

        /// <summary>
        /// Jazyk dat typu IPrilohaLangSpecData
        /// </summary>
        public Language Language {
            // The attachment itself holds the default-language data, so Language reports the
            // default language whatever the current one is.
            get { return this.DataSource.Status.DefaultLanguage; }
        }

        /// <summary>
        /// The attachment is its own master version, and its language versions are its
        /// PrilohaLangSpec children.
        /// </summary>
        public ILangObject MasterLangVersion => this;
        public ILangObject[] SlaveLangSpec => this.Kids_PrilohaLangSpec;

        /// <summary>
        /// Resolves the data for the current language through FindLangCommonData. MimeTypeLang,
        /// UrlLang and the grid's mime column all read through it.
        /// </summary>
        public IPrilohaLangSpecData LangSpecData {
            get { return this.FindLangCommonData<Priloha, IPrilohaLangSpecData>(this.DataSource.Status.CurrentLanguage); }
        }
        #endregion
    }
}
