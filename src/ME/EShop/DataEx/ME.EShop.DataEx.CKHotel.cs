/*
 * Maps one row of the CKHotely table to a CKHotel object and back, and adds hotel-level queries
 * over seasons, booking dates, apartments and reservations. Rows come in through ReadFrom,
 * SetValue or SetImportValue, and go out through SaveToDict or the static SqlToTextBuilder export,
 * whose field order matches SqlToTextBuilderHeader. Each ID column has a navigation property that
 * looks up the related object through DataSource on every get, and writes 0 when it is set to
 * null. The season-based lists read the current season window from CKNastaveni and filter the
 * hotel's seasons and booking dates against it. Delete checks for active dates and reservations
 * first, then removes child rows before the hotel row and its Url.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Web;
using Alvivel.Net;
using ME.Ut;
using ME.DataGridEx;
using FentaNex.FileFormat.JavaScript;
using ME.EShop.Common;
using System.Web;

namespace ME.EShop.DataEx
{
	#region CKHotel

	/// <summary>
	/// DataObject class for CKHotel object, with table name CKHotely.
	/// </summary>
	[Serializable]
	public class CKHotel : BaseDataObjectEx<CKHotel>, FentaNex.Sys.IHasID, ICmsGenHeaderTags, FentaNex.Sys.IHasNazev, FentaNex.Sys.IHasMetaDescription, ICmsGenTemplates, IHasUrl
	{
		/// <summary>
		/// Table name returned by DBTableName, so every generic select, save and delete in the base
		/// class targets CKHotely.
		/// </summary>
		public const string TABLE_NAME = "CKHotely";

		/// <summary>
		/// Semicolon-separated column header for the text export; its order is the order in which
		/// SqlToTextBuilder writes values, so adding or moving a column means changing both
		/// together.
		/// </summary>
		public const string SqlToTextBuilderHeader = "AdresaID;CenaJeZaOsobu;CenaNezahrnuje;CenaZahrnuje;DestinaceStrediskoID;DodavatelStravyID;DopravceID;EditableContentID;FotogalerieID;ID;JeTip;KategorieHoteluID;MaAtypickeZajezdy;MaZajezdy10Dni;MaZajezdy7Dni;Nazev;NezobrazovatNaWebu;Obchody;PartnerID;Plaz;Poloha;PouzeProvizniProdej;Poznamky;SportAZabava;Stravovani;Ubytováni;UrlID;VeVypisuCenaOdZaCelyObjekt;Vybaveni;ZobrazovatUpoutavkyNaTentoZajezd";
		/// <summary>
		/// Length limits passed to CheckLength by the string setters; Nazev_MaxLength also sets the
		/// width of the name column in GridFormat and FillDataGrid.
		/// </summary>
		public const int CenaNezahrnuje_MaxLength = 4000;
		public const int CenaZahrnuje_MaxLength = 4000;
		public const int Nazev_MaxLength = 150;
		public const int Obchody_MaxLength = 4000;
		public const int Plaz_MaxLength = 4000;
		public const int Poloha_MaxLength = 4000;
		public const int Poznamky_MaxLength = 4000;
		public const int SportAZabava_MaxLength = 4000;
		public const int Stravovani_MaxLength = 4000;
		public const int Ubytováni_MaxLength = 4000;
		public const int Vybaveni_MaxLength = 4000;

		/// <summary>
		/// Column names returned through DataMemberNames, in the same alphabetical order as the
		/// export header; unlike IsEmptyRaw, the list includes ID.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {
			"AdresaID",
			"CenaJeZaOsobu",
			"CenaNezahrnuje",
			"CenaZahrnuje",
			"DestinaceStrediskoID",
			"DodavatelStravyID",
			"DopravceID",
			"EditableContentID",
			"FotogalerieID",
			"ID",
			"JeTip",
			"KategorieHoteluID",
			"MaAtypickeZajezdy",
			"MaZajezdy10Dni",
			"MaZajezdy7Dni",
			"Nazev",
			"NezobrazovatNaWebu",
			"Obchody",
			"PartnerID",
			"Plaz",
			"Poloha",
			"PouzeProvizniProdej",
			"Poznamky",
			"SportAZabava",
			"Stravovani",
			"Ubytováni",
			"UrlID",
			"VeVypisuCenaOdZaCelyObjekt",
			"Vybaveni",
			"ZobrazovatUpoutavkyNaTentoZajezd"};

		#region Protected Member Variables

		/// <summary>
		/// Backing fields for the length-checked string properties; being protected, a subclass
		/// that writes them directly skips the CheckLength call in the setter.
		/// </summary>
		protected string _strCenaNezahrnuje;
		protected string _strCenaZahrnuje;
		protected string _strNazev;
		protected string _strObchody;
		protected string _strPlaz;
		protected string _strPoloha;
		protected string _strPoznamky;
		protected string _strSportAZabava;
		protected string _strStravovani;
		protected string _strUbytováni;
		protected string _strVybaveni;


		#endregion  Protected Member Variables

		#region Public Properties

		/// <summary>
		/// Supplies TABLE_NAME to the base data-object machinery.
		/// </summary>
		public override string DBTableName
		{
			get { return TABLE_NAME; }
		}

		#endregion Public Properties

		#region DB methods

		/// <summary>	Read one object of CKHotel from database. </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			// Every column is assigned through its property setter, so string columns loaded from
			// the database pass the same CheckLength limits as values set in code.
			AdresaID = rd.GetInt32("AdresaID");
			CenaJeZaOsobu = rd.GetBool("CenaJeZaOsobu");
			CenaNezahrnuje = rd.GetString("CenaNezahrnuje");
			CenaZahrnuje = rd.GetString("CenaZahrnuje");
			DestinaceStrediskoID = rd.GetInt32("DestinaceStrediskoID");
			DodavatelStravyID = rd.GetInt32("DodavatelStravyID");
			DopravceID = rd.GetInt32("DopravceID");
			EditableContentID = rd.GetInt32("EditableContentID");
			FotogalerieID = rd.GetInt32("FotogalerieID");
			ID = rd.GetInt32("ID");
			JeTip = rd.GetBool("JeTip");
			KategorieHoteluID = rd.GetInt32("KategorieHoteluID");
			MaAtypickeZajezdy = rd.GetBool("MaAtypickeZajezdy");
			MaZajezdy10Dni = rd.GetBool("MaZajezdy10Dni");
			MaZajezdy7Dni = rd.GetBool("MaZajezdy7Dni");
			Nazev = rd.GetString("Nazev");
			NezobrazovatNaWebu = rd.GetBool("NezobrazovatNaWebu");
			Obchody = rd.GetString("Obchody");
			PartnerID = rd.GetInt32("PartnerID");
			Plaz = rd.GetString("Plaz");
			Poloha = rd.GetString("Poloha");
			PouzeProvizniProdej = rd.GetBool("PouzeProvizniProdej");
			Poznamky = rd.GetString("Poznamky");
			SportAZabava = rd.GetString("SportAZabava");
			Stravovani = rd.GetString("Stravovani");
			Ubytováni = rd.GetString("Ubytováni");
			UrlID = rd.GetInt32("UrlID");
			VeVypisuCenaOdZaCelyObjekt = rd.GetBool("VeVypisuCenaOdZaCelyObjekt");
			Vybaveni = rd.GetString("Vybaveni");
			ZobrazovatUpoutavkyNaTentoZajezd = rd.GetBool("ZobrazovatUpoutavkyNaTentoZajezd");
			// Runs only after every property, ID included, has been filled from the reader, so
			// anything it does sees the complete row.
			ReadFromFinish(); 
		}

		/// <summary>	Set value of one property. </summary>
		/// <param name="strName"> Name of the property. </param>
		/// <param name="objValue"> Value of the property. </param>
		public override void SetValue(string strName, object objValue)
		{
			// The switch has no default branch, so a name not listed here changes nothing and
			// raises no error.
			switch(strName)
			{
				// Numeric and boolean fields are converted with ToIntOrDefault(0) and
				// ToBoolOrDefault(false), so those are the fallbacks handed to the conversions.
				case "AdresaID": this.AdresaID = objValue.ToIntOrDefault(0);  break;
				case "CenaJeZaOsobu": this.CenaJeZaOsobu = objValue.ToBoolOrDefault(false);  break;
				// String fields use "as string", so a value that is not already a string, such as
				// a boxed int 5, is stored as null rather than "5".
				case "CenaNezahrnuje": this.CenaNezahrnuje = objValue as string; break;
				case "CenaZahrnuje": this.CenaZahrnuje = objValue as string; break;
				case "DestinaceStrediskoID": this.DestinaceStrediskoID = objValue.ToIntOrDefault(0);  break;
				case "DodavatelStravyID": this.DodavatelStravyID = objValue.ToIntOrDefault(0);  break;
				case "DopravceID": this.DopravceID = objValue.ToIntOrDefault(0);  break;
				case "EditableContentID": this.EditableContentID = objValue.ToIntOrDefault(0);  break;
				case "FotogalerieID": this.FotogalerieID = objValue.ToIntOrDefault(0);  break;
				case "ID": this.ID = objValue.ToIntOrDefault(0);  break;
				case "JeTip": this.JeTip = objValue.ToBoolOrDefault(false);  break;
				case "KategorieHoteluID": this.KategorieHoteluID = objValue.ToIntOrDefault(0);  break;
				case "MaAtypickeZajezdy": this.MaAtypickeZajezdy = objValue.ToBoolOrDefault(false);  break;
				case "MaZajezdy10Dni": this.MaZajezdy10Dni = objValue.ToBoolOrDefault(false);  break;
				case "MaZajezdy7Dni": this.MaZajezdy7Dni = objValue.ToBoolOrDefault(false);  break;
				case "Nazev": this.Nazev = objValue as string; break;
				case "NezobrazovatNaWebu": this.NezobrazovatNaWebu = objValue.ToBoolOrDefault(false);  break;
				case "Obchody": this.Obchody = objValue as string; break;
				case "PartnerID": this.PartnerID = objValue.ToIntOrDefault(0);  break;
				case "Plaz": this.Plaz = objValue as string; break;
				case "Poloha": this.Poloha = objValue as string; break;
				case "PouzeProvizniProdej": this.PouzeProvizniProdej = objValue.ToBoolOrDefault(false);  break;
				case "Poznamky": this.Poznamky = objValue as string; break;
				case "SportAZabava": this.SportAZabava = objValue as string; break;
				case "Stravovani": this.Stravovani = objValue as string; break;
				case "Ubytováni": this.Ubytováni = objValue as string; break;
				case "UrlID": this.UrlID = objValue.ToIntOrDefault(0);  break;
				case "VeVypisuCenaOdZaCelyObjekt": this.VeVypisuCenaOdZaCelyObjekt = objValue.ToBoolOrDefault(false);  break;
				case "Vybaveni": this.Vybaveni = objValue as string; break;
				case "ZobrazovatUpoutavkyNaTentoZajezd": this.ZobrazovatUpoutavkyNaTentoZajezd = objValue.ToBoolOrDefault(false);  break;
			}
		}

		/// <summary>	Save non auto-increment properties to dictionary. </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// Foreign-key style IDs go through NullifyZero(true) before storage; booleans and
			// strings are put into the dictionary as they are.
			dict["AdresaID"] = AdresaID.NullifyZero(true);
			dict["CenaJeZaOsobu"] = CenaJeZaOsobu;
			dict["CenaNezahrnuje"] = CenaNezahrnuje; 
			dict["CenaZahrnuje"] = CenaZahrnuje; 
			dict["DestinaceStrediskoID"] = DestinaceStrediskoID.NullifyZero(true);
			// DodavatelStravyID is stored as the raw int, without the NullifyZero call the other
			// ID columns get.
			dict["DodavatelStravyID"] = DodavatelStravyID;
			dict["DopravceID"] = DopravceID.NullifyZero(true);
			dict["EditableContentID"] = EditableContentID.NullifyZero(true);
			dict["FotogalerieID"] = FotogalerieID.NullifyZero(true);
			dict["JeTip"] = JeTip;
			dict["KategorieHoteluID"] = KategorieHoteluID.NullifyZero(true);
			dict["MaAtypickeZajezdy"] = MaAtypickeZajezdy;
			dict["MaZajezdy10Dni"] = MaZajezdy10Dni;
			dict["MaZajezdy7Dni"] = MaZajezdy7Dni;
			dict["Nazev"] = Nazev; 
			dict["NezobrazovatNaWebu"] = NezobrazovatNaWebu;
			dict["Obchody"] = Obchody; 
			dict["PartnerID"] = PartnerID.NullifyZero(true);
			dict["Plaz"] = Plaz; 
			dict["Poloha"] = Poloha; 
			dict["PouzeProvizniProdej"] = PouzeProvizniProdej;
			dict["Poznamky"] = Poznamky; 
			dict["SportAZabava"] = SportAZabava; 
			dict["Stravovani"] = Stravovani; 
			dict["Ubytováni"] = Ubytováni; 
			dict["UrlID"] = UrlID.NullifyZero(true);
			dict["VeVypisuCenaOdZaCelyObjekt"] = VeVypisuCenaOdZaCelyObjekt;
			dict["Vybaveni"] = Vybaveni; 
			dict["ZobrazovatUpoutavkyNaTentoZajezd"] = ZobrazovatUpoutavkyNaTentoZajezd;
			// ID is added only when bSaveID is true, so callers that let the database assign the
			// key leave it out of the dictionary.
			if(bSaveID) dict["ID"] = ID;
		}

		#endregion DB methods

		#region Other DataSource methods

		/// <summary>
		/// Write values of CKHotel to TextBuilder. Read all values from reader row.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			// Reads raw reader values by column name rather than through the properties, so no
			// length checks run here; the call order must match SqlToTextBuilderHeader field for
			// field.
			Utils.AddInt(rd["AdresaID"], sb);
			Utils.AddBool(rd["CenaJeZaOsobu"], sb);
			Utils.AddString(rd["CenaNezahrnuje"], sb);
			Utils.AddString(rd["CenaZahrnuje"], sb);
			Utils.AddInt(rd["DestinaceStrediskoID"], sb);
			Utils.AddInt(rd["DodavatelStravyID"], sb);
			Utils.AddInt(rd["DopravceID"], sb);
			Utils.AddInt(rd["EditableContentID"], sb);
			Utils.AddInt(rd["FotogalerieID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddBool(rd["JeTip"], sb);
			Utils.AddInt(rd["KategorieHoteluID"], sb);
			Utils.AddBool(rd["MaAtypickeZajezdy"], sb);
			Utils.AddBool(rd["MaZajezdy10Dni"], sb);
			Utils.AddBool(rd["MaZajezdy7Dni"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddBool(rd["NezobrazovatNaWebu"], sb);
			Utils.AddString(rd["Obchody"], sb);
			Utils.AddInt(rd["PartnerID"], sb);
			Utils.AddString(rd["Plaz"], sb);
			Utils.AddString(rd["Poloha"], sb);
			Utils.AddBool(rd["PouzeProvizniProdej"], sb);
			Utils.AddString(rd["Poznamky"], sb);
			Utils.AddString(rd["SportAZabava"], sb);
			Utils.AddString(rd["Stravovani"], sb);
			Utils.AddString(rd["Ubytováni"], sb);
			Utils.AddInt(rd["UrlID"], sb);
			Utils.AddBool(rd["VeVypisuCenaOdZaCelyObjekt"], sb);
			Utils.AddString(rd["Vybaveni"], sb);
			Utils.AddBool(rd["ZobrazovatUpoutavkyNaTentoZajezd"], sb);
		}
		/// <summary>	Set value of property from import file. Convert to correct type from string. </summary>
		/// <param name="strName"> Name of the property. </param>
		/// <param name="strValue"> Value of the property as string. </param>
		public override void SetImportValue(string strName, string strValue)
		{
			// Counterpart to the export: string columns are passed through
			// Utils.ToStringFromExport, and numbers and booleans fall back to 0 and false as in
			// SetValue; unknown names are ignored.
			switch(strName)
			{
				case "AdresaID": this.AdresaID = strValue.ToIntOrDefault(0);  break;
				case "CenaJeZaOsobu": this.CenaJeZaOsobu = strValue.ToBoolOrDefault(false);  break;
				case "CenaNezahrnuje": this.CenaNezahrnuje = Utils.ToStringFromExport(strValue); break;
				case "CenaZahrnuje": this.CenaZahrnuje = Utils.ToStringFromExport(strValue); break;
				case "DestinaceStrediskoID": this.DestinaceStrediskoID = strValue.ToIntOrDefault(0);  break;
				case "DodavatelStravyID": this.DodavatelStravyID = strValue.ToIntOrDefault(0);  break;
				case "DopravceID": this.DopravceID = strValue.ToIntOrDefault(0);  break;
				case "EditableContentID": this.EditableContentID = strValue.ToIntOrDefault(0);  break;
				case "FotogalerieID": this.FotogalerieID = strValue.ToIntOrDefault(0);  break;
				case "ID": this.ID = strValue.ToIntOrDefault(0);  break;
				case "JeTip": this.JeTip = strValue.ToBoolOrDefault(false);  break;
				case "KategorieHoteluID": this.KategorieHoteluID = strValue.ToIntOrDefault(0);  break;
				case "MaAtypickeZajezdy": this.MaAtypickeZajezdy = strValue.ToBoolOrDefault(false);  break;
				case "MaZajezdy10Dni": this.MaZajezdy10Dni = strValue.ToBoolOrDefault(false);  break;
				case "MaZajezdy7Dni": this.MaZajezdy7Dni = strValue.ToBoolOrDefault(false);  break;
				case "Nazev": this.Nazev = Utils.ToStringFromExport(strValue); break;
				case "NezobrazovatNaWebu": this.NezobrazovatNaWebu = strValue.ToBoolOrDefault(false);  break;
				case "Obchody": this.Obchody = Utils.ToStringFromExport(strValue); break;
				case "PartnerID": this.PartnerID = strValue.ToIntOrDefault(0);  break;
				case "Plaz": this.Plaz = Utils.ToStringFromExport(strValue); break;
				case "Poloha": this.Poloha = Utils.ToStringFromExport(strValue); break;
				case "PouzeProvizniProdej": this.PouzeProvizniProdej = strValue.ToBoolOrDefault(false);  break;
				case "Poznamky": this.Poznamky = Utils.ToStringFromExport(strValue); break;
				case "SportAZabava": this.SportAZabava = Utils.ToStringFromExport(strValue); break;
				case "Stravovani": this.Stravovani = Utils.ToStringFromExport(strValue); break;
				case "Ubytováni": this.Ubytováni = Utils.ToStringFromExport(strValue); break;
				case "UrlID": this.UrlID = strValue.ToIntOrDefault(0);  break;
				case "VeVypisuCenaOdZaCelyObjekt": this.VeVypisuCenaOdZaCelyObjekt = strValue.ToBoolOrDefault(false);  break;
				case "Vybaveni": this.Vybaveni = Utils.ToStringFromExport(strValue); break;
				case "ZobrazovatUpoutavkyNaTentoZajezd": this.ZobrazovatUpoutavkyNaTentoZajezd = strValue.ToBoolOrDefault(false);  break;
			}
		}
		/// <summary>
		/// Lets base-class code walk the column set without knowing this type.
		/// </summary>
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		#endregion Other DataSource methods

		#region Public Properties

		/// <summary>
		/// Plain ID columns; the navigation setters below write 0 when given null.
		/// </summary>
		public virtual int AdresaID { get; set; }
		public virtual bool CenaJeZaOsobu { get; set; }
		/// <summary>
		/// Each length-checked setter calls CheckLength before it assigns, so the backing field is
		/// written only after the check returns.
		/// </summary>
		public virtual string CenaNezahrnuje
		{
			get { return _strCenaNezahrnuje; }
			set
			{
				value.CheckLength("CenaNezahrnuje", CenaNezahrnuje_MaxLength);
				_strCenaNezahrnuje = value;
			}
		}
		public virtual string CenaZahrnuje
		{
			get { return _strCenaZahrnuje; }
			set
			{
				value.CheckLength("CenaZahrnuje", CenaZahrnuje_MaxLength);
				_strCenaZahrnuje = value;
			}
		}
		public virtual int DestinaceStrediskoID { get; set; }
		public virtual int DodavatelStravyID { get; set; }
		public virtual int DopravceID { get; set; }
		public virtual int EditableContentID { get; set; }
		public virtual int FotogalerieID { get; set; }
		public virtual bool JeTip { get; set; }
		public virtual int KategorieHoteluID { get; set; }
		public virtual bool MaAtypickeZajezdy { get; set; }
		public virtual bool MaZajezdy10Dni { get; set; }
		public virtual bool MaZajezdy7Dni { get; set; }
		public virtual string Nazev
		{
			get { return _strNazev; }
			set
			{
				value.CheckLength("Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}
		public virtual bool NezobrazovatNaWebu { get; set; }
		public virtual string Obchody
		{
			get { return _strObchody; }
			set
			{
				value.CheckLength("Obchody", Obchody_MaxLength);
				_strObchody = value;
			}
		}
		public virtual int PartnerID { get; set; }
		public virtual string Plaz
		{
			get { return _strPlaz; }
			set
			{
				value.CheckLength("Plaz", Plaz_MaxLength);
				_strPlaz = value;
			}
		}
		public virtual string Poloha
		{
			get { return _strPoloha; }
			set
			{
				value.CheckLength("Poloha", Poloha_MaxLength);
				_strPoloha = value;
			}
		}
		public virtual bool PouzeProvizniProdej { get; set; }
		public virtual string Poznamky
		{
			get { return _strPoznamky; }
			set
			{
				value.CheckLength("Poznamky", Poznamky_MaxLength);
				_strPoznamky = value;
			}
		}
		public virtual string SportAZabava
		{
			get { return _strSportAZabava; }
			set
			{
				value.CheckLength("SportAZabava", SportAZabava_MaxLength);
				_strSportAZabava = value;
			}
		}
		public virtual string Stravovani
		{
			get { return _strStravovani; }
			set
			{
				value.CheckLength("Stravovani", Stravovani_MaxLength);
				_strStravovani = value;
			}
		}
		public virtual string Ubytováni
		{
			get { return _strUbytováni; }
			set
			{
				value.CheckLength("Ubytováni", Ubytováni_MaxLength);
				_strUbytováni = value;
			}
		}
		public virtual int UrlID { get; set; }
		public virtual bool VeVypisuCenaOdZaCelyObjekt { get; set; }
		public virtual string Vybaveni
		{
			get { return _strVybaveni; }
			set
			{
				value.CheckLength("Vybaveni", Vybaveni_MaxLength);
				_strVybaveni = value;
			}
		}
		public virtual bool ZobrazovatUpoutavkyNaTentoZajezd { get; set; }

		/// <summary>
		/// Each get runs a fresh SelectByID with the current AdresaID, so the result follows later
		/// changes to the ID; setting null stores 0.
		/// </summary>
		public virtual Adresa Adresa
		{
			get { return DataSource.SelectByID<Adresa>(AdresaID); }
			set { AdresaID = value?.ID ?? 0; }
		}

		public virtual CKDestinaceStredisko DestinaceStredisko
		{
			get { return DataSource.SelectByID<CKDestinaceStredisko>(DestinaceStrediskoID); }
			set { DestinaceStrediskoID = value?.ID ?? 0; }
		}

		public virtual CKDopravce Dopravce
		{
			get { return DataSource.SelectByID<CKDopravce>(DopravceID); }
			set { DopravceID = value?.ID ?? 0; }
		}

		public virtual EditableContent EditableContent
		{
			get { return DataSource.SelectByID<EditableContent>(EditableContentID); }
			set { EditableContentID = value?.ID ?? 0; }
		}

		public virtual Fotogalerie Fotogalerie
		{
			get { return DataSource.SelectByID<Fotogalerie>(FotogalerieID); }
			set { FotogalerieID = value?.ID ?? 0; }
		}

		public virtual CKKategorieHotelu KategorieHotelu
		{
			get { return DataSource.SelectByID<CKKategorieHotelu>(KategorieHoteluID); }
			set { KategorieHoteluID = value?.ID ?? 0; }
		}

		/// <summary>
		/// Resolved on each access; PartnerNazev and the grid's Partner column both read through
		/// this property.
		/// </summary>
		public virtual CKPartner Partner
		{
			get { return DataSource.SelectByID<CKPartner>(PartnerID); }
			set { PartnerID = value?.ID ?? 0; }
		}

		/// <summary>
		/// Title and Delete both read the hotel's Url through this property.
		/// </summary>
		public virtual Url Url
		{
			get { return DataSource.SelectByID<Url>(UrlID); }
			set { UrlID = value?.ID ?? 0; }
		}

		/// <summary>	Get array of child objects of class 'CKSezona'. </summary>
		public virtual CKSezona[] Kids_CKSezony 
		{ 
			get 
			{
				// The ID > 0 guard returns an empty array for a hotel that has no key yet, without
				// running a query.
				return ID > 0 ? DataSource.SelectWhereArray<CKSezona, int>("HotelID", ID, a => a.HotelID) : new CKSezona[0]; 
			} 
		}

		/// <summary>	Get array of child objects of class 'CKRezervace'. </summary>
		public virtual CKRezervace[] Kids_CKRezervace 
		{ 
			get 
			{
				// Same guard as the seasons list: with no positive ID, no query is run.
				return ID > 0 ? DataSource.SelectWhereArray<CKRezervace, int>("HotelID", ID, a => a.HotelID) : new CKRezervace[0]; 
			} 
		}

		/// <summary>	Get array of child objects of class 'CKApartman'. </summary>
		public virtual CKApartman[] Kids_CKApartmany 
		{ 
			get 
			{
				// Used by TypyApartmanu, Apartmany and ApartmanyByCisloPokoje; each access runs a
				// new query.
				return ID > 0 ? DataSource.SelectWhereArray<CKApartman, int>("HotelID", ID, a => a.HotelID) : new CKApartman[0]; 
			} 
		}

		#endregion Properties

		#region Auxiliary functions

		/// <summary>	Test if is is empty of data (test all columns except ID). <summary>
		protected override bool IsEmptyRaw { get { return AdresaID.IsEmpty() && CenaJeZaOsobu.IsEmpty() && CenaNezahrnuje.IsEmpty() && CenaZahrnuje.IsEmpty() && DestinaceStrediskoID.IsEmpty() && DodavatelStravyID.IsEmpty() && DopravceID.IsEmpty() && EditableContentID.IsEmpty() && FotogalerieID.IsEmpty() && JeTip.IsEmpty() && KategorieHoteluID.IsEmpty() && MaAtypickeZajezdy.IsEmpty() && MaZajezdy10Dni.IsEmpty() && MaZajezdy7Dni.IsEmpty() && Nazev.IsEmpty() && NezobrazovatNaWebu.IsEmpty() && Obchody.IsEmpty() && PartnerID.IsEmpty() && Plaz.IsEmpty() && Poloha.IsEmpty() && PouzeProvizniProdej.IsEmpty() && Poznamky.IsEmpty() && SportAZabava.IsEmpty() && Stravovani.IsEmpty() && Ubytováni.IsEmpty() && UrlID.IsEmpty() && VeVypisuCenaOdZaCelyObjekt.IsEmpty() && Vybaveni.IsEmpty() && ZobrazovatUpoutavkyNaTentoZajezd.IsEmpty();} }

		/// <summary>	Copy object data from this to 'a' variable. <summary>
		public override void CopyTo(CKHotel a)
		{
			// CopyToEx runs first, then every column including ID is copied; strings go through
			// the target's setters and are length-checked again.
			CopyToEx(a);
			a.AdresaID = this.AdresaID;
			a.CenaJeZaOsobu = this.CenaJeZaOsobu;
			a.CenaNezahrnuje = this.CenaNezahrnuje;
			a.CenaZahrnuje = this.CenaZahrnuje;
			a.DestinaceStrediskoID = this.DestinaceStrediskoID;
			a.DodavatelStravyID = this.DodavatelStravyID;
			a.DopravceID = this.DopravceID;
			a.EditableContentID = this.EditableContentID;
			a.FotogalerieID = this.FotogalerieID;
			a.ID = this.ID;
			a.JeTip = this.JeTip;
			a.KategorieHoteluID = this.KategorieHoteluID;
			a.MaAtypickeZajezdy = this.MaAtypickeZajezdy;
			a.MaZajezdy10Dni = this.MaZajezdy10Dni;
			a.MaZajezdy7Dni = this.MaZajezdy7Dni;
			a.Nazev = this.Nazev;
			a.NezobrazovatNaWebu = this.NezobrazovatNaWebu;
			a.Obchody = this.Obchody;
			a.PartnerID = this.PartnerID;
			a.Plaz = this.Plaz;
			a.Poloha = this.Poloha;
			a.PouzeProvizniProdej = this.PouzeProvizniProdej;
			a.Poznamky = this.Poznamky;
			a.SportAZabava = this.SportAZabava;
			a.Stravovani = this.Stravovani;
			a.Ubytováni = this.Ubytováni;
			a.UrlID = this.UrlID;
			a.VeVypisuCenaOdZaCelyObjekt = this.VeVypisuCenaOdZaCelyObjekt;
			a.Vybaveni = this.Vybaveni;
			a.ZobrazovatUpoutavkyNaTentoZajezd = this.ZobrazovatUpoutavkyNaTentoZajezd;
		}

		/// <summary>	Compare data of two objects. </summary>
		public override bool Equals(CKHotel b) { return EqualsDataEx(b); }

		/// <summary>	Compare data of two objects. </summary>
		public override bool EqualsDataEx(CKHotel b)
		{
			// A null argument gives false; base-level equality via EqualsEx is checked before the
			// columns, and the first differing column ends the comparison.
			if(b == null) return false;
			if(!EqualsEx(b)) return false;
			if(AdresaID != b.AdresaID) return false; 
			if(CenaJeZaOsobu != b.CenaJeZaOsobu) return false; 
			// Strings are compared with EqualsNotNull, while the numeric and boolean columns use
			// plain != comparisons.
			if(!CenaNezahrnuje.EqualsNotNull(b.CenaNezahrnuje)) return false; 
			if(!CenaZahrnuje.EqualsNotNull(b.CenaZahrnuje)) return false; 
			if(DestinaceStrediskoID != b.DestinaceStrediskoID) return false; 
			if(DodavatelStravyID != b.DodavatelStravyID) return false; 
			if(DopravceID != b.DopravceID) return false; 
			if(EditableContentID != b.EditableContentID) return false; 
			if(FotogalerieID != b.FotogalerieID) return false; 
			if(ID != b.ID) return false; 
			if(JeTip != b.JeTip) return false; 
			if(KategorieHoteluID != b.KategorieHoteluID) return false; 
			if(MaAtypickeZajezdy != b.MaAtypickeZajezdy) return false; 
			if(MaZajezdy10Dni != b.MaZajezdy10Dni) return false; 
			if(MaZajezdy7Dni != b.MaZajezdy7Dni) return false; 
			if(!Nazev.EqualsNotNull(b.Nazev)) return false; 
			if(NezobrazovatNaWebu != b.NezobrazovatNaWebu) return false; 
			if(!Obchody.EqualsNotNull(b.Obchody)) return false; 
			if(PartnerID != b.PartnerID) return false; 
			if(!Plaz.EqualsNotNull(b.Plaz)) return false; 
			if(!Poloha.EqualsNotNull(b.Poloha)) return false; 
			if(PouzeProvizniProdej != b.PouzeProvizniProdej) return false; 
			if(!Poznamky.EqualsNotNull(b.Poznamky)) return false; 
			if(!SportAZabava.EqualsNotNull(b.SportAZabava)) return false; 
			if(!Stravovani.EqualsNotNull(b.Stravovani)) return false; 
			if(!Ubytováni.EqualsNotNull(b.Ubytováni)) return false; 
			if(UrlID != b.UrlID) return false; 
			if(VeVypisuCenaOdZaCelyObjekt != b.VeVypisuCenaOdZaCelyObjekt) return false; 
			if(!Vybaveni.EqualsNotNull(b.Vybaveni)) return false; 
			if(ZobrazovatUpoutavkyNaTentoZajezd != b.ZobrazovatUpoutavkyNaTentoZajezd) return false; 
			return true;
		}

		#endregion Auxiliary methods

		#region User Code Block

		/// <summary> Image for design. </summary>
		public ImageOriginal MasterImage
		{
			// Null when the hotel has no resolvable gallery, because of the null-conditional
			// access.
			get { return Fotogalerie?.UvodniObrazek; }
		}

		public string CelaAdresa
		{
			get { return Adresa?.CelaAdresa; }
		}

		public string PartnerNazev
		{
			// Reads Partner once into a local, so only one lookup is made per call.
			get { CKPartner a = Partner; return a == null ? null : a.Nazev; }
		}

		/// <summary>
		/// These three Lang properties return the same values as Title, Nazev and MetaDescription.
		/// </summary>
		public string TitleLang
		{
			get { return this.Title; }
		}
		public string NazevLang
		{
			get { return this.Nazev; }
		}
		public string MetaDescriptionLang
		{
			get { return this.MetaDescription; }
		}

		/// <summary>	Destinace země hotelu. </summary>
		public CKDestinaceCountry DestinaceCountry
		{
			get
			{
				// Country and region are not stored on the hotel; they are reached through the
				// resort, and a missing resort gives null.
				CKDestinaceStredisko a = DestinaceStredisko;
				if(a == null) return null;
				return a.DestinaceCountry;
			}
		}

		/// <summary>	Destinace oblasti hotelu. </summary>
		public CKDestinaceOblast DestinaceOblast
		{
			get
			{
				CKDestinaceStredisko a = DestinaceStredisko;
				if(a == null) return null;
				return a.DestinaceOblast;
			}
		}

		public string DestinaceStr
		{
			get
			{
				// Joins resort, region and Czech country name, for example "Resort, Region,
				// Country", each separated by a comma and a space.
				return DestinaceStredisko.Nazev + ", " + DestinaceOblast.Nazev + ", " + DestinaceCountry.CeskyNazev;
			}
		}

		/// <summary>	Sezóny hotelu. </summary>
		public CKSezona[] Sezony
		{
			get
			{
				// Alias for the child-season list, so it has the same empty result when ID is not
				// positive.
				return Kids_CKSezony;
			}
		}

		/// <summary>	Typy apartmánů dostupné v hotelu. </summary>
		public CKTypApartmanu[] TypyApartmanu
		{
			get
			{
				// Keyed by TypApartmanuID, so only the first apartment of each type supplies the
				// type object; for apartments of types 5, 2, 5 the result is [type 2, type 5],
				// sorted by type ID.
				SortedList list = new SortedList();
				foreach(CKApartman apart in Kids_CKApartmany)
					if(!list.ContainsKey(apart.TypApartmanuID))
						list.Add(apart.TypApartmanuID, apart.TypApartmanu);
				return ME.Ut.List.ValuesToArray(list, typeof(CKTypApartmanu)) as CKTypApartmanu[];
			}
		}

		/// <summary>	Termíny hotelu, které jsou aktuální. </summary>
		public CKTerminVSezone[] TerminyVSezone
		{
			get
			{
				// A date is kept when its start or its end falls inside the season window,
				// inclusive; with a season of 1 Jun to 30 Sep, a date from 25 May to 1 Jun is kept
				// because its end lies in the window.
				CKNastaveni nas = CKNastaveni.GetNastaveni(DataSource);
				SortedList list = new SortedList();
				foreach(CKSezona sezona in Sezony)
				{
					foreach(CKTerminVSezone zt in sezona.Terminy)
						if(
							(nas.ZacatekSezony <= zt.TerminOd && zt.TerminOd <= nas.KonecSezony) || 
							(nas.ZacatekSezony <= zt.TerminDo && zt.TerminDo <= nas.KonecSezony)
							)
						{
						// The indexer replaces any earlier entry with the same TerminOd, so of two
						// dates starting on the same day only the last one visited remains.
						list[zt.TerminOd] = zt;
					}
				}
				return ME.Ut.List.ValuesToArray(list, typeof(CKTerminVSezone)) as CKTerminVSezone[];
			}
		}

		/// <summary>	Typy apartmánů dostupné v hotelu a volné v některém z termínů. </summary>
		public CKTypApartmanu[] VolneTypyApartmanu
		{
			get
			{
				// Types free in several seasons are collapsed by type ID, so each appears once,
				// ordered by ID.
				SortedList list = new SortedList();
				foreach(CKSezona sezona in Sezony)
				{
					foreach(CKTypApartmanu t in sezona.VolneTypyApartmanu)
						list[t.ID] = t;
				}
				return ME.Ut.List.ValuesToArray(list, typeof(CKTypApartmanu)) as CKTypApartmanu[];
			}
		}
	
		/// <summary>	Aktuální termíny hotelu, ve kterých je volný apartmán daného typu. </summary>
		public CKTerminVSezone[] VolneTerminyTypuApartmanu(CKTypApartmanu typApart)
		{
			// A null type gives an empty array; otherwise only the current dates from
			// LetosniTerminy are checked, keeping those where NajdiVolnyApartman finds a free
			// apartment.
			if(typApart == null) return new CKTerminVSezone[0];
			ArrayList list = new ArrayList();
			foreach(CKTerminVSezone termvSezone in LetosniTerminy) 
			{
				if(termvSezone.NajdiVolnyApartman(typApart) != null)
					list.Add(termvSezone);
			}
			
			return list.ToArray(typeof(CKTerminVSezone)) as CKTerminVSezone[];
		}
		
		/// <summary>	Apartmány v hotelu. </summary>
		public CKApartman[] Apartmany
		{
			get { return Kids_CKApartmany; }
		}

		/// <summary>	Apartmány v hotelu seřazené podle čísla apartmánu. </summary>
		public CKApartman[] ApartmanyByCisloPokoje
		{
			get
			{
				// Sorts a copy so the array from the child query is not reordered in place.
				CKApartman[] aparts = Kids_CKApartmany.ToArray();
				Array.Sort(aparts, new CompareApart());
				return aparts;
			}
		}

		/// <summary>	Všechny termíny hotelu. </summary>
		public CKTerminVSezone[] Terminy
		{
			get
			{
				// Collects every date of every season with no window filter, keyed by TerminOd in
				// a SortedMultiList rather than the overwriting SortedList used by TerminyVSezone.
				ME.Ut.SortedMultiList list = new ME.Ut.SortedMultiList();
				foreach(CKSezona sezona in Sezony)
				{
					foreach(CKTerminVSezone tvs in sezona.Terminy)
						list.Add(tvs.TerminOd, tvs);
				}
				return list.ToArray(typeof(CKTerminVSezone)) as CKTerminVSezone[];
			}
		}

		/// <summary>	Termíny hotelu, které jsou aktuální. </summary>
		public CKTerminVSezone[] LetosniTerminy
		{
			get
			{
				// The lower bound is the later of season start and today. With a season from 1 May
				// to 1 Oct and today 10 Jun, a date starting 3 Jun is dropped, one starting 17 Jun
				// is kept, and one starting 1 Oct is dropped because the end bound is exclusive.
				CKNastaveni nas = CKNastaveni.GetNastaveni(DataSource);
				DateTime dtctnst = nas.ZacatekSezony;
				if(dtctnst < DateTime.Today) dtctnst = DateTime.Today;
				ME.Ut.SortedMultiList list = new ME.Ut.SortedMultiList();
				foreach(CKSezona sezona in Sezony)
				{
					foreach(CKTerminVSezone tvs in sezona.Terminy)
						if(dtctnst <= tvs.TerminOd && tvs.TerminOd < nas.KonecSezony)
							list.Add(tvs.TerminOd, tvs);
				}
				return list.ToArray(typeof(CKTerminVSezone)) as CKTerminVSezone[];
			}
		}

		/// <summary>	Termíny hotelu, které jsou aktuální a Last Minute. </summary>
		public CKTerminVSezone[] LetosniTerminyLastMinute
		{
			get
			{
				// Keeps the chronological order of LetosniTerminy and selects the dates flagged
				// LastMinute.
				ArrayList list = new ArrayList();
				CKTerminVSezone[] terms = LetosniTerminy;
				foreach(CKTerminVSezone tvs in terms)
					if(tvs.LastMinute) list.Add(tvs);
				return list.ToArray(typeof(CKTerminVSezone)) as CKTerminVSezone[];
			}
		}

		/// <summary>	Termíny hotelu, které jsou aktuální a nejsou Last Minute. </summary>
		public CKTerminVSezone[] LetosniTerminyNeLastMinute
		{
			get
			{
				// Complement of LetosniTerminyLastMinute over the same current dates.
				ArrayList list = new ArrayList();
				CKTerminVSezone[] terms = LetosniTerminy;
				foreach(CKTerminVSezone tvs in terms)
					if(!tvs.LastMinute) list.Add(tvs);
				return list.ToArray(typeof(CKTerminVSezone)) as CKTerminVSezone[];
			}
		}

		public bool MaVolnyLastMinute
		{
			get
			{
				// Stops at the first free last-minute date; the whole check still computes
				// LetosniTerminy first.
				foreach(CKTerminVSezone tvs in LetosniTerminyLastMinute)
					if(tvs.JeVolny) return true;
				return false;
			}
		}

		/// <summary>	Rezervace hotelu, které jsou aktuální. </summary>
		public CKRezervace[] LetosniRezervace
		{
			get
			{
				// A reservation is kept when CasySePrekryvaji reports an overlap between the
				// season window and the reservation's TerminOd–TerminDo range.
				CKNastaveni nas = CKNastaveni.GetNastaveni(DataSource);
				ArrayList list = new ArrayList();
				foreach(CKRezervace rez in Rezervace)
					if(ME.Ut.Obj.CasySePrekryvaji(nas.ZacatekSezony, nas.KonecSezony, rez.TerminOd, rez.TerminDo))
						list.Add(rez);
				return list.ToArray(typeof(CKRezervace)) as CKRezervace[];
			}
		}

		/// <summary>	Všechny rezervace hotelu. </summary>
		public CKRezervace[] Rezervace
		{
			get
			{
				// Queries by HotelID on every access and has no ID > 0 guard, unlike
				// Kids_CKRezervace.
				return DataSource.SelectWhereArray<CKRezervace, int>("HotelID", ID, a => a.HotelID);
			}
		}

		public string CenaJeZaStr
		{
			// Text for the price unit: "osobu" when CenaJeZaOsobu is true, otherwise "apartmán".
			get { return CenaJeZaOsobu ? "osobu" : "apartmán"; }
		}

		/// <summary>	Načti hotely se zájezdy. </summary>
		public static CKHotel[] HotelySeZajezdy7Dni(IDataManager dataSource)
		{
			// The three HotelySeZajezdy finders each select hotels whose named boolean column is
			// true.
			return dataSource.SelectWhereArray<CKHotel, bool>("MaZajezdy7Dni", true, a => a.MaZajezdy7Dni);
		}

		/// <summary>	Načti hotely se zájezdy. </summary>
		public static CKHotel[] HotelySeZajezdy10Dni(IDataManager dataSource)
		{
			return dataSource.SelectWhereArray<CKHotel, bool>("MaZajezdy10Dni", true, a => a.MaZajezdy10Dni);
		}

		/// <summary>	Načti hotely se zájezdy. </summary>
		public static CKHotel[] HotelySeZajezdyAtyp(IDataManager dataSource)
		{
			return dataSource.SelectWhereArray<CKHotel, bool>("MaAtypickeZajezdy", true, a => a.MaAtypickeZajezdy);
		}

		/// <summary>	Načti hotely se zájezdy. </summary>
		public static CKHotel[] HotelySLastMinuteZajezdy(IDataManager dataSource)
		{
			// Loads every hotel and evaluates MaVolnyLastMinute on each, so each hotel triggers
			// its own season and date lookups.
			ArrayList list = new ArrayList();
			CKHotel[] all = dataSource.SelectAll<CKHotel>().ToArray();
			foreach(CKHotel hotel in all)
				if(hotel.MaVolnyLastMinute) list.Add(hotel);
			return list.ToArray(typeof(CKHotel)) as CKHotel[];
		}

		public static CKHotel[] FindByNazev(string strNazev, IDataManager dataSource)
		{
			// Uses an exact match on the Nazev column.
			return dataSource.SelectWhereArray<CKHotel, string>("Nazev", strNazev, a => a.Nazev);
		}

		public static CKHotel FindOneByNazev(string strNazev, IDataManager dataSource)
		{
			// No match gives null, one match returns that hotel, and two or more throw an
			// Exception that names the duplicate.
			CKHotel[] hotels = FindByNazev(strNazev, dataSource);
			switch(hotels.Length)
			{
				case 0:
					return null;
				case 1:
					return hotels[0];
				default:
					throw new Exception("Chyba: více hotelů má stejný název: " + strNazev);
			}
		}
		
		/// <summary>	Najdi sezónu pro datum. </summary>
		public CKSezona GetSezonaProDatum(DateTime dtDate)
		{
			// The date is first normalised to the night unit, and a season matches only if it
			// contains both that night and the next day.
			dtDate = RezervaceCasovaJednotka.Accomodate(dtDate, RezervaceCasovaJednotka.ETyp.Noc);
			DateTime dtto = dtDate.AddDays(1);

			CKSezona rSez = null;
			foreach(CKSezona sezona in Sezony)
			{
				if(sezona.ObsahujeDatum(dtDate) && sezona.ObsahujeDatum(dtto))
				{
					if(rSez == null)
					{
						rSez = sezona;
					}
					else
					{
						// Among matching seasons, the one with the latest TerminOd wins; because
						// the comparison is strict, a tie keeps the season found first.
						if(rSez.TerminOd < sezona.TerminOd)
							rSez = sezona;
					}
				}
			}
			
			return rSez;
		}

		/// <summary>	Najdi termín pro začátek data, nebo null. </summary>
		public CKTerminVSezone FindTerminFrom(DateTime dtOd)
		{
			// DateTime.MinValue is treated as "no date" and gives null; otherwise the first
			// window-filtered date whose start has the same calendar day as dtOd is returned, with
			// time of day ignored.
			if(dtOd == DateTime.MinValue) return null;
			foreach(CKTerminVSezone term in TerminyVSezone)
				if(term.TerminOd.Date == dtOd.Date)
					return term;
			return null;
		}

		#region Grid Format

		/// <summary> Formátování sloupců gridu. </summary>
		public static DataGridEx.GridFormatter GridFormat
		{
			get
			{
				// Column paths such as "Adresa.CelaAdresa" name properties reached through the
				// navigation properties, so each grid cell may trigger a lookup.
				DataGridEx.GridFormatter formatter = new DataGridEx.GridFormatter();
				formatter.AddColumnFormatter(nameof(Nazev), "Název hotelu", typeof(System.Windows.Forms.DataGridTextBoxColumn), Nazev_MaxLength);
				formatter.AddColumnFormatter("Adresa.CelaAdresa", "Adresa", typeof(System.Windows.Forms.DataGridTextBoxColumn), 200);
				formatter.AddColumnFormatter("DestinaceStredisko.Nazev", "Středisko", typeof(System.Windows.Forms.DataGridTextBoxColumn), 130);
				formatter.AddColumnFormatter("DestinaceOblast.Nazev", "Oblast", typeof(System.Windows.Forms.DataGridTextBoxColumn), 130);
				formatter.AddColumnFormatter("DestinaceCountry.CeskyNazev", "Země", typeof(System.Windows.Forms.DataGridTextBoxColumn), 110);
				formatter.AddColumnFormatter("Partner.Nazev", "Partner", typeof(System.Windows.Forms.DataGridTextBoxColumn), 100);
				return formatter;
			}
		}

		/// <summary>	Naplň dataGrid. </summary>
		public static void FillDataGrid(CKHotel[] arrHotel, DataGridView dataGrid)
		{
			// Columns are added between EnterDesignMode and FinishDesignMode while layout is
			// suspended; the last column carries the CKHotel object itself.
			dataGrid.SuspendLayoutEx();
			dataGrid.EnterDesignMode();
			dataGrid.AddTextColumn("Název hotelu", Nazev_MaxLength);
			dataGrid.AddTextColumn("Adresa", 200);
			dataGrid.AddTextColumn("Středisko", 130);
			dataGrid.AddTextColumn("Oblast", 130);
			dataGrid.AddTextColumn("Země", 110);
			dataGrid.AddTextColumn("Partner", 100);
			dataGrid.AddObjectColumn(typeof(CKHotel));
			dataGrid.FinishDesignMode();

			foreach(CKHotel hot in arrHotel)
			{
				// Values are passed in the same order as the columns defined above; changing one
				// list means changing the other.
				dataGrid.AddRow(
					hot.Nazev,
					hot.CelaAdresa,
					hot.DestinaceStredisko.Nazev,
					hot.DestinaceOblast.Nazev,
					hot.DestinaceCountry.Nazev,
					hot.PartnerNazev, 
					hot
					);
			}
			dataGrid.ResumeLayout();
		}

		#endregion Grid Format

		#region Reporty, rezervace

		/// <summary>
		/// Orders apartments by CisloApartmanu using the invariant comparer, which compares the
		/// values as strings, so "10" sorts before "9".
		/// </summary>
		private class CompareApart : System.Collections.IComparer  
		{
			public int Compare(object x, object y)  
			{
				CKApartman a = x as CKApartman;
				CKApartman b = y as CKApartman;
				return System.Collections.Comparer.DefaultInvariant.Compare(a.CisloApartmanu, b.CisloApartmanu);
			}
		}

		/// <summary>
		/// The IDataManager passed here goes to the base class.
		/// </summary>
		public CKHotel(IDataManager dataSource) : base(dataSource) { }

		/// <summary>	Získej dostupnost ubytování v jednotlivých termínech, vrátí pole objektů CKRezervaceObsazeni. </summary>
		public CKRezervaceObsazeni[] GetRezervaceObsazeni(bool bPoDnech)
		{
			// Dates that end on or before the season start are skipped; dates that run into the
			// season are kept.
			ArrayList list = new ArrayList();

			CKNastaveni nas = CKNastaveni.GetNastaveni(DataSource);
			foreach(CKTerminVSezone tvs in Terminy)
			{
				if(tvs.TerminDo <= nas.ZacatekSezony)
				{
					continue;
				}

				if(bPoDnech)
				{
					// In per-day mode a date is split into one entry per night; a date from 1 Jul
					// to 4 Jul gives three entries: 1–2, 2–3 and 3–4 Jul.
					for(DateTime dtOd = tvs.TerminOd; dtOd.Date < tvs.TerminDo.Date; dtOd = dtOd.AddDays(1))
					{
						CKRezervaceObsazeni rozob = new CKRezervaceObsazeni(this, tvs, dtOd, dtOd.AddDays(1), false);
						list.Add(rozob);
					}
				}
				else
				{
					// Otherwise one entry spans the whole date; the final argument is true here
					// and false for the per-day entries.
					CKRezervaceObsazeni rozob = new CKRezervaceObsazeni(this, tvs, tvs.TerminOd, tvs.TerminDo, true);
					list.Add(rozob);
				}
			}
			return list.ToArray(typeof(CKRezervaceObsazeni)) as CKRezervaceObsazeni[];
		}

		/// <summary>	Získej rezervace hotelu, které začínají v zadaném rozmezí dat. </summary>
		public CKRezervace[] GetRezervaceOdDo(DateTime dtFrom, DateTime dtTo)
		{
			// Both bounds are normalised to the night unit, and a reservation is kept when its
			// TerminOd lies between them, inclusive at both ends.
			dtFrom = RezervaceCasovaJednotka.AccomodateNoc(dtFrom);
			dtTo = RezervaceCasovaJednotka.AccomodateNoc(dtTo);

			ArrayList list = new ArrayList();
			foreach(CKRezervace rez in Rezervace)
				if(dtFrom <= rez.TerminOd && rez.TerminOd <= dtTo)
					list.Add(rez);
			
			return list.ToArray(typeof(CKRezervace)) as CKRezervace[];
		}

		public override void Delete()
		{
			// The two checks run before anything is removed, so a hotel with current dates or
			// current-season reservations is left untouched and ExceptionMessage is thrown.
			if(this.LetosniTerminy.Length > 0)
				throw new ExceptionMessage("Nelze smazat ubytování " + this.Nazev + ", protože má aktivní sezóny.");
			if(LetosniRezervace.Length > 0)
				throw new ExceptionMessage("Nelze smazat ubytování " + this.Nazev + ", protože má rezervace letošní sezóny");

			// Reservations, seasons and apartments are deleted before the hotel row itself.
			foreach(CKRezervace rez in Rezervace)
				rez.Delete();

			foreach(CKSezona sez in this.Kids_CKSezony)
				sez.Delete();
			foreach(CKApartman aap in this.Kids_CKApartmany)
				aap.Delete();

			// The Url is resolved while the hotel row still exists and is deleted only after
			// DeleteRaw has removed the hotel.
			Url url = this.Url;
			DataSource.DeleteRaw(this);
			if(url != null) url.Delete();
		}

		public CKApartman NajdiVolnyApartman(DateTime dtOd, DateTime dtDo, CKTypApartmanu typ)
		{
			// Returns the first apartment of the type, in query order, for which JeVolnoVTerminu
			// reports the range free, or null if none is free.
			foreach(CKApartman a in FindApartmanyByTyp(typ))
				if(a.JeVolnoVTerminu(dtOd, dtDo))
					return a;
			return null;
		}

		public bool JeVolnoVTerminu(DateTime dtOd, DateTime dtDo, CKTypApartmanu typ)
		{
			// Same scan as NajdiVolnyApartman, but returns only whether a free apartment exists.
			foreach(CKApartman a in FindApartmanyByTyp(typ))
				if(a.JeVolnoVTerminu(dtOd, dtDo)) 
					return true;
			return false;
		}

		public CKApartman[] FindApartmanyByCislo(string strCislo)
		{
			// Queries the hotel's apartments, then filters with string ==, which is an ordinal,
			// case-sensitive match on CisloApartmanu.
			return DataSource.SelectWhere<CKApartman, int>("HotelID", ID, a => a.HotelID).Where(a => a.CisloApartmanu == strCislo).ToArray();
		}

		public CKApartman FindApartmanByCislo(string strCislo)
		{
			// Zero matches give null, one returns it, and duplicates throw an Exception that names
			// the number.
			CKApartman[] apartmany = FindApartmanyByCislo(strCislo);
			switch(apartmany.Length)
			{
				case 0:
					return null;
				case 1:
					return apartmany[0];
				default:
					throw new Exception("Chyba: apartmánů má stejné číslo apartmánu: " + strCislo);
			}
		}

		public CKApartman[] FindApartmanyByCisloAndTyp(string strCislo, CKTypApartmanu typ)
		{
			// Filters the in-memory Apartmany list rather than running a new filtered query, and
			// needs both type ID and number to match.
			return Apartmany.Where(a => a.TypApartmanuID == typ.ID && a.CisloApartmanu == strCislo).ToArray();
		}

		public CKApartman FindApartmanByCisloAndTyp(string strCislo, CKTypApartmanu typ)
		{
			CKApartman[] apartmany = FindApartmanyByCisloAndTyp(strCislo, typ);
			switch(apartmany.Length)
			{
				case 0:
					return null;
				case 1:
					return apartmany[0];
				default:
					throw new Exception("Chyba: více apartmánů má stejné číslo a typ apartmánu: " + strCislo);
			}
		}

		public CKApartman[] FindApartmanyByNazevTypu(string strNazev)
		{
			// An unknown type name gives null here, not an empty array.
			CKTypApartmanu typ = CKTypApartmanu.FindOneByNazev(strNazev, DataSource);
			if(typ == null) return null;
			return FindApartmanyByTyp(typ);
		}
			
		public CKApartman[] FindApartmanyByTyp(CKTypApartmanu typ)
		{
			// Matches apartments of this hotel by TypApartmanuID equal to the given type's ID.
			return DataSource.SelectWhere<CKApartman, int>("HotelID", ID, a => a.HotelID).Where(a => a.TypApartmanuID == typ.ID).ToArray();
		}

		#endregion Reporty, rezervace

		#region IHasWebContent members

		/// <summary> Titulek stránky. </summary>
		public string Title { get { return this.Url.Title; } }

		/// <summary> Obsah meta atributu description. </summary>
		public string MetaDescription { get { return null; } set { } }
		
		/// <summary> Outer template. </summary>
		public Template OuterTemplate
		{
			get 
			{
				// Looks up the "default" Sablona; if none exists, a bare Template that carries
				// only the name is returned.
				string Name = "default";
				Sablona v = Sablona.FindByNazevExact(Name, DataSource);
				if(v != null) return new Template(v);
				return new Template() { Name = Name };
			}
		}
		
		/// <summary> Inner template. </summary>
		public Template InnerTemplate
		{
			get {
				// Same lookup as OuterTemplate but under the name "CKHotel".
				string Name = "CKHotel";
				Sablona v = Sablona.FindByNazevExact(Name, DataSource);
				if(v != null) return new Template(v);
				return new Template() { Name = Name };
			}
		}

		/// <summary>
		/// The hotel itself is the page's main object.
		/// </summary>
		public object MainObject { get { return this; } }

		#endregion IHasWebContent members

		/// <summary>
		/// Combo boxes show the hotel name.
		/// </summary>
		public override string NazevDoComba { get { return Nazev; } }

		#endregion User Code Block
	}

	#endregion CKHotel
}
