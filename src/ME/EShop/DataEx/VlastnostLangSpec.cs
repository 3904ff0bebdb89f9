/*
 * Maps one per-language row of the VlastnostiLangSpecs table, linking a Vlastnost through
 * VlastnostID and a Language through LanguageID to a Nazev string of at most 250 characters. It is
 * filled from a SqlDataReader, by name through SetValue or SetImportValue, or from a master
 * Vlastnost and a Language through the constructor or Create. It is written out through SaveToDict
 * and SqlToTextBuilder. The interface region hands most language-version questions to the master
 * Vlastnost, which is loaded again from DataSource on each access.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using FentaNex.Data.Sql;
using FentaNex.Net;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Web;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    #region VlastnostLangSpec

    public class VlastnostLangSpec : BaseDataObjectEx<VlastnostLangSpec>, IVlastnostLangSpec, IHasID, ILangObject, IHasIDataManager, IHasLanguage, IVlastnostLangSpecData, ILangCommonData, IHasJoinedMaster<Vlastnost>, IHasJoinedMasterID, IComboSlaveLang<Vlastnost, VlastnostLangSpec>, IComboSlave<Vlastnost, VlastnostLangSpec>, IHasDeleteSmart, IHasClone<VlastnostLangSpec>, IHasLanguageID
    {
        public const string TABLE_NAME = "VlastnostiLangSpecs";
        public const string SqlToTextBuilderHeader = "ID;LanguageID;Nazev;VlastnostID";
        public const int Nazev_MaxLength = 250;

        public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "LanguageID", "Nazev", "VlastnostID" };

        /// <summary>
        /// Backing field for Nazev. Code outside this class sets it through the Nazev setter, so
        /// the length check applies.
        /// </summary>
        protected string _strNazev;

        public VlastnostLangSpec(IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// vlastnost must not be null, since its DataSource is read first. When bNastavHodnoty is
        /// true, language must not be null either, or the call on it throws NullReferenceException.
        /// When bNastavHodnoty is false, Nazev starts as null.
        /// </summary>
        public VlastnostLangSpec(Vlastnost vlastnost, Language language = null, bool bNastavHodnoty = false) : base(vlastnost.DataSource)
        {
            this.Vlastnost = vlastnost;
            this.Language = language;
            Nazev = bNastavHodnoty ? language.GetUpdatedNazev(vlastnost.Nazev) : null;
        }

        public static VlastnostLangSpec Create(Vlastnost vlast, Language lang, bool bNastavHodnoty)
        {
            // The object is built and then UpdateSmart is called on it before it is returned, so
            // callers get it after that step rather than a bare new object.
            VlastnostLangSpec a = new VlastnostLangSpec(vlast, lang, bNastavHodnoty);
            a.UpdateSmart();
            return a;
        }

        public override string DBTableName
        {
            get { return TABLE_NAME; }
        }

        public override string[] DataMemberNames
        {
            get { return DATA_MEMBER_NAMES; }
        }

        public virtual int LanguageID { get; set; }

        public virtual string Nazev
        {
            get { return _strNazev; }
            set
            {
                // ReadFrom, SetValue, SetImportValue and CopyTo all assign through this setter, so
                // text from the database, from import and from another object is checked the same
                // way against the 250-character limit.
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }

        public virtual int VlastnostID { get; set; }

        public virtual Language Language
        {
            // Each read runs a new lookup with the current LanguageID. Assigning null sets
            // LanguageID to 0.
            get { return DataSource.SelectByID<Language>(LanguageID); }
            set { LanguageID = value?.ID ?? 0; }
        }

        public virtual Vlastnost Vlastnost
        {
            get { return DataSource.SelectByID<Vlastnost>(VlastnostID); }
            set { VlastnostID = value?.ID ?? 0; }
        }

        protected override bool IsEmptyRaw
        {
            get
            {
                // True only when all three fields are empty. ID is not checked.
                return FentaNex.Sys.IntExt.IsEmpty(LanguageID)
                    && FentaNex.Sys.String_Extensions.IsEmpty(Nazev)
                    && FentaNex.Sys.IntExt.IsEmpty(VlastnostID);
            }
        }

        public override void ReadFrom(SqlDataReader rd)
        {
            ID = SqlDataReader_Extensions.GetInt32(rd, "ID");
            LanguageID = SqlDataReader_Extensions.GetInt32(rd, "LanguageID");
            Nazev = SqlDataReader_Extensions.GetString(rd, "Nazev");
            VlastnostID = SqlDataReader_Extensions.GetInt32(rd, "VlastnostID");
            // Runs after all four fields are set, so it sees the whole row.
            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ID":
                    ID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "LanguageID":
                    LanguageID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "Nazev":
                    // The "as" cast turns any value that is not a string, including a boxed
                    // number, into null rather than throwing.
                    Nazev = objValue as string;
                    break;
                case "VlastnostID":
                    VlastnostID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["LanguageID"] = FentaNex.Sys.IntExt.NullifyZero(LanguageID, true);
            // Nazev is stored as it is, null included, while the two keys go through NullifyZero.
            dict["Nazev"] = Nazev;
            dict["VlastnostID"] = FentaNex.Sys.IntExt.NullifyZero(VlastnostID, true);
            if (bSaveID)
                dict["ID"] = ID;
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["LanguageID"], sb);
            // Nazev is appended with AddString and the others with AddInt, following the
            // SqlToTextBuilderHeader order.
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddInt(rd["VlastnostID"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID":
                    ID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "LanguageID":
                    LanguageID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "Nazev":
                    // Import text goes through ToStringFromExport before it reaches the
                    // length-checked setter.
                    Nazev = Utils.ToStringFromExport(strValue);
                    break;
                case "VlastnostID":
                    VlastnostID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
            }
        }

        public override void CopyTo(VlastnostLangSpec a)
        {
            CopyToEx(a);
            a.ID = ID;
            a.LanguageID = LanguageID;
            a.Nazev = Nazev;
            a.VlastnostID = VlastnostID;
        }

        public override bool Equals(VlastnostLangSpec b)
        {
            return EqualsDataEx(b);
        }

        public override bool EqualsDataEx(VlastnostLangSpec b)
        {
            return b != null
                && EqualsEx(b)
                && ID == b.ID
                && LanguageID == b.LanguageID
                && FentaNex.Sys.String_Extensions.EqualsNotNull(Nazev, b.Nazev)
                && VlastnostID == b.VlastnostID;
        }

        #region IVlastnostLangSpec

        /// <summary>
        /// JoinedMaster and JoinedMasterID are aliases for Vlastnost and VlastnostID, so setting
        /// either pair changes the same stored key.
        /// </summary>
        public Vlastnost JoinedMaster
        {
            get { return this.Vlastnost; }
            set { this.Vlastnost = value; }
        }

        public int JoinedMasterID
        {
            get { return VlastnostID; }
            set { VlastnostID = value; }
        }

        public bool NoDefaultLanguageVersion
        {
            // Like the members below, this loads the master Vlastnost through SelectByID on every
            // call and reads the answer from it.
            get { return this.Vlastnost.NoDefaultLanguageVersion; }
        }

        public ILangObject MasterLangVersion
        {
            get { return this.Vlastnost; }
        }

        public virtual ILangObject[] SlaveLangSpec
        {
            get { return this.Vlastnost.SlaveLangSpec; }
        }

        public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
        {
            // The new language version is made by the master Vlastnost, not by this row, so it is
            // the same as calling the method on the master directly.
            return this.Vlastnost.CreateLanguageVersionAndInsert(lang, bNastavHodnoty);
        }

        #endregion
    }

    #endregion
}
