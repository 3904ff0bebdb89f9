/*
 * Maps a room-type row to and from SQL readers, dictionaries, text export and text import, and
 * resolves its two price references and its child collections through the data manager on each
 * access. Nazev holds the base name, while NazevLang and FindByNazevLang work with the translation
 * rows for the current language and fall back to Nazev. GetLangSpec is the shared lookup: it
 * returns null for the default language, which sends both reads and writes of NazevLang to Nazev.
 * Delete throws while any room still uses the type, and otherwise removes the translations before
 * the row itself.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;
using ME.Ut;
using ME.WinForm;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Room type with two nightly prices, with and without breakfast, each a reference to a price
    /// record.
    /// </summary>
    public class HotelTypPokoje : BaseDataObjectEx<HotelTypPokoje>, IShell
    {
        public const string TABLE_NAME = "HotelTypPokoje";
        /// <summary>
        /// Lists the columns in the same order SqlToTextBuilder appends them: the two price IDs,
        /// then ID, then Nazev, so changing one means changing the other.
        /// </summary>
        public const string SqlToTextBuilderHeader = "CenaZaNocBezSnidaneID;CenaZaNocSeSnidaniID;ID;Nazev";
        /// <summary>
        /// The Nazev setter passes every value and this limit to CheckLength before storing it.
        /// </summary>
        public const int Nazev_MaxLength = 250;
        /// <summary>
        /// Assigning this field directly skips the CheckLength call made by the Nazev setter.
        /// </summary>
        protected string _strNazev;

        public override string DBTableName => TABLE_NAME;

        /// <summary>
        /// Columns are read by name, so their order in the result set does not matter. Nazev is
        /// assigned through its setter, so the length check also runs on read, and ReadFromFinish
        /// sees all four fields already set.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            this.CenaZaNocBezSnidaneID = rd.GetInt32("CenaZaNocBezSnidaneID");
            this.CenaZaNocSeSnidaniID = rd.GetInt32("CenaZaNocSeSnidaniID");
            this.ID = rd.GetInt32("ID");
            this.Nazev = rd.GetString("Nazev");
            this.ReadFromFinish();
        }

        /// <summary>
        /// Names not listed are ignored. IDs that do not convert become 0 through ToIntOrDefault,
        /// and a Nazev that is not a string becomes null.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "CenaZaNocBezSnidaneID":
                    this.CenaZaNocBezSnidaneID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "CenaZaNocSeSnidaniID":
                    this.CenaZaNocSeSnidaniID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "ID":
                    this.ID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "Nazev":
                    this.Nazev = objValue as string;
                    break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Missing price references are stored as NULL.
            dict["CenaZaNocBezSnidaneID"] = FentaNex.Sys.IntExt.NullifyZero(this.CenaZaNocBezSnidaneID, true);
            dict["CenaZaNocSeSnidaniID"] = FentaNex.Sys.IntExt.NullifyZero(this.CenaZaNocSeSnidaniID, true);
            dict["Nazev"] = this.Nazev;
            // ID is added only when bSaveID is true; otherwise the dictionary has no ID entry at
            // all.
            if (bSaveID)
                dict["ID"] = this.ID;
        }

        /// <summary>
        /// nameof gives the property names, which here must equal the column names; values are
        /// appended in the order of SqlToTextBuilderHeader.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd[nameof (CenaZaNocBezSnidaneID)], sb);
            Utils.AddInt(rd[nameof (CenaZaNocSeSnidaniID)], sb);
            Utils.AddInt(rd[nameof (ID)], sb);
            Utils.AddString(rd[nameof (Nazev)], sb);
        }

        /// <summary>
        /// Takes the same names as SetValue but parses them from text: numbers that fail to parse
        /// become 0, and Nazev is decoded with ToStringFromExport.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "CenaZaNocBezSnidaneID":
                    this.CenaZaNocBezSnidaneID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "CenaZaNocSeSnidaniID":
                    this.CenaZaNocSeSnidaniID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "ID":
                    this.ID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "Nazev":
                    this.Nazev = Utils.ToStringFromExport(strValue);
                    break;
            }
        }

        public override string[] DataMemberNames => HotelTypPokoje.DATA_MEMBER_NAMES;

        /// <summary>
        /// Zero means no price; SaveToDict writes it as NULL, and assigning null to
        /// CenaZaNocBezSnidane stores 0.
        /// </summary>
        public virtual int CenaZaNocBezSnidaneID { get; set; }

        public virtual int CenaZaNocSeSnidaniID { get; set; }

        public virtual string Nazev
        {
            get => this._strNazev;
            set
            {
                Utils__.CheckLength(value, "Nazev", HotelTypPokoje.Nazev_MaxLength);
                this._strNazev = value;
            }
        }

        /// <summary>
        /// Each read queries the data source again for the Cena with this ID; assigning null clears
        /// the reference to 0.
        /// </summary>
        public virtual Cena CenaZaNocBezSnidane
        {
            get => this.DataSource.SelectByID<Cena>(this.CenaZaNocBezSnidaneID);
            set => this.CenaZaNocBezSnidaneID = value?.ID ?? 0;
        }

        public virtual Cena CenaZaNocSeSnidani
        {
            get => this.DataSource.SelectByID<Cena>(this.CenaZaNocSeSnidaniID);
            set => this.CenaZaNocSeSnidaniID = value?.ID ?? 0;
        }

        public virtual HotelTypPokojeVariantaObsazeni[] Kids_HotelTypPokojeVariantaObsazeni
        {
            get
            {
                // Child collections are queried only for a saved type; an unsaved one gets an
                // empty array.
                return this.ID > 0 ? this.DataSource.SelectWhereArray<HotelTypPokojeVariantaObsazeni, int>("HotelTypPokojeID", this.ID, a => a.HotelTypPokojeID) : new HotelTypPokojeVariantaObsazeni[0];
            }
        }

        public virtual HotelTypPokojeLangSpec[] Kids_HotelTypPokojeLangSpec
        {
            get
            {
                return this.ID > 0 ? this.DataSource.SelectWhereArray<HotelTypPokojeLangSpec, int>("HotelTypPokojeID", this.ID, a => a.HotelTypPokojeID) : new HotelTypPokojeLangSpec[0];
            }
        }

        /// <summary>
        /// Rooms whose TypPokojeID points to this type. Delete relies on it to refuse removing a
        /// type that is still in use.
        /// </summary>
        public virtual HotelPokoj[] Kids_HotelPokoj
        {
            get
            {
                return this.ID > 0 ? this.DataSource.SelectWhereArray<HotelPokoj, int>("TypPokojeID", this.ID, a => a.TypPokojeID) : new HotelPokoj[0];
            }
        }

        public virtual HotelTypPokojeSluzba[] Kids_HotelTypPokojeSluzba
        {
            get
            {
                return this.ID > 0 ? this.DataSource.SelectWhereArray<HotelTypPokojeSluzba, int>("HotelTypPokojeID", this.ID, a => a.HotelTypPokojeID) : new HotelTypPokojeSluzba[0];
            }
        }

        /// <summary>
        /// True only when both price IDs and Nazev pass their IsEmpty checks. ID is not part of the
        /// test, so a saved type with no data still counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return FentaNex.Sys.IntExt.IsEmpty(this.CenaZaNocBezSnidaneID) && FentaNex.Sys.IntExt.IsEmpty(this.CenaZaNocSeSnidaniID) && FentaNex.Sys.String_Extensions.IsEmpty(this.Nazev);
            }
        }

        /// <summary>
        /// CopyToEx runs first, then all four fields including ID are copied. Nazev goes through
        /// its setter, so the length check applies again on the target.
        /// </summary>
        public override void CopyTo(HotelTypPokoje a)
        {
            this.CopyToEx(a);
            a.CenaZaNocBezSnidaneID = this.CenaZaNocBezSnidaneID;
            a.CenaZaNocSeSnidaniID = this.CenaZaNocSeSnidaniID;
            a.ID = this.ID;
            a.Nazev = this.Nazev;
        }

        public override bool Equals(HotelTypPokoje b) => this.EqualsDataEx(b);

        public override bool EqualsDataEx(HotelTypPokoje b)
        {
            // Base-class state is compared first through EqualsEx, then each field in turn; Nazev
            // is compared with EqualsNotNull rather than ==.
            if (b == null || !this.EqualsEx(b) || this.CenaZaNocBezSnidaneID != b.CenaZaNocBezSnidaneID || this.CenaZaNocSeSnidaniID != b.CenaZaNocSeSnidaniID || this.ID != b.ID || !FentaNex.Sys.String_Extensions.EqualsNotNull(this.Nazev, b.Nazev))
                return false;
            return true;
        }

        public string NazevLang
        {
            get
            {
                HotelTypPokojeLangSpec langSpec = this.GetLangSpec(this.DataSource.Status.CurrentLanguage);
                // Falls back to the base name when there is no translation for the current
                // language or the translation is empty.
                return langSpec != null && Ut.Text.IsNotEmpty(langSpec.Nazev) ? langSpec.Nazev : this.Nazev;
            }
            set
            {
                // Writing updates the translation at once through UpdateSmart, but the base name
                // only in memory; the caller must save this object itself.
                HotelTypPokojeLangSpec langSpec = this.GetLangSpec(this.DataSource.Status.CurrentLanguage);
                if (langSpec != null)
                {
                    langSpec.Nazev = value;
                    langSpec.UpdateSmart();
                }
                else
                    this.Nazev = value;
            }
        }

        public static HotelTypPokoje FindByNazevLang(string strNazev, IDataManager dataSource)
        {
            Language currentLanguage = dataSource.Status.CurrentLanguage;
            // For the default language the base name is searched; otherwise only translations are,
            // so a type with no translation in the current language is not found. Returns null
            // when nothing matches.
            return !currentLanguage.IsDefaultLanguage ? dataSource.SelectAll<HotelTypPokojeLangSpec>().Where<HotelTypPokojeLangSpec>(a => a.Nazev == strNazev && a.LanguageID == currentLanguage.ID).Select<HotelTypPokojeLangSpec, HotelTypPokoje>(a => a.HotelTypPokoje).FirstOrDefault<HotelTypPokoje>() : dataSource.SelectAll<HotelTypPokoje>().FirstOrDefault<HotelTypPokoje>(a => a.Nazev == strNazev);
        }

        public HotelTypPokoje(IDataManager dataSource)
          : base(dataSource)
        {
        }

        public override void Delete()
        {
            // A type still assigned to a room cannot be deleted; the message names the first such
            // room.
            if (this.Kids_HotelPokoj.Length != 0)
                throw new ExceptionMessage("Typ pokoje nelze zrušit, je nastaven k pokoji č. " + this.Kids_HotelPokoj[0].CisloPokoje.ToString());
            // Translations are removed before the type so no language rows are left pointing to
            // it. Other child rows are not removed here.
            foreach (HotelTypPokojeLangSpec empty in this.Kids_HotelTypPokojeLangSpec)
                empty.Delete();
            // The type's own row is removed last, after its translations.
            base.Delete();
        }

        /// <summary>
        /// Throws if lang is null. Otherwise it returns the first translation whose LanguageID
        /// matches the language, or null when there is none.
        /// </summary>
        public HotelTypPokojeLangSpec GetLangSpec(Language lang)
        {
            // The default language uses Nazev itself, so no translation row is looked up.
            if (lang.IsDefaultLanguage)
                return null;
            foreach (HotelTypPokojeLangSpec hotelTypPokojeLangSpec in this.Kids_HotelTypPokojeLangSpec)
            {
                if (hotelTypPokojeLangSpec.LanguageID == lang.ID)
                    return hotelTypPokojeLangSpec;
            }
            return null;
        }

        /// <summary>
        /// Combo boxes show the name in the current language.
        /// </summary>
        public override string NazevDoComba => this.NazevLang;

        /// <summary>
        /// Holds the same four names in the same order as SqlToTextBuilderHeader; DataMemberNames
        /// returns this array.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[4]
        {
      "CenaZaNocBezSnidaneID",
      "CenaZaNocSeSnidaniID",
      "ID",
      "Nazev"
        };
    }
}
