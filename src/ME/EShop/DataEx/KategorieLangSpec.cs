/*
 * Holds one language-specific variant of a Kategorie, stored as a row of the KategorieLangSpecs
 * table. The row carries a localized name, heading, title and meta description, plus keys to the
 * parent Kategorie, a Language, a Url and an EditableContent. Column values move by name between
 * SQL readers, value dictionaries, and delimited export and import text, and the string setters
 * enforce the length limits. Navigation properties load their object by ID through DataSource on
 * every access. Most menu, template and language members simply forward to the parent Kategorie.
 * Insert creates and links a Url first when none is set, and both Insert and Update then refresh
 * the fulltext index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using FentaNex.Data.RemoteSql;
using FentaNex.Data.RemoteSql.Strategy;
using FentaNex.Data.Sql;
using System.Data.SqlClient;
using System.Data;
using ME.EShop.Common;
using ME.Ut;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
	public class KategorieLangSpec : BaseDataObjectEx<KategorieLangSpec>, IEditableContentLang, IUrlOld, ICmsGenHeaderTags, ICmsGenTemplates, IMenuLike, IHasNazev, IHasMetaDescription, ILangObjectEditUrl
	{
		public const string TABLE_NAME = @"KategorieLangSpecs";
		/// <summary>
		/// Column order here must match the write order in SqlToTextBuilder, which also follows
		/// DATA_MEMBER_NAMES.
		/// </summary>
		public const string SqlToTextBuilderHeader = @"EditableContentID;ID;KategorieID;LanguageID;MetaDescription;Nadpis;Nazev;Title;UrlID";
		public const int MetaDescription_MaxLength = 1000;
		public const int Nadpis_MaxLength = 250;
		public const int Nazev_MaxLength = 250;
		public const int Title_MaxLength = 250;
		
		protected string _strMetaDescription;
		protected string _strNadpis;
		protected string _strNazev;
		protected string _strTitle;
		
		public override string DBTableName => TABLE_NAME;
		
		/// <summary>
		/// Reads every column by name and assigns through the property setters, so the string
		/// length checks also run on loaded data; ReadFromFinish is called only after all fields
		/// are set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			EditableContentID = rd.GetInt32(@"EditableContentID");
			ID = rd.GetInt32(@"ID");
			KategorieID = rd.GetInt32(@"KategorieID");
			LanguageID = rd.GetInt32(@"LanguageID");
			MetaDescription = rd.GetString(@"MetaDescription");
			Nadpis = rd.GetString(@"Nadpis");
			Nazev = rd.GetString(@"Nazev");
			Title = rd.GetString(@"Title");
			UrlID = rd.GetInt32(@"UrlID");
			ReadFromFinish();
		}
		
		/// <summary>
		/// Unknown names fall through and are ignored. A non-convertible int becomes 0, and a
		/// non-string value for a text column becomes null through the as cast.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
                case "EditableContentID":
                    EditableContentID = objValue.ToIntOrDefault(0);
                    break;
                case "ID":
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "KategorieID":
                    KategorieID = objValue.ToIntOrDefault(0);
                    break;
                case "LanguageID":
                    LanguageID = objValue.ToIntOrDefault(0);
                    break;
                case "MetaDescription":
                    MetaDescription = objValue as string;
                    break;
                case "Nadpis":
                    Nadpis = objValue as string;
                    break;
                case "Nazev":
                    Nazev = objValue as string;
                    break;
                case "Title":
                    Title = objValue as string;
                    break;
                case "UrlID":
                    UrlID = objValue.ToIntOrDefault(0);
                    break;
            }
		}
		
		/// <summary>
		/// The four key columns go through NullifyZero(true) while the strings are written as they
		/// are. ID is added only when bSaveID is true; otherwise the dictionary has no ID entry at
		/// all.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict[@"EditableContentID"] = EditableContentID.NullifyZero(true);
			dict[@"KategorieID"] = KategorieID.NullifyZero(true);
			dict[@"LanguageID"] = LanguageID.NullifyZero(true);
			dict[@"MetaDescription"] = MetaDescription;
			dict[@"Nadpis"] = Nadpis;
			dict[@"Nazev"] = Nazev;
			dict[@"Title"] = Title;
			dict[@"UrlID"] = UrlID.NullifyZero(true);
			if (bSaveID)
				dict[@"ID"] = ID;
		}
		/// <summary>
		/// Emits one value per column in exactly the SqlToTextBuilderHeader order, ints through
		/// AddInt and nvarchar columns through AddString.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd[@"EditableContentID"], sb); // int
			Utils.AddInt(rd[@"ID"], sb); // int
			Utils.AddInt(rd[@"KategorieID"], sb); // int
			Utils.AddInt(rd[@"LanguageID"], sb); // int
			Utils.AddString(rd[@"MetaDescription"], sb); // nvarchar
			Utils.AddString(rd[@"Nadpis"], sb); // nvarchar
			Utils.AddString(rd[@"Nazev"], sb); // nvarchar
			Utils.AddString(rd[@"Title"], sb); // nvarchar
			Utils.AddInt(rd[@"UrlID"], sb); // int
		}
		/// <summary>
		/// Text counterpart of SqlToTextBuilder. Strings are decoded with Utils.ToStringFromExport,
		/// unparsable ints become 0, and unknown column names are ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
                case "EditableContentID":
                    EditableContentID = strValue.ToIntOrDefault(0);
                    break;
                case "ID":
                    ID = strValue.ToIntOrDefault(0);
                    break;
                case "KategorieID":
                    KategorieID = strValue.ToIntOrDefault(0);
                    break;
                case "LanguageID":
                    LanguageID = strValue.ToIntOrDefault(0);
                    break;
                case "MetaDescription":
                    MetaDescription = Utils.ToStringFromExport(strValue);
                    break;
                case "Nadpis":
                    Nadpis = Utils.ToStringFromExport(strValue);
                    break;
                case "Nazev":
                    Nazev = Utils.ToStringFromExport(strValue);
                    break;
                case "Title":
                    Title = Utils.ToStringFromExport(strValue);
                    break;
                case "UrlID":
                    UrlID = strValue.ToIntOrDefault(0);
                    break;
            }
		}
		public override string[] DataMemberNames => DATA_MEMBER_NAMES;
		public static string[] DATA_MEMBER_NAMES = new string[]{
 "EditableContentID", "ID", "KategorieID", "LanguageID", "MetaDescription", "Nadpis", "Nazev", "Title", "UrlID",
		};
		public virtual int EditableContentID { get; set; }
		public virtual int KategorieID { get; set; }
		public virtual int LanguageID { get; set; }
		public virtual string MetaDescription
        {
            get
            {
				return _strMetaDescription;
			}
			set
			{
				// The value is checked against the 1000-character limit before the backing field
				// is assigned.
				Utils__.CheckLength(value, @"MetaDescription", MetaDescription_MaxLength);
				_strMetaDescription = value;
			}
		}
		public virtual string Nadpis
        {
            get
            {
				return _strNadpis;
			}
			set
			{
				Utils__.CheckLength(value, @"Nadpis", Nadpis_MaxLength);
				_strNadpis = value;
			}
		}
		public virtual string Nazev
        {
            get
            {
				return _strNazev;
			}
			set
			{
				Utils__.CheckLength(value, @"Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}
		public virtual string Title
        {
            get
            {
				return _strTitle;
			}
			set
			{
				Utils__.CheckLength(value, @"Title", Title_MaxLength);
				_strTitle = value;
			}
		}
		public virtual int UrlID { get; set; }
		/// <summary>
		/// Each get runs a fresh SelectByID. Setting null stores 0, which SaveToDict then passes
		/// through NullifyZero.
		/// </summary>
		public virtual EditableContent EditableContent
		{
			get
			{
				return DataSource.SelectByID<EditableContent>(EditableContentID);
			}
			set
			{
				EditableContentID = value?.ID ?? 0;
			}
		}
		public virtual Kategorie Kategorie
		{
			get
			{
				return DataSource.SelectByID<Kategorie>(KategorieID);
			}
			set
			{
				KategorieID = value?.ID ?? 0;
			}
		}
		public virtual Language Language
		{
			get
			{
				return DataSource.SelectByID<Language>(LanguageID);
			}
			set
			{
				LanguageID = value?.ID ?? 0;
			}
		}
		public virtual Url Url
		{
			get
			{
				return DataSource.SelectByID<Url>(UrlID);
			}
			set
			{
				UrlID = value?.ID ?? 0;
			}
		}
		/// <summary>
		/// Returns an empty array for an unsaved record (ID of 0 or less) without querying.
		/// Otherwise it selects the rows whose KategorieLangSpecID equals this ID.
		/// </summary>
		public virtual FulltextWordLocation[] Kids_FulltextWordLocation => ID > 0 ? DataSource.SelectWhereArray(@"KategorieLangSpecID", ID, (FulltextWordLocation a) => a.KategorieLangSpecID) : new FulltextWordLocation[0];
		protected override bool IsEmptyRaw
		{
            get
            {
				// ID is not part of the test, so a record with only its ID set still counts as
				// empty.
				return EditableContentID.IsEmpty()
&& KategorieID.IsEmpty()
&& LanguageID.IsEmpty()
&& MetaDescription.IsEmpty()
&& Nadpis.IsEmpty()
&& Nazev.IsEmpty()
&& Title.IsEmpty()
&& UrlID.IsEmpty();
			}
		}
		/// <summary>
		/// CopyToEx runs first, then every column including ID is copied. Assigning the strings
		/// re-runs the length checks on the target.
		/// </summary>
		public override void CopyTo(KategorieLangSpec a)
		{
			CopyToEx(a);
			a.EditableContentID = EditableContentID;
			a.ID = ID;
			a.KategorieID = KategorieID;
			a.LanguageID = LanguageID;
			a.MetaDescription = MetaDescription;
			a.Nadpis = Nadpis;
			a.Nazev = Nazev;
			a.Title = Title;
			a.UrlID = UrlID;
		}
		public override bool Equals(KategorieLangSpec b) => EqualsDataEx(b);
        /// <summary>
        /// Base-level state is compared through EqualsEx before the columns. The first mismatch
        /// returns false, and strings are compared with EqualsNotNull.
        /// </summary>
        public override bool EqualsDataEx(KategorieLangSpec b)
		{
			if (b is null) return false;
			if (!EqualsEx(b)) return false;
			if (EditableContentID != b.EditableContentID) return false;
			if (ID != b.ID) return false;
			if (KategorieID != b.KategorieID) return false;
			if (LanguageID != b.LanguageID) return false;
			if (!MetaDescription.EqualsNotNull(b.MetaDescription)) return false;
			if (!Nadpis.EqualsNotNull(b.Nadpis)) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			if (!Title.EqualsNotNull(b.Title)) return false;
            if (UrlID != b.UrlID) return false;
            return true;
		}
        /// <summary>
        /// Each of these forwarding members loads Kategorie through DataSource again on every
        /// access.
        /// </summary>
        public bool NoDefaultLanguageVersion => Kategorie.NoDefaultLanguageVersion;
        public ILangObject MasterLangVersion => Kategorie;
        public ILangObject[] SlaveLangSpec => Kategorie.Kids_KategorieLangSpecs;
        public Template OuterTemplate => Kategorie.OuterTemplate;
        public Template InnerTemplate => Kategorie.InnerTemplate;
        public object MainObject => Kategorie.MainObject;
        /// <summary>
        /// Resolves the Url for whichever language DataSource.Status reports as current at the time
        /// of the call.
        /// </summary>
        public Url IUrlLang => this.GetUrlLang(DataSource.Status.CurrentLanguage);
        public MenuLikeType MenuLikeTyp => Kategorie.MenuLikeTyp;
        public string MenuLikeNazev => Kategorie.MenuLikeNazev;
        /// <summary>
        /// Unlike the neighbouring menu members, the URL comes from this record's own Url rather
        /// than from Kategorie.
        /// </summary>
        public string MenuLikeURL => Url.URLForWeb;
        public bool MenuLikeOtevritVNovemOkne => false;
        public string MenuLikeID => Kategorie.MenuLikeID;
        public string MenuLikeTitle => Kategorie.MenuLikeTitle;
        public MenuItem[] MenuItems => DataSource.Status.Find_MenuItem_ByKategorie(Kategorie);
        public bool Aktivni => Kategorie.Aktivni;
        /// <summary>
        /// Falls back to Nazev when Title is empty; for example, Title "" with Nazev "Boty" yields
        /// "Boty".
        /// </summary>
        public string TitleSure => Title.IsNotEmpty() ? Title : Nazev;
        public string TitleLang => Title;
        public string MetaDescriptionLang => MetaDescription;
        public virtual string NazevLang => Kategorie.NazevLang;
        public IEnumerable<IMenuLike> MenuLikeKids => Kategorie.MenuLikeKids;
        public virtual EditableContent EditableContentLang => Kategorie.EditableContentLang;
        public virtual EditableContent EditableContentSure => GetEditableContentSure();
        public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) => Kategorie.CreateLanguageVersionAndInsert(lang, bNastavHodnoty);
        public KategorieLangSpec(IDataManager dataSource)
            : base(dataSource)
        {
        }
        /// <summary>
        /// EnsureURL must run before InsertRaw so that the new UrlID is written in the same row;
        /// the fulltext refresh follows once the row exists.
        /// </summary>
        public override void Insert()
        {
            EnsureURL();
            DataSource.InsertRaw(this);
            UpdateFulltext();
        }
        public override void Update()
        {
            DataSource.UpdateRaw(this);
            UpdateFulltext();
        }
        /// <summary>
        /// The fulltext index is rebuilt only when DataSource runs at the server; elsewhere the
        /// call does nothing.
        /// </summary>
        public virtual void UpdateFulltext()
        {
            if (DataSource.RunsAtServer)
                FulltextWordLocation.UpdateKategorieLangSpec(this);
        }
        public override void Delete()
        {
            // The Url is read before the row is deleted, because afterwards the record can no
            // longer resolve it. It is removed only after the row referencing it is gone.
            Url a_Url = Url;
            DataSource.DeleteRaw(this);
            if (a_Url != null)
                a_Url.Delete();
        }
        /// <summary>
        /// When a Url is linked, the strategy first nullifies this row's UrlID, keyed by ID, and
        /// then schedules the row itself for deletion at depth nDepth.
        /// </summary>
        public void UpdateStrategyForDelete(StrategyForDelete strategy, long nDepth)
        {
            if (UrlID != 0)
                strategy.AddNullifyByID(DBTableName, @"UrlID", ID);
            strategy.AddDeleteObjectID(DBTableName, ID, nDepth);
        }
        /// <summary>
        /// Follows the same order as Delete, with both deletions enlisted in transactionRequest.
        /// </summary>
        public void Delete(TransactionRequest transactionRequest)
        {
            Url a_Url = Url;
            DeleteRaw(transactionRequest);
            if (a_Url != null)
                a_Url.Delete(transactionRequest);
        }
        /// <summary>
        /// Returns this record's own EditableContent when it exists. Otherwise it saves a copy of
        /// the parent Kategorie's EditableContentSure and links that copy. Update runs in both
        /// fallback cases, even when the parent has no content and null is returned, so reading
        /// EditableContentSure can write to the database.
        /// </summary>
        private EditableContent GetEditableContentSure()
        {
            EditableContent a_EditableContent = EditableContent;
            if (a_EditableContent != null)
                return a_EditableContent;
            EditableContent a_Super = Kategorie.EditableContentSure;
            if (a_Super != null)
            {
                a_EditableContent = EditableContent.CreateCopyAndSave(a_Super);
                EditableContentID = a_EditableContent.ID;
            }
            Update();
            return a_EditableContent;
        }
        /// <summary>
        /// An existing Url is kept. Otherwise a new one of type KategorieLangSpec is built from
        /// Nazev and Language and saved through UpdateSmart; assigning it to Url then sets UrlID.
        /// </summary>
        private void EnsureURL()
        {
            if (Url != null)
                return;
            var url = new Url(UrlType.EType.KategorieLangSpec, DataSource, Nazev, Language);
            url.UpdateSmart();
            Url = url;
        }
    }
}
