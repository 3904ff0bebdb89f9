/*
 * Maps a row of CKDestinaceStrediska, the level below CKDestinaceOblast and above CKHotel, with
 * its own length-checked Nazev and the IDs of its linked content, gallery and URL. Data comes in
 * through ReadFrom, SetValue and SetImportValue and goes out through SaveToDict and
 * SqlToTextBuilder, all keyed by DATA_MEMBER_NAMES. Navigation goes up by chained ID lookups,
 * first DestinaceOblast and then its DestinaceCountry, and down to hotels; HotelyAktivni keeps
 * only the hotels not flagged NezobrazovatNaWebu. Templates come from a Sablona found by exact
 * name when one exists, otherwise from a name-only Template. Delete is blocked while hotels
 * remain.
 */
using System;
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

    public class CKDestinaceStredisko : BaseDataObjectEx<CKDestinaceStredisko>, IHasID, ICmsGenHeaderTags, IHasNazev, IHasMetaDescription, ICmsGenTemplates, IHasUrl {


#region gen
         public const string TABLE_NAME = "CKDestinaceStrediska";
         /// <summary>
         /// The same 250-character cap as CKDestinaceOblast, checked in the Nazev setter before the
         /// value is stored.
         /// </summary>
         public const int Nazev_MaxLength = 250;
         
         /// <summary>
         /// Semicolon-joined column names. They must stay in the same order as the appends in
         /// SqlToTextBuilder.
         /// </summary>
         public const string SqlToTextBuilderHeader = "DestinaceOblastID" + ";" + "EditableContentID" + ";" + "FotogalerieID" + ";" + "ID" + ";" + "Nazev" + ";" + "UrlID";
         
         public override string DBTableName {
             get {
                 return TABLE_NAME;
             }
         }

         /// <summary>
         /// Expects a positioned reader. Nazev passes through its length-checked setter, and
         /// ReadFromFinish is called only after all six columns are assigned.
         /// </summary>
         public override void ReadFrom(SqlDataReader rd) {
             DestinaceOblastID = rd.GetInt32("DestinaceOblastID");
             EditableContentID = rd.GetInt32("EditableContentID");
             FotogalerieID = rd.GetInt32("FotogalerieID");
             ID = rd.GetInt32("ID");
             Nazev = rd.GetString("Nazev");
             UrlID = rd.GetInt32("UrlID");
             ReadFromFinish();         
         }

         /// <summary>
         /// A name that does not match is ignored. Nazev is taken with an as-cast, so a value that
         /// is not a string becomes null. Every ID falls back to 0.
         /// </summary>
         public override void SetValue(string strName, object objValue) {
             switch (strName) {
                 case "DestinaceOblastID":
                     DestinaceOblastID = objValue.ToIntOrDefault(0);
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
                 case "Nazev":
                     Nazev = objValue as string;
                     break;
                 case "UrlID":
                     UrlID = objValue.ToIntOrDefault(0);
                     break;
             }
         }

         
         /// <summary>
         /// The link IDs go through NullifyZero(true) and Nazev is written unchanged. The ID key is
         /// set only when bSaveID is true, so any ID entry already in dict otherwise stays as it
         /// was.
         /// </summary>
         public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
             dict["DestinaceOblastID"] = DestinaceOblastID.NullifyZero(true);
             dict["EditableContentID"] = EditableContentID.NullifyZero(true);
             dict["FotogalerieID"] = FotogalerieID.NullifyZero(true);
             dict["Nazev"] = Nazev;
             dict["UrlID"] = UrlID.NullifyZero(true);
             if (bSaveID) dict["ID"] = ID;
         }

         /// <summary>
         /// Reads the values straight from the reader, without creating an object, in
         /// SqlToTextBuilderHeader order: AddString for Nazev and AddInt for the rest.
         /// </summary>
         public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
             Utils.AddInt(rd["DestinaceOblastID"], sb);
             Utils.AddInt(rd["EditableContentID"], sb);
             Utils.AddInt(rd["FotogalerieID"], sb);
             Utils.AddInt(rd["ID"], sb);
             Utils.AddString(rd["Nazev"], sb);
             Utils.AddInt(rd["UrlID"], sb);
         }

         
         /// <summary>
         /// Import path for strings. Nazev is converted with ToStringFromExport, and IDs fall back
         /// to 0.
         /// </summary>
         public override void SetImportValue(string strName, string strValue) {
             switch (strName) {
                 case "DestinaceOblastID":
                     DestinaceOblastID = strValue.ToIntOrDefault(0);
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
                 case "Nazev":
                     Nazev = strValue.ToStringFromExport();
                     break;
                 case "UrlID":
                     UrlID = strValue.ToIntOrDefault(0);
                     break;
             }
         }



         public static string[] DATA_MEMBER_NAMES = new string[] 
             {
             "DestinaceOblastID",
             "EditableContentID",
             "FotogalerieID",
             "ID",
             "Nazev",
             "UrlID",
             };

         public override string[] DataMemberNames {
             get {
                 return DATA_MEMBER_NAMES;
             }
         } 


        public virtual int DestinaceOblastID {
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

        /// <summary>
        /// Backing field. Assigning it directly bypasses the length check.
        /// </summary>
        protected string _strNazev;
        public virtual string Nazev  {
          get {
              return _strNazev;
          }
          // The length is checked before assignment, so if CheckLength throws, the old Nazev
          // survives.
          set {
            Utils.CheckLength(value, "Nazev", Nazev_MaxLength);
            _strNazev = value;
          }
        }

        /// <summary>
        /// Combo lists show this row's own Nazev, unlike CKDestinaceCountry, which shows the Czech
        /// country name.
        /// </summary>
        public override string NazevDoComba => Nazev;

        public virtual int UrlID {
          get;
          set;
        }

        /// <summary>
        /// Looks up the parent row by DestinaceOblastID on each get. A null value, or one with ID
        /// 0, stores 0.
        /// </summary>
        public virtual CKDestinaceOblast DestinaceOblast {
            get {
                return DataSource.SelectByID<CKDestinaceOblast>(DestinaceOblastID);
            }
            set {
                DestinaceOblastID = (null != value) ? value.ID : 0;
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
        /// Returns the CKHotel rows whose DestinaceStrediskoID equals this ID. When ID is 0 or
        /// less, the result is an empty array and no query runs.
        /// </summary>
        public virtual CKHotel[] Kids_CKHotely {
            get {
                return (ID > 0) ? DataSource.SelectWhereArray<CKHotel, int>("DestinaceStrediskoID", ID, a => a.DestinaceStrediskoID) : new CKHotel[] {};
            }
        }

        /// <summary>
        /// ID is left out, so a row with only ID set still counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw {
            get {
                return 
                    DestinaceOblastID.IsEmpty() &&
                    EditableContentID.IsEmpty() &&
                    FotogalerieID.IsEmpty() &&
                    Nazev.IsEmpty() &&
                    UrlID.IsEmpty();
            }
        }


        /// <summary>
        /// Copies the base data, then every column, ID included. Nazev is re-checked by the
        /// target's setter.
        /// </summary>
        public override void CopyTo(CKDestinaceStredisko a) {
            CopyToEx(a);
            a.DestinaceOblastID = DestinaceOblastID;
            a.EditableContentID = EditableContentID;
            a.FotogalerieID = FotogalerieID;
            a.ID = ID;
            a.Nazev = Nazev;
            a.UrlID = UrlID;
        }

        public override bool Equals(CKDestinaceStredisko b) { return EqualsDataEx(b); }

        /// <summary>
        /// Compares the base fields first, then the columns one by one, with Nazev through
        /// EqualsNotNull. The first difference returns false.
        /// </summary>
        public override bool EqualsDataEx(CKDestinaceStredisko b) {
            if (null == b) return false;
            if (!base.EqualsEx(b)) return false;
            if (DestinaceOblastID != b.DestinaceOblastID) return false;
            if (EditableContentID != b.EditableContentID) return false;
            if (FotogalerieID != b.FotogalerieID) return false;
            if (ID != b.ID) return false;
            if (!Nazev.EqualsNotNull(b.Nazev)) return false;
            if (UrlID != b.UrlID) return false;
            return true;
        }
#endregion

        /// <summary>
        /// Walks two links up. The result is null when DestinaceOblastID finds no row; otherwise it
        /// is the region's own DestinaceCountry lookup, which can itself be null. A full walk makes
        /// two SelectByID calls.
        /// </summary>
        public CKDestinaceCountry DestinaceCountry {
            get {
                CKDestinaceOblast tOblast = DestinaceOblast;
                if (null == tOblast) return null;
                return tOblast.DestinaceCountry;
            }
        }
        
        public CKHotel[] Hotely {
            get {
                return Kids_CKHotely;
            }
        }

        /// <summary>
        /// Filters Hotely in order, keeping hotels whose NezobrazovatNaWebu is false. For example,
        /// three hotels with the flag set only on the second give a two-element array. ToArray with
        /// typeof(CKHotel) builds a real CKHotel[], so the as-cast keeps it, and no matching hotels
        /// give an empty array.
        /// </summary>
        public CKHotel[] HotelyAktivni {
            get {
                System.Collections.ArrayList arr = new System.Collections.ArrayList();
                foreach (CKHotel a in Hotely) {
                    if (!a.NezobrazovatNaWebu) arr.Add(a);
                }
                return arr.ToArray(typeof(CKHotel)) as CKHotel[];
            }
        }

        public string TitleLang {
            get {
                return Title;
            }
        }
        
        public string NazevLang {
            get {
                return Nazev;
            }
        }
        
        public string MetaDescriptionLang {
            get {
                return MetaDescription;
            }
        }
        
        /// <summary>
        /// Three grid columns. The country column uses DestinaceOblast.ZemeCeskyNazev, which goes
        /// from this row to the region, then to its CKDestinaceCountry, then to its Country, so
        /// both parent links must resolve.
        /// </summary>
        public static DataGridEx.GridFormatter GridFormat {
            get {
                DataGridEx.GridFormatter tRet = new DataGridEx.GridFormatter();
                tRet.AddColumnFormatter("Nazev", "Středisko", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
                tRet.AddColumnFormatter("DestinaceOblast.ZemeCeskyNazev", "Země", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
                tRet.AddColumnFormatter("DestinaceOblast.Nazev", "Oblast", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
                return tRet;
            }
        }

        /// <summary>
        /// Returns all rows whose Nazev matches the given name. The result can hold zero, one or
        /// many rows.
        /// </summary>
        public static CKDestinaceStredisko[] FindByNazev(string strNazev, IDataManager dataSource) {
            return dataSource.SelectWhereArray<DataEx.CKDestinaceStredisko, string>("Nazev", strNazev, a => a.Nazev);
        }
        
        /// <summary>
        /// Zero matches give null, exactly one gives that row, and two or more throw. A duplicated
        /// name therefore makes the call fail instead of picking one.
        /// </summary>
        public static DataEx.CKDestinaceStredisko FindOneByNazev(string strNazev, IDataManager dataSource) {
            DataEx.CKDestinaceStredisko[] tRet = FindByNazev(strNazev, dataSource);
            switch (tRet.Length) {
                case 0: return null;
                case 1: return tRet[0];
                default: throw new Exception("Chyba: více středisek má stejný název: "+strNazev);
            }
        }

        public CKDestinaceStredisko(IDataManager dataSource) : base(dataSource) {}

        /// <summary>
        /// Refuses while any CKHotel points here. Otherwise the row is deleted before its Url. The
        /// Url is captured first and deleted only if DeleteRaw returns.
        /// </summary>
        public override void Delete() {
            if (Kids_CKHotely.Length > 0) throw new ExceptionMessage("Destinaci-středisko "+Nazev+" nelze smazat, protože jsou k ní přiřazeny hotely");
            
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
        /// No meta description is stored: the getter always returns null and the setter drops the
        /// value.
        /// </summary>
        public string MetaDescription {
            get {
                return null;
            }
            set {
            }
        }

        
        /// <summary>
        /// Looks up a Sablona whose name exactly matches the fixed outer template name. If one is
        /// found, the Template wraps it; otherwise a bare Template with only Name set is returned,
        /// so this getter never yields null.
        /// </summary>
        public Template OuterTemplate {
            get {
                String strName = "default";
                Sablona tSablona = Sablona.FindByNazevExact(strName, DataSource);
                if (null != tSablona) return new Template(tSablona);
                return new Template{Name = strName};
            }
        }

        
        /// <summary>
        /// Same lookup and fallback as OuterTemplate, but with this type's own name, so the page
        /// still gets a named Template when no matching Sablona exists.
        /// </summary>
        public Template InnerTemplate {
            get {
                String strName = "CKDestinaceStredisko";
                Sablona tSablona = Sablona.FindByNazevExact(strName, DataSource);
                if (null != tSablona) return new Template(tSablona);
                return new Template{Name = strName};
            }
        }

        
        public object MainObject {
            get {
                return this;
            }
        }
    }
}
