/*
 * Maps a room price period in the HotelCenaPokoje table: a room ID, a validity range from PlatiOd
 * to PlatiDo, and the IDs of four bed prices and two extra-bed prices, each pointing to a Cena
 * row. Persistence follows the shared pattern of ReadFrom, SetValue, SetImportValue, SaveToDict
 * and SqlToTextBuilder, keyed by the names in DATA_MEMBER_NAMES. On top of that, indexed helpers
 * expose the bed and extra-bed price IDs as arrays of 4 and 2, resolve them to Cena objects, read
 * a price by bed count and set a price by zero-based slot. Delete removes this row and then the
 * prices it referred to, and FillDataGrid lists a set of periods in a grid.
 */
namespace ME.EShop.DataEx;

using ME.EShop.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.IO;
using FentaNex.Net;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Sys.Globalization;


    /// <summary>
    /// "Ceny za pokoje" (table HotelCenaPokoje)
    /// </summary>
    [FentaNex.Sys.AdminPageAttribute("HotelCenyPokoje.aspx")]
    public class HotelCenaPokoje : BaseDataObjectEx<HotelCenaPokoje>
    {
        /// <summary>
        /// SQL table name ("HotelCenaPokoje")
        /// </summary>
        public const string TABLE_NAME = "HotelCenaPokoje";

        /// <summary>
        /// headline for SqlToTextBuilder static method ("ID;Luzko1CenaID;Luzko2CenaID;Luzko3CenaID;Luzko4CenaID;PlatiDo;PlatiOd;PokojID;Pristylka1CenaID;Pristylka2CenaID")
        /// </summary>
        public const string SqlToTextBuilderHeader = "ID;Luzko1CenaID;Luzko2CenaID;Luzko3CenaID;Luzko4CenaID;PlatiDo;PlatiOd;PokojID;Pristylka1CenaID;Pristylka2CenaID";
        
        #region Properties declarations
        /// <summary>
        /// Gets name of DB table, it corresponds to constnat TABLE_NAME
        /// </summary>
        public override string DBTableName => TABLE_NAME;

        /// <summary>
        /// Columns are read in the same order as SqlToTextBuilderHeader, and ReadFromFinish must
        /// stay after all ten assignments.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd) {
            this.ID = rd.GetInt32("ID");
            this.Luzko1CenaID = rd.GetInt32("Luzko1CenaID");
            this.Luzko2CenaID = rd.GetInt32("Luzko2CenaID");
            this.Luzko3CenaID = rd.GetInt32("Luzko3CenaID");
            this.Luzko4CenaID = rd.GetInt32("Luzko4CenaID");
            this.PlatiDo = rd.GetDateTime("PlatiDo");
            this.PlatiOd = rd.GetDateTime("PlatiOd");
            this.PokojID = rd.GetInt32("PokojID");
            this.Pristylka1CenaID = rd.GetInt32("Pristylka1CenaID");
            this.Pristylka2CenaID = rd.GetInt32("Pristylka2CenaID");
            this.ReadFromFinish();
        }

        /// <summary>
        /// Dates here are converted with Culture.enUS, whereas SetImportValue uses Culture.csCZ;
        /// integers fall back to 0 and unknown names are ignored.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                #region Property cases
                case "ID": this.ID = objValue.ToIntOrDefault(0); break;
                case "Luzko1CenaID": this.Luzko1CenaID = objValue.ToIntOrDefault(0); break;
                case "Luzko2CenaID": this.Luzko2CenaID = objValue.ToIntOrDefault(0); break;
                case "Luzko3CenaID": this.Luzko3CenaID = objValue.ToIntOrDefault(0); break;
                case "Luzko4CenaID": this.Luzko4CenaID = objValue.ToIntOrDefault(0); break;
                case "PlatiDo": this.PlatiDo = objValue.ToDateTimeOrDefault(Culture.enUS); break;
                case "PlatiOd": this.PlatiOd = objValue.ToDateTimeOrDefault(Culture.enUS); break;
                case "PokojID": this.PokojID = objValue.ToIntOrDefault(0); break;
                case "Pristylka1CenaID": this.Pristylka1CenaID = objValue.ToIntOrDefault(0); break;
                case "Pristylka2CenaID": this.Pristylka2CenaID = objValue.ToIntOrDefault(0); break;
                #endregion
            }
        }

        /// <summary>
        /// Price and room IDs pass through NullifyZero, the two dates are stored unchanged, and ID
        /// is added only when bSaveID is true.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
            dict["Luzko1CenaID"] = this.Luzko1CenaID.NullifyZero();
            dict["Luzko2CenaID"] = this.Luzko2CenaID.NullifyZero();
            dict["Luzko3CenaID"] = this.Luzko3CenaID.NullifyZero();
            dict["Luzko4CenaID"] = this.Luzko4CenaID.NullifyZero();
            dict["PlatiDo"] = this.PlatiDo;
            dict["PlatiOd"] = this.PlatiOd;
            dict["PokojID"] = this.PokojID.NullifyZero();
            dict["Pristylka1CenaID"] = this.Pristylka1CenaID.NullifyZero();
            dict["Pristylka2CenaID"] = this.Pristylka2CenaID.NullifyZero();
            if(bSaveID) dict["ID"] = this.ID;
        }

        /// <summary>
        /// Writes columns straight from the reader in header order, with the two dates going
        /// through Utils.AddDateTime.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["Luzko1CenaID"], sb);
            Utils.AddInt(rd["Luzko2CenaID"], sb);
            Utils.AddInt(rd["Luzko3CenaID"], sb);
            Utils.AddInt(rd["Luzko4CenaID"], sb);
            Utils.AddDateTime(rd["PlatiDo"], sb);
            Utils.AddDateTime(rd["PlatiOd"], sb);
            Utils.AddInt(rd["PokojID"], sb);
            Utils.AddInt(rd["Pristylka1CenaID"], sb);
            Utils.AddInt(rd["Pristylka2CenaID"], sb);
        }

        /// <summary>
        /// Imported dates are parsed with Culture.csCZ rather than the enUS culture used by
        /// SetValue; numbers that do not parse become 0 and unknown names are ignored.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                #region Import property
                case "ID": this.ID = strValue.ToIntOrDefault(0); break;
                case "Luzko1CenaID": this.Luzko1CenaID = strValue.ToIntOrDefault(0); break;
                case "Luzko2CenaID": this.Luzko2CenaID = strValue.ToIntOrDefault(0); break;
                case "Luzko3CenaID": this.Luzko3CenaID = strValue.ToIntOrDefault(0); break;
                case "Luzko4CenaID": this.Luzko4CenaID = strValue.ToIntOrDefault(0); break;
                case "PlatiDo": this.PlatiDo = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
                case "PlatiOd": this.PlatiOd = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
                case "PokojID": this.PokojID = strValue.ToIntOrDefault(0); break;
                case "Pristylka1CenaID": this.Pristylka1CenaID = strValue.ToIntOrDefault(0); break;
                case "Pristylka2CenaID": this.Pristylka2CenaID = strValue.ToIntOrDefault(0); break;
                default:
                #endregion
                break;
            }
        }

        /// <summary>
        /// Luzko1CenaID (type int)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.Int32 Luzko1CenaID { get; set; }

        /// <summary>
        /// Luzko2CenaID (type int)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.Int32 Luzko2CenaID { get; set; }

        /// <summary>
        /// Luzko3CenaID (type int)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.Int32 Luzko3CenaID { get; set; }

        /// <summary>
        /// Luzko4CenaID (type int)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.Int32 Luzko4CenaID { get; set; }

        /// <summary>
        /// PlatiDo (type datetime)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.DateTime PlatiDo { get; set; }

        /// <summary>
        /// PlatiOd (type datetime)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.DateTime PlatiOd { get; set; }

        /// <summary>
        /// PokojID (type int)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.Int32 PokojID { get; set; }

        /// <summary>
        /// Pristylka1CenaID (type int)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.Int32 Pristylka1CenaID { get; set; }

        /// <summary>
        /// Pristylka2CenaID (type int)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.Int32 Pristylka2CenaID { get; set; }
        #endregion
        #region Reference to parent objects
        /// <summary>
        /// Luzko1Cena (ME.EShop.DataEx.Cena) 
        /// </summary>
        [FentaNex.Sys.AdminPageAttribute("Ceny.aspx")]
        virtual public Cena Luzko1Cena { 
            // Each Cena reference below looks up its row by ID on every read, and its setter
            // stores 0 when given null.
            get {
                return DataSource.SelectByID<ME.EShop.DataEx.Cena>(this.Luzko1CenaID);
            }
            set {
                this.Luzko1CenaID = value?.ID ?? 0;
            }
        }

        /// <summary>
        /// Luzko2Cena (ME.EShop.DataEx.Cena) 
        /// </summary>
        [FentaNex.Sys.AdminPageAttribute("Ceny.aspx")]
        virtual public Cena Luzko2Cena { 
            get {
                return DataSource.SelectByID<ME.EShop.DataEx.Cena>(this.Luzko2CenaID);
            }
            set {
                this.Luzko2CenaID = value?.ID ?? 0;
            }
        }

        /// <summary>
        /// Luzko3Cena (ME.EShop.DataEx.Cena) 
        /// </summary>
        [FentaNex.Sys.AdminPageAttribute("Ceny.aspx")]
        virtual public Cena Luzko3Cena { 
            get {
                return DataSource.SelectByID<ME.EShop.DataEx.Cena>(this.Luzko3CenaID);
            }
            set {
                this.Luzko3CenaID = value?.ID ?? 0;
            }
        }

        /// <summary>
        /// Luzko4Cena (ME.EShop.DataEx.Cena) 
        /// </summary>
        [FentaNex.Sys.AdminPageAttribute("Ceny.aspx")]
        virtual public Cena Luzko4Cena { 
            get {
                return DataSource.SelectByID<ME.EShop.DataEx.Cena>(this.Luzko4CenaID);
            }
            set {
                this.Luzko4CenaID = value?.ID ?? 0;
            }
        }

        /// <summary>
        /// Pokoj (ME.EShop.DataEx.HotelPokoj) 
        /// </summary>
        [FentaNex.Sys.AdminPageAttribute("HotelPokoje.aspx")]
        virtual public HotelPokoj Pokoj { 
            // Room this price period belongs to; GetCenyPokoje selects periods by this same
            // PokojID column.
            get {
                return DataSource.SelectByID<ME.EShop.DataEx.HotelPokoj>(this.PokojID);
            }
            set {
                this.PokojID = value?.ID ?? 0;
            }
        }

        /// <summary>
        /// Pristylka1Cena (ME.EShop.DataEx.Cena) 
        /// </summary>
        [FentaNex.Sys.AdminPageAttribute("Ceny.aspx")]
        virtual public Cena Pristylka1Cena { 
            get {
                return DataSource.SelectByID<ME.EShop.DataEx.Cena>(this.Pristylka1CenaID);
            }
            set {
                this.Pristylka1CenaID = value?.ID ?? 0;
            }
        }

        /// <summary>
        /// Pristylka2Cena (ME.EShop.DataEx.Cena) 
        /// </summary>
        [FentaNex.Sys.AdminPageAttribute("Ceny.aspx")]
        virtual public Cena Pristylka2Cena { 
            get {
                return DataSource.SelectByID<ME.EShop.DataEx.Cena>(this.Pristylka2CenaID);
            }
            set {
                this.Pristylka2CenaID = value?.ID ?? 0;
            }
        }
        #endregion

        /// <summary>
        /// Kids (ME.EShop.DataEx.HotelPokoj) s ZakladniCenaID
        /// </summary>
        virtual public ME.EShop.DataEx.HotelPokoj[] Kids_HotelPokoj { 
            // Lists rooms whose ZakladniCenaID equals this row's ID; a row with ID 0 or less
            // returns an empty array without querying.
            get {
                return this.ID > 0 ? DataSource.SelectWhereArray<HotelPokoj, int>("ZakladniCenaID", this.ID, a => a.ZakladniCenaID) : new HotelPokoj[0];
            }
        }

        public static string[] DATA_MEMBER_NAMES = { "ID", "Luzko1CenaID", "Luzko2CenaID", "Luzko3CenaID", "Luzko4CenaID", "PlatiDo", "PlatiOd", "PokojID", "Pristylka1CenaID", "Pristylka2CenaID" };
        public override string[] DataMemberNames { get => DATA_MEMBER_NAMES; }


