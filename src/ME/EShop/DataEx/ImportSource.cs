using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Alvivel.Interfaces.Cms;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;
using FentaNex.Data.RemoteSql.Strategy;
using FentaNex.Collections.Generic;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Provides elementar object for databasel table ImportSource
	/// </summary>
	public class ImportSource : BaseDataObjectEx<ImportSource>
	{
		public ImportSource(IDataManager dataSource) : base(dataSource) { }
			
		/// <summary>
		/// Redirects call of ReadFrom to standard one
		/// </summary>
		/// <param name="rd">SqlDataReader that contains data</param>
		public override void ReadFrom(SqlDataReader rd)
		{
			// Reader columns are looked up by name, so the order of these reads does not matter; a
			// renamed or missing column fails here rather than leaving a default.
			AktualizovatCenyProduktuDleZdroje = rd.GetBool("AktualizovatCenyProduktuDleZdroje");
			AktualizovatPocetKusuExterniSklad = rd.GetBool("AktualizovatPocetKusuExterniSklad");
			DeaktivovatProduktyPriStazeniZeZdroje = rd.GetBool("DeaktivovatProduktyPriStazeniZeZdroje");
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			Poznamka = rd.GetString("Poznamka");
			URL = rd.GetString("URL");
			VytvaretNoveKategorieAutomaticky = rd.GetBool("VytvaretNoveKategorieAutomaticky");
			// Runs after every field is set, so whatever the base class does on finishing a read
			// sees the complete record.
			ReadFromFinish();
		}
		/// <summary>
		/// Not for general usage, used by reflection
		/// </summary>
		/// <param name="strName">Data member name</param>
		/// <param name="objValue">New value of data member</param>
		public override void SetValue(string strName,object objValue)
		{
		    // An unknown name falls through the switch and is ignored without error, so a
		    // misspelled member name leaves the object unchanged.
		    switch (strName)
		    {
		    // A value that cannot be turned into a bool, null included, gives false rather than
		    // throwing.
		    case "AktualizovatCenyProduktuDleZdroje": AktualizovatCenyProduktuDleZdroje = objValue.ToBoolOrDefault(	false); break;
		    case "AktualizovatPocetKusuExterniSklad": AktualizovatPocetKusuExterniSklad = objValue.ToBoolOrDefault(	false); break;
		    case "DeaktivovatProduktyPriStazeniZeZdroje": DeaktivovatProduktyPriStazeniZeZdroje = objValue.ToBoolOrDefault(	false); break;
		    // A value that cannot be turned into an int gives 0, the same value a record that has
		    // never been saved carries.
		    case "ID": ID = objValue.ToIntOrDefault(	0); break;
		    // The "as" cast gives null for any non-string value, so a number passed for a text
		    // member clears it instead of converting it.
		    case "Nazev": Nazev = objValue as string; break;
		    case "Poznamka": Poznamka = objValue as string; break;
		    case "URL": URL = objValue as string; break;
		    case "VytvaretNoveKategorieAutomaticky": VytvaretNoveKategorieAutomaticky = objValue.ToBoolOrDefault(	false); break;
		    }
		}
		/// <summary>
		/// Get values stored in object as dictionary name / value for saving to data source.
		/// </summary>
		/// <param name="dict">Dictionary to fill</param>
		/// <param name="bSaveID">TRUE if PK value should be saved too</param>
		public override void SaveToDict(IDictionary<string, object> dict,bool bSaveID) 
		{ 
			dict["AktualizovatCenyProduktuDleZdroje"] = AktualizovatCenyProduktuDleZdroje;
			dict["AktualizovatPocetKusuExterniSklad"] = AktualizovatPocetKusuExterniSklad;
			dict["DeaktivovatProduktyPriStazeniZeZdroje"] = DeaktivovatProduktyPriStazeniZeZdroje;
			// Nazev is stored as given; its length was already checked by the property setter when
			// it was assigned.
			dict["Nazev"] = Nazev;
			dict["Poznamka"] = Poznamka;
			dict["URL"] = URL;
			dict["VytvaretNoveKategorieAutomaticky"] = VytvaretNoveKategorieAutomaticky;
			// ID is left out unless asked for, so an insert does not send a key value and the
			// database can assign one.
			if(bSaveID) dict["ID"] = ID; 

		}
		/// <summary>
		/// Takes given database record and puts it to string representation given by SqlToTextBuilderHeader
		///</summary>
		public const string SqlToTextBuilderHeader = "AktualizovatCenyProduktuDleZdroje;AktualizovatPocetKusuExterniSklad;DeaktivovatProduktyPriStazeniZeZdroje;ID;Nazev;Poznamka;URL;VytvaretNoveKategorieAutomaticky";
				
		/// <summary>
		/// Takes given database record and puts it to string representation given by SqlToTextBuilderHeader
		///</summary>
		///<param name="rd">Active data reader, see SqlDataReader</param>
		///<param name="sb">Target string builder</param>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb )
		{
			// The order of these calls must match SqlToTextBuilderHeader column for column, or the
			// exported values land under the wrong headings.
			Utils.AddBool(rd["AktualizovatCenyProduktuDleZdroje"], sb);
			Utils.AddBool(rd["AktualizovatPocetKusuExterniSklad"], sb);
			Utils.AddBool(rd["DeaktivovatProduktyPriStazeniZeZdroje"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddString(rd["Poznamka"], sb);
			Utils.AddString(rd["URL"], sb);
			Utils.AddBool(rd["VytvaretNoveKategorieAutomaticky"], sb);
		}
		/// <summary>
		/// Not for general usage, used by reflection
		/// </summary>
		/// <param name="strName">Data member name</param>
		/// <param name="strValue">New value of data member as string</param>
		public override void SetImportValue(string strName,string strValue)
		{
		    switch (strName)
		    {
		    // Text from an export is parsed here; a string that is not a recognisable bool gives
		    // false.
		    case "AktualizovatCenyProduktuDleZdroje": AktualizovatCenyProduktuDleZdroje = strValue.ToBoolOrDefault(	false); break;
		    case "AktualizovatPocetKusuExterniSklad": AktualizovatPocetKusuExterniSklad = strValue.ToBoolOrDefault(	false); break;
		    case "DeaktivovatProduktyPriStazeniZeZdroje": DeaktivovatProduktyPriStazeniZeZdroje = strValue.ToBoolOrDefault(	false); break;
		    case "ID": ID = strValue.ToIntOrDefault(	0); break;
		    // Text members go through ToStringFromExport, which undoes whatever encoding the Add*
		    // helpers applied when the record was exported.
		    case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
		    case "Poznamka": Poznamka = Utils.ToStringFromExport(strValue); break;
		    case "URL": URL = Utils.ToStringFromExport(strValue); break;
		    case "VytvaretNoveKategorieAutomaticky": VytvaretNoveKategorieAutomaticky = strValue.ToBoolOrDefault(	false); break;
		    }
		}
		/// <summary>
		/// Gets array of percise data member names to be used by Compare, instead of
		/// default use of GetDataMembers(typeof()) to gain names of data members.
		/// Please update this part in case of changes in table structure.
		///</summary>
		public static string[] DATA_MEMBER_NAMES = new string[] { "AktualizovatCenyProduktuDleZdroje", "AktualizovatPocetKusuExterniSklad", "DeaktivovatProduktyPriStazeniZeZdroje", "ID", "Nazev", "Poznamka", "URL", "VytvaretNoveKategorieAutomaticky" };
		/// <summary>
		/// Gets array of percise data member names to be used by Compare, instead of
		/// default use of GetDataMembers(typeof()) to gain names of data members.
		/// Please update this part in case of changes in table structure.
		///</summary>
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		/// <summary>
		/// Gets or sets AktualizovatCenyProduktuDleZdroje which corresponds to field AktualizovatCenyProduktuDleZdroje in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual bool AktualizovatCenyProduktuDleZdroje{get;set;}
		/// <summary>
		/// Gets or sets AktualizovatPocetKusuExterniSklad which corresponds to field AktualizovatPocetKusuExterniSklad in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual bool AktualizovatPocetKusuExterniSklad{get;set;}
		/// <summary>
		/// Gets or sets DeaktivovatProduktyPriStazeniZeZdroje which corresponds to field DeaktivovatProduktyPriStazeniZeZdroje in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual bool DeaktivovatProduktyPriStazeniZeZdroje{get;set;}
		
		/// <summary>
		/// Gets or sets Nazev which corresponds to field Nazev in database
		/// </summary>
		protected string _strNazev;
		/// <summary>
		/// Longer values are checked against this limit in the Nazev setter through CheckLength, so
		/// the check also runs on reads, copies and imports.
		/// </summary>
		public const int Nazev_MaxLength = 250;
		/// <summary>
		/// Gets or sets Nazev which corresponds to field Nazev in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual string Nazev { get { return _strNazev; } set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); _strNazev = value; } }
		/// <summary>
		/// Gets or sets Poznamka which corresponds to field Poznamka in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual string Poznamka{get;set;}
		/// <summary>
		/// Gets or sets URL which corresponds to field URL in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual string URL{get;set;}
		/// <summary>
		/// Gets or sets VytvaretNoveKategorieAutomaticky which corresponds to field VytvaretNoveKategorieAutomaticky in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual bool VytvaretNoveKategorieAutomaticky{get;set;}
		/// <summary>
		/// Gets or sets PreferujPresnouCenuSDPH
		/// </summary>
		public bool PreferujPresnouCenuSDPH{get;set;}
		/// <summary>
		/// Gets or sets PozadujiPresnouShoduTypuProduktu
		/// </summary>
		public bool PozadujiPresnouShoduTypuProduktu{get;set;}
		/// <summary>
		/// Gets Produkty, same as Kids_Produkty
		/// </summary>
		public Produkt [] Produkty { get { return this.Kids_Produkty; } }
		/// <summary>
		/// Gets or sets Kids_Kategorie which corresponds to field ID in database
		/// </summary>
		public virtual Kategorie [] Kids_Kategorie { get { return this.ID > 0 ? this.DataSource.SelectWhereArray<Kategorie, int>("ImportSourceID",this.ID, a => a.ImportSourceID) : new Kategorie [] {}; } }
		/// <summary>
		/// Gets or sets Kids_Produkty which corresponds to field ID in database
		/// </summary>
		public virtual Produkt [] Kids_Produkty { get { return this.ID > 0 ? this.DataSource.SelectWhereArray<Produkt, int>("ImportSourceID",this.ID, a => a.ImportSourceID) : new Produkt [] {}; } }
		/// <summary>
		/// Gets or sets TABLE_NAME which corresponds to table name in database
		/// </summary>
		public const string TABLE_NAME = "ImportSource";
		/// <summary>
		/// Gets or sets DBTableName which corresponds to field TABLE_NAME in database
		/// </summary>
		public override string DBTableName { get { return TABLE_NAME; } }
		/// <summary>
		/// Gets if class is empty (all properties non empty)
		/// </summary>
		protected override bool IsEmptyRaw { get { return AktualizovatCenyProduktuDleZdroje.IsEmpty() && AktualizovatPocetKusuExterniSklad.IsEmpty() && DeaktivovatProduktyPriStazeniZeZdroje.IsEmpty() && Nazev.IsEmpty() && Poznamka.IsEmpty() && URL.IsEmpty() && VytvaretNoveKategorieAutomaticky.IsEmpty(); } }
		/// <summary>
		/// CopyTo copy parameters to given object A
		/// </summary>
		public override void CopyTo(ImportSource a) 
		{
			// Base members are copied first; the own members below then overwrite anything the
			// base copy set under the same name.
			CopyToEx(a);

			a.AktualizovatCenyProduktuDleZdroje = AktualizovatCenyProduktuDleZdroje;
			a.AktualizovatPocetKusuExterniSklad = AktualizovatPocetKusuExterniSklad;
			a.DeaktivovatProduktyPriStazeniZeZdroje = DeaktivovatProduktyPriStazeniZeZdroje;
			// ID is copied too, so the copy refers to the same database row and saving it updates
			// that row instead of inserting a new one.
			a.ID = ID;
			a.Nazev = Nazev;
			a.Poznamka = Poznamka;
			a.URL = URL;
			a.VytvaretNoveKategorieAutomaticky = VytvaretNoveKategorieAutomaticky;
		}
		/// <summary>
		/// Gets if all member are equal to member of some other ImportSource object
		/// </summary>
		/// <param name="b">Other instance to be compared with</param>
		/// <returns>true if members are equal</returns>
		public override bool Equals(ImportSource b) 
		{
			// Equals gives the same result as the full data comparison, so two objects holding the
			// same row compare equal only when every member matches.
			return EqualsDataEx(b);
		}
		/// <summary>
		/// Gets if all member are equal to member of some other ImportSource object
		/// </summary>
		/// <param name="b">Other instance to be compared with</param>
		/// <returns>true if members are equal</returns>
		public override bool EqualsDataEx(ImportSource b) 
		{
			// A null argument is never equal, which lets callers compare against a lookup result
			// that found nothing.
			if(b == null)
				return false;		
			if(!EqualsEx(b))
				return false;
			if(!(this.AktualizovatCenyProduktuDleZdroje == b.AktualizovatCenyProduktuDleZdroje))
				return false;
			if(!(this.AktualizovatPocetKusuExterniSklad == b.AktualizovatPocetKusuExterniSklad))
				return false;
			if(!(this.DeaktivovatProduktyPriStazeniZeZdroje == b.DeaktivovatProduktyPriStazeniZeZdroje))
				return false;
			if(!(this.ID == b.ID))
				return false;
			// String members are compared with EqualsNotNull instead of ==, so the null handling
			// follows that helper.
			if(!this.Nazev.EqualsNotNull(b.Nazev))
				return false;
			if(!this.Poznamka.EqualsNotNull(b.Poznamka))
				return false;
			if(!this.URL.EqualsNotNull(b.URL))
				return false;
			if(!(this.VytvaretNoveKategorieAutomaticky == b.VytvaretNoveKategorieAutomaticky))
				return false;
			
			return true;
			
		}
		/// <summary>
		/// Serves for JavaScript dataobjects
		/// </summary>
		public static ImportSource FindByNazev(string strNazev, IDataManager dataSource)
		{
			// Returns only the first row whose Nazev matches; if several sources share a name,
			// which one comes back depends on the data manager.
			return dataSource.SelectWhereFirst<ImportSource, string>("Nazev",strNazev, a => a.Nazev);
		}
	}
}
