/*
 * Maps one row of the Jednotky table: a unit with a name, an abbreviation, a Sealed flag, a
 * Velicina, and an optional MasterJednotka it relates to through NasobekMasterJednotky. Data comes
 * in through ReadFrom, SetValue and SetImportValue and goes out through SaveToDict and
 * SqlToTextBuilder. The Nazev and Zkratka setters check length on every one of these paths.
 * Navigation properties resolve IDs through DataSource on each read, and the Kids_ properties
 * query rows in other tables that point back at this unit's ID. The name-based properties let
 * callers set references by Nazev instead of by ID.
 */
namespace ME.EShop.DataEx
{
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;

    using FentaNex.Data.Sql;
    using FentaNex.Sys;
    using FentaNex.Sys.Globalization;
    using FentaNex.Text;
    using ME.EShop.Common;

    /// <summary>
    /// Jednotky
    /// </summary>
    public class Jednotka : BaseDataObjectEx<Jednotka>, IHasStoredValue<Jednotka>
    {
        public const string TABLE_NAME = "Jednotky";

        public const string SqlToTextBuilderHeader = "ID;MasterJednotkaID;NasobekMasterJednotky;Nazev;Sealed;VelicinaID;Zkratka";

        /// <summary>
        /// The Nazev and Zkratka setters check against these limits before storing, including when
        /// values arrive from the database or an import.
        /// </summary>
        public const int Nazev_MaxLength = 100;

        protected string _strNazev;

        public const int Zkratka_MaxLength = 50;

        protected string _strZkratka;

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
            this.MasterJednotkaID = rd.GetInt32("MasterJednotkaID");
            // Values are assigned through the property setters, so during a read a Nazev longer
            // than 100 or a Zkratka longer than 50 also goes through CheckLength.
            this.NasobekMasterJednotky = rd.GetDecimal("NasobekMasterJednotky");
            this.Nazev = rd.GetString("Nazev");
            this.Sealed = rd.GetBool("Sealed");
            this.VelicinaID = rd.GetInt32("VelicinaID");
            this.Zkratka = rd.GetString("Zkratka");
            base.ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ID":
                    this.ID = objValue.ToIntOrDefault(0);
                    break;

                case "MasterJednotkaID":
                    this.MasterJednotkaID = objValue.ToIntOrDefault(0);
                    break;

                case "NasobekMasterJednotky":
                    // Culture.enUS is passed here but Culture.csCZ in SetImportValue, so the two
                    // paths parse decimal text with different cultures.
                    this.NasobekMasterJednotky = objValue.ToDecimalOrDefault(Culture.enUS, decimal.Zero);
                    break;

                case "Nazev":
                    // A value that is not a string yields null through the as cast rather than an
                    // exception.
                    this.Nazev = objValue as string;
                    break;

                case "Sealed":
                    this.Sealed = objValue.ToBoolOrDefault(false);
                    break;

                case "VelicinaID":
                    this.VelicinaID = objValue.ToIntOrDefault(0);
                    break;

                case "Zkratka":
                    this.Zkratka = objValue as string;
                    break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Only the two foreign keys pass through NullifyZero; the decimal, the strings and the
            // flag are written as held.
            dict["MasterJednotkaID"] = MasterJednotkaID.NullifyZero(true);
            dict["NasobekMasterJednotky"] = NasobekMasterJednotky;
            dict["Nazev"] = Nazev;
            dict["Sealed"] = Sealed;
            dict["VelicinaID"] = VelicinaID.NullifyZero(true);
            dict["Zkratka"] = Zkratka;

