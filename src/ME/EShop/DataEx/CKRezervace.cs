/*
 * Maps one row of the CKRezervace table to an object and back. ReadFrom, SetValue and
 * SetImportValue fill the fields, while SaveToDict, SqlToTextBuilder and SaveToData write them
 * out, all keyed by the same column names in the same alphabetical order. Integer link fields
 * point to a dealer, a carrier, a hotel, a meal type, an apartment type and the parent Rezervace,
 * and navigation properties fetch these from DataSource on every read. Prices, payments and
 * commission are derived from the parent Rezervace, its order and the stored
 * SlevaCestovniKancelar. Static helpers select and filter reservations and fill WinForms grids
 * whose row arrays must line up with their column lists, and the IDataGridColors members colour
 * each row by payment state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Collections.Generic;
using ME.DataGridEx;
using ME.EShop.Common;
using ME.Ut;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using EC = FentaNex.Collections.Generic.IEnumerable_Extensions;
using I = FentaNex.Collections.Generic.IEnumerable_Extensions;
using M = ME.EShop.Data;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Persistent reservation record built on BaseDataObjectEx&lt;CKRezervace&gt;, which supplies
    /// DataSource, ID and the EqualsEx/CopyToEx hooks used below. It also implements
    /// IDataGridColors, so a grid holding the object in its last column can ask it for fonts and
    /// colours.
    /// </summary>
    public class CKRezervace : BaseDataObjectEx<CKRezervace>, IDataGridColors
    {
        /// <summary>
        /// Table name returned through DBTableName; the column names used throughout this class
        /// belong to this table.
        /// </summary>
        public const string TABLE_NAME = "CKRezervace";
        public override string DBTableName { get { return TABLE_NAME; } }

        /// <summary>
        /// Reads every column by name from the current reader row, so column order in the query
        /// does not matter but every name must be present. The string setters run their length
        /// checks here too, so a database value longer than the declared maximum reaches
        /// Utils__.CheckLength during the read.
        /// </summary>
        public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
        {
            CenaCelkemCZK = rd.GetDecimal("CenaCelkemCZK");
            CenaCelkemEUR = rd.GetDecimal("CenaCelkemEUR");
            CisloRezervace = rd.GetInt32("CisloRezervace");
            DealerID = rd.GetInt32("DealerID");
            DopravceID = rd.GetInt32("DopravceID");
            ExternalSourceIdent = rd.GetString("ExternalSourceIdent");
            HotelID = rd.GetInt32("HotelID");
            ID = rd.GetInt32("ID");
            JeZajezd = rd.GetBool("JeZajezd");
            LastMinute = rd.GetBool("LastMinute");
            NakladyAutobus = rd.GetDecimal("NakladyAutobus");
            NakladyPartner = rd.GetDecimal("NakladyPartner");
            NeobsazovatZadnyPokoj = rd.GetBool("NeobsazovatZadnyPokoj");
            PouzeProvestBlokaci = rd.GetBool("PouzeProvestBlokaci");
            PoznamkaNaRoomingListDoprava = rd.GetString("PoznamkaNaRoomingListDoprava");
            PoznamkaNaRoomingListUbytovani = rd.GetString("PoznamkaNaRoomingListUbytovani");
            PoznamkaNaVoucherDoprava = rd.GetString("PoznamkaNaVoucherDoprava");
            RezervaceID = rd.GetInt32("RezervaceID");
            SlevaCestovniKancelar = rd.GetDecimal("SlevaCestovniKancelar");
            SlevaCestovniKancelarProc = rd.GetDecimal("SlevaCestovniKancelarProc");
            SlevaZahranicniPartner = rd.GetDecimal("SlevaZahranicniPartner");
            SlevaZahranicniPartnerProc = rd.GetDecimal("SlevaZahranicniPartnerProc");
            TypApartmanuID = rd.GetInt32("TypApartmanuID");
            TypStravyID = rd.GetInt32("TypStravyID");
            // Called only after all fields are assigned, so anything the base class does in
            // ReadFromFinish sees the complete row.
            ReadFromFinish();
        }

        /// <summary>
        /// Sets one field from a loosely typed value by column name. A name that matches no case
        /// falls through the switch and is silently ignored, so a misspelled name changes nothing.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName) {
                case "CenaCelkemCZK":
                    // Decimal values go through ToDecimalOrDefault with the enUS culture, whereas
                    // SetImportValue uses csCZ for the same fields; the two paths are not
                    // interchangeable for text input.
                    CenaCelkemCZK = objValue.ToDecimalOrDefault((Culture.enUS));
                    break;
                case "CenaCelkemEUR":
                    CenaCelkemEUR = objValue.ToDecimalOrDefault((Culture.enUS));
                    break;
                case "CisloRezervace":
                    // Integers and booleans are converted with 0 or false passed as the default
                    // argument.
                    CisloRezervace = objValue.ToIntOrDefault(0);
                    break;
                case "DealerID":
                    DealerID = objValue.ToIntOrDefault(0);
                    break;
                case "DopravceID":
                    DopravceID = objValue.ToIntOrDefault(0);
                    break;
                case "ExternalSourceIdent":
                    // The "as string" cast turns any non-string value, including DBNull, into null
                    // instead of converting it.
                    ExternalSourceIdent = objValue as string;
                    break;
                case "HotelID":
                    HotelID = objValue.ToIntOrDefault(0);
                    break;
                case "ID":
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "JeZajezd":
                    JeZajezd = objValue.ToBoolOrDefault(false);
                    break;
                case "LastMinute":
                    LastMinute = objValue.ToBoolOrDefault(false);
                    break;
                case "NakladyAutobus":
                    NakladyAutobus = objValue.ToDecimalOrDefault((Culture.enUS));
                    break;
                case "NakladyPartner":
                    NakladyPartner = objValue.ToDecimalOrDefault((Culture.enUS));
                    break;
                case "NeobsazovatZadnyPokoj":
                    NeobsazovatZadnyPokoj = objValue.ToBoolOrDefault(false);
                    break;
                case "PouzeProvestBlokaci":
                    PouzeProvestBlokaci = objValue.ToBoolOrDefault(false);
                    break;
                case "PoznamkaNaRoomingListDoprava":
                    PoznamkaNaRoomingListDoprava = objValue as string;
                    break;
                case "PoznamkaNaRoomingListUbytovani":
                    PoznamkaNaRoomingListUbytovani = objValue as string;
                    break;
                case "PoznamkaNaVoucherDoprava":
                    PoznamkaNaVoucherDoprava = objValue as string;
                    break;
                case "RezervaceID":
                    RezervaceID = objValue.ToIntOrDefault(0);
                    break;
                case "SlevaCestovniKancelar":
                    SlevaCestovniKancelar = objValue.ToDecimalOrDefault((Culture.enUS));
                    break;
                case "SlevaCestovniKancelarProc":
                    SlevaCestovniKancelarProc = objValue.ToDecimalOrDefault((Culture.enUS));
                    break;
                case "SlevaZahranicniPartner":
                    SlevaZahranicniPartner = objValue.ToDecimalOrDefault((Culture.enUS));
                    break;
                case "SlevaZahranicniPartnerProc":
                    SlevaZahranicniPartnerProc = objValue.ToDecimalOrDefault((Culture.enUS));
                    break;
                case "TypApartmanuID":
                    TypApartmanuID = objValue.ToIntOrDefault(0);
                    break;
                case "TypStravyID":
                    TypStravyID = objValue.ToIntOrDefault(0);
                    break;
            }
        }
        
        /// <summary>
        /// Copies the fields into a column-to-value dictionary for saving. ID is written only when
        /// bSaveID is true, which lets the same method serve both paths where the key must be
        /// included and paths where it must be left out.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["CenaCelkemCZK"] = CenaCelkemCZK;
            dict["CenaCelkemEUR"] = CenaCelkemEUR;
            dict["CisloRezervace"] = CisloRezervace;
            // The six link IDs (DealerID, DopravceID, HotelID, RezervaceID, TypApartmanuID,
            // TypStravyID) pass through NullifyZero(true), while the amounts, flags and
            // CisloRezervace are stored as they are.
            dict["DealerID"] = DealerID.NullifyZero(true);
            dict["DopravceID"] = DopravceID.NullifyZero(true);
            dict["ExternalSourceIdent"] = ExternalSourceIdent;
            dict["HotelID"] = HotelID.NullifyZero(true);
            dict["JeZajezd"] = JeZajezd;
            dict["LastMinute"] = LastMinute;
            dict["NakladyAutobus"] = NakladyAutobus;
            dict["NakladyPartner"] = NakladyPartner;
            dict["NeobsazovatZadnyPokoj"] = NeobsazovatZadnyPokoj;
            dict["PouzeProvestBlokaci"] = PouzeProvestBlokaci;
            dict["PoznamkaNaRoomingListDoprava"] = PoznamkaNaRoomingListDoprava;
            dict["PoznamkaNaRoomingListUbytovani"] = PoznamkaNaRoomingListUbytovani;
            dict["PoznamkaNaVoucherDoprava"] = PoznamkaNaVoucherDoprava;
            dict["RezervaceID"] = RezervaceID.NullifyZero(true);
            dict["SlevaCestovniKancelar"] = SlevaCestovniKancelar;
            dict["SlevaCestovniKancelarProc"] = SlevaCestovniKancelarProc;
            dict["SlevaZahranicniPartner"] = SlevaZahranicniPartner;
            dict["SlevaZahranicniPartnerProc"] = SlevaZahranicniPartnerProc;
            dict["TypApartmanuID"] = TypApartmanuID.NullifyZero(true);
            dict["TypStravyID"] = TypStravyID.NullifyZero(true);
            // Last, and only on request, so callers that must not overwrite the key can pass
            // false.
            if (bSaveID) dict["ID"] = ID;
        }
        
        /// <summary>
        /// Semicolon-separated header for text export. Its names and order match the append calls
        /// in SqlToTextBuilder one for one, so adding or moving a column means changing both
        /// together.
        /// </summary>
        public const string SqlToTextBuilderHeader = "CenaCelkemCZK;CenaCelkemEUR;CisloRezervace;DealerID;DopravceID;ExternalSourceIdent;HotelID;ID;JeZajezd;LastMinute;NakladyAutobus;NakladyPartner;NeobsazovatZadnyPokoj;PouzeProvestBlokaci;PoznamkaNaRoomingListDoprava;PoznamkaNaRoomingListUbytovani;PoznamkaNaVoucherDoprava;RezervaceID;SlevaCestovniKancelar;SlevaCestovniKancelarProc;SlevaZahranicniPartner;SlevaZahranicniPartnerProc;TypApartmanuID;TypStravyID";
        /// <summary>
        /// Appends the current reader row to the text builder, one typed Utils helper per column.
        /// It reads raw reader values and is static, so no CKRezervace object is created for the
        /// export.
        /// </summary>
        public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, FentaNex.Text.TextBuilder sb)
        {
            Utils.AddDecimal(rd["CenaCelkemCZK"], sb);
            Utils.AddDecimal(rd["CenaCelkemEUR"], sb);
            Utils.AddInt(rd["CisloRezervace"], sb);
            Utils.AddInt(rd["DealerID"], sb);
            Utils.AddInt(rd["DopravceID"], sb);
            Utils.AddString(rd["ExternalSourceIdent"], sb);
            Utils.AddInt(rd["HotelID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddBool(rd["JeZajezd"], sb);
            Utils.AddBool(rd["LastMinute"], sb);
            Utils.AddDecimal(rd["NakladyAutobus"], sb);
            Utils.AddDecimal(rd["NakladyPartner"], sb);
            Utils.AddBool(rd["NeobsazovatZadnyPokoj"], sb);
            Utils.AddBool(rd["PouzeProvestBlokaci"], sb);
            Utils.AddString(rd["PoznamkaNaRoomingListDoprava"], sb);
            Utils.AddString(rd["PoznamkaNaRoomingListUbytovani"], sb);
            Utils.AddString(rd["PoznamkaNaVoucherDoprava"], sb);
            Utils.AddInt(rd["RezervaceID"], sb);
            Utils.AddDecimal(rd["SlevaCestovniKancelar"], sb);
            Utils.AddDecimal(rd["SlevaCestovniKancelarProc"], sb);
            Utils.AddDecimal(rd["SlevaZahranicniPartner"], sb);
            Utils.AddDecimal(rd["SlevaZahranicniPartnerProc"], sb);
            Utils.AddInt(rd["TypApartmanuID"], sb);
            Utils.AddInt(rd["TypStravyID"], sb);
        }

        /// <summary>
        /// Import counterpart of SetValue, taking every value as text. Unknown names are ignored in
        /// the same way.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName) {
                case "CenaCelkemCZK":
                    // Imported decimals are parsed with the csCZ culture, so the text is read by
                    // Czech number formatting rules.
                    CenaCelkemCZK = strValue.ToDecimalOrDefault((Culture.csCZ));
                    break;
                case "CenaCelkemEUR":
                    CenaCelkemEUR = strValue.ToDecimalOrDefault((Culture.csCZ));
                    break;
                case "CisloRezervace":
                    CisloRezervace = strValue.ToIntOrDefault(0);
                    break;
                case "DealerID":
                    DealerID = strValue.ToIntOrDefault(0);
                    break;
                case "DopravceID":
                    DopravceID = strValue.ToIntOrDefault(0);
                    break;
                case "ExternalSourceIdent":
                    // Text fields come back through ToStringFromExport, the import side of the
                    // string format written by Utils.AddString.
                    ExternalSourceIdent = strValue.ToStringFromExport();
                    break;
                case "HotelID":
                    HotelID = strValue.ToIntOrDefault(0);
                    break;
                case "ID":
                    ID = strValue.ToIntOrDefault(0);
                    break;
                case "JeZajezd":
                    JeZajezd = strValue.ToBoolOrDefault(false);
                    break;
                case "LastMinute":
                    LastMinute = strValue.ToBoolOrDefault(false);
                    break;
                case "NakladyAutobus":
                    NakladyAutobus = strValue.ToDecimalOrDefault((Culture.csCZ));
                    break;
                case "NakladyPartner":
                    NakladyPartner = strValue.ToDecimalOrDefault((Culture.csCZ));
                    break;
                case "NeobsazovatZadnyPokoj":
                    NeobsazovatZadnyPokoj = strValue.ToBoolOrDefault(false);
                    break;
                case "PouzeProvestBlokaci":
                    PouzeProvestBlokaci = strValue.ToBoolOrDefault(false);
                    break;
                case "PoznamkaNaRoomingListDoprava":
                    PoznamkaNaRoomingListDoprava = strValue.ToStringFromExport();
                    break;
                case "PoznamkaNaRoomingListUbytovani":
                    PoznamkaNaRoomingListUbytovani = strValue.ToStringFromExport();
                    break;
                case "PoznamkaNaVoucherDoprava":
                    PoznamkaNaVoucherDoprava = strValue.ToStringFromExport();
                    break;
                case "RezervaceID":
                    RezervaceID = strValue.ToIntOrDefault(0);
                    break;
                case "SlevaCestovniKancelar":
                    SlevaCestovniKancelar = strValue.ToDecimalOrDefault((Culture.csCZ));
                    break;
                case "SlevaCestovniKancelarProc":
                    SlevaCestovniKancelarProc = strValue.ToDecimalOrDefault((Culture.csCZ));
                    break;
                case "SlevaZahranicniPartner":
                    SlevaZahranicniPartner = strValue.ToDecimalOrDefault((Culture.csCZ));
                    break;
                case "SlevaZahranicniPartnerProc":
                    SlevaZahranicniPartnerProc = strValue.ToDecimalOrDefault((Culture.csCZ));
                    break;
                case "TypApartmanuID":
                    TypApartmanuID = strValue.ToIntOrDefault(0);
                    break;
                case "TypStravyID":
                    TypStravyID = strValue.ToIntOrDefault(0);
                    break;
            }
        }
        
        /// <summary>
        /// Column names in the same alphabetical order as the header and the reader code;
        /// DataMemberNames returns this shared static array rather than a copy.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[] {
                "CenaCelkemCZK",
                "CenaCelkemEUR",
                "CisloRezervace",
                "DealerID",
                "DopravceID",
                "ExternalSourceIdent",
                "HotelID",
                "ID",
                "JeZajezd",
                "LastMinute",
                "NakladyAutobus",
                "NakladyPartner",
                "NeobsazovatZadnyPokoj",
                "PouzeProvestBlokaci",
                "PoznamkaNaRoomingListDoprava",
                "PoznamkaNaRoomingListUbytovani",
                "PoznamkaNaVoucherDoprava",
                "RezervaceID",
                "SlevaCestovniKancelar",
                "SlevaCestovniKancelarProc",
                "SlevaZahranicniPartner",
                "SlevaZahranicniPartnerProc",
                "TypApartmanuID",
                "TypStravyID"
        };
        
        /// <summary>
        /// Every instance returns the one static array above.
        /// </summary>
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        public virtual decimal CenaCelkemCZK {get;set;}
        public virtual decimal CenaCelkemEUR {get;set;}
        public virtual int CisloRezervace {get;set;}
        public virtual int DealerID {get;set;}
        public virtual int DopravceID {get;set;}
        /// <summary>
        /// Limit applied by the ExternalSourceIdent setter through Utils__.CheckLength.
        /// </summary>
        public const int ExternalSourceIdent_MaxLength = 50;
        protected string _strExternalSourceIdent;
        public virtual string ExternalSourceIdent { get { return _strExternalSourceIdent;} 
            // The length check runs before the field is assigned, so every write path goes through
            // it: ReadFrom, SetValue, SetImportValue, CopyTo and CreateFromData.
            set { Utils__.CheckLength(value, "ExternalSourceIdent", ExternalSourceIdent_MaxLength); _strExternalSourceIdent = value; } }
        public virtual int HotelID {get;set;}
        public virtual bool JeZajezd {get;set;}
        public virtual bool LastMinute {get;set;}
        public virtual decimal NakladyAutobus {get;set;}
        public virtual decimal NakladyPartner {get;set;}
        public virtual bool NeobsazovatZadnyPokoj {get;set;}
        public virtual bool PouzeProvestBlokaci {get;set;}
        /// <summary>
        /// Each of the three note fields has the same 4000-character limit, checked in its setter
        /// in the same way as ExternalSourceIdent.
        /// </summary>
        public const int PoznamkaNaRoomingListDoprava_MaxLength = 4000;
        protected string _strPoznamkaNaRoomingListDoprava;
        public virtual string PoznamkaNaRoomingListDoprava { get { return _strPoznamkaNaRoomingListDoprava;} 
            set { Utils__.CheckLength(value, "PoznamkaNaRoomingListDoprava", PoznamkaNaRoomingListDoprava_MaxLength); _strPoznamkaNaRoomingListDoprava = value; } }
        public const int PoznamkaNaRoomingListUbytovani_MaxLength = 4000;
        protected string _strPoznamkaNaRoomingListUbytovani;
        public virtual string PoznamkaNaRoomingListUbytovani { get { return _strPoznamkaNaRoomingListUbytovani;} 
            set { Utils__.CheckLength(value, "PoznamkaNaRoomingListUbytovani", PoznamkaNaRoomingListUbytovani_MaxLength); _strPoznamkaNaRoomingListUbytovani = value; } }
        public const int PoznamkaNaVoucherDoprava_MaxLength = 4000;
        protected string _strPoznamkaNaVoucherDoprava;
        public virtual string PoznamkaNaVoucherDoprava { get { return _strPoznamkaNaVoucherDoprava;} 
            set { Utils__.CheckLength(value, "PoznamkaNaVoucherDoprava", PoznamkaNaVoucherDoprava_MaxLength); _strPoznamkaNaVoucherDoprava = value; } }
        public virtual int RezervaceID {get;set;}
        public virtual decimal SlevaCestovniKancelar {get;set;}
        public virtual decimal SlevaCestovniKancelarProc {get;set;}
        public virtual decimal SlevaZahranicniPartner {get;set;}
        public virtual decimal SlevaZahranicniPartnerProc {get;set;}
        public virtual int TypApartmanuID {get;set;}
        public virtual int TypStravyID {get;set;}
        
        /// <summary>
        /// True only when every data field reports IsEmpty(). ID is not among them, so a row that
        /// has only an ID and nothing else still counts as empty here.
        /// </summary>
        protected override bool IsEmptyRaw { get 
                { return
                    this.CenaCelkemCZK.IsEmpty() &&
                    this.CenaCelkemEUR.IsEmpty() &&
                    this.CisloRezervace.IsEmpty() &&
                    this.DealerID.IsEmpty() &&
                    this.DopravceID.IsEmpty() &&
                    this.ExternalSourceIdent.IsEmpty() &&
                    this.HotelID.IsEmpty() &&
                    this.JeZajezd.IsEmpty() &&
                    this.LastMinute.IsEmpty() &&
                    this.NakladyAutobus.IsEmpty() &&
                    this.NakladyPartner.IsEmpty() &&
                    this.NeobsazovatZadnyPokoj.IsEmpty() &&
                    this.PouzeProvestBlokaci.IsEmpty() &&
                    this.PoznamkaNaRoomingListDoprava.IsEmpty() &&
                    this.PoznamkaNaRoomingListUbytovani.IsEmpty() &&
                    this.PoznamkaNaVoucherDoprava.IsEmpty() &&
                    this.RezervaceID.IsEmpty() &&
                    this.SlevaCestovniKancelar.IsEmpty() &&
                    this.SlevaCestovniKancelarProc.IsEmpty() &&
                    this.SlevaZahranicniPartner.IsEmpty() &&
                    this.SlevaZahranicniPartnerProc.IsEmpty() &&
                    this.TypApartmanuID.IsEmpty() &&
                    this.TypStravyID.IsEmpty();
                } }
        
        /// <summary>
        /// Each read calls DataSource.SelectByID with the current DealerID; the object is not kept,
        /// so repeated reads ask the data source again.
        /// </summary>
        public virtual CKDealer Dealer
        { 
            get { return this.DataSource.SelectByID<CKDealer>(this.DealerID); }
            // Assigning null stores 0, and assigning an object stores its ID; the five other link
            // properties below work the same way.
            set { this.DealerID = value?.ID ?? 0; }
        }
        
        public virtual CKDopravce Dopravce
        { 
            get { return this.DataSource.SelectByID<CKDopravce>(this.DopravceID); }
            set { this.DopravceID = value?.ID ?? 0; }
        }
        
        public virtual CKHotel Hotel
        { 
            get { return this.DataSource.SelectByID<CKHotel>(this.HotelID); }
            set { this.HotelID = value?.ID ?? 0; }
        }
        
        /// <summary>
        /// Parent reservation. Most of the price, date and status members further down read through
        /// this property.
        /// </summary>
        public virtual Rezervace Rezervace
        { 
            get { return this.DataSource.SelectByID<Rezervace>(this.RezervaceID); }
            set { this.RezervaceID = value?.ID ?? 0; }
        }
        
        public virtual CKTypApartmanu TypApartmanu
        { 
            get { return this.DataSource.SelectByID<CKTypApartmanu>(this.TypApartmanuID); }
            set { this.TypApartmanuID = value?.ID ?? 0; }
        }
        
        public virtual CKTypStravy TypStravy
        { 
            get { return this.DataSource.SelectByID<CKTypStravy>(this.TypStravyID); }
            set { this.TypStravyID = value?.ID ?? 0; }
        }
        
        /// <summary>
        /// Child rows are looked up by their CKRezervaceID. An object whose ID is zero or negative
        /// gets an empty array without a query, because no child can point to it yet.
        /// </summary>
        public virtual CKRezervaceOznameni[] Kids_CKRezervaceOznameni { get {
                return this.ID <= 0 ? new CKRezervaceOznameni[0] :
                                   this.DataSource.SelectWhereArray<CKRezervaceOznameni, int>(
                                            "CKRezervaceID", this.ID, a => a.CKRezervaceID); } }
                                            
        public virtual CKRezervaceCestujici[] Kids_CKRezervaceCestujici { get {
                return this.ID <= 0 ? new CKRezervaceCestujici[0] :
                                   this.DataSource.SelectWhereArray<CKRezervaceCestujici, int>(
                                            "CKRezervaceID", this.ID, a => a.CKRezervaceID); } }
                                            
        public virtual CKRezervaceDokument[] Kids_CKRezervaceDokumenty { get {
                return this.ID <= 0 ? new CKRezervaceDokument[0] :
                                   this.DataSource.SelectWhereArray<CKRezervaceDokument, int>(
                                            "CKRezervaceID", this.ID, a => a.CKRezervaceID); } }
        
        ///<summary>clone values from this to a</summary>
        public override void CopyTo(CKRezervace a)
        {
            // The base class copies its own state first; the fields of this class follow.
            this.CopyToEx(a);
            a.CenaCelkemCZK = this.CenaCelkemCZK;
            a.CenaCelkemEUR = this.CenaCelkemEUR;
            a.CisloRezervace = this.CisloRezervace;
            a.DealerID = this.DealerID;
            a.DopravceID = this.DopravceID;
            // Assigning through the property runs the length check again on the target.
            a.ExternalSourceIdent = this.ExternalSourceIdent;
            a.HotelID = this.HotelID;
            // ID is copied as well, so the target becomes a full duplicate, identity included, not
            // just a copy of the values.
            a.ID = this.ID;
            a.JeZajezd = this.JeZajezd;
            a.LastMinute = this.LastMinute;
            a.NakladyAutobus = this.NakladyAutobus;
            a.NakladyPartner = this.NakladyPartner;
            a.NeobsazovatZadnyPokoj = this.NeobsazovatZadnyPokoj;
            a.PouzeProvestBlokaci = this.PouzeProvestBlokaci;
            a.PoznamkaNaRoomingListDoprava = this.PoznamkaNaRoomingListDoprava;
            a.PoznamkaNaRoomingListUbytovani = this.PoznamkaNaRoomingListUbytovani;
            a.PoznamkaNaVoucherDoprava = this.PoznamkaNaVoucherDoprava;
            a.RezervaceID = this.RezervaceID;
            a.SlevaCestovniKancelar = this.SlevaCestovniKancelar;
            a.SlevaCestovniKancelarProc = this.SlevaCestovniKancelarProc;
            a.SlevaZahranicniPartner = this.SlevaZahranicniPartner;
            a.SlevaZahranicniPartnerProc = this.SlevaZahranicniPartnerProc;
            a.TypApartmanuID = this.TypApartmanuID;
            a.TypStravyID = this.TypStravyID;
        }

        /// <summary>
        /// Equality is defined entirely by EqualsDataEx.
        /// </summary>
        public override bool
            Equals(CKRezervace b) =>
            this.EqualsDataEx(b);
        /// <summary>
        /// Returns true only when the base-class EqualsEx passes and every field matches. Numbers
        /// and flags are compared with != and strings with EqualsNotNull, and the method returns at
        /// the first difference.
        /// </summary>
        public override bool EqualsDataEx(CKRezervace b)
        {
            // A null argument never equals this object.
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (this.CenaCelkemCZK != b.CenaCelkemCZK) return false;
            if (this.CenaCelkemEUR != b.CenaCelkemEUR) return false;
            if (this.CisloRezervace != b.CisloRezervace) return false;
            if (this.DealerID != b.DealerID) return false;
            if (this.DopravceID != b.DopravceID) return false;
            if (!this.ExternalSourceIdent.EqualsNotNull(b.ExternalSourceIdent)) return false;
            if (this.HotelID != b.HotelID) return false;
            if (this.ID != b.ID) return false;
            if (this.JeZajezd != b.JeZajezd) return false;
            if (this.LastMinute != b.LastMinute) return false;
            if (this.NakladyAutobus != b.NakladyAutobus) return false;
            if (this.NakladyPartner != b.NakladyPartner) return false;
            if (this.NeobsazovatZadnyPokoj != b.NeobsazovatZadnyPokoj) return false;
            if (this.PouzeProvestBlokaci != b.PouzeProvestBlokaci) return false;
            if (!this.PoznamkaNaRoomingListDoprava.EqualsNotNull(b.PoznamkaNaRoomingListDoprava)) return false;
            if (!this.PoznamkaNaRoomingListUbytovani.EqualsNotNull(b.PoznamkaNaRoomingListUbytovani)) return false;
            if (!this.PoznamkaNaVoucherDoprava.EqualsNotNull(b.PoznamkaNaVoucherDoprava)) return false;
            if (this.RezervaceID != b.RezervaceID) return false;
            if (this.SlevaCestovniKancelar != b.SlevaCestovniKancelar) return false;
            if (this.SlevaCestovniKancelarProc != b.SlevaCestovniKancelarProc) return false;
            if (this.SlevaZahranicniPartner != b.SlevaZahranicniPartner) return false;
            if (this.SlevaZahranicniPartnerProc != b.SlevaZahranicniPartnerProc) return false;
            if (this.TypApartmanuID != b.TypApartmanuID) return false;
            if (this.TypStravyID != b.TypStravyID) return false;
            return true;
        }
        
        /// <summary>
        /// The day before TerminOd, with the time cut off. For example, a stay starting on a Sunday
        /// at 14:00 gives Saturday at midnight. StavZnacka uses this value for its "*" and "P"
        /// markers.
        /// </summary>
        public DateTime DatumOdjezdu
        { 
            get { return TerminOd.AddDays(-1).Date; } 
        }
        
        /// <summary>
        /// Read directly through Rezervace, so the parent reservation must resolve; Objednavka
        /// below is the only parent lookup here that tolerates a null Rezervace.
        /// </summary>
        public DateTime DatumExpirace
        { 
            get { return this.Rezervace.DatumExpirace; }
        }
        
        /// <summary>
        /// Order belonging to the parent reservation, or null when either the reservation or its
        /// order is missing. The payment and item members rely on this null to return zero or empty
        /// results.
        /// </summary>
        public ObjednavkaEx Objednavka 
        { 
            get { Rezervace r = this.Rezervace; return r?.Objednavka; }
        }
        
        /// <summary>
        /// Amount paid in the data source's default currency; Zaplaceno is simply a second name for
        /// it.
        /// </summary>
        public decimal Zaplaceno_Default
        { 
            get { return this.GetZaplaceno(DataSource.Status.DefaultCurrency); }
        }
        
        public decimal Zaplaceno
        { 
            get { return this.Zaplaceno_Default; }
        }
        
        /// <summary>
        /// Only the default currency is supported, and any other currency throws
        /// NotImplementedException. Without an order, the amount paid is zero.
        /// </summary>
        public decimal GetZaplaceno(Currency currency)
        { 
            if (!currency.IsDefault) throw new NotImplementedException();
            ObjednavkaEx objednavka = this.Objednavka;
            return objednavka?.Zaplaceno ?? Decimal.Zero;
        }
        
        public decimal ZbyvaDoplatit_Default
        { 
            get { return this.GetZbyvaDoplatit(DataSource.Status.DefaultCurrency); }
        }
        
        public decimal ZbyvaDoplatit
        { 
            get { return this.ZbyvaDoplatit_Default; }
        }
        
        /// <summary>
        /// Price minus payments. For example, a parent total of 10000 with a 500 agency discount
        /// gives 9500, and 3000 paid leaves 6500. Because GetZaplaceno is called, a non-default
        /// currency throws here as well.
        /// </summary>
        public decimal GetZbyvaDoplatit(Currency currency)
        { 
            return this.CelkovaCenaSDPH() - this.GetZaplaceno(currency);
        }
        
        public decimal ZbyvaDoplatit_Majitel_Default
        { 
            get { return this.ZbyvaDoplatit_Majitel(DataSource.Status.DefaultCurrency); }
        }
        
        /// <summary>
        /// Same as GetZbyvaDoplatit but starts from the owner's price, which also subtracts the
        /// dealer commission. For example, 9500 minus a commission of 800 gives 8700, and with 3000
        /// paid, 5700 remains.
        /// </summary>
        public decimal ZbyvaDoplatit_Majitel(Currency currency)
        { 
            if (!currency.IsDefault) throw new NotImplementedException();
            return this.CelkovaCenaSDPH_Majitel() - this.GetZaplaceno(currency);
        }
        
        /// <summary>
        /// The four meal counters differ only in the item type passed to PocetPolozekTypu.
        /// </summary>
        public int PocetPolopenziDospeli
        { 
            get { return this.PocetPolozekTypu(ObjednavkaExTypPolozky.ETyp.CKStravaPolopenze); }
        }
        
        public int PocetPolopenziDetiDo12Let
        { 
            get { return this.PocetPolozekTypu(ObjednavkaExTypPolozky.ETyp.CKStravaPolopenzeDítěDo12Let); }
        }
        
        public int PocetVeceriDospeli
        { 
            get { return this.PocetPolozekTypu(ObjednavkaExTypPolozky.ETyp.CKStravaVečeře); }
        }
        
        public int PocetVeceriDetiDo12Let
        { 
            get { return this.PocetPolozekTypu(ObjednavkaExTypPolozky.ETyp.CKStravaVečeřeDítěDo12Let); }
        }
        
        /// <summary>
        /// Sums the decimal Pocet of all order items of the given type and rounds the sum to a
        /// whole number.
        /// </summary>
        public int PocetPolozekTypu(ObjednavkaExTypPolozky.ETyp eTyp)
        {
            decimal i = 0;
            foreach (ObjednavkaExPolozka pol in this.GetPolozkyTypu(eTyp))
                i += pol.Pocet;
            // Math.Round without a mode uses banker's rounding, so a sum of 2.5 gives 2 and 3.5
            // gives 4.
            return (int)Math.Round(i, 0);
        }
        /// <summary>
        /// Empty array when there is no order, so callers can loop without checking for null.
        /// </summary>
        public ObjednavkaExPolozka[] GetPolozkyTypu(ObjednavkaExTypPolozky.ETyp eTyp)
        {
            ObjednavkaEx o = this.Objednavka;
            return o?.GetPolozkyTypu(eTyp) ?? new ObjednavkaExPolozka[0];
        }
        
        /// <summary>
        /// Builds a single display item for the agency discount, or an empty array when the
        /// discount is zero.
        /// </summary>
        public ObjednavkaPolozkaShell[] PolozkySlevy
        { 
            get
            {
                decimal dSleva = this.SlevaCestovniKancelar;
                // The discount item is always priced in CZK, whatever the default currency is.
                Currency czk = Currency.CZK(this.DataSource);
                if (dSleva != decimal.Zero)
                {
                    ObjednavkaPolozkaShell polSlevaCelkem = new ObjednavkaPolozkaShell(DataSource, 0);
                    // The price is forced negative with -Math.Abs, so a stored 500 and a stored
                    // -500 both give a unit price of -500; with a quantity of 1, that is the whole
                    // discount.
                    polSlevaCelkem.CenaJednotkovaProdej.SetCenaSDPH(czk, null, -Math.Abs(dSleva));
                    polSlevaCelkem.Nazev = "Sleva";
                    polSlevaCelkem.Pocet = Decimal.One;
                    polSlevaCelkem.TypPolozky = ObjednavkaExTypPolozky.GetByTyp(ObjednavkaExTypPolozky.ETyp.Sleva, DataSource);
                    return new ObjednavkaPolozkaShell[] { polSlevaCelkem };
                }
                else
                    return new ObjednavkaPolozkaShell[0];
            }
        }
        
        /// <summary>
        /// Accommodation items of the order, or an empty array when there is no order; the meal,
        /// transport and surcharge lists below follow the same pattern.
        /// </summary>
        public ObjednavkaExPolozka[] PolozkyUbytovani
        { 
            get
            {
                ObjednavkaEx o = this.Objednavka;
                return o?.PolozkyCKUbytovani ?? new ObjednavkaExPolozka[0];
            }
        }
        
        public ObjednavkaExPolozka[] PolozkyStrava
        { 
            get
            {
                ObjednavkaEx o = this.Objednavka;
                return o?.PolozkyCKStrava ?? new ObjednavkaExPolozka[0];
            }
        }
        
        public ObjednavkaExPolozka[] PolozkyDoprava
        { 
            get
            {
                ObjednavkaEx o = this.Objednavka;
                return o?.PolozkyCKDoprava ?? new ObjednavkaExPolozka[0];
            }
        }
        
        public ObjednavkaExPolozka[] PolozkyPriplatky
        { 
            get
            {
                ObjednavkaEx o = this.Objednavka;
                return o?.PolozkyCKPriplatek ?? new ObjednavkaExPolozka[0];
            }
        }
        
        /// <summary>
        /// Start and end of the stay come from the parent reservation. TerminOd drives
        /// DatumOdjezdu, the season lookup and the adult/child split.
        /// </summary>
        public DateTime TerminOd
        { 
            get { return this.Rezervace.TerminOd; }
        }
        
        public DateTime TerminDo
        { 
            get { return this.Rezervace.TerminDo; }
        }
        
        /// <summary>
        /// Travellers sorted by ascending ID through CestujiciComparer.
        /// </summary>
        public CKRezervaceCestujici[] Cestujici
        { 
            get
            {
                // ToArray creates a new array, so the sort does not reorder the array returned by
                // Kids_CKRezervaceCestujici.
                CKRezervaceCestujici[] arrCestujici = this.Kids_CKRezervaceCestujici.ToArray();
                Array.Sort(arrCestujici, new CestujiciComparer());
                return arrCestujici;
            }
        }
        
        public Osoba Objednavatel
        { 
            get { return this.Rezervace.Objednavatel; }
        }
        
        /// <summary>
        /// The _Default and _CZK names both return CelkovaCenaSDPH() unchanged; no currency
        /// conversion takes place.
        /// </summary>
        public decimal CelkovaCenaSDPH_Default
        { 
            get { return this.CelkovaCenaSDPH(); }
        }
        
        public decimal CelkovaCenaSDPH_CZK
        { 
            get { return this.CelkovaCenaSDPH_Default; }
        }
        
        /// <summary>
        /// Parent reservation total minus the stored agency discount. For example, 10000 minus 500
        /// gives 9500.
        /// </summary>
        public decimal CelkovaCenaSDPH()
        { 
            return this.Rezervace.CelkovaCenaSDPH() - this.SlevaCestovniKancelar;
        }
        
        public decimal CelkovaCenaSDPH_Majitel_Default
        { 
            get { return this.CelkovaCenaSDPH_Majitel(); }
        }
        
        public decimal CelkovaCenaSDPH_CZK_Majitel
        { 
            get { return this.CelkovaCenaSDPH_Majitel_Default; }
        }
        
        /// <summary>
        /// Owner's price: the same total minus the discount and minus the dealer's accommodation
        /// commission. For example, 10000 minus 500 minus 800 gives 8700.
        /// </summary>
        public decimal CelkovaCenaSDPH_Majitel()
        { 
            return this.Rezervace.CelkovaCenaSDPH() - this.SlevaCestovniKancelar - this.ProvizeDealerUbytovani();
        }
        
        public decimal CelkovaCenaZaloha
        { 
            get { return this.CelkovaCenaZaloha_X(); }
        }
        
        /// <summary>
        /// Deposit of half the customer price: 9500 gives 4750. No rounding is applied.
        /// </summary>
        public decimal CelkovaCenaZaloha_X()
        { 
            return this.CelkovaCenaSDPH() / 2.0m;
        }
        
        /// <summary>
        /// Dealer commission as a percentage of the gross sale price of the accommodation items. It
        /// returns zero when no dealer is linked or the reservation has no order.
        /// </summary>
        public decimal ProvizeDealerUbytovani()
        { 
            CKDealer dealer = this.Dealer;
            if (dealer == null) return Decimal.Zero;
            // Last-minute reservations use the dealer's ProvizeLastMinute rate instead of
            // ProvizeUbytovani.
            var dProvCenaProc = this.LastMinute ? dealer.ProvizeLastMinute : dealer.ProvizeUbytovani;
            // The order is read through Rezervace directly, so the parent reservation must resolve
            // once a dealer is present.
            ObjednavkaEx objednavka = this.Rezervace.Objednavka;
            if (objednavka == null) return Decimal.Zero;
            ObjednavkaExPolozka[] arrPolUbyt = objednavka.PolozkyCKUbytovani;
            decimal dCenaProdejMnozstviSDPH = this.Suma_CenaProdejSDPH(arrPolUbyt);
            // The rate is a percentage, hence the division by 100. For example, 10 percent of 8000
            // gives 800, and Round2 then rounds the result.
            return (dProvCenaProc * dCenaProdejMnozstviSDPH / 100).Round2();
        }
        /// <summary>
        /// Adds CenaProdejSDPH() of each item; an empty array gives 0.
        /// </summary>
        private decimal Suma_CenaProdejSDPH(ObjednavkaExPolozka[] arrPol)
        { 
            decimal d = 0;
            foreach (var pol in arrPol)
                d += pol.CenaProdejSDPH();
            return d;
        }
        
        /// <summary>
        /// Season of the linked hotel (by HotelID, not HotelComputed) that applies on TerminOd.
        /// </summary>
        public CKSezona Sezona
        { 
            get
            {
                return this.Hotel.GetSezonaProDatum(this.TerminOd);
            }
        }
        
        /// <summary>
        /// A traveller born on or before the date exactly 18 years before TerminOd counts as an
        /// adult. For example, someone whose eighteenth birthday falls on TerminOd is an adult. The
        /// ArrayList only serves to count.
        /// </summary>
        public int PocetDospelych
        { 
            get
            {
                // The cut-off is measured against the start of the stay, not against today.
                DateTime dtDeti = this.TerminOd.AddYears(-18);
                ArrayList arrDospeli = new ArrayList();
                foreach (CKRezervaceCestujici c in this.Cestujici)
                    if (c.DatumNarozeni <= dtDeti) arrDospeli.Add(c);
                return arrDospeli.Count;
            }
        }
        
        /// <summary>
        /// The exact complement of PocetDospelych: born after the cut-off. The two counts therefore
        /// always add up to the number of travellers.
        /// </summary>
        public int PocetDeti
        { 
            get
            {
                DateTime dtDeti = this.TerminOd.AddYears(-18);
                ArrayList arrDeti = new ArrayList();
                foreach (CKRezervaceCestujici c in this.Cestujici)
                    if (c.DatumNarozeni > dtDeti) arrDeti.Add(c);
                return arrDeti.Count;
            }
        }
                
        public DateTime DatumVytvoreni
        { 
            get { return this.Rezervace.DatumVytvoreni; }
        }
        
        /// <summary>
        /// ExternalSourceIdent as a number, or 0 when it is empty.
        /// </summary>
        public int IdentInt
        { 
            get
            {
                // int.Parse throws FormatException for non-numeric text, so a non-empty identifier
                // must consist of digits only.
                return
                    ME.Ut.Text.IsNotEmpty(this.ExternalSourceIdent) ?
                    int.Parse(this.ExternalSourceIdent) :
                    0;
            }
        }
        
        public string StavStr
        { 
            get { return this.Rezervace.StavRezervace.TypStr; }
        }
        
        /// <summary>
        /// Name of the person who placed the order. It falls back to the blokace placeholder both
        /// when there is no orderer and when the orderer's name is empty.
        /// </summary>
        public string ObjednavatelNazev
        { 
            get
            {
                Osoba objednavatel = this.Rezervace.Objednavatel;
                if (objednavatel != null)
                {
                    string prijmeni = objednavatel.PrijmeniAJmeno;
                    if (ME.Ut.Text.IsNotEmpty(prijmeni))
                        return prijmeni;
                    else
                        return BlokaceString;
                }
                else
                    return BlokaceString;
            }
        }
        /// <summary>
        /// Placeholder shown in grids for reservations that have no named orderer.
        /// </summary>
        private const string BlokaceString = "-- blokace --";
        
        /// <summary>
        /// True when the parent's order has at least one transport item; false when there is no
        /// order.
        /// </summary>
        public bool MaDopravu
        { 
            get
            {
                ObjednavkaEx o = this.Rezervace.Objednavka;
                if (o == null) return false;
                return
                    o.PolozkyCKDoprava.Length > 0;
            }
        }
        
        /// <summary>
        /// Same test for meal items. FillDataGridEx also uses it for its debug output.
        /// </summary>
        public bool MaStravu
        {
            get
            {
                ObjednavkaEx o = this.Rezervace.Objednavka;
                if (o == null) return false;
                return
                    o.PolozkyCKStrava.Length > 0;
            }
        }

        // @@@ = není to zájezd, ale má dopravu nebo stravu
        // * = termín začíná do 7 dní
        // ! = není nic zaplaceno a datum expirace již uplynulo
        // P - pojištění
        public String StavZnacka(Currency currency)
        {
            // Markers are appended in a fixed order, so a result looks like "@@@*P" or "*!".
            String s = "";
            if (!this.JeZajezd && (MaDopravu || MaStravu))
                s += "@@@";
            DateTime dt = DateTime.Today;
            // The window runs from today to seven days ahead, both inclusive, and is measured on
            // the departure day (TerminOd minus one).
            if (dt <= this.DatumOdjezdu && DatumOdjezdu <= dt.AddDays(7))
                s += "*";
            // A reservation priced at zero or less never gets "!".
            if (this.CelkovaCenaSDPH() > decimal.Zero)
            {
                // This call throws NotImplementedException when the passed currency is not the
                // default, so grid callers that pass CurrentCurrency depend on the two being the
                // same.
                if (this.GetZaplaceno(currency) == decimal.Zero)
                {
                    if (this.DatumExpirace < DateTime.Today)
                        s += "!";
                }
            }
            // "P" is added only while departure is still in the future; from the departure day
            // onward the marker disappears.
            if (!MaNastavenoPojisteni && DatumOdjezdu > dt)
                s += "P";
            return s;
        }
        
        /// <summary>
        /// True only when every traveller has a non-zero TypPojisteniID. A reservation with no
        /// travellers counts as insured, because the loop never runs.
        /// </summary>
        public bool MaNastavenoPojisteni
        { 
            get
            {
                foreach (CKRezervaceCestujici cck in this.Kids_CKRezervaceCestujici)
                    if (cck.TypPojisteniID == 0) return false;
                return true;
            }
        }
        
        /// <summary>
        /// Another name for PouzeProvestBlokaci; GetBackColor uses it to leave such rows
        /// uncoloured.
        /// </summary>
        public bool JeBlokace
        { 
            get { return this.PouzeProvestBlokaci; }
        }
        
        /// <summary>
        /// Dealer name, or null when no dealer is linked.
        /// </summary>
        public string DealerNazev
        { 
            get
            {
                var d = this.Dealer;
                return d == null ? null : d.Nazev;
            }
        }
        
        /// <summary>
        /// Hotel as seen by the parent reservation, which can differ from Hotel, the one looked up
        /// through this row's own HotelID.
        /// </summary>
        public CKHotel HotelComputed
        { 
            get { return this.Rezervace.Hotel; }
        }
        
        public CKApartman Apartman
        { 
            get { return this.Rezervace.Apartman; }
        }
        
        public CKApartman[] Apartmany
        { 
            get { return this.Rezervace.Apartmany; }
        }
        
        /// <summary>
        /// Reservations whose stay ends on or after the season start in CKNastaveni, sorted by
        /// descending reservation number.
        /// </summary>
        public static CKRezervace[] GetAktivniRezervace(IDataManager dataSource)
        {
            var ns = CKNastaveni.GetNastaveni(dataSource);
            // All rows are loaded and filtered in memory, and each TerminDo reads the parent
            // reservation.
            CKRezervace[] arr = dataSource
                .SelectAll<CKRezervace>()
                .Where(a => a.TerminDo >= ns.ZacatekSezony)
                .GetSortDesc(a => a.CisloRezervace)
                .ToArray();
            return arr;
        }
        
        /// <summary>
        /// First reservation whose ExternalSourceIdent equals the given text.
        /// </summary>
        public static CKRezervace FindByExtIdent(string strExternalSourceIdent, IDataManager dataSource)
        {
            return
                dataSource
                .SelectWhereFirst<CKRezervace, string>(
                    "ExternalSourceIdent", strExternalSourceIdent, a => a.ExternalSourceIdent);
        }
        
        /// <summary>
        /// Keeps the reservations whose TerminOd date lies between the two dates, both ends
        /// included, with times ignored on every side. For example, from Monday 18:00 to Friday
        /// 08:00 still keeps stays starting on Monday or on Friday. Input order is preserved.
        /// </summary>
        public static CKRezervace[] GetRezervaceOdDo(CKRezervace[] arrRez, DateTime dtFrom, DateTime dtTo)
        {
            ArrayList arr = new ArrayList();
            foreach (CKRezervace r in arrRez)
            {
                if (dtFrom.Date <= r.TerminOd.Date && r.TerminOd.Date <= dtTo.Date)
                    arr.Add(r);
            }
            // The untyped list is converted back to a CKRezervace array.
            return arr.ToArray(typeof(CKRezervace)) as CKRezervace[];
        }
       
        /// <summary>
        /// Defines a fixed set of columns, then adds one row per reservation.
        /// </summary>
        public static void FillDataGrid(CKRezervace[] arrRezervace, DataGridView dataGrid)
        {
            // Columns can only be added between EnterDesignMode and FinishDesignMode.
            dataGrid.EnterDesignMode();
            dataGrid.AddTextColumn("StavZnacka", "", 30, false, false, System.Windows.Forms.HorizontalAlignment.Center);
            dataGrid.AddTextColumn("Stav", 70, false, false);
            dataGrid.AddTextColumn("CisloRezervace", "Č. rezervace", 70, false, false);
            dataGrid.AddTextColumn("Objednavatel", 130, false, false);
            dataGrid.AddDateTimeColumn("Termín od:", 80, false);
            dataGrid.AddDateTimeColumn("Termín do:", 80, false);
            dataGrid.AddDateTimeColumn("Vytvořeno", 80, false);
            // The last column holds the reservation object itself; the grid uses it to find rows
            // and to ask the object for colours and fonts.
            dataGrid.AddObjectColumn(typeof(CKRezervace));
            dataGrid.FinishDesignMode();

            // The values in each row must follow exactly the order of the columns added above.
            foreach(CKRezervace r in arrRezervace)
                dataGrid.AddRow(new object[] {
                        r.StavZnacka(r.DataSource.Status.CurrentCurrency), r.StavStr, r.CisloRezervace, r.ObjednavatelNazev, 
                        r.TerminOd, r.TerminDo, r.DatumVytvoreni, r });
            // The caption used here must match the date column's caption exactly.
            dataGrid.Sort = "Termín od:";
        }
       
        /// <summary>
        /// One above the highest reservation number among all loaded rows.
        /// </summary>
        public static int PrvniVolneCisloRezervace(IDataManager dataSource)
        {
            return dataSource.SelectAll<CKRezervace>().MaxOrDefault(a => a.CisloRezervace) + 1;
        }
        
        /// <summary>
        /// Extended grid with hotel, owner price, paid, remaining and dealer columns. Its row
        /// layout must stay identical to GetObjectsEx, which UpdateRowValuesEx uses to refresh a
        /// single row.
        /// </summary>
        public static void FillDataGridEx(CKRezervace[] arrRezervace, DataGridView dataGrid)
        {
            // Layout is suspended while columns and rows are added and resumed at the end.
            dataGrid.SuspendLayoutEx();
            dataGrid.EnterDesignMode();
            dataGrid.AddTextColumn("StavZnacka", "", 30, false, false, System.Windows.Forms.HorizontalAlignment.Center);
            dataGrid.AddTextColumn("Stav", 70, false, false);
            dataGrid.AddTextColumn("CisloRezervace", "Č. rezervace", 70, false, false);
            dataGrid.AddTextColumn("Objednavatel", 110, false, false);
            dataGrid.AddTextColumn("Ubytování", 110, false, false);
            dataGrid.AddDateTimeColumn("Termín od:", 80, false);
            dataGrid.AddDateTimeColumn("Termín do:", 80, false);
            dataGrid.AddDecimalColumn("Cena pro CK", 60, "N2", false, false);
            dataGrid.AddDecimalColumn("Zaplaceno", 60, "N2", false, false);
            dataGrid.AddDecimalColumn("Zbývá doplatit", 60, "N2", false, false);
            dataGrid.AddDateTimeColumn("Vytvořeno", 80, false);
            dataGrid.AddTextColumn("Dealer", 100, false, false);
            dataGrid.AddObjectColumn(typeof(CKRezervace));
            dataGrid.FinishDesignMode();

            // Each reservation reads the current currency from its own data source.
            foreach(CKRezervace r in arrRezervace) {
                Currency currency = r.DataSource.Status.CurrentCurrency;
                dataGrid.AddRow(new object[] {
                        r.StavZnacka(r.DataSource.Status.CurrentCurrency), r.StavStr, r.CisloRezervace, r.ObjednavatelNazev, r.Hotel?.Nazev, 
                        r.TerminOd, r.TerminDo, r.CelkovaCenaSDPH_Majitel(), r.GetZaplaceno(currency), r.ZbyvaDoplatit_Majitel(currency), r.DatumVytvoreni, r.DealerNazev, r });
                // Debug.WriteLine is compiled only into builds with DEBUG defined.
                if (r.MaStravu) System.Diagnostics.Debug.WriteLine("Strava: " + r.CisloRezervace.ToString());
            }
            dataGrid.Sort = "Termín od:";
            dataGrid.ResumeLayout();
        }
     
        /// <summary>
        /// Refreshes the row of one reservation with freshly computed values in the FillDataGridEx
        /// layout.
        /// </summary>
        public static void UpdateRowValuesEx(DataGridView dataGrid, CKRezervace rez)
        {
            object[] arrValues = GetObjectsEx(rez);
            dataGrid.UpdateRowValues(rez, arrValues);
        }
        
        /// <summary>
        /// Builds the same thirteen values, in the same order, as a FillDataGridEx row. Changing
        /// either one means changing both.
        /// </summary>
        private static object[] GetObjectsEx(CKRezervace rez)
        {
            Currency currency = rez.DataSource.Status.CurrentCurrency;
            object[] arrValues = new object[] { rez.StavZnacka(rez.DataSource.Status.CurrentCurrency), rez.StavStr, rez.CisloRezervace, rez.ObjednavatelNazev, rez.Hotel?.Nazev,
                rez.TerminOd, rez.TerminDo, rez.CelkovaCenaSDPH_Majitel(), rez.GetZaplaceno(currency), rez.ZbyvaDoplatit_Majitel(currency), rez.DatumVytvoreni, rez.DealerNazev, rez };
            return arrValues;
        }
        
        /// <summary>
        /// Builds a new formatter on each read. Each entry maps a property path to a caption and a
        /// width, so the paths must stay valid property names, for example "Hotel.Nazev" and
        /// "ZbyvaDoplatit_Majitel_Default".
        /// </summary>
        public static GridFormatter GridFormat
        { 
            get
            {
                GridFormatter gridFormat = new GridFormatter();
                gridFormat.AddColumnFormatter("StavStr", "Stav", typeof(System.Windows.Forms.DataGridTextBoxColumn), 90);
                gridFormat.AddColumnFormatter("CisloRezervace", "Č. rezervace", typeof(System.Windows.Forms.DataGridTextBoxColumn), 70);
                gridFormat.AddColumnFormatter("ObjednavatelNazev", "Objednavatel", typeof(System.Windows.Forms.DataGridTextBoxColumn), 130);
                gridFormat.AddColumnFormatter("Hotel.Nazev", "Hotel", typeof(System.Windows.Forms.DataGridTextBoxColumn), 120);
                gridFormat.AddColumnFormatter("TerminOd", "Termín od", typeof(System.Windows.Forms.DataGridTextBoxColumn), 60);
                gridFormat.AddColumnFormatter("TerminDo", "Termín do", typeof(System.Windows.Forms.DataGridTextBoxColumn), 60);
                gridFormat.AddColumnFormatter("CelkovaCenaSDPH_CZK_Majitel", "Cena pro CK", typeof(System.Windows.Forms.DataGridTextBoxColumn), 80);
                gridFormat.AddColumnFormatter("Zaplaceno", "Zaplaceno", typeof(System.Windows.Forms.DataGridTextBoxColumn), 80);
                gridFormat.AddColumnFormatter("ZbyvaDoplatit_Majitel_Default", "Zbývá doplatit", typeof(System.Windows.Forms.DataGridTextBoxColumn), 80);
                gridFormat.AddColumnFormatter("DatumVytvoreni", "Vytvořeno", typeof(System.Windows.Forms.DataGridTextBoxColumn), 60);
                gridFormat.AddColumnFormatter("DealerNazev", "Dealer", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
                return gridFormat;
            }
        }

        #region IDataGridColors implementation
        /// <summary>
        /// Bold font shared by all instances; GetFont creates it the first time it is needed.
        /// </summary>
        private static System.Drawing.Font fontBold = null;
        
        /// <summary>
        /// Returns a reason text whenever the object holds any data, and null when IsEmpty is true.
        /// </summary>
        public String SerializationNeededReason
        { 
            get
            {
                if (!IsEmpty)
                    return "CKRezervace: !IsEmpty";
                return null;
            }
        }

        /// <summary>
        /// Every instance is bound to a data manager, which all lookups and deletes go through.
        /// </summary>
        public CKRezervace(IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Looks up the meal type by name and stores its ID; when nothing is found, the TypStravy
        /// setter stores 0.
        /// </summary>
        public void SetTypStravyStravyByNazev(string strTyp)
        {
            this.TypStravy = CKTypStravy.FindByNazev(strTyp, this.DataSource);
        }

        /// <summary>
        /// Deletes the children first, then this row, then the parent reservation.
        /// </summary>
        public override void Delete()
        {
            // Travellers, documents and notices are each removed through their own Delete before
            // this row goes.
            foreach (CKRezervaceCestujici c in this.Kids_CKRezervaceCestujici)
                c.Delete();
            foreach (CKRezervaceDokument c in this.Kids_CKRezervaceDokumenty)
                c.Delete();
            foreach (CKRezervaceOznameni c in this.Kids_CKRezervaceOznameni)
                c.Delete();            
            // The parent is read before this row is removed and deleted after it; the
            // null-conditional call skips it when none resolves.
            Rezervace rez = this.Rezervace;
            this.DataSource.DeleteRaw(this);
            rez?.Delete();
        }
        
        /// <summary>
        /// No row title is provided.
        /// </summary>
        public string GetRowTitle()
        {
            return null;
        }
        
        /// <summary>
        /// Switches the reservation-number column to the shared bold font.
        /// </summary>
        public bool GetFont(System.Windows.Forms.DataGridColumnStyle cs, ref System.Drawing.Font font)
        {
            if (cs.MappingName == "CisloRezervace") {
                // The bold font takes its family from the font passed in on the first call and is
                // reused afterwards, whatever font later calls pass in.
                if (fontBold == null)
                    fontBold = new System.Drawing.Font(font.FontFamily, 8.5f, System.Drawing.FontStyle.Bold);
                font = fontBold;
            }
            // Returns false even after replacing the font.
            return false;
        }
        
        /// <summary>
        /// Both grid callbacks pass on to the parameterless overloads, ignoring the column and the
        /// row number.
        /// </summary>
        public bool GetForeColor(System.Windows.Forms.DataGridColumnStyle cs, ref System.Drawing.Color foreColor, int nRowNum)
        {
            return this.GetForeColor();
        }
        
        public bool GetBackColor(System.Windows.Forms.DataGridColumnStyle cs, ref System.Drawing.Color backColor, int nRowNum)
        {
            return this.GetBackColor(ref backColor);
        }
        
        /// <summary>
        /// No foreground colour is ever set.
        /// </summary>
        public bool GetForeColor()
        {
            return false;
        }
        
        /// <summary>
        /// Picks a row colour from the payment state. Each check runs only if the ones before it
        /// failed, so their order matters.
        /// </summary>
        public bool GetBackColor(ref System.Drawing.Color backColor)
        {
            // Blocking-only reservations stay uncoloured.
            if (this.JeBlokace)
                return false;
            else if (CelkovaCenaSDPH() < Decimal.One)
                // Ta rezervace se nemá započítávat, takže se pořádně neprohlíží, takže je bez barvy.
                return false;
            else if (ZbyvaDoplatit_Majitel(DataSource.Status.CurrentCurrency) < Decimal.One) {
                // Nothing left for the owner: for example, an owner price of 8700 with 8700 paid.
                backColor = System.Drawing.Color.FromArgb(255, 188, 180);     // oranžová
                return true;
            }
            else if (GetZaplaceno(DataSource.Status.CurrentCurrency) >= 1000) {
                // At least 1000 paid but more than 1 still due to the owner.
                backColor = System.Drawing.Color.FromArgb(255, 255, 159);       // žlutá
                return true;
            }
            else {
                // Less than 1000 paid and more than 1 still due.
                backColor = System.Drawing.Color.FromArgb(170, 255, 170);       // zelená
                return true;
            }
        }
        #endregion

        /// <summary>
        /// Converts the object into the service's data form. The arguments are positional, so their
        /// order here, which differs from the field order, is what binds each value to the
        /// service's parameters.
        /// </summary>
        public I_CKRezervace_Data SaveToData()
        {
            // Numbers and flags pass through NullifyZero(true), text through NullifyEmpty(true).
            // ID is not passed at all.
            I_CKRezervace_Data src = DataSource.CF.Cms.VisitorStatusServices.NewCKRezervace(
                    RezervaceID.NullifyZero(true), TypStravyID.NullifyZero(true), JeZajezd.NullifyZero(true), DealerID.NullifyZero(true),
                    NeobsazovatZadnyPokoj.NullifyZero(true),
                    PoznamkaNaRoomingListUbytovani.NullifyEmpty(true),
                    PoznamkaNaRoomingListDoprava.NullifyEmpty(true),
                    PoznamkaNaVoucherDoprava.NullifyEmpty(true),
                    DopravceID.NullifyZero(true),
                    SlevaZahranicniPartnerProc.NullifyZero(true),
                    SlevaCestovniKancelarProc.NullifyZero(true),
                    CenaCelkemCZK.NullifyZero(true),
                    CenaCelkemEUR.NullifyZero(true),
                    NakladyPartner.NullifyZero(true),
                    NakladyAutobus.NullifyZero(true),
                    ExternalSourceIdent.NullifyEmpty(true),
                    PouzeProvestBlokaci.NullifyZero(true),
                    CisloRezervace.NullifyZero(true),
                    SlevaZahranicniPartner.NullifyZero(true),
                    SlevaCestovniKancelar.NullifyZero(true),
                    HotelID.NullifyZero(true),
                    TypApartmanuID.NullifyZero(true),
                    LastMinute.NullifyZero(true)
                    );
            return src;
        }
        
        /// <summary>
        /// Builds a new, unsaved object from the service's data form.
        /// </summary>
        public static CKRezervace CreateFromData(I_CKRezervace_Data src, IDataManager dataSource)
        {
            // A null source gives null instead of an object.
            if (src == null) return null;
            // Missing nullable values become 0 or false through GetValueOrDefault. Strings are
            // assigned as they are and go through the length checks. ID is not set, so it keeps
            // its default.
            CKRezervace dst = new CKRezervace(dataSource) {
                RezervaceID = src.RezervaceID.GetValueOrDefault(),
                TypStravyID = src.TypStravyID.GetValueOrDefault(),
                JeZajezd = src.JeZajezd.GetValueOrDefault(),
                DealerID = src.DealerID.GetValueOrDefault(),
                NeobsazovatZadnyPokoj = src.NeobsazovatZadnyPokoj.GetValueOrDefault(),
                PoznamkaNaRoomingListUbytovani = src.PoznamkaNaRoomingListUbytovani,
                PoznamkaNaRoomingListDoprava = src.PoznamkaNaRoomingListDoprava,
                PoznamkaNaVoucherDoprava = src.PoznamkaNaVoucherDoprava,
                DopravceID = src.DopravceID.GetValueOrDefault(),
                SlevaZahranicniPartnerProc = src.SlevaZahranicniPartnerProc.GetValueOrDefault(),
                SlevaCestovniKancelarProc = src.SlevaCestovniKancelarProc.GetValueOrDefault(),
                CenaCelkemCZK = src.CenaCelkemCZK.GetValueOrDefault(),
                CenaCelkemEUR = src.CenaCelkemEUR.GetValueOrDefault(),
                NakladyPartner = src.NakladyPartner.GetValueOrDefault(),
                NakladyAutobus = src.NakladyAutobus.GetValueOrDefault(),
                ExternalSourceIdent = src.ExternalSourceIdent,
                PouzeProvestBlokaci = src.PouzeProvestBlokaci.GetValueOrDefault(),
                CisloRezervace = src.CisloRezervace.GetValueOrDefault(),
                SlevaZahranicniPartner = src.SlevaZahranicniPartner.GetValueOrDefault(),
                SlevaCestovniKancelar = src.SlevaCestovniKancelar.GetValueOrDefault(),
                HotelID = src.HotelID.GetValueOrDefault(),
                TypApartmanuID = src.TypApartmanuID.GetValueOrDefault(),
                LastMinute = src.LastMinute.GetValueOrDefault()
            };
            return dst;
        }
        
        /// <summary>
        /// Orders travellers by ID for the Cestujici property.
        /// </summary>
        private class CestujiciComparer : System.Collections.IComparer
        {
            public int Compare(object x, object y) {
                CKRezervaceCestujici c1 = x as CKRezervaceCestujici;
                CKRezervaceCestujici c2 = y as CKRezervaceCestujici;
                // Uses the invariant default comparer for the ascending comparison of the integer
                // IDs.
                return Comparer.DefaultInvariant.Compare(c1.ID, c2.ID);
            }
        }

        /// <summary>
        /// Orders reservations by reservation number, highest first.
        /// </summary>
        private class RezervaceComparer : System.Collections.IComparer
        {
            public int Compare(object x, object y) {
                CKRezervace ric1 = x as CKRezervace;
                CKRezervace ric2 = y as CKRezervace;
                // The arguments are swapped (second before first), which reverses the order to
                // descending.
                return Comparer.Default.Compare(ric2.CisloRezervace, ric1.CisloRezervace);
            }
        }
    }
}
