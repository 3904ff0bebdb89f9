/*
 * Holds one language-specific name of a unit: a row in JednotkyLangSpecs that ties a JednotkaID
 * and a LanguageID to a Nazev of at most 200 characters. The same mapping methods as the other
 * data classes move values between readers, dictionaries, import text and export text.
 * Jednotka.Kids_JednotkyLangSpecs queries these rows by JednotkaID. Insert, Update and Delete are
 * overridden to call the Raw variants on DataSource.
 */
namespace ME.EShop.DataEx
{
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using FentaNex.Data.Sql;
    using FentaNex.Sys;
    using FentaNex.Sys.Globalization;
    using FentaNex.Text;
    using ME.EShop.Common;

    public class JednotkaLangSpec : BaseDataObjectEx<JednotkaLangSpec>
    {
        public const string TABLE_NAME = "JednotkyLangSpecs";

        public const string SqlToTextBuilderHeader = "ID;JednotkaID;LanguageID;Nazev";

        /// <summary>
        /// Twice the limit Jednotka puts on its own Nazev; the setter checks against it on every
        /// assignment.
        /// </summary>
        public const int Nazev_MaxLength = 200;

        protected string _strNazev;

        public override string DBTableName
        {
            get
            {
                return TABLE_NAME;
            }
        }

        public override void ReadFrom(SqlDataReader rd)
        {
            this.ID = rd.GetInt32("ID");
            this.JednotkaID = rd.GetInt32("JednotkaID");
            this.LanguageID = rd.GetInt32("LanguageID");
            // Goes through the Nazev setter, so the length check applies to stored rows too.
            this.Nazev = rd.GetString("Nazev");
            base.ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ID":
                    this.ID = objValue.ToIntOrDefault(0);
                    break;

                case "JednotkaID":
                    this.JednotkaID = objValue.ToIntOrDefault(0);
                    break;

                case "LanguageID":
                    this.LanguageID = objValue.ToIntOrDefault(0);
                    break;

                case "Nazev":
                    // A value that is not a string sets Nazev to null.
                    this.Nazev = objValue as string;
                    break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Both keys pass through NullifyZero; Nazev is written unchanged, and ID only when
            // bSaveID is true.
            dict["JednotkaID"] = JednotkaID.NullifyZero(true);
            dict["LanguageID"] = LanguageID.NullifyZero(true);
            dict["Nazev"] = Nazev;

            if (bSaveID)
            {
                dict["ID"] = ID;
            }
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["JednotkaID"], sb);
            Utils.AddInt(rd["LanguageID"], sb);
            // Order follows SqlToTextBuilderHeader: three integers, then the name.
            Utils.AddString(rd["Nazev"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID":
                    this.ID = strValue.ToIntOrDefault(0);
                    break;

                case "JednotkaID":
                    this.JednotkaID = strValue.ToIntOrDefault(0);
                    break;

                case "LanguageID":
                    this.LanguageID = strValue.ToIntOrDefault(0);
                    break;

                case "Nazev":
                    // Import text is converted by Utils.ToStringFromExport before the setter
                    // checks its length.
                    this.Nazev = Utils.ToStringFromExport(strValue);
                    break;
            }
        }


        public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "JednotkaID", "LanguageID", "Nazev"};

        public override string[] DataMemberNames
        {
            get { return DATA_MEMBER_NAMES; }
        }

        public virtual int JednotkaID { get; set; }

        public virtual int LanguageID { get; set; }

        public virtual string Nazev
        {
            get
            {
                return _strNazev;
            }
            set
            {
                // CheckLength sees the new value before it replaces _strNazev.
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }


        /// <summary>
        /// Each read resolves JednotkaID through DataSource; assigning null sets the ID to 0.
        /// </summary>
        public virtual Jednotka Jednotka
        {
            get
            {
                return this.DataSource.SelectByID<Jednotka>(this.JednotkaID);
            }
            set
            {
                this.JednotkaID = value != null ? value.ID : 0;
            }
        }

        public virtual Language Language
        {
            get
            {
                return this.DataSource.SelectByID<Language>(this.LanguageID);
            }
            set
            {
                this.LanguageID = value != null ? value.ID : 0;
            }
        }

        protected override bool IsEmptyRaw
        {
            // ID does not take part, so a row holding only an ID counts as empty.
            get { return JednotkaID.IsEmpty() && LanguageID.IsEmpty() && Nazev.IsEmpty(); }
        }

        public override void CopyTo(JednotkaLangSpec a)
        {
            CopyToEx(a);

            a.ID = this.ID;
            a.JednotkaID = this.JednotkaID;
            a.LanguageID = this.LanguageID;
            a.Nazev = this.Nazev;
        }

        public override bool Equals(JednotkaLangSpec b) => EqualsDataEx(b);

        /// <summary>
        /// Checks null and the base EqualsEx first, then ID, the two keys and Nazev; Equals
        /// delegates here.
        /// </summary>
        public override bool EqualsDataEx(JednotkaLangSpec b)
        {
            if (b == null)
            {
                return false;
            }

            if (!EqualsEx(b))
            {
                return false;
            }

            if (!(this.ID == b.ID))
            {
                return false;
            }

            if (!(this.JednotkaID == b.JednotkaID))
            {
                return false;
            }

            if (!(this.LanguageID == b.LanguageID))
            {
                return false;
            }

            if (!this.Nazev.EqualsNotNull(b.Nazev))
            {
                return false;
            }

            return true;
        }

        public JednotkaLangSpec(IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Routes straight to DataSource.InsertRaw instead of the base Insert; Update and Delete
        /// below do the same with their Raw counterparts.
        /// </summary>
        public override void Insert()
        {
            DataSource.InsertRaw(this);
        }

        public override void Update()
        {
            DataSource.UpdateRaw(this);
        }

        public override void Delete()
        {
            DataSource.DeleteRaw(this);
        }
    }
}
