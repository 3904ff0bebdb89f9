/*
 * Represents one language version of an attachment: a PrilohaLangSpec row that links a Priloha, a
 * Language, a MimeType and a Url, with description text in Popis. The file bytes are not a column.
 * They are kept in DataSource file storage under the IDENT key and the row ID, loaded lazily by
 * LoadDataIfNeeded and written after Insert or Update when Data is set. Name, title and URL are
 * read from the linked Url record, and language-version operations are forwarded to the parent
 * Priloha. Delete removes the row, then its Url and finally the stored file.
 */
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using global::ME.Ut;

namespace ME.EShop.DataEx
{
    public class PrilohaLangSpec : BaseDataObjectEx<PrilohaLangSpec>, IComboMaster<PrilohaLangSpec>, IUrlOld, IHasID, IHasNazev, IPrilohaLangSpecData, ILangObject // zde IHasNazev pokrývá akorát nazev souboru
    {
        public const string TABLE_NAME = "PrilohaLangSpec";
        public const string SqlToTextBuilderHeader = "ID;LanguageID;MimeTypeID;Popis;PrilohaID;UrlID";
        public override string DBTableName { get { return "PrilohaLangSpec"; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            this.ID = rd.GetInt32("ID");
            this.LanguageID = rd.GetInt32("LanguageID");
            this.MimeTypeID = rd.GetInt32("MimeTypeID");
            this.Popis = rd.GetString("Popis");
            this.PrilohaID = rd.GetInt32("PrilohaID");
            this.UrlID = rd.GetInt32("UrlID");
            this.ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ID": this.ID = objValue.ToIntOrDefault(); break;
                case "LanguageID": this.LanguageID = objValue.ToIntOrDefault(); break;
                case "MimeTypeID": this.MimeTypeID = objValue.ToIntOrDefault(); break;
                case "Popis": this.Popis = objValue as String; break;
                case "PrilohaID": this.PrilohaID = objValue.ToIntOrDefault(); break;
                case "UrlID": this.UrlID = objValue.ToIntOrDefault(); break;
            }
        }

        /// <summary>
        /// Data is not written here, so file content is saved only through SaveData.
        /// </summary>
        public override void SaveToDict(IDictionary<string, Object> dict, bool bSaveID)
        {
            dict["LanguageID"] = LanguageID.NullifyZero();
            dict["MimeTypeID"] = MimeTypeID.NullifyZero();
            dict["Popis"] = Popis;
            dict["PrilohaID"] = PrilohaID.NullifyZero();
            dict["UrlID"] = UrlID.NullifyZero();
            if (bSaveID) dict["ID"] = ID;
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["LanguageID"], sb);
            Utils.AddInt(rd["MimeTypeID"], sb);
            Utils.AddString(rd["Popis"], sb);
            Utils.AddInt(rd["PrilohaID"], sb);
            Utils.AddInt(rd["UrlID"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID": this.ID = strValue.ToIntOrDefault(); break;
                case "LanguageID": this.LanguageID = strValue.ToIntOrDefault(); break;
                case "MimeTypeID": this.MimeTypeID = strValue.ToIntOrDefault(); break;
                case "Popis": this.Popis = strValue.ToStringFromExport(); break;
                case "PrilohaID": this.PrilohaID = strValue.ToIntOrDefault(); break;
                case "UrlID": this.UrlID = strValue.ToIntOrDefault(); break;
            }
        }

        public static string[] DATA_MEMBER_NAMES = { "ID", "LanguageID", "MimeTypeID", "Popis", "PrilohaID", "UrlID" };
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }


        public virtual int LanguageID { get; set; }
        public virtual int MimeTypeID { get; set; }
        public const int Popis_MaxLength = 500;
        protected string _strPopis;
        public virtual String Popis
        {
            get { return this._strPopis; }
            set { Utils__.CheckLength(value, "Popis", Popis_MaxLength); this._strPopis = value; }
        }

        public virtual int PrilohaID { get; set; }
        public virtual int UrlID { get; set; }



        /// <summary>
        /// Each relation getter queries DataSource by the stored ID on every access; assigning null
        /// stores 0.
        /// </summary>
        public virtual Language Language
        {
            get { return DataSource.SelectByID<Language>(LanguageID); }
            set { LanguageID = value == null ? 0 : value.ID; }
        }
        public virtual MimeType MimeType
        {
            get { return DataSource.SelectByID<MimeType>(MimeTypeID); }
            set { MimeTypeID = value == null ? 0 : value.ID; }
        }
        public virtual Priloha Priloha
        {
            get { return DataSource.SelectByID<Priloha>(PrilohaID); }
            set { PrilohaID = value == null ? 0 : value.ID; }
        }
        public virtual Url Url
        {
            get { return DataSource.SelectByID<Url>(UrlID); }
            set { UrlID = value == null ? 0 : value.ID; }
        }