            if (bSaveID)
            {
                dict["ID"] = ID;
            }
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["MasterJednotkaID"], sb);
            // Field order must match SqlToTextBuilderHeader, and each column uses the Utils helper
            // for its type.
            Utils.AddDecimal(rd["NasobekMasterJednotky"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddBool(rd["Sealed"], sb);
            Utils.AddInt(rd["VelicinaID"], sb);
            Utils.AddString(rd["Zkratka"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID":
                    this.ID = strValue.ToIntOrDefault(0);
                    break;

                case "MasterJednotkaID":
                    this.MasterJednotkaID = strValue.ToIntOrDefault(0);
                    break;

                case "NasobekMasterJednotky":
                    this.NasobekMasterJednotky = strValue.ToDecimalOrDefault(Culture.csCZ, decimal.Zero);
                    break;

                case "Nazev":
                    // Import strings pass through Utils.ToStringFromExport before reaching the
                    // length-checked setter.
                    this.Nazev = Utils.ToStringFromExport(strValue);
                    break;

                case "Sealed":
                    this.Sealed = strValue.ToBoolOrDefault(false);
                    break;

                case "VelicinaID":
                    this.VelicinaID = strValue.ToIntOrDefault(0);
                    break;

                case "Zkratka":
                    this.Zkratka = Utils.ToStringFromExport(strValue);
                    break;
            }
        }


        public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "MasterJednotkaID", "NasobekMasterJednotky", "Nazev", "Sealed", "VelicinaID", "Zkratka"};

        public override string[] DataMemberNames
        {
            get { return DATA_MEMBER_NAMES; }
        }

        /// <summary>
        /// Master jednotka
        /// </summary>
        public virtual int MasterJednotkaID { get; set; }

        public virtual decimal NasobekMasterJednotky { get; set; }

        /// <summary>
        /// Název
        /// </summary>
        public virtual string Nazev
        {
            get
            {
                return _strNazev;
            }
            set
            {
                // CheckLength runs before the assignment, so whatever it does on a too-long value
                // happens while the old name is still stored.
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }

        public virtual bool Sealed { get; set; }

        public virtual int VelicinaID { get; set; }

        /// <summary>
        /// Zkratka
        /// </summary>
        public virtual string Zkratka
        {
            get
            {
                return _strZkratka;
            }
            set
            {
                Utils__.CheckLength(value, "Zkratka", Zkratka_MaxLength);
                _strZkratka = value;
            }
        }


        /// <summary>
        /// Reading asks DataSource for the master by ID; setting null stores 0.
        /// </summary>
        public virtual Jednotka MasterJednotka
        {
            get
            {
                return this.DataSource.SelectByID<Jednotka>(this.MasterJednotkaID);
            }
            set
            {
                this.MasterJednotkaID = value != null ? value.ID : 0;
            }
        }

        public virtual Velicina Velicina
        {
            get
            {
                return this.DataSource.SelectByID<Velicina>(this.VelicinaID);
            }
            set
            {
                this.VelicinaID = value != null ? value.ID : 0;
            }
        }

        public virtual Jednotka[] Kids_Jednotky
        {
            get
            {
                // A unit with ID 0 or less returns an empty array without querying; otherwise the
                // result is every unit whose MasterJednotkaID is this ID.
                return (this.ID > 0) ? this.DataSource.SelectWhereArray<Jednotka, int>("MasterJednotkaID", this.ID, a => a.MasterJednotkaID) : new Jednotka[0];
            }
        }

        public virtual Velicina[] Kids_Veliciny
        {
            get
            {
                // Uses the same guard on ID, then finds each Velicina whose ZakladniJednotkaID
                // points here.
                return (this.ID > 0) ? this.DataSource.SelectWhereArray<Velicina, int>("ZakladniJednotkaID", this.ID, a => a.ZakladniJednotkaID) : new Velicina[0];
            }
        }

        public virtual Vlastnost[] Kids_Vlastnosti
        {
            get
            {
                return (this.ID > 0) ? this.DataSource.SelectWhereArray<Vlastnost, int>("JednotkaID", this.ID, a => a.JednotkaID) : new Vlastnost[0];
            }
        }

        public virtual JednotkaLangSpec[] Kids_JednotkyLangSpecs
        {
            get
            {
                return (this.ID > 0) ? this.DataSource.SelectWhereArray<JednotkaLangSpec, int>("JednotkaID", this.ID, a => a.JednotkaID) : new JednotkaLangSpec[0];
            }
        }

        protected override bool IsEmptyRaw
        {
            // ID is not part of the check, so only the six data fields decide emptiness.
            get { return MasterJednotkaID.IsEmpty() && NasobekMasterJednotky.IsEmpty() && Nazev.IsEmpty() && Sealed.IsEmpty() && VelicinaID.IsEmpty() && Zkratka.IsEmpty(); }
        }

        public override void CopyTo(Jednotka a)
        {
            // Base state is copied first, then every field including ID; the two strings pass
            // through the length-checked setters again.
            CopyToEx(a);

            a.ID = this.ID;
            a.MasterJednotkaID = this.MasterJednotkaID;
            a.NasobekMasterJednotky = this.NasobekMasterJednotky;
            a.Nazev = this.Nazev;
            a.Sealed = this.Sealed;
            a.VelicinaID = this.VelicinaID;
            a.Zkratka = this.Zkratka;
        }

        public override bool Equals(Jednotka b) => EqualsDataEx(b);

        public override bool EqualsDataEx(Jednotka b)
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

            if (!(this.MasterJednotkaID == b.MasterJednotkaID))
            {
                return false;
            }

            // Decimal equality ignores scale, so NasobekMasterJednotky values of 1.0 and 1.00
            // count as equal.
            if (this.NasobekMasterJednotky != b.NasobekMasterJednotky)
            {
                return false;
            }

            if (!this.Nazev.EqualsNotNull(b.Nazev))
            {
                return false;
            }

            if (!(this.Sealed == b.Sealed))
            {
                return false;
            }

            if (!(this.VelicinaID == b.VelicinaID))
            {
                return false;
            }

            if (!this.Zkratka.EqualsNotNull(b.Zkratka))
            {
                return false;
            }

            return true;
        }

        public static Jednotka[] All(IDataManager dataSource) => dataSource.SelectAll<Jednotka>().ToArray();

        /// <summary>
        /// Returns the first unit whose Nazev matches; the MasterJednotkaNazev setter relies on it.
        /// </summary>
        public static Jednotka FindByNazev(string strNazev, IDataManager dataSource) => dataSource.SelectWhereFirst<Jednotka, string>("Nazev", strNazev, a => a.Nazev);

        public string VelicinaNazev
        {
            get => Velicina?.Nazev;
            // Looks up the Velicina by name in this unit's DataSource; if the lookup gives null,
            // the Velicina setter stores 0.
            set => this.Velicina = ME.EShop.DataEx.Velicina.FindByNazev(value, DataSource);
        }

        public string MasterJednotkaNazev
        {
            get => MasterJednotka?.Nazev;
            // Same pattern for the master: a name that resolves to null clears MasterJednotkaID to
            // 0, and reading returns null when no master is found.
            set => MasterJednotka = FindByNazev(value, DataSource);
        }

        public Jednotka(IDataManager dataSource) : base(dataSource)
        {
        }
    }
}
