/*
 * Maps one row of table Firmy, a company with tax and registry numbers, a name, a contact person's
 * first and last name, and a SubjektID link, to an object and back. Reading, setting, import,
 * dictionary save and text export each cover the same eight columns in the same alphabetical
 * order. The address, contact and bank properties do not store anything themselves. Each one loads
 * the linked Subjekt and returns its value, or null when SubjektID is 0. Static helpers find a
 * Firma by Subjekt or by name and reject duplicates with an exception. SaveToData and
 * CreateFromData convert to and from the I_Firma_Data form used by the visitor-status services.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Alvivel.Interfaces.Cms;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using ME.DataGridEx;
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.Ut;

namespace ME.EShop.DataEx
{
  [Serializable]
  public class Firma : BaseDataObjectEx<Firma>
  {
    public const string TABLE_NAME = "Firmy";
    /// <summary>
    /// Alphabetical column order, matching DATA_MEMBER_NAMES and the write order in
    /// SqlToTextBuilder.
    /// </summary>
    public const string SqlToTextBuilderHeader = "DIC;IC;ID;Jmeno;Nazev;ObchodniRejstrik;Prijmeni;SubjektID";
    /// <summary>
    /// Each limit is checked by the matching property setter through Utils.CheckLength.
    /// </summary>
    public const int DIC_MaxLength = 30;
    public const int IC_MaxLength = 30;
    public const int Jmeno_MaxLength = 250;
    public const int Nazev_MaxLength = 250;
    public const int ObchodniRejstrik_MaxLength = 300;
    public const int Prijmeni_MaxLength = 250;


    protected string _strDIC;
    protected string _strIC;
    protected string _strJmeno;
    protected string _strNazev;
    protected string _strObchodniRejstrik;
    protected string _strPrijmeni;


    public Firma(IDataManager dataSource) : base(dataSource)
    {
    }


    public override string DBTableName => TABLE_NAME;

    /// <summary>
    /// Every assignment goes through a property setter, so values read from the database also pass
    /// the length checks.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd)
    {
      DIC = rd.GetString("DIC");
      IC = rd.GetString("IC");
      ID = rd.GetInt32("ID");
      Jmeno = rd.GetString("Jmeno");
      Nazev = rd.GetString("Nazev");
      ObchodniRejstrik = rd.GetString("ObchodniRejstrik");
      Prijmeni = rd.GetString("Prijmeni");
      SubjektID = rd.GetInt32("SubjektID");
      ReadFromFinish();
    }




    /// <summary>
    /// Unknown names are ignored. Non-string values give null for the text columns, and non-numeric
    /// values give 0 for the ID columns.
    /// </summary>
    public override void SetValue(string strName, object objValue)
    {
      switch (strName)
      {
        case "DIC": DIC = objValue as string; break;
        case "IC": IC = objValue as string; break;
        case "ID": ID = objValue.ToIntOrDefault(0); break;
        case "Jmeno": Jmeno = objValue as string; break;
        case "Nazev": Nazev = objValue as string; break;
        case "ObchodniRejstrik": ObchodniRejstrik = objValue as string; break;
        case "Prijmeni": Prijmeni = objValue as string; break;
        case "SubjektID": SubjektID = objValue.ToIntOrDefault(0); break;
      }
    }


    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
      dict["DIC"] = DIC;
      dict["IC"] = IC;
      dict["Jmeno"] = Jmeno;
      dict["Nazev"] = Nazev;
      dict["ObchodniRejstrik"] = ObchodniRejstrik;
      dict["Prijmeni"] = Prijmeni;
      // SubjektID is the only value passed through NullifyZero; ID is written as it is.
      dict["SubjektID"] = SubjektID.NullifyZero(true);
      if (bSaveID) dict["ID"] = ID;
    }


    /// <summary>
    /// The order of the Utils.Add calls must stay in step with SqlToTextBuilderHeader.
    /// </summary>
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddString(rd["DIC"], sb);
      Utils.AddString(rd["IC"], sb);
      Utils.AddInt(rd["ID"], sb);
      Utils.AddString(rd["Jmeno"], sb);
      Utils.AddString(rd["Nazev"], sb);
      Utils.AddString(rd["ObchodniRejstrik"], sb);
      Utils.AddString(rd["Prijmeni"], sb);
      Utils.AddInt(rd["SubjektID"], sb);
    }



    /// <summary>
    /// Used for exported text: strings go through Utils.ToStringFromExport, and integers fall back
    /// to 0 when they cannot be parsed.
    /// </summary>
    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
        case "DIC": DIC = Utils.ToStringFromExport(strValue); break;
        case "IC": IC = Utils.ToStringFromExport(strValue); break;
        case "ID": ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
        case "Jmeno": Jmeno = Utils.ToStringFromExport(strValue); break;
        case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
        case "ObchodniRejstrik": ObchodniRejstrik = Utils.ToStringFromExport(strValue); break;
        case "Prijmeni": Prijmeni = Utils.ToStringFromExport(strValue); break;
        case "SubjektID": SubjektID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
      }
    }


    public static string[] DATA_MEMBER_NAMES = new string[] {
      "DIC",
      "IC",
      "ID",
      "Jmeno",
      "Nazev",
      "ObchodniRejstrik",
      "Prijmeni",
      "SubjektID",

    };

    public override string[] DataMemberNames => DATA_MEMBER_NAMES;


    public virtual string DIC
    {
      get { return _strDIC; }
      set
      {
        Utils.CheckLength(value, "DIC", DIC_MaxLength);
        _strDIC = value;
      }
    }


    public virtual string IC
    {
      get { return _strIC; }
      set
      {
        Utils.CheckLength(value, "IC", IC_MaxLength);
        _strIC = value;
      }
    }




    public virtual string Jmeno
    {
      get { return _strJmeno; }
      set
      {
        Utils.CheckLength(value, "Jmeno", Jmeno_MaxLength);
        _strJmeno = value;
      }
    }


    public virtual string Nazev
    {
      get { return _strNazev; }
      set
      {
        Utils.CheckLength(value, "Nazev", Nazev_MaxLength);
        _strNazev = value;
      }
    }


    public virtual string ObchodniRejstrik
    {
      get { return _strObchodniRejstrik; }
      set
      {
        Utils.CheckLength(value, "ObchodniRejstrik", ObchodniRejstrik_MaxLength);
        _strObchodniRejstrik = value;
      }
    }


    public virtual string Prijmeni
    {
      get { return _strPrijmeni; }
      set
      {
        Utils.CheckLength(value, "Prijmeni", Prijmeni_MaxLength);
        _strPrijmeni = value;
      }
    }


		/// <summary>
		/// A value of 0 means no linked Subjekt; the forwarding properties below test for it.
		/// </summary>
		public virtual int SubjektID { get; set; }
    /// <summary>
    /// The getter calls SelectByID on every access, with no caching here. The setter stores 0 when
    /// given null.
    /// </summary>
    public virtual Subjekt Subjekt
    {
      get => DataSource.SelectByID<Subjekt>(SubjektID);
      set => SubjektID = value?.ID ?? 0;
    }




    /// <summary>
    /// Each Kids_ property queries the child table by this ID and returns an empty array while ID
    /// is not positive.
    /// </summary>
    public virtual FakturaSubjekt[] Kids_FakturySubjekty => ID > 0 ? DataSource.SelectWhereArray<FakturaSubjekt, int>("FirmaID", ID, a => a.FirmaID) : new FakturaSubjekt[0];

    /// <summary>
    /// Orders link through their delivery-address column, not a plain FirmaID.
    /// </summary>
    public virtual ObjednavkaEx[] Kids_ObjednavkyEx => ID > 0 ? DataSource.SelectWhereArray<ObjednavkaEx, int>("DodaciAdresaFirmaID", ID, a => a.DodaciAdresaFirmaID) : new ObjednavkaEx[0];

    public virtual CKDealer[] Kids_CKDealeri => ID > 0 ? DataSource.SelectWhereArray<CKDealer, int>("FirmaID", ID, a => a.FirmaID) : new CKDealer[0];

    public virtual CKPartner[] Kids_CKPartneri => ID > 0 ? DataSource.SelectWhereArray<CKPartner, int>("FirmaID", ID, a => a.FirmaID) : new CKPartner[0];

    public virtual CKDopravce[] Kids_CKDopravci => ID > 0 ? DataSource.SelectWhereArray<CKDopravce, int>("FirmaID", ID, a => a.FirmaID) : new CKDopravce[0];

    public virtual FirmaKontaktniOsoba[] Kids_FirmyKontaktniOsoby => ID > 0 ? DataSource.SelectWhereArray<FirmaKontaktniOsoba, int>("FirmaID", ID, a => a.FirmaID) : new FirmaKontaktniOsoba[0];

    /// <summary>
    /// Settings link through MajitelID.
    /// </summary>
    public virtual CKNastaveni[] Kids_CKNastaveni => ID > 0 ? DataSource.SelectWhereArray<CKNastaveni, int>("MajitelID", ID, a => a.MajitelID) : new CKNastaveni[0];

    /// <summary>
    /// The object is empty only when all six strings are empty and SubjektID is empty; ID is not
    /// considered.
    /// </summary>
    protected override bool IsEmptyRaw
    {
      get
      {
        return
        DIC.IsEmpty() &&
        IC.IsEmpty() &&
        Jmeno.IsEmpty() &&
        Nazev.IsEmpty() &&
        ObchodniRejstrik.IsEmpty() &&
        Prijmeni.IsEmpty() &&
        SubjektID.IsEmpty()
         ;
      }
    }


    public override void CopyTo(Firma a)
    {
      // Base-class data is copied first, then every column including ID.
      CopyToEx(a);
      a.DIC = DIC;
      a.IC = IC;
      a.ID = ID;
      a.Jmeno = Jmeno;
      a.Nazev = Nazev;
      a.ObchodniRejstrik = ObchodniRejstrik;
      a.Prijmeni = Prijmeni;
      a.SubjektID = SubjektID;
    }


    public override bool Equals(Firma b) => EqualsDataEx(b);
    /// <summary>
    /// Checks null and base-class equality first, then compares each column; the first difference
    /// returns false.
    /// </summary>
    public override bool EqualsDataEx(Firma b)
    {
      if (b == null) return false;
      if (!EqualsEx(b)) return false;

      if (!DIC.EqualsNotNull(b.DIC)) return false;
      if (!IC.EqualsNotNull(b.IC)) return false;
      if (!(ID == b.ID)) return false;
      if (!Jmeno.EqualsNotNull(b.Jmeno)) return false;
      if (!Nazev.EqualsNotNull(b.Nazev)) return false;
      if (!ObchodniRejstrik.EqualsNotNull(b.ObchodniRejstrik)) return false;
      if (!Prijmeni.EqualsNotNull(b.Prijmeni)) return false;
      if (!(SubjektID == b.SubjektID)) return false;

      return true;
    }


		#region Extensions - not serialized

		/// <summary>
		/// Each of these forwarding properties reads the Subjekt property again, so reading several
		/// of them runs one SelectByID per property. Code that needs many fields can read Subjekt
		/// once instead.
		/// </summary>
		public string Ulice
    {
      get
      {
        if (SubjektID != 0) return Subjekt.Ulice;
        return null;
      }
    }


    public string CisloPopisne
    {
      get
      {
        if (SubjektID != 0) return Subjekt.CisloPopisne;
        return null;
      }
    }


    public string Obec
    {
      get
      {
        if (SubjektID != 0) return Subjekt.Obec;
        return null;
      }
    }


    public string PSC
    {
      get
      {
        if (SubjektID != 0) return Subjekt.PSC;
        return null;
      }
    }


    public string Telefon
    {
      get
      {
        if (SubjektID != 0) return Subjekt.Telefon;
        return null;
      }
    }


    public string Email
    {
      get
      {
        if (SubjektID != 0) return Subjekt.Email;
        return null;
      }
    }


    public string JoinedEmails
    {
      get
      {
        if (SubjektID != 0) return Subjekt.JoinedEmails;
        return null;
      }
    }


    public string Web
    {
      get
      {
        if (SubjektID != 0) return Subjekt.Web;
        return null;
      }
    }


    public string NazevBanky
    {
      get
      {
        if (SubjektID != 0) return Subjekt.NazevBanky;
        return null;
      }
    }


    public string CisloUctu
    {
      get
      {
        if (SubjektID != 0) return Subjekt.CisloUctu;
        return null;
      }
    }


    public string PredcisliACisloUctu
    {
      get
      {
        if (SubjektID != 0) return Subjekt.PredcisliACisloUctu;
        return null;
      }
    }


    public string KodBanky
    {
      get
      {
        if (SubjektID != 0) return Subjekt.KodBanky;
        return null;
      }
    }


    public string PredcisliUctu
    {
      get
      {
        if (SubjektID != 0) return Subjekt.PredcisliUctu;
        return null;
      }
    }


    public string IBAN
    {
      get
      {
        if (SubjektID != 0) return Subjekt.IBAN;
        return null;
      }
    }


    public string SWIFT
    {
      get
      {
        if (SubjektID != 0) return Subjekt.SWIFT;
        return null;
      }
    }


    public Country Country
    {
      get
      {
        if (SubjektID != 0) return Subjekt.Country;
        return null;
      }
    }


    public string CountryCeskyNazev
    {
      get
      {
        if (SubjektID != 0) return Subjekt.CountryCeskyNazev;
        return null;
      }
    }



    public static GridFormatter GridFormat
    {
      get
      {
        return new GridFormatter();
      }
    }


    /// <summary>
    /// Returns explanatory text when the object holds data and null when it is empty.
    /// </summary>
    public string SerializationNeededReason
    {
      get
      {
        if (!IsEmpty) return "Firma: !IsEmpty";
        return null;
      }
    }


    /// <summary>
    /// Throws only when a Subjekt is given and no Firma uses it; a null Subjekt simply gives null.
    /// </summary>
    public static Firma GetFirmaStrict(Subjekt subjekt)
    {
      var a = GetFirma(subjekt);
      if (a == null && subjekt != null) throw new Exception("Kolize v datech: GetFirmaStrict, SubjectID=" + subjekt.ID);
      return a;
    }


    /// <summary>
    /// Returns null for a null Subjekt or for one with no Firma. When two or more firms share the
    /// Subjekt, it throws an ExceptionMessage that lists each firm as "Nazev, ID=n" on its own
    /// line, followed by the Subjekt's ID and CelaAdresa.
    /// </summary>
    public static Firma GetFirma(Subjekt subjekt)
    {
      if (subjekt == null) return null;
      var firmy = subjekt.Kids_Firmy;
      if (firmy == null || firmy.Length == 0) return null;
      if (firmy.Length > 1) throw new ExceptionMessage(string.Format("Kolize v datech: vícenásobné užití subjektu v několika firmách:\n{0}\nSubjekt: ID={1}, Name={2} ", firmy.Select(a => string.Format("{0}, ID={1}", a.Nazev, a.ID)).JoinStrings("\n"), subjekt.ID, subjekt.CelaAdresa));
      return firmy[0];
    }


    /// <summary>
    /// Matches Nazev exactly through SelectWhereArray and may return several firms.
    /// </summary>
    public static Firma[] FindByNazev(string strNazev, IDataManager dataSource)
    {
      return dataSource.SelectWhereArray<Firma, string>("Nazev", strNazev, a => a.Nazev);
    }


    /// <summary>
    /// No match gives null and one match gives that firm. Two or more throw, so duplicate names
    /// must be resolved before calling this.
    /// </summary>
    public static Firma FindOneByNazev(string strNazev, IDataManager dataSource)
    {
      var firmy = FindByNazev(strNazev, dataSource);
      switch (firmy.Length)
      {
        case 0: return null;
        case 1: return firmy[0];
        default: throw new Exception("Chyba: více firem má stejný název: " + strNazev);
      }
    }


    /// <summary>
    /// The Subjekt is loaded before the Firma row is removed. The Firma row holding SubjektID goes
    /// first, then the Subjekt it pointed to, through DeleteSmart, and only when one was linked.
    /// </summary>
    public override void Delete()
    {
      var subjekt = Subjekt;
      DataSource.DeleteRaw<Firma>(this);
      if (subjekt != null) subjekt.DeleteSmart();
    }


    /// <summary>
    /// Empty strings and a zero SubjektID are passed through NullifyEmpty and NullifyZero. The
    /// argument order of Subjekt, name, IC, DIC, registry, first name and last name must match
    /// NewFirma.
    /// </summary>
    internal I_Firma_Data SaveToData()
    {
      return DataSource.CF.Cms.VisitorStatusServices.NewFirma(SubjektID.NullifyZero(true), Nazev.NullifyEmpty(true), IC.NullifyEmpty(true), DIC.NullifyEmpty(true), ObchodniRejstrik.NullifyEmpty(true), Jmeno.NullifyEmpty(true), Prijmeni.NullifyEmpty(true));
    }


    /// <summary>
    /// A null source gives null. A missing SubjektID becomes 0 through GetValueOrDefault, ID is not
    /// copied, and every string passes its setter's length check.
    /// </summary>
    public static Firma CreateFromData(I_Firma_Data src, IDataManager dataSource)
    {
      if (src == null) return null;
      var a = new Firma(dataSource)
      {
        SubjektID = src.SubjektID.GetValueOrDefault(),
        Nazev = src.Nazev,
        IC = src.IC,
        DIC = src.DIC,
        ObchodniRejstrik = src.ObchodniRejstrik,
        Jmeno = src.Jmeno,
        Prijmeni = src.Prijmeni
      };
      return a;
    }


    #endregion //Extensions
  }
}