        public PrilohaLangSpec(IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// ID is excluded, so a row that has only an ID counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return LanguageID.IsEmpty() && MimeTypeID.IsEmpty() && Popis.IsEmpty() && PrilohaID.IsEmpty() && UrlID.IsEmpty();
            }
        }

        public override void CopyTo(PrilohaLangSpec a)
        {
            this.CopyToEx(a);
            a.ID = this.ID;
            a.LanguageID = this.LanguageID;
            a.MimeTypeID = this.MimeTypeID;
            a.Popis = this.Popis;
            a.PrilohaID = this.PrilohaID;
            a.UrlID = this.UrlID;
        }

        public override bool Equals(PrilohaLangSpec b) { return EqualsDataEx(b); }

        /// <summary>
        /// Requires EqualsEx plus a match on all six columns; the file bytes in Data are not
        /// compared.
        /// </summary>
        public override bool EqualsDataEx(PrilohaLangSpec b)
        {
            if (b == null) return false;
            else if (!EqualsEx(b)) return false;
            else if (!(this.ID == b.ID)) return false;
            else if (!(this.LanguageID == b.LanguageID)) return false;
            else if (!(this.MimeTypeID == b.MimeTypeID)) return false;
            else if (!FentaNex.Sys.String_Extensions.EqualsNotNull(this.Popis, b.Popis)) return false;
            else if (!(this.PrilohaID == b.PrilohaID)) return false;
            else if (!(this.UrlID == b.UrlID)) return false;
            else return true;
        }

        public bool NoDefaultLanguageVersion { get { return this.Priloha.NoDefaultLanguageVersion; } }

        /// <summary>
        /// Returns null when no Url matches the text, and throws when a Url exists but has no
        /// PrilohaLangSpec attached to it.
        /// </summary>
        public static PrilohaLangSpec FindByURLRel(String strURL, ME.EShop.Common.IDataManager dataSource)
        {
            Url url = ME.EShop.DataEx.Url.FindByURL(strURL, dataSource);
            if (url == null) return null;
            return url.PrilohaLangSpec ?? throw new Exception("URL už existuje, ale není to příloha: " + strURL);
        }

        #region ILangObject Members

        /// <summary>
        /// Both the master version and the sibling versions come from the parent Priloha, so every
        /// language spec of one attachment reports the same set.
        /// </summary>
        public ILangObject MasterLangVersion { get { return this.Priloha; } }
        public ILangObject[] SlaveLangSpec { get { return this.Priloha.Kids_PrilohaLangSpec; } }

        /// <summary>
        /// Forwards to the parent Priloha, so the new language version belongs to the attachment
        /// rather than to this spec.
        /// </summary>
        public ILangObject CreateLanguageVersionAndInsert(Language lang, Boolean bNastavHodnoty) { return this.Priloha.CreateLanguageVersionAndInsert(lang, bNastavHodnoty); }


        #endregion

        #region ILangCommonData Members

        /// <summary>
        /// Get and set both go through the Url property, which fetches the Url record again on each
        /// access.
        /// </summary>
        public string Title
        {
            get { return this.Url.Title; }
            set { this.Url.Title = value; }
        }

        /// <summary>
        /// File content. It stays null until LoadDataIfNeeded runs or a caller assigns it, and only
        /// a non-null value is saved by Insert and Update.
        /// </summary>
        public byte[] Data { get; set; }


        #endregion

        #region IPrilohaData Members

        /// <summary>
        /// The setter discards its value, because the name is taken from the Url's URL text.
        /// </summary>
        public string Nazev
        {
            get { return this.Url.URL; }
            set { }
        }

        public string URL
        {
            get { return this.Url.URL; }
        }

        /// <summary>
        /// Falls back to the URL text when Popis is null or empty.
        /// </summary>
        public string PopisSure
        {
            get { return this.Popis.IsNotEmpty() ? this.Popis : this.Url.URL; }
        }

        /// <summary>
        /// On the first call for a saved row, loads the bytes from file storage; it then returns
        /// whatever Data holds.
        /// </summary>
        public Byte[] GetDataSure()
        {
            LoadDataIfNeeded();
            return this.Data;
        }

        #endregion

        #region ILang Members

        public string NazevLang
        {
            get { return this.Url.URL; }
        }

        #endregion


        /// <summary>
        /// Set once the data has been fetched, so later LoadDataIfNeeded calls keep the in-memory
        /// Data, including any replacement a caller assigned.
        /// </summary>
        private Boolean bLoaded = false;
        public void ShowNahled()
        {
            string nahled = this.Url.AbsoluteURL;
            if (nahled.StartsWith("https://"))
                nahled = nahled.Replace("https://", "http://");
            Ut.Misc.ShowInExplorer(nahled);
        }

        /// <summary>
        /// Only new rows may be inserted, so a nonzero ID throws. SaveData runs after InsertRaw
        /// because the file is keyed by the ID the object holds at that point.
        /// </summary>
        public override void Insert()
        {
            if (ID != 0) throw new Exception("Vnitřní chyba: PrilohaLangSpec.Insert() - ID is not null");
            DataSource.InsertRaw(this);
            if (Data != null) SaveData();
        }

        public override void Update()
        {
            DataSource.UpdateRaw(this);
            if (Data != null) SaveData();
        }

        /// <summary>
        /// The Url and ID are captured first because ID is reset to 0 after DeleteRaw, and the
        /// stored file must still be removed by its old ID; the Url record is deleted after the
        /// row.
        /// </summary>
        public override void Delete()
        {
            var original = this.Url;
            var id = ID;
            DataSource.DeleteRaw(this);
            ID = 0;
            if (original != null)
                original.Delete();
            DeleteData(id);
        }

        /// <summary>
        /// Shared key for loading, saving and deleting the file data, so all three reach the same
        /// stored file for a given ID.
        /// </summary>
        private const string IDENT = "PrilohaLangSpec";

        /// <summary>
        /// Skips rows with ID 0, which have no stored file yet, and fetches at most once per
        /// object.
        /// </summary>
        public void LoadDataIfNeeded()
        {
            if (!bLoaded && ID != 0)
            {
                Data = DataSource.LoadFileData(IDENT, ID);
                bLoaded = true;
            }
        }

        /// <summary> Pokud doslo ke zmene prilohy, je to potreba vyvolat </summary>
        public void SaveData() { DataSource.SaveFileData(IDENT, ID, Data); }
        private void DeleteData(int nID) { DataSource.RemoveFileData(IDENT, nID); }
    }
}
