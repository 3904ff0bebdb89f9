/*
 * Maps one row of the Sablony table to an object, and keeps each row's text body apart from the
 * row in file data that the data source stores under the same ID. ReadFrom, SetValue,
 * SetImportValue and SaveToDict move the five columns in and out, while the Data property loads
 * the body lazily and SaveData writes it after Insert or Update. The strData and bLoaded fields
 * are shared by Data, LoadData, SaveData, CopyToEx and EqualsEx, and bLoaded decides whether a
 * body is read or written at all. The many Kids_ properties query rows that point at this
 * template, and Delete uses some of them to refuse deletion. Static helpers look templates up by
 * name or type, rewrite every body, and pick the template used by the most pages.
 */
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Windows.Forms;
using ME.EShop.Common;
using ME.EShop.DataEx;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Editable record whose columns live in the database row and whose body lives in separate file
    /// data; both parts must be handled for a full load or save.
    /// </summary>
    public class Sablona : BaseDataObjectEx<Sablona>, IComboReferenced, FentaNex.Sys.IHasID
    {
        /// <summary>
        /// Used for DBTableName and as the key for the file write-time lookup.
        /// </summary>
        public const string TABLE_NAME = "Sablony";
        /// <summary>
        /// Key under which LoadData and SaveData read and write the body file data, together with
        /// ID.
        /// </summary>
        private const string strIdent = "Sablony";

        public override string DBTableName { get { return TABLE_NAME; } }

        /// <summary>
        /// Fills only the five columns; the body is not read here, so bLoaded stays as it was and
        /// Data is fetched on first access. ReadFromFinish is called after all fields are set.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            RelativeURL = rd.GetString("RelativeURL");
            TiskovaVerzeID = rd.GetInt32("TiskovaVerzeID");
            TypSablonyID = rd.GetInt32("TypSablonyID");
            ReadFromFinish();
        }

        /// <summary>
        /// Unknown names are ignored without error. Integer fields use ToIntOrDefault with 0, so a
        /// null or unconvertible value becomes 0, the value this class treats as "no reference";
        /// string fields use "as string", so any non-string value becomes null.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ID": ID = objValue.ToIntOrDefault(0); break;
                case "Nazev": Nazev = objValue as string; break;
                case "RelativeURL": RelativeURL = objValue as string; break;
                case "TiskovaVerzeID": TiskovaVerzeID = objValue.ToIntOrDefault(0); break;
                case "TypSablonyID": TypSablonyID = objValue.ToIntOrDefault(0); break;
            }
        }

        /// <summary>
        /// Writes the columns for a database write; the body is not part of the dictionary and is
        /// saved by SaveData instead. The two reference IDs go through NullifyZero, the counterpart
        /// of the 0 the reference setters store for null. ID is added only when bSaveID is true.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Nazev"] = Nazev;
            dict["RelativeURL"] = RelativeURL;
            dict["TiskovaVerzeID"] = TiskovaVerzeID.NullifyZero(true);
            dict["TypSablonyID"] = TypSablonyID.NullifyZero(true);
            if (bSaveID) dict["ID"] = ID;
        }

        /// <summary>
        /// Column order here must stay the same as the order of the Add calls in SqlToTextBuilder
        /// and of DATA_MEMBER_NAMES, or exported values land under the wrong headings.
        /// </summary>
        public const string SqlToTextBuilderHeader = "ID;Nazev;RelativeURL;TiskovaVerzeID;TypSablonyID";

        /// <summary>
        /// Streams one reader row straight into the export text without building a Sablona, so the
        /// body is never exported; each Add call follows the header order.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddString(rd["RelativeURL"], sb);
            Utils.AddInt(rd["TiskovaVerzeID"], sb);
            Utils.AddInt(rd["TypSablonyID"], sb);
        }

        /// <summary>
        /// Text counterpart of SetValue for imported values: strings pass through
        /// ToStringFromExport, and integers parse with a default of 0, so an empty cell clears a
        /// reference. Unknown names are ignored.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID": ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "Nazev": Nazev = strValue.ToStringFromExport(); break;
                case "RelativeURL": RelativeURL = strValue.ToStringFromExport(); break;
                case "TiskovaVerzeID": TiskovaVerzeID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "TypSablonyID": TypSablonyID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
            }
        }

        #region Data members
        /// <summary>
        /// Lists the same five columns as ReadFrom and SetValue, in header order.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev", "RelativeURL", "TiskovaVerzeID", "TypSablonyID" };
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        protected string _strNazev;
        public const int Nazev_MaxLength = 50;
        /// <summary>
        /// CheckLength runs before the field is assigned, with a limit of 50 characters, so a
        /// checked value reaches _strNazev only after the check.
        /// </summary>
        public virtual string Nazev { get { return _strNazev; } set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); _strNazev = value; } }
        protected string _strRelativeURL;
        public const int RelativeURL_MaxLength = 50;
        /// <summary>
        /// Same length rule as Nazev, with its own limit of 50.
        /// </summary>
        public virtual string RelativeURL { get { return _strRelativeURL; } set { Utils__.CheckLength(value, "RelativeURL", RelativeURL_MaxLength); _strRelativeURL = value; } }
        public virtual int TiskovaVerzeID { get; set; }
        /// <summary>
        /// Reference to another Sablona through TiskovaVerzeID. The getter asks DataSource on every
        /// read and nothing is cached; the setter stores 0 for null. Kids_Sablony is the reverse
        /// direction of this link.
        /// </summary>
        public virtual Sablona TiskovaVerze { get { return DataSource.SelectByID<Sablona>(TiskovaVerzeID); } set { TiskovaVerzeID = value == null ? 0 : value.ID; } }
        public virtual int TypSablonyID { get; set; }
        /// <summary>
        /// Like TiskovaVerze: a fresh lookup on each read, and 0 stored for null. Typ and
        /// TypSablonyUserName are built on this property.
        /// </summary>
        public virtual TypSablony TypSablony { get { return DataSource.SelectByID<TypSablony>(TypSablonyID); } set { TypSablonyID = value == null ? 0 : value.ID; } }
        /// <summary>
        /// Every Kids_ property follows this pattern: for ID &lt;= 0, an unsaved row, it returns an
        /// empty array without touching the data source; otherwise it runs a new SelectWhereArray
        /// on the named column, with the lambda giving the same key in memory. Each read is a
        /// separate query.
        /// </summary>
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaObjednavkaPotvrzeniContent { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaObjednavkaPotvrzeniContentID", ID, a => a.SablonaObjednavkaPotvrzeniContentID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaProdukt { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaProduktID", ID, a => a.SablonaProduktID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaTitulniStrana { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaTitulniStranaID", ID, a => a.SablonaTitulniStranaID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaTitulniStranaContent { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaTitulniStranaContentID", ID, a => a.SablonaTitulniStranaContentID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_PotvrzeniPlatbySablona { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("PotvrzeniPlatbySablonaID", ID, a => a.PotvrzeniPlatbySablonaID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_FakturaOdeslanaSablona { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("FakturaOdeslanaSablonaID", ID, a => a.FakturaOdeslanaSablonaID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaAkce { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaAkceID", ID, a => a.SablonaAkceID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaAkceContent { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaAkceContentID", ID, a => a.SablonaAkceContentID); } }
        /// <summary>
        /// Same pattern; the column name differs from this class's property naming, so the column
        /// string is what decides the match.
        /// </summary>
        public virtual DarkovyPoukazKampan[] Kids_DarkovyPoukazKampan { get { return ID <= 0 ? new DarkovyPoukazKampan[0] : DataSource.SelectWhereArray<DarkovyPoukazKampan, int>("PdfSablonaKuponuID", ID, a => a.PdfSablonaKuponuID); } }
        public virtual Kategorie[] Kids_Kategorie_Sablona { get { return ID <= 0 ? new Kategorie[0] : DataSource.SelectWhereArray<Kategorie, int>("SablonaContentID", ID, a => a.SablonaContentID); } }
        public virtual Page[] Kids_Pages_Sablona { get { return ID <= 0 ? new Page[0] : DataSource.SelectWhereArray<Page, int>("SablonaContentID", ID, a => a.SablonaContentID); } }
        /// <summary>
        /// Templates whose TiskovaVerzeID points at this one, which is the reverse of the
        /// TiskovaVerze reference.
        /// </summary>
        public virtual Sablona[] Kids_Sablony { get { return ID <= 0 ? new Sablona[0] : DataSource.SelectWhereArray<Sablona, int>("TiskovaVerzeID", ID, a => a.TiskovaVerzeID); } }
        /// <summary>
        /// Akce and CKNastaveni keep their template references as int?, so these properties use
        /// int? as the key type of SelectWhereArray.
        /// </summary>
        public virtual Akce[] Kids_Akce_SablonaContent { get { return ID <= 0 ? new Akce[0] : DataSource.SelectWhereArray<Akce, int?>("SablonaID", ID, a => a.SablonaID); } }
        public virtual Akce[] Kids_Akce_Sablona { get { return ID <= 0 ? new Akce[0] : DataSource.SelectWhereArray<Akce, int?>("SablonaContentID", ID, a => a.SablonaContentID); } }
        public virtual NastaveniEShopOrder[] Kids_NastaveniEShopOrder { get { return ID <= 0 ? new NastaveniEShopOrder[0] : DataSource.SelectWhereArray<NastaveniEShopOrder, int>("ModerniObjednavkovySystemVnejsiSablonaID", ID, a => a.ModerniObjednavkovySystemVnejsiSablonaID); } }
        public virtual NastaveniCustomerLogin[] Kids_NastaveniCustomerLogin { get { return ID <= 0 ? new NastaveniCustomerLogin[0] : DataSource.SelectWhereArray<NastaveniCustomerLogin, int>("VnejsiSablonaID", ID, a => a.VnejsiSablonaID); } }
        public virtual FormEmailSettings[] Kids_FormEmailSettings { get { return ID <= 0 ? new FormEmailSettings[0] : DataSource.SelectWhereArray<FormEmailSettings, int>("SablonaID", ID, a => a.SablonaID); } }
        public virtual ClanekSkupina[] Kids_ClankySkupiny { get { return ID <= 0 ? new ClanekSkupina[0] : DataSource.SelectWhereArray<ClanekSkupina, int>("DefaultniSablonaID", ID, a => a.DefaultniSablonaID); } }
        public virtual Clanek[] Kids_Clanky_Sablona { get { return ID <= 0 ? new Clanek[0] : DataSource.SelectWhereArray<Clanek, int>("SablonaContentID", ID, a => a.SablonaContentID); } }
        public virtual AutoSenderGroup[] Kids_AutoSenderGroups { get { return ID <= 0 ? new AutoSenderGroup[0] : DataSource.SelectWhereArray<AutoSenderGroup, int>("SablonaID", ID, a => a.SablonaID); } }
        public virtual Clanek[] Kids_Clanky_SablonaContent { get { return ID <= 0 ? new Clanek[0] : DataSource.SelectWhereArray<Clanek, int>("SablonaID", ID, a => a.SablonaID); } }
        public virtual EmailPrototype[] Kids_EmailPrototype { get { return ID <= 0 ? new EmailPrototype[0] : DataSource.SelectWhereArray<EmailPrototype, int>("SablonaID", ID, a => a.SablonaID); } }
        public virtual AutomaticPageMaster[] Kids_AutomaticPageMaster_SablonaContent { get { return ID <= 0 ? new AutomaticPageMaster[0] : DataSource.SelectWhereArray<AutomaticPageMaster, int>("SablonaID", ID, a => a.SablonaID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaClanekContent { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaClanekContentID", ID, a => a.SablonaClanekContentID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaClanek { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaClanekID", ID, a => a.SablonaClanekID); } }
        public virtual AutomaticPageMaster[] Kids_AutomaticPageMaster_Sablona { get { return ID <= 0 ? new AutomaticPageMaster[0] : DataSource.SelectWhereArray<AutomaticPageMaster, int>("SablonaContentID", ID, a => a.SablonaContentID); } }
        public virtual Kategorie[] Kids_Kategorie_SablonaContent { get { return ID <= 0 ? new Kategorie[0] : DataSource.SelectWhereArray<Kategorie, int>("SablonaID", ID, a => a.SablonaID); } }
        public virtual MailDescriptor[] Kids_MailDescriptor { get { return ID <= 0 ? new MailDescriptor[0] : DataSource.SelectWhereArray<MailDescriptor, int>("SablonaID", ID, a => a.SablonaID); } }
        /// <summary>
        /// Each CKNastaveni property matches on a column named without an ID suffix; the int? key
        /// follows the nullable property.
        /// </summary>
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaDokumentCestovniSmlouva { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaDokumentCestovniSmlouva", ID, a => a.SablonaDokumentCestovniSmlouva); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaDokumentObalka { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaDokumentObalka", ID, a => a.SablonaDokumentObalka); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaMailOznameniNoveObjednavky { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaMailOznameniNoveObjednavky", ID, a => a.SablonaMailOznameniNoveObjednavky); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaDokumentObalkaDealer { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaDokumentObalkaDealer", ID, a => a.SablonaDokumentObalkaDealer); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaVyrobceContent { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaVyrobceContentID", ID, a => a.SablonaVyrobceContentID); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaOznameniCestovniSmlouva { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaOznameniCestovniSmlouva", ID, a => a.SablonaOznameniCestovniSmlouva); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaVyrobce { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaVyrobceID", ID, a => a.SablonaVyrobceID); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaOznameniNemoznostVyhovetObjednavce { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaOznameniNemoznostVyhovetObjednavce", ID, a => a.SablonaOznameniNemoznostVyhovetObjednavce); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaOznameniSchvaleniObjednavky { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaOznameniSchvaleniObjednavky", ID, a => a.SablonaOznameniSchvaleniObjednavky); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaOznameniSmlouvaOUbytovani { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaOznameniSmlouvaOUbytovani", ID, a => a.SablonaOznameniSmlouvaOUbytovani); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy", ID, a => a.SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaOznameniVoucherNaDopravu { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaOznameniVoucherNaDopravu", ID, a => a.SablonaOznameniVoucherNaDopravu); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaOznameniVoucherNaOstatniSluzby { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaOznameniVoucherNaOstatniSluzby", ID, a => a.SablonaOznameniVoucherNaOstatniSluzby); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaOznameniVoucherNaStravu { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaOznameniVoucherNaStravu", ID, a => a.SablonaOznameniVoucherNaStravu); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaOznameniVoucherNaUbytovani { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaOznameniVoucherNaUbytovani", ID, a => a.SablonaOznameniVoucherNaUbytovani); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaDokumentPrihlaskaAutobusoveDopravy { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaDokumentPrihlaskaAutobusoveDopravy", ID, a => a.SablonaDokumentPrihlaskaAutobusoveDopravy); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaDokumentSmlouvaOUbytovani { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaDokumentSmlouvaOUbytovani", ID, a => a.SablonaDokumentSmlouvaOUbytovani); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaDokumentVoucherNaDopravu { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaDokumentVoucherNaDopravu", ID, a => a.SablonaDokumentVoucherNaDopravu); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaDokumentVoucherNaOstatniSluzby { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaDokumentVoucherNaOstatniSluzby", ID, a => a.SablonaDokumentVoucherNaOstatniSluzby); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaDokumentVoucherNaStravu { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaDokumentVoucherNaStravu", ID, a => a.SablonaDokumentVoucherNaStravu); } }
        public virtual CKNastaveni[] Kids_CKNastaveni_SablonaDokumentVoucherNaUbytovani { get { return ID <= 0 ? new CKNastaveni[0] : DataSource.SelectWhereArray<CKNastaveni, int?>("SablonaDokumentVoucherNaUbytovani", ID, a => a.SablonaDokumentVoucherNaUbytovani); } }
        /// <summary>
        /// Delete's message for this property mentions product types; the column matched is the
        /// string given here.
        /// </summary>
        public virtual TypProduktu[] Kids_TypyProduktu_SablonaDetail { get { return ID <= 0 ? new TypProduktu[0] : DataSource.SelectWhereArray<TypProduktu, int>("SablonaNahledID", ID, a => a.SablonaNahledID); } }
        public virtual TypProduktu[] Kids_TypyProduktu_SablonaNahled { get { return ID <= 0 ? new TypProduktu[0] : DataSource.SelectWhereArray<TypProduktu, int>("SablonaDetailID", ID, a => a.SablonaDetailID); } }
        public virtual FakturaRada[] Kids_FakturyRady { get { return ID <= 0 ? new FakturaRada[0] : DataSource.SelectWhereArray<FakturaRada, int>("SablonaID", ID, a => a.SablonaID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaProduktContent { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaProduktContentID", ID, a => a.SablonaProduktContentID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaKategorie { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaKategorieID", ID, a => a.SablonaKategorieID); } }
        /// <summary>
        /// Checked first in Delete, so a template linked to a menu reports the menu before any
        /// other blocker.
        /// </summary>
        public virtual Menu[] Kids_Menus { get { return ID <= 0 ? new Menu[0] : DataSource.SelectWhereArray<Menu, int>("SablonaID", ID, a => a.SablonaID); } }

        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaKategorieContent { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaKategorieContentID", ID, a => a.SablonaKategorieContentID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaKosik { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaKosikID", ID, a => a.SablonaKosikID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaKosikContent { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaKosikContentID", ID, a => a.SablonaKosikContentID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaMailOdeslaniObjednavky { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaMailOdeslaniObjednavkyID", ID, a => a.SablonaMailOdeslaniObjednavkyID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaObjednavka { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaObjednavkaID", ID, a => a.SablonaObjednavkaID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaObjednavkaContent { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaObjednavkaContentID", ID, a => a.SablonaObjednavkaContentID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaObjednavkaPoOdeslani { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaObjednavkaPoOdeslaniID", ID, a => a.SablonaObjednavkaPoOdeslaniID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaObjednavkaPoOdeslaniContent { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaObjednavkaPoOdeslaniContentID", ID, a => a.SablonaObjednavkaPoOdeslaniContentID); } }

        public virtual Page[] Kids_Pages_SablonaContent { get { return ID <= 0 ? new Page[0] : DataSource.SelectWhereArray<Page, int>("SablonaID", ID, a => a.SablonaID); } }
        public virtual NastaveniEshop[] Kids_NastaveniEshop_SablonaObjednavkaPotvrzeni { get { return ID <= 0 ? new NastaveniEshop[0] : DataSource.SelectWhereArray<NastaveniEshop, int>("SablonaObjednavkaPotvrzeniID", ID, a => a.SablonaObjednavkaPotvrzeniID); } }
        #endregion

        /// <summary>
        /// True only when both strings and both reference IDs are empty. ID and the body are not
        /// considered, so a row holding only body text still counts as empty here.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return Nazev.IsEmpty() && RelativeURL.IsEmpty() && TiskovaVerzeID.IsEmpty() && TypSablonyID.IsEmpty();
            }
        }

        /// <summary>
        /// CopyToEx runs first and moves the body state as it is: a source that has not loaded its
        /// body gives a target that will load it lazily by the copied ID.
        /// </summary>
        public override void CopyTo(Sablona a)
        {
            CopyToEx(a);
            a.ID = ID;
            a.Nazev = Nazev;
            a.RelativeURL = RelativeURL;
            a.TiskovaVerzeID = TiskovaVerzeID;
            a.TypSablonyID = TypSablonyID;
        }

        /// <summary>
        /// Equality of two templates is the full data comparison below, body included.
        /// </summary>
        public override bool Equals(Sablona b) { return EqualsDataEx(b); }
        /// <summary>
        /// EqualsEx runs before the field checks, and it reads Data on both objects, so comparing
        /// two saved templates may load both bodies from file data even when the IDs differ.
        /// </summary>
        public override bool EqualsDataEx(Sablona b)
        {
            if (b == null) return false;
            else if (!EqualsEx(b)) return false;
            else if (ID != b.ID) return false;
            else if (!Nazev.EqualsNotNull(b.Nazev)) return false;
            else if (!RelativeURL.EqualsNotNull(b.RelativeURL)) return false;
            else if (TiskovaVerzeID != b.TiskovaVerzeID) return false;
            else if (TypSablonyID != b.TypSablonyID) return false;
            else return true;
        }

        /// <summary>
        /// Loads every template and filters in memory; each Typ read does its own TypSablony
        /// lookup, so the cost grows with the number of templates.
        /// </summary>
        public static Sablona[] GetCelostrankoveSablony(IDataManager dataSource) { return dataSource.SelectAll<Sablona>().Where(x => x.Typ.IsFullPage()).ToArray(); }
        /// <summary>
        /// A template without a type has a null Typ, which never equals typ, so it is left out.
        /// </summary>
        public static Sablona[] GetSablonyTypu(ETypSablony typ, IDataManager dataSource) { return dataSource.SelectAll<Sablona>().Where(a => a.Typ == typ).ToArray(); }
        /// <summary>
        /// Returns whichever match SelectWhereFirst gives on the Nazev column, or null when none
        /// exists. Insert and TiskovaVerzeNazev depend on this lookup.
        /// </summary>
        public static Sablona FindByNazev(string strNazev, IDataManager dataSource) { return dataSource.SelectWhereFirst<Sablona, string>("Nazev", strNazev, a => a.Nazev); }
        /// <summary>
        /// Candidates from the column match are checked again with C# ==, which is ordinal and
        /// case-sensitive, so only a name equal character for character is returned, or null.
        /// </summary>
        public static Sablona FindByNazevExact(string strNazev, IDataManager dataSource)
        {
            return dataSource.SelectWhere<Sablona, string>("Nazev", strNazev, a => a.Nazev).FirstOrDefault(a => a.Nazev == strNazev);
        }
        /// <summary>
        /// For callers that cannot go on without the template: a missing name raises
        /// ExceptionMessage with the name attached, instead of returning null.
        /// </summary>
        public static Sablona FindByNazevSure(string strNazev, IDataManager dataSource)
        {
            Sablona a = dataSource.SelectWhereFirst<Sablona, string>("Nazev", strNazev, x => x.Nazev);
            if (a == null) throw new ExceptionMessage("Neni definovaná šablona: " + strNazev);
            return a;
        }

        /// <summary>
        /// Applies funCorrect to every template body and returns how many bodies changed. The list
        /// is copied with ToArray before the loop because each changed template is written back
        /// inside it. Every body is loaded, one file read per template.
        /// </summary>
        public static int CorrectAllContents(Func<string, string> funCorrect, IDataManager dataSource)
        {
            if (funCorrect == null) throw new ArgumentNullException();
            int i = 0;
            foreach (Sablona a in dataSource.SelectAll<Sablona>().ToArray())
            {
                if (a.CorrectContent(funCorrect)) i++;
            }
            return i;
        }
        /// <summary>
        /// Writes back only when the result differs by string value: for "abc" and a function
        /// replacing "a" with "b", the result "bbc" differs, so Data is set, UpdateSmart runs and
        /// true is returned; an unchanged body returns false and writes nothing.
        /// </summary>
        private bool CorrectContent(Func<string, string> funCorrect)
        {
            if (funCorrect == null) throw new ArgumentNullException();
            string v = Data;
            string c = funCorrect(v);
            if (c != v)
            {
                // Assigning Data sets bLoaded, which is what lets SaveData write the new body.
                Data = c;
                UpdateSmart();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Counts pages per SablonaID and returns the template with the highest count, or null when
        /// there are no pages. SortedList iterates keys in ascending order and the test below uses
        /// strict &gt;, so a tie goes to the lowest ID: pages using 3, 3, 5, 5, 7 give counts 2, 2,
        /// 1 and return template 3.
        /// </summary>
        public static Sablona MostUsedPageSablona(IDataManager dataSource)
        {
            SortedList l = new SortedList();
            foreach (Page p in dataSource.SelectAll<Page>())
            {
                int idSablona = p.SablonaID;
                // The SortedList indexer gives null for a missing key, which marks the first page
                // seen for that template.
                if (l[idSablona] == null) { l[idSablona] = 1; }
                else
                {
                    int i = (int)l[idSablona];
                    l[idSablona] = i + 1;
                }
            }
            if (l.Count == 0) return null;
            int idMostUsed = 0;
            int cnt = 0;
            foreach (DictionaryEntry e in l)
            {
                int c = (int)e.Value;
                if (c > cnt)
                {
                    idMostUsed = (int)e.Key;
                    cnt = c;
                }
            }
            return dataSource.SelectByID<Sablona>(idMostUsed);
        }


        /// <summary>
        /// Null when no TypSablony is linked; otherwise the type value of the linked record.
        /// </summary>
        public ETypSablony? Typ => TypSablony?.Typ;


        /// <summary>
        /// Caches the file write time once it has been read; SaveData clears it so the next read
        /// asks the data source again.
        /// </summary>
        DateTime? dtxLastFileWriteTime = null;
        public DateTime LastFileWriteTime
        {
            get
            {
                if (!dtxLastFileWriteTime.HasValue)
                    dtxLastFileWriteTime = DataSource.GetLastFileWriteTime(TABLE_NAME, ID);
                return dtxLastFileWriteTime.Value;
            }
        }

        /// <summary>
        /// Lets the type be shown and set by its user name. An empty value clears the link. A name
        /// that FindByUserName does not resolve gives null, which the TypSablony setter stores as
        /// 0, so the link is cleared without error.
        /// </summary>
        public string TypSablonyUserName
        {
            get { return TypSablony?.UserName; }
            set
            {
                if (value.IsEmpty()) TypSablony = null;
                else TypSablony = TypSablony.FindByUserName(value, DataSource);
            }
        }

        /// <summary>
        /// Same idea for TiskovaVerze by name. It uses FindByNazev rather than FindByNazevExact,
        /// and an unknown name clears the link.
        /// </summary>
        public string TiskovaVerzeNazev
        {
            get
            {
                return TiskovaVerze?.Nazev;
            }
            set
            {
                if (value.IsEmpty()) TiskovaVerze = null;
                else TiskovaVerze = FindByNazev(value, DataSource);
            }
        }


        /// <summary>
        /// Body text; stays null until LoadData reads it or Data is assigned.
        /// </summary>
        string strData = null;

        /// <summary>
        /// The getter loads the body on first access. The setter marks it loaded, so a later read
        /// does not replace the assigned text with the stored file, and the next Insert or Update
        /// writes it.
        /// </summary>
        public string Data
        {
            get
            {
                LoadData();
                return strData;
            }
            set
            {
                strData = value;
                bLoaded = true;
            }
        }

        /// <summary>
        /// True once the body was read or assigned. It gates both directions: LoadData reads only
        /// while it is false, and SaveData writes only while it is true.
        /// </summary>
        bool bLoaded = false;


        public Sablona(IDataManager dataSource)
            : base(dataSource)
        {
        }
        /// <summary>
        /// Only users whose current group is admin may write; with no current group the result is
        /// false.
        /// </summary>
        public override bool CanWrite() { return DataSource.Status.CurrentUserGroup?.IsAdmin ?? false; }

        public override string NazevDoComba { get { return Nazev; } }

        /// <summary>
        /// Refuses deletion when any of the relations listed below still refers to this template,
        /// naming the first referrer where one has a name or URL. The checks run in the order
        /// written, so the first match decides the message, and a non-empty property is queried
        /// twice, once for Length and once for the item. Kids_ properties not listed here, such as
        /// Kids_Sablony or Kids_FormEmailSettings, do not block base.Delete.
        /// </summary>
        public override void Delete()
        {
            if (Kids_Menus.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na menu " + Kids_Menus[0].Nazev);
            if (Kids_Clanky_Sablona.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na článek " + Kids_Clanky_Sablona[0].Nazev);
            if (Kids_Clanky_SablonaContent.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na článek " + Kids_Clanky_SablonaContent[0].Nazev);
            if (Kids_ClankySkupiny.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na skupinu článků " + Kids_ClankySkupiny[0].Nazev);
            if (Kids_Kategorie_Sablona.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na kategorii " + Kids_Kategorie_Sablona[0].Nazev);
            if (Kids_Kategorie_SablonaContent.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na kategorii " + Kids_Kategorie_SablonaContent[0].Nazev);
            if (Kids_NastaveniEshop_SablonaKategorie.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - standardní šablona kategorií");
            if (Kids_NastaveniEshop_SablonaKategorieContent.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - standardní šablona kategorií");
            if (Kids_NastaveniEshop_SablonaKosik.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - košík");
            if (Kids_NastaveniEshop_SablonaKosikContent.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - košík");
            if (Kids_NastaveniEshop_SablonaMailOdeslaniObjednavky.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - mail odeslání objednávky");
            if (Kids_NastaveniEshop_SablonaObjednavka.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - objednávka");
            if (Kids_NastaveniEshop_SablonaObjednavkaContent.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - objednávka");
            if (Kids_NastaveniEshop_SablonaObjednavkaPoOdeslani.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - objednávka po odeslání");
            if (Kids_NastaveniEshop_SablonaObjednavkaPoOdeslaniContent.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - objednávka po odeslání");
            if (Kids_NastaveniEshop_SablonaObjednavkaPotvrzeni.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - potvrzení objednávky");
            if (Kids_NastaveniEshop_SablonaObjednavkaPotvrzeniContent.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - potvrzení objednávky");
            if (Kids_NastaveniEshop_SablonaProdukt.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - produkt");
            if (Kids_NastaveniEshop_SablonaProduktContent.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - produkt");
            if (Kids_NastaveniEshop_SablonaTitulniStrana.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - titulní strana");
            if (Kids_NastaveniEshop_SablonaTitulniStranaContent.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na nastavení - titulní strana");
            if (Kids_Pages_Sablona.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na stránku " + Kids_Pages_Sablona[0].URL);
            if (Kids_Pages_SablonaContent.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na stránku " + Kids_Pages_SablonaContent[0].URL);
            if (Kids_TypyProduktu_SablonaDetail.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na typ produktu " + Kids_TypyProduktu_SablonaDetail[0].Nazev);
            if (Kids_TypyProduktu_SablonaNahled.Length != 0) throw new ExceptionMessage("Šablonu nelze smazat, je navázána na typ produktu " + Kids_TypyProduktu_SablonaNahled[0].Nazev);
            base.Delete();
        }


        /// <summary>
        /// Transfers the private body state that CopyTo cannot reach, loaded flag included, so the
        /// target saves a body on Insert or Update only if the source would have.
        /// </summary>
        protected override void CopyToEx(Sablona a)
        {
            a.strData = strData;
            a.bLoaded = bLoaded;
        }
        /// <summary>
        /// Compares bodies by string value, and reads Data on both objects, loading each from file
        /// data if needed.
        /// </summary>
        protected override bool EqualsEx(Sablona a)
        {
            return a.Data == this.Data;
        }

        /// <summary>
        /// An unsaved template (ID 0) cannot be re-read, so it is returned as is; otherwise the row
        /// is fetched again by ID, whose body is then loaded on its own first access.
        /// </summary>
        public Sablona GetMeFresh()
        {
            if (ID == 0) return this;
            else return DataSource.SelectByID<Sablona>(ID);
        }

        /// <summary>
        /// With ID 0 nothing is read and bLoaded stays false, so Data gives null for a new template
        /// until text is assigned. Stored bytes are decoded as UTF-8, the same encoding SaveData
        /// writes.
        /// </summary>
        private void LoadData()
        {
            if (bLoaded) return;
            if (ID != 0)
            {
                byte[] arr = DataSource.LoadFileData(strIdent, ID);
                strData = Encoding.UTF8.GetString(arr);
                bLoaded = true;
            }
        }

        /// <summary>
        /// Does nothing when the body was never read or assigned, so a column-only update leaves
        /// the stored file untouched. A null body is written as an empty string, and the write-time
        /// cache is cleared because the file has just changed.
        /// </summary>
        private void SaveData()
        {
            if (!bLoaded) return;
            if (strData == null) strData = "";
            byte[] arr = Encoding.UTF8.GetBytes(strData);
            DataSource.SaveFileData (strIdent, ID, arr);
            dtxLastFileWriteTime = null;
        }

        /// <summary>
        /// Names must be unique on insert: an existing template found by FindByNazev stops the
        /// insert with ExceptionMessage. SaveData runs after base.Insert, so the body is keyed by
        /// the ID as it stands once the row is inserted; a new template whose Data was never set
        /// writes no file.
        /// </summary>
        public override void Insert()
        {
            Sablona v = FindByNazev(Nazev, DataSource);
            if (v != null) throw new ExceptionMessage("Šablona daného názvu už existuje: " + Nazev);
            base.Insert();
            SaveData();
        }

        /// <summary>
        /// The row is updated first and the body second; unlike Insert, no name uniqueness check is
        /// made here.
        /// </summary>
        public override void Update()
        {
            base.Update();
            SaveData();
        }

    }
}
