using System;
using System.Collections.Generic;
using System.Web;
using System.Text;
using System.Collections;
using ME.EShop.Common;
using ME.EShop.Data;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using System.Data.SqlClient;
using System.Diagnostics;
namespace ME.EShop.DataEx
{
   /// <summary>
   /// Reprezentuje záznam v tabulce Subjekty
	/// </summary>
	public class Subjekt : BaseDataObjectEx<Subjekt>
	{
		public const string TABLE_NAME = "Subjekty";

		public const string SqlToTextBuilderHeader = "AdresaID;BankovniSpojeniID;ID;KontaktID;LoginAccountID;Poznamka;TypSubjektuID";

		public const int Poznamka_MaxLength = 500;
		protected string _strPoznamka;
		
        /// <summary>
        /// Vrací název tabulky tohoto objektu. Hodnota je shodná s konstantou typu string Subjekt.TABLE_NAME
        /// </summary>
        public override string DBTableName{ get { return TABLE_NAME;} }
		
		public override void ReadFrom(SqlDataReader rd)
		{
			this.AdresaID = rd.GetInt32("AdresaID");
			this.BankovniSpojeniID = rd.GetInt32("BankovniSpojeniID");
			this.ID = rd.GetInt32("ID");
			this.KontaktID = rd.GetInt32("KontaktID");
			this.LoginAccountID = rd.GetInt32("LoginAccountID");
			this.Poznamka = rd.GetString("Poznamka");
			this.TypSubjektuID = rd.GetInt32("TypSubjektuID");
			ReadFromFinish();
		}
		