#region Redefinition of base functions and properties

        /// <summary>
        /// ID is not checked, so emptiness depends only on the six price IDs, the room and the two
        /// dates.
        /// </summary>
        protected override bool IsEmptyRaw { get {
            if(! Luzko1CenaID.IsEmpty()) return false;
            if(! Luzko2CenaID.IsEmpty()) return false;
            if(! Luzko3CenaID.IsEmpty()) return false;
            if(! Luzko4CenaID.IsEmpty()) return false;
            if(! PlatiDo.IsEmpty()) return false;
            if(! PlatiOd.IsEmpty()) return false;
            if(! PokojID.IsEmpty()) return false;
            if(! Pristylka1CenaID.IsEmpty()) return false;
            if(! Pristylka2CenaID.IsEmpty()) return false;
            return true;
        } }

        /// <summary>
        /// Copies base state through CopyToEx first, then every column including ID, so the target
        /// ends up with the same ID as this row.
        /// </summary>
        public override void CopyTo(ME.EShop.DataEx.HotelCenaPokoje a) {
            this.CopyToEx(a);
            a.ID = this.ID;
            a.Luzko1CenaID = this.Luzko1CenaID;
            a.Luzko2CenaID = this.Luzko2CenaID;
            a.Luzko3CenaID = this.Luzko3CenaID;
            a.Luzko4CenaID = this.Luzko4CenaID;
            a.PlatiDo = this.PlatiDo;
            a.PlatiOd = this.PlatiOd;
            a.PokojID = this.PokojID;
            a.Pristylka1CenaID = this.Pristylka1CenaID;
            a.Pristylka2CenaID = this.Pristylka2CenaID;
        }

        public override bool Equals(HotelCenaPokoje b) => this.EqualsDataEx(b);

        /// <summary>
        /// Dates are compared with DateTime.Compare, which looks only at tick values.
        /// </summary>
        public override bool EqualsDataEx(HotelCenaPokoje b) {
            if(b == null) return false;
            if(! base.EqualsEx(b)) return false;
            if(!(this.ID == b.ID)) return false; 
            if(!(this.Luzko1CenaID == b.Luzko1CenaID)) return false; 
            if(!(this.Luzko2CenaID == b.Luzko2CenaID)) return false; 
            if(!(this.Luzko3CenaID == b.Luzko3CenaID)) return false; 
            if(!(this.Luzko4CenaID == b.Luzko4CenaID)) return false; 
            if(DateTime.Compare(this.PlatiDo, b.PlatiDo)!=0) return false; 
            if(DateTime.Compare(this.PlatiOd, b.PlatiOd)!=0) return false; 
            if(!(this.PokojID == b.PokojID)) return false; 
            if(!(this.Pristylka1CenaID == b.Pristylka1CenaID)) return false; 
            if(!(this.Pristylka2CenaID == b.Pristylka2CenaID)) return false; 
            return true;
        }
