/*
 * Holds the hotel settings kept in the HotelNastaveni table: the IDs of four MailDescriptor rows
 * used for hotel mails, plus the last reservation number issued. It follows the same read,
 * convert, save and export pattern as the other data objects, and each mail ID is also exposed as
 * a MailDescriptor that is looked up on access. GetNastaveni treats the table as holding a single
 * settings row. It returns the first row found, and when the table is empty it creates and saves a
 * new row so that later calls find it.
 */
namespace ME.EShop.DataEx;

using ME.EShop.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.IO;
using FentaNex.Net;
using FentaNex.Sys;
using FentaNex.Text;


    /// <summary>
    /// "Nastavení hotelu" (database table: "HotelNastaveni")
    /// </summary>
    [FentaNex.Sys.AdminPageAttribute("HotelNastaveni.aspx")]
    public class HotelNastaveni : BaseDataObjectEx<HotelNastaveni>, ME.WinForm.IShell
    {
        /// <summary>
        /// SQL table name ("HotelNastaveni")
        /// </summary>
        public const string TABLE_NAME = "HotelNastaveni";

        /// <summary>
        /// headline for SqlToTextBuilder static method ("ID;MailRecepceID;MailZakaznikBlokaceID;MailZakaznikProformaID;MailZakaznikWebPayResultID;PosledniCisloRezervace")
        /// </summary>
        public const string SqlToTextBuilderHeader = "ID;MailRecepceID;MailZakaznikBlokaceID;MailZakaznikProformaID;MailZakaznikWebPayResultID;PosledniCisloRezervace";
        
        #region Properties declarations
        /// <summary>
        /// Gets name of DB table, it corresponds to constnat TABLE_NAME
        /// </summary>
        public override string DBTableName => TABLE_NAME;

        /// <summary>
        /// Reads columns in header order, and ReadFromFinish must run after all six are set.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd) {
            this.ID = rd.GetInt32("ID");
            this.MailRecepceID = rd.GetInt32("MailRecepceID");
            this.MailZakaznikBlokaceID = rd.GetInt32("MailZakaznikBlokaceID");
            this.MailZakaznikProformaID = rd.GetInt32("MailZakaznikProformaID");
            this.MailZakaznikWebPayResultID = rd.GetInt32("MailZakaznikWebPayResultID");
            this.PosledniCisloRezervace = rd.GetInt32("PosledniCisloRezervace");
            this.ReadFromFinish();
        }

        /// <summary>
        /// Unknown names are ignored, and any value that does not convert to an integer becomes 0.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                #region Property cases
                case "ID": this.ID = objValue.ToIntOrDefault(0); break;
                case "MailRecepceID": this.MailRecepceID = objValue.ToIntOrDefault(0); break;
                case "MailZakaznikBlokaceID": this.MailZakaznikBlokaceID = objValue.ToIntOrDefault(0); break;
                case "MailZakaznikProformaID": this.MailZakaznikProformaID = objValue.ToIntOrDefault(0); break;
                case "MailZakaznikWebPayResultID": this.MailZakaznikWebPayResultID = objValue.ToIntOrDefault(0); break;
                case "PosledniCisloRezervace": this.PosledniCisloRezervace = objValue.ToIntOrDefault(0); break;
                #endregion
            }
        }

        /// <summary>
        /// The four mail IDs go through NullifyZero, while PosledniCisloRezervace is written as a
        /// plain integer so a counter of 0 is stored as 0; ID is included only when bSaveID is
        /// true.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
            dict["MailRecepceID"] = this.MailRecepceID.NullifyZero();
            dict["MailZakaznikBlokaceID"] = this.MailZakaznikBlokaceID.NullifyZero();
            dict["MailZakaznikProformaID"] = this.MailZakaznikProformaID.NullifyZero();
            dict["MailZakaznikWebPayResultID"] = this.MailZakaznikWebPayResultID.NullifyZero();
            dict["PosledniCisloRezervace"] = this.PosledniCisloRezervace;
            if(bSaveID) dict["ID"] = this.ID;
        }

        /// <summary>
        /// Column order must match SqlToTextBuilderHeader.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["MailRecepceID"], sb);
            Utils.AddInt(rd["MailZakaznikBlokaceID"], sb);
            Utils.AddInt(rd["MailZakaznikProformaID"], sb);
            Utils.AddInt(rd["MailZakaznikWebPayResultID"], sb);
            Utils.AddInt(rd["PosledniCisloRezervace"], sb);
        }

        /// <summary>
        /// Text input is handled like SetValue: a malformed number becomes 0, including for
        /// PosledniCisloRezervace, and unknown names are ignored.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                #region Import property
                case "ID": this.ID = strValue.ToIntOrDefault(0); break;
                case "MailRecepceID": this.MailRecepceID = strValue.ToIntOrDefault(0); break;
                case "MailZakaznikBlokaceID": this.MailZakaznikBlokaceID = strValue.ToIntOrDefault(0); break;
                case "MailZakaznikProformaID": this.MailZakaznikProformaID = strValue.ToIntOrDefault(0); break;
                case "MailZakaznikWebPayResultID": this.MailZakaznikWebPayResultID = strValue.ToIntOrDefault(0); break;
                case "PosledniCisloRezervace": this.PosledniCisloRezervace = strValue.ToIntOrDefault(0); break;
                default:
                #endregion
                break;
            }
        }

        /// <summary>
        /// Mail pro rezervaci (type int)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.Int32 MailRecepceID { get; set; }

        /// <summary>
        /// Mail blokace pro zákazníka (type int)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.Int32 MailZakaznikBlokaceID { get; set; }

        /// <summary>
        /// Mail proformy pro zákazníka (type int)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.Int32 MailZakaznikProformaID { get; set; }

        /// <summary>
        /// Mail webpay výsledek zákazníkovi (type int)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.Int32 MailZakaznikWebPayResultID { get; set; }

        /// <summary>
        /// Poslední číslo rezervace (type int)
        /// </summary>
        [FentaNex.Sys.FormEdit(false)]
        virtual public System.Int32 PosledniCisloRezervace { get; set; }
        #endregion
        #region Reference to parent objects
        /// <summary>
        /// MailRecepce (ME.EShop.DataEx.MailDescriptor) Mail pro recepci
        /// </summary>
        [FentaNex.Sys.AdminPageAttribute("MailDescriptor.aspx")]
        virtual public MailDescriptor MailRecepce { 
            // Each mail reference looks up its MailDescriptor by ID on every read, and assigning
            // null stores 0.
            get {
                return DataSource.SelectByID<ME.EShop.DataEx.MailDescriptor>(this.MailRecepceID);
            }
            set {
                this.MailRecepceID = value?.ID ?? 0;
            }
        }

        /// <summary>
        /// MailZakaznikBlokace (ME.EShop.DataEx.MailDescriptor) 
        /// </summary>
        [FentaNex.Sys.AdminPageAttribute("MailDescriptor.aspx")]
        virtual public MailDescriptor MailZakaznikBlokace { 
            get {
                return DataSource.SelectByID<ME.EShop.DataEx.MailDescriptor>(this.MailZakaznikBlokaceID);
            }
            set {
                this.MailZakaznikBlokaceID = value?.ID ?? 0;
            }
        }

        /// <summary>
        /// MailZakaznikProforma (ME.EShop.DataEx.MailDescriptor) 
        /// </summary>
        [FentaNex.Sys.AdminPageAttribute("MailDescriptor.aspx")]
        virtual public MailDescriptor MailZakaznikProforma { 
            get {
                return DataSource.SelectByID<ME.EShop.DataEx.MailDescriptor>(this.MailZakaznikProformaID);
            }
            set {
                this.MailZakaznikProformaID = value?.ID ?? 0;
            }
        }

        /// <summary>
        /// MailZakaznikWebPayResult (ME.EShop.DataEx.MailDescriptor) 
        /// </summary>
        [FentaNex.Sys.AdminPageAttribute("MailDescriptor.aspx")]
        virtual public MailDescriptor MailZakaznikWebPayResult { 
            get {
                return DataSource.SelectByID<ME.EShop.DataEx.MailDescriptor>(this.MailZakaznikWebPayResultID);
            }
            set {
                this.MailZakaznikWebPayResultID = value?.ID ?? 0;
            }
        }
        #endregion

        /// <summary>
        /// Lists the columns in the same order as SqlToTextBuilderHeader and the reader calls in
        /// ReadFrom.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = { "ID", "MailRecepceID", "MailZakaznikBlokaceID", "MailZakaznikProformaID", "MailZakaznikWebPayResultID", "PosledniCisloRezervace" };
        public override string[] DataMemberNames { get => DATA_MEMBER_NAMES; }


