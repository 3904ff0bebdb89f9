/*
 * Maps the shop settings row between the NastaveniEshop table, column-keyed dictionaries, a
 * semicolon-separated text format and typed properties. ReadFrom and SetValue fill fields from a
 * reader or by column name. SaveToDict turns the fields back into column values and writes zero
 * reference IDs as NULL. SqlToTextBuilder and SetImportValue carry the same columns through text,
 * in the order of SqlToTextBuilderHeader. GetMe and CheckMe supply the record at runtime: GetMe
 * inserts a row filled by SetDefaults when the table is empty, and CheckMe fills missing currency,
 * language and country IDs. Navigation and fixed-template properties query DataSource on every
 * read and keep nothing cached in this class.
 */
using FentaNex.Collections.Generic;
using FentaNex.Data.RemoteSql;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Web;
using ME.EShop.Common;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Settings record of the shop, mapped to the NastaveniEshop table. It holds template and page
    /// references as int IDs, where 0 means none, plus mail texts, flags and image limits. It also
    /// carries helpers that create the record, fill in defaults, and rewrite http links in stored
    /// content.
    /// </summary>
    public class NastaveniEshop : BaseDataObjectEx<NastaveniEshop>
    {

        /// <summary>
        /// The _MaxLength constants are enforced by the property setters through
        /// Utils__.CheckLength. Composition fields and HlaskaNaVsechnyStrankyHTML have no limit in
        /// this class.
        /// </summary>
        protected string _strFakturaOdeslanaMailForm = null;
        /// <summary>
        /// These limits are public const, so C# copies their values into any other assembly that
        /// reads them, and a changed limit reaches that code only after it is rebuilt. Each backing
        /// field starts as null and stays null on a fresh record until a value is read or assigned.
        /// </summary>
        public const int FakturaOdeslanaMailForm_MaxLength = 150;

        /// <summary>
        /// The invoice-sent subject shares the 150-character limit of the invoice-sent form text,
        /// and each is checked by its own setter.
        /// </summary>
        protected string _strFakturaOdeslanaMailSubject = null;
        public const int FakturaOdeslanaMailSubject_MaxLength = 150;

        /// <summary>
        /// GoogleAnalyticsCode and HeurekaCode have the smallest limit, 50 characters. A longer
        /// code is refused on every path that assigns through the property: ReadFrom, SetValue,
        /// SetImportValue and CopyTo.
        /// </summary>
        protected string _strGoogleAnalyticsCode = null;
        public const int GoogleAnalyticsCode_MaxLength = 50;

        /// <summary>
        /// The backing fields are protected, so a subclass can write them directly and skip
        /// CheckLength. Only assignments made through the properties are checked.
        /// </summary>
        protected string _strHeurekaCode = null;
        public const int HeurekaCode_MaxLength = 50;

        /// <summary>
        /// NazevWebu allows 250 characters, the same as TitulniStranaTitle.
        /// </summary>
        protected string _strNazevWebu = null;
        public const int NazevWebu_MaxLength = 250;

        /// <summary>
        /// The three order mail fields share a limit of 120. That is lower than the 150 of the
        /// invoice and payment mail fields, so text moved from one group to the other can fail the
        /// check.
        /// </summary>
        protected string _strObjednavkaEmailKopie = null;
        public const int ObjednavkaEmailKopie_MaxLength = 120;

        /// <summary>
        /// The order sender is stored as plain text, and this class checks only its length, not its
        /// form.
        /// </summary>
        protected string _strObjednavkaEmailOdesilatel = null;
        public const int ObjednavkaEmailOdesilatel_MaxLength = 120;

        protected string _strObjednavkaEmailSubject = null;
        public const int ObjednavkaEmailSubject_MaxLength = 120;

        /// <summary>
        /// The getter returns the backing field with no fallback, so an unset value reads as null.
        /// </summary>
        protected string _strPotvrzeniPlatbyMailFrom = null;
        public const int PotvrzeniPlatbyMailFrom_MaxLength = 150;

        /// <summary>
        /// The payment confirmation subject has the same 150-character limit as its From field.
        /// </summary>
        protected string _strPotvrzeniPlatbyMailSubject = null;
        public const int PotvrzeniPlatbyMailSubject_MaxLength = 150;

        /// <summary>
        /// At 1000 characters this is the largest limit in the class. The composition fields and
        /// HlaskaNaVsechnyStrankyHTML are plain auto-properties with no limit at all.
        /// </summary>
        protected string _strTitulniStranaMetaDescription = null;
        public const int TitulniStranaMetaDescription_MaxLength = 1000;

        protected string _strTitulniStranaTitle = null;
        public const int TitulniStranaTitle_MaxLength = 250;

        /// <summary>
        /// A verbatim string with no escapes. DBTableName returns this same constant, so every
        /// instance names the same table.
        /// </summary>
        public const string TABLE_NAME = @"NastaveniEshop";

        /// <summary>
        /// Semicolon-separated column list for the text export. Its order must match the order of
        /// the Add calls in SqlToTextBuilder field for field. Adding, removing or moving a column
        /// means changing both places.
        /// </summary>
        public const string SqlToTextBuilderHeader = @"CislovatObjednavkyOd;DefaultCountryID;DefaultCurrencyID;DefaultCustomerGroupID;DefaultDorucovaciDobaKdyzNeniSkladem;DefaultLanguageID;DoNotAcceptStandardFormCalls;FakturaOdeslanaMailForm;FakturaOdeslanaMailSubject;FakturaOdeslanaSablonaID;GoogleAnalyticsCode;GoogleMerchantNazevComposition;HeurekaCode;HeurekaNazevComposition;HlaskaNaVsechnyStrankyHTML;HlaskaNaVsechnyStrankyTyp;ID;JePlatceDPH;LevySloupecEditableContentID;MaxImageHeight;MaxImageWidth;NazevWebu;NepropagovatProduktyDoNadkategorii;NovyProduktNejvyssiPriorita;ObjednavkaEditableContentID;ObjednavkaEmailKopie;ObjednavkaEmailOdesilatel;ObjednavkaEmailSubject;OdebratProdaneZboziZeSkladu;PageNeedLoginID;PageNotFoundID;PageUnauthorizedAccessID;PotvrzeniPlatbyMailFrom;PotvrzeniPlatbyMailSubject;PotvrzeniPlatbySablonaID;ProdavejJenSklad;ProductsPerPage;ProduktCopyNesmazeCode;SablonaAkceContentID;SablonaAkceID;SablonaClanekContentID;SablonaClanekID;SablonaKategorieContentID;SablonaKategorieID;SablonaKosikContentID;SablonaKosikID;SablonaMailOdeslaniObjednavkyID;SablonaObjednavkaContentID;SablonaObjednavkaID;SablonaObjednavkaPoOdeslaniContentID;SablonaObjednavkaPoOdeslaniID;SablonaObjednavkaPotvrzeniContentID;SablonaObjednavkaPotvrzeniID;SablonaProduktContentID;SablonaProduktID;SablonaTitulniStranaContentID;SablonaTitulniStranaID;SablonaVyrobceContentID;SablonaVyrobceID;TitlePageID;TitleUrlID;TitulniStranaEditableContentID;TitulniStranaMetaDescription;TitulniStranaTitle;UniqueBlock;VlastnostHmotnostProDopravuID;ZboziNazevComposition";

        /// <summary>
        /// Declared as an override, so wherever the base class reads DBTableName it gets this
        /// constant for every instance.
        /// </summary>
        public override string DBTableName { get { return TABLE_NAME; } }

        /// <summary>
        /// Every column read here must exist in the result set. ReadFromFinish runs last so it sees
        /// all fields already filled.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            // Each value is read by column name, so the query may return the columns in any order.
            // GetInt32 and GetBool are called with a name, which SqlDataReader itself does not
            // offer, so these are extension methods from the imported namespaces, and they decide
            // how a NULL cell is turned into a value.
            CislovatObjednavkyOd = rd.GetInt32(@"CislovatObjednavkyOd");
            DefaultCountryID = rd.GetInt32(@"DefaultCountryID");
            DefaultCurrencyID = rd.GetInt32(@"DefaultCurrencyID");
            DefaultCustomerGroupID = rd.GetInt32(@"DefaultCustomerGroupID");
            // This is a plain number read as stored, not a reference, and SaveToDict writes it
            // back without turning 0 into NULL.
            DefaultDorucovaciDobaKdyzNeniSkladem = rd.GetInt32(@"DefaultDorucovaciDobaKdyzNeniSkladem");
            DefaultLanguageID = rd.GetInt32(@"DefaultLanguageID");
            DoNotAcceptStandardFormCalls = rd.GetBool(@"DoNotAcceptStandardFormCalls");
            // String columns are assigned through the checked properties, so values read from the
            // table pass the same length check as values set in code.
            FakturaOdeslanaMailForm = rd.GetString(@"FakturaOdeslanaMailForm");
            FakturaOdeslanaMailSubject = rd.GetString(@"FakturaOdeslanaMailSubject");
            FakturaOdeslanaSablonaID = rd.GetInt32(@"FakturaOdeslanaSablonaID");
            GoogleAnalyticsCode = rd.GetString(@"GoogleAnalyticsCode");
            // The composition columns have no length limit in this class, so any stored length is
            // taken over as it is.
            GoogleMerchantNazevComposition = rd.GetString(@"GoogleMerchantNazevComposition");
            HeurekaCode = rd.GetString(@"HeurekaCode");
            HeurekaNazevComposition = rd.GetString(@"HeurekaNazevComposition");
            // The HTML message has no limit here either. It pairs with the int read on the next
            // line, which the EHlaskaNaVsechnyStrankyTyp property exposes as an enum.
            HlaskaNaVsechnyStrankyHTML = rd.GetString(@"HlaskaNaVsechnyStrankyHTML");
            // The message type is read as a raw int, so any stored number is accepted. The enum
            // property casts it without checking.
            HlaskaNaVsechnyStrankyTyp = rd.GetInt32(@"HlaskaNaVsechnyStrankyTyp");
            // ID is read in its alphabetical place, not first. Nothing in this method depends on
            // ID being set before the other fields.
            ID = rd.GetInt32(@"ID");
            JePlatceDPH = rd.GetBool(@"JePlatceDPH");
            LevySloupecEditableContentID = rd.GetInt32(@"LevySloupecEditableContentID");
            // Height and width are read exactly as stored, including 0. Only the
            // MaxImageHeightSure and MaxImageWidthSure getters raise them to their minimums, and
            // only when they are read.
            MaxImageHeight = rd.GetInt32(@"MaxImageHeight");
            MaxImageWidth = rd.GetInt32(@"MaxImageWidth");
            NazevWebu = rd.GetString(@"NazevWebu");
            NepropagovatProduktyDoNadkategorii = rd.GetBool(@"NepropagovatProduktyDoNadkategorii");
            NovyProduktNejvyssiPriorita = rd.GetBool(@"NovyProduktNejvyssiPriorita");
            ObjednavkaEditableContentID = rd.GetInt32(@"ObjednavkaEditableContentID");
            ObjednavkaEmailKopie = rd.GetString(@"ObjednavkaEmailKopie");
            ObjednavkaEmailOdesilatel = rd.GetString(@"ObjednavkaEmailOdesilatel");
            ObjednavkaEmailSubject = rd.GetString(@"ObjednavkaEmailSubject");
            OdebratProdaneZboziZeSkladu = rd.GetBool(@"OdebratProdaneZboziZeSkladu");
            // Reference IDs such as this one can be NULL in the table, because SaveToDict writes a
            // zero reference as NULL. Turning that NULL back into an int is left to the GetInt32
            // extension.
            PageNeedLoginID = rd.GetInt32(@"PageNeedLoginID");
            PageNotFoundID = rd.GetInt32(@"PageNotFoundID");
            PageUnauthorizedAccessID = rd.GetInt32(@"PageUnauthorizedAccessID");
            PotvrzeniPlatbyMailFrom = rd.GetString(@"PotvrzeniPlatbyMailFrom");
            PotvrzeniPlatbyMailSubject = rd.GetString(@"PotvrzeniPlatbyMailSubject");
            PotvrzeniPlatbySablonaID = rd.GetInt32(@"PotvrzeniPlatbySablonaID");
            ProdavejJenSklad = rd.GetBool(@"ProdavejJenSklad");
            // ProductsPerPage is taken as stored. The value 20 from SetDefaults applies only to a
            // record created by GetMe.
            ProductsPerPage = rd.GetInt32(@"ProductsPerPage");
            ProduktCopyNesmazeCode = rd.GetBool(@"ProduktCopyNesmazeCode");
            // Template IDs come in pairs, and alphabetical order puts each Content column just
            // before its plain partner, as in the header and the other mapping methods.
            SablonaAkceContentID = rd.GetInt32(@"SablonaAkceContentID");
            SablonaAkceID = rd.GetInt32(@"SablonaAkceID");
            SablonaClanekContentID = rd.GetInt32(@"SablonaClanekContentID");
            SablonaClanekID = rd.GetInt32(@"SablonaClanekID");
            SablonaKategorieContentID = rd.GetInt32(@"SablonaKategorieContentID");
            SablonaKategorieID = rd.GetInt32(@"SablonaKategorieID");
            SablonaKosikContentID = rd.GetInt32(@"SablonaKosikContentID");
            SablonaKosikID = rd.GetInt32(@"SablonaKosikID");
            SablonaMailOdeslaniObjednavkyID = rd.GetInt32(@"SablonaMailOdeslaniObjednavkyID");
            SablonaObjednavkaContentID = rd.GetInt32(@"SablonaObjednavkaContentID");
            SablonaObjednavkaID = rd.GetInt32(@"SablonaObjednavkaID");
            SablonaObjednavkaPoOdeslaniContentID = rd.GetInt32(@"SablonaObjednavkaPoOdeslaniContentID");
            SablonaObjednavkaPoOdeslaniID = rd.GetInt32(@"SablonaObjednavkaPoOdeslaniID");
            SablonaObjednavkaPotvrzeniContentID = rd.GetInt32(@"SablonaObjednavkaPotvrzeniContentID");
            SablonaObjednavkaPotvrzeniID = rd.GetInt32(@"SablonaObjednavkaPotvrzeniID");
            SablonaProduktContentID = rd.GetInt32(@"SablonaProduktContentID");
            SablonaProduktID = rd.GetInt32(@"SablonaProduktID");
            SablonaTitulniStranaContentID = rd.GetInt32(@"SablonaTitulniStranaContentID");
            SablonaTitulniStranaID = rd.GetInt32(@"SablonaTitulniStranaID");
            SablonaVyrobceContentID = rd.GetInt32(@"SablonaVyrobceContentID");
            SablonaVyrobceID = rd.GetInt32(@"SablonaVyrobceID");
            // TitlePageID and TitleUrlID are read here. UpdateUrl and CisteniTitlePage later
            // compare the page and the URL they point to.
            TitlePageID = rd.GetInt32(@"TitlePageID");
            TitleUrlID = rd.GetInt32(@"TitleUrlID");
            TitulniStranaEditableContentID = rd.GetInt32(@"TitulniStranaEditableContentID");
            TitulniStranaMetaDescription = rd.GetString(@"TitulniStranaMetaDescription");
            TitulniStranaTitle = rd.GetString(@"TitulniStranaTitle");
            // UniqueBlock is one of the two flags that SetDefaults sets to true on a new record.
            UniqueBlock = rd.GetBool(@"UniqueBlock");
            VlastnostHmotnostProDopravuID = rd.GetInt32(@"VlastnostHmotnostProDopravuID");
            ZboziNazevComposition = rd.GetString(@"ZboziNazevComposition");
            // Because this call comes after all assignments, any adjustment made in ReadFromFinish
            // can overwrite values read above.
            ReadFromFinish();
        }

        /// <summary>
        /// Sets one field by column name. Unknown names are ignored. For string fields, "as string"
        /// turns any non-string value into null instead of throwing. Numeric and flag fields fall
        /// back to their defaults.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            // C# switches on strings by exact, case-sensitive ordinal comparison. A name that
            // differs only in case, such as id for ID, matches no case and changes nothing.
            switch (strName)
            {
                case @"CislovatObjednavkyOd":
                    // Int and bool fields go through ToIntOrDefault and ToBoolOrDefault on the raw
                    // object. Those helpers decide which boxed values convert and what a value
                    // that does not convert becomes.
                    CislovatObjednavkyOd = objValue.ToIntOrDefault();
                    break;
                case @"DefaultCountryID":
                    DefaultCountryID = objValue.ToIntOrDefault();
                    break;
                case @"DefaultCurrencyID":
                    DefaultCurrencyID = objValue.ToIntOrDefault();
                    break;
                case @"DefaultCustomerGroupID":
                    DefaultCustomerGroupID = objValue.ToIntOrDefault();
                    break;
                case @"DefaultDorucovaciDobaKdyzNeniSkladem":
                    DefaultDorucovaciDobaKdyzNeniSkladem = objValue.ToIntOrDefault();
                    break;
                case @"DefaultLanguageID":
                    DefaultLanguageID = objValue.ToIntOrDefault();
                    break;
                case @"DoNotAcceptStandardFormCalls":
                    DoNotAcceptStandardFormCalls = objValue.ToBoolOrDefault();
                    break;
                case @"FakturaOdeslanaMailForm":
                    // The as operator gives null for DBNull.Value or for any non-string value,
                    // such as a boxed int. That null is then handed to the setter like any other
                    // value.
                    FakturaOdeslanaMailForm = objValue as string;
                    break;
                case @"FakturaOdeslanaMailSubject":
                    FakturaOdeslanaMailSubject = objValue as string;
                    break;
                case @"FakturaOdeslanaSablonaID":
                    FakturaOdeslanaSablonaID = objValue.ToIntOrDefault();
                    break;
                case @"GoogleAnalyticsCode":
                    GoogleAnalyticsCode = objValue as string;
                    break;
                case @"GoogleMerchantNazevComposition":
                    GoogleMerchantNazevComposition = objValue as string;
                    break;
                case @"HeurekaCode":
                    HeurekaCode = objValue as string;
                    break;
                case @"HeurekaNazevComposition":
                    HeurekaNazevComposition = objValue as string;
                    break;
                case @"HlaskaNaVsechnyStrankyHTML":
                    HlaskaNaVsechnyStrankyHTML = objValue as string;
                    break;
                case @"HlaskaNaVsechnyStrankyTyp":
                    // The message type is stored as whatever int the helper produces. No value is
                    // checked against the enum members here.
                    HlaskaNaVsechnyStrankyTyp = objValue.ToIntOrDefault();
                    break;
                case @"ID":
                    // ID can be changed by name here like any other column. SaveToDict writes ID
                    // only when its caller asks for it.
                    ID = objValue.ToIntOrDefault();
                    break;
                case @"JePlatceDPH":
                    JePlatceDPH = objValue.ToBoolOrDefault();
                    break;
                case @"LevySloupecEditableContentID":
                    LevySloupecEditableContentID = objValue.ToIntOrDefault();
                    break;
                case @"MaxImageHeight":
                    // Unlike the reference IDs, the image limits have no NULL form in SaveToDict,
                    // so a 0 set here is stored as 0.
                    MaxImageHeight = objValue.ToIntOrDefault();
                    break;
                case @"MaxImageWidth":
                    MaxImageWidth = objValue.ToIntOrDefault();
                    break;
                case @"NazevWebu":
                    // NazevWebu set by name still goes through its setter, so a string over 250
                    // characters is refused here as well.
                    NazevWebu = objValue as string;
                    break;
                case @"NepropagovatProduktyDoNadkategorii":
                    NepropagovatProduktyDoNadkategorii = objValue.ToBoolOrDefault();
                    break;
                case @"NovyProduktNejvyssiPriorita":
                    NovyProduktNejvyssiPriorita = objValue.ToBoolOrDefault();
                    break;
                case @"ObjednavkaEditableContentID":
                    ObjednavkaEditableContentID = objValue.ToIntOrDefault();
                    break;
                case @"ObjednavkaEmailKopie":
                    ObjednavkaEmailKopie = objValue as string;
                    break;
                case @"ObjednavkaEmailOdesilatel":
                    ObjednavkaEmailOdesilatel = objValue as string;
                    break;
                case @"ObjednavkaEmailSubject":
                    ObjednavkaEmailSubject = objValue as string;
                    break;
                case @"OdebratProdaneZboziZeSkladu":
                    OdebratProdaneZboziZeSkladu = objValue.ToBoolOrDefault();
                    break;
                case @"PageNeedLoginID":
                    PageNeedLoginID = objValue.ToIntOrDefault();
                    break;
                case @"PageNotFoundID":
                    PageNotFoundID = objValue.ToIntOrDefault();
                    break;
                case @"PageUnauthorizedAccessID":
                    PageUnauthorizedAccessID = objValue.ToIntOrDefault();
                    break;
                case @"PotvrzeniPlatbyMailFrom":
                    PotvrzeniPlatbyMailFrom = objValue as string;
                    break;
                case @"PotvrzeniPlatbyMailSubject":
                    PotvrzeniPlatbyMailSubject = objValue as string;
                    break;
                case @"PotvrzeniPlatbySablonaID":
                    PotvrzeniPlatbySablonaID = objValue.ToIntOrDefault();
                    break;
                case @"ProdavejJenSklad":
                    ProdavejJenSklad = objValue.ToBoolOrDefault();
                    break;
                case @"ProductsPerPage":
                    // ProductsPerPage set here replaces the starting value without any range
                    // check, so 0 or a negative number is kept.
                    ProductsPerPage = objValue.ToIntOrDefault();
                    break;
                case @"ProduktCopyNesmazeCode":
                    ProduktCopyNesmazeCode = objValue.ToBoolOrDefault();
                    break;
                case @"SablonaAkceContentID":
                    SablonaAkceContentID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaAkceID":
                    SablonaAkceID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaClanekContentID":
                    SablonaClanekContentID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaClanekID":
                    SablonaClanekID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaKategorieContentID":
                    SablonaKategorieContentID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaKategorieID":
                    SablonaKategorieID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaKosikContentID":
                    SablonaKosikContentID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaKosikID":
                    SablonaKosikID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaMailOdeslaniObjednavkyID":
                    SablonaMailOdeslaniObjednavkyID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaObjednavkaContentID":
                    SablonaObjednavkaContentID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaObjednavkaID":
                    SablonaObjednavkaID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaObjednavkaPoOdeslaniContentID":
                    SablonaObjednavkaPoOdeslaniContentID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaObjednavkaPoOdeslaniID":
                    SablonaObjednavkaPoOdeslaniID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaObjednavkaPotvrzeniContentID":
                    SablonaObjednavkaPotvrzeniContentID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaObjednavkaPotvrzeniID":
                    SablonaObjednavkaPotvrzeniID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaProduktContentID":
                    SablonaProduktContentID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaProduktID":
                    SablonaProduktID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaTitulniStranaContentID":
                    SablonaTitulniStranaContentID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaTitulniStranaID":
                    SablonaTitulniStranaID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaVyrobceContentID":
                    SablonaVyrobceContentID = objValue.ToIntOrDefault();
                    break;
                case @"SablonaVyrobceID":
                    SablonaVyrobceID = objValue.ToIntOrDefault();
                    break;
                case @"TitlePageID":
                    TitlePageID = objValue.ToIntOrDefault();
                    break;
                case @"TitleUrlID":
                    TitleUrlID = objValue.ToIntOrDefault();
                    break;
                case @"TitulniStranaEditableContentID":
                    TitulniStranaEditableContentID = objValue.ToIntOrDefault();
                    break;
                case @"TitulniStranaMetaDescription":
                    TitulniStranaMetaDescription = objValue as string;
                    break;
                case @"TitulniStranaTitle":
                    TitulniStranaTitle = objValue as string;
                    break;
                case @"UniqueBlock":
                    UniqueBlock = objValue.ToBoolOrDefault();
                    break;
                case @"VlastnostHmotnostProDopravuID":
                    VlastnostHmotnostProDopravuID = objValue.ToIntOrDefault();
                    break;
                case @"ZboziNazevComposition":
                    // This is the last case. A new column needs its own entry here and also in
                    // ReadFrom, SaveToDict, SqlToTextBuilder, SetImportValue, DATA_MEMBER_NAMES,
                    // IsEmptyRaw, CopyTo, EqualsDataEx and the export header, because each of them
                    // lists the columns by hand.
                    ZboziNazevComposition = objValue as string;
                    break;
            }
        }

        /// <summary>
        /// Entries are written with the dictionary indexer, so an existing key is overwritten
        /// without an error. Keys that this method does not set stay in the dictionary unchanged.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict[@"CislovatObjednavkyOd"] = CislovatObjednavkyOd;
            // A zero reference ID is stored as NULL, so 0 means "not set" in the database. Plain
            // numbers such as CislovatObjednavkyOd, ProductsPerPage and the image limits are
            // written as they are, including 0.
            dict[@"DefaultCountryID"] = DefaultCountryID.NullifyZero();
            // For example, a DefaultCurrencyID of 3 goes into the dictionary as 3, while 0 goes in
            // as the nullified form from NullifyZero.
            dict[@"DefaultCurrencyID"] = DefaultCurrencyID.NullifyZero();
            dict[@"DefaultCustomerGroupID"] = DefaultCustomerGroupID.NullifyZero();
            // This is also a plain number. Its 0 stays 0, while the ID columns on either side turn
            // 0 into NULL.
            dict[@"DefaultDorucovaciDobaKdyzNeniSkladem"] = DefaultDorucovaciDobaKdyzNeniSkladem;
            dict[@"DefaultLanguageID"] = DefaultLanguageID.NullifyZero();
            dict[@"DoNotAcceptStandardFormCalls"] = DoNotAcceptStandardFormCalls;
            // Strings are passed as they are, so a null field goes into the dictionary as null.
            dict[@"FakturaOdeslanaMailForm"] = FakturaOdeslanaMailForm;
            dict[@"FakturaOdeslanaMailSubject"] = FakturaOdeslanaMailSubject;
            dict[@"FakturaOdeslanaSablonaID"] = FakturaOdeslanaSablonaID.NullifyZero();
            dict[@"GoogleAnalyticsCode"] = GoogleAnalyticsCode;
            dict[@"GoogleMerchantNazevComposition"] = GoogleMerchantNazevComposition;
            dict[@"HeurekaCode"] = HeurekaCode;
            dict[@"HeurekaNazevComposition"] = HeurekaNazevComposition;
            dict[@"HlaskaNaVsechnyStrankyHTML"] = HlaskaNaVsechnyStrankyHTML;
            // The message type is written as an int without NullifyZero, so an enum value of 0 is
            // kept through a save.
            dict[@"HlaskaNaVsechnyStrankyTyp"] = HlaskaNaVsechnyStrankyTyp;
            // Flags are written as bool values, and false stays false instead of becoming NULL.
            dict[@"JePlatceDPH"] = JePlatceDPH;
            dict[@"LevySloupecEditableContentID"] = LevySloupecEditableContentID.NullifyZero();
            dict[@"MaxImageHeight"] = MaxImageHeight;
            dict[@"MaxImageWidth"] = MaxImageWidth;
            dict[@"NazevWebu"] = NazevWebu;
            dict[@"NepropagovatProduktyDoNadkategorii"] = NepropagovatProduktyDoNadkategorii;
            dict[@"NovyProduktNejvyssiPriorita"] = NovyProduktNejvyssiPriorita;
            dict[@"ObjednavkaEditableContentID"] = ObjednavkaEditableContentID.NullifyZero();
            dict[@"ObjednavkaEmailKopie"] = ObjednavkaEmailKopie;
            dict[@"ObjednavkaEmailOdesilatel"] = ObjednavkaEmailOdesilatel;
            dict[@"ObjednavkaEmailSubject"] = ObjednavkaEmailSubject;
            dict[@"OdebratProdaneZboziZeSkladu"] = OdebratProdaneZboziZeSkladu;
            // The three special-page references go through NullifyZero, so a record with no login,
            // not-found or unauthorized page stores NULL in those columns.
            dict[@"PageNeedLoginID"] = PageNeedLoginID.NullifyZero();
            dict[@"PageNotFoundID"] = PageNotFoundID.NullifyZero();
            dict[@"PageUnauthorizedAccessID"] = PageUnauthorizedAccessID.NullifyZero();
            dict[@"PotvrzeniPlatbyMailFrom"] = PotvrzeniPlatbyMailFrom;
            dict[@"PotvrzeniPlatbyMailSubject"] = PotvrzeniPlatbyMailSubject;
            dict[@"PotvrzeniPlatbySablonaID"] = PotvrzeniPlatbySablonaID.NullifyZero();
            dict[@"ProdavejJenSklad"] = ProdavejJenSklad;
            // ProductsPerPage is written as it is. A 0 here is a real stored 0 and is not treated
            // as unset.
            dict[@"ProductsPerPage"] = ProductsPerPage;
            dict[@"ProduktCopyNesmazeCode"] = ProduktCopyNesmazeCode;
            dict[@"SablonaAkceContentID"] = SablonaAkceContentID.NullifyZero();
            dict[@"SablonaAkceID"] = SablonaAkceID.NullifyZero();
            dict[@"SablonaClanekContentID"] = SablonaClanekContentID.NullifyZero();
            dict[@"SablonaClanekID"] = SablonaClanekID.NullifyZero();
            dict[@"SablonaKategorieContentID"] = SablonaKategorieContentID.NullifyZero();
            dict[@"SablonaKategorieID"] = SablonaKategorieID.NullifyZero();
            dict[@"SablonaKosikContentID"] = SablonaKosikContentID.NullifyZero();
            dict[@"SablonaKosikID"] = SablonaKosikID.NullifyZero();
            // The order-sent mail template has no Content partner, unlike the page templates
            // around it, and is nullified in the same way.
            dict[@"SablonaMailOdeslaniObjednavkyID"] = SablonaMailOdeslaniObjednavkyID.NullifyZero();
            dict[@"SablonaObjednavkaContentID"] = SablonaObjednavkaContentID.NullifyZero();
            dict[@"SablonaObjednavkaID"] = SablonaObjednavkaID.NullifyZero();
            dict[@"SablonaObjednavkaPoOdeslaniContentID"] = SablonaObjednavkaPoOdeslaniContentID.NullifyZero();
            dict[@"SablonaObjednavkaPoOdeslaniID"] = SablonaObjednavkaPoOdeslaniID.NullifyZero();
            dict[@"SablonaObjednavkaPotvrzeniContentID"] = SablonaObjednavkaPotvrzeniContentID.NullifyZero();
            dict[@"SablonaObjednavkaPotvrzeniID"] = SablonaObjednavkaPotvrzeniID.NullifyZero();
            dict[@"SablonaProduktContentID"] = SablonaProduktContentID.NullifyZero();
            dict[@"SablonaProduktID"] = SablonaProduktID.NullifyZero();
            dict[@"SablonaTitulniStranaContentID"] = SablonaTitulniStranaContentID.NullifyZero();
            dict[@"SablonaTitulniStranaID"] = SablonaTitulniStranaID.NullifyZero();
            dict[@"SablonaVyrobceContentID"] = SablonaVyrobceContentID.NullifyZero();
            dict[@"SablonaVyrobceID"] = SablonaVyrobceID.NullifyZero();
            dict[@"TitlePageID"] = TitlePageID.NullifyZero();
            // TitleUrlID is nullified like TitlePageID, so after CisteniTitlePage resets the page,
            // that column is saved as NULL.
            dict[@"TitleUrlID"] = TitleUrlID.NullifyZero();
            dict[@"TitulniStranaEditableContentID"] = TitulniStranaEditableContentID.NullifyZero();
            dict[@"TitulniStranaMetaDescription"] = TitulniStranaMetaDescription;
            dict[@"TitulniStranaTitle"] = TitulniStranaTitle;
            dict[@"UniqueBlock"] = UniqueBlock;
            dict[@"VlastnostHmotnostProDopravuID"] = VlastnostHmotnostProDopravuID.NullifyZero();
            dict[@"ZboziNazevComposition"] = ZboziNazevComposition;
            // ID is written only when the caller asks for it. Otherwise the database keeps or
            // assigns the row's own ID.
            if (bSaveID)
                dict[@"ID"] = ID;
        }

        /// <summary>
        /// Writes one row in exactly the column order of SqlToTextBuilderHeader. It reads the raw
        /// reader values, so NULL reference columns go to Utils as database nulls, not as 0.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            // The indexer returns the raw cell object, which is DBNull.Value for a NULL column.
            // The Add helpers get exactly what the database holds, without the properties or their
            // length checks. The method is static, so the export builds no NastaveniEshop objects.
            Utils.AddInt(rd["CislovatObjednavkyOd"], sb);
            Utils.AddInt(rd["DefaultCountryID"], sb);
            Utils.AddInt(rd["DefaultCurrencyID"], sb);
            Utils.AddInt(rd["DefaultCustomerGroupID"], sb);
            Utils.AddInt(rd["DefaultDorucovaciDobaKdyzNeniSkladem"], sb);
            Utils.AddInt(rd["DefaultLanguageID"], sb);
            // Each Add call is chosen to match how SetImportValue reads the same name back. Bools
            // are read with ToBoolOrDefault, strings with ToStringFromExport and ints with
            // ToIntOrDefault.
            Utils.AddBool(rd["DoNotAcceptStandardFormCalls"], sb);
            Utils.AddString(rd["FakturaOdeslanaMailForm"], sb);
            Utils.AddString(rd["FakturaOdeslanaMailSubject"], sb);
            Utils.AddInt(rd["FakturaOdeslanaSablonaID"], sb);
            Utils.AddString(rd["GoogleAnalyticsCode"], sb);
            Utils.AddString(rd["GoogleMerchantNazevComposition"], sb);
            Utils.AddString(rd["HeurekaCode"], sb);
            Utils.AddString(rd["HeurekaNazevComposition"], sb);
            Utils.AddString(rd["HlaskaNaVsechnyStrankyHTML"], sb);
            Utils.AddInt(rd["HlaskaNaVsechnyStrankyTyp"], sb);
            // ID is exported in its alphabetical place, and SetImportValue reads it back, so a
            // round trip through text carries the ID with the settings.
            Utils.AddInt(rd["ID"], sb);
            Utils.AddBool(rd["JePlatceDPH"], sb);
            Utils.AddInt(rd["LevySloupecEditableContentID"], sb);
            // The stored image limits are exported, not the raised Sure values, so an exported 0
            // stays 0.
            Utils.AddInt(rd["MaxImageHeight"], sb);
            Utils.AddInt(rd["MaxImageWidth"], sb);
            Utils.AddString(rd["NazevWebu"], sb);
            Utils.AddBool(rd["NepropagovatProduktyDoNadkategorii"], sb);
            Utils.AddBool(rd["NovyProduktNejvyssiPriorita"], sb);
            Utils.AddInt(rd["ObjednavkaEditableContentID"], sb);
            Utils.AddString(rd["ObjednavkaEmailKopie"], sb);
            Utils.AddString(rd["ObjednavkaEmailOdesilatel"], sb);
            Utils.AddString(rd["ObjednavkaEmailSubject"], sb);
            Utils.AddBool(rd["OdebratProdaneZboziZeSkladu"], sb);
            Utils.AddInt(rd["PageNeedLoginID"], sb);
            Utils.AddInt(rd["PageNotFoundID"], sb);
            Utils.AddInt(rd["PageUnauthorizedAccessID"], sb);
            Utils.AddString(rd["PotvrzeniPlatbyMailFrom"], sb);
            Utils.AddString(rd["PotvrzeniPlatbyMailSubject"], sb);
            Utils.AddInt(rd["PotvrzeniPlatbySablonaID"], sb);
            Utils.AddBool(rd["ProdavejJenSklad"], sb);
            Utils.AddInt(rd["ProductsPerPage"], sb);
            Utils.AddBool(rd["ProduktCopyNesmazeCode"], sb);
            Utils.AddInt(rd["SablonaAkceContentID"], sb);
            Utils.AddInt(rd["SablonaAkceID"], sb);
            Utils.AddInt(rd["SablonaClanekContentID"], sb);
            Utils.AddInt(rd["SablonaClanekID"], sb);
            Utils.AddInt(rd["SablonaKategorieContentID"], sb);
            Utils.AddInt(rd["SablonaKategorieID"], sb);
            Utils.AddInt(rd["SablonaKosikContentID"], sb);
            Utils.AddInt(rd["SablonaKosikID"], sb);
            Utils.AddInt(rd["SablonaMailOdeslaniObjednavkyID"], sb);
            Utils.AddInt(rd["SablonaObjednavkaContentID"], sb);
            Utils.AddInt(rd["SablonaObjednavkaID"], sb);
            Utils.AddInt(rd["SablonaObjednavkaPoOdeslaniContentID"], sb);
            Utils.AddInt(rd["SablonaObjednavkaPoOdeslaniID"], sb);
            Utils.AddInt(rd["SablonaObjednavkaPotvrzeniContentID"], sb);
            Utils.AddInt(rd["SablonaObjednavkaPotvrzeniID"], sb);
            Utils.AddInt(rd["SablonaProduktContentID"], sb);
            Utils.AddInt(rd["SablonaProduktID"], sb);
            Utils.AddInt(rd["SablonaTitulniStranaContentID"], sb);
            Utils.AddInt(rd["SablonaTitulniStranaID"], sb);
            Utils.AddInt(rd["SablonaVyrobceContentID"], sb);
            Utils.AddInt(rd["SablonaVyrobceID"], sb);
            Utils.AddInt(rd["TitlePageID"], sb);
            Utils.AddInt(rd["TitleUrlID"], sb);
            Utils.AddInt(rd["TitulniStranaEditableContentID"], sb);
            Utils.AddString(rd["TitulniStranaMetaDescription"], sb);
            Utils.AddString(rd["TitulniStranaTitle"], sb);
            Utils.AddBool(rd["UniqueBlock"], sb);
            Utils.AddInt(rd["VlastnostHmotnostProDopravuID"], sb);
            // This is the last field. The header constant ends with the same name, so every row
            // has one value for each header entry, in the same order.
            Utils.AddString(rd["ZboziNazevComposition"], sb);
        }

        /// <summary>
        /// Import counterpart of SqlToTextBuilder. Strings go through ToStringFromExport to undo
        /// the export encoding, and numbers and flags fall back to their defaults when they do not
        /// parse. Names not listed here are ignored without an error.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                // Values arrive as text. For example, "20" parses to 20, and text that does not
                // parse gives whatever ToIntOrDefault falls back to.
                case @"CislovatObjednavkyOd":
                    CislovatObjednavkyOd = strValue.ToIntOrDefault();
                    break;
                case @"DefaultCountryID":
                    DefaultCountryID = strValue.ToIntOrDefault();
                    break;
                case @"DefaultCurrencyID":
                    DefaultCurrencyID = strValue.ToIntOrDefault();
                    break;
                case @"DefaultCustomerGroupID":
                    DefaultCustomerGroupID = strValue.ToIntOrDefault();
                    break;
                case @"DefaultDorucovaciDobaKdyzNeniSkladem":
                    DefaultDorucovaciDobaKdyzNeniSkladem = strValue.ToIntOrDefault();
                    break;
                case @"DefaultLanguageID":
                    DefaultLanguageID = strValue.ToIntOrDefault();
                    break;
                case @"DoNotAcceptStandardFormCalls":
                    DoNotAcceptStandardFormCalls = strValue.ToBoolOrDefault();
                    break;
                case @"FakturaOdeslanaMailForm":
                    // The decoded text goes through the setter, so an export edited to go over 150
                    // characters is refused here.
                    FakturaOdeslanaMailForm = strValue.ToStringFromExport();
                    break;
                case @"FakturaOdeslanaMailSubject":
                    FakturaOdeslanaMailSubject = strValue.ToStringFromExport();
                    break;
                case @"FakturaOdeslanaSablonaID":
                    FakturaOdeslanaSablonaID = strValue.ToIntOrDefault();
                    break;
                case @"GoogleAnalyticsCode":
                    GoogleAnalyticsCode = strValue.ToStringFromExport();
                    break;
                case @"GoogleMerchantNazevComposition":
                    GoogleMerchantNazevComposition = strValue.ToStringFromExport();
                    break;
                case @"HeurekaCode":
                    HeurekaCode = strValue.ToStringFromExport();
                    break;
                case @"HeurekaNazevComposition":
                    HeurekaNazevComposition = strValue.ToStringFromExport();
                    break;
                case @"HlaskaNaVsechnyStrankyHTML":
                    // The HTML message has no limit, so a decoded text of any length is accepted.
                    HlaskaNaVsechnyStrankyHTML = strValue.ToStringFromExport();
                    break;
                case @"HlaskaNaVsechnyStrankyTyp":
                    HlaskaNaVsechnyStrankyTyp = strValue.ToIntOrDefault();
                    break;
                // An imported ID is taken over as it is, so a following save targets the row with
                // that ID.
                case @"ID":
                    ID = strValue.ToIntOrDefault();
                    break;
                case @"JePlatceDPH":
                    JePlatceDPH = strValue.ToBoolOrDefault();
                    break;
                case @"LevySloupecEditableContentID":
                    LevySloupecEditableContentID = strValue.ToIntOrDefault();
                    break;
                case @"MaxImageHeight":
                    MaxImageHeight = strValue.ToIntOrDefault();
                    break;
                case @"MaxImageWidth":
                    MaxImageWidth = strValue.ToIntOrDefault();
                    break;
                case @"NazevWebu":
                    NazevWebu = strValue.ToStringFromExport();
                    break;
                case @"NepropagovatProduktyDoNadkategorii":
                    NepropagovatProduktyDoNadkategorii = strValue.ToBoolOrDefault();
                    break;
                case @"NovyProduktNejvyssiPriorita":
                    NovyProduktNejvyssiPriorita = strValue.ToBoolOrDefault();
                    break;
                case @"ObjednavkaEditableContentID":
                    ObjednavkaEditableContentID = strValue.ToIntOrDefault();
                    break;
                case @"ObjednavkaEmailKopie":
                    ObjednavkaEmailKopie = strValue.ToStringFromExport();
                    break;
                case @"ObjednavkaEmailOdesilatel":
                    ObjednavkaEmailOdesilatel = strValue.ToStringFromExport();
                    break;
                case @"ObjednavkaEmailSubject":
                    ObjednavkaEmailSubject = strValue.ToStringFromExport();
                    break;
                case @"OdebratProdaneZboziZeSkladu":
                    OdebratProdaneZboziZeSkladu = strValue.ToBoolOrDefault();
                    break;
                case @"PageNeedLoginID":
                    PageNeedLoginID = strValue.ToIntOrDefault();
                    break;
                case @"PageNotFoundID":
                    PageNotFoundID = strValue.ToIntOrDefault();
                    break;
                case @"PageUnauthorizedAccessID":
                    PageUnauthorizedAccessID = strValue.ToIntOrDefault();
                    break;
                case @"PotvrzeniPlatbyMailFrom":
                    PotvrzeniPlatbyMailFrom = strValue.ToStringFromExport();
                    break;
                case @"PotvrzeniPlatbyMailSubject":
                    PotvrzeniPlatbyMailSubject = strValue.ToStringFromExport();
                    break;
                case @"PotvrzeniPlatbySablonaID":
                    PotvrzeniPlatbySablonaID = strValue.ToIntOrDefault();
                    break;
                case @"ProdavejJenSklad":
                    ProdavejJenSklad = strValue.ToBoolOrDefault();
                    break;
                case @"ProductsPerPage":
                    // ProductsPerPage is imported as a plain int. A 0 in the text stays 0 and is
                    // not replaced by the 20 that SetDefaults uses.
                    ProductsPerPage = strValue.ToIntOrDefault();
                    break;
                case @"ProduktCopyNesmazeCode":
                    ProduktCopyNesmazeCode = strValue.ToBoolOrDefault();
                    break;
                case @"SablonaAkceContentID":
                    SablonaAkceContentID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaAkceID":
                    SablonaAkceID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaClanekContentID":
                    SablonaClanekContentID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaClanekID":
                    SablonaClanekID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaKategorieContentID":
                    SablonaKategorieContentID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaKategorieID":
                    SablonaKategorieID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaKosikContentID":
                    SablonaKosikContentID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaKosikID":
                    SablonaKosikID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaMailOdeslaniObjednavkyID":
                    SablonaMailOdeslaniObjednavkyID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaObjednavkaContentID":
                    SablonaObjednavkaContentID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaObjednavkaID":
                    SablonaObjednavkaID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaObjednavkaPoOdeslaniContentID":
                    SablonaObjednavkaPoOdeslaniContentID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaObjednavkaPoOdeslaniID":
                    SablonaObjednavkaPoOdeslaniID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaObjednavkaPotvrzeniContentID":
                    SablonaObjednavkaPotvrzeniContentID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaObjednavkaPotvrzeniID":
                    SablonaObjednavkaPotvrzeniID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaProduktContentID":
                    SablonaProduktContentID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaProduktID":
                    SablonaProduktID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaTitulniStranaContentID":
                    SablonaTitulniStranaContentID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaTitulniStranaID":
                    SablonaTitulniStranaID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaVyrobceContentID":
                    SablonaVyrobceContentID = strValue.ToIntOrDefault();
                    break;
                case @"SablonaVyrobceID":
                    SablonaVyrobceID = strValue.ToIntOrDefault();
                    break;
                case @"TitlePageID":
                    TitlePageID = strValue.ToIntOrDefault();
                    break;
                case @"TitleUrlID":
                    TitleUrlID = strValue.ToIntOrDefault();
                    break;
                case @"TitulniStranaEditableContentID":
                    TitulniStranaEditableContentID = strValue.ToIntOrDefault();
                    break;
                case @"TitulniStranaMetaDescription":
                    TitulniStranaMetaDescription = strValue.ToStringFromExport();
                    break;
                case @"TitulniStranaTitle":
                    TitulniStranaTitle = strValue.ToStringFromExport();
                    break;
                case @"UniqueBlock":
                    UniqueBlock = strValue.ToBoolOrDefault();
                    break;
                case @"VlastnostHmotnostProDopravuID":
                    VlastnostHmotnostProDopravuID = strValue.ToIntOrDefault();
                    break;
                case @"ZboziNazevComposition":
                    // This is the last import case. A name with no case here, including a header
                    // column that was added only in other places, leaves the record unchanged.
                    ZboziNazevComposition = strValue.ToStringFromExport();
                    break;
            }
        }

        /// <summary>
        /// Returns the static array itself, not a copy, so every instance hands out the same array
        /// object.
        /// </summary>
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        /// <summary>
        /// Member names used by the base class. The list includes ID and follows the same
        /// alphabetical order as the export header.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[] {
            @"CislovatObjednavkyOd",
            @"DefaultCountryID",
            @"DefaultCurrencyID",
            @"DefaultCustomerGroupID",
            @"DefaultDorucovaciDobaKdyzNeniSkladem",
            @"DefaultLanguageID",
            @"DoNotAcceptStandardFormCalls",
            @"FakturaOdeslanaMailForm",
            @"FakturaOdeslanaMailSubject",
            @"FakturaOdeslanaSablonaID",
            @"GoogleAnalyticsCode",
            @"GoogleMerchantNazevComposition",
            @"HeurekaCode",
            @"HeurekaNazevComposition",
            @"HlaskaNaVsechnyStrankyHTML",
            @"HlaskaNaVsechnyStrankyTyp",
            @"ID",
            @"JePlatceDPH",
            @"LevySloupecEditableContentID",
            @"MaxImageHeight",
            @"MaxImageWidth",
            @"NazevWebu",
            @"NepropagovatProduktyDoNadkategorii",
            @"NovyProduktNejvyssiPriorita",
            @"ObjednavkaEditableContentID",
            @"ObjednavkaEmailKopie",
            @"ObjednavkaEmailOdesilatel",
            @"ObjednavkaEmailSubject",
            @"OdebratProdaneZboziZeSkladu",
            @"PageNeedLoginID",
            @"PageNotFoundID",
            @"PageUnauthorizedAccessID",
            @"PotvrzeniPlatbyMailFrom",
            @"PotvrzeniPlatbyMailSubject",
            @"PotvrzeniPlatbySablonaID",
            @"ProdavejJenSklad",
            @"ProductsPerPage",
            @"ProduktCopyNesmazeCode",
            @"SablonaAkceContentID",
            @"SablonaAkceID",
            @"SablonaClanekContentID",
            @"SablonaClanekID",
            @"SablonaKategorieContentID",
            @"SablonaKategorieID",
            @"SablonaKosikContentID",
            @"SablonaKosikID",
            @"SablonaMailOdeslaniObjednavkyID",
            @"SablonaObjednavkaContentID",
            @"SablonaObjednavkaID",
            @"SablonaObjednavkaPoOdeslaniContentID",
            @"SablonaObjednavkaPoOdeslaniID",
            @"SablonaObjednavkaPotvrzeniContentID",
            @"SablonaObjednavkaPotvrzeniID",
            @"SablonaProduktContentID",
            @"SablonaProduktID",
            @"SablonaTitulniStranaContentID",
            @"SablonaTitulniStranaID",
            @"SablonaVyrobceContentID",
            @"SablonaVyrobceID",
            @"TitlePageID",
            @"TitleUrlID",
            @"TitulniStranaEditableContentID",
            @"TitulniStranaMetaDescription",
            @"TitulniStranaTitle",
            @"UniqueBlock",
            @"VlastnostHmotnostProDopravuID",
            @"ZboziNazevComposition",
        };

        /// <summary>
        /// None of the auto-properties below checks a range, so negative numbers and IDs of rows
        /// that do not exist are kept as assigned.
        /// </summary>
        public virtual int CislovatObjednavkyOd { get; set; }

        /// <summary>
        /// DefaultCountryID, DefaultCurrencyID and DefaultLanguageID are the three IDs that CheckMe
        /// fills in when they are 0.
        /// </summary>
        public virtual int DefaultCountryID { get; set; }

        public virtual int DefaultCurrencyID { get; set; }

        /// <summary>
        /// DefaultCustomerGroupID is set by neither CheckMe nor SetDefaults, so on a new record it
        /// stays 0 and is saved as NULL.
        /// </summary>
        public virtual int DefaultCustomerGroupID { get; set; }

        public virtual int DefaultDorucovaciDobaKdyzNeniSkladem { get; set; }

        public virtual int DefaultLanguageID { get; set; }

        public virtual bool DoNotAcceptStandardFormCalls { get; set; }

        /// <summary>
        /// The length is checked before the field is assigned, so a value that is too long never
        /// replaces the current one.
        /// </summary>
        public virtual string FakturaOdeslanaMailForm { get { return _strFakturaOdeslanaMailForm; } set { Utils__.CheckLength(value, @"FakturaOdeslanaMailForm", FakturaOdeslanaMailForm_MaxLength); _strFakturaOdeslanaMailForm = value; } }

        /// <summary>
        /// Follows the same pattern as FakturaOdeslanaMailForm: the check runs on every assignment,
        /// including those made by ReadFrom and CopyTo.
        /// </summary>
        public virtual string FakturaOdeslanaMailSubject { get { return _strFakturaOdeslanaMailSubject; } set { Utils__.CheckLength(value, @"FakturaOdeslanaMailSubject", FakturaOdeslanaMailSubject_MaxLength); _strFakturaOdeslanaMailSubject = value; } }

        /// <summary>
        /// SetDefaults does not set this template, so a new record has no invoice-sent template
        /// until one is assigned.
        /// </summary>
        public virtual int FakturaOdeslanaSablonaID { get; set; }

        public virtual string GoogleAnalyticsCode { get { return _strGoogleAnalyticsCode; } set { Utils__.CheckLength(value, @"GoogleAnalyticsCode", GoogleAnalyticsCode_MaxLength); _strGoogleAnalyticsCode = value; } }

        /// <summary>
        /// An unlimited auto-property. Unlike the limited strings, it has no backing field declared
        /// in this class and no length check.
        /// </summary>
        public virtual string GoogleMerchantNazevComposition { get; set; }

        public virtual string HeurekaCode { get { return _strHeurekaCode; } set { Utils__.CheckLength(value, @"HeurekaCode", HeurekaCode_MaxLength); _strHeurekaCode = value; } }

        /// <summary>
        /// Like the other composition field, this text can be any length, and IsEmptyRaw and
        /// EqualsDataEx still include it.
        /// </summary>
        public virtual string HeurekaNazevComposition { get; set; }

        public virtual string HlaskaNaVsechnyStrankyHTML { get; set; }

        /// <summary>
        /// Stored as int so it fits the same int mapping as the other columns.
        /// EHlaskaNaVsechnyStrankyTyp gives the enum view of the same value.
        /// </summary>
        public virtual int HlaskaNaVsechnyStrankyTyp { get; set; }

        public virtual bool JePlatceDPH { get; set; }

        public virtual int LevySloupecEditableContentID { get; set; }

        /// <summary>
        /// This is the raw stored height. Read MaxImageHeightSure or MaxImageSize for the value
        /// with the minimum applied.
        /// </summary>
        public virtual int MaxImageHeight { get; set; }

        public virtual int MaxImageWidth { get; set; }

        public virtual string NazevWebu { get { return _strNazevWebu; } set { Utils__.CheckLength(value, @"NazevWebu", NazevWebu_MaxLength); _strNazevWebu = value; } }

        public virtual bool NepropagovatProduktyDoNadkategorii { get; set; }

        public virtual bool NovyProduktNejvyssiPriorita { get; set; }

        public virtual int ObjednavkaEditableContentID { get; set; }

        public virtual string ObjednavkaEmailKopie { get { return _strObjednavkaEmailKopie; } set { Utils__.CheckLength(value, @"ObjednavkaEmailKopie", ObjednavkaEmailKopie_MaxLength); _strObjednavkaEmailKopie = value; } }

        public virtual string ObjednavkaEmailOdesilatel { get { return _strObjednavkaEmailOdesilatel; } set { Utils__.CheckLength(value, @"ObjednavkaEmailOdesilatel", ObjednavkaEmailOdesilatel_MaxLength); _strObjednavkaEmailOdesilatel = value; } }

        public virtual string ObjednavkaEmailSubject { get { return _strObjednavkaEmailSubject; } set { Utils__.CheckLength(value, @"ObjednavkaEmailSubject", ObjednavkaEmailSubject_MaxLength); _strObjednavkaEmailSubject = value; } }

        public virtual bool OdebratProdaneZboziZeSkladu { get; set; }

        /// <summary>
        /// SetDefaults never sets the three special-page IDs, so on a new record each is 0 and is
        /// saved as NULL.
        /// </summary>
        public virtual int PageNeedLoginID { get; set; }

        public virtual int PageNotFoundID { get; set; }

        public virtual int PageUnauthorizedAccessID { get; set; }

        public virtual string PotvrzeniPlatbyMailFrom { get { return _strPotvrzeniPlatbyMailFrom; } set { Utils__.CheckLength(value, @"PotvrzeniPlatbyMailFrom", PotvrzeniPlatbyMailFrom_MaxLength); _strPotvrzeniPlatbyMailFrom = value; } }

        public virtual string PotvrzeniPlatbyMailSubject { get { return _strPotvrzeniPlatbyMailSubject; } set { Utils__.CheckLength(value, @"PotvrzeniPlatbyMailSubject", PotvrzeniPlatbyMailSubject_MaxLength); _strPotvrzeniPlatbyMailSubject = value; } }

        public virtual int PotvrzeniPlatbySablonaID { get; set; }

        public virtual bool ProdavejJenSklad { get; set; }

        /// <summary>
        /// SetDefaults gives this 20. A record loaded from the table keeps whatever is stored
        /// there, 0 included.
        /// </summary>
        public virtual int ProductsPerPage { get; set; }

        public virtual bool ProduktCopyNesmazeCode { get; set; }

        public virtual int SablonaAkceContentID { get; set; }

        public virtual int SablonaAkceID { get; set; }

        public virtual int SablonaClanekContentID { get; set; }

        public virtual int SablonaClanekID { get; set; }

        public virtual int SablonaKategorieContentID { get; set; }

        public virtual int SablonaKategorieID { get; set; }

        public virtual int SablonaKosikContentID { get; set; }

        public virtual int SablonaKosikID { get; set; }

        /// <summary>
        /// SetDefaults sets this from the mail template name. There is no outer template for it.
        /// </summary>
        public virtual int SablonaMailOdeslaniObjednavkyID { get; set; }

        public virtual int SablonaObjednavkaContentID { get; set; }

        public virtual int SablonaObjednavkaID { get; set; }

        public virtual int SablonaObjednavkaPoOdeslaniContentID { get; set; }

        public virtual int SablonaObjednavkaPoOdeslaniID { get; set; }

        public virtual int SablonaObjednavkaPotvrzeniContentID { get; set; }

        public virtual int SablonaObjednavkaPotvrzeniID { get; set; }

        public virtual int SablonaProduktContentID { get; set; }

        public virtual int SablonaProduktID { get; set; }

        public virtual int SablonaTitulniStranaContentID { get; set; }

        public virtual int SablonaTitulniStranaID { get; set; }

        public virtual int SablonaVyrobceContentID { get; set; }

        public virtual int SablonaVyrobceID { get; set; }

        /// <summary>
        /// UpdateUrl fills TitleUrlID from the page this ID points to, and CisteniTitlePage clears
        /// this ID when that page's URL no longer matches TitleUrl.
        /// </summary>
        public virtual int TitlePageID { get; set; }

        public virtual int TitleUrlID { get; set; }

        public virtual int TitulniStranaEditableContentID { get; set; }

        public virtual string TitulniStranaMetaDescription { get { return _strTitulniStranaMetaDescription; } set { Utils__.CheckLength(value, @"TitulniStranaMetaDescription", TitulniStranaMetaDescription_MaxLength); _strTitulniStranaMetaDescription = value; } }

        public virtual string TitulniStranaTitle { get { return _strTitulniStranaTitle; } set { Utils__.CheckLength(value, @"TitulniStranaTitle", TitulniStranaTitle_MaxLength); _strTitulniStranaTitle = value; } }

        /// <summary>
        /// SetDefaults sets UniqueBlock to true.
        /// </summary>
        public virtual bool UniqueBlock { get; set; }

        public virtual int VlastnostHmotnostProDopravuID { get; set; }

        public virtual string ZboziNazevComposition { get; set; }

        /// <summary>
        /// Each navigation property runs a lookup by ID on every read, and an ID with no matching
        /// row gives whatever SelectByID returns. Assigning null stores 0, which is saved as NULL.
        /// </summary>
        public virtual Country DefaultCountry { get { return DataSource.SelectByID<Country>(DefaultCountryID); } set { DefaultCountryID = value?.ID ?? 0; } }

        /// <summary>
        /// Like DefaultCountry, the setter stores value.ID. Assigning an object whose ID is still 0
        /// therefore leaves the reference unset.
        /// </summary>
        public virtual Currency DefaultCurrency { get { return DataSource.SelectByID<Currency>(DefaultCurrencyID); } set { DefaultCurrencyID = value?.ID ?? 0; } }

        public virtual CustomerGroup DefaultCustomerGroup { get { return DataSource.SelectByID<CustomerGroup>(DefaultCustomerGroupID); } set { DefaultCustomerGroupID = value?.ID ?? 0; } }

        public virtual Language DefaultLanguage { get { return DataSource.SelectByID<Language>(DefaultLanguageID); } set { DefaultLanguageID = value?.ID ?? 0; } }

        /// <summary>
        /// Every Sablona-typed property resolves through the same SelectByID&lt;Sablona&gt; lookup.
        /// Only the ID field each one reads and writes is different.
        /// </summary>
        public virtual Sablona FakturaOdeslanaSablona { get { return DataSource.SelectByID<Sablona>(FakturaOdeslanaSablonaID); } set { FakturaOdeslanaSablonaID = value?.ID ?? 0; } }

        public virtual EditableContent LevySloupecEditableContent { get { return DataSource.SelectByID<EditableContent>(LevySloupecEditableContentID); } set { LevySloupecEditableContentID = value?.ID ?? 0; } }

        public virtual EditableContent ObjednavkaEditableContent { get { return DataSource.SelectByID<EditableContent>(ObjednavkaEditableContentID); } set { ObjednavkaEditableContentID = value?.ID ?? 0; } }

        public virtual Page PageNeedLogin { get { return DataSource.SelectByID<Page>(PageNeedLoginID); } set { PageNeedLoginID = value?.ID ?? 0; } }

        public virtual Page PageNotFound { get { return DataSource.SelectByID<Page>(PageNotFoundID); } set { PageNotFoundID = value?.ID ?? 0; } }

        public virtual Page PageUnauthorizedAccess { get { return DataSource.SelectByID<Page>(PageUnauthorizedAccessID); } set { PageUnauthorizedAccessID = value?.ID ?? 0; } }

        public virtual Sablona PotvrzeniPlatbySablona { get { return DataSource.SelectByID<Sablona>(PotvrzeniPlatbySablonaID); } set { PotvrzeniPlatbySablonaID = value?.ID ?? 0; } }

        /// <summary>
        /// The outer and content template IDs both point at Sablona rows, so the Content variants
        /// return Sablona, not EditableContent.
        /// </summary>
        public virtual Sablona SablonaAkceContent { get { return DataSource.SelectByID<Sablona>(SablonaAkceContentID); } set { SablonaAkceContentID = value?.ID ?? 0; } }

        public virtual Sablona SablonaAkce { get { return DataSource.SelectByID<Sablona>(SablonaAkceID); } set { SablonaAkceID = value?.ID ?? 0; } }

        public virtual Sablona SablonaClanekContent { get { return DataSource.SelectByID<Sablona>(SablonaClanekContentID); } set { SablonaClanekContentID = value?.ID ?? 0; } }

        public virtual Sablona SablonaClanek { get { return DataSource.SelectByID<Sablona>(SablonaClanekID); } set { SablonaClanekID = value?.ID ?? 0; } }

        public virtual Sablona SablonaKategorieContent { get { return DataSource.SelectByID<Sablona>(SablonaKategorieContentID); } set { SablonaKategorieContentID = value?.ID ?? 0; } }

        public virtual Sablona SablonaKategorie { get { return DataSource.SelectByID<Sablona>(SablonaKategorieID); } set { SablonaKategorieID = value?.ID ?? 0; } }

        public virtual Sablona SablonaKosikContent { get { return DataSource.SelectByID<Sablona>(SablonaKosikContentID); } set { SablonaKosikContentID = value?.ID ?? 0; } }

        public virtual Sablona SablonaKosik { get { return DataSource.SelectByID<Sablona>(SablonaKosikID); } set { SablonaKosikID = value?.ID ?? 0; } }

        public virtual Sablona SablonaMailOdeslaniObjednavky { get { return DataSource.SelectByID<Sablona>(SablonaMailOdeslaniObjednavkyID); } set { SablonaMailOdeslaniObjednavkyID = value?.ID ?? 0; } }

        public virtual Sablona SablonaObjednavkaContent { get { return DataSource.SelectByID<Sablona>(SablonaObjednavkaContentID); } set { SablonaObjednavkaContentID = value?.ID ?? 0; } }

        public virtual Sablona SablonaObjednavka { get { return DataSource.SelectByID<Sablona>(SablonaObjednavkaID); } set { SablonaObjednavkaID = value?.ID ?? 0; } }

        public virtual Sablona SablonaObjednavkaPoOdeslaniContent { get { return DataSource.SelectByID<Sablona>(SablonaObjednavkaPoOdeslaniContentID); } set { SablonaObjednavkaPoOdeslaniContentID = value?.ID ?? 0; } }

        public virtual Sablona SablonaObjednavkaPoOdeslani { get { return DataSource.SelectByID<Sablona>(SablonaObjednavkaPoOdeslaniID); } set { SablonaObjednavkaPoOdeslaniID = value?.ID ?? 0; } }

        public virtual Sablona SablonaObjednavkaPotvrzeniContent { get { return DataSource.SelectByID<Sablona>(SablonaObjednavkaPotvrzeniContentID); } set { SablonaObjednavkaPotvrzeniContentID = value?.ID ?? 0; } }

        public virtual Sablona SablonaObjednavkaPotvrzeni { get { return DataSource.SelectByID<Sablona>(SablonaObjednavkaPotvrzeniID); } set { SablonaObjednavkaPotvrzeniID = value?.ID ?? 0; } }

        public virtual Sablona SablonaProduktContent { get { return DataSource.SelectByID<Sablona>(SablonaProduktContentID); } set { SablonaProduktContentID = value?.ID ?? 0; } }

        public virtual Sablona SablonaProdukt { get { return DataSource.SelectByID<Sablona>(SablonaProduktID); } set { SablonaProduktID = value?.ID ?? 0; } }

        public virtual Sablona SablonaTitulniStranaContent { get { return DataSource.SelectByID<Sablona>(SablonaTitulniStranaContentID); } set { SablonaTitulniStranaContentID = value?.ID ?? 0; } }

        public virtual Sablona SablonaTitulniStrana { get { return DataSource.SelectByID<Sablona>(SablonaTitulniStranaID); } set { SablonaTitulniStranaID = value?.ID ?? 0; } }

        public virtual Sablona SablonaVyrobceContent { get { return DataSource.SelectByID<Sablona>(SablonaVyrobceContentID); } set { SablonaVyrobceContentID = value?.ID ?? 0; } }

        public virtual Sablona SablonaVyrobce { get { return DataSource.SelectByID<Sablona>(SablonaVyrobceID); } set { SablonaVyrobceID = value?.ID ?? 0; } }

        /// <summary>
        /// UpdateUrl reads this page's Url, and CisteniTitlePage compares its UrlID with TitleUrl.
        /// </summary>
        public virtual Page TitlePage { get { return DataSource.SelectByID<Page>(TitlePageID); } set { TitlePageID = value?.ID ?? 0; } }

        /// <summary>
        /// Assigning a Url stores its ID. UpdateUrl relies on this to copy the title page's URL
        /// into TitleUrlID.
        /// </summary>
        public virtual Url TitleUrl { get { return DataSource.SelectByID<Url>(TitleUrlID); } set { TitleUrlID = value?.ID ?? 0; } }

        public virtual EditableContent TitulniStranaEditableContent { get { return DataSource.SelectByID<EditableContent>(TitulniStranaEditableContentID); } set { TitulniStranaEditableContentID = value?.ID ?? 0; } }

        /// <summary>
        /// The weight property reference is a Vlastnost row, resolved like the other navigation
        /// properties.
        /// </summary>
        public virtual Vlastnost VlastnostHmotnostProDopravu { get { return DataSource.SelectByID<Vlastnost>(VlastnostHmotnostProDopravuID); } set { VlastnostHmotnostProDopravuID = value?.ID ?? 0; } }

        /// <summary>
        /// ID is not part of this check, so a record with only an ID set still counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw { get { return CislovatObjednavkyOd.IsEmpty() && DefaultCountryID.IsEmpty() && DefaultCurrencyID.IsEmpty() && DefaultCustomerGroupID.IsEmpty() && DefaultDorucovaciDobaKdyzNeniSkladem.IsEmpty() && DefaultLanguageID.IsEmpty() && DoNotAcceptStandardFormCalls.IsEmpty() && FakturaOdeslanaMailForm.IsEmpty() && FakturaOdeslanaMailSubject.IsEmpty() && FakturaOdeslanaSablonaID.IsEmpty() && GoogleAnalyticsCode.IsEmpty() && GoogleMerchantNazevComposition.IsEmpty() && HeurekaCode.IsEmpty() && HeurekaNazevComposition.IsEmpty() && HlaskaNaVsechnyStrankyHTML.IsEmpty() && HlaskaNaVsechnyStrankyTyp.IsEmpty() && JePlatceDPH.IsEmpty() && LevySloupecEditableContentID.IsEmpty() && MaxImageHeight.IsEmpty() && MaxImageWidth.IsEmpty() && NazevWebu.IsEmpty() && NepropagovatProduktyDoNadkategorii.IsEmpty() && NovyProduktNejvyssiPriorita.IsEmpty() && ObjednavkaEditableContentID.IsEmpty() && ObjednavkaEmailKopie.IsEmpty() && ObjednavkaEmailOdesilatel.IsEmpty() && ObjednavkaEmailSubject.IsEmpty() && OdebratProdaneZboziZeSkladu.IsEmpty() && PageNeedLoginID.IsEmpty() && PageNotFoundID.IsEmpty() && PageUnauthorizedAccessID.IsEmpty() && PotvrzeniPlatbyMailFrom.IsEmpty() && PotvrzeniPlatbyMailSubject.IsEmpty() && PotvrzeniPlatbySablonaID.IsEmpty() && ProdavejJenSklad.IsEmpty() && ProductsPerPage.IsEmpty() && ProduktCopyNesmazeCode.IsEmpty() && SablonaAkceContentID.IsEmpty() && SablonaAkceID.IsEmpty() && SablonaClanekContentID.IsEmpty() && SablonaClanekID.IsEmpty() && SablonaKategorieContentID.IsEmpty() && SablonaKategorieID.IsEmpty() && SablonaKosikContentID.IsEmpty() && SablonaKosikID.IsEmpty() && SablonaMailOdeslaniObjednavkyID.IsEmpty() && SablonaObjednavkaContentID.IsEmpty() && SablonaObjednavkaID.IsEmpty() && SablonaObjednavkaPoOdeslaniContentID.IsEmpty() && SablonaObjednavkaPoOdeslaniID.IsEmpty() && SablonaObjednavkaPotvrzeniContentID.IsEmpty() && SablonaObjednavkaPotvrzeniID.IsEmpty() && SablonaProduktContentID.IsEmpty() && SablonaProduktID.IsEmpty() && SablonaTitulniStranaContentID.IsEmpty() && SablonaTitulniStranaID.IsEmpty() && SablonaVyrobceContentID.IsEmpty() && SablonaVyrobceID.IsEmpty() && TitlePageID.IsEmpty() && TitleUrlID.IsEmpty() && TitulniStranaEditableContentID.IsEmpty() && TitulniStranaMetaDescription.IsEmpty() && TitulniStranaTitle.IsEmpty() && UniqueBlock.IsEmpty() && VlastnostHmotnostProDopravuID.IsEmpty() && ZboziNazevComposition.IsEmpty(); } }

        /// <summary>
        /// CopyToEx runs first. The field assignments then copy everything including ID, so the
        /// target points at the same row. String setters re-check lengths on the target.
        /// </summary>
        public override void CopyTo(NastaveniEshop a)
        {
            // CopyToEx runs before the field assignments, so for any value that both set, the
            // assignment below is the one that stays.
            CopyToEx(a);
            // Values go through the target's setters, so a subclass that overrides one of these
            // virtual properties sees each assignment.
            a.CislovatObjednavkyOd = CislovatObjednavkyOd;
            a.DefaultCountryID = DefaultCountryID;
            a.DefaultCurrencyID = DefaultCurrencyID;
            a.DefaultCustomerGroupID = DefaultCustomerGroupID;
            a.DefaultDorucovaciDobaKdyzNeniSkladem = DefaultDorucovaciDobaKdyzNeniSkladem;
            a.DefaultLanguageID = DefaultLanguageID;
            a.DoNotAcceptStandardFormCalls = DoNotAcceptStandardFormCalls;
            a.FakturaOdeslanaMailForm = FakturaOdeslanaMailForm;
            a.FakturaOdeslanaMailSubject = FakturaOdeslanaMailSubject;
            a.FakturaOdeslanaSablonaID = FakturaOdeslanaSablonaID;
            a.GoogleAnalyticsCode = GoogleAnalyticsCode;
            a.GoogleMerchantNazevComposition = GoogleMerchantNazevComposition;
            a.HeurekaCode = HeurekaCode;
            a.HeurekaNazevComposition = HeurekaNazevComposition;
            a.HlaskaNaVsechnyStrankyHTML = HlaskaNaVsechnyStrankyHTML;
            a.HlaskaNaVsechnyStrankyTyp = HlaskaNaVsechnyStrankyTyp;
            a.ID = ID;
            a.JePlatceDPH = JePlatceDPH;
            a.LevySloupecEditableContentID = LevySloupecEditableContentID;
            a.MaxImageHeight = MaxImageHeight;
            a.MaxImageWidth = MaxImageWidth;
            a.NazevWebu = NazevWebu;
            a.NepropagovatProduktyDoNadkategorii = NepropagovatProduktyDoNadkategorii;
            a.NovyProduktNejvyssiPriorita = NovyProduktNejvyssiPriorita;
            a.ObjednavkaEditableContentID = ObjednavkaEditableContentID;
            a.ObjednavkaEmailKopie = ObjednavkaEmailKopie;
            a.ObjednavkaEmailOdesilatel = ObjednavkaEmailOdesilatel;
            a.ObjednavkaEmailSubject = ObjednavkaEmailSubject;
            a.OdebratProdaneZboziZeSkladu = OdebratProdaneZboziZeSkladu;
            a.PageNeedLoginID = PageNeedLoginID;
            a.PageNotFoundID = PageNotFoundID;
            a.PageUnauthorizedAccessID = PageUnauthorizedAccessID;
            a.PotvrzeniPlatbyMailFrom = PotvrzeniPlatbyMailFrom;
            a.PotvrzeniPlatbyMailSubject = PotvrzeniPlatbyMailSubject;
            a.PotvrzeniPlatbySablonaID = PotvrzeniPlatbySablonaID;
            a.ProdavejJenSklad = ProdavejJenSklad;
            a.ProductsPerPage = ProductsPerPage;
            a.ProduktCopyNesmazeCode = ProduktCopyNesmazeCode;
            a.SablonaAkceContentID = SablonaAkceContentID;
            a.SablonaAkceID = SablonaAkceID;
            a.SablonaClanekContentID = SablonaClanekContentID;
            a.SablonaClanekID = SablonaClanekID;
            a.SablonaKategorieContentID = SablonaKategorieContentID;
            a.SablonaKategorieID = SablonaKategorieID;
            a.SablonaKosikContentID = SablonaKosikContentID;
            a.SablonaKosikID = SablonaKosikID;
            a.SablonaMailOdeslaniObjednavkyID = SablonaMailOdeslaniObjednavkyID;
            a.SablonaObjednavkaContentID = SablonaObjednavkaContentID;
            a.SablonaObjednavkaID = SablonaObjednavkaID;
            a.SablonaObjednavkaPoOdeslaniContentID = SablonaObjednavkaPoOdeslaniContentID;
            a.SablonaObjednavkaPoOdeslaniID = SablonaObjednavkaPoOdeslaniID;
            a.SablonaObjednavkaPotvrzeniContentID = SablonaObjednavkaPotvrzeniContentID;
            a.SablonaObjednavkaPotvrzeniID = SablonaObjednavkaPotvrzeniID;
            a.SablonaProduktContentID = SablonaProduktContentID;
            a.SablonaProduktID = SablonaProduktID;
            a.SablonaTitulniStranaContentID = SablonaTitulniStranaContentID;
            a.SablonaTitulniStranaID = SablonaTitulniStranaID;
            a.SablonaVyrobceContentID = SablonaVyrobceContentID;
            a.SablonaVyrobceID = SablonaVyrobceID;
            a.TitlePageID = TitlePageID;
            a.TitleUrlID = TitleUrlID;
            a.TitulniStranaEditableContentID = TitulniStranaEditableContentID;
            a.TitulniStranaMetaDescription = TitulniStranaMetaDescription;
            a.TitulniStranaTitle = TitulniStranaTitle;
            a.UniqueBlock = UniqueBlock;
            a.VlastnostHmotnostProDopravuID = VlastnostHmotnostProDopravuID;
            // The navigation properties need no copying, because they are looked up from the
            // copied IDs on each read.
            a.ZboziNazevComposition = ZboziNazevComposition;
        }

        /// <summary>
        /// The typed Equals only forwards to EqualsDataEx, so the two never disagree.
        /// </summary>
        public override bool Equals(NastaveniEshop b) { return EqualsDataEx(b); }

        /// <summary>
        /// Compares every field including ID, so two records with equal settings but different rows
        /// are not equal. String fields are compared with EqualsNotNull.
        /// </summary>
        public override bool EqualsDataEx(NastaveniEshop b)
        {
            // A null argument returns false before any field is read, so passing null is allowed.
            if (b == null) return false;
            // The base comparison runs first, and when it fails none of the fields below are
            // checked.
            if (!EqualsEx(b)) return false;
            if (!(CislovatObjednavkyOd == b.CislovatObjednavkyOd)) return false;
            if (!(DefaultCountryID == b.DefaultCountryID)) return false;
            if (!(DefaultCurrencyID == b.DefaultCurrencyID)) return false;
            if (!(DefaultCustomerGroupID == b.DefaultCustomerGroupID)) return false;
            if (!(DefaultDorucovaciDobaKdyzNeniSkladem == b.DefaultDorucovaciDobaKdyzNeniSkladem)) return false;
            if (!(DefaultLanguageID == b.DefaultLanguageID)) return false;
            if (!(DoNotAcceptStandardFormCalls == b.DoNotAcceptStandardFormCalls)) return false;
            // String fields use EqualsNotNull instead of ==, so that helper decides how null
            // compares with an empty string.
            if (!FakturaOdeslanaMailForm.EqualsNotNull(b.FakturaOdeslanaMailForm)) return false;
            if (!FakturaOdeslanaMailSubject.EqualsNotNull(b.FakturaOdeslanaMailSubject)) return false;
            if (!(FakturaOdeslanaSablonaID == b.FakturaOdeslanaSablonaID)) return false;
            if (!GoogleAnalyticsCode.EqualsNotNull(b.GoogleAnalyticsCode)) return false;
            if (!GoogleMerchantNazevComposition.EqualsNotNull(b.GoogleMerchantNazevComposition)) return false;
            if (!HeurekaCode.EqualsNotNull(b.HeurekaCode)) return false;
            if (!HeurekaNazevComposition.EqualsNotNull(b.HeurekaNazevComposition)) return false;
            if (!HlaskaNaVsechnyStrankyHTML.EqualsNotNull(b.HlaskaNaVsechnyStrankyHTML)) return false;
            if (!(HlaskaNaVsechnyStrankyTyp == b.HlaskaNaVsechnyStrankyTyp)) return false;
            // A copy made by CopyTo matches here, because CopyTo copies ID as well.
            if (!(ID == b.ID)) return false;
            if (!(JePlatceDPH == b.JePlatceDPH)) return false;
            if (!(LevySloupecEditableContentID == b.LevySloupecEditableContentID)) return false;
            if (!(MaxImageHeight == b.MaxImageHeight)) return false;
            if (!(MaxImageWidth == b.MaxImageWidth)) return false;
            if (!NazevWebu.EqualsNotNull(b.NazevWebu)) return false;
            if (!(NepropagovatProduktyDoNadkategorii == b.NepropagovatProduktyDoNadkategorii)) return false;
            if (!(NovyProduktNejvyssiPriorita == b.NovyProduktNejvyssiPriorita)) return false;
            if (!(ObjednavkaEditableContentID == b.ObjednavkaEditableContentID)) return false;
            if (!ObjednavkaEmailKopie.EqualsNotNull(b.ObjednavkaEmailKopie)) return false;
            if (!ObjednavkaEmailOdesilatel.EqualsNotNull(b.ObjednavkaEmailOdesilatel)) return false;
            if (!ObjednavkaEmailSubject.EqualsNotNull(b.ObjednavkaEmailSubject)) return false;
            if (!(OdebratProdaneZboziZeSkladu == b.OdebratProdaneZboziZeSkladu)) return false;
            if (!(PageNeedLoginID == b.PageNeedLoginID)) return false;
            if (!(PageNotFoundID == b.PageNotFoundID)) return false;
            if (!(PageUnauthorizedAccessID == b.PageUnauthorizedAccessID)) return false;
            if (!PotvrzeniPlatbyMailFrom.EqualsNotNull(b.PotvrzeniPlatbyMailFrom)) return false;
            if (!PotvrzeniPlatbyMailSubject.EqualsNotNull(b.PotvrzeniPlatbyMailSubject)) return false;
            if (!(PotvrzeniPlatbySablonaID == b.PotvrzeniPlatbySablonaID)) return false;
            if (!(ProdavejJenSklad == b.ProdavejJenSklad)) return false;
            if (!(ProductsPerPage == b.ProductsPerPage)) return false;
            if (!(ProduktCopyNesmazeCode == b.ProduktCopyNesmazeCode)) return false;
            if (!(SablonaAkceContentID == b.SablonaAkceContentID)) return false;
            if (!(SablonaAkceID == b.SablonaAkceID)) return false;
            if (!(SablonaClanekContentID == b.SablonaClanekContentID)) return false;
            if (!(SablonaClanekID == b.SablonaClanekID)) return false;
            if (!(SablonaKategorieContentID == b.SablonaKategorieContentID)) return false;
            if (!(SablonaKategorieID == b.SablonaKategorieID)) return false;
            if (!(SablonaKosikContentID == b.SablonaKosikContentID)) return false;
            if (!(SablonaKosikID == b.SablonaKosikID)) return false;
            if (!(SablonaMailOdeslaniObjednavkyID == b.SablonaMailOdeslaniObjednavkyID)) return false;
            if (!(SablonaObjednavkaContentID == b.SablonaObjednavkaContentID)) return false;
            if (!(SablonaObjednavkaID == b.SablonaObjednavkaID)) return false;
            if (!(SablonaObjednavkaPoOdeslaniContentID == b.SablonaObjednavkaPoOdeslaniContentID)) return false;
            if (!(SablonaObjednavkaPoOdeslaniID == b.SablonaObjednavkaPoOdeslaniID)) return false;
            if (!(SablonaObjednavkaPotvrzeniContentID == b.SablonaObjednavkaPotvrzeniContentID)) return false;
            if (!(SablonaObjednavkaPotvrzeniID == b.SablonaObjednavkaPotvrzeniID)) return false;
            if (!(SablonaProduktContentID == b.SablonaProduktContentID)) return false;
            if (!(SablonaProduktID == b.SablonaProduktID)) return false;
            if (!(SablonaTitulniStranaContentID == b.SablonaTitulniStranaContentID)) return false;
            if (!(SablonaTitulniStranaID == b.SablonaTitulniStranaID)) return false;
            if (!(SablonaVyrobceContentID == b.SablonaVyrobceContentID)) return false;
            if (!(SablonaVyrobceID == b.SablonaVyrobceID)) return false;
            if (!(TitlePageID == b.TitlePageID)) return false;
            if (!(TitleUrlID == b.TitleUrlID)) return false;
            if (!(TitulniStranaEditableContentID == b.TitulniStranaEditableContentID)) return false;
            if (!TitulniStranaMetaDescription.EqualsNotNull(b.TitulniStranaMetaDescription)) return false;
            if (!TitulniStranaTitle.EqualsNotNull(b.TitulniStranaTitle)) return false;
            if (!(UniqueBlock == b.UniqueBlock)) return false;
            if (!(VlastnostHmotnostProDopravuID == b.VlastnostHmotnostProDopravuID)) return false;
            if (!ZboziNazevComposition.EqualsNotNull(b.ZboziNazevComposition)) return false;
            // Reached only when every comparison above has matched.
            return true;
        }

        /// <summary>
        /// Runs CorrectForSSL over every stored template and returns the result of
        /// CorrectAllContents.
        /// </summary>
        public int SSLVycistiSablonyBasic()
        {
            // CorrectForSSL is passed as a method group, which C# turns into a delegate bound to
            // this instance. The rewrite reads only the static table, not any field of this
            // record.
            return Sablona.CorrectAllContents(CorrectForSSL, DataSource);
        }

        /// <summary>
        /// Same rewrite as for templates, applied to all stored editable contents.
        /// </summary>
        public int SSLVycistiEditableContentsBasic()
        {
            // Each call builds a new delegate to the same CorrectForSSL. This method and
            // SSLVycistiSablonyBasic are separate, and neither one calls the other.
            return EditableContent.CorrectAllContents(CorrectForSSL, DataSource);
        }

        /// <summary>
        /// Content rewriter passed to the CorrectAllContents helpers. It only swaps the fixed
        /// fragments in ArrCorrectSSL and leaves all other text as it is.
        /// </summary>
        private string CorrectForSSL(string strData)
        {
            // Each pair is applied to the output of the previous pair, so entries can affect each
            // other. Every occurrence of a key is replaced, not just the first one.
            foreach (var pair in ArrCorrectSSL)
                strData = strData.ReplaceSafe(pair.Key, pair.Value);
            // Returns the string after the last pair. When no key occurs in it, the result equals
            // the input.
            return strData;
        }

        /// <summary>
        /// Static and get-only, so the table is built once for the type and shared by every
        /// instance. Most entries only drop the leading http: of a link, which leaves a
        /// scheme-relative link that follows the scheme of its page. A few also point to another
        /// host or turn an absolute form address into a site-relative path. The second key is the
        /// first key without its http: prefix. If it ran first, it would rewrite the end of the
        /// first key's text and leave http: in front of the result.
        /// </summary>
        private static SafeDictionary<string, string> ArrCorrectSSL { get; } = new SafeDictionary<string, string>()
        {
            ["http://www.vendor.example/~SpecFiles~/"] = "//www.sitehost.example/~SpecFiles~/",
            ["//www.vendor.example/~SpecFiles~/"] = "//www.sitehost.example/~SpecFiles~/",
            ["http://maps.google.com/"] = "//maps.google.com/",
            ["http://c1.navrcholu.cz/"] = "//c1.navrcholu.cz/",
            ["http://global.storefront.example/css/global-eshop.css"] = "//www.sitehost.example/Global/css/global-eshop.css",
            ["http://www.vendor.example/connector/formaccept.aspx"] = "/formaccept.aspx",
            ["http://toplist.cz/"] = "//toplist.cz/",
            ["http://maps.google.cz/"] = "//maps.google.cz/",
            ["http://files.netorg.cz/"] = "//files.netorg.cz/",
            ["http://ajax.googleapis.com/"] = "//ajax.googleapis.com/",
            ["http://www.youtube.com/"] = "//www.youtube.com/",
            ["http://code.jquery.com/"] = "//code.jquery.com/",
            ["http://www.googleadservices.com/"] = "//www.googleadservices.com/",
            ["http://c180.affilbox.cz/"] = "//c180.affilbox.cz/",
            ["http://www.affilbox.cz/"] = "//www.affilbox.cz/",
            ["http://c.imedia.cz/"] = "//c.imedia.cz/",
            ["http://www.free-easy-counters.com/"] = "//www.free-easy-counters.com/",
        };

        /// <summary>
        /// Fixed templates are looked up by name on each read and are not stored in this record.
        /// The outer template of each customer and admin page is always the one named "default".
        /// </summary>
        public virtual Sablona CustomerNew_SablonaVnejsi { get { return Sablona.FindByNazev(@"default", DataSource); } }

        /// <summary>
        /// Each fixed template is looked up by name on every read. If the stored template is
        /// renamed, this property returns whatever FindByNazev gives for a name it does not find.
        /// </summary>
        public virtual Sablona CustomerNew_SablonaVnitrni { get { return Sablona.FindByNazev("customer-new", DataSource); } }

        public virtual Sablona CustomerLogin_SablonaVnejsi { get { return Sablona.FindByNazev(@"default", DataSource); } }

        public virtual Sablona CustomerLogin_SablonaVnitrni { get { return Sablona.FindByNazev("customer-login", DataSource); } }

        public virtual Sablona CustomerForgotPwd_SablonaVnejsi { get { return Sablona.FindByNazev(@"default", DataSource); } }

        public virtual Sablona CustomerForgotPwd_SablonaVnitrni { get { return Sablona.FindByNazev("customer-forgot-pwd", DataSource); } }

        public virtual Sablona CustomerRenewPwd_SablonaVnejsi { get { return Sablona.FindByNazev(@"default", DataSource); } }

        public virtual Sablona CustomerRenewPwd_SablonaVnitrni { get { return Sablona.FindByNazev("customer-renew-pwd", DataSource); } }

        public virtual Sablona AdminConfirmUser_SablonaVnejsi { get { return Sablona.FindByNazev(@"default", DataSource); } }

        public virtual Sablona AdminConfirmUser_SablonaVnitrni { get { return Sablona.FindByNazev("admin-confirm-user", DataSource); } }

        public virtual Sablona ProductSearch_SablonaVnejsi { get { return Sablona.FindByNazev(@"default", DataSource); } }

        /// <summary>
        /// The product search inner template is found under the name ProductSearch, written in a
        /// different style from the other names. Renaming that stored template means changing this
        /// literal too.
        /// </summary>
        public virtual Sablona ProductSearch_SablonaVnitrni { get { return Sablona.FindByNazev("ProductSearch", DataSource); } }

        /// <summary>
        /// Order print uses only the template named "TiskObjednavka".
        /// </summary>
        public virtual Sablona TiskObjednavky_Sablona { get { return Sablona.FindByNazev("TiskObjednavka", DataSource); } }

        /// <summary>
        /// The size is never smaller than 1024 x 768, because both parts go through the "Sure"
        /// getters. Reading it can therefore change MaxImageWidth and MaxImageHeight.
        /// </summary>
        public Size MaxImageSize { get { return new Size(MaxImageWidthSure, MaxImageHeightSure); } }

        /// <summary>
        /// Width part of MaxImageSize, with 1024 as its floor.
        /// </summary>
        public int MaxImageWidthSure
        {
            get
            {
                // Reading this property also writes the stored value. Any width below 1024,
                // including 0 and negative values, is raised to 1024 on this instance. For
                // example, 800 becomes 1024 and 1600 stays 1600. After that read, the record
                // differs from the database copy in EqualsDataEx and IsEmptyRaw, and a later
                // Update saves the raised value.
                if (MaxImageWidth < 1024) MaxImageWidth = 1024;
                // Returns the value after any raise, so the caller and the stored field agree
                // after this read.
                return MaxImageWidth;
            }
        }

        /// <summary>
        /// Height part of MaxImageSize, with 768 as its floor. C# evaluates constructor arguments
        /// from left to right, so MaxImageSize reads the width first and then the height.
        /// </summary>
        public int MaxImageHeightSure
        {
            get
            {
                // Like the width, the stored height is raised to at least 768 when this property
                // is read. For example, 0 becomes 768 and 900 stays 900. The raised value is saved
                // by the next Update.
                if (MaxImageHeight < 768) MaxImageHeight = 768;
                // Returns the height after any raise. For example, a stored 500 comes back as 768,
                // and the field now holds 768.
                return MaxImageHeight;
            }
        }

        /// <summary>
        /// Returns the settings record. When several rows exist, only the first one SelectAll
        /// yields is used and the others are ignored. On an empty table it creates a row with
        /// defaults and inserts it, so the first call writes to the database.
        /// </summary>
        public static NastaveniEshop GetMe(IDataManager dataSource)
        {
            // ToArray loads every row of the table before the first one is taken.
            var arr = dataSource.SelectAll<NastaveniEshop>().ToArray();

            // When a row exists it is returned as loaded, without SetDefaults and without any
            // check of its IDs.
            if (arr.Length > 0)
                return arr[0];

            // The new record uses the same data source that GetID inside SetDefaults uses for its
            // template lookups.
            var a = new NastaveniEshop(dataSource);
            // Defaults must be set before Insert so the new row is written with the template IDs
            // already filled in.
            a.SetDefaults();
            // Insert also notifies DataSource.Status, so the first call writes the row and sends
            // an update notification.
            a.Insert();

            return a;
        }

        /// <summary>
        /// Typed view of HlaskaNaVsechnyStrankyTyp. It casts without checking, so any stored int
        /// becomes an enum value even if no named member matches it.
        /// </summary>
        public EHlaskaNaVsechnyStrankyTyp EHlaskaNaVsechnyStrankyTyp { get { return (EHlaskaNaVsechnyStrankyTyp)HlaskaNaVsechnyStrankyTyp; } set { HlaskaNaVsechnyStrankyTyp = (int)value; } }

        /// <summary>
        /// Returns this same instance, not a copy.
        /// </summary>
        public NastaveniEshop DataEx { get { return this; } }

        /// <summary>
        /// The data source goes to the base class. Every lookup in this class, from the navigation
        /// properties to GetID, goes through the DataSource property.
        /// </summary>
        public NastaveniEshop(IDataManager dataSource)
            : base(dataSource)
        {
        }

        /// <summary>
        /// Takes the URL from the title page only when no URL is stored yet and a title page is
        /// set. An existing TitleUrlID is never overwritten here. UpdateSmart is called only when a
        /// value was actually assigned.
        /// </summary>
        public void UpdateUrl()
        {
            // Example: TitleUrlID 0 with TitlePageID 12 enters the block. TitleUrlID 7 skips it
            // whatever the page is, and so does TitlePageID 0.
            if (TitleUrlID == 0 && TitlePageID != 0)
            {
                // TitlePage is read from the database on this access. Assigning TitleUrl stores
                // that URL's ID, or 0 when the page has no URL.
                TitleUrl = TitlePage.Url;
                // UpdateSmart is reached only after TitleUrl has been assigned in this block, so a
                // call that changes nothing does not save.
                UpdateSmart();
            }
        }

        /// <summary>
        /// Insert and Update notify DataSource.Status after the raw write, so anything watching the
        /// status sees the new values. Delete does not send this notification.
        /// </summary>
        public override void Insert()
        {
            // The raw insert comes first. If InsertRaw throws, the notification line is never
            // reached.
            DataSource.InsertRaw(this);
            DataSource.Status.NotifyUpdate(this);
        }

        public override void Update()
        {
            // Same order as Insert: write first, then notify, and no notification if UpdateRaw
            // throws.
            DataSource.UpdateRaw(this);
            DataSource.Status.NotifyUpdate(this);
        }

        /// <summary>
        /// Removes the row without a status notification, unlike Insert and Update.
        /// </summary>
        public override void Delete()
            => DataSource.DeleteRaw(this);

        /// <summary>
        /// Only the listed fields are set. Other references stay 0 and are saved as NULL. The page
        /// templates share the "default" outer template, and each has its own content template. Any
        /// name that is not found gives 0.
        /// </summary>
        public void SetDefaults()
        {
            // These flags and the page size are the starting values for a new record.
            JePlatceDPH        = true;
            // JePlatceDPH and UniqueBlock start as true. Every other flag keeps the bool default,
            // false.
            UniqueBlock        = true;
            // ID 0 marks the record as not yet stored, so Insert creates a new row instead of
            // targeting an existing one.
            ID                 = 0;
            // ProductsPerPage starts at 20. The image limits stay 0 here and are raised only when
            // the Sure getters are read.
            ProductsPerPage    = 20;
            
            // Each GetID call runs its own query, so the name default is looked up seven times
            // here, once per page template. Example: if default exists but contents/kosik does
            // not, SablonaKosikID gets the ID of default and SablonaKosikContentID stays 0, which
            // is saved as NULL.
            SablonaTitulniStranaID          = GetID(@"default");
            SablonaTitulniStranaContentID   = GetID(@"contents/titulni-strana");
            SablonaKategorieID              = GetID(@"default");
            SablonaKategorieContentID       = GetID(@"contents/katalog");
            SablonaProduktID                = GetID(@"default");
            SablonaProduktContentID         = GetID(@"contents/produkt-detail");
            SablonaKosikID                  = GetID(@"default");
            SablonaKosikContentID           = GetID(@"contents/kosik");
            SablonaObjednavkaID             = GetID(@"default");
            SablonaObjednavkaContentID      = GetID(@"contents/objednavka");
            SablonaObjednavkaPotvrzeniID    = GetID(@"default");
            SablonaObjednavkaPotvrzeniContentID = GetID(@"contents/objednavka-potvrzeni");
            SablonaObjednavkaPoOdeslaniID       = GetID(@"default");
            SablonaObjednavkaPoOdeslaniContentID = GetID(@"contents/objednavka-odeslana");
            // The mail template is a single ID with no outer template. A missing mail template
            // leaves it at 0, like the others.
            SablonaMailOdeslaniObjednavkyID = GetID(@"mail/odeslani-objednavky");
        }

        /// <summary>
        /// Clears the title page when it no longer points at the stored title URL. TitleUrl is
        /// kept, and TitlePageID is the value reset. Nothing happens if either ID does not resolve
        /// to a row, including when it is 0.
        /// </summary>
        public void CisteniTitlePage()
        {
            // Both are resolved once here, because each property access runs a new lookup.
            var tp = TitlePage;
            var tu = TitleUrl;

            // Example: a title page with UrlID 5 and a TitleUrl with ID 7 do not match, so
            // TitlePageID is reset. With both at 7 the method does nothing.
            if (tp != null && tu != null)
                if (tp.UrlID != tu.ID)
                {
                    // After this reset UpdateUrl takes no URL from a page any more, because its
                    // condition needs a nonzero TitlePageID.
                    TitlePageID = 0;
                    // UpdateSmart runs only in this branch, so a matching pair causes no write.
                    UpdateSmart();
                }
        }

        public void Cisteni()
        {
            if (PageNotFoundID != 0) return;

            var ok = Sablona.MostUsedPageSablona(DataSource);
            if (ok == null) return;
        }

        /// <summary>
        /// Fills in missing default currency, language and country on the status settings object.
        /// This is a separate instance from one loaded by GetMe. Each branch runs only when its ID
        /// is 0. Each first makes sure the lists exist, so the code being searched for is present.
        /// The record is written once at the end, and only if something changed.
        /// </summary>
        public static void CheckMe(IDataManager dataSource)
        {
            // Starts false. Any of the three branches sets it to true, and it is read once at the
            // end.
            bool bZmena = false;
            // This works on the settings instance held by Status, not on a fresh read.
            var me = dataSource.Status.Nastaveni;

            // Example: on a new installation all three IDs are 0, so all three branches run, each
            // list is checked and searched once, and Update runs once.
            if (me.DefaultCurrencyID == 0)
            {
                // This must run before FindByCode, because the currency list may still be empty on
                // a new installation.
                dataSource.Status.CheckCurrencies();
                // The currency with code CZK is looked up, and its ID becomes the default
                // currency.
                var ok = Currency.FindByCode(@"CZK", dataSource);
                me.DefaultCurrencyID = ok.ID;
                bZmena = true;
            }

            if (me.DefaultLanguageID == 0)
            {
                // Languages are checked before the cz lookup, for the same reason as currencies.
                dataSource.Status.CheckLanguages();
                // The language code is lower-case cz and the country code below is upper-case CZ.
                // Each is passed to its own FindByCode exactly as written.
                var ok = Language.FindByCode(@"cz", dataSource);
                me.DefaultLanguageID = ok.ID;
                bZmena = true;
            }

            if (me.DefaultCountryID == 0)
            {
                // Countries follow the same order: check the list first, then find the code.
                dataSource.Status.CheckCountries();
                var ok = Country.FindByCode("CZ", dataSource);
                me.DefaultCountryID = ok.ID;
                bZmena = true;
            }

            // Skipping Update when nothing changed keeps repeated calls free of writes and update
            // notifications.
            if (bZmena)
                me.Update();
        }

        /// <summary>
        /// Looks up a template by its exact Nazev. It returns 0 when no template has that name, and
        /// SaveToDict writes that 0 as NULL. When several templates share the name, the first one
        /// returned wins.
        /// </summary>
        private int GetID(string strSablonaNazev)
        {
            // The query filters the Nazev column on the given name. The lambda passes the Nazev
            // member to SelectWhereArray together with the column name.
            var docLocal = DataSource.SelectWhereArray<Sablona, string>("Nazev", strSablonaNazev, t => t.Nazev);

            // No match returns 0, which SetDefaults assigns directly to the template ID.
            if (docLocal.Length == 0) return 0;

            return docLocal[0].ID;
        }
    }
}
