/*
 * Maps one row of the URLs table to an object and links it to the record that owns the address,
 * such as a page, product, category or article. It reads and writes its columns through a data
 * reader, a dictionary, and a semicolon-separated text export and import. It reaches the owning
 * record by selecting child rows whose UrlID equals this ID, and picks which child table to use
 * from the URL type. Before insert and update it normalises the address and adds suffixes to keep
 * it unique. After saving it clears matching redirect rows and, when the address changed, stores a
 * redirect from the old address. Static helpers resolve addresses to records, register new ones,
 * and build language-specific links. Most members that dispatch on Typ need UrlTypID to point at
 * an existing type row, and they throw for types they do not list.
 */
using System;
using FentaNex.Sys;
using System.Data.SqlClient;
using System.Collections.Generic;
using FentaNex.Data.Sql;
using System.Linq;
using FentaNex.Net;
using FentaNex.Collections.Generic;
using FentaNex.Text;
using FentaNex.Data.RemoteSql.Strategy;
using FentaNex.Data.RemoteSql;
using FentaNex.FileFormat.Html;
using FentaNex.IO;
using ME.EShop.Common;
using ME.Html;

namespace ME.EShop.DataEx {
	/// <summary><p>Table: 'URLs'.</p>
	/// <p>Tabulka slouží pro uchování všech URL adres v systému. Pokud se změní URL, je nutné
	/// udělat přesměrování z původní URL na novou, což se zajišťuje pomocí tabulek URLRedirect
	/// (pro přesměrování, formátu HTTP301) a URLRedirectOld (pro automatické převzetí URL, například
	/// HTML formátování odkazů do textu proběhne na nové URL).</p>
	/// <p>URL adresy aplikace se rozdělují do dvou typů podle toho, jaké informace k nim v DB existují. 
	/// Prvním typem jsou URL adresy, které odpovídají určité stránce ve webové aplikaci. Druhým typem
	/// jsou URL adresy, ke kterým neexistuje žádná stránka, jedná se tedy o přesměrování na jinou URL.
	/// První typ tedy vyplňuje jednu z následujících tabulek, které mají k URLs vztah 1:1:</p>
	/// <ul>
	/// <li>AutomaticPage</li> <li>CKDestinaceCountry</li> <li>CKDestinaceOblast</li> <li>CKDestinaceStredisko</li>
	/// <li>CKHotel</li> <li>Clanek</li> <li>Akce</li> <li>Kategorie</li> <li>Page</li> <li>Priloha</li> 
	/// <li>Produkt</li> <li>RSSChannel</li> <li>Vyrobce</li>
	/// </ul>
	/// <p>V této DataEx třídě jsou doplněny takové položky, které pomáhají s detekcí správného cíle.</p>
	/// <p>V textech je možné používat odkazy do textu (tedy doplňovat odkaz do textu)</p>
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("{DebugText}")]
	public class Url : BaseDataObjectEx<Url>, IComboReferenced, IHasID, IComboMaster<Url>, IComboComponent<Url>, IHasUpdateSmart, IHasDeleteSmart, IHasStoredValue<Url>, IHasInsert, IHasUpdate, IHasDelete, IHasChanged, IHasCopyTo<Url>, IHasDuplicatingCleanup<Url> {

		/// <summary>
		/// Returned by DBTableName and passed to the delete strategy as the table whose row with
		/// this ID is removed.
		/// </summary>
		public const string TABLE_NAME = @"URLs";
		public override string DBTableName => TABLE_NAME;

		/// <summary>
		/// Columns are read by name, so their order in the query does not matter. ReadFromFinish is
		/// called only after all fourteen properties have been assigned.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd) {
			AccessProtected = rd.GetBool("AccessProtected");
			DesignImageID = rd.GetInt32("DesignImageID");
			ID = rd.GetInt32("ID");
			MenuAnchorTitle = rd.GetString("MenuAnchorTitle");
			MetaDescription = rd.GetString("MetaDescription");
			Nepublikovat = rd.GetBool("Nepublikovat");
			RobotsNoFollow = rd.GetBool("RobotsNoFollow");
			RobotsNoIndex = rd.GetBool("RobotsNoIndex");
			StatusCode = rd.GetInt32("StatusCode");
			Title = rd.GetString("Title");
			URL = rd.GetString("URL");
			UrlNeedLoginID = rd.GetInt32("UrlNeedLoginID");
			UrlTypID = rd.GetInt32("UrlTypID");
			UrlUnauthorizedAccessID = rd.GetInt32("UrlUnauthorizedAccessID");
			ReadFromFinish();
		}
		/// <summary>
		/// Unknown names fall through the switch and are ignored. Numeric and boolean values that
		/// cannot be converted become 0 or false. Strings are taken with "as", so any non-string
		/// value becomes null rather than throwing.
		/// </summary>
		public override void SetValue(string strName, object objValue) {
			switch (strName) {
				case "AccessProtected": AccessProtected = objValue.ToBoolOrDefault(false); break;
				case "DesignImageID": DesignImageID = objValue.ToIntOrDefault(0); break;
				case "ID": ID = objValue.ToIntOrDefault(0); break;
				case "MenuAnchorTitle": MenuAnchorTitle = objValue as string; break;
				case "MetaDescription": MetaDescription = objValue as string; break;
				case "Nepublikovat": Nepublikovat = objValue.ToBoolOrDefault(false); break;
				case "RobotsNoFollow": RobotsNoFollow = objValue.ToBoolOrDefault(false); break;
				case "RobotsNoIndex": RobotsNoIndex = objValue.ToBoolOrDefault(false); break;
				case "StatusCode": StatusCode = objValue.ToIntOrDefault(0); break;
				case "Title": Title = objValue as string; break;
				case "URL": URL = objValue as string; break;
				case "UrlNeedLoginID": UrlNeedLoginID = objValue.ToIntOrDefault(0); break;
				case "UrlTypID": UrlTypID = objValue.ToIntOrDefault(0); break;
				case "UrlUnauthorizedAccessID": UrlUnauthorizedAccessID = objValue.ToIntOrDefault(0); break;
			}
		}

		/// <summary>
		/// The four reference IDs go through NullifyZero, but the plain integer StatusCode does
		/// not. ID is written only when bSaveID is true; otherwise the dictionary gets no ID key at
		/// all.
		/// </summary>
		public override void SaveToDict(System.Collections.Generic.IDictionary<string, object> dict, bool bSaveID) {
			dict["AccessProtected"] = AccessProtected;
			dict["DesignImageID"] = DesignImageID.NullifyZero(true);
			dict["MenuAnchorTitle"] = MenuAnchorTitle;
			dict["MetaDescription"] = MetaDescription;
			dict["Nepublikovat"] = Nepublikovat;
			dict["RobotsNoFollow"] = RobotsNoFollow;
			dict["RobotsNoIndex"] = RobotsNoIndex;
			dict["StatusCode"] = StatusCode;
			dict["Title"] = Title;
			dict["URL"] = URL;
			dict["UrlNeedLoginID"] = UrlNeedLoginID.NullifyZero(true);
			dict["UrlTypID"] = UrlTypID.NullifyZero(true);
			dict["UrlUnauthorizedAccessID"] = UrlUnauthorizedAccessID.NullifyZero(true);
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Must list the columns in exactly the order SqlToTextBuilder appends them. It is also the
		/// order of DATA_MEMBER_NAMES, so a new column has to be added at the same position in all
		/// three places.
		/// </summary>
		public const string SqlToTextBuilderHeader = @"AccessProtected;DesignImageID;ID;MenuAnchorTitle;MetaDescription;Nepublikovat;RobotsNoFollow;RobotsNoIndex;StatusCode;Title;URL;UrlNeedLoginID;UrlTypID;UrlUnauthorizedAccessID";
		/// <summary>
		/// Takes raw values from the reader rather than from properties, so it needs only an open
		/// reader positioned on a row, not a loaded Url object. Each column goes through the adder
		/// for its type.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
			Utils.AddBool(rd["AccessProtected"], sb);
			Utils.AddInt(rd["DesignImageID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["MenuAnchorTitle"], sb);
			Utils.AddString(rd["MetaDescription"], sb);
			Utils.AddBool(rd["Nepublikovat"], sb);
			Utils.AddBool(rd["RobotsNoFollow"], sb);
			Utils.AddBool(rd["RobotsNoIndex"], sb);
			Utils.AddInt(rd["StatusCode"], sb);
			Utils.AddString(rd["Title"], sb);
			Utils.AddString(rd["URL"], sb);
			Utils.AddInt(rd["UrlNeedLoginID"], sb);
			Utils.AddInt(rd["UrlTypID"], sb);
			Utils.AddInt(rd["UrlUnauthorizedAccessID"], sb);
		}

		/// <summary>
		/// The text counterpart of SetValue, used for imported values. Strings pass through
		/// Utils.ToStringFromExport instead of being assigned as they are. Unknown names are
		/// ignored, and unparsable numbers or booleans fall back to 0 or false.
		/// </summary>
		public override void SetImportValue(string strName, string strValue) {
			switch (strName) {
				case "AccessProtected": AccessProtected = strValue.ToBoolOrDefault(false); break;
				case "DesignImageID": DesignImageID = strValue.ToIntOrDefault(0); break;
				case "ID": ID = strValue.ToIntOrDefault(0); break;
				case "MenuAnchorTitle": MenuAnchorTitle = Utils.ToStringFromExport(strValue); break;
				case "MetaDescription": MetaDescription = Utils.ToStringFromExport(strValue); break;
				case "Nepublikovat": Nepublikovat = strValue.ToBoolOrDefault(false); break;
				case "RobotsNoFollow": RobotsNoFollow = strValue.ToBoolOrDefault(false); break;
				case "RobotsNoIndex": RobotsNoIndex = strValue.ToBoolOrDefault(false); break;
				case "StatusCode": StatusCode = strValue.ToIntOrDefault(0); break;
				case "Title": Title = Utils.ToStringFromExport(strValue); break;
				case "URL": URL = Utils.ToStringFromExport(strValue); break;
				case "UrlNeedLoginID": UrlNeedLoginID = strValue.ToIntOrDefault(0); break;
				case "UrlTypID": UrlTypID = strValue.ToIntOrDefault(0); break;
				case "UrlUnauthorizedAccessID": UrlUnauthorizedAccessID = strValue.ToIntOrDefault(0); break;
			}
		}

		/// <summary>
		/// Every instance returns the same static array, so the column list is shared rather than
		/// built per object.
		/// </summary>
		public override string[] DataMemberNames => Url.DATA_MEMBER_NAMES;
		public static string[] DATA_MEMBER_NAMES = new string[] {
			@"AccessProtected",
			@"DesignImageID",
			@"ID",
			@"MenuAnchorTitle",
			@"MetaDescription",
			@"Nepublikovat",
			@"RobotsNoFollow",
			@"RobotsNoIndex",
			@"StatusCode",
			@"Title",
			@"URL",
			@"UrlNeedLoginID",
			@"UrlTypID",
			@"UrlUnauthorizedAccessID"
		};
		/// <summary><p>Pokud je hodnota not null, je prístup na danou stránku omezen.</p><p>Pokud
		/// je hodnota not null, pak jsou prístupové skupiny uloženy v tabulce UrlAccessGroup.</p>
		/// </summary>
		public virtual bool AccessProtected { get; set; }
		/// <summary><p>Odkaz na objekt, který udává, jaký obrázek je použit v návrhu.</p><p>Tato
		/// položka neslouží k zobrazení obrázku v šabloně, ale například v administračním rozhraní
		/// pro automatické zobrazení obrázku v seznamu stránek.</p><p>Cizí klíč do tabulky: 
		/// 'Images'</p></summary>
		/// <remarks>Odkaz na tabulku: ImageOriginal, ImageOriginal</remarks>
		public virtual int DesignImageID { get; set; }
		/// <summary>
		/// Read directly only by types whose menu text comes from this row; other types keep such
		/// values on the owning record.
		/// </summary>
		public virtual string MenuAnchorTitle { get; set; }
		/// <summary>
		/// Used as the description only for some types. GetMetaDescription and
		/// SetMetaDescriptionHard decide per type whether this column or the owner's column is
		/// used.
		/// </summary>
		public virtual string MetaDescription { get; set; }
		/// <summary>Pokud je nastaveno na not null, je dané URL nepublikováno
		/// </summary>
		public virtual bool Nepublikovat { get; set; }
		/// <summary>Pokud je hodnota not null, přidá se do hlavičky jako noindex, nofollow, noodp,
		/// noydir
		/// </summary>
		public virtual bool RobotsNoFollow { get; set; }
		/// <summary>
		/// Stored and compared like the other flags; this class applies it nowhere else.
		/// </summary>
		public virtual bool RobotsNoIndex { get; set; }
		/// <summary><p>Výchozí hodnota je 200.</p></summary>
		public virtual int StatusCode { get; set; }
		/// <summary><p>Slouží jako <title></title> element v meta sekci stránky.</p></summary>
		public virtual string Title { get; set; }
		/// <summary>
		/// Backing field for URL. Writing to it directly skips the length check that the property
		/// setter does.
		/// </summary>
		protected string _strURL;
		/// <summary><p>Pokud je URL začíná znaky '/', tak je URL načítáno z databáze. Pokud
		/// je URL uvedená v plném tvaru (začíná http://) pokusí se o parsování doménového
		/// jména. Pokud se jedná o doménové jméno jiného serveru, zobrazuje se pak chybová
		/// stránka. Pokud se jedná o aktuálně běžící doménu na daném serveru, je vyzkoušeno
		/// parsování zprava. Pokud není chybná doména (před ní class v URL), pak se pokračuje
		/// v parsování dále, jinak se zobrazuje chybová hláška, že stránka nebyla nalezena.
		/// </p><p>Parsování zprava spočívá v tom, že je získané URL postupně ořezáváno o
		/// parametry: (1) ořez o některý URL Rewrite, (2) ořez o jednu úroveň, (3) ořez o
		/// jeden parametr.</p></summary>
		public virtual string URL {
			get => _strURL;
			// The value is checked against URL_MaxLength before it is stored. This also covers
			// addresses made longer by the "-1" or "-en" suffixes that the uniqueness helpers
			// append.
			set { Utils__.CheckLength(value, @"URL", URL_MaxLength); _strURL = value; }
		}
		/// <summary>
		/// Target of redirects for visitors who need to log in. DeleteOrphans resets it to 0 on
		/// other rows when the target row is deleted.
		/// </summary>
		public virtual int UrlNeedLoginID { get; set; }
		/// <summary>
		/// Decides the owner type for every type-based switch in the class. 0 leaves UrlTyp null,
		/// so ETyp reports Undefined and Typ cannot be read.
		/// </summary>
		public virtual int UrlTypID { get; set; }
		/// <summary>If an access to the URL is restricted, the customer is redirected to URL
		/// specified in this column, if the customer has no access.</summary>
		/// <remarks>Odkaz na tabulku: Url, Url</remarks>
		public virtual int UrlUnauthorizedAccessID { get; set; }

		/// <summary>
		/// Limit used by the URL setter.
		/// </summary>
		public const int URL_MaxLength = 250;

		/// <summary>
		/// Each read queries the data source again. Assigning null stores 0, which SaveToDict then
		/// passes through NullifyZero.
		/// </summary>
		public virtual ImageOriginal DesignImage { get => DataSource.SelectByID<ImageOriginal>(DesignImageID); set => DesignImageID = value?.ID ?? 0; }
		/// <summary>If an access to the URL is restricted, the customer is redirected to URL
		/// specified in this column, if the customer has no access.</summary>
		/// <remarks>Odkaz na tabulku: Url, Url</remarks>
		public virtual Url UrlNeedLogin { get => DataSource.SelectByID<Url>(UrlNeedLoginID); set => UrlNeedLoginID = value?.ID ?? 0; }
		/// <summary>
		/// Resolved on each access. Both Typ and ETyp read through it, so a type lookup happens
		/// every time they are used.
		/// </summary>
		public virtual UrlType UrlTyp { get => DataSource.SelectByID<UrlType>(UrlTypID); set => UrlTypID = value?.ID ?? 0; }
		/// <summary>
		/// Same pattern as UrlNeedLogin: a lookup on each read, and 0 when set to null.
		/// </summary>
		public virtual Url UrlUnauthorizedAccess { get => DataSource.SelectByID<Url>(UrlUnauthorizedAccessID); set => UrlUnauthorizedAccessID = value?.ID ?? 0; }

		/// <summary>Sloupec URLs.UrlNeedLoginID </summary>
		public virtual Url[] Kids_URLs_UrlUnauthorizedAccess => ID > 0 ? DataSource.SelectWhereArray<Url, int>(@"UrlNeedLoginID", ID, b=>b.UrlNeedLoginID) : new Url[0];
		/// <summary>Sloupec URLs.UrlUnauthorizedAccessID </summary>
		public virtual Url[] Kids_URLs_UrlNeedLogin => ID > 0 ? DataSource.SelectWhereArray<Url, int>(@"UrlUnauthorizedAccessID", ID, b=>b.UrlUnauthorizedAccessID) : new Url[0];
		/// <summary>Sloupec Kategorie.Url </summary>
		public virtual Kategorie[] Kids_Kategorie => ID > 0 ? DataSource.SelectWhereArray<Kategorie, int>(@"UrlID", ID, b=>b.UrlID) : new Kategorie[0];
		/// <summary>Sloupec CKDestinaceStredisko.Url </summary>
		public virtual CKDestinaceStredisko[] Kids_CKDestinaceStrediska => ID > 0 ? DataSource.SelectWhereArray<CKDestinaceStredisko, int>(@"UrlID", ID, b=>b.UrlID) : new CKDestinaceStredisko[0];
		/// <summary>Sloupec KategorieLangSpec.Url </summary>
		public virtual KategorieLangSpec[] Kids_KategorieLangSpecs => ID > 0 ? DataSource.SelectWhereArray<KategorieLangSpec, int>(@"UrlID", ID, b=>b.UrlID) : new KategorieLangSpec[0];
		/// <summary>Sloupec CKDestinaceOblast.Url </summary>
		public virtual CKDestinaceOblast[] Kids_CKDestinaceOblasti => ID > 0 ? DataSource.SelectWhereArray<CKDestinaceOblast, int>(@"UrlID", ID, b=>b.UrlID) : new CKDestinaceOblast[0];
		/// <summary>Sloupec CKDestinaceCountry.Url </summary>
		public virtual CKDestinaceCountry[] Kids_CKDestinaceCountries => ID > 0 ? DataSource.SelectWhereArray<CKDestinaceCountry, int>(@"UrlID", ID, b=>b.UrlID) : new CKDestinaceCountry[0];
		/// <summary>Sloupec ProduktLangSpec.Url </summary>
		public virtual ProduktLangSpec[] Kids_ProduktyLangSpecs => ID > 0 ? DataSource.SelectWhereArray<ProduktLangSpec, int>(@"UrlID", ID, b=>b.UrlID) : new ProduktLangSpec[0];
		/// <summary>Sloupec Priloha.Url </summary>
		public virtual Priloha[] Kids_Prilohy => ID > 0 ? DataSource.SelectWhereArray<Priloha, int>(@"UrlID", ID, b=>b.UrlID) : new Priloha[0];
		/// <summary>Sloupec EditableContentToURL.UrlID </summary>
		public virtual EditableContentToURL[] Kids_EditableContentToURLs => ID > 0 ? DataSource.SelectWhereArray<EditableContentToURL, int>(@"UrlID", ID, b=>b.UrlID) : new EditableContentToURL[0];
		/// <summary>Sloupec PageLangSpec.Url </summary>
		public virtual PageLangSpec[] Kids_PagesLangSpecs => ID > 0 ? DataSource.SelectWhereArray<PageLangSpec, int>(@"UrlID", ID, b=>b.UrlID) : new PageLangSpec[0];
		/// <summary>Sloupec Akce.Url </summary>
		public virtual Akce[] Kids_Akce => ID > 0 ? DataSource.SelectWhereArray<Akce, int>(@"UrlID", ID, b=>b.UrlID) : new Akce[0];
		/// <summary>Sloupec CustomerGroup.UvodniUrlID </summary>
		public virtual CustomerGroup[] Kids_CustomerGroups => ID > 0 ? DataSource.SelectWhereArray<CustomerGroup, int>(@"UvodniUrlID", ID, b=>b.UvodniUrlID) : new CustomerGroup[0];
		/// <summary>Sloupec ClanekLangSpec.Url </summary>
		public virtual ClanekLangSpec[] Kids_ClankyLangSpecs => ID > 0 ? DataSource.SelectWhereArray<ClanekLangSpec, int>(@"UrlID", ID, b=>b.UrlID) : new ClanekLangSpec[0];
		/// <summary>Sloupec UrlMenu.UrlID </summary>
		public virtual UrlMenu[] Kids_UrlMenu => ID > 0 ? DataSource.SelectWhereArray<UrlMenu, int>(@"UrlID", ID, b=>b.UrlID) : new UrlMenu[0];
		/// <summary>Sloupec Page.Url </summary>
		public virtual Page[] Kids_Pages => ID > 0 ? DataSource.SelectWhereArray<Page, int>(@"UrlID", ID, b=>b.UrlID) : new Page[0];
		/// <summary>Sloupec UrlOdkaz.UrlMasterID </summary>
		public virtual UrlOdkaz[] Kids_UrlOdkazy_UrlTarget => ID > 0 ? DataSource.SelectWhereArray<UrlOdkaz, int>(@"UrlMasterID", ID, b=>b.UrlMasterID) : new UrlOdkaz[0];
		/// <summary>Sloupec UrlOdkaz.UrlTargetID </summary>
		public virtual UrlOdkaz[] Kids_UrlOdkazy_UrlMaster => ID > 0 ? DataSource.SelectWhereArray<UrlOdkaz, int>(@"UrlTargetID", ID, b=>b.UrlTargetID) : new UrlOdkaz[0];
		/// <summary>Sloupec URLRedirect.TargetUrlID </summary>
		public virtual URLRedirect[] Kids_URLRedirect => ID > 0 ? DataSource.SelectWhereArray<URLRedirect, int>(@"TargetUrlID", ID, b=>b.TargetUrlID) : new URLRedirect[0];
		/// <summary>Sloupec UrlAccessGroup.URLID </summary>
		public virtual UrlAccessGroup[] Kids_UrlAccessGroup => ID > 0 ? DataSource.SelectWhereArray<UrlAccessGroup, int>(@"UrlID", ID, b=>b.UrlID) : new UrlAccessGroup[0];
		/// <summary>Sloupec PrilohaLangSpec.Url </summary>
		public virtual PrilohaLangSpec[] Kids_PrilohaLangSpec => ID > 0 ? DataSource.SelectWhereArray<PrilohaLangSpec, int>(@"UrlID", ID, b=>b.UrlID) : new PrilohaLangSpec[0];
		/// <summary>Sloupec RSSChannel.Url </summary>
		public virtual RSSChannel[] Kids_RSSChannel => ID > 0 ? DataSource.SelectWhereArray<RSSChannel, int>(@"UrlID", ID, b=>b.UrlID) : new RSSChannel[0];
		/// <summary>Sloupec Produkt.Url </summary>
		public virtual Produkt[] Kids_Produkty => ID > 0 ? DataSource.SelectWhereArray<Produkt, int>(@"UrlID", ID, b=>b.UrlID) : new Produkt[0];
		/// <summary>Sloupec AutomaticPage.Url </summary>
		public virtual AutomaticPage[] Kids_AutomaticPage => ID > 0 ? DataSource.SelectWhereArray<AutomaticPage, int>(@"UrlID", ID, b=>b.UrlID) : new AutomaticPage[0];
		/// <summary>Sloupec Clanek.Url </summary>
		public virtual Clanek[] Kids_Clanky => ID > 0 ? DataSource.SelectWhereArray<Clanek, int>(@"UrlID", ID, b=>b.UrlID) : new Clanek[0];
		/// <summary>Sloupec FulltextWordLocation.URLID </summary>
		public virtual FulltextWordLocation[] Kids_FulltextWordLocation => ID > 0 ? DataSource.SelectWhereArray<FulltextWordLocation, int>(@"UrlID", ID, b=>b.UrlID) : new FulltextWordLocation[0];
		/// <summary>Sloupec Vyrobce.Url </summary>
		public virtual Vyrobce[] Kids_Vyrobci => ID > 0 ? DataSource.SelectWhereArray<Vyrobce, int>(@"UrlID", ID, b=>b.UrlID) : new Vyrobce[0];
		/// <summary>Sloupec VyrobceLangSpec.Url </summary>
		public virtual VyrobceLangSpec[] Kids_VyrobciLangSpecs => ID > 0 ? DataSource.SelectWhereArray<VyrobceLangSpec, int>(@"UrlID", ID, b=>b.UrlID) : new VyrobceLangSpec[0];
		/// <summary>Sloupec CKHotel.Url </summary>
		public virtual CKHotel[] Kids_CKHotely => ID > 0 ? DataSource.SelectWhereArray<CKHotel, int>(@"UrlID", ID, b=>b.UrlID) : new CKHotel[0];
		/// <summary>Sloupec NastaveniEshop.TitleUrlID </summary>
		public virtual NastaveniEshop[] Kids_NastaveniEshop => ID > 0 ? DataSource.SelectWhereArray<NastaveniEshop, int>(@"TitleUrlID", ID, b=>b.TitleUrlID) : new NastaveniEshop[0];
		/// <summary>Sloupec NamedEditableContent.UrlID </summary>
		public virtual NamedEditableContent[] Kids_NamedEditableContent => ID > 0 ? DataSource.SelectWhereArray<NamedEditableContent, int>(@"UrlID", ID, b=>b.UrlID) : new NamedEditableContent[0];

		#region Memory Pool

		/// <summary>
		/// Leaves out ID, so a row counts as empty when all other columns are empty, whatever its
		/// ID is.
		/// </summary>
		protected override bool IsEmptyRaw =>
			 AccessProtected.IsEmpty() &&
			 DesignImageID.IsEmpty() &&
			 MenuAnchorTitle.IsEmpty() &&
			 MetaDescription.IsEmpty() &&
			 Nepublikovat.IsEmpty() &&
			 RobotsNoFollow.IsEmpty() &&
			 RobotsNoIndex.IsEmpty() &&
			 StatusCode.IsEmpty() &&
			 Title.IsEmpty() &&
			 URL.IsEmpty() &&
			 UrlNeedLoginID.IsEmpty() &&
			 UrlTypID.IsEmpty() &&
			 UrlUnauthorizedAccessID.IsEmpty()
		 ;

		/// <summary>
		/// CopyToEx runs first, then all fourteen columns including ID are copied. URL is assigned
		/// through the property, so the copy also goes through the length check.
		/// </summary>
		public override void CopyTo(Url a) {
			CopyToEx(a);
			a.AccessProtected = AccessProtected;
			a.DesignImageID = DesignImageID;
			a.ID = ID;
			a.MenuAnchorTitle = MenuAnchorTitle;
			a.MetaDescription = MetaDescription;
			a.Nepublikovat = Nepublikovat;
			a.RobotsNoFollow = RobotsNoFollow;
			a.RobotsNoIndex = RobotsNoIndex;
			a.StatusCode = StatusCode;
			a.Title = Title;
			a.URL = URL;
			a.UrlNeedLoginID = UrlNeedLoginID;
			a.UrlTypID = UrlTypID;
			a.UrlUnauthorizedAccessID = UrlUnauthorizedAccessID;
		}
		/// <summary>
		/// Equality is by data, not by reference: two objects with the same ID and columns are
		/// equal.
		/// </summary>
		public override bool Equals(Url b) => EqualsDataEx(b);
		/// <summary>
		/// Compares the base part first through EqualsEx, then each column, and returns false at
		/// the first difference. Strings are compared with EqualsNotNull, integers and flags with
		/// ==.
		/// </summary>
		public override bool EqualsDataEx(Url b) {
			if (b == null) { return false; }
			if (!EqualsEx(b)) { return false; }
			if (!(AccessProtected == b.AccessProtected)) return false;
			if (!(DesignImageID == b.DesignImageID)) return false;
			if (!(ID == b.ID)) return false;
			if (!MenuAnchorTitle.EqualsNotNull(b.MenuAnchorTitle)) return false;
			if (!MetaDescription.EqualsNotNull(b.MetaDescription)) return false;
			if (!(Nepublikovat == b.Nepublikovat)) return false;
			if (!(RobotsNoFollow == b.RobotsNoFollow)) return false;
			if (!(RobotsNoIndex == b.RobotsNoIndex)) return false;
			if (!(StatusCode == b.StatusCode)) return false;
			if (!Title.EqualsNotNull(b.Title)) return false;
			if (!URL.EqualsNotNull(b.URL)) return false;
			if (!(UrlNeedLoginID == b.UrlNeedLoginID)) return false;
			if (!(UrlTypID == b.UrlTypID)) return false;
			if (!(UrlUnauthorizedAccessID == b.UrlUnauthorizedAccessID)) return false;
			return true;
		}

		#endregion Memory Pool

		/// <summary>Returns array of CustomerGroups, that have the access to this URL.
		/// </summary>
		public virtual CustomerGroup[] AccessGroups => Kids_UrlAccessGroup.Select(a => a.CustomerGroup).ToArray();
		/// <summary>
		/// The same groups as AccessGroups, keyed by group ID for lookups.
		/// </summary>
		public virtual MnozinaComplex<int, CustomerGroup> AccessGroupsMnozina => AccessGroups.ToMnozinaComplex(a => a.ID);

		/// <summary>Funkce nastaví URL na URL odpovídající zadanému jménu. Pokud je pole URL již
		/// vyplněné, nic se nemění/nenastavují se tyto hodnotu.</p><p>Funkce se volá ve třídách,
		/// které přebírají prvek Url.</summary>
		/// <param name="strNazev">The URL to be set.</param>
		/// <param name="lang">Language of the UI as string. Only not-default languages are added to
		/// the URL.</param>
		/// <see cref="Url.SetURLByNazev"/>
		public void SetURLByNazevAndLang(string strNazev, Language lang = null) {
			// Only an empty or whitespace-only address is replaced, so calling this on a record
			// that already has a URL leaves it untouched.
			if (URL.IsEmptyTrim()) {
				// A null name throws ArgumentNullException before any state changes.
				URL = strNazev ?? throw new ArgumentNullException();
				// Converts the name into a valid path and makes it unique. For example, if the
				// name converts to "/boty" and that address is taken, the result is "/boty-1".
				EnsureURLIsValid();
				GetUniqueURL(URL,lang,DataSource);
			}
		}
		/// <summary>
		/// Converts URL to be valid.
		/// </summary>
		/// <see cref="SetURLByNazevAndLang"/>
		/// <see cref="MakeUniqueURL"/>
		private void EnsureURLIsValid() {
			// If the address is empty, for example when a name made only of odd characters
			// converted to nothing, the path derived from "/url" is used instead.
			if(URL.IsEmpty())URL = GetURLFromNazev("/url");//in case there are weird characters in caption this is fall back
			URL = Path.ConvertToValidURL(URL);
			// Runs after the conversion, so the uniqueness search sees the final form of the
			// address.
			MakeUniqueURL();
		}
		/// <summary>Takes raw url from import, ensures that its valid.</summary>
		public static string EnsureUrlIsValidStatic(IDataManager dataSource, string strURL) {
			// Static version used for imported addresses. It passes no language, so only numeric
			// suffixes can be added, never a language code.
			if (strURL.IsEmpty()) {
				strURL = GetURLFromNazev("/url");
			}//in case there are weird characters in caption this is fall back
			strURL = FentaNex.IO.Path.ConvertToValidURL(strURL);
			return Url.GetUniqueURL(strURL, null, dataSource);
		}
		/// <summary>Ensures that the URL is unique. i.e. adds suffix such as -en or -1 to non-unique URL.</summary>
		public void MakeUniqueURL() {
			// For a saved record whose address is unchanged, its own stored row would otherwise
			// count as a collision. For example, record 7 with an unchanged "/boty" would be
			// renamed "/boty-1". Returning early prevents this.
			if (ID != 0) {
				var a = StoredValue();
				var b = a?.URL;
				if (b == URL) {
					return;
				}
			}
			// Reached for new records and for saved records whose address changed. No language is
			// passed, so collisions get "-1", "-2" and so on.
			URL = GetUniqueURL(URL,null,DataSource);
		}
		/// <summary>
		/// Order matters. The address is normalised before the base insert saves it. Afterwards,
		/// any redirect row registered for the same address is removed, so the address is no longer
		/// both a page and a redirect.
		/// </summary>
		public override void Insert() {
			EnsureURLIsValid();
			base.Insert();
			CleanRedirectFor(URL);
		}
		public override void Update() {
			EnsureURLIsValid();
			// Read before base.Update, so it reflects the state from before this save and
			// UpdateRedirections can compare old and new addresses.
			var originalURL = StoredValue();
			base.Update();
			UpdateRedirections(originalURL);
		}
		/// <summary>
		/// Removes redirects for both the new and the old address, then adds one from old to new if
		/// the address changed. For example, renaming "/boty" to "/obuv" deletes any redirect for
		/// either address and then stores "/boty" pointing at this record.
		/// </summary>
		private void UpdateRedirections(Url urlOrig) {
			var originalURL = urlOrig.URL;
			var bURLChanged = URL != originalURL;
			CleanRedirectFor(this.URL);
			CleanRedirectFor(originalURL);
			if (bURLChanged) { // redirect HTTP 301 on old URL
				// The redirect is built with the old address and this record as target, then saved
				// through UpdateSmart.
				var req = new URLRedirect(originalURL,this,DataSource);
				req.UpdateSmart();
			}
		}
		private void CleanRedirectFor(string strURL) {
			// Looks up a single redirect for the exact address and deletes it through DeleteSmart.
			// If there is none, it does nothing.
			URLRedirect test = URLRedirect.FindForURL(strURL, DataSource);
			if (test == null) { return; }
			test.DeleteSmart();
		}
		private bool CheckURLChange() {
			var urlOrig = StoredValue();
			return URL != urlOrig.URL;
		}

		/// <summary>
		/// Updates deleting strategy.
		/// </summary>
		public void UpdateStrategyForDelete(StrategyForDelete strategy) {
			// The base priority is -1. Child objects receive 0, full-text rows 4, and this
			// record's own row -1, so the strategy gets distinct levels for children, index rows
			// and the parent.
			var priority = -1L;
			foreach (var a in Kids_UrlOdkazy_UrlMaster) a.UpdateStrategyForDelete(strategy, priority+1);
			foreach (var a in Kids_UrlMenu) a.UpdateStrategyForDelete(strategy, priority+1);
			foreach (var a in Kids_UrlOdkazy_UrlMaster) a.UpdateStrategyForDelete(strategy, priority+1);
			foreach (var a in Kids_UrlOdkazy_UrlTarget) a.UpdateStrategyForDelete(strategy, priority+1);

			foreach (var a in Kids_EditableContentToURLs) a.UpdateStrategyForDelete(strategy, priority+1);
			foreach (var a in Kids_NamedEditableContent) a.UpdateStrategyForDelete(strategy, priority+1);
			foreach (var a in Kids_UrlAccessGroup) a.UpdateStrategyForDelete(strategy, priority+1);
			foreach (var a in Kids_URLRedirect) a.UpdateStrategyForDelete(strategy, priority+1);
			// Full-text rows are queued by a column condition instead of being loaded, unlike the
			// other children, which each register themselves.
			strategy.AddDeleteObjectWhereID("FulltextWordLocation", "UrlID", ID, priority + 5);
			strategy.AddDeleteObjectID(DBTableName, ID, priority );
		}

		/// <summary>
		/// Deletes this Url.
		/// </summary>
		public override void Delete() {
			// Removes link, menu, editable content, access group, redirect and full-text rows that
			// point at this address before deleting the row itself. The record that owns the
			// address, such as a page, is not deleted here.
			foreach (var a in Kids_UrlOdkazy_UrlMaster) a.Delete();
			foreach (var a in Kids_UrlMenu) a.Delete();
			foreach (var a in Kids_UrlOdkazy_UrlMaster) a.Delete();
			foreach (var a in Kids_UrlOdkazy_UrlTarget) a.Delete();

			foreach (var a in Kids_EditableContentToURLs) a.Delete();
			foreach (var a in Kids_NamedEditableContent) a.Delete();
			Kids_UrlAccessGroup.ForEach(a => a.Delete());
			Kids_URLRedirect.ForEach(a => a.Delete());
			Kids_FulltextWordLocation.ForEach(a => a.Delete());
			// Deletes this row only after the dependent rows are gone.
			DataSource.DeleteRaw(this);
		}
		/// <summary>
		/// Deletes this Url.
		/// </summary>
		public void Delete(TransactionRequest transactionRequest) {
			// Transactional variant of Delete. It removes the same dependent rows in the same
			// order, but every child is removed with DeleteRaw under the given request, so the
			// children's own Delete logic does not run.
			foreach (var a in Kids_UrlOdkazy_UrlMaster) a.DeleteRaw(transactionRequest);
			foreach (var a in Kids_UrlMenu) a.DeleteRaw(transactionRequest);
			foreach (var a in Kids_UrlOdkazy_UrlMaster) a.DeleteRaw(transactionRequest);
			foreach (var a in Kids_UrlOdkazy_UrlTarget) a.DeleteRaw(transactionRequest);

			foreach (var a in Kids_EditableContentToURLs) a.DeleteRaw(transactionRequest);
			foreach (var a in Kids_NamedEditableContent) a.DeleteRaw(transactionRequest);
			Kids_UrlAccessGroup.ForEach(a => a.DeleteRaw(transactionRequest));
			Kids_URLRedirect.ForEach(a => a.DeleteRaw(transactionRequest));
			Kids_FulltextWordLocation.ForEach(a => a.DeleteRaw(transactionRequest));
			DeleteRaw(transactionRequest);
		}

		/// <summary>
		/// For an attachment, its web name is used when it is not blank. Otherwise, and for all
		/// other types, the text is Path.GetFileName applied to the address as shown on the web.
		/// </summary>
		public virtual string TextDoOdkazuSure {
			get {
				if (ETyp == UrlType.EType.Priloha) {
					var strNazev = Priloha.Nazev_ForWeb;
					if (strNazev.IsNotEmptyTrim()) return strNazev;
				}
				return Path.GetFileName(URLForWeb);
			}
		}
		/// <summary>
		/// Keeps only the links from Odkazy whose group ID matches the given group.
		/// </summary>
		public UrlOdkaz[] OdkazyProSkupinu(UrlOdkazSkupina skupina) { return (from a in Odkazy where a.SkupinaOdkazuID == skupina.ID select a).ToArray(); }
		public EditableContent[] GetEditableContentsAll() => GetEditableContentsAll_Enumerable().ToArray();
		/// <summary>
		/// Yields the owner's main editable content for seven owner types, then the content of each
		/// named editable content. Because this is an iterator, the "Not implemented" exception for
		/// other types is thrown when enumeration starts, inside ToArray, not when the method is
		/// called.
		/// </summary>
		private IEnumerable<EditableContent> GetEditableContentsAll_Enumerable() {
			EditableContent ec = Typ switch
			{
				UrlType.EType.Page => Page?.EditableContent,
				UrlType.EType.PageLangSpec => PageLangSpec?.EditableContent,
				UrlType.EType.Produkt => Produkt?.EditableContent,
				UrlType.EType.ProduktLangSpec => ProduktLangSpec?.EditableContent,
				UrlType.EType.Clanek => Clanek?.EditableContent,
				UrlType.EType.ClanekLangSpec => ClanekLangSpec?.EditableContent,
				UrlType.EType.Akce => Akce?.EditableContent,
				_ => throw new Exception("Not implemented"),
			};
			// A missing owner or an owner without main content is skipped, so the named contents
			// are still returned.
			if (ec != null) yield return ec;
			foreach (var nec in NamedEditableContents) yield return nec.EditableContent;
		}

		/// <summary>
		///  Fixes URL to be unique
		/// </summary>
		public void EnsureNoDuplicity() {
			// Only unsaved records, with ID 0, are changed; a saved record keeps its address.
			if (ID != 0) return;
			URL = CreateUniqueURL(URL);
		}

		/// <summary>
		/// An empty input becomes "/x" and a missing leading slash is added. Each suffix is
		/// appended to the base, not to the previous attempt. For example, with "/boty" and
		/// "/boty-1" taken, the result is "/boty-2". Nothing is saved here.
		/// </summary>
		public string CreateUniqueURL(string strURL) {
			if (strURL.IsEmpty()) strURL = "/x";
			if (!strURL.StartsWithNoCase("/")) strURL = "/" + strURL;
			string strBase = strURL;

			var nCount = 1;
			for (; ; ) {
				var urlFind = FindByURL(strURL, DataSource);
				if (urlFind == null) break;
				strURL = $"{strBase}-{nCount}";
				nCount++;
			}
			return strURL;
		}

		/// <summary>
		/// Nastaví URL adresu podle jména
		/// </summary>
		public bool SetURLByNazev(string strNazev) {
			// Returns false and keeps the address when it already matches the name, including with
			// a numeric suffix. Otherwise it replaces the address and returns true. The new value
			// is not made unique here.
			if (URL != null && URLMatchesNazev(strNazev)) { return false; }
			URL = GetURLFromNazev(strNazev);
			return true;
		}
		public bool URLMatchesNazev(string strNazev) => URLMatchesNazev(URL, strNazev);
		/// <summary>
		/// The address must start with the path made from the name, and every remaining character
		/// must be a digit or a hyphen. If the name converts to "/boty", then "/boty-2" matches but
		/// "/boty-cerne" and "/boty-en" do not.
		/// </summary>
		public static bool URLMatchesNazev(string strURLTest, string strNazev) {
			string strUrlFromNazev = GetURLFromNazev(strNazev);
			if (!(strURLTest.StartsWith(strUrlFromNazev))) return false;
			for (var i = strUrlFromNazev.Length; i < strURLTest.Length; i++) {
				if (!IsSuitableChar(strURLTest[i])) return false;
			}
			return true;
		}
		/// <summary>
		/// Adds the leading slash that ConvertToValidURL may leave out. For example, a conversion
		/// result of "boty" becomes "/boty".
		/// </summary>
		public static string GetURLFromNazev(string strNazev) {
			var strURL = Path.ConvertToValidURL(strNazev);
			if (!(strURL.StartsWith("/"))) { strURL = "/" + strURL; }
			return strURL.IsNotEmpty() ? strURL : "Default";
		}
		/// <summary>
		/// Covers the "-1", "-2" style suffixes that the uniqueness helpers append, but not the
		/// letters of a language suffix.
		/// </summary>
		private static bool IsSuitableChar(char c) => c.IsDigit() || c == '-';

		public IHasUrl GetBaseObjectIUrl() {
			// Tries the single-language owner first and falls back to the multi-language one. Both
			// switches throw for types they do not list, such as AutomaticPage.
			var bo = GetBaseObjectSingle();
			bo ??= GetBaseObjectLangMulti();
			return bo;
		}

		/// <summary>
		/// Only hotel, destination and RSS channel types return an owner here. Every other listed
		/// type returns null, so GetBaseObjectIUrl falls through to GetBaseObjectLangMulti.
		/// </summary>
		public IHasUrl GetBaseObjectSingle() {
			switch (Typ) {
				case UrlType.EType.CKHotel: return CKHotel;
				case UrlType.EType.CKDestinaceCountry: return CKDestinaceCountry;
				case UrlType.EType.CKDestinaceOblast: return CKDestinaceOblast;
				case UrlType.EType.CKDestinaceStredisko: return CKDestinaceStredisko;
				case UrlType.EType.Clanek: return null;
				case UrlType.EType.ClanekLangSpec: return null;
				case UrlType.EType.Akce: return null;
				case UrlType.EType.Kategorie: return null;
				case UrlType.EType.KategorieLangSpec: return null;
				case UrlType.EType.Page: return null;
				case UrlType.EType.PageLangSpec: return null;
				case UrlType.EType.Priloha: return null;
				case UrlType.EType.PrilohaLangSpec: return null;
				case UrlType.EType.Produkt: return null;
				case UrlType.EType.ProduktLangSpec: return null;
				case UrlType.EType.RSSChannel: return RSSChannel;
				case UrlType.EType.Vyrobce: return null;
				case UrlType.EType.VyrobceLangSpec: return null;
				default: throw new Exception("Unimplemented: " + Typ.ToString());
			}
		}
		/// <summary>
		/// The counterpart of GetBaseObjectSingle: articles, categories, pages, attachments,
		/// products and manufacturers, with their language versions, return their owner here.
		/// Hotels, destinations, events and RSS return null.
		/// </summary>
		public ILangObjectUrl GetBaseObjectLangMulti() {
			switch (Typ) {
				case UrlType.EType.CKHotel: return null;
				case UrlType.EType.CKDestinaceCountry: return null;
				case UrlType.EType.CKDestinaceOblast: return null;
				case UrlType.EType.CKDestinaceStredisko: return null;
				case UrlType.EType.Clanek: return Clanek;
				case UrlType.EType.ClanekLangSpec: return ClanekLangSpec;
				case UrlType.EType.Akce: return null;
				case UrlType.EType.Kategorie: return Kategorie;
				case UrlType.EType.KategorieLangSpec: return KategorieLangSpec;
				case UrlType.EType.Page: return Page;
				case UrlType.EType.PageLangSpec: return PageLangSpec;
				case UrlType.EType.Priloha: return Priloha;
				case UrlType.EType.PrilohaLangSpec: return PrilohaLangSpec;
				case UrlType.EType.Produkt: return Produkt;
				case UrlType.EType.ProduktLangSpec: return ProduktLangSpec;
				case UrlType.EType.RSSChannel: return null;
				case UrlType.EType.Vyrobce: return Vyrobce;
				case UrlType.EType.VyrobceLangSpec: return VyrobceLangSpec;
				default: throw new Exception("Unimplemented: " + Typ.ToString());
			}
		}
		/// <summary>
		/// Returns with corresponding sub-object from any.
		/// </summary>
		public IHasID GetBaseObject() {
			// Covers more types than the two split getters, including Akce. AutomaticPage and
			// other unlisted types still throw.
			var bo = Typ switch
			{
				UrlType.EType.CKHotel => (IHasID)CKHotel,
				UrlType.EType.CKDestinaceCountry => CKDestinaceCountry,
				UrlType.EType.CKDestinaceOblast => CKDestinaceOblast,
				UrlType.EType.CKDestinaceStredisko => CKDestinaceStredisko,
				UrlType.EType.Clanek => Clanek,
				UrlType.EType.ClanekLangSpec => ClanekLangSpec,
				UrlType.EType.Akce => Akce,
				UrlType.EType.Kategorie => Kategorie,
				UrlType.EType.KategorieLangSpec => KategorieLangSpec,
				UrlType.EType.Page => Page,
				UrlType.EType.PageLangSpec => PageLangSpec,
				UrlType.EType.Priloha => Priloha,
				UrlType.EType.PrilohaLangSpec => PrilohaLangSpec,
				UrlType.EType.Produkt => Produkt,
				UrlType.EType.ProduktLangSpec => ProduktLangSpec,
				UrlType.EType.RSSChannel => RSSChannel,
				UrlType.EType.Vyrobce => Vyrobce,
				UrlType.EType.VyrobceLangSpec => VyrobceLangSpec,
				_ => throw new Exception("Unimplemented: " + Typ.ToString()),
			};
			// A missing owner triggers Cisteni, which can delete this record as an orphan. A null
			// result therefore means the clean-up has already run.
			if (bo == null) Cisteni();
			return bo;
		}
		public Url GetUrlForCurrentLang() => GetUrlForLang(DataSource.Status.CurrentLanguage);

		/// <summary>
		/// A multi-language owner decides for itself. Otherwise only the default language counts,
		/// and only if a single-language owner exists.
		/// </summary>
		public bool HasLanguageVersion(Language lang) {
			var a = BaseObjectLangMulti;
			if (a != null) { return a.HasLanguageVersion(lang); }
			if (!lang.IsDefaultLanguage) { return false; }
			var s = BaseObjectSingle;
			return s != null;
		}
		/// <summary>
		/// Only multi-language owners can create versions. For all other types the answer is false.
		/// </summary>
		public bool CanCreateLanguageVersion(Language lang) {
			var a = BaseObjectLangMulti;
			if (a != null) { return a.CanCreateLanguageVersion(lang); }
			return false;
		}
		/// <summary>
		/// Throws when there is no multi-language owner, so callers should check
		/// CanCreateLanguageVersion first.
		/// </summary>
		public ILangObject FindOrCreateLanguageVersion(Language lang, bool bNastavHodnoty) {
			var a = BaseObjectLangMulti;
			if (a != null) { return a.FindOrCreateLanguageVersion(lang, bNastavHodnoty); }
			throw new Exception("ERROR Url.FindOrCreateLanguageVersion()");
		}

		/// <summary>
		/// Language versions take their language from their owning row, which is null if that row
		/// is missing. All other listed types report the site's default language, and unlisted
		/// types throw.
		/// </summary>
		public virtual Language Language {
			get {
				var st = DataSource.Status;
				return Typ switch
				{
					UrlType.EType.AutomaticPage => st.DefaultLanguage,
					UrlType.EType.CKDestinaceCountry => st.DefaultLanguage,
					UrlType.EType.CKDestinaceOblast => st.DefaultLanguage,
					UrlType.EType.CKDestinaceStredisko => st.DefaultLanguage,
					UrlType.EType.CKHotel => st.DefaultLanguage,
					UrlType.EType.Clanek => st.DefaultLanguage,
					UrlType.EType.ClanekLangSpec => ClanekLangSpec?.Language,
					UrlType.EType.Akce => st.DefaultLanguage,
					UrlType.EType.Kategorie => st.DefaultLanguage,
					UrlType.EType.KategorieLangSpec => KategorieLangSpec?.Language,
					UrlType.EType.Page => st.DefaultLanguage,
					UrlType.EType.PageLangSpec => PageLangSpec?.Language,
					UrlType.EType.Priloha => st.DefaultLanguage,
					UrlType.EType.PrilohaLangSpec => PrilohaLangSpec?.Language,
					UrlType.EType.Produkt => st.DefaultLanguage,
					UrlType.EType.ProduktLangSpec => ProduktLangSpec?.Language,
					UrlType.EType.RSSChannel => st.DefaultLanguage,
					UrlType.EType.Vyrobce => st.DefaultLanguage,
					UrlType.EType.VyrobceLangSpec => VyrobceLangSpec?.Language,
					_ => throw new Exception("Unimplemented: " + Typ.ToString()),
				};
			}
		}
		/// <summary>
		/// Returns URL for corresponding language. If URL does not belong
		/// to any supported language object, null is returned.
		/// </summary>
		public Url GetUrlForLang(Language lang) {
			// Language versions go up to their parent object, so every version of a product
			// resolves through the same product. Types without language variants return null. An
			// owning row that is missing makes the call on it throw.
			switch (UrlTyp.Typ) {
				case UrlType.EType.Produkt: return Produkt.GetUrlLang(lang);
				case UrlType.EType.ProduktLangSpec: return ProduktLangSpec.Produkt.GetUrlLang(lang);
				case UrlType.EType.Kategorie: return Kategorie.GetUrlLang(lang);
				case UrlType.EType.KategorieLangSpec: return KategorieLangSpec.Kategorie.GetUrlLang(lang);
				case UrlType.EType.Page: return Page.GetUrlLang(lang);
				case UrlType.EType.PageLangSpec: return PageLangSpec.Page.GetUrlLang(lang);
				case UrlType.EType.Clanek: return Clanek.GetUrlLang(lang);
				case UrlType.EType.ClanekLangSpec: return ClanekLangSpec.Clanek.GetUrlLang(lang);
				case UrlType.EType.Akce: return Akce.GetUrlLang(lang);
				case UrlType.EType.Vyrobce: return Vyrobce.GetUrlLang(lang);
				case UrlType.EType.VyrobceLangSpec: return VyrobceLangSpec.Vyrobce.GetUrlLang(lang);
				default: return null;
			}
		}

		/// <summary>
		/// Returns <see cref="NamedEditableContent"/>s that are attached to this URL.
		/// </summary>
		public virtual NamedEditableContent[] NamedEditableContents => Kids_NamedEditableContent;

		/// <summary>
		/// Built again on every read, and throws for owner types outside the seven handled by
		/// GetEditableContentsAll_Enumerable.
		/// </summary>
		public virtual EditableContent[] EditableContentsAll => GetEditableContentsAll();

		/// <summary>
		/// Looks up the name without regard to case. When it is missing, this read writes to the
		/// database: a new EditableContent is inserted first, so it exists before the
		/// NamedEditableContent that links it to this URL is inserted.
		/// </summary>
		public virtual NamedEditableContent GetNamedEditableContent(string strName) {
			var ecmd = NamedEditableContents.FirstOrDefault(a => a.Nazev.EqualsNoCase(strName));

			if (ecmd == null) {
				var ec = new EditableContent(DataSource);
				ec.Insert();
				ecmd = new NamedEditableContent(DataSource) { Nazev = strName, Url = this, EditableContent = ec, };
				ecmd.Insert();
			}
			return ecmd;
		}

		/// <summary>
		/// Duplicates each content linked to the source onto this URL. Content already on this URL
		/// is kept, so repeated calls add more copies.
		/// </summary>
		public void CopyEditablesFrom(Url urlSrc) {
			foreach (var a in urlSrc.Kids_EditableContentToURLs) a.CreateDuplicateFor(this);
			foreach (var a in urlSrc.Kids_NamedEditableContent) a.CreateDuplicateFor(this);
		}

		/// <summary>
		/// Vytvoří drobečkovou navigaci pro aktuální URL.
		/// </summary>
		/// <param name="eSelect">Jaká adresy budou do navigace zařazeny (adresa stránky nebo nadřazená)</param>
		public DrobeckovaNavigace GetDrobeckovaNavigace(EDrobeckovaNavigaceSelect eSelect, string strDefaultHomeNameCZ) {
			// Only the first menu item of the owner is used, and with no menu item the result is
			// null. The items are added in the reverse of the order GetDrobeckovaNavigaceItems
			// returns them.
			var dn = new DrobeckovaNavigace(DataSource, strDefaultHomeNameCZ);
			var item = MenuItems.FirstOrDefault();
			if (item == null) return null;
			var dni = item.GetDrobeckovaNavigaceItems().Reverse().ToArray();
			dn.Items.AddRange(dni);
			return dn;
		}

		public virtual string NazevLang => GetNazev();

		/// <summary>
		/// Maps each menu link row to its menu and casts the results to Menu.
		/// </summary>
		public virtual Menu[] Menus => Kids_UrlMenu.Select(a => a.Menu).Cast<Menu>().ToArray();
		/// <summary>Tato funkce vrací true tehdy, pokud je aktuální URLMenu obsaže v některém
		/// z potomků nadřazeného MenuItem (odkaz nemusí být jen přímý, to znamená, že je to
		/// jakýkoliv další vnoření potomek)</summary>
		/// <remarks>Tato funkce nahrazuje starší funkci containsByPointParents</remarks>
		public virtual bool IsInMenuTree(MenuItem itemParent) {
			// True as soon as any menu item of the owner is itemParent itself or lies anywhere
			// below it.
			foreach (var item in MenuItems) {
				if (itemParent.IsParentOrSelfOf(item)) return true;
			}
			return false;
		}
		/// <summary>
		/// A missing owner yields null rather than an empty array. Hotel, destination, RSS and
		/// AutomaticPage types throw.
		/// </summary>
		public virtual MenuItem[] MenuItems => UrlTyp.Typ switch
		{
			UrlType.EType.Page => Page?.MenuItems,
			UrlType.EType.PageLangSpec => PageLangSpec?.Page?.MenuItems,
			UrlType.EType.Produkt => Produkt?.Kids_MenuItems,
			UrlType.EType.ProduktLangSpec => ProduktLangSpec?.Produkt?.MenuItems,
			UrlType.EType.Vyrobce => Vyrobce?.MenuItems,
			UrlType.EType.VyrobceLangSpec => VyrobceLangSpec?.Vyrobce?.MenuItems,
			UrlType.EType.Clanek => Clanek?.MenuItems,
			UrlType.EType.ClanekLangSpec => ClanekLangSpec?.Clanek?.MenuItems,
			UrlType.EType.Akce => Akce?.MenuItems,
			UrlType.EType.Kategorie => Kategorie?.MenuItems,
			UrlType.EType.KategorieLangSpec => KategorieLangSpec?.Kategorie?.MenuItems,
			UrlType.EType.Priloha => Priloha?.MenuItems,
			_ => throw new Exception("Neznámý typ: " + UrlTyp.Typ.ToString()),
		};
		/// <summary>
		/// Null for attachments and RSS channels, which provide no templates, and also when the
		/// owner has no outer template.
		/// </summary>
		public virtual Sablona SablonaVnejsi => GetICmsGenTemplates()?.OuterTemplate?.Sablona;
		public virtual Sablona SablonaVnitrni => GetSablonaVnitrni();
		public Sablona GetSablonaVnitrni() => GetICmsGenTemplates()?.InnerTemplate?.Sablona;
		/// <summary>
		/// Only hotels, destinations, articles, events, categories, pages, products and
		/// manufacturers, with their language versions, supply templates. Attachments and RSS
		/// return null, and unlisted types throw.
		/// </summary>
		public ICmsGenTemplates GetICmsGenTemplates() {
			switch (Typ) {
				case UrlType.EType.CKDestinaceCountry: return CKDestinaceCountry;
				case UrlType.EType.CKDestinaceOblast: return CKDestinaceOblast;
				case UrlType.EType.CKDestinaceStredisko: return CKDestinaceStredisko;
				case UrlType.EType.CKHotel: return CKHotel;
				case UrlType.EType.Clanek: return Clanek;
				case UrlType.EType.ClanekLangSpec: return ClanekLangSpec;
				case UrlType.EType.Akce: return Akce;
				case UrlType.EType.Kategorie: return Kategorie;
				case UrlType.EType.KategorieLangSpec: return KategorieLangSpec;
				case UrlType.EType.Page: return Page;
				case UrlType.EType.PageLangSpec: return PageLangSpec;
				case UrlType.EType.Priloha: return null;
				case UrlType.EType.PrilohaLangSpec: return null;
				case UrlType.EType.Produkt: return Produkt;
				case UrlType.EType.ProduktLangSpec: return ProduktLangSpec;
				case UrlType.EType.RSSChannel: return null;
				case UrlType.EType.Vyrobce: return Vyrobce;
				case UrlType.EType.VyrobceLangSpec: return VyrobceLangSpec;
				default: throw new Exception("Unimplemented: " + Typ.ToString());
			}
		}
		/// <summary>
		/// Every listed type uses its owner's Nazev, which is null if the owner is missing, except
		/// RSS, which returns a fixed label. AutomaticPage is not listed and throws.
		/// </summary>
		public string GetNazev() {
			switch (Typ) {
				case UrlType.EType.CKDestinaceCountry: return CKDestinaceCountry?.Nazev;
				case UrlType.EType.CKDestinaceOblast: return CKDestinaceOblast?.Nazev;
				case UrlType.EType.CKDestinaceStredisko: return CKDestinaceStredisko?.Nazev;
				case UrlType.EType.CKHotel: return CKHotel?.Nazev;
				case UrlType.EType.Clanek: return Clanek?.Nazev;
				case UrlType.EType.ClanekLangSpec: return ClanekLangSpec?.Nazev;
				case UrlType.EType.Akce: return Akce?.Nazev;
				case UrlType.EType.Kategorie: return Kategorie?.Nazev;
				case UrlType.EType.KategorieLangSpec: return KategorieLangSpec?.Nazev;
				case UrlType.EType.Page: return Page?.Nazev;
				case UrlType.EType.PageLangSpec: return PageLangSpec?.Nazev;
				case UrlType.EType.Priloha: return Priloha?.Nazev;
				case UrlType.EType.PrilohaLangSpec: return PrilohaLangSpec?.Nazev;
				case UrlType.EType.Produkt: return Produkt?.Nazev;
				case UrlType.EType.ProduktLangSpec: return ProduktLangSpec?.Nazev;
				case UrlType.EType.RSSChannel: return "RSSChannel";
				case UrlType.EType.Vyrobce: return Vyrobce?.Nazev;
				case UrlType.EType.VyrobceLangSpec: return VyrobceLangSpec?.Nazev;
				default: throw new Exception("Unimplemented: " + Typ.ToString());
			}
		}
		/// <summary>
		/// Only categories and their language versions count as menu-like here.
		/// </summary>
		public IMenuLike GetIMenuLike() {
			switch (Typ) {
				case UrlType.EType.CKDestinaceCountry: return null;
				case UrlType.EType.CKDestinaceOblast: return null;
				case UrlType.EType.CKDestinaceStredisko: return null;
				case UrlType.EType.CKHotel: return null;
				case UrlType.EType.Clanek: return null;
				case UrlType.EType.ClanekLangSpec: return null;
				case UrlType.EType.Akce: return null;
				case UrlType.EType.Kategorie: return Kategorie;
				case UrlType.EType.KategorieLangSpec: return KategorieLangSpec;
				case UrlType.EType.Page: return null;
				case UrlType.EType.PageLangSpec: return null;
				case UrlType.EType.Priloha: return null;
				case UrlType.EType.PrilohaLangSpec: return null;
				case UrlType.EType.Produkt: return null;
				case UrlType.EType.ProduktLangSpec: return null;
				case UrlType.EType.RSSChannel: return null;
				case UrlType.EType.Vyrobce: return null;
				case UrlType.EType.VyrobceLangSpec: return null;
				default: throw new Exception("Unimplemented: " + Typ.ToString());
			}
		}

		/// <summary>
		/// Creates URL object of the given type; the type is set only if it is not Undefined.
		/// </summary>
		public static Url CreateUrlByType(UrlType.EType eType, IDataManager dataSource) {
			// For Undefined, UrlTypID stays 0 and the type must be set later.
			var url = new Url(dataSource);
			if (eType != UrlType.EType.Undefined) url.ETyp = eType;
			return url;
		}
		/// <summary>
		/// The constructor derives the address from the name and language; UpdateSmart then saves
		/// the record immediately.
		/// </summary>
		public static Url CreateUrlFromNazev(string strNazev, Language lang, UrlType.EType typ, IDataManager dataSource) {
			var url = new Url(typ, dataSource, strNazev, lang);
			url.UpdateSmart();
			return url;
		}
		#region FindUrl

		/// <summary>
		/// Returns URL of the object, or null if the object is null.
		/// </summary>
		public static string GetURL(Url url) {
			// Null-safe access to the address for callers that may hold no Url.
			if (url != null) return url.URL;
			return null;
		}

		public static string HomepageURLForWeb_WithProtocol(IDataManager dataSource) { return GetLangURLForWeb_WithProtocol("/", dataSource); }
		/// <summary>
		/// Returns null when the homepage address is empty. Otherwise it builds a single anchor
		/// whose href attribute is written through HtmlAttrNN and whose text is HTML-encoded.
		/// </summary>
		public static string HomepageLinkHTML(IDataManager dataSource, string strDefaultHomeNameCZ) {
			var strURL = HomepageURLForWeb_WithProtocol(dataSource);
			if (strURL.IsEmpty()) return null;
			var strName = HomePageNameLang(dataSource,strDefaultHomeNameCZ);
			var sb = new TextBuilder(TextBuilderMode.CRLF);
			sb
				.Append("<a ")
				.HtmlAttrNN("href", strURL)
				.Append(">")
				.AppendHtmlText(strName)
				.Append("</a>")
				;
			return sb.ToString();
		}
		/// <summary>
		/// The code is lower-cased first, so "CZ" and "cz" match. Czech uses the given name unless
		/// it is blank, in which case the fixed Czech text is used. All other languages get
		/// "Homepage".
		/// </summary>
		public static string HomePageNameLang(IDataManager dataSource, string strDefaultHomeNameCZ) {
			var languageCode = dataSource.Status.CurrentLanguage.LangCode.ToLowerSafe();
			return languageCode switch
			{
				"cz" => strDefaultHomeNameCZ.IsNotEmptyTrim() ? strDefaultHomeNameCZ : "Úvodní stránka",
				_ => "Homepage",
			};
		}
		/// <summary>
		/// Follows the same steps as GetLangURLForWeb: it converts for the current language without
		/// a full path, then passes the result through Status.GetURLForWeb.
		/// </summary>
		public static string GetLangURLForWeb_WithProtocol(string strURLSrc, IDataManager dataSource) {
			var lang = dataSource.Status.CurrentLanguage;
			var strWebURL_WithProtocol = dataSource.Status.WebURL_WithProtocol;
			var strURLNew = GetLangURLFromURL_WithProtocol(strURLSrc, lang, strWebURL_WithProtocol, false);
			strURLNew = dataSource.Status.GetURLForWeb(strURLNew);
			return strURLNew;
		}
		/// <summary>
		/// Resolves an address for the given language in stages. System pages are returned
		/// unchanged. A known record with a counterpart in that language is rebuilt from the
		/// counterpart. Homepage addresses get a lang parameter. A known record without a
		/// counterpart falls back to its default-language version. Anything else yields an empty
		/// string.
		/// </summary>
		public static string GetLangURLFromURL_WithProtocol(string strURL, Language lang, string strWebURL_WithProtocol, bool bFullPath) {
			var dataSource = lang.DataSource;
			// The whole string is compared, query included, so "/cart.aspx?x=1" does not count as
			// a system page and goes on to the record lookup.
			switch (strURL.ToLower()) {
				case "/loginnew.aspx":
				case "/login.aspx":
				case "/checklogin.aspx":
				case "/logoff.aspx":
				case "/loginok.aspx":
				case "/loginbad.aspx":
				case "/reset.aspx":
				case "/productsearch.aspx":
				case "/survey.aspx":
				case "/formaccept.aspx":
				case "/timescheduler.aspx":
				case "/cisteni.aspx":
				case "/xmlproductimport.aspx":
				case "/pagen.aspx":
				case "/cart.aspx":
				case "/objednavka.aspx":
				case "/potvrzeniobjednavky.aspx":
				case "/objednavkaodeslana.aspx":
				case "/xdownloadinfo.aspx":
				case "/zasilkovna.aspx":
					return strURL;
			}
			var urlBase = FindByURLNoParams(strURL, dataSource);
			if (urlBase != null) {
				var url = urlBase.GetUrlForLang(lang);
				if (url != null) {
					var ub = new UrlBuilder(url.URL);
					var dictParams = Path.GetURLParams(strURL);
					// The old lang parameter is dropped so that it does not contradict the
					// language of the counterpart address; the other parameters are kept.
					dictParams.Remove(LANG);
					ub.AddParams(dictParams);
					var strResult = ub.URL;
					// Only relative results are joined with the site root, and only when a full
					// path was asked for.
					if (bFullPath && strResult.StartsWith("/")) strResult = Path.JoinPaths(strWebURL_WithProtocol, strResult);
					return strResult;
				}
			}
			var strRightPath = Path.GetURLRightPart(strURL);
			// An address with no right part, or only "/", is treated as the homepage by appending
			// default.aspx.
			if (strRightPath.IsEmpty() || strRightPath == "/") strURL = Path.JoinPaths(strURL, "default.aspx");
			var u = new UrlBuilder(strURL);
			if (strURL != null && ME.Ut.Text.IndexOfNoCase("/default.aspx", strURL) >= 0) {
				var page = dataSource.Nastaveni.TitlePage;
				// A missing title page does not block the lang parameter; an existing one must
				// have a version in the requested language.
				if (page == null || page.HasLanguageVersion(lang)) {
					u.AddParam(LANG, lang.LangCode);
					var strURLResult = u.URL;
					var strMustRemove = "/default.aspx?lang=cz";
					// Trims a trailing Czech homepage suffix back to its slash.
					// "/default.aspx?lang=cz" is 21 characters, so Substring(0, 21 - 21 + 1)
					// leaves "/". Other languages keep "/default.aspx?lang=en".
					if (strURLResult.EndsWith(strMustRemove)) strURLResult = strURLResult.Substring(0, strURLResult.Length - strMustRemove.Length + 1);
					return Path.GetURLRightPart(strURLResult);
				}
			}
			if (urlBase != null) {
				// A known record without a counterpart in the requested language falls back to its
				// default-language version as an absolute address, or null if there is none.
				var urlDefaultLang = urlBase.GetUrlForLang(dataSource.Nastaveni.DefaultLanguage);
				if (urlDefaultLang == null) return null;
				var strOut = urlDefaultLang.URL;
				strOut = Path.JoinPaths(strWebURL_WithProtocol, strOut);
				return strOut;
			} else return "";
		}

		/// <summary>
		/// Returns null for an empty array. Ties keep the earlier element, so for "/ab", "/cd" and
		/// "/abc" the result is "/ab".
		/// </summary>
		public static Url GetShortestURL(Url[] arrUrl) {
			if (arrUrl.Length == 0) { return null; }
			var urlSrc = arrUrl[0];
			foreach (var a in arrUrl) {
				if (a.URL.Length < urlSrc.URL.Length) urlSrc = a;
			}
			return urlSrc;
		}

		public static void PurifyAllUrl(IDataManager dataSource) {
			// The rows are materialised with ToArray before the loop, so deletions made by Cisteni
			// do not happen while the query result is being read.
			foreach (var a in dataSource.SelectAll<Url>().ToArray()) a.Cisteni();
		}

		public static string GetPagenURLShowMailObjednavky(Objednavka objednavka, IDataManager dataSource)
			=> GetPagenURLAction("Objednavka", objednavka.ID, "show-mail-objednavky", dataSource);
		/// <summary>
		/// Builds pagen.aspx on the non-HTTPS site address, with the class name, object ID and
		/// action as query parameters.
		/// </summary>
		public static string GetPagenURLAction(string strClassName, int nObjectID, string strAction, IDataManager dataSource) {
			var strPageN = Path.JoinPaths(dataSource.Status.WebURLNoHttps, "pagen.aspx");
			var url = new UrlBuilder(strPageN);
			url["Cls"] = strClassName;
			url["ObjID"] = nObjectID.ToString();
			url["Action"] = strAction;
			return url.URL;
		}

		/// <summary>
		/// Same as the overload with extra parameters, called with an empty set of them.
		/// </summary>
		public static string GetPagenURL(string strClassName, int nObjectID, string strTplName, IDataManager dataSource) {
			var arrExtParams = new SafeDictionary<string, string>();
			return GetPagenURL(strClassName, nObjectID, strTplName, arrExtParams, dataSource);
		}
		/// <summary>
		/// The extra parameters are applied last through the indexer, so one named Cls, ObjID or
		/// Tpl replaces the value set just before it.
		/// </summary>
		public static string GetPagenURL(string strClassName, int nObjectID, string strTplName, SafeDictionary<string, string> arrExtParams, IDataManager dataSource) {
			var strPageN = Path.JoinPaths(dataSource.Status.WebURLNoHttps, "pagen.aspx");
			var url = new UrlBuilder(strPageN);
			url["Cls"] = strClassName;
			url["ObjID"] = nObjectID.ToString();
			url["Tpl"] = strTplName;
			foreach (var pair in arrExtParams) url[pair.Key] = pair.Value;
			return url.URL;
		}

		/// <summary>
		/// Query parameter name shared by all the language helpers in this class.
		/// </summary>
		private const string LANG = "lang";
		/// <summary>
		/// Preserves URL parameters, and remove language specification.
		/// </summary>
		public static string GetLanguageSpecificStaticURL(string strStaticURL, IDataManager dataSource) {
			// The default language never carries the parameter, so it is removed. Any other
			// language gets its code added.
			var lang = dataSource.Status.CurrentLanguage;
			if (lang.IsDefaultLanguage) {
				return Path.RemoveURLParam(strStaticURL, LANG);
			} else return Path.AddURLParam(strStaticURL, LANG, lang.LangCode);
		}
		/// <summary>Default result if no appropriate URL is found.</summary>
		/// <remarks>This is typical situation for Loginokbad.aspx.cs</remarks>
		public static Language GetLanguageFromURLParam(string strURL, IDataManager dataSource, string a) {
			// Checks in order: a recognised lang parameter, then the language of the record the
			// address belongs to, then the site default.
			var strLangCode = Path.GetURLParam(strURL, LANG);
			if (strLangCode != null) {
				var lang = Language.FindByCode(strLangCode, dataSource);
				if (lang != null) return lang;
			}
			var url = FindByURLNoParams(strURL, dataSource);
			if (url != null) return url.Language;
			return dataSource.Status.DefaultLanguage;
		}
		/// <summary>
		/// Finds Url record in the data source based on full URL.
		/// 
		/// Takes an URL in the form of http://localhost:1391/eshop.cz/carta/em1.jpg and returns corresponding Url record.
		/// </summary>
		public static Url FindByURL(string strURL, IDataManager dataSource) {
			if (strURL.IsEmpty()) {
				return null;
			}
			// pokud obsahuje domainu, pak se jedná o URL v plném tvaru
			if (strURL.StartsWith("http://")) {
				var strDomain = Path.GetFullDomain(Path.GetDomain(strURL));
				var strWDomain = Path.GetFullDomain(Path.GetDomain(dataSource.Status.WebURL_NoProtocol));
				if (ME.Ut.Text.EqualNoCase(strDomain, strWDomain)) strURL = Path.GetURLRightPart(strURL);
			}
			var strHost = "http://localhost:1391/eshop.cz";
			if (strURL.StartsWith(strHost)) strURL = strURL.Substring(strHost.Length);
			else {
				strHost = "/eshop.cz/";
				if (strURL.StartsWith(strHost)) strURL = strURL.Substring(strHost.Length - 1);
			}
			// Matches the stored address exactly and returns the first row if several match.
			var req = dataSource.SelectWhereArray<Url, string>("URL", strURL, a => a.URL);
			if (req.Length > 0) return req[0];
			return null;
		}
		/// <summary>
		/// Normalises the input before the lookup. It decodes percent escapes, drops the query,
		/// removes the prefix, strips the site address, and ensures a leading slash. Both the site
		/// root and default pages map to "/". For example, "/boty?barva=3" is looked up as "/boty".
		/// </summary>
		public static Url FindByURLNoParams(string strURLOrig, IDataManager dataSource) {
			if (strURLOrig.Contains('%')) strURLOrig = strURLOrig.UrlDecode();
			var strURLNoParams = Path.GetURLWithoutParams(strURLOrig);
			var strRedirectPrefix = Path.RemoveURLPrefix(strURLNoParams);
			// The prefix was removed only if it was present. An input that was just a prefix then
			// has an empty remainder and is treated as the site root.
			var bHasPrefix = strRedirectPrefix != strURLNoParams;
			//
			var strBaseURL = dataSource.Status.WebURL_NoProtocol;
			// On this development host, addresses without the "eshop.cz/" segment get it inserted,
			// so the site-address strip below can match.
			if (strRedirectPrefix.StartsWithNoCase("localhost:3768/") && !strRedirectPrefix.StartsWithNoCase("localhost:3768/eshop.cz/")) {
				strRedirectPrefix = strRedirectPrefix.Replace("localhost:3768/", "localhost:3768/eshop.cz/");
			}
			var strFindURL = strRedirectPrefix;
			if (strFindURL.StartsWith(strBaseURL))
				strFindURL = strFindURL.Substring(strBaseURL.Length);
			// A slash is added unless the path already starts with a slash or backslash, or is
			// still a localhost address.
			if (strFindURL.Length > 0 && strFindURL[0] != '\\' && strFindURL[0] != '/' && !strFindURL.StartsWithNoCase("localhost:")) strFindURL = "/" + strFindURL;
			if ((bHasPrefix && strFindURL.IsEmpty()) || strFindURL == "/default.aspx" || strFindURL == "/eshop.cz/default.aspx") strFindURL = "/";
			if (dataSource.Status.WebURL_WithProtocol.StartsWith("http://localhost:") && strFindURL.StartsWith("/eshop.cz/")) {
				strFindURL = strFindURL.Substring("/eshop.cz".Length);
			}
			// The final lookup goes through dataSource.Status instead of the plain column query
			// that FindByURL uses.
			return dataSource.Status.Find_Url_ByURL(strFindURL);
		}
		/// <summary>Creates new needed url with ID = id, that is typ <see cref="UrlType.EType"/> typ.</summary>
		/// <remarks><p>For tracking, it is also checked if there is objekt with URL=strURL that is unique.
		/// There cannot be an existing URL with different ID and with the same URL. If there is one,
		/// the new URL receives hyfn and number at the end (/nazev-2)</p></remarks>
		public static Url RegisterUrlNormalized(string strURL, int nObjectID, UrlType.EType typ, IDataManager dataSource) {
			// Converts the input into a valid path first; the rest is RegisterUrl.
			var str = Path.ConvertToValidURL(strURL);
			return RegisterUrl(str, nObjectID, typ, dataSource);
		}
		public static Url RegisterUrl(string strURL, int nObjectID, UrlType.EType typ, IDataManager dataSource) { return RegisterUrl(strURL, nObjectID, typ, dataSource, null); }
		/// <summary>
		/// Reuses an existing row only if it has the same address and type and the object with
		/// nObjectID already points to it. Otherwise it creates and saves a new row with a unique
		/// address. A matching row of an unsupported type throws.
		/// </summary>
		public static Url RegisterUrl(string strURL, int nObjectID, UrlType.EType typ, IDataManager dataSource, Language lang) {
			var urlsFound = dataSource.SelectWhereArray<Url, string>("URL", strURL, a => a.URL);
			if (urlsFound.Length > 0) {
				var url = urlsFound[0];
				// A row with the same address but a different type skips reuse and leads to a new
				// row with a suffixed address.
				if (url.Typ == typ) {
					switch (typ) {
						case UrlType.EType.Page:
							var pg = dataSource.SelectByID<Page>(nObjectID);
							if (pg != null && pg.UrlID == url.ID) return url;
							break;
						case UrlType.EType.Produkt:
							var pr = dataSource.SelectByID<Produkt>(nObjectID);
							if (pr != null && pr.UrlID == url.ID) return url;
							break;
						case UrlType.EType.Kategorie:
							var k = dataSource.SelectByID<Kategorie>(nObjectID);
							if (k != null && k.UrlID == url.ID) return url;
							break;
						case UrlType.EType.Vyrobce:
							var v = dataSource.SelectByID<Vyrobce>(nObjectID);
							if (v != null && v.UrlID == url.ID) return url;
							break;
						case UrlType.EType.Clanek:
							var cl = dataSource.SelectByID<Clanek>(nObjectID);
							if (cl != null && cl.UrlID == url.ID) return url;
							break;
						case UrlType.EType.Akce:
							var akc = dataSource.SelectByID<Akce>(nObjectID);
							if (akc != null && akc.UrlID == url.ID) return url;
							break;
						case UrlType.EType.Priloha:
							var pri = dataSource.SelectByID<Priloha>(nObjectID);
							if (pri != null && pri.UrlID == url.ID) return url;
							break;
						case UrlType.EType.PrilohaLangSpec:
							var prispec = dataSource.SelectByID<PrilohaLangSpec>(nObjectID);
							if (prispec != null && prispec.UrlID == url.ID) return url;
							break;
						case UrlType.EType.ProduktLangSpec:
							var prolangspec = dataSource.SelectByID<ProduktLangSpec>(nObjectID);
							if (prolangspec != null && prolangspec.UrlID == url.ID) return url;
							break;
						case UrlType.EType.KategorieLangSpec:
							var klangspec = dataSource.SelectByID<KategorieLangSpec>(nObjectID);
							if (klangspec != null && klangspec.UrlID == url.ID) return url;
							break;
						case UrlType.EType.PageLangSpec:
							var plangspec = dataSource.SelectByID<PageLangSpec>(nObjectID);
							if (plangspec != null && plangspec.UrlID == url.ID) return url;
							break;
						case UrlType.EType.ClanekLangSpec:
							var clanlangspec = dataSource.SelectByID<ClanekLangSpec>(nObjectID);
							if (clanlangspec != null && clanlangspec.UrlID == url.ID) return url;
							break;
						default:
							throw new Exception("Neznámý typ URL: " + typ.ToString());
					}
				}
			}
			var urlTyp = UrlType.GetByType(typ, dataSource);
			// The type is set through UrlTypID before the address, so the new row already knows
			// its owner kind.
			var urlNew = new Url(dataSource) { UrlTypID = urlTyp.ID, URL = strURL, };
			//search new URL is unique -> if is not, add affix (-en for EN, -2 if More) eg. factory -> factory-2
			if (FindByURL(urlNew.URL, dataSource) != null) {
				// test for translated, reserved URL
				if (lang != null && lang.ID != dataSource.Status.DefaultLanguage.ID) {
					// A non-default language first tries a language suffix. strURL is updated too,
					// so numeric suffixes build on it. For example, "/tovarna" with English
					// becomes "/tovarna-en", and then "/tovarna-en-1" if that is also taken.
					urlNew.URL = strURL + "-" + lang.LangCode.ToLower();
					strURL = urlNew.URL;
				}
				// pokud je obsazené, přidá se číslo a zkouší se, dokud se nenajde neobsazené URL
				if (FindByURL(urlNew.URL, dataSource) != null) {
					// Keeps counting until FindByURL finds no row, so the loop ends at the first
					// free address.
					var nCount = 1;
					for (; ; ) {
						urlNew.URL = strURL + "-" + nCount;
						if (FindByURL(urlNew.URL, dataSource) == null) {
							break;
						}
						nCount++;
					}
				}
			}
			// The new row is saved before it is returned.
			urlNew.UpdateSmart();
			return urlNew;
		}

		/// <summary>
		/// Applies the same suffix scheme as RegisterUrl but saves nothing. A free address is
		/// returned unchanged. With "/boty" taken and English, "/boty-en" is tried, then
		/// "/boty-en-1", "/boty-en-2" and so on.
		/// </summary>
		public static string GetUniqueURL(string strURL, Language lang, IDataManager dataSource) {
			if (FindByURL(strURL, dataSource) == null) return strURL;
			// test translated, reserved URL
			if (lang != null && lang.ID != dataSource.Status.DefaultLanguage.ID) strURL = strURL + "-" + lang.LangCode.ToLower();
			// test unique found URL and add a number if necessary
			if (FindByURL(strURL, dataSource) == null) return strURL;
			for (var nCount = 1; ; nCount++) {
				var strTest = strURL + "-" + nCount;
				if (FindByURL(strTest, dataSource) == null) {
					return strTest;
				}
			}
		}

		/// <summary>
		/// Identical steps to GetLangURLForWeb_WithProtocol; both return the relative form passed
		/// through Status.GetURLForWeb.
		/// </summary>
		public static string GetLangURLForWeb(string strURLSrc, IDataManager dataSource) {
			var lang = dataSource.Status.CurrentLanguage;
			var strWebURL_WithProtocol = dataSource.Status.WebURL_WithProtocol;
			var strURLNew = GetLangURLFromURL_WithProtocol(strURLSrc, lang, strWebURL_WithProtocol, false);
			strURLNew = dataSource.Status.GetURLForWeb(strURLNew);
			return strURLNew;
		}
		#endregion FindUrl
		/// <summary>
		/// Shown by the DebuggerDisplay attribute on the class.
		/// </summary>
		private string DebugText => URL + " : " + GetType().FullName;
		/// <summary>
		/// Computed again on each access by the type switch, so it throws for the same types as
		/// GetBaseObjectLangMulti.
		/// </summary>
		public virtual ILangObjectUrl BaseObjectLangMulti => GetBaseObjectLangMulti();
		public virtual IHasUrl BaseObjectSingle => GetBaseObjectSingle();
		public virtual IHasUrl BaseObjectIUrl => GetBaseObjectIUrl();
		/// <summary>
		/// Joins the site address, with its protocol, and the stored path.
		/// </summary>
		public virtual string AbsoluteURL => Path.MakeWebAbsolutePath(DataSource.Status.WebURL_WithProtocol, URL);
		public virtual string URLForWeb => URL_ForWeb;
		public virtual string URL_ForWeb => DataSource.Status.GetURLForWeb(URL);
		/// <summary>
		/// Built from the non-HTTPS site address and then forced to HTTPS.
		/// </summary>
		public virtual string AbsoluteURL_HTTPS => Path.EnsureHttps(Path.MakeWebAbsolutePath(DataSource.Status.WebURLNoHttps, URL));

		public override void CheckBeforeRawInsert() {
			CheckUrlValidity();
		}
		public override void CheckBeforeRawUpdate() {
			CheckUrlValidity();
		}

		/// <summary>
		/// Runs before every raw insert and update, so no stored address is empty, contains
		/// whitespace or '%', lacks a leading slash (an external link excepted), or ends with a dot.
		/// </summary>
		public void CheckUrlValidity() {
			// Tested first, so the later checks only run on a non-empty value.
			if (URL.IsEmpty()) throw new ExceptionMessage("Hodnota URL je prázdná");
			if (URL.Any(a => a.IsWhiteSpace())) throw new ExceptionMessage("URL nesmí obsahovat mezery, nebo jiné bílé znaky:\n\"" + URL + "\"");
			if (URL.Contains('%')) throw new ExceptionMessage("URL nesmí obsahovat znak '%':\n\"" + URL + "\"");
			// An external link (type External) holds the full address of another site, not a site path.
			if (!URL.StartsWith("/") && ETyp != UrlType.EType.External) throw new ExceptionMessage("URL musí začínat zpětným lomítkem /\n\n" + URL);
			// Rows stored before this check existed can still end with a dot; RemoveEndingDot
			// corrects them.
			if (URL.EndsWith(".")) throw new ExceptionMessage("URL nesmí končit tečkou \n\n" + URL);
		}

		/// <summary>
		/// Reading this can write to the database: a stored 0 is changed to 200 and saved through
		/// UpdateSmart before it is returned.
		/// </summary>
		public int StatusCodeChecked {
			get {
				if (StatusCode == 0) {
					this.StatusCode = 200;
					UpdateSmart();
				}
				return StatusCode;
			}
			set {
				StatusCode = value;
			}
		}

		/// <summary>
		/// Returns the link rows whose UrlMasterID equals this ID.
		/// </summary>
		public virtual UrlOdkaz[] Odkazy => Kids_UrlOdkazy_UrlTarget;

		/// <summary>
		///  Returns children with link UrlNeedLoginID.</summary>
		public virtual Url[] Kids_NeedLogin => DataSource.SelectWhereArray<Url, int>("UrlNeedLoginID", ID, a => a.UrlNeedLoginID);
		/// <summary>
		///  Returns children with link UrlUnauthorizedAccessID.</summary>
		public virtual Url[] Kids_UnauthorizedAccess => DataSource.SelectWhereArray<Url, int>("UrlUnauthorizedAccessID", ID, a => a.UrlUnauthorizedAccessID);

		public virtual UrlType.EType ETyp {
			// Unlike Typ, this does not throw when no type row is set; it reports Undefined
			// instead.
			get => UrlTyp?.Typ ?? UrlType.EType.Undefined;
			// Looks up the type row for the enum value and stores its ID through the UrlTyp
			// setter.
			set => UrlTyp = UrlType.GetByType(value, DataSource);
		}

		/// <summary>
		/// Types without their own title field use this row's Title. Types with one use the owner's
		/// Title, which throws if the owner is missing. RSS uses its combo name.
		/// </summary>
		public string GetTitle() {
			switch (Typ) {
				case UrlType.EType.AutomaticPage: return Title;
				case UrlType.EType.CKDestinaceCountry: return Title;
				case UrlType.EType.CKDestinaceOblast: return Title;
				case UrlType.EType.CKDestinaceStredisko: return Title;
				case UrlType.EType.CKHotel: return Title;
				case UrlType.EType.Clanek: return Clanek.Title;
				case UrlType.EType.ClanekLangSpec: return ClanekLangSpec.Title;
				case UrlType.EType.Akce: return Title;
				case UrlType.EType.Kategorie: return Kategorie.Title;
				case UrlType.EType.KategorieLangSpec: return KategorieLangSpec.Title;
				case UrlType.EType.Page: return Page.Title;
				case UrlType.EType.PageLangSpec: return PageLangSpec.Title;
				case UrlType.EType.Priloha: return Title;
				case UrlType.EType.PrilohaLangSpec: return PrilohaLangSpec.Title;
				case UrlType.EType.Produkt: return Produkt.Title;
				case UrlType.EType.ProduktLangSpec: return ProduktLangSpec.Title;
				case UrlType.EType.RSSChannel: return RSSChannel.NazevDoComba;
				case UrlType.EType.Vyrobce: return Title;
				case UrlType.EType.VyrobceLangSpec: return Title;
				default: throw new Exception("Unimplemented: " + Typ.ToString());
			}
		}
		/// <summary>
		/// Like GetTitle but uses the owners' TitleSure. Attachments return null here, and
		/// manufacturers use their owner instead of this row.
		/// </summary>
		public string GetTitleSure() {
			switch (Typ) {
				case UrlType.EType.AutomaticPage: return Title;
				case UrlType.EType.CKDestinaceCountry: return Title;
				case UrlType.EType.CKDestinaceOblast: return Title;
				case UrlType.EType.CKDestinaceStredisko: return Title;
				case UrlType.EType.CKHotel: return Title;
				case UrlType.EType.Clanek: return Clanek.TitleSure;
				case UrlType.EType.ClanekLangSpec: return ClanekLangSpec.TitleSure;
				case UrlType.EType.Akce: return Title;
				case UrlType.EType.Kategorie: return Kategorie.TitleSure;
				case UrlType.EType.KategorieLangSpec: return KategorieLangSpec.TitleSure;
				case UrlType.EType.Page: return Page.TitleSure;
				case UrlType.EType.PageLangSpec: return PageLangSpec.TitleSure;
				case UrlType.EType.Priloha: return null;
				case UrlType.EType.PrilohaLangSpec: return null;
				case UrlType.EType.Produkt: return Produkt.TitleSure;
				case UrlType.EType.ProduktLangSpec: return ProduktLangSpec.TitleSure;
				case UrlType.EType.RSSChannel: return RSSChannel.NazevDoComba;
				case UrlType.EType.Vyrobce: return Vyrobce.TitleSure;
				case UrlType.EType.VyrobceLangSpec: return VyrobceLangSpec.TitleSure;
				default: throw new Exception("Unimplemented: " + Typ.ToString());
			}
		}
		/// <summary>
		/// The write paths differ. For types that use this row's Title, the value is only set in
		/// memory and not saved. Owner types are updated and saved at once. Attachments, RSS and
		/// manufacturers ignore the call.
		/// </summary>
		public void SetTitleSure(string strValue) {
			switch (Typ) {
				case UrlType.EType.AutomaticPage:
					Title = strValue;
					break;
				case UrlType.EType.CKDestinaceCountry:
					Title = strValue;
					break;
				case UrlType.EType.CKDestinaceOblast:
					Title = strValue;
					break;
				case UrlType.EType.CKDestinaceStredisko:
					Title = strValue;
					break;
				case UrlType.EType.CKHotel:
					Title = strValue;
					break;
				case UrlType.EType.Clanek:
					var a = Clanek;
					a.Title = strValue;
					a.UpdateSmart();
					break;
				case UrlType.EType.ClanekLangSpec:
					var b = ClanekLangSpec;
					b.Title = strValue;
					b.UpdateSmart();
					break;
				case UrlType.EType.Akce:
					Title = strValue;
					break;
				case UrlType.EType.Kategorie:
					var k = Kategorie;
					k.Title = strValue;
					k.UpdateSmart();
					break;
				case UrlType.EType.KategorieLangSpec:
					var c = KategorieLangSpec;
					c.Title = strValue;
					c.UpdateSmart();
					break;
				case UrlType.EType.Page:
					var d = Page;
					d.Title = strValue;
					d.UpdateSmart();
					break;
				case UrlType.EType.PageLangSpec:
					var e = PageLangSpec;
					e.Title = strValue;
					e.UpdateSmart();
					break;
				case UrlType.EType.Priloha:
					break;
				case UrlType.EType.PrilohaLangSpec:
					break;
				case UrlType.EType.Produkt:
					var p = Produkt;
					p.Title = strValue;
					p.UpdateSmart();
					break;
				case UrlType.EType.ProduktLangSpec:
					var f = ProduktLangSpec;
					f.Title = strValue;
					f.UpdateSmart();
					break;
				case UrlType.EType.RSSChannel:
					break;
				case UrlType.EType.Vyrobce:
					break;
				case UrlType.EType.VyrobceLangSpec:
					break;
				default: throw new Exception("Unimplemented: " + Typ.ToString());
			}
		}
		/// <summary>
		/// Takes the owner's description for articles, categories, pages and products, with their
		/// language versions, and this row's for the other listed types. RSS returns its combo
		/// name.
		/// </summary>
		public string GetMetaDescription() {
			switch (Typ) {
				case UrlType.EType.AutomaticPage: return MetaDescription;
				case UrlType.EType.CKDestinaceCountry: return MetaDescription;
				case UrlType.EType.CKDestinaceOblast: return MetaDescription;
				case UrlType.EType.CKDestinaceStredisko: return MetaDescription;
				case UrlType.EType.CKHotel: return MetaDescription;
				case UrlType.EType.Clanek: return Clanek.MetaDescription;
				case UrlType.EType.ClanekLangSpec: return ClanekLangSpec.MetaDescription;
				case UrlType.EType.Akce: return MetaDescription;
				case UrlType.EType.Kategorie: return Kategorie.MetaDescription;
				case UrlType.EType.KategorieLangSpec: return KategorieLangSpec.MetaDescription;
				case UrlType.EType.Page: return Page.MetaDescription;
				case UrlType.EType.PageLangSpec: return PageLangSpec.MetaDescription;
				case UrlType.EType.Priloha: return MetaDescription;
				case UrlType.EType.PrilohaLangSpec: return MetaDescription;
				case UrlType.EType.Produkt: return Produkt.MetaDescription;
				case UrlType.EType.ProduktLangSpec: return ProduktLangSpec.MetaDescription;
				case UrlType.EType.RSSChannel: return RSSChannel.NazevDoComba;
				case UrlType.EType.Vyrobce: return MetaDescription;
				case UrlType.EType.VyrobceLangSpec: return MetaDescription;
				default: throw new Exception("Unimplemented: " + Typ.ToString());
			}
		}
		/// <summary>
		/// Unlike SetTitleSure, every handled type is saved immediately, either this row or the
		/// owner. RSS ignores the value, and unlisted types throw.
		/// </summary>
		public void SetMetaDescriptionHard(string strValue) {
			switch (Typ) {
				case UrlType.EType.AutomaticPage:
					MetaDescription = strValue;
					UpdateSmart();
					break;
				case UrlType.EType.CKDestinaceCountry:
					MetaDescription = strValue;
					UpdateSmart();
					break;
				case UrlType.EType.CKDestinaceOblast:
					MetaDescription = strValue;
					UpdateSmart();
					break;
				case UrlType.EType.CKDestinaceStredisko:
					MetaDescription = strValue;
					UpdateSmart();
					break;
				case UrlType.EType.CKHotel:
					MetaDescription = strValue;
					UpdateSmart();
					break;
				case UrlType.EType.Clanek:
					var a = Clanek;
					a.MetaDescription = strValue;
					a.UpdateSmart();
					break;
				case UrlType.EType.ClanekLangSpec:
					var b = ClanekLangSpec;
					b.MetaDescription = strValue;
					b.UpdateSmart();
					break;
				case UrlType.EType.Akce:
					MetaDescription = strValue;
					UpdateSmart();
					break;
				case UrlType.EType.Kategorie:
					var k = Kategorie;
					k.MetaDescription = strValue;
					k.UpdateSmart();
					break;
				case UrlType.EType.KategorieLangSpec:
					var c = KategorieLangSpec;
					c.MetaDescription = strValue;
					c.UpdateSmart();
					break;
				case UrlType.EType.Page:
					var d = Page;
					d.MetaDescription = strValue;
					d.UpdateSmart();
					break;
				case UrlType.EType.PageLangSpec:
					var e = PageLangSpec;
					e.MetaDescription = strValue;
					e.UpdateSmart();
					break;
				case UrlType.EType.Priloha:
					MetaDescription = strValue;
					UpdateSmart();
					break;
				case UrlType.EType.PrilohaLangSpec:
					MetaDescription = strValue;
					UpdateSmart();
					break;
				case UrlType.EType.Produkt:
					var p = Produkt;
					p.MetaDescription = strValue;
					p.UpdateSmart();
					break;
				case UrlType.EType.ProduktLangSpec:
					var f = ProduktLangSpec;
					f.MetaDescription = strValue;
					f.UpdateSmart();
					break;
				case UrlType.EType.RSSChannel:
					break;
				case UrlType.EType.Vyrobce:
					MetaDescription = strValue;
					UpdateSmart();
					break;
				case UrlType.EType.VyrobceLangSpec:
					MetaDescription = strValue;
					UpdateSmart();
					break;
				default: throw new Exception("Unimplemented: " + Typ.ToString());
			}
		}
		/// <summary>
		/// Loads the type's HTML into a document and returns only its inner text, still in HTML
		/// form.
		/// </summary>
		public string GetTextDataAsHtml() {
			var strHtml = GetHtmlData();
			var doc = new ME.Html.Doc();
			doc.LoadFromString(strHtml);
			return doc.InnerTextAsHtml;
		}
		/// <summary>
		/// The source of the HTML depends on the type: the main editable content for most owners,
		/// the annotation for articles, and descriptions for attachments, products and
		/// manufacturers. AutomaticPage and RSS return combo names. A missing owner makes the
		/// access throw.
		/// </summary>
		public string GetHtmlData() {
			string strHtml;
			switch (Typ) {
				case UrlType.EType.AutomaticPage:
					strHtml = this.NazevDoComba;
					break;
				case UrlType.EType.CKDestinaceCountry:
					strHtml = this.CKDestinaceCountry.EditableContent.TextDataEx;
					break;
				case UrlType.EType.CKDestinaceOblast:
					strHtml = this.CKDestinaceOblast.EditableContent.TextDataEx;
					break;
				case UrlType.EType.CKDestinaceStredisko:
					strHtml = this.CKDestinaceStredisko.EditableContent.TextDataEx;
					break;
				case UrlType.EType.CKHotel:
					strHtml = this.CKHotel.EditableContent.TextDataEx;
					break;
				case UrlType.EType.Clanek:
					strHtml = this.Clanek.Anotace;
					break;
				case UrlType.EType.ClanekLangSpec:
					strHtml = this.ClanekLangSpec.Anotace;
					break;
				case UrlType.EType.Akce:
					strHtml = this.Akce.EditableContent.TextDataEx;
					break;
				case UrlType.EType.Kategorie:
					strHtml = this.Kategorie.EditableContent.TextDataEx;
					break;
				case UrlType.EType.KategorieLangSpec:
					strHtml = this.KategorieLangSpec.EditableContent.TextDataEx;
					break;
				case UrlType.EType.Page:
					strHtml = this.Page.EditableContent.TextDataEx;
					break;
				case UrlType.EType.PageLangSpec:
					strHtml = this.PageLangSpec.EditableContent.TextDataEx;
					break;
				case UrlType.EType.Priloha:
					strHtml = this.Priloha.PopisSure;
					break;
				case UrlType.EType.PrilohaLangSpec:
					strHtml = this.PrilohaLangSpec.PopisSure;
					break;
				case UrlType.EType.Produkt:
					strHtml = this.Produkt.PopisLang;
					break;
				case UrlType.EType.ProduktLangSpec:
					strHtml = this.ProduktLangSpec.Popis;
					break;
				case UrlType.EType.RSSChannel:
					strHtml = this.RSSChannel.NazevDoComba;
					break;
				case UrlType.EType.Vyrobce:
					strHtml = this.Vyrobce.Popis;
					break;
				case UrlType.EType.VyrobceLangSpec:
					strHtml = this.VyrobceLangSpec.Popis;
					break;
				default:
					throw new Exception("Unimplemented: " + Typ.ToString());
			}
			return strHtml;
		}
		/// <summary>
		/// Czech label for each type. Unlisted types fall back to the enum name instead of
		/// throwing.
		/// </summary>
		public string NazevTypu {
			get {
				switch (Typ) {
					case UrlType.EType.AutomaticPage: return "Automatická stránka";
					case UrlType.EType.CKDestinaceCountry: return "Destinace - země";
					case UrlType.EType.CKDestinaceOblast: return "Destinace - oblast";
					case UrlType.EType.CKDestinaceStredisko: return "Destinace - středisko";
					case UrlType.EType.CKHotel: return "Hotel";
					case UrlType.EType.Clanek: return "Článek";
					case UrlType.EType.ClanekLangSpec: return "Článek (jazyk. verze)";
					case UrlType.EType.Akce: return "Akce";
					case UrlType.EType.Kategorie: return "Kategorie";
					case UrlType.EType.KategorieLangSpec: return "Kategorie (jazyk. verze)";
					case UrlType.EType.Page: return "Stránka";
					case UrlType.EType.PageLangSpec: return "Stránka (jazyk. verze)";
					case UrlType.EType.Priloha: return "Příloha";
					case UrlType.EType.PrilohaLangSpec: return "Příloha (jazyk. verze)";
					case UrlType.EType.Produkt: return "Produkt";
					case UrlType.EType.ProduktLangSpec: return "Produkt (jazyk. verze)";
					case UrlType.EType.RSSChannel: return "RSS kanál";
					case UrlType.EType.Vyrobce: return "Výrobce";
					case UrlType.EType.VyrobceLangSpec: return "Vyrobce (jazyk. verze)";
					default: return Typ.ToString();
				}
			}
		}
		/// <summary>
		/// Like NazevTypu, but each language version gets the same label as its base type.
		/// </summary>
		public string NazevTypu2 {
			get {
				switch (Typ) {
					case UrlType.EType.AutomaticPage: return "Automatická stránka";
					case UrlType.EType.CKDestinaceCountry: return "Destinace - země";
					case UrlType.EType.CKDestinaceOblast: return "Destinace - oblast";
					case UrlType.EType.CKDestinaceStredisko: return "Destinace - středisko";
					case UrlType.EType.CKHotel: return "Hotel";
					case UrlType.EType.Clanek: return "Článek";
					case UrlType.EType.ClanekLangSpec: return "Článek";
					case UrlType.EType.Akce: return "Akce";
					case UrlType.EType.Kategorie: return "Kategorie";
					case UrlType.EType.KategorieLangSpec: return "Kategorie";
					case UrlType.EType.Page: return "Stránka";
					case UrlType.EType.PageLangSpec: return "Stránka";
					case UrlType.EType.Priloha: return "Příloha";
					case UrlType.EType.PrilohaLangSpec: return "Příloha";
					case UrlType.EType.Produkt: return "Produkt";
					case UrlType.EType.ProduktLangSpec: return "Produkt";
					case UrlType.EType.RSSChannel: return "RSS kanál";
					case UrlType.EType.Vyrobce: return "Výrobce";
					case UrlType.EType.VyrobceLangSpec: return "Vyrobce";
					default: return Typ.ToString();
				}
			}
		}
		/// <summary>
		/// Lists show the address itself.
		/// </summary>
		public override string NazevDoComba => URL;
		/// <summary>
		/// Runs the orphan check before the trailing-dot correction.
		/// </summary>
		public void Cisteni() {
			DeleteOrphans();
			RemoveEndingDot();
		}
		/// <summary>Odstraní tečky z konce URL, zajistí jedinečnost nové URL a uloží ji.</summary>
		public void RemoveEndingDot() {
			// Strips every trailing dot. For example, "/boty.." becomes "/boty", and then
			// "/boty-1" if "/boty" is taken. Only an address made entirely of dots ends up empty
			// and is replaced by "/page".
			if (!URL.EndsWith(".")) return;
			var strNewURL = URL;
			while (strNewURL.EndsWith(".")) strNewURL = strNewURL.TrimEndChars(1);
			if (strNewURL.IsEmpty()) { strNewURL = "/page"; }
			strNewURL = GetUniqueURL(strNewURL, null, DataSource);
			System.Diagnostics.Debug.WriteLine("Korekce URL (dot): '" + URL + "' => '" + strNewURL + "'");
			URL = strNewURL;
			UpdateSmart();
		}
		/// <summary>
		/// A URL whose owner row is gone counts as an orphan. Types not in the switch, such as
		/// External or Undefined, are never treated as orphans.
		/// </summary>
		private void DeleteOrphans() {
			var bOrhan = false;
			switch (UrlTyp.Typ) {
				case UrlType.EType.AutomaticPage: if (AutomaticPage == null) bOrhan = true; break;
				case UrlType.EType.CKHotel: if (CKHotel == null) bOrhan = true; break;
				case UrlType.EType.CKDestinaceStredisko: if (CKDestinaceStredisko == null) bOrhan = true; break;
				case UrlType.EType.CKDestinaceOblast: if (CKDestinaceOblast == null) bOrhan = true; break;
				case UrlType.EType.CKDestinaceCountry: if (CKDestinaceCountry == null) bOrhan = true; break;
				case UrlType.EType.Clanek: if (Clanek == null) bOrhan = true; break;
				case UrlType.EType.ClanekLangSpec: if (ClanekLangSpec == null) bOrhan = true; break;
				case UrlType.EType.Akce: if (Akce == null) bOrhan = true; break;
				case UrlType.EType.Kategorie: if (Kategorie == null) bOrhan = true; break;
				case UrlType.EType.KategorieLangSpec: if (KategorieLangSpec == null) bOrhan = true; break;
				case UrlType.EType.Page: if (Page == null) bOrhan = true; break;
				case UrlType.EType.PageLangSpec: if (PageLangSpec == null) bOrhan = true; break;
				case UrlType.EType.Priloha: if (Priloha == null) bOrhan = true; break;
				case UrlType.EType.PrilohaLangSpec: if (PrilohaLangSpec == null) bOrhan = true; break;
				case UrlType.EType.Produkt: if (Produkt == null) bOrhan = true; break;
				case UrlType.EType.ProduktLangSpec: if (ProduktLangSpec == null) bOrhan = true; break;
				case UrlType.EType.RSSChannel: if (RSSChannel == null) bOrhan = true; break;
				case UrlType.EType.Vyrobce: if (Vyrobce == null) bOrhan = true; break;
				case UrlType.EType.VyrobceLangSpec: if (VyrobceLangSpec == null) bOrhan = true; break;
			}
			if (bOrhan) {
				// vyhození na základě autorizace
				if (Kids_URLs_UrlNeedLogin.Length > 0 || Kids_URLs_UrlUnauthorizedAccess.Length > 0) {
					// Each referencing row has its column set to 0 and is saved, so no row keeps
					// pointing at the address about to be deleted.
					foreach (var a in Kids_NeedLogin) { a.UrlNeedLoginID = 0; a.UpdateSmart(); System.Diagnostics.Debug.WriteLine("Need login: " + a.URL); }
					foreach (var a in Kids_UnauthorizedAccess) { a.UrlUnauthorizedAccessID = 0; a.UpdateSmart(); System.Diagnostics.Debug.WriteLine("Unauthorized: " + a.URL); }
				}
				// smazani z databaze
				System.Diagnostics.Debug.WriteLine("Deleting URL: " + URL);
				// Delete also removes the dependent link, menu, content, redirect and index rows.
				Delete();
			}
		}

		/// <summary>
		/// Reads UrlTyp without a null check, so it needs a type row to be set; ETyp is the variant
		/// that tolerates a missing one.
		/// </summary>
		public virtual UrlType.EType Typ => UrlTyp.Typ;
		/// <summary>
		/// Each owner accessor like this one runs a query on every read and returns the first
		/// matching row, or null when there is none.
		/// </summary>
		public virtual Page Page => Kids_Pages.FirstOrDefault();
		public virtual Kategorie Kategorie => Kids_Kategorie.FirstOrDefault();
		public virtual Produkt Produkt => Kids_Produkty.FirstOrDefault();
		public virtual RSSChannel RSSChannel => Kids_RSSChannel.FirstOrDefault();
		public virtual PageLangSpec PageLangSpec {
			get {
				var a = Kids_PagesLangSpecs;
				return a.Length > 0 ? a[0] : null;
			}
		}
		public virtual Vyrobce Vyrobce {
			get {
				var a = Kids_Vyrobci;
				return a.Length > 0 ? a[0] : null;
			}
		}
		public virtual VyrobceLangSpec VyrobceLangSpec {
			get {
				var a = Kids_VyrobciLangSpecs;
				return a.Length > 0 ? a[0] : null;
			}
		}
		public virtual ProduktLangSpec ProduktLangSpec {
			get {
				var a = Kids_ProduktyLangSpecs;
				return a.Length > 0 ? a[0] : null;
			}
		}
		public virtual KategorieLangSpec KategorieLangSpec {
			get {
				var a = Kids_KategorieLangSpecs;
				return a.Length > 0 ? a[0] : null;
			}
		}
		public virtual ClanekLangSpec ClanekLangSpec {
			get {
				var a = Kids_ClankyLangSpecs;
				return a.Length > 0 ? a[0] : null;
			}
		}
		public virtual Clanek Clanek {
			get {
				var a = Kids_Clanky;
				return a.Length > 0 ? a[0] : null;
			}
		}
		public virtual Akce Akce => Kids_Akce.FirstOrDefault();
		public virtual Priloha Priloha {
			get {
				var a = Kids_Prilohy;
				return a.Length > 0 ? a[0] : null;
			}
		}
		public virtual PrilohaLangSpec PrilohaLangSpec {
			get {
				var a = Kids_PrilohaLangSpec;
				return a.Length > 0 ? a[0] : null;
			}
		}
		public virtual AutomaticPage AutomaticPage {
			get {
				var a = Kids_AutomaticPage;
				return a.Length > 0 ? a[0] : null;
			}
		}
		public virtual CKDestinaceCountry CKDestinaceCountry {
			get {
				var a = Kids_CKDestinaceCountries;
				return a.Length > 0 ? a[0] : null;
			}
		}
		public virtual CKDestinaceOblast CKDestinaceOblast {
			get {
				var a = Kids_CKDestinaceOblasti;
				return a.Length > 0 ? a[0] : null;
			}
		}
		public virtual CKDestinaceStredisko CKDestinaceStredisko {
			get {
				var a = Kids_CKDestinaceStrediska;
				return a.Length > 0 ? a[0] : null;
			}
		}
		public virtual CKHotel CKHotel {
			get {
				var a = Kids_CKHotely;
				return a.Length > 0 ? a[0] : null;
			}
		}
		/// <summary>
		/// The type is set first, then the address, which goes through the length check.
		/// </summary>
		public Url(UrlType.EType eTyp, string strURL, IDataManager dataSource) : this(eTyp, dataSource) { this.URL = strURL; }
		/// <summary>Creates an empty Url object.</summary>
		/// <remarks>`urls`.`UrlTypID[int]`.`default value` could not be used, because the
		/// constructor needs to know the type of the url to fill in one-to-one relation 'url-<something
		/// like pages'></remarks>
		public Url(IDataManager dataSource) : base(dataSource) { }

		/// <summary>
		/// Setting ETyp resolves the type row, so the type-based members work straight after
		/// construction.
		/// </summary>
		public Url(UrlType.EType typ, IDataManager dataSource) : base(dataSource) {
			ETyp = typ;
		}

		/// <param name="strNazev">Name for those entries as Akce, Kategorie, etc.</param>
		/// <param name="lang">Language of the URL; non-default languages may get a language suffix.</param>
		/// <param name="typ">Type of "Specific" data type (for example Akce).</param>
		/// <param name="dataSource">Data-source.</param>
		public Url(UrlType.EType typ, IDataManager dataSource, string strNazev, Language lang = null) : this(typ, dataSource) {
			// Fills the address from the name only; the record is not saved here.
			this.SetURLByNazevAndLang(strNazev, lang);
		}

		/// <summary>
		/// Tests if th customer has access.
		/// </summary>
		/// <param name="customer"></param>
		public bool JeCustomerAutorizovan(Customer customer) {
			// Unprotected addresses allow anyone, including a null customer. Protected ones
			// require a customer whose group is among AccessGroups.
			if (!AccessProtected) {
				return true;
			} else if (customer == null) {
				return false;
			}

			var cg = customer.CustomerGroup;
			if (cg == null) {
				return false;
			}

			foreach (var acg in AccessGroups) {
				if (acg.ID == cg.ID) {
					return true;
				}
			}
			return false;
		}
		/// <summary>Changes URL and stores the url in DB. If tne URL is in DB already, so
		/// a number is added at the end of the URL.</summary>
		public string ChangeURLTo(string strNewURL) {
			// The search includes this record's own row, so passing its current address produces a
			// suffixed one. For example, "/boty" becomes "/boty-1". No language suffix is ever
			// tried here.
			var strURLTest = strNewURL;
			if (FindByURL(strURLTest, DataSource) != null) {
				var nCount = 1;
				for (; ; ) {
					strURLTest = strNewURL + "-" + nCount;
					if (FindByURL(strURLTest, DataSource) == null) {
						break;
					}
					nCount++;
				}
			}
			URL = strURLTest;
			// Update normalises the address again and stores a redirect from the previous address,
			// so the returned URL is the address as finally saved.
			Update();
			return URL;
		}
	} // end of class Url
}