#endregion
        public HotelCenaPokoje(IDataManager dataSource) : base(dataSource)
        {
        }
        /// <summary>
        /// The related prices are resolved before the row is deleted; after DeleteRaw removes this
        /// row, each price that was found gets DeleteSmart, so prices go only after the row that
        /// points to them is gone, and a lookup that returned null is skipped by the ?. call.
        /// </summary>
        public override void Delete() {
            Cena luzko1Cena = this.Luzko1Cena;
            Cena luzko2Cena = this.Luzko2Cena;
            Cena luzko3Cena = this.Luzko3Cena;
            Cena luzko4Cena = this.Luzko4Cena;
            Cena pristylka1Cena = this.Pristylka1Cena;
            Cena pristylka2Cena = this.Pristylka2Cena;

            DataSource.DeleteRaw<HotelCenaPokoje>(this);

            luzko1Cena?.DeleteSmart();
            luzko2Cena?.DeleteSmart();
            luzko3Cena?.DeleteSmart();
            luzko4Cena?.DeleteSmart();
            pristylka1Cena?.DeleteSmart();
            pristylka2Cena?.DeleteSmart();
        }

        /// <summary>
        /// True when the period spans fewer than 100000 days: PlatiOd 1 March and PlatiDo 31 March
        /// of one year give 30 days and true, while DateTime.MinValue to DateTime.MaxValue gives
        /// about 3.65 million days and false; a PlatiDo before PlatiOd gives a negative span and
        /// also true.
        /// </summary>
        public bool JeSpecialni { get {
            if((PlatiDo-PlatiOd).TotalDays < 100000d) return true;
            else return false;
        } }

        /// <summary>
        /// Builds a new array of the four bed price IDs on each read, index 0 holding Luzko1CenaID;
        /// writing into the returned array does not change the row, SetCenaLuzka does that.
        /// </summary>
        public int[] LuzkaCenaID {get {
            int[] arr = new int[4];
            arr[0] = Luzko1CenaID;
            arr[1] = Luzko2CenaID;
            arr[2] = Luzko3CenaID;
            arr[3] = Luzko4CenaID;

            return arr;
        } }

        /// <summary>
        /// Same as LuzkaCenaID for the two extra beds, index 0 holding Pristylka1CenaID.
        /// </summary>
        public int[] PristylkyCenaID {get {
            int[] arr = new int[2];
            arr[0] = Pristylka1CenaID;
            arr[1] = Pristylka2CenaID;

            return arr;
        } }

        /// <summary>
        /// Resolves every bed price ID through DataSource, one lookup per slot, keeping slot order
        /// so element i matches Luzko(i+1)CenaID.
        /// </summary>
        public Cena[] CenyLuzek { get {
            int n = LuzkaCenaID.Length;
            Cena[] c = new Cena[n];
            for(int i=0; i<n; ++i){
                c[i] = DataSource.SelectByID<Cena>(LuzkaCenaID[i]);
            }
            return c;
        } }

        /// <summary>
        /// Extra-bed counterpart of CenyLuzek, with two slots.
        /// </summary>
        public Cena[] CenyPristylek { get {
            int n = PristylkyCenaID.Length;
            Cena[] c = new Cena[n];
            for(int i=0; i<n; ++i){
                c[i] = DataSource.SelectByID<Cena>(PristylkyCenaID[i]);
            }
            return c;
        } }

        /// <summary>
        /// Both ends are inclusive and the time of day counts: with PlatiDo at midnight, a later
        /// time on that same day falls outside.
        /// </summary>
        public bool ObsahujeDatum(DateTime dtDate) =>
            PlatiOd <= dtDate && dtDate <= PlatiDo;

        /// <summary>
        /// nPosteli is one-based: 2 picks CenyLuzek[1], the Luzko2Cena price, and values outside 1
        /// to 4 throw IndexOutOfRangeException before any price is read.
        /// </summary>
        public decimal CenaPokojeSDPH(Currency currency, CenovaSkupinaZakazniku skupina, int nPosteli)
        {
            // Goes through CenyLuzek, which resolves all four slots even though only one is used.
            var cenaPokoje = CenyLuzek[nPosteli-1];
            return cenaPokoje.GetCenaSDPH(currency, skupina);
        }

        /// <summary>
        /// Copies the first nMax bed prices in slot order; an nMax above 4 throws
        /// IndexOutOfRangeException and a negative nMax fails when the result array is created.
        /// </summary>
        public Cena[] GetCenyLuzek(int nMax)
        {
            Cena[] arr = CenyLuzek;
            Cena[] c = new Cena[nMax];
            // This loop reads arr[i] for every i below nMax, so it is where an nMax larger than
            // the slot count fails.
            for(int i=0; i<nMax; ++i){
                c[i] = arr[i];
            }
            return c;
        }

        /// <summary>
        /// Same as GetCenyLuzek for the two extra-bed slots, so nMax may be at most 2.
        /// </summary>
        public Cena[] GetCenyPristylek(int nMax)
        {
            Cena[] arr = CenyPristylek;
            Cena[] c = new Cena[nMax];
            for(int i=0; i<nMax; ++i){
                c[i] = arr[i];
            }
            return c;
        }

        /// <summary>
        /// nIdx is zero-based, unlike nPosteli in CenaPokojeSDPH, so 0 sets Luzko1CenaID; a null
        /// cena stores 0 and any index outside 0 to 3 throws. Only the ID changes here and nothing
        /// is saved.
        /// </summary>
        public void SetCenaLuzka(int nIdx, Cena cena)
        {
            int nID = cena!=null ? cena.ID : 0;
            switch(nIdx){
            case 0:
                Luzko1CenaID = nID;
                break;
            case 1:
                Luzko2CenaID = nID;
                break;
            case 2:
                Luzko3CenaID = nID;
                break;
            case 3:
                Luzko4CenaID = nID;
                break;
            default:
                throw new Exception("Index out of boundaries");
            }
        }

        /// <summary>
        /// Zero-based like SetCenaLuzka, with only 0 and 1 allowed; a null cena stores 0.
        /// </summary>
        public void SetCenaPristylky(int nIdx, Cena cena)
        {
            int nID = cena!=null ? cena.ID : 0;
            switch(nIdx){
            case 0:
                Pristylka1CenaID = nID;
                break;
            case 1:
                Pristylka2CenaID = nID;
                break;
            default:
                throw new Exception("Index out of boundaries");
            }
        }

        /// <summary>
        /// Returns every price period stored for the room, selected by its PokojID.
        /// </summary>
        public static HotelCenaPokoje[] GetCenyPokoje(HotelPokoj pokoj)
        {
            return pokoj.DataSource.SelectWhereArray<HotelCenaPokoje, int>("PokojID", pokoj.ID, a => a.PokojID);
        }

        /// <summary>
        /// Columns are defined between EnterDesignMode and FinishDesignMode before any row is
        /// added; each row puts Luzko1CenaID into the text column titled "Telefon" and the price
        /// object itself into the object column.
        /// </summary>
        public static void FillDataGrid(HotelCenaPokoje[] arrCeny, ME.DataGridEx.DataGridView dataGrid)
        {
            dataGrid.EnterDesignMode();
            dataGrid.AddTextColumn("Telefon", 250, false, true);
            dataGrid.AddObjectColumn(typeof(ME.EShop.DataEx.HotelCenaPokoje));
            dataGrid.FinishDesignMode();
            foreach(HotelCenaPokoje cena in arrCeny){
                dataGrid.AddRow(cena.Luzko1CenaID, cena);
            }
        }

    }
