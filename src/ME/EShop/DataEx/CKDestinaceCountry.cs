/*
 * Maps one row of the CKDestinaceCountries table to an object that ties a Country record to
 * editable content, a photo gallery and a URL, each held only as an integer ID. Data comes in
 * through ReadFrom, SetValue or SetImportValue and goes out through SaveToDict or
 * SqlToTextBuilder, all keyed by the column names in DATA_MEMBER_NAMES. Each navigation property
 * stores only an ID and fetches its record through DataSource.SelectByID on every read. Nazev and
 * CeskyNazev are read from the linked Country, not from this row. Delete refuses while any
 * CKDestinaceOblast row still points here.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Sys;

using FentaNex.Collections;
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using FentaNex.IO;
using FentaNex.Net; 
using FentaNex.Text;
using FentaNex.Web;
using ME.EShop.Common;
using FentaNex.FileFormat.Html;
using FentaNex.Data.Sql;

using Alvivel.Interfaces.Cms;
using FentaNex.Drawing;



namespace ME.EShop.DataEx {
    using DataEx = ME.EShop.DataEx;

    public class CKDestinaceCountry : BaseDataObjectEx<CKDestinaceCountry>, IHasID, IHasUrl, ICmsGenHeaderTags, IHasNazev, IHasMetaDescription, ICmsGenTemplates {


#region gen
         public const string TABLE_NAME = "CKDestinaceCountries";
         
         /// <summary>
         /// Column names in the order SqlToTextBuilder appends the values, joined by semicolons.
         /// The two must change together, or exported values end up under the wrong headers.
         /// </summary>
         public const string SqlToTextBuilderHeader = "CountryID" + ";" + "EditableContentID" + ";" + "FotogalerieID" + ";" + "ID" + ";" + "UrlID";
         
         public override string DBTableName {
             get {
                 return TABLE_NAME;
             }
         }

         /// <summary>
         /// The reader must already sit on a row. Every column is read by name, and ReadFromFinish
         /// runs only after all five properties are set.
         /// </summary>
         public override void ReadFrom(SqlDataReader rd) {
             CountryID = rd.GetInt32("CountryID");
             EditableContentID = rd.GetInt32("EditableContentID");
             FotogalerieID = rd.GetInt32("FotogalerieID");
             ID = rd.GetInt32("ID");
             UrlID = rd.GetInt32("UrlID");
             ReadFromFinish();         
         }

         /// <summary>
         /// Assigns one property by column name. A name that is not in the switch is ignored
         /// without error. Each ID converts with 0 as the fallback, the same value the navigation
         /// setters use for null.
         /// </summary>
         public override void SetValue(string strName, object objValue) {
             switch (strName) {
                 case "CountryID":
                     CountryID = objValue.ToIntOrDefault(0);
                     break;
                 case "EditableContentID":
                     EditableContentID = objValue.ToIntOrDefault(0);
                     break;
                 case "FotogalerieID":
                     FotogalerieID = objValue.ToIntOrDefault(0);
                     break;
                 case "ID":
                     ID = objValue.ToIntOrDefault(0);
                     break;
                 case "UrlID":
                     UrlID = objValue.ToIntOrDefault(0);
                     break;
             }
         }

         
         /// <summary>
         /// The four link IDs pass through NullifyZero(true). ID is written only when bSaveID is
         /// true; otherwise no ID key is added, and any ID entry already in dict is left as it was.
         /// </summary>
         public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
             dict["CountryID"] = CountryID.NullifyZero(true);
             dict["EditableContentID"] = EditableContentID.NullifyZero(true);
             dict["FotogalerieID"] = FotogalerieID.NullifyZero(true);
             dict["UrlID"] = UrlID.NullifyZero(true);
             if (bSaveID) dict["ID"] = ID;
         }

         /// <summary>
         /// Appends the current row's raw column values straight from the reader without building
         /// an object, in the order of SqlToTextBuilderHeader.
         /// </summary>
         public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
             Utils.AddInt(rd["CountryID"], sb);
             Utils.AddInt(rd["EditableContentID"], sb);
             Utils.AddInt(rd["FotogalerieID"], sb);
             Utils.AddInt(rd["ID"], sb);
             Utils.AddInt(rd["UrlID"], sb);
         }

         
         /// <summary>
         /// String counterpart of SetValue for imported text: same names, the same 0 fallback, and
         /// unknown names ignored.
         /// </summary>
         public override void SetImportValue(string strName, string strValue) {
             switch (strName) {
                 case "CountryID":
                     CountryID = strValue.ToIntOrDefault(0);
                     break;
                 case "EditableContentID":
                     EditableContentID = strValue.ToIntOrDefault(0);
                     break;
                 case "FotogalerieID":
                     FotogalerieID = strValue.ToIntOrDefault(0);
                     break;
                 case "ID":
                     ID = strValue.ToIntOrDefault(0);
                     break;
                 case "UrlID":
                     UrlID = strValue.ToIntOrDefault(0);
                     break;
             }
         }



         /// <summary>
         /// Persisted columns in alphabetical order, the same order as the header and export. ID is
         /// listed here even though SaveToDict writes it only on request.
         /// </summary>
         public static string[] DATA_MEMBER_NAMES = new string[] 
             {
             "CountryID",
             "EditableContentID",
             "FotogalerieID",
             "ID",
             "UrlID",
             };

         public override string[] DataMemberNames {
             get {
                 return DATA_MEMBER_NAMES;
             }
         } 


        public virtual int CountryID {
          get;
          set;
        }

        public virtual int EditableContentID {
          get;
          set;
        }

        public virtual int FotogalerieID {
          get;
          set;
        }

        public virtual int UrlID {
          get;
          set;
        }

        /// <summary>
        /// Every get runs a fresh SelectByID on CountryID. Assigning null sets CountryID to 0.
        /// Assigning a record copies only its ID, so a record whose ID is still 0 clears the link
        /// as well.
        /// </summary>
        public virtual Country Country {
            get {
                return DataSource.SelectByID<Country>(CountryID);
            }
            set {
                CountryID = (null != value) ? value.ID : 0;
            }
        }

        public virtual EditableContent EditableContent {
            get {
                return DataSource.SelectByID<EditableContent>(EditableContentID);
            }
            set {
                EditableContentID = (null != value) ? value.ID : 0;
            }
        }

        public virtual Fotogalerie Fotogalerie {
            get {
                return DataSource.SelectByID<Fotogalerie>(FotogalerieID);
            }
            set {
                FotogalerieID = (null != value) ? value.ID : 0;
            }
        }

        public virtual Url Url {
            get {
                return DataSource.SelectByID<Url>(UrlID);
            }
            set {
                UrlID = (null != value) ? value.ID : 0;
            }
        }

        /// <summary>
        /// Returns the CKDestinaceOblast rows whose DestinaceCountryID equals this ID. When ID is 0
        /// or less, no query runs and an empty array comes back, so an unsaved object reports no
        /// children.
        /// </summary>
        public virtual CKDestinaceOblast[] Kids_CKDestinaceOblasti {
            get {
                return (ID > 0) ? DataSource.SelectWhereArray<CKDestinaceOblast, int>("DestinaceCountryID", ID, a => a.DestinaceCountryID) : new CKDestinaceOblast[] {};
            }
        }

        /// <summary>
        /// ID is not part of the test, so an object with only ID set still counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw {
            get {
                return 
                    CountryID.IsEmpty() &&
                    EditableContentID.IsEmpty() &&
                    FotogalerieID.IsEmpty() &&
                    UrlID.IsEmpty();
            }
        }


        /// <summary>
        /// Copies the base data first, then every column including ID, so the target takes on this
        /// object's identity.
        /// </summary>
        public override void CopyTo(CKDestinaceCountry a) {
            CopyToEx(a);
            a.CountryID = CountryID;
            a.EditableContentID = EditableContentID;
            a.FotogalerieID = FotogalerieID;
            a.ID = ID;
            a.UrlID = UrlID;
        }

        /// <summary>
        /// Typed equality here means the field-by-field comparison below, not reference identity.
        /// </summary>
        public override bool Equals(CKDestinaceCountry b) { return EqualsDataEx(b); }

        /// <summary>
        /// Compares the base fields first, then each column in turn. The first difference returns
        /// false.
        /// </summary>
        public override bool EqualsDataEx(CKDestinaceCountry b) {
            if (null == b) return false;
            if (!base.EqualsEx(b)) return false;
            if (CountryID != b.CountryID) return false;
            if (EditableContentID != b.EditableContentID) return false;
            if (FotogalerieID != b.FotogalerieID) return false;
            if (ID != b.ID) return false;
            if (UrlID != b.UrlID) return false;
            return true;
        }
#endregion

         /// <summary>
         /// Builds a new Template from a fixed name on every get, with no lookup in DataSource.
         /// </summary>
         public Template OuterTemplate {
             get {
                 return new Template{Name = "default"};
             }
         }

         
         public Template InnerTemplate {
             get {
                 return new Template{Name = "CKDestinaceOblast"};
             }
         }

        public object MainObject {
            get {
                return this;
            }
        }
         
        /// <summary>
        /// Nothing is stored on this row: both get and set go to the linked Country, so CountryID
        /// must resolve to a record before either is used. A set changes that Country object, not a
        /// column here.
        /// </summary>
        public string Nazev {
            get {
                return Country.Nazev;
            }
            set {
                Country.Nazev = value;
            }
        }

        public string NazevLang {
            get {
                return Nazev;
            }
        }
        
        
        public CKDestinaceOblast[] Oblasti {
            get {
                return Kids_CKDestinaceOblasti;
            }
        }
        
        /// <summary>
        /// Setting this does not rename the current Country. It relinks this row to the Country
        /// found by the Czech name. If that lookup yields null, the Country setter stores 0 in
        /// CountryID.
        /// </summary>
        public string CeskyNazev {
            get {
                return Country.CeskyNazev;
            }
            set {
                Country = Country.FindByCeskyNazev(value, DataSource);
            }
        }
        
        /// <summary>
        /// Combo boxes show the Czech country name, read through the linked Country.
        /// </summary>
        public override string NazevDoComba {
            get {
                return CeskyNazev;
            }
        }
        
        /// <summary>
        /// Uses Nazev when the URL title is null or empty. For example, with UrlID 0 the Title is
        /// null, so the country's name is shown.
        /// </summary>
        public string TitleSure {
            get {
                return Ut.Text.IsNotEmpty(Title) ? Title : Nazev;
            }
        }

        
        public string TitleLang {
            get {
                return Title;
            }
        }
        
        public string MetaDescriptionLang {
            get {
                return MetaDescription;
            }
        }

        
        /// <summary>
        /// A single grid column, bound by the path Country.CeskyNazev, which resolves through the
        /// Country property.
        /// </summary>
        public static DataGridEx.GridFormatter GridFormat {
            get {
                DataGridEx.GridFormatter tRet = new DataGridEx.GridFormatter();
                tRet.AddColumnFormatter("Country.CeskyNazev", "Země", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
                return tRet;
            }
        }

        public CKDestinaceCountry(IDataManager dataSource) : base(dataSource) {}

        /// <summary>
        /// Blocked while any CKDestinaceOblast belongs here, so a tree must be removed from the
        /// bottom up. The Url is read into a local before the row goes, and it is deleted only
        /// after DeleteRaw returns; if DeleteRaw throws, the Url stays.
        /// </summary>
        public override void Delete() {
            if (Kids_CKDestinaceOblasti.Length > 0) throw new ExceptionMessage("Destinaci-zemi "+CeskyNazev+" nelze smazat, protože jsou k ní přiřazeny oblasti");
            
            Url tUrl = Url;
            DataSource.DeleteRaw(this);
            if (null != tUrl) tUrl.Delete();
        }

        
        public string Title {
            get {
                // With UrlID 0, Url is null and so is the title.
                Url tUrl = Url;
                return (null != tUrl) ? tUrl.Title : null;
            }
        }

        
        /// <summary>
        /// No meta description is kept for this type: the getter always yields null and the setter
        /// discards its value.
        /// </summary>
        public string MetaDescription {
            get {
                return null;
            }
            set {
            }
        }
    }
}
