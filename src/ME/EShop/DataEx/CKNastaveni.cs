/*
 * Maps the single agency settings row of the CKNastaveni table to an object holding the season
 * start and end dates, the owning company, three invoice-series ids and nineteen template ids.
 * Data comes in from a SqlDataReader through ReadFrom, or as name and value pairs through SetValue
 * and SetImportValue. It leaves through SaveToDict for storage and through SqlToTextBuilder for
 * text export. Each of these paths names the 27 columns by hand, in the same alphabetical order
 * after ID. The _Ref properties turn the stored ids into objects by querying DataSource on every
 * read. Callers normally obtain the instance through GetNastaveni.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using FentaNex.Sys.Globalization;
using FentaNex.Security.Cryptography;
using FentaNex.Windows.Forms;
using FentaNex.Net;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Settings record for the agency, persisted in the CKNastaveni table. GetNastaveni treats it
	/// as a single record: it returns the first row and creates one when the table is empty.
	/// </summary>
	public class CKNastaveni: BaseDataObjectEx<CKNastaveni>
	{
		#region Public Constants
		/// <summary>
		/// DBTableName returns this constant, so the table name is defined in this one place and
		/// nowhere else in the class.
		/// </summary>
		public const string TABLE_NAME= "CKNastaveni";
		/// <summary>
		/// Semicolon-separated column header for text export. Its names and their order must match
		/// what SqlToTextBuilder appends, or the exported values end up under the wrong headings.
		/// </summary>
		public const string SqlToTextBuilderHeader= "ID;KonecSezony;MajitelID;RadaFakturyProRezervaceDoplatek;RadaFakturyProRezervaceUplna;RadaFakturyProRezervaceZaloha;SablonaDokumentCestovniSmlouva;SablonaDokumentObalka;SablonaDokumentObalkaDealer;SablonaDokumentPrihlaskaAutobusoveDopravy;SablonaDokumentSmlouvaOUbytovani;SablonaDokumentVoucherNaDopravu;SablonaDokumentVoucherNaOstatniSluzby;SablonaDokumentVoucherNaStravu;SablonaDokumentVoucherNaUbytovani;SablonaMailOznameniNoveObjednavky;SablonaOznameniCestovniSmlouva;SablonaOznameniNemoznostVyhovetObjednavce;SablonaOznameniSchvaleniObjednavky;SablonaOznameniSmlouvaOUbytovani;SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy;SablonaOznameniVoucherNaDopravu;SablonaOznameniVoucherNaOstatniSluzby;SablonaOznameniVoucherNaStravu;SablonaOznameniVoucherNaUbytovani;UniqueBlock;ZacatekSezony";
		#endregion Public Constants
		#region Data Fields
		/// <summary>
		/// Overrides the base member with the constant, so every instance of this type reports the
		/// same table, whatever its data.
		/// </summary>
		public override string DBTableName
		{
			get { return TABLE_NAME; }
		}
		/// <summary>
		/// Lists every persisted column, ID included. A new column has to be added here and also to
		/// ReadFrom, SetValue, SetImportValue, SaveToDict, SqlToTextBuilder, IsEmptyRaw, CopyTo and
		/// EqualsDataEx, or it will be skipped on one of those paths.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES= new string[]{"ID"
			, "KonecSezony"
			, "MajitelID"
			, "RadaFakturyProRezervaceDoplatek"
			, "RadaFakturyProRezervaceUplna"
			, "RadaFakturyProRezervaceZaloha"
			, "SablonaDokumentCestovniSmlouva"
			, "SablonaDokumentObalka"
			, "SablonaDokumentObalkaDealer"
			, "SablonaDokumentPrihlaskaAutobusoveDopravy"
			, "SablonaDokumentSmlouvaOUbytovani"
			, "SablonaDokumentVoucherNaDopravu"
			, "SablonaDokumentVoucherNaOstatniSluzby"
			, "SablonaDokumentVoucherNaStravu"
			, "SablonaDokumentVoucherNaUbytovani"
			, "SablonaMailOznameniNoveObjednavky"
			, "SablonaOznameniCestovniSmlouva"
			, "SablonaOznameniNemoznostVyhovetObjednavce"
			, "SablonaOznameniSchvaleniObjednavky"
			, "SablonaOznameniSmlouvaOUbytovani"
			, "SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy"
			, "SablonaOznameniVoucherNaDopravu"
			, "SablonaOznameniVoucherNaOstatniSluzby"
			, "SablonaOznameniVoucherNaStravu"
			, "SablonaOznameniVoucherNaUbytovani"
			, "UniqueBlock"
			, "ZacatekSezony"}
		;
		/// <summary>
		/// Returns the static array itself, not a copy. A caller that writes into the returned
		/// array changes the column list seen by every instance and by every later call.
		/// </summary>
		public override string[] DataMemberNames
		{
			get { return DATA_MEMBER_NAMES; }
		}
		// Db Set
		public virtual System.DateTime KonecSezony{ get; set; }
		/// <summary>
		/// The owning company is required, so this is a plain int where the other references are
		/// nullable. A value of 0 stands for no owner.
		/// </summary>
		public virtual System.Int32 MajitelID{ get; set; }
		/// <summary>
		/// The invoice-series and template references are nullable. Null means nothing is
		/// configured, and the matching _Ref getter then passes null to SelectByID.
		/// </summary>
		public virtual System.Int32? RadaFakturyProRezervaceDoplatek{ get; set; }
		/// <summary>
		/// Like RadaFakturyProRezervaceDoplatek, this is a nullable id resolved to a FakturaRada by
		/// the matching _Ref property. Null is kept as null on read, save and compare.
		/// </summary>
		public virtual System.Int32? RadaFakturyProRezervaceUplna{ get; set; }
		public virtual System.Int32? RadaFakturyProRezervaceZaloha{ get; set; }
		/// <summary>
		/// This is the first of nineteen nullable template ids, each resolved to a Sablona by its
		/// _Ref property. The SablonaDokument and SablonaOznameni groups follow the same pattern,
		/// and only the id stored in each differs.
		/// </summary>
		public virtual System.Int32? SablonaDokumentCestovniSmlouva{ get; set; }
		public virtual System.Int32? SablonaDokumentObalka{ get; set; }
		public virtual System.Int32? SablonaDokumentObalkaDealer{ get; set; }
		public virtual System.Int32? SablonaDokumentPrihlaskaAutobusoveDopravy{ get; set; }
		public virtual System.Int32? SablonaDokumentSmlouvaOUbytovani{ get; set; }
		public virtual System.Int32? SablonaDokumentVoucherNaDopravu{ get; set; }
		public virtual System.Int32? SablonaDokumentVoucherNaOstatniSluzby{ get; set; }
		public virtual System.Int32? SablonaDokumentVoucherNaStravu{ get; set; }
		public virtual System.Int32? SablonaDokumentVoucherNaUbytovani{ get; set; }
		/// <summary>
		/// Sits between the two template groups only because the members are kept in alphabetical
		/// order. That order also matches DATA_MEMBER_NAMES and SqlToTextBuilderHeader.
		/// </summary>
		public virtual System.Int32? SablonaMailOznameniNoveObjednavky{ get; set; }
		public virtual System.Int32? SablonaOznameniCestovniSmlouva{ get; set; }
		public virtual System.Int32? SablonaOznameniNemoznostVyhovetObjednavce{ get; set; }
		public virtual System.Int32? SablonaOznameniSchvaleniObjednavky{ get; set; }
		public virtual System.Int32? SablonaOznameniSmlouvaOUbytovani{ get; set; }
		public virtual System.Int32? SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy{ get; set; }
		public virtual System.Int32? SablonaOznameniVoucherNaDopravu{ get; set; }
		public virtual System.Int32? SablonaOznameniVoucherNaOstatniSluzby{ get; set; }
		public virtual System.Int32? SablonaOznameniVoucherNaStravu{ get; set; }
		public virtual System.Int32? SablonaOznameniVoucherNaUbytovani{ get; set; }
		/// <summary>
		/// Stored as a non-nullable bool. Both SetValue and SetImportValue pass false as the
		/// default when converting input into it.
		/// </summary>
		public virtual System.Boolean UniqueBlock{ get; set; }
		/// <summary>
		/// No code in this class relates ZacatekSezony to KonecSezony. Each date is read, set,
		/// saved and compared on its own.
		/// </summary>
		public virtual System.DateTime ZacatekSezony{ get; set; }
		#endregion Data Fields
		#region Reference Fields
		/// <summary>
		/// Every read queries DataSource again, so cache the result in a local when it is used more
		/// than once.
		/// </summary>
		public virtual Firma Majitel
		{
			// MajitelID is passed as a plain int, so a record with owner 0 still performs a lookup
			// for ID 0. What comes back in that case depends on SelectByID.
			get { return DataSource.SelectByID<Firma>(MajitelID); }
			// Assigning null sets the id to 0, not null, because MajitelID cannot hold null.
			set { MajitelID= value?.ID ?? 0; }
		}
		/// <summary>
		/// The setter stores value?.ID, so assigning null clears the id to null, unlike Majitel,
		/// which falls back to 0. For example, assigning a series with ID 12 stores 12. Reading the
		/// property back then runs a new SelectByID for 12 rather than returning the assigned
		/// object.
		/// </summary>
		public virtual FakturaRada RadaFakturyProRezervaceDoplatek_Ref
		{
			get { return DataSource.SelectByID<FakturaRada>(RadaFakturyProRezervaceDoplatek); }
			set { RadaFakturyProRezervaceDoplatek= value?.ID; }
		}
		/// <summary>
		/// This follows the same pattern as RadaFakturyProRezervaceDoplatek_Ref, a nullable id in
		/// and a fresh FakturaRada query out.
		/// </summary>
		public virtual FakturaRada RadaFakturyProRezervaceUplna_Ref
		{
			get { return DataSource.SelectByID<FakturaRada>(RadaFakturyProRezervaceUplna); }
			set { RadaFakturyProRezervaceUplna= value?.ID; }
		}
		/// <summary>
		/// This is the third and last invoice-series reference. No other property in the class
		/// resolves to FakturaRada.
		/// </summary>
		public virtual FakturaRada RadaFakturyProRezervaceZaloha_Ref
		{
			get { return DataSource.SelectByID<FakturaRada>(RadaFakturyProRezervaceZaloha); }
			set { RadaFakturyProRezervaceZaloha= value?.ID; }
		}
		/// <summary>
		/// From here to the end of the region, each property wraps one nullable template id in the
		/// same way. The getter queries Sablona by the id, and the setter writes back the ID or
		/// null.
		/// </summary>
		public virtual Sablona SablonaDokumentCestovniSmlouva_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaDokumentCestovniSmlouva); }
			set { SablonaDokumentCestovniSmlouva= value?.ID; }
		}
		public virtual Sablona SablonaDokumentObalka_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaDokumentObalka); }
			set { SablonaDokumentObalka= value?.ID; }
		}
		public virtual Sablona SablonaDokumentObalkaDealer_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaDokumentObalkaDealer); }
			set { SablonaDokumentObalkaDealer= value?.ID; }
		}
		public virtual Sablona SablonaDokumentPrihlaskaAutobusoveDopravy_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaDokumentPrihlaskaAutobusoveDopravy); }
			set { SablonaDokumentPrihlaskaAutobusoveDopravy= value?.ID; }
		}
		public virtual Sablona SablonaDokumentSmlouvaOUbytovani_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaDokumentSmlouvaOUbytovani); }
			set { SablonaDokumentSmlouvaOUbytovani= value?.ID; }
		}
		public virtual Sablona SablonaDokumentVoucherNaDopravu_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaDokumentVoucherNaDopravu); }
			set { SablonaDokumentVoucherNaDopravu= value?.ID; }
		}
		public virtual Sablona SablonaDokumentVoucherNaOstatniSluzby_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaDokumentVoucherNaOstatniSluzby); }
			set { SablonaDokumentVoucherNaOstatniSluzby= value?.ID; }
		}
		public virtual Sablona SablonaDokumentVoucherNaStravu_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaDokumentVoucherNaStravu); }
			set { SablonaDokumentVoucherNaStravu= value?.ID; }
		}
		public virtual Sablona SablonaDokumentVoucherNaUbytovani_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaDokumentVoucherNaUbytovani); }
			set { SablonaDokumentVoucherNaUbytovani= value?.ID; }
		}
		/// <summary>
		/// This property sits between the document and notification templates in alphabetical
		/// order. It otherwise behaves exactly like its neighbours.
		/// </summary>
		public virtual Sablona SablonaMailOznameniNoveObjednavky_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaMailOznameniNoveObjednavky); }
			set { SablonaMailOznameniNoveObjednavky= value?.ID; }
		}
		public virtual Sablona SablonaOznameniCestovniSmlouva_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaOznameniCestovniSmlouva); }
			set { SablonaOznameniCestovniSmlouva= value?.ID; }
		}
		public virtual Sablona SablonaOznameniNemoznostVyhovetObjednavce_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaOznameniNemoznostVyhovetObjednavce); }
			set { SablonaOznameniNemoznostVyhovetObjednavce= value?.ID; }
		}
		public virtual Sablona SablonaOznameniSchvaleniObjednavky_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaOznameniSchvaleniObjednavky); }
			set { SablonaOznameniSchvaleniObjednavky= value?.ID; }
		}
		public virtual Sablona SablonaOznameniSmlouvaOUbytovani_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaOznameniSmlouvaOUbytovani); }
			set { SablonaOznameniSmlouvaOUbytovani= value?.ID; }
		}
		/// <summary>
		/// As with every _Ref getter here, each access is a separate DataSource query. Two reads in
		/// one expression mean two lookups.
		/// </summary>
		public virtual Sablona SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy); }
			set { SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy= value?.ID; }
		}
		public virtual Sablona SablonaOznameniVoucherNaDopravu_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaOznameniVoucherNaDopravu); }
			set { SablonaOznameniVoucherNaDopravu= value?.ID; }
		}
		public virtual Sablona SablonaOznameniVoucherNaOstatniSluzby_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaOznameniVoucherNaOstatniSluzby); }
			set { SablonaOznameniVoucherNaOstatniSluzby= value?.ID; }
		}
		public virtual Sablona SablonaOznameniVoucherNaStravu_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaOznameniVoucherNaStravu); }
			set { SablonaOznameniVoucherNaStravu= value?.ID; }
		}
		/// <summary>
		/// This is the last reference property. The nineteen Sablona and three FakturaRada wrappers
		/// match the twenty-two nullable id fields one to one.
		/// </summary>
		public virtual Sablona SablonaOznameniVoucherNaUbytovani_Ref
		{
			get { return DataSource.SelectByID<Sablona>(SablonaOznameniVoucherNaUbytovani); }
			set { SablonaOznameniVoucherNaUbytovani= value?.ID; }
		}
		#endregion Reference Fields
		#region Methods
		/// <summary>
		/// Fills every column from the current reader row. The nullable columns use GetInt32X so a
		/// database null stays null and is not turned into 0.
		/// </summary>
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			// Columns are read by name, not by position. The column order in the query that
			// produced the reader therefore does not matter, but every name must be present in the
			// row.
			ID= rd.GetInt32("ID");
			// This non-nullable date is read with GetDateTime rather than an X variant, unlike the
			// reference ids below it.
			KonecSezony= rd.GetDateTime("KonecSezony");
			// Read with GetInt32, not GetInt32X, which matches the non-nullable int type of
			// MajitelID.
			MajitelID= rd.GetInt32("MajitelID");
			RadaFakturyProRezervaceDoplatek= rd.GetInt32X("RadaFakturyProRezervaceDoplatek");
			RadaFakturyProRezervaceUplna= rd.GetInt32X("RadaFakturyProRezervaceUplna");
			RadaFakturyProRezervaceZaloha= rd.GetInt32X("RadaFakturyProRezervaceZaloha");
			SablonaDokumentCestovniSmlouva= rd.GetInt32X("SablonaDokumentCestovniSmlouva");
			SablonaDokumentObalka= rd.GetInt32X("SablonaDokumentObalka");
			SablonaDokumentObalkaDealer= rd.GetInt32X("SablonaDokumentObalkaDealer");
			SablonaDokumentPrihlaskaAutobusoveDopravy= rd.GetInt32X("SablonaDokumentPrihlaskaAutobusoveDopravy");
			SablonaDokumentSmlouvaOUbytovani= rd.GetInt32X("SablonaDokumentSmlouvaOUbytovani");
			SablonaDokumentVoucherNaDopravu= rd.GetInt32X("SablonaDokumentVoucherNaDopravu");
			SablonaDokumentVoucherNaOstatniSluzby= rd.GetInt32X("SablonaDokumentVoucherNaOstatniSluzby");
			SablonaDokumentVoucherNaStravu= rd.GetInt32X("SablonaDokumentVoucherNaStravu");
			SablonaDokumentVoucherNaUbytovani= rd.GetInt32X("SablonaDokumentVoucherNaUbytovani");
			SablonaMailOznameniNoveObjednavky= rd.GetInt32X("SablonaMailOznameniNoveObjednavky");
			SablonaOznameniCestovniSmlouva= rd.GetInt32X("SablonaOznameniCestovniSmlouva");
			SablonaOznameniNemoznostVyhovetObjednavce= rd.GetInt32X("SablonaOznameniNemoznostVyhovetObjednavce");
			SablonaOznameniSchvaleniObjednavky= rd.GetInt32X("SablonaOznameniSchvaleniObjednavky");
			SablonaOznameniSmlouvaOUbytovani= rd.GetInt32X("SablonaOznameniSmlouvaOUbytovani");
			SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy= rd.GetInt32X("SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy");
			SablonaOznameniVoucherNaDopravu= rd.GetInt32X("SablonaOznameniVoucherNaDopravu");
			SablonaOznameniVoucherNaOstatniSluzby= rd.GetInt32X("SablonaOznameniVoucherNaOstatniSluzby");
			SablonaOznameniVoucherNaStravu= rd.GetInt32X("SablonaOznameniVoucherNaStravu");
			SablonaOznameniVoucherNaUbytovani= rd.GetInt32X("SablonaOznameniVoucherNaUbytovani");
			// The flag is read with GetBool into a plain bool. There is no nullable form for it
			// anywhere in the class.
			UniqueBlock= rd.GetBool("UniqueBlock");
			ZacatekSezony= rd.GetDateTime("ZacatekSezony");
			// Runs only after all fields are assigned, so any post-load step sees the complete
			// record.
			ReadFromFinish();
		}
		/// <summary>
		/// Sets a single field by column name. Dates are parsed with en-US culture here, while the
		/// import path uses cs-CZ. An unknown name matches no case and is ignored without error.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			// C# string switches compare exactly and case-sensitively. A name such as "id" or
			// "majitelid" therefore matches no case and is silently ignored.
			switch (strName)
			{
			case "ID":
				// Input that cannot be converted becomes 0 rather than throwing.
				ID= ObjectExtension.ToIntOrDefault(objValue, 0);
				break;
			case "KonecSezony":
				// en-US reads the first number of a numeric date as the month, while
				// SetImportValue uses cs-CZ, which reads it as the day. The same text can
				// therefore land on different dates depending on the path.
				KonecSezony= ObjectExtension.ToDateTimeOrDefault(objValue, Culture.enUS);
				break;
			case "MajitelID":
				// Input that cannot be converted becomes 0, the same value that the Majitel setter
				// uses for no owner. A bad value and a cleared owner therefore look alike after
				// this call.
				MajitelID= ObjectExtension.ToIntOrDefault(objValue, 0);
				break;
			case "RadaFakturyProRezervaceDoplatek":
				// Nullable fields go through ToIntX, which takes no default argument and yields an
				// int?. This matches the nullable field, unlike the ToIntOrDefault calls used for
				// ID and MajitelID.
				RadaFakturyProRezervaceDoplatek= ObjectExtension.ToIntX(objValue);
				break;
			case "RadaFakturyProRezervaceUplna":
				RadaFakturyProRezervaceUplna= ObjectExtension.ToIntX(objValue);
				break;
			case "RadaFakturyProRezervaceZaloha":
				RadaFakturyProRezervaceZaloha= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaDokumentCestovniSmlouva":
				SablonaDokumentCestovniSmlouva= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaDokumentObalka":
				SablonaDokumentObalka= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaDokumentObalkaDealer":
				SablonaDokumentObalkaDealer= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaDokumentPrihlaskaAutobusoveDopravy":
				SablonaDokumentPrihlaskaAutobusoveDopravy= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaDokumentSmlouvaOUbytovani":
				SablonaDokumentSmlouvaOUbytovani= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaDokumentVoucherNaDopravu":
				SablonaDokumentVoucherNaDopravu= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaDokumentVoucherNaOstatniSluzby":
				SablonaDokumentVoucherNaOstatniSluzby= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaDokumentVoucherNaStravu":
				SablonaDokumentVoucherNaStravu= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaDokumentVoucherNaUbytovani":
				SablonaDokumentVoucherNaUbytovani= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaMailOznameniNoveObjednavky":
				SablonaMailOznameniNoveObjednavky= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaOznameniCestovniSmlouva":
				SablonaOznameniCestovniSmlouva= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaOznameniNemoznostVyhovetObjednavce":
				SablonaOznameniNemoznostVyhovetObjednavce= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaOznameniSchvaleniObjednavky":
				SablonaOznameniSchvaleniObjednavky= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaOznameniSmlouvaOUbytovani":
				SablonaOznameniSmlouvaOUbytovani= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy":
				SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaOznameniVoucherNaDopravu":
				SablonaOznameniVoucherNaDopravu= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaOznameniVoucherNaOstatniSluzby":
				SablonaOznameniVoucherNaOstatniSluzby= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaOznameniVoucherNaStravu":
				SablonaOznameniVoucherNaStravu= ObjectExtension.ToIntX(objValue);
				break;
			case "SablonaOznameniVoucherNaUbytovani":
				SablonaOznameniVoucherNaUbytovani= ObjectExtension.ToIntX(objValue);
				break;
			case "UniqueBlock":
				// false is passed as the fallback for input that cannot be turned into a bool.
				UniqueBlock= ObjectExtension.ToBoolOrDefault(objValue, false);
				break;
			case "ZacatekSezony":
				// Uses the same en-US culture as KonecSezony, so both season dates in SetValue are
				// parsed the same way.
				ZacatekSezony= ObjectExtension.ToDateTimeOrDefault(objValue, Culture.enUS);
				break;
			}
		}
		/// <summary>
		/// Writes the column values to be saved. ID is written only when bSaveID is true, which
		/// keeps it out of the values when the database is expected to assign it.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// Keys are the column names exactly as in DATA_MEMBER_NAMES. A misspelt key here would
			// put the value under a name that matches no column.
			dict["KonecSezony"]= KonecSezony;
			// MajitelID goes through NullifyZero, so an owner of 0 is not stored as a plain
			// integer zero.
			dict["MajitelID"]= FentaNex.Sys.IntExt.NullifyZero(MajitelID, true);
			// A null int? boxes to a null reference. Unset references are therefore written as
			// keys with null values, not left out of the dictionary.
			dict["RadaFakturyProRezervaceDoplatek"]= RadaFakturyProRezervaceDoplatek;
			dict["RadaFakturyProRezervaceUplna"]= RadaFakturyProRezervaceUplna;
			dict["RadaFakturyProRezervaceZaloha"]= RadaFakturyProRezervaceZaloha;
			dict["SablonaDokumentCestovniSmlouva"]= SablonaDokumentCestovniSmlouva;
			dict["SablonaDokumentObalka"]= SablonaDokumentObalka;
			dict["SablonaDokumentObalkaDealer"]= SablonaDokumentObalkaDealer;
			dict["SablonaDokumentPrihlaskaAutobusoveDopravy"]= SablonaDokumentPrihlaskaAutobusoveDopravy;
			dict["SablonaDokumentSmlouvaOUbytovani"]= SablonaDokumentSmlouvaOUbytovani;
			dict["SablonaDokumentVoucherNaDopravu"]= SablonaDokumentVoucherNaDopravu;
			dict["SablonaDokumentVoucherNaOstatniSluzby"]= SablonaDokumentVoucherNaOstatniSluzby;
			dict["SablonaDokumentVoucherNaStravu"]= SablonaDokumentVoucherNaStravu;
			dict["SablonaDokumentVoucherNaUbytovani"]= SablonaDokumentVoucherNaUbytovani;
			dict["SablonaMailOznameniNoveObjednavky"]= SablonaMailOznameniNoveObjednavky;
			dict["SablonaOznameniCestovniSmlouva"]= SablonaOznameniCestovniSmlouva;
			dict["SablonaOznameniNemoznostVyhovetObjednavce"]= SablonaOznameniNemoznostVyhovetObjednavce;
			dict["SablonaOznameniSchvaleniObjednavky"]= SablonaOznameniSchvaleniObjednavky;
			dict["SablonaOznameniSmlouvaOUbytovani"]= SablonaOznameniSmlouvaOUbytovani;
			dict["SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy"]= SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy;
			dict["SablonaOznameniVoucherNaDopravu"]= SablonaOznameniVoucherNaDopravu;
			dict["SablonaOznameniVoucherNaOstatniSluzby"]= SablonaOznameniVoucherNaOstatniSluzby;
			dict["SablonaOznameniVoucherNaStravu"]= SablonaOznameniVoucherNaStravu;
			dict["SablonaOznameniVoucherNaUbytovani"]= SablonaOznameniVoucherNaUbytovani;
			// The bool is written as is, so a false flag is saved as false rather than as null.
			dict["UniqueBlock"]= UniqueBlock;
			dict["ZacatekSezony"]= ZacatekSezony;
			// ID is written last and only when bSaveID is true. Nothing here removes an ID key
			// already present in a dictionary passed in.
			if (bSaveID) dict["ID"]= ID;
		}
		/// <summary>
		/// Appends one row in the exact column order of SqlToTextBuilderHeader. It reads the raw
		/// reader values, so it works without loading an instance.
		/// </summary>
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
		{
			// The reader indexer returns object, which is DBNull for a database null. AddIntX is
			// used for the nullable reference columns, while AddInt is used for ID and MajitelID.
			Utils.AddInt(rd["ID"], sb);
			Utils.AddDateTime(rd["KonecSezony"], sb);
			// MajitelID goes through AddInt like ID, the same non-nullable treatment it gets in
			// ReadFrom.
			Utils.AddInt(rd["MajitelID"], sb);
			Utils.AddIntX(rd["RadaFakturyProRezervaceDoplatek"], sb);
			Utils.AddIntX(rd["RadaFakturyProRezervaceUplna"], sb);
			Utils.AddIntX(rd["RadaFakturyProRezervaceZaloha"], sb);
			Utils.AddIntX(rd["SablonaDokumentCestovniSmlouva"], sb);
			Utils.AddIntX(rd["SablonaDokumentObalka"], sb);
			Utils.AddIntX(rd["SablonaDokumentObalkaDealer"], sb);
			Utils.AddIntX(rd["SablonaDokumentPrihlaskaAutobusoveDopravy"], sb);
			Utils.AddIntX(rd["SablonaDokumentSmlouvaOUbytovani"], sb);
			Utils.AddIntX(rd["SablonaDokumentVoucherNaDopravu"], sb);
			Utils.AddIntX(rd["SablonaDokumentVoucherNaOstatniSluzby"], sb);
			Utils.AddIntX(rd["SablonaDokumentVoucherNaStravu"], sb);
			Utils.AddIntX(rd["SablonaDokumentVoucherNaUbytovani"], sb);
			Utils.AddIntX(rd["SablonaMailOznameniNoveObjednavky"], sb);
			Utils.AddIntX(rd["SablonaOznameniCestovniSmlouva"], sb);
			Utils.AddIntX(rd["SablonaOznameniNemoznostVyhovetObjednavce"], sb);
			Utils.AddIntX(rd["SablonaOznameniSchvaleniObjednavky"], sb);
			Utils.AddIntX(rd["SablonaOznameniSmlouvaOUbytovani"], sb);
			Utils.AddIntX(rd["SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy"], sb);
			Utils.AddIntX(rd["SablonaOznameniVoucherNaDopravu"], sb);
			Utils.AddIntX(rd["SablonaOznameniVoucherNaOstatniSluzby"], sb);
			Utils.AddIntX(rd["SablonaOznameniVoucherNaStravu"], sb);
			Utils.AddIntX(rd["SablonaOznameniVoucherNaUbytovani"], sb);
			// The order of these calls is the export column order. Inserting a call anywhere other
			// than its matching header position shifts every later value.
			Utils.AddBool(rd["UniqueBlock"], sb);
			// This is the last value of the row, matching ZacatekSezony as the last name in
			// SqlToTextBuilderHeader.
			Utils.AddDateTime(rd["ZacatekSezony"], sb);
		}
		/// <summary>
		/// Import counterpart of SetValue. Dates are parsed with cs-CZ culture, so the same date
		/// text can give a different result than through SetValue. Unknown column names are
		/// ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
			case "ID":
				// The value arrives as text here rather than as an object, but it falls back to 0
				// in the same way as in SetValue.
				ID= ObjectExtension.ToIntOrDefault(strValue, 0);
				break;
			case "KonecSezony":
				// cs-CZ reads the first number of a numeric date as the day, the opposite of the
				// en-US parsing in SetValue.
				KonecSezony= ObjectExtension.ToDateTimeOrDefault(strValue, Culture.csCZ);
				break;
			case "MajitelID":
				// Text that is not a number leaves MajitelID at 0, the same value used for a
				// record without an owner.
				MajitelID= ObjectExtension.ToIntOrDefault(strValue, 0);
				break;
			case "RadaFakturyProRezervaceDoplatek":
				// An empty or non-numeric import cell goes through ToIntX, the same as in
				// SetValue. Whatever it returns becomes the stored reference.
				RadaFakturyProRezervaceDoplatek= ObjectExtension.ToIntX(strValue);
				break;
			case "RadaFakturyProRezervaceUplna":
				RadaFakturyProRezervaceUplna= ObjectExtension.ToIntX(strValue);
				break;
			case "RadaFakturyProRezervaceZaloha":
				RadaFakturyProRezervaceZaloha= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaDokumentCestovniSmlouva":
				SablonaDokumentCestovniSmlouva= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaDokumentObalka":
				SablonaDokumentObalka= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaDokumentObalkaDealer":
				SablonaDokumentObalkaDealer= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaDokumentPrihlaskaAutobusoveDopravy":
				SablonaDokumentPrihlaskaAutobusoveDopravy= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaDokumentSmlouvaOUbytovani":
				SablonaDokumentSmlouvaOUbytovani= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaDokumentVoucherNaDopravu":
				SablonaDokumentVoucherNaDopravu= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaDokumentVoucherNaOstatniSluzby":
				SablonaDokumentVoucherNaOstatniSluzby= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaDokumentVoucherNaStravu":
				SablonaDokumentVoucherNaStravu= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaDokumentVoucherNaUbytovani":
				SablonaDokumentVoucherNaUbytovani= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaMailOznameniNoveObjednavky":
				SablonaMailOznameniNoveObjednavky= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaOznameniCestovniSmlouva":
				SablonaOznameniCestovniSmlouva= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaOznameniNemoznostVyhovetObjednavce":
				SablonaOznameniNemoznostVyhovetObjednavce= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaOznameniSchvaleniObjednavky":
				SablonaOznameniSchvaleniObjednavky= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaOznameniSmlouvaOUbytovani":
				SablonaOznameniSmlouvaOUbytovani= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy":
				SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaOznameniVoucherNaDopravu":
				SablonaOznameniVoucherNaDopravu= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaOznameniVoucherNaOstatniSluzby":
				SablonaOznameniVoucherNaOstatniSluzby= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaOznameniVoucherNaStravu":
				SablonaOznameniVoucherNaStravu= ObjectExtension.ToIntX(strValue);
				break;
			case "SablonaOznameniVoucherNaUbytovani":
				SablonaOznameniVoucherNaUbytovani= ObjectExtension.ToIntX(strValue);
				break;
			case "UniqueBlock":
				// Import uses the same false fallback as SetValue, so only the date columns differ
				// between the two setter paths.
				UniqueBlock= ObjectExtension.ToBoolOrDefault(strValue, false);
				break;
			case "ZacatekSezony":
				// Like KonecSezony above, this date is parsed with cs-CZ, so both season dates in
				// an import file follow the same day-first layout.
				ZacatekSezony= ObjectExtension.ToDateTimeOrDefault(strValue, Culture.csCZ);
				break;
			}
		}
		/// <summary>
		/// True only when every data field is at its empty value. ID is not checked, so a record
		/// that has an ID but no data still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			// The checks are joined with &&, so the first non-empty field ends the evaluation with
			// false. For example, if only SablonaDokumentObalka is 4, its !HasValue is false and
			// the whole property returns false. The other twenty-one references are never tested
			// in that case.
			get { return (FentaNex.Sys.DateTimeExtension.IsEmpty(KonecSezony)
				 && FentaNex.Sys.IntExt.IsEmpty(MajitelID)
				 && !RadaFakturyProRezervaceDoplatek.HasValue
				 && !RadaFakturyProRezervaceUplna.HasValue
				 && !RadaFakturyProRezervaceZaloha.HasValue
				 && !SablonaDokumentCestovniSmlouva.HasValue
				 && !SablonaDokumentObalka.HasValue
				 && !SablonaDokumentObalkaDealer.HasValue
				 && !SablonaDokumentPrihlaskaAutobusoveDopravy.HasValue
				 && !SablonaDokumentSmlouvaOUbytovani.HasValue
				 && !SablonaDokumentVoucherNaDopravu.HasValue
				 && !SablonaDokumentVoucherNaOstatniSluzby.HasValue
				 && !SablonaDokumentVoucherNaStravu.HasValue
				 && !SablonaDokumentVoucherNaUbytovani.HasValue
				 && !SablonaMailOznameniNoveObjednavky.HasValue
				 && !SablonaOznameniCestovniSmlouva.HasValue
				 && !SablonaOznameniNemoznostVyhovetObjednavce.HasValue
				 && !SablonaOznameniSchvaleniObjednavky.HasValue
				 && !SablonaOznameniSmlouvaOUbytovani.HasValue
				 && !SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy.HasValue
				 && !SablonaOznameniVoucherNaDopravu.HasValue
				 && !SablonaOznameniVoucherNaOstatniSluzby.HasValue
				 && !SablonaOznameniVoucherNaStravu.HasValue
				 && !SablonaOznameniVoucherNaUbytovani.HasValue
				 && BooleanExtensions.IsEmpty(UniqueBlock)
				 && FentaNex.Sys.DateTimeExtension.IsEmpty(ZacatekSezony));
			}
		}
		/// <summary>
		/// Calls the base CopyToEx first, then overwrites all data fields including ID. The target
		/// ends up identical, not merely a copy with a new identity.
		/// </summary>
		public override void CopyTo(CKNastaveni a)
		{
			// CopyToEx runs before the field assignments. Any member that both CopyToEx and the
			// lines below set ends up with the value from these lines.
			CopyToEx(a);
			// ID is copied as well, so saving the target afterwards addresses the same row as the
			// source.
			a.ID= ID;
			a.KonecSezony= KonecSezony;
			a.MajitelID= MajitelID;
			a.RadaFakturyProRezervaceDoplatek= RadaFakturyProRezervaceDoplatek;
			a.RadaFakturyProRezervaceUplna= RadaFakturyProRezervaceUplna;
			a.RadaFakturyProRezervaceZaloha= RadaFakturyProRezervaceZaloha;
			a.SablonaDokumentCestovniSmlouva= SablonaDokumentCestovniSmlouva;
			a.SablonaDokumentObalka= SablonaDokumentObalka;
			a.SablonaDokumentObalkaDealer= SablonaDokumentObalkaDealer;
			a.SablonaDokumentPrihlaskaAutobusoveDopravy= SablonaDokumentPrihlaskaAutobusoveDopravy;
			a.SablonaDokumentSmlouvaOUbytovani= SablonaDokumentSmlouvaOUbytovani;
			a.SablonaDokumentVoucherNaDopravu= SablonaDokumentVoucherNaDopravu;
			a.SablonaDokumentVoucherNaOstatniSluzby= SablonaDokumentVoucherNaOstatniSluzby;
			a.SablonaDokumentVoucherNaStravu= SablonaDokumentVoucherNaStravu;
			a.SablonaDokumentVoucherNaUbytovani= SablonaDokumentVoucherNaUbytovani;
			a.SablonaMailOznameniNoveObjednavky= SablonaMailOznameniNoveObjednavky;
			a.SablonaOznameniCestovniSmlouva= SablonaOznameniCestovniSmlouva;
			a.SablonaOznameniNemoznostVyhovetObjednavce= SablonaOznameniNemoznostVyhovetObjednavce;
			a.SablonaOznameniSchvaleniObjednavky= SablonaOznameniSchvaleniObjednavky;
			a.SablonaOznameniSmlouvaOUbytovani= SablonaOznameniSmlouvaOUbytovani;
			a.SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy= SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy;
			a.SablonaOznameniVoucherNaDopravu= SablonaOznameniVoucherNaDopravu;
			a.SablonaOznameniVoucherNaOstatniSluzby= SablonaOznameniVoucherNaOstatniSluzby;
			a.SablonaOznameniVoucherNaStravu= SablonaOznameniVoucherNaStravu;
			a.SablonaOznameniVoucherNaUbytovani= SablonaOznameniVoucherNaUbytovani;
			a.UniqueBlock= UniqueBlock;
			// This is the last assignment. A column added to DATA_MEMBER_NAMES but not copied here
			// keeps the target's old value after CopyTo.
			a.ZacatekSezony= ZacatekSezony;
		}
		#endregion Methods
		#region Equals
		/// <summary>
		/// Equality is by data: ID, all columns and whatever the base EqualsEx compares.
		/// </summary>
		public override bool Equals(CKNastaveni b)
		{
			// Equals only forwards to EqualsDataEx. A subclass that overrides EqualsDataEx changes
			// the result of Equals too.
			return EqualsDataEx(b);
		}
		public override bool EqualsDataEx(CKNastaveni b)
		{
			// A null argument is never equal, so this method does not throw on null.
			if (b == null) return false;
			// The base comparison runs before any field is compared. If it fails, the fields of
			// this class are not looked at.
			if (!EqualsEx(b)) return false;
			// ID is part of equality, so two records with identical settings but different IDs
			// compare as not equal.
			if (ID != b.ID) return false;
			// DateTime equality compares ticks only and ignores DateTimeKind. A local date and a
			// UTC date with the same ticks therefore count as equal.
			if (KonecSezony != b.KonecSezony) return false;
			if (MajitelID != b.MajitelID) return false;
			// Lifted != on int? treats two nulls as equal and null against any number as
			// different. For example, null against 0 returns false from this method.
			if (RadaFakturyProRezervaceDoplatek != b.RadaFakturyProRezervaceDoplatek) return false;
			if (RadaFakturyProRezervaceUplna != b.RadaFakturyProRezervaceUplna) return false;
			if (RadaFakturyProRezervaceZaloha != b.RadaFakturyProRezervaceZaloha) return false;
			if (SablonaDokumentCestovniSmlouva != b.SablonaDokumentCestovniSmlouva) return false;
			if (SablonaDokumentObalka != b.SablonaDokumentObalka) return false;
			if (SablonaDokumentObalkaDealer != b.SablonaDokumentObalkaDealer) return false;
			if (SablonaDokumentPrihlaskaAutobusoveDopravy != b.SablonaDokumentPrihlaskaAutobusoveDopravy) return false;
			if (SablonaDokumentSmlouvaOUbytovani != b.SablonaDokumentSmlouvaOUbytovani) return false;
			if (SablonaDokumentVoucherNaDopravu != b.SablonaDokumentVoucherNaDopravu) return false;
			if (SablonaDokumentVoucherNaOstatniSluzby != b.SablonaDokumentVoucherNaOstatniSluzby) return false;
			if (SablonaDokumentVoucherNaStravu != b.SablonaDokumentVoucherNaStravu) return false;
			if (SablonaDokumentVoucherNaUbytovani != b.SablonaDokumentVoucherNaUbytovani) return false;
			if (SablonaMailOznameniNoveObjednavky != b.SablonaMailOznameniNoveObjednavky) return false;
			if (SablonaOznameniCestovniSmlouva != b.SablonaOznameniCestovniSmlouva) return false;
			if (SablonaOznameniNemoznostVyhovetObjednavce != b.SablonaOznameniNemoznostVyhovetObjednavce) return false;
			if (SablonaOznameniSchvaleniObjednavky != b.SablonaOznameniSchvaleniObjednavky) return false;
			if (SablonaOznameniSmlouvaOUbytovani != b.SablonaOznameniSmlouvaOUbytovani) return false;
			if (SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy != b.SablonaOznameniUpozorneniNaNutnostZaplaceniZalohy) return false;
			if (SablonaOznameniVoucherNaDopravu != b.SablonaOznameniVoucherNaDopravu) return false;
			if (SablonaOznameniVoucherNaOstatniSluzby != b.SablonaOznameniVoucherNaOstatniSluzby) return false;
			if (SablonaOznameniVoucherNaStravu != b.SablonaOznameniVoucherNaStravu) return false;
			if (SablonaOznameniVoucherNaUbytovani != b.SablonaOznameniVoucherNaUbytovani) return false;
			// UniqueBlock is compared as a plain bool, with no conversion.
			if (UniqueBlock != b.UniqueBlock) return false;
			if (ZacatekSezony != b.ZacatekSezony) return false;
			// This is reached only when every check above has matched, ID and all 26 data columns
			// included.
			return true;
		}
		#endregion Equals
		#region CisloSmlouvySPojistovnou
		/// <summary>
		/// A fixed value in code. It is not in DATA_MEMBER_NAMES, so it is never read, saved,
		/// copied or compared with the record.
		/// </summary>
		public long CisloSmlouvySPojistovnou
		{
			// The literal is larger than Int32.MaxValue, which is why the property is typed long
			// and not int.
			get { return 7110001184; }
		}
		#endregion CisloSmlouvySPojistovnou
		#region GetNastaveni

		/// <summary>
		/// Returns the settings record, creating it on first use.
		/// </summary>
		public static CKNastaveni GetNastaveni(Common.IDataManager dataSource)
		{
			// When several rows exist, only the first one returned by SelectAll is used and the
			// others are ignored.
			var list= dataSource.SelectAll<CKNastaveni>().ToArray();
			// Which row comes first depends entirely on the order that SelectAll returns. No
			// filter or sort is applied here.
			if (list.Length > 0) return list[0];
			// With no row in the table, a new default record is saved through UpdateSmart before
			// it is returned. The caller therefore always gets a persisted object, and the next
			// call finds this row.
			CKNastaveni item= new CKNastaveni(dataSource);
			// A freshly constructed record holds only default values, so that is what gets saved.
			// The dates are DateTime.MinValue, MajitelID is 0, all references are null and
			// UniqueBlock is false.
			item.UpdateSmart();
			// The returned object is the one just saved, not a reloaded copy from the database.
			return item;
		}
		#endregion GetNastaveni
		#region GridFormat

		/// <summary>
		/// Each read of this property builds a new GridFormatter. Callers therefore never share or
		/// modify a common instance.
		/// </summary>
		public static ME.DataGridEx.GridFormatter GridFormat
		{
			get
			{
				// The formatter starts empty and ends up with exactly the one column added below.
				ME.DataGridEx.GridFormatter fm= new ME.DataGridEx.GridFormatter();
				// A single grid column showing the company name, 150 pixels wide. It binds to the
				// path Firma.Nazev, not to MajitelID.
				fm.AddColumnFormatter("Firma.Nazev", "Název firmy", typeof(DataGridTextBoxColumn), 150);
				// The formatter is returned to the caller with only the single company-name column
				// added above.
				return fm;
			}
		}
		#endregion GridFormat
		#region Constructor
		/// <summary>
		/// The constructor only passes dataSource to the base. Every data field keeps its C#
		/// default until ReadFrom, a setter or an import assigns it.
		/// </summary>
		public CKNastaveni(Common.IDataManager dataSource): base(dataSource) {}
		#endregion Constructor
	}
}