		public override void SetValue(string strName,object objValue)
		{
			switch(strName)
			{
				case "AdresaID": this.AdresaID = objValue.ToIntOrDefault(); break;
				case "BankovniSpojeniID": this.BankovniSpojeniID = objValue.ToIntOrDefault(); break;
				case "ID": this.ID = objValue.ToIntOrDefault(); break;
				case "KontaktID": this.KontaktID = objValue.ToIntOrDefault(); break;
				case "LoginAccountID": this.LoginAccountID = objValue.ToIntOrDefault(); break;
				case "Poznamka": this.Poznamka = objValue as string; break;
				case "TypSubjektuID": this.TypSubjektuID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string,object> dict, bool bSaveID)
		{
			// Zero foreign keys are saved as NULL, so an unset address, bank, contact, login or
			// type becomes NULL rather than a link to row 0.
			dict["AdresaID"] = this.AdresaID.NullifyZero();
			dict["BankovniSpojeniID"] = this.BankovniSpojeniID.NullifyZero();
			dict["KontaktID"] = this.KontaktID.NullifyZero();
			dict["LoginAccountID"] = this.LoginAccountID.NullifyZero();
			dict["Poznamka"] = this.Poznamka;
			dict["TypSubjektuID"] = this.TypSubjektuID.NullifyZero();
			if(bSaveID) dict["ID"] = this.ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd,TextBuilder sb)
		{
			Utils.AddInt(rd["AdresaID"],sb);
			Utils.AddInt(rd["BankovniSpojeniID"],sb);
			Utils.AddInt(rd["ID"],sb);
			Utils.AddInt(rd["KontaktID"],sb);
			Utils.AddInt(rd["LoginAccountID"],sb);
			Utils.AddString(rd["Poznamka"],sb);
			Utils.AddInt(rd["TypSubjektuID"],sb);
		}

		public override void SetImportValue(string strName,string strValue)
		{
			switch(strName)
			{
				case "AdresaID": this.AdresaID = strValue.ToIntOrDefault(); break;
				case "BankovniSpojeniID": this.BankovniSpojeniID = strValue.ToIntOrDefault(); break;
				case "ID": this.ID = strValue.ToIntOrDefault(); break;
				case "KontaktID": this.KontaktID = strValue.ToIntOrDefault(); break;
				case "LoginAccountID": this.LoginAccountID = strValue.ToIntOrDefault(); break;
				case "Poznamka": this.Poznamka = strValue.ToStringFromExport(); break;
				case "TypSubjektuID": this.TypSubjektuID = strValue.ToIntOrDefault(); break;
			}
		}
		
		
		public static string[] DATA_MEMBER_NAMES = new string[] {"AdresaID","BankovniSpojeniID","ID","KontaktID","LoginAccountID","Poznamka","TypSubjektuID"};
		
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		
		/// <summary>
		/// Property representing data column "AdresaID" which type is System.Int32.
		/// </summary>
		public virtual int AdresaID {get;set;} 
		
		/// <summary>
		/// Property representing data column "BankovniSpojeniID" which type is System.Int32.
		/// </summary>
		public virtual int BankovniSpojeniID {get;set;} 
		

		
		/// <summary>
		/// Property representing data column "KontaktID" which type is System.Int32.
		/// </summary>
		public virtual int KontaktID {get;set;} 
		
		/// <summary>
		/// Property representing data column "LoginAccountID" which type is System.Int32.
		/// </summary>
		public virtual int LoginAccountID {get;set;} 
		
		/// <summary>
		/// Property representing data column "Poznamka" which type is System.String.
		/// </summary>
		public virtual string Poznamka
		{
		    get { return _strPoznamka; }
		    set 
		    {
		        Utils__.CheckLength(value, "Poznamka", Poznamka_MaxLength); 
		        _strPoznamka = value; 
		    }
		}
		
		/// <summary>
		/// Property representing data column "TypSubjektuID" which type is System.Int32.
		/// </summary>
		public virtual int TypSubjektuID {get;set;} 
		
		/// <summary>
		/// Gets or Sets current related <see cref="Adresa"/> using
		/// <see cref="AdresaID"/> as parameter for search in associated data source.
		/// </summary>
		public virtual Adresa Adresa
		{
		    get{ return DataSource.SelectByID<Adresa>(AdresaID); }
            set{ AdresaID = value?.ID ?? 0; }
		}

		/// <summary>
		/// Gets or Sets current related <see cref="BankovniSpojeni"/> using
		/// <see cref="BankovniSpojeniID"/> as parameter for search in associated data source.
		/// </summary>
		public virtual BankovniSpojeni BankovniSpojeni
		{
		    get{ return DataSource.SelectByID<BankovniSpojeni>(BankovniSpojeniID); }
            set{ BankovniSpojeniID = value?.ID ?? 0; }
		}

		/// <summary>
		/// Gets or Sets current related <see cref="Kontakt"/> using
		/// <see cref="KontaktID"/> as parameter for search in associated data source.
		/// </summary>
		public virtual Kontakt Kontakt
		{
		    get{ return DataSource.SelectByID<Kontakt>(KontaktID); }
            set{ KontaktID = value?.ID ?? 0; }
		}

		/// <summary>
		/// Gets or Sets current related <see cref="LoginAccount"/> using
		/// <see cref="LoginAccountID"/> as parameter for search in associated data source.
		/// </summary>
		public virtual LoginAccount LoginAccount
		{
		    get{ return DataSource.SelectByID<LoginAccount>(LoginAccountID); }
            set{ LoginAccountID = value?.ID ?? 0; }
		}

		/// <summary>
		/// Gets or Sets current related <see cref="TypSubjektu"/> using
		/// <see cref="TypSubjektuID"/> as parameter for search in associated data source.
		/// </summary>
		public virtual TypSubjektu TypSubjektu
		{
		    get{ return DataSource.SelectByID<TypSubjektu>(TypSubjektuID); }
            set{ TypSubjektuID = value?.ID ?? 0; }
		}
		

		
		/// <summary>
		/// Gets an array of actual <see cref="Platba"/> records using
		/// SubjektID as parameter for MASTER-DETAIL data consistency checking
		/// </summary>
		public virtual Platba[] Kids_Platby
		{
		   get{ return ID > 0 ? DataSource.SelectWhereArray<Platba,int>("SubjektID", ID,a=>a.SubjektID):new Platba[0]; }
		}


		/// <summary>
		/// Gets an array of actual <see cref="Faktura"/> records using
		/// DodavatelSubjektID as parameter for MASTER-DETAIL data consistency checking
		/// </summary>
		public virtual Faktura[] Kids_Faktury_OdberatelSubjekt
		{
		   // The property name says buyer but the query column is supplier (Dodavatel); the two
		   // Faktura lists are crossed by name. Go by the column when using them.
		   get{ return ID > 0 ? DataSource.SelectWhereArray<Faktura,int>("DodavatelSubjektID", ID,a=>a.DodavatelSubjektID):new Faktura[0]; }
		}


		/// <summary>
		/// Gets an array of actual <see cref="Faktura"/> records using
		/// OdberatelSubjektID as parameter for MASTER-DETAIL data consistency checking
		/// </summary>
		public virtual Faktura[] Kids_Faktury_DodavatelSubjekt
		{
		   // Its pair above is likewise crossed: this property filters on the buyer (Odberatel)
		   // column although its name says supplier.
		   get{ return ID > 0 ? DataSource.SelectWhereArray<Faktura,int>("OdberatelSubjektID", ID,a=>a.OdberatelSubjektID):new Faktura[0]; }
		}


		/// <summary>
		/// Gets an array of actual <see cref="Osoba"/> records using
		/// SubjektID as parameter for MASTER-DETAIL data consistency checking
		/// </summary>
		public virtual Osoba[] Kids_Osoby
		{
		   get{ return ID > 0 ? DataSource.SelectWhereArray<Osoba,int>("SubjektID", ID,a=>a.SubjektID):new Osoba[0]; }
		}


		/// <summary>
		/// Gets an array of actual <see cref="Firma"/> records using
		/// SubjektID as parameter for MASTER-DETAIL data consistency checking
		/// </summary>
		public virtual Firma[] Kids_Firmy
		{
		   get{ return ID > 0 ? DataSource.SelectWhereArray<Firma,int>("SubjektID", ID,a=>a.SubjektID):new Firma[0]; }
		}

		protected override bool IsEmptyRaw {
			get {
				return 
					AdresaID.IsEmpty() &&
					BankovniSpojeniID.IsEmpty() &&
					KontaktID.IsEmpty() &&
					LoginAccountID.IsEmpty() &&
					Poznamka.IsEmpty() &&
					TypSubjektuID.IsEmpty();
			}
		}
		
		public override void CopyTo(Subjekt a)
		{
			CopyToEx(a);
			a.AdresaID = this.AdresaID;
			a.BankovniSpojeniID = this.BankovniSpojeniID;
			a.ID = this.ID;
			a.KontaktID = this.KontaktID;
			a.LoginAccountID = this.LoginAccountID;
			a.Poznamka = this.Poznamka;
			a.TypSubjektuID = this.TypSubjektuID;
			
		}
		
		public override bool Equals(Subjekt b)
		{
			return EqualsDataEx(b);
		}
		
		public override bool EqualsDataEx(Subjekt b)
		{
			if(b == null) return false;
			else if(!EqualsEx(b)) return false;
			else if(!(this.AdresaID == b.AdresaID)) return false;
			else if(!(this.BankovniSpojeniID == b.BankovniSpojeniID)) return false;
			else if(!(this.ID == b.ID)) return false;
			else if(!(this.KontaktID == b.KontaktID)) return false;
			else if(!(this.LoginAccountID == b.LoginAccountID)) return false;
			else if(!this.Poznamka.EqualsNotNull(b.Poznamka)) return false;
			else if(!(this.TypSubjektuID == b.TypSubjektuID)) return false;
			else return true;
		}
		
		
	    /// <summary>
	    /// Returns only the first linked Firma and silently ignores any others; null when none is
	    /// linked. Each read runs a query.
	    /// </summary>
	    public Firma Firma
	    {
	        get
	        {
	            Firma[] sel = Kids_Firmy;
	            if(sel.Length > 0) return sel[0];
	            return null;
	        }
	    }

		public Osoba Osoba
	    {
			get
			{
			    Osoba[] sel = Kids_Osoby;
			    if(sel.Length > 0) return sel[0];
			    return null;
			}
		}

		public string Obec
		{
		    // Checking the ID first avoids a lookup for an unset address. A nonzero ID whose row
		    // is missing still throws on the dereference. The same applies to the address, contact
		    // and bank getters below.
		    get { return AdresaID == 0 ? null : Adresa.Obec; }
		}

	    public string Ulice
	    {
	        get { return AdresaID == 0 ? null : Adresa.Ulice; }
	    }

	    public string UliceACP
	    {
	        get { return AdresaID == 0 ? null : Adresa.UliceACP; }
	    }

	    public string CisloPopisne
	    {
	        get { return AdresaID == 0 ? null : Adresa.CisloPopisne; }
	    }

	    public string PSC
	    {
	        get { return AdresaID == 0 ? null : Adresa.PSC; }
	    }

	    public string CelaAdresa
	    {
	        get { return AdresaID == 0 ? null : Adresa.CelaAdresa; }
	    }

		public string Telefon
	    {
	        // Only the first phone and email (Telefon1, Email1) are exposed here; JoinedEmails
	        // gives the combined list.
	        get { return KontaktID == 0 ? null : Kontakt.Telefon1; }
	    }

		public string Fax
	    {
	        get { return KontaktID == 0 ? null : Kontakt.Fax; }
	    }

	    public string Email
	    {
	        get { return KontaktID == 0 ? null : Kontakt.Email1; }
	    }

	    public string JoinedEmails
	    {
	        get { return KontaktID == 0 ? null : Kontakt.JoinedEmails; }
	    }

	    public string Web
	    {
	        get { return KontaktID == 0 ? null : Kontakt.Web; }
	    }

	    public string NazevBanky
	    {
	        get { return BankovniSpojeniID == 0 ? null : BankovniSpojeni.NazevBanky; }
	    }

	    public string CisloUctu
        {
            get { return BankovniSpojeniID == 0 ? null : BankovniSpojeni.CisloUctu; }
	    }

	    public string PredcisliACisloUctu
	    {
	        get { return BankovniSpojeniID == 0 ? null : BankovniSpojeni.PredcisliACisloUctu; }
	    }

	    public string KodBanky
	    {
	        get { return BankovniSpojeniID == 0 ? null : BankovniSpojeni.KodBanky; }
	    }

	    public string PredcisliUctu
	    {
	        get { return BankovniSpojeniID == 0 ? null : BankovniSpojeni.PredcisliUctu; }
	    }

	    public string IBAN
	    {
	        get { return BankovniSpojeniID == 0 ? null : BankovniSpojeni.IBAN; }
	    }

	    public string SWIFT
	    {
	        get { return BankovniSpojeniID == 0 ? null : BankovniSpojeni.SWIFT; }
	    }

	    public Country Country
	    {
	        get { return AdresaID == 0 ? null : Adresa.Country; }
	    }

	    public string CountryCeskyNazev
	    {
	        get { return AdresaID == 0 ? null : Adresa.CountryCeskyNazev; }
	    }

		/// <summary>
		/// One login account may own at most one Subjekt. Zero matches return null, and more than
		/// one is treated as corrupt data and throws with the account ID.
		/// </summary>
		public static Subjekt FindByLoginAccount(LoginAccount account)
		{
            // Queries the account's own data source, so the result comes from the database the
            // account was loaded from.
            var selection = account.DataSource.SelectWhereArray<Subjekt, int>("LoginAccountID", account.ID,a=>a.LoginAccountID);
			switch(selection.Length)
			{
                case 0:
                    return null;
				case 1:
					return selection[0];
				default:
					throw new Exception("Chyba dat: LoginAccountID = "+account.ID);
			}
		}


		public static ME.DataGridEx.GridFormatter GridFormat { get {
				return new ME.DataGridEx.GridFormatter();
		} }
		
		/// <summary>
		/// Returns a reason only when the record holds data. Null means the empty record need not
		/// be serialized.
		/// </summary>
		public string SerializationNeededReason
		{
		    get
		    {
				if(!IsEmpty) return "Subjekt: !IsEmpty";
                return null;
		    }
		}
		
		
		public Subjekt(IDataManager dataSource) : base(dataSource)
		{
		}

	    /// <summary>
	    /// Deleting a Subjekt also deletes its address, bank details and contact, so those rows
	    /// must not be shared with another Subjekt.
	    /// </summary>
	    public override void Delete()
	    {
            // smazat adresu, banku a kontakt
            Adresa adresa = Adresa;
            BankovniSpojeni bankovniSpojeni = BankovniSpojeni;
            Kontakt kontakt = Kontakt;

            Debug.WriteLine(String.Format("Deleting {0} of ID {1}", GetType().Name,ID));
            // The Subjekt row is removed first, so the rows it references are no longer pointed at
            // when they are deleted. A failure in a later step leaves those rows orphaned.
            DataSource.DeleteRaw(this);
            
            if (adresa != null)
                adresa.Delete();
            if (bankovniSpojeni != null)
                bankovniSpojeni.Delete();
            if (kontakt != null)
                kontakt.Delete();
	    }

	    /// <summary>
	    /// Zero IDs become null in the transfer object; CreateFromData turns them back into 0, so
	    /// the round trip keeps unset links.
	    /// </summary>
	    internal Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Subjekt_Data SaveToData()
	    {
	        return DataSource.CF.Cms.VisitorStatusServices.NewSubjekt(
	            TypSubjektuID.NullifyZero(),
	            LoginAccountID.NullifyZero(),
	            AdresaID.NullifyZero(),
	            KontaktID.NullifyZero(),
	            BankovniSpojeniID.NullifyZero(),
	            Poznamka);
	    }

	    /// <summary>
	    /// Null input gives null. The new object has ID 0 and so saves as a new row; the referenced
	    /// IDs are taken unchecked and must exist in the target data source.
	    /// </summary>
	    public static Subjekt CreateFromData(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Subjekt_Data src, IDataManager dataSource)
	    {
	        if (src == null)
	            return null;
	        return new Subjekt(dataSource)
	        {
                TypSubjektuID = src.TypSubjektuID.GetValueOrDefault(),
                LoginAccountID = src.LoginAccountID.GetValueOrDefault(),
                AdresaID = src.AdresaID.GetValueOrDefault(),
                KontaktID = src.KontaktID.GetValueOrDefault(),
                BankovniSpojeniID = src.BankovniSpojeniID.GetValueOrDefault(),
	            Poznamka = src.Poznamka
	        };
	    }
	}
}
