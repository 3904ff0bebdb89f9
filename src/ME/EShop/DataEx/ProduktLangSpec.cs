/*
 * Maps one language version of a product to a row of the ProduktyLangSpecs table and keeps its
 * linked records in step. Values arrive from a SqlDataReader, by column name or as text from an
 * import, and leave through SaveToDict or a semicolon-ordered text export. The column order is the
 * same in DATA_MEMBER_NAMES, the export header and SqlToTextBuilder. Insert first makes sure a Url
 * exists and copies the product's editable content, then writes the row and refreshes the fulltext
 * index. Update also refreshes that index, and Delete removes the linked Url after the row itself.
 * Most language and template members simply forward to the owning Produkt.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ME.EShop.Common;
using ME.EShop.Data;
using ME.Ut;
using FentaNex.Collections.Generic;
using FentaNex.Data.RemoteSql.Strategy;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
    [Serializable]
    public class ProduktLangSpec : BaseDataObjectEx<ProduktLangSpec>, IComboMaster<ProduktLangSpec>, IEditableContentLang, IProduktLangSpecData, ILangObjectUrl, ICmsGenTemplates
    {
        /// <summary>
        /// Table name returned by DBTableName and passed to the delete strategy.
        /// </summary>
        public const string TABLE_NAME = "ProduktyLangSpecs";

        public override string DBTableName { get { return TABLE_NAME; } }

        /// <summary>
        /// Reads each column by name into its property, so string values also pass the length
        /// checks in the setters; ReadFromFinish runs only after every field is set.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            EditableContentID = rd.GetInt32("EditableContentID");
            ID = rd.GetInt32("ID");
            LanguageID = rd.GetInt32("LanguageID");
            MetaDescription = rd.GetString("MetaDescription");
            Nazev = rd.GetString("Nazev");
            Popis = rd.GetString("Popis");
            ProduktID = rd.GetInt32("ProduktID");
            Title = rd.GetString("Title");
            UrlID = rd.GetInt32("UrlID");
            ReadFromFinish();
        }

        /// <summary>
        /// Sets one field by column name; names that match no case are ignored silently, and an int
        /// value that does not convert becomes 0.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "EditableContentID": EditableContentID = objValue.ToIntOrDefault(0); break;
                case "ID": ID = objValue.ToIntOrDefault(0); break;
                case "LanguageID": LanguageID = objValue.ToIntOrDefault(0); break;
                case "MetaDescription": MetaDescription = objValue as string; break;
                case "Nazev": Nazev = objValue as string; break;
                case "Popis": Popis = objValue as string; break;
                case "ProduktID": ProduktID = objValue.ToIntOrDefault(0); break;
                case "Title": Title = objValue as string; break;
                case "UrlID": UrlID = objValue.ToIntOrDefault(0); break;
            }
        }

        /// <summary>
        /// Foreign-key ints go through NullifyZero, while text is stored as it is; ID is written
        /// only when bSaveID is set, so an insert can leave the key out.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["EditableContentID"] = EditableContentID.NullifyZero(true);
            dict["LanguageID"] = LanguageID.NullifyZero(true);
            dict["MetaDescription"] = MetaDescription;
            dict["Nazev"] = Nazev;
            dict["Popis"] = Popis;
            dict["ProduktID"] = ProduktID.NullifyZero(true);
            dict["Title"] = Title;
            dict["UrlID"] = UrlID.NullifyZero(true);
            if (bSaveID) dict["ID"] = ID;
        }

        /// <summary>
        /// Appends the columns in the same order as SqlToTextBuilderHeader, so each value lines up
        /// with its header name.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["EditableContentID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["LanguageID"], sb);
            Utils.AddString(rd["MetaDescription"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddString(rd["Popis"], sb);
            Utils.AddInt(rd["ProduktID"], sb);
            Utils.AddString(rd["Title"], sb);
            Utils.AddInt(rd["UrlID"], sb);
        }

        public const string SqlToTextBuilderHeader = "EditableContentID;ID;LanguageID;MetaDescription;Nazev;Popis;ProduktID;Title;UrlID";

        /// <summary>
        /// Import counterpart of SetValue: ints fall back to 0, strings are decoded with
        /// ToStringFromExport, and unknown names are skipped.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "EditableContentID": EditableContentID = strValue.ToIntOrDefault(0); break;
                case "ID": ID = strValue.ToIntOrDefault(0); break;
                case "LanguageID": LanguageID = strValue.ToIntOrDefault(0); break;
                case "MetaDescription": MetaDescription = strValue.ToStringFromExport(); break;
                case "Nazev": Nazev = strValue.ToStringFromExport(); break;
                case "Popis": Popis = strValue.ToStringFromExport(); break;
                case "ProduktID": ProduktID = strValue.ToIntOrDefault(0); break;
                case "Title": Title = strValue.ToStringFromExport(); break;
                case "UrlID": UrlID = strValue.ToIntOrDefault(0); break;
            }
        }

        /// <summary>
        /// Same column order as the export header.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[] { "EditableContentID", "ID", "LanguageID", "MetaDescription", "Nazev", "Popis", "ProduktID", "Title", "UrlID" };
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
        /// <summary>
        /// Limits enforced by the setters below; Popis has no limit and no check.
        /// </summary>
        public const int MetaDescription_MaxLength = 1000;
        public const int Nazev_MaxLength = 250;
        public const int Title_MaxLength = 250;
        protected string _strMetaDescription;
        protected string _strNazev;
        protected string _strTitle;
        public virtual int EditableContentID { get; set; }
        public virtual int LanguageID { get; set; }
        /// <summary>
        /// The length is checked before the backing field changes, so a value that is too long
        /// never gets stored.
        /// </summary>
        public virtual string MetaDescription
        {
            get { return _strMetaDescription; }
            set
            {
                Utils__.CheckLength(value, "MetaDescription", MetaDescription_MaxLength);
                _strMetaDescription = value;
            }
        }
        public virtual string Nazev
        {
            get { return _strNazev; }
            set
            {
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }
        public virtual string Popis { get; set; }
        public virtual int ProduktID { get; set; }
        public virtual string Title
        {
            get { return _strTitle; }
            set
            {
                Utils__.CheckLength(value, "Title", Title_MaxLength);
                _strTitle = value;
            }
        }
        public virtual int UrlID { get; set; }

        /// <summary>
        /// Each getter runs a fresh SelectByID on the stored ID, and setting null stores 0.
        /// </summary>
        public virtual EditableContent EditableContent { get { return DataSource.SelectByID<EditableContent>(EditableContentID); } set { EditableContentID = value == null ? 0 : value.ID; } }
        public virtual Language Language { get { return DataSource.SelectByID<Language>(LanguageID); } set { LanguageID = value == null ? 0 : value.ID; } }
        public virtual Produkt Produkt { get { return DataSource.SelectByID<Produkt>(ProduktID); } set { ProduktID = value == null ? 0 : value.ID; } }
        public virtual Url Url { get { return DataSource.SelectByID<Url>(UrlID); } set { UrlID = value == null ? 0 : value.ID; } }

        /// <summary>
        /// An object that has not been saved (ID not above 0) returns an empty array instead of
        /// querying.
        /// </summary>
        public virtual FulltextWordLocation[] Kids_FulltextWordLocation { get { return ID > 0 ? DataSource.SelectWhereArray<FulltextWordLocation, int>("ProduktLangSpecID", ID, delegate(FulltextWordLocation a) { return a.ProduktLangSpecID; }) : new FulltextWordLocation[] { }; } }
        /// <summary>
        /// True only when every data field is empty; ID is not considered.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return
                    EditableContentID.IsEmpty() &&
                    LanguageID.IsEmpty() &&
                    MetaDescription.IsEmpty() &&
                    Nazev.IsEmpty() &&
                    Popis.IsEmpty() &&
                    ProduktID.IsEmpty() &&
                    Title.IsEmpty() &&
                    UrlID.IsEmpty();
            }
        }

        /// <summary>
        /// CopyToEx runs before the fields are copied; the string setters re-run their length
        /// checks on the target.
        /// </summary>
        public override void CopyTo(ProduktLangSpec a)
        {
            CopyToEx(a);
            a.EditableContentID = this.EditableContentID;
            a.ID = this.ID;
            a.LanguageID = this.LanguageID;
            a.MetaDescription = this.MetaDescription;
            a.Nazev = this.Nazev;
            a.Popis = this.Popis;
            a.ProduktID = this.ProduktID;
            a.Title = this.Title;
            a.UrlID = this.UrlID;
        }

        public override bool Equals(ProduktLangSpec b)
        {
            return EqualsDataEx(b);
        }

        /// <summary>
        /// A null argument gives false; the base EqualsEx check runs first, then the fields are
        /// compared one by one, with strings compared through EqualsNotNull.
        /// </summary>
        public override bool EqualsDataEx(ProduktLangSpec b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (this.EditableContentID != b.EditableContentID) return false;
            if (this.ID != b.ID) return false;
            if (this.LanguageID != b.LanguageID) return false;
            if (!this.MetaDescription.EqualsNotNull(b.MetaDescription)) return false;
            if (!this.Nazev.EqualsNotNull(b.Nazev)) return false;
            if (!this.Popis.EqualsNotNull(b.Popis)) return false;
            if (this.ProduktID != b.ProduktID) return false;
            if (!this.Title.EqualsNotNull(b.Title)) return false;
            if (this.UrlID != b.UrlID) return false;
            return true;
        }

        #region IEditableContentLang
        /// <summary>
        /// These members forward to the owning Produkt, and each call does a new lookup through the
        /// Produkt getter.
        /// </summary>
        public Produkt ProduktOwner { get { return Produkt; } }
        #endregion

        #region ILangCommonData
        public bool NoDefaultLanguageVersion { get { return Produkt.NoDefaultLanguageVersion; } }
        #endregion

        #region ILangObject
        public ILangObject MasterLangVersion { get { return Produkt; } }

        public ILangObject[] SlaveLangSpec { get { return Produkt.Kids_ProduktyLangSpecs; } }

        public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
        {
            return Produkt.CreateLanguageVersionAndInsert(lang, bNastavHodnoty);
        }
        #endregion ILangObject

        #region ICmsGenTemplates
        public Template OuterTemplate { get { return OwnerProdukt.OuterTemplate; } }
        public Template InnerTemplate { get { return OwnerProdukt.InnerTemplate; } }
        #endregion ICmsGenTemplates

        #region IProduktLangSpecData
        public object MainObject { get { return OwnerProdukt; } }
        public Produkt OwnerProdukt { get { return Produkt; } }
        #endregion IProduktLangSpecData

        #region ILangObjectEdit
        /// <summary>
        /// Lets produkt.Init fill the new object for lang.ID, then runs Insert, so the Url, the
        /// editable content and the fulltext are all set up.
        /// </summary>
        public static ProduktLangSpec CreateAndInsert(Produkt produkt, Language lang, IDataManager dataSource)
        {
            ProduktLangSpec a = new ProduktLangSpec(dataSource);
            produkt.Init(a, lang.ID);
            a.Insert();
            return a;
        }

        /// <summary>
        /// The getter returns null when no Url is linked.
        /// </summary>
        public string URL { get { return Url?.URL; } set { Url.URL = value; } }
        /// <summary>
        /// Falls back to Nazev when Title is empty, for example Title "" and Nazev "Chair" gives
        /// "Chair".
        /// </summary>
        public string TitleSure { get { return Title.IsNotEmpty() ? Title : Nazev; } }
        #endregion

        #region IEditableContentLang
        public EditableContent EditableContentLang { get { return Produkt.EditableContentLang; } }
        public string NazevLang { get { return Produkt.NazevLang; } }
        public bool CloneEditableContentsOnInsert { get; set; }

        /// <summary>
        /// Returns the linked EditableContent, or creates and inserts a new one, links it, and
        /// saves this object through Update, which also refreshes the fulltext.
        /// </summary>
        public EditableContent GetEditableContentSure()
        {
            EditableContent a = EditableContent;
            if (a != null) return a;
            a = new EditableContent(DataSource);
            a.Insert();
            EditableContent = a;
            Update();
            return a;
        }
        #endregion

        public ProduktLangSpec(IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Order matters: the Url and the editable content must be linked before InsertRaw writes
        /// their IDs into the row.
        /// </summary>
        public override void Insert()
        {
            // A nonzero ID means the object is already stored, so a second insert is refused.
            if (ID != 0) throw new Exception("Vnitřní chyba: ProduktLangSpec: Chybné volání insertu");
            EnsureUrl();
            // Gives this language version its own copy of the product's content; if the product
            // has none, EditableContentID becomes 0.
            EditableContent = Produkt.EditableContent?.CreateDuplicateAndSave();
            DataSource.InsertRaw(this);
            // Runs after the row is written, so the index refers to a stored record.
            UpdateFulltext();
        }

        /// <summary>
        /// Every save refreshes the fulltext entries as well.
        /// </summary>
        public override void Update()
        {
            base.Update();
            UpdateFulltext();
        }

        /// <summary>
        /// The fulltext index is rebuilt only when the data source runs at the server, and left
        /// alone otherwise.
        /// </summary>
        public virtual void UpdateFulltext()
        {
            if (DataSource.RunsAtServer) FulltextWordLocation.UpdateProduktLangSpec(this);
        }

        /// <summary>
        /// The Url is looked up before the row goes, then deleted after it, so the row that refers
        /// to it through UrlID is removed first.
        /// </summary>
        public override void Delete()
        {
            var url = Url;
            DataSource.DeleteRaw(this);
            if (url != null) url.Delete();
        }

        /// <summary>
        /// Queues clearing UrlID in this table and deleting this object at nDepth, then lets the
        /// linked Url add its own steps.
        /// </summary>
        public void UpdateStrategyForDelete(StrategyForDelete strategy, long nDepth)
        {
            strategy.AddNullifyByID(TABLE_NAME, "UrlID", UrlID);
            strategy.AddDeleteObjectID(TABLE_NAME, nID, nDepth);
            var url = Url;
            if (url != null) url.UpdateStrategyForDelete(strategy);
        }

        /// <summary>
        /// Does nothing if a Url is already linked; otherwise builds one from Nazev and Language,
        /// saves it with UpdateSmart and copies the editable values from the product's Url.
        /// </summary>
        private void EnsureUrl()
        {
            if (Url != null) return;
            Url url = new Url(UrlType.EType.ProduktLangSpec, DataSource, Nazev, Language);
            url.UpdateSmart();
            url.CopyEditablesFrom(Produkt.Url);
            // Assigning the Url stores its ID in UrlID for the coming InsertRaw.
            Url = url;
        }
    }
}
