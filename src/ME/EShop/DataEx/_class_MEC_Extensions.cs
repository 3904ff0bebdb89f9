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
		/// Column order here must match SqlToTextBuilder, which writes values in the same order.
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
		/// Setters check lengths, so a stored string longer than its limit fails here as well as on
		/// assignment.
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
			// Runs after all fields are set, so base logic sees a complete record.
			ReadFromFinish();
		}
		
		/// <summary>
		/// Unknown names are ignored; numbers that do not convert become 0, and values that are not
		/// strings become null.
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
		
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// Zero ID values are written through NullifyZero, so an unset link is stored as a null
			// key rather than as zero.
			dict[@"EditableContentID"] = EditableContentID.NullifyZero(true);
			dict[@"KategorieID"] = KategorieID.NullifyZero(true);
			dict[@"LanguageID"] = LanguageID.NullifyZero(true);
			dict[@"MetaDescription"] = MetaDescription;
			dict[@"Nadpis"] = Nadpis;
			dict[@"Nazev"] = Nazev;
			dict[@"Title"] = Title;
			dict[@"UrlID"] = UrlID.NullifyZero(true);
			// The ID is written only when asked, so inserts can leave it to the database.
			if (bSaveID)
				dict[@"ID"] = ID;
		}
		/// <summary>
		/// Values are written in the order of SqlToTextBuilderHeader; both must change together.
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
		/// Same names as SetValue, but strings go through the export decoding and numbers that do
		/// not parse become 0.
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
		/// <summary>
		/// Order matches the text header and must stay in step with it.
		/// </summary>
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
		/// Each get runs a lookup by ID; a result may be null when the ID is 0 or the row is
		/// missing.
		/// </summary>
		public virtual EditableContent EditableContent
		{
			get
			{
				return DataSource.SelectByID<EditableContent>(EditableContentID);
			}
			set
			{
				// Setting null clears the link to 0.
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
		/// Without a saved ID there can be no child rows, so no query is run.
		/// </summary>
		public virtual FulltextWordLocation[] Kids_FulltextWordLocation => ID > 0 ? DataSource.SelectWhereArray(@"KategorieLangSpecID", ID, (FulltextWordLocation a) => a.KategorieLangSpecID) : new FulltextWordLocation[0];
		/// <summary>
		/// A record counts as empty when every data field is empty; ID is not checked.
		/// </summary>
		protected override bool IsEmptyRaw
		{
            get
            {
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
		/// Copies the ID too, so the copy refers to the same row.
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
		/// <summary>
		/// Two records are equal only if all fields, including ID, match and the base comparison
		/// agrees.
		/// </summary>
		public override bool Equals(KategorieLangSpec b) => EqualsDataEx(b);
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
        /// Members from here on pass through to the parent category and fail if it cannot be
        /// loaded.
        /// </summary>
        public bool NoDefaultLanguageVersion => Kategorie.NoDefaultLanguageVersion;
        public ILangObject MasterLangVersion => Kategorie;
        public ILangObject[] SlaveLangSpec => Kategorie.Kids_KategorieLangSpecs;
        public Template OuterTemplate => Kategorie.OuterTemplate;
        public Template InnerTemplate => Kategorie.InnerTemplate;
        public object MainObject => Kategorie.MainObject;
        public Url IUrlLang => this.GetUrlLang(DataSource.Status.CurrentLanguage);
        public MenuLikeType MenuLikeTyp => Kategorie.MenuLikeTyp;
        public string MenuLikeNazev => Kategorie.MenuLikeNazev;
        /// <summary>
        /// Fails when no address is linked, since Url is then null.
        /// </summary>
        public string MenuLikeURL => Url.URLForWeb;
        public bool MenuLikeOtevritVNovemOkne => false;
        public string MenuLikeID => Kategorie.MenuLikeID;
        public string MenuLikeTitle => Kategorie.MenuLikeTitle;
        public MenuItem[] MenuItems => DataSource.Status.Find_MenuItem_ByKategorie(Kategorie);
        public bool Aktivni => Kategorie.Aktivni;
        /// <summary>
        /// If Title is empty, Nazev is used; for example an empty Title with Nazev "Shoes" gives
        /// "Shoes".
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
        public override void Insert()
        {
            // The address must exist before the row is inserted, because UrlID is stored in the
            // same row.
            EnsureURL();
            DataSource.InsertRaw(this);
            // The full-text index is refreshed after the row is written, so it reads the saved
            // values and, for a new row, a valid ID.
            UpdateFulltext();
        }
        public override void Update()
        {
            DataSource.UpdateRaw(this);
            UpdateFulltext();
        }
        public virtual void UpdateFulltext()
        {
            // Off the server the index is left unchanged.
            if (DataSource.RunsAtServer)
                FulltextWordLocation.UpdateKategorieLangSpec(this);
        }
        public override void Delete()
        {
            // The address is read before the row goes; once the row is deleted, UrlID can no
            // longer be resolved through it.
            Url a_Url = Url;
            DataSource.DeleteRaw(this);
            // The address is deleted after the row, so the row never points to a missing address.
            if (a_Url != null)
                a_Url.Delete();
        }
        public void UpdateStrategyForDelete(StrategyForDelete strategy, long nDepth)
        {
            // When an address is linked, the strategy first clears UrlID on this row, so the row
            // stops pointing to the address before the delete is recorded.
            if (UrlID != 0)
                strategy.AddNullifyByID(DBTableName, @"UrlID", ID);
            strategy.AddDeleteObjectID(DBTableName, ID, nDepth);
        }
        public void Delete(TransactionRequest transactionRequest)
        {
            // The address is captured first for the same reason as in Delete().
            Url a_Url = Url;
            DeleteRaw(transactionRequest);
            if (a_Url != null)
                a_Url.Delete(transactionRequest);
        }
        /// <summary>
        /// Returns null only when neither this record nor its category has content.
        /// </summary>
        private EditableContent GetEditableContentSure()
        {
            EditableContent a_EditableContent = EditableContent;
            if (a_EditableContent != null)
                return a_EditableContent;
            // If the record has no content of its own, it gets a saved copy of the category's
            // content, so later edits in this language do not change the shared one.
            EditableContent a_Super = Kategorie.EditableContentSure;
            if (a_Super != null)
            {
                a_EditableContent = EditableContent.CreateCopyAndSave(a_Super);
                EditableContentID = a_EditableContent.ID;
            }
            // Update runs even when no content was found, so this getter can write to the database
            // and refresh the full-text index on every such read.
            Update();
            return a_EditableContent;
        }
        private void EnsureURL()
        {
            // An existing address is kept; a new one is built from Nazev and Language only when
            // none is linked yet.
            if (Url != null)
                return;
            var url = new Url(UrlType.EType.KategorieLangSpec, DataSource, Nazev, Language);
            // The address is saved before being linked, so its ID is known when UrlID is set and
            // written by the insert that follows.
            url.UpdateSmart();
            Url = url;
        }
    }
	public class Kontakt : BaseDataObjectEx<Kontakt>
	{
		public const string TABLE_NAME = @"Kontakty";
		/// <summary>
		/// Column order here must match SqlToTextBuilder.
		/// </summary>
		public const string SqlToTextBuilderHeader = @"Email1;Email2;Email3;Email4;Email5;Fax;ID;Mobil1;Mobil2;Mobil3;Telefon1;Telefon2;Telefon3;Web";
		public const int Email1_MaxLength = 150;
		public const int Email2_MaxLength = 150;
		public const int Email3_MaxLength = 150;
		public const int Email4_MaxLength = 150;
		public const int Email5_MaxLength = 150;
		public const int Fax_MaxLength = 30;
		public const int Mobil1_MaxLength = 30;
		public const int Mobil2_MaxLength = 30;
		public const int Mobil3_MaxLength = 30;
		public const int Telefon1_MaxLength = 30;
		public const int Telefon2_MaxLength = 30;
		public const int Telefon3_MaxLength = 30;
		public const int Web_MaxLength = 150;
		
		protected string _strEmail1;
		protected string _strEmail2;
		protected string _strEmail3;
		protected string _strEmail4;
		protected string _strEmail5;
		protected string _strFax;
		protected string _strMobil1;
		protected string _strMobil2;
		protected string _strMobil3;
		protected string _strTelefon1;
		protected string _strTelefon2;
		protected string _strTelefon3;
		protected string _strWeb;
		
		public override string DBTableName => TABLE_NAME;
		
		public override void ReadFrom(SqlDataReader rd)
		{
			Email1 = rd.GetString(@"Email1");
			Email2 = rd.GetString(@"Email2");
			Email3 = rd.GetString(@"Email3");
			Email4 = rd.GetString(@"Email4");
			Email5 = rd.GetString(@"Email5");
			Fax = rd.GetString(@"Fax");
			ID = rd.GetInt32(@"ID");
			Mobil1 = rd.GetString(@"Mobil1");
			Mobil2 = rd.GetString(@"Mobil2");
			Mobil3 = rd.GetString(@"Mobil3");
			Telefon1 = rd.GetString(@"Telefon1");
			Telefon2 = rd.GetString(@"Telefon2");
			Telefon3 = rd.GetString(@"Telefon3");
			Web = rd.GetString(@"Web");
			ReadFromFinish();
		}
		
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
                case "Email1":
                    Email1 = objValue as string;
                    break;
                case "Email2":
                    Email2 = objValue as string;
                    break;
                case "Email3":
                    Email3 = objValue as string;
                    break;
                case "Email4":
                    Email4 = objValue as string;
                    break;
                case "Email5":
                    Email5 = objValue as string;
                    break;
                case "Fax":
                    Fax = objValue as string;
                    break;
                case "ID":
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "Mobil1":
                    Mobil1 = objValue as string;
                    break;
                case "Mobil2":
                    Mobil2 = objValue as string;
                    break;
                case "Mobil3":
                    Mobil3 = objValue as string;
                    break;
                case "Telefon1":
                    Telefon1 = objValue as string;
                    break;
                case "Telefon2":
                    Telefon2 = objValue as string;
                    break;
                case "Telefon3":
                    Telefon3 = objValue as string;
                    break;
                case "Web":
                    Web = objValue as string;
                    break;
            }
		}
		
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict[@"Email1"] = Email1;
			dict[@"Email2"] = Email2;
			dict[@"Email3"] = Email3;
			dict[@"Email4"] = Email4;
			dict[@"Email5"] = Email5;
			dict[@"Fax"] = Fax;
			dict[@"Mobil1"] = Mobil1;
			dict[@"Mobil2"] = Mobil2;
			dict[@"Mobil3"] = Mobil3;
			dict[@"Telefon1"] = Telefon1;
			dict[@"Telefon2"] = Telefon2;
			dict[@"Telefon3"] = Telefon3;
			dict[@"Web"] = Web;
			if (bSaveID)
				dict[@"ID"] = ID;
		}
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddString(rd[@"Email1"], sb); // nvarchar
			Utils.AddString(rd[@"Email2"], sb); // nvarchar
			Utils.AddString(rd[@"Email3"], sb); // nvarchar
			Utils.AddString(rd[@"Email4"], sb); // nvarchar
			Utils.AddString(rd[@"Email5"], sb); // nvarchar
			Utils.AddString(rd[@"Fax"], sb); // nvarchar
			Utils.AddInt(rd[@"ID"], sb); // int
			Utils.AddString(rd[@"Mobil1"], sb); // nvarchar
			Utils.AddString(rd[@"Mobil2"], sb); // nvarchar
			Utils.AddString(rd[@"Mobil3"], sb); // nvarchar
			Utils.AddString(rd[@"Telefon1"], sb); // nvarchar
			Utils.AddString(rd[@"Telefon2"], sb); // nvarchar
			Utils.AddString(rd[@"Telefon3"], sb); // nvarchar
			Utils.AddString(rd[@"Web"], sb); // nvarchar
		}
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
                case "Email1":
                    Email1 = Utils.ToStringFromExport(strValue);
                    break;
                case "Email2":
                    Email2 = Utils.ToStringFromExport(strValue);
                    break;
                case "Email3":
                    Email3 = Utils.ToStringFromExport(strValue);
                    break;
                case "Email4":
                    Email4 = Utils.ToStringFromExport(strValue);
                    break;
                case "Email5":
                    Email5 = Utils.ToStringFromExport(strValue);
                    break;
                case "Fax":
                    Fax = Utils.ToStringFromExport(strValue);
                    break;
                case "ID":
                    ID = strValue.ToIntOrDefault(0);
                    break;
                case "Mobil1":
                    Mobil1 = Utils.ToStringFromExport(strValue);
                    break;
                case "Mobil2":
                    Mobil2 = Utils.ToStringFromExport(strValue);
                    break;
                case "Mobil3":
                    Mobil3 = Utils.ToStringFromExport(strValue);
                    break;
                case "Telefon1":
                    Telefon1 = Utils.ToStringFromExport(strValue);
                    break;
                case "Telefon2":
                    Telefon2 = Utils.ToStringFromExport(strValue);
                    break;
                case "Telefon3":
                    Telefon3 = Utils.ToStringFromExport(strValue);
                    break;
                case "Web":
                    Web = Utils.ToStringFromExport(strValue);
                    break;
            }
		}
		public override string[] DataMemberNames => DATA_MEMBER_NAMES;
		public static string[] DATA_MEMBER_NAMES = new string[]{
 "Email1", "Email2", "Email3", "Email4", "Email5", "Fax", "ID", "Mobil1", "Mobil2", "Mobil3", "Telefon1", "Telefon2", "Telefon3", "Web",
		};
		public virtual string Email1
        {
            get
            {
				return _strEmail1;
			}
			set
			{
				Utils__.CheckLength(value, @"Email1", Email1_MaxLength);
				_strEmail1 = value;
			}
		}
		public virtual string Email2
        {
            get
            {
				return _strEmail2;
			}
			set
			{
				Utils__.CheckLength(value, @"Email2", Email2_MaxLength);
				_strEmail2 = value;
			}
		}
		public virtual string Email3
        {
            get
            {
				return _strEmail3;
			}
			set
			{
				Utils__.CheckLength(value, @"Email3", Email3_MaxLength);
				_strEmail3 = value;
			}
		}
		public virtual string Email4
        {
            get
            {
				return _strEmail4;
			}
			set
			{
				Utils__.CheckLength(value, @"Email4", Email4_MaxLength);
				_strEmail4 = value;
			}
		}
		public virtual string Email5
        {
            get
            {
				return _strEmail5;
			}
			set
			{
				Utils__.CheckLength(value, @"Email5", Email5_MaxLength);
				_strEmail5 = value;
			}
		}
		public virtual string Fax
        {
            get
            {
				return _strFax;
			}
			set
			{
				Utils__.CheckLength(value, @"Fax", Fax_MaxLength);
				_strFax = value;
			}
		}
		public virtual string Mobil1
        {
            get
            {
				return _strMobil1;
			}
			set
			{
				Utils__.CheckLength(value, @"Mobil1", Mobil1_MaxLength);
				_strMobil1 = value;
			}
		}
		public virtual string Mobil2
        {
            get
            {
				return _strMobil2;
			}
			set
			{
				Utils__.CheckLength(value, @"Mobil2", Mobil2_MaxLength);
				_strMobil2 = value;
			}
		}
		public virtual string Mobil3
        {
            get
            {
				return _strMobil3;
			}
			set
			{
				Utils__.CheckLength(value, @"Mobil3", Mobil3_MaxLength);
				_strMobil3 = value;
			}
		}
		public virtual string Telefon1
        {
            get
            {
				return _strTelefon1;
			}
			set
			{
				Utils__.CheckLength(value, @"Telefon1", Telefon1_MaxLength);
				_strTelefon1 = value;
			}
		}
		public virtual string Telefon2
        {
            get
            {
				return _strTelefon2;
			}
			set
			{
				Utils__.CheckLength(value, @"Telefon2", Telefon2_MaxLength);
				_strTelefon2 = value;
			}
		}
		public virtual string Telefon3
        {
            get
            {
				return _strTelefon3;
			}
			set
			{
				Utils__.CheckLength(value, @"Telefon3", Telefon3_MaxLength);
				_strTelefon3 = value;
			}
		}
		public virtual string Web
        {
            get
            {
				return _strWeb;
			}
			set
			{
				Utils__.CheckLength(value, @"Web", Web_MaxLength);
				_strWeb = value;
			}
		}
		/// <summary>
		/// A record without a saved ID returns no children and runs no query.
		/// </summary>
		public virtual Subjekt[] Kids_Subjekty => ID > 0 ? DataSource.SelectWhereArray(@"KontaktID", ID, (Subjekt a) => a.KontaktID) : new Subjekt[0];
		/// <summary>
		/// ID is not checked, so a saved record with empty fields still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
            get
            {
				return Email1.IsEmpty()
&& Email2.IsEmpty()
&& Email3.IsEmpty()
&& Email4.IsEmpty()
&& Email5.IsEmpty()
&& Fax.IsEmpty()
&& Mobil1.IsEmpty()
&& Mobil2.IsEmpty()
&& Mobil3.IsEmpty()
&& Telefon1.IsEmpty()
&& Telefon2.IsEmpty()
&& Telefon3.IsEmpty()
&& Web.IsEmpty();
			}
		}
		public override void CopyTo(Kontakt a)
		{
			CopyToEx(a);
			a.Email1 = Email1;
			a.Email2 = Email2;
			a.Email3 = Email3;
			a.Email4 = Email4;
			a.Email5 = Email5;
			a.Fax = Fax;
			a.ID = ID;
			a.Mobil1 = Mobil1;
			a.Mobil2 = Mobil2;
			a.Mobil3 = Mobil3;
			a.Telefon1 = Telefon1;
			a.Telefon2 = Telefon2;
			a.Telefon3 = Telefon3;
			a.Web = Web;
		}
		public override bool Equals(Kontakt b) => EqualsDataEx(b);
        public override bool EqualsDataEx(Kontakt b)
		{
			if (b is null) return false;
			if (!EqualsEx(b)) return false;
			if (!Email1.EqualsNotNull(b.Email1)) return false;
			if (!Email2.EqualsNotNull(b.Email2)) return false;
			if (!Email3.EqualsNotNull(b.Email3)) return false;
			if (!Email4.EqualsNotNull(b.Email4)) return false;
			if (!Email5.EqualsNotNull(b.Email5)) return false;
			if (!Fax.EqualsNotNull(b.Fax)) return false;
			if (ID != b.ID) return false;
			if (!Mobil1.EqualsNotNull(b.Mobil1)) return false;
			if (!Mobil2.EqualsNotNull(b.Mobil2)) return false;
			if (!Mobil3.EqualsNotNull(b.Mobil3)) return false;
			if (!Telefon1.EqualsNotNull(b.Telefon1)) return false;
			if (!Telefon2.EqualsNotNull(b.Telefon2)) return false;
			if (!Telefon3.EqualsNotNull(b.Telefon3)) return false;
            if (!Web.EqualsNotNull(b.Web)) return false;
            return true;
		}
        /// <summary>
        /// Builds a list of the non-empty, trimmed e-mails separated by ';', for example " a@x "
        /// and "b@y" give "a@x;b@y".
        /// </summary>
        public string JoinedEmails
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                AddMail(sb, Email1);
                AddMail(sb, Email2);
                AddMail(sb, Email3);
                AddMail(sb, Email4);
                AddMail(sb, Email5);
                return sb.ToString();
            }
        }
        /// <summary>
        /// Returns a new formatter with default settings on every call.
        /// </summary>
        public static ME.DataGridEx.GridFormatter GridFormat
        {
            get
            {
                return new ME.DataGridEx.GridFormatter();
            }
        }
        /// <summary>
        /// Returns null when nothing needs saving, otherwise the reason text.
        /// </summary>
        public string SerializationNeededReason
        {
            get
            {
                if (!IsEmpty)
                    return nameof(Kontakt) + ": !IsEmpty";
                return null;
            }
        }
        public Kontakt(IDataManager dataSource)
            : base(dataSource)
        {
        }
        private void AddMail(StringBuilder sb, string strMail)
        {
            // Blank or whitespace-only e-mails are skipped, so no empty entries appear between
            // separators.
            if (strMail.IsEmptyTrim())
                return;
            strMail = strMail.Trim();
            // A separator is added only between items; an e-mail already ending in ';' is not
            // followed by a second one.
            if (sb.Length > 0 && sb[sb.Length - 1] != ';')
                sb.Append(';');
            sb.Append(strMail);
        }
        /// <summary>
        /// The arguments are passed by position in the order that NewKontakt expects, not in column
        /// order, so Email3 to Email5 come last.
        /// </summary>
        internal Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Kontakt_Data SaveToData()
        {
            Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Kontakt_Data result = DataSource.CF.Cms.VisitorStatusServices.NewKontakt(
                Email1.NullifyEmpty(true),
                Email2.NullifyEmpty(true),
                Telefon1.NullifyEmpty(true),
                Telefon2.NullifyEmpty(true),
                Telefon3.NullifyEmpty(true),
                Mobil1.NullifyEmpty(true),
                Mobil2.NullifyEmpty(true),
                Mobil3.NullifyEmpty(true),
                Fax.NullifyEmpty(true),
                Web.NullifyEmpty(true),
                Email3.NullifyEmpty(true),
                Email4.NullifyEmpty(true),
                Email5.NullifyEmpty(true));
            return result;
        }
        public static Kontakt CreateFromData(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Kontakt_Data src, IDataManager dataSource)
        {
            // A null source gives a null contact rather than an empty one.
            if (src is null)
                return null;
            // Values are assigned through the setters, so any value over its length limit fails
            // here.
            Kontakt result = new Kontakt(dataSource)
            {
                Email1 = src.Email1,
                Email2 = src.Email2,
                Telefon1 = src.Telefon1,
                Telefon2 = src.Telefon2,
                Telefon3 = src.Telefon3,
                Mobil1 = src.Mobil1,
                Mobil2 = src.Mobil2,
                Mobil3 = src.Mobil3,
                Fax = src.Fax,
                Web = src.Web,
                Email3 = src.Email3,
                Email4 = src.Email4,
                Email5 = src.Email5
            };
            return result;
        }
    }
}
