/*
 * Maps a row of CKDestinaceOblasti, which hangs under a CKDestinaceCountry through
 * DestinaceCountryID and has CKDestinaceStredisko rows under it. It carries its own Nazev of at
 * most 250 characters. Loading, import, export and dictionary saving all use the column names in
 * DATA_MEMBER_NAMES, and every one of these paths that assigns Nazev goes through the setter's
 * length check. Linked records are fetched by ID through DataSource on each read. FindOneByNazev
 * adds name lookup with a uniqueness rule. Delete is blocked while child rows remain and then
 * removes the row's Url as well.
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

    public class CKDestinaceOblast : BaseDataObjectEx<CKDestinaceOblast>, IHasID, ICmsGenHeaderTags, IHasNazev, IHasMetaDescription, ICmsGenTemplates, IHasUrl {


#region gen
         public const string TABLE_NAME = "CKDestinaceOblasti";
         /// <summary>
         /// Upper bound that the Nazev setter enforces through Utils.CheckLength.
         /// </summary>
         public const int Nazev_MaxLength = 250;
         
         /// <summary>
         /// Must list the columns in the same order that SqlToTextBuilder appends them, or the
         /// semicolon-separated export misaligns.
         /// </summary>
         public const string SqlToTextBuilderHeader = "DestinaceCountryID" + ";" + "EditableContentID" + ";" + "FotogalerieID" + ";" + "ID" + ";" + "Nazev" + ";" + "UrlID";
         
         public override string DBTableName {
             get {
                 return TABLE_NAME;
             }
         }

         /// <summary>
         /// Nazev is assigned through its property, so a stored value longer than Nazev_MaxLength
         /// hits the same length check as edited input, before ReadFromFinish runs.
         /// </summary>
         public override void ReadFrom(SqlDataReader rd) {
             DestinaceCountryID = rd.GetInt32("DestinaceCountryID");
             EditableContentID = rd.GetInt32("EditableContentID");
             FotogalerieID = rd.GetInt32("FotogalerieID");
             ID = rd.GetInt32("ID");
             Nazev = rd.GetString("Nazev");
             UrlID = rd.GetInt32("UrlID");
             ReadFromFinish();         
         }

         /// <summary>
         /// Nazev uses an as-cast, so any value that is not a string sets it to null rather than
         /// being converted. IDs fall back to 0, and unknown names are ignored.
         /// </summary>
         public override void SetValue(string strName, object objValue) {
             switch (strName) {
                 case "DestinaceCountryID":
                     DestinaceCountryID = objValue.ToIntOrDefault(0);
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
         /// Nazev is stored as it is, null included, while the link IDs pass through
         /// NullifyZero(true). ID is added only when bSaveID is true.
         /// </summary>
         public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
             dict["DestinaceCountryID"] = DestinaceCountryID.NullifyZero(true);
             dict["EditableContentID"] = EditableContentID.NullifyZero(true);
             dict["FotogalerieID"] = FotogalerieID.NullifyZero(true);
             dict["Nazev"] = Nazev;
             dict["UrlID"] = UrlID.NullifyZero(true);
             if (bSaveID) dict["ID"] = ID;
         }

         /// <summary>
         /// Nazev is appended with AddString and the IDs with AddInt, in the header's column order.
         /// </summary>
         public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
             Utils.AddInt(rd["DestinaceCountryID"], sb);
             Utils.AddInt(rd["EditableContentID"], sb);
             Utils.AddInt(rd["FotogalerieID"], sb);
             Utils.AddInt(rd["ID"], sb);
             Utils.AddString(rd["Nazev"], sb);
             Utils.AddInt(rd["UrlID"], sb);
         }

         
         /// <summary>
         /// Import counterpart of SetValue. Here Nazev is converted with ToStringFromExport instead
         /// of a cast, and IDs still fall back to 0.
         /// </summary>
         public override void SetImportValue(string strName, string strValue) {
             switch (strName) {
                 case "DestinaceCountryID":
                     DestinaceCountryID = strValue.ToIntOrDefault(0);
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



         /// <summary>
         /// Alphabetical, matching the order of SqlToTextBuilderHeader and SqlToTextBuilder.
         /// </summary>
         public static string[] DATA_MEMBER_NAMES = new string[] 
             {
             "DestinaceCountryID",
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


        public virtual int DestinaceCountryID {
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
        /// Backing field. A direct write here skips the length check that the setter applies.
        /// </summary>
        protected string _strNazev;
        public virtual string Nazev  {
          get {
              return _strNazev;
          }
          // The check runs before the store, so if CheckLength throws, the previous name is kept.
          set {
            Utils.CheckLength(value, "Nazev", Nazev_MaxLength);
            _strNazev = value;
          }
        }

        public virtual int UrlID {
          get;
          set;
        }

        /// <summary>
        /// Looks up the parent by DestinaceCountryID on every get. Setting null, or an object whose
        /// ID is 0, sets the link to 0.
        /// </summary>
        public virtual CKDestinaceCountry DestinaceCountry {
            get {
                return DataSource.SelectByID<CKDestinaceCountry>(DestinaceCountryID);
            }
            set {
                DestinaceCountryID = (null != value) ? value.ID : 0;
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
        /// Returns the child rows whose DestinaceOblastID equals this ID. When ID is 0 or less, an
        /// empty array comes back without a query.
        /// </summary>
        public virtual CKDestinaceStredisko[] Kids_CKDestinaceStrediska {
            get {
                return (ID > 0) ? DataSource.SelectWhereArray<CKDestinaceStredisko, int>("DestinaceOblastID", ID, a => a.DestinaceOblastID) : new CKDestinaceStredisko[] {};
            }
        }

        /// <summary>
        /// Counts as empty when every column except ID is empty, Nazev included.
        /// </summary>
        protected override bool IsEmptyRaw {
            get {
                return 
                    DestinaceCountryID.IsEmpty() &&
                    EditableContentID.IsEmpty() &&
                    FotogalerieID.IsEmpty() &&
                    Nazev.IsEmpty() &&
                    UrlID.IsEmpty();
            }
        }


        /// <summary>
        /// Nazev is copied through the setter, so the target runs the length check again. ID is
        /// copied too, giving the target the same identity.
        /// </summary>
        public override void CopyTo(CKDestinaceOblast a) {
            CopyToEx(a);
            a.DestinaceCountryID = DestinaceCountryID;
            a.EditableContentID = EditableContentID;
            a.FotogalerieID = FotogalerieID;
            a.ID = ID;
            a.Nazev = Nazev;
            a.UrlID = UrlID;
        }

        public override bool Equals(CKDestinaceOblast b) { return EqualsDataEx(b); }

        /// <summary>
        /// Compares the base fields first, then the IDs by value and Nazev with EqualsNotNull. The
        /// first mismatch returns false.
        /// </summary>
        public override bool EqualsDataEx(CKDestinaceOblast b) {
            if (null == b) return false;
            if (!base.EqualsEx(b)) return false;
            if (DestinaceCountryID != b.DestinaceCountryID) return false;
            if (EditableContentID != b.EditableContentID) return false;
            if (FotogalerieID != b.FotogalerieID) return false;
            if (ID != b.ID) return false;
            if (!Nazev.EqualsNotNull(b.Nazev)) return false;
            if (UrlID != b.UrlID) return false;
            return true;
        }
#endregion

        public CKDestinaceStredisko[] Strediska {
            get {
                return Kids_CKDestinaceStrediska;
            }
        }
        
        public override string NazevDoComba {
            get {
                return Nazev;
            }
        }
        
        public string NazevLang {
            get {
                return Nazev;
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
        /// Requires DestinaceCountryID to resolve. The Czech name is read from the linked
        /// CKDestinaceCountry, which in turn reads it from its own Country.
        /// </summary>
        public string ZemeCeskyNazev {
            get {
                return DestinaceCountry.CeskyNazev;
            }
        }
        
        /// <summary>
        /// Two grid columns: the row's own Nazev, and the country's Czech name reached through the
        /// path DestinaceCountry.CeskyNazev.
        /// </summary>
        public static DataGridEx.GridFormatter GridFormat {
            get {
                DataGridEx.GridFormatter tRet = new DataGridEx.GridFormatter();
                tRet.AddColumnFormatter("Nazev", "Oblast", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
                tRet.AddColumnFormatter("DestinaceCountry.CeskyNazev", "Země", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
                return tRet;
            }
        }

        /// <summary>
        /// Returns every row whose Nazev matches the given name. The array may hold zero, one or
        /// several rows.
        /// </summary>
        public static CKDestinaceOblast[] FindByNazev(string strNazev, IDataManager dataSource) {
            return dataSource.SelectWhereArray<DataEx.CKDestinaceOblast, string>("Nazev", strNazev, a => a.Nazev);
        }
        
        /// <summary>
        /// Narrows the list to at most one record: 0 matches give null, 1 gives that row, and 2 or
        /// more throw. For example, two rows both named the same make the call fail instead of
        /// picking one.
        /// </summary>
        public static DataEx.CKDestinaceOblast FindOneByNazev(string strNazev, IDataManager dataSource) {
            DataEx.CKDestinaceOblast[] tRet = FindByNazev(strNazev, dataSource);
            switch (tRet.Length) {
                case 0: return null;
                case 1: return tRet[0];
                default: throw new Exception("Chyba: více oblastí má stejný název: "+strNazev);
            }
        }

        public CKDestinaceOblast(IDataManager dataSource) : base(dataSource) {}

        /// <summary>
        /// Blocked while any CKDestinaceStredisko belongs here. Otherwise the row is deleted first
        /// and its Url second. The Url is read into a local beforehand, so a DeleteRaw that throws
        /// leaves it in place.
        /// </summary>
        public override void Delete() {
            if (Kids_CKDestinaceStrediska.Length > 0) throw new ExceptionMessage("Destinaci-oblast "+Nazev+" nelze smazat, protože jsou k ní přiřazena střediska");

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
        /// This type keeps no meta description: reads give null and writes are discarded.
        /// </summary>
        public string MetaDescription {
            get {
                return null;
            }
            set {
            }
        }

        
        /// <summary>
        /// Resolved with Template.CreateTemplateByNazevExact against DataSource on every get,
        /// unlike the fixed-name Template that CKDestinaceCountry builds.
        /// </summary>
        public Template OuterTemplate {
            get {
                return Template.CreateTemplateByNazevExact(DataSource, "default");
            }
        }

        
        /// <summary>
        /// Same exact-name lookup as OuterTemplate, using this type's own template name.
        /// </summary>
        public Template InnerTemplate {
            get {
                return Template.CreateTemplateByNazevExact(DataSource, "CKDestinaceOblast");
            }
        }

        
        public object MainObject {
            get {
                return this;
            }
        }
    }
}