#region Redefinition of base functions and properties

        /// <summary>
        /// ID is not checked, so a row counts as empty when the four mail IDs and the counter all
        /// pass IsEmpty.
        /// </summary>
        protected override bool IsEmptyRaw { get {
            if(! MailRecepceID.IsEmpty()) return false;
            if(! MailZakaznikBlokaceID.IsEmpty()) return false;
            if(! MailZakaznikProformaID.IsEmpty()) return false;
            if(! MailZakaznikWebPayResultID.IsEmpty()) return false;
            if(! PosledniCisloRezervace.IsEmpty()) return false;
            return true;
        } }

        /// <summary>
        /// Copies base state through CopyToEx, then every column including ID.
        /// </summary>
        public override void CopyTo(ME.EShop.DataEx.HotelNastaveni a) {
            this.CopyToEx(a);
            a.ID = this.ID;
            a.MailRecepceID = this.MailRecepceID;
            a.MailZakaznikBlokaceID = this.MailZakaznikBlokaceID;
            a.MailZakaznikProformaID = this.MailZakaznikProformaID;
            a.MailZakaznikWebPayResultID = this.MailZakaznikWebPayResultID;
            a.PosledniCisloRezervace = this.PosledniCisloRezervace;
        }

        public override bool Equals(HotelNastaveni b) => this.EqualsDataEx(b);

        /// <summary>
        /// Returns false for null, then for any difference in base state or in any column, ID
        /// included.
        /// </summary>
        public override bool EqualsDataEx(HotelNastaveni b) {
            if(b == null) return false;
            if(! base.EqualsEx(b)) return false;
            if(!(this.ID == b.ID)) return false; 
            if(!(this.MailRecepceID == b.MailRecepceID)) return false; 
            if(!(this.MailZakaznikBlokaceID == b.MailZakaznikBlokaceID)) return false; 
            if(!(this.MailZakaznikProformaID == b.MailZakaznikProformaID)) return false; 
            if(!(this.MailZakaznikWebPayResultID == b.MailZakaznikWebPayResultID)) return false; 
            if(!(this.PosledniCisloRezervace == b.PosledniCisloRezervace)) return false; 
            return true;
        }
#endregion
        /// <summary>
        /// With rows present, returns arr[0] and leaves any other rows untouched. With none, it
        /// builds a blank row, calls UpdateSmart on it and returns it, so the object has already
        /// gone through a save.
        /// </summary>
        public static ME.EShop.DataEx.HotelNastaveni GetNastaveni(IDataManager dataSource)
        {
            ME.EShop.DataEx.HotelNastaveni h;
            // ToArray loads the whole SelectAll result before the length check, although only the
            // first element is used.
            var arr = dataSource.SelectAll<ME.EShop.DataEx.HotelNastaveni>().ToArray();
            if(arr.Length>0){
                h = arr[0];
            }else{
                // Nothing assigns the mail IDs or the counter here, so the new row starts with all
                // of them at 0.
                h = new ME.EShop.DataEx.HotelNastaveni(dataSource);
                // Saving at this point means the next call finds this row instead of creating
                // another one.
                h.UpdateSmart();
            }
            return h;
        }
        public HotelNastaveni(IDataManager dataSource) : base(dataSource)
        {
        }
    }
