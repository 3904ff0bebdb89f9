using System;
using System.Diagnostics;
using System.Data.SqlClient;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Sys;
using ME.DataGridEx;
using System.Collections.Generic;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Třída mapuje data tabulky 'Osoby'.
    /// </summary>
    public class Osoba : BaseDataObjectEx<Osoba>
    {
        /// <summary>
        /// Jméno tabulky v databázi ('Osoby').
        /// </summary>
        public const string TABLE_NAME = "Osoby";

        /// <summary>
        /// The header order matches the order of the Add calls in SqlToTextBuilder and of
        /// DATA_MEMBER_NAMES; adding or moving a column means changing all three together.
        /// </summary>
        public const string SqlToTextBuilderHeader = "CisloCestovnihoDokladu;DatumNarozeni;DruheJmeno;ID;Jmeno;Osloveni;Prijmeni;SubjektID;TitulPred;TitulZa";

        //-----------------------------------------------------------
        // data members

        /// <summary>
        /// Databázové jméno tabulky (Osoby). 
        /// </summary>
        public override string DBTableName => TABLE_NAME;


        /// <summary>
        /// Načtení z reader. 
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            this.CisloCestovnihoDokladu = rd.GetString("CisloCestovnihoDokladu");
            this.DatumNarozeni = rd.GetDateTime("DatumNarozeni");
            this.DruheJmeno = rd.GetString("DruheJmeno");
            this.ID = rd.GetInt32("ID");
            this.Jmeno = rd.GetString("Jmeno");
            this.Osloveni = rd.GetString("Osloveni");
            this.Prijmeni = rd.GetString("Prijmeni");
            this.SubjektID = rd.GetInt32("SubjektID");
            this.TitulPred = rd.GetString("TitulPred");
            this.TitulZa = rd.GetString("TitulZa");

            // Runs after every column is read, so any follow-up work sees the fully loaded values.
            this.ReadFromFinish();
        }
        /// <summary>
        /// Set value from table column.
        /// Declared in ADataObject.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            // Unknown column names fall through the switch and are ignored, with no error.
            switch(strName)
            {
                case "CisloCestovnihoDokladu": this.CisloCestovnihoDokladu = objValue as String; break;
                // Values coming from the data layer are parsed with the en-US culture, while
                // import values below use cs-CZ; the two paths must not be swapped, or day and
                // month can be read the other way round.
                case "DatumNarozeni": this.DatumNarozeni = objValue.ToDateTimeOrDefault(FentaNex.Sys.Globalization.Culture.enUS); break;
                case "DruheJmeno": this.DruheJmeno = objValue as String; break;
                // A value that cannot be turned into an int becomes the default, so a bad key
                // silently reads as 0 instead of failing.
                case "ID": this.ID = objValue.ToIntOrDefault(); break;
                case "Jmeno": this.Jmeno = objValue as String; break;
                case "Osloveni": this.Osloveni = objValue as String; break;
                case "Prijmeni": this.Prijmeni = objValue as String; break;
                case "SubjektID": this.SubjektID = objValue.ToIntOrDefault(); break;
                case "TitulPred": this.TitulPred = objValue as String; break;
                case "TitulZa": this.TitulZa = objValue as String; break;
            }
        }

        /// <summary>
        /// Uloží do dict. 
        /// Pokud je bSaveID = true, uloží i id
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["CisloCestovnihoDokladu"] = this.CisloCestovnihoDokladu;
            dict["DatumNarozeni"] = this.DatumNarozeni;
            dict["DruheJmeno"] = this.DruheJmeno;
            dict["Jmeno"] = this.Jmeno;
            dict["Osloveni"] = this.Osloveni;
            dict["Prijmeni"] = this.Prijmeni;
            // A SubjektID of 0 is stored as null rather than 0, so an unlinked person does not
            // point at a nonexistent subject row.
            dict["SubjektID"] = this.SubjektID.NullifyZero(true);
            dict["TitulPred"] = this.TitulPred;
            dict["TitulZa"] = this.TitulZa;

            // The key is written only on request, so inserts can leave ID to the database while
            // updates can include it.
            if (bSaveID) dict["ID"] = this.ID;
        }

        /// <summary>
        /// Writes fields in the same order as SqlToTextBuilderHeader so each value lands under its
        /// own heading.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddString(rd["CisloCestovnihoDokladu"], sb);
            Utils.AddDateTime(rd["DatumNarozeni"], sb);
            Utils.AddString(rd["DruheJmeno"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Jmeno"], sb);
            Utils.AddString(rd["Osloveni"], sb);
            Utils.AddString(rd["Prijmeni"], sb);
            Utils.AddInt(rd["SubjektID"], sb);
            Utils.AddString(rd["TitulPred"], sb);
            Utils.AddString(rd["TitulZa"], sb);
        }

        /// <summary>
        /// Nastavi atribut podle exportu.
        /// </summary>		
        public override void SetImportValue(string strName, string strValue)
        {
            switch(strName)
            {
                case "CisloCestovnihoDokladu": this.CisloCestovnihoDokladu = strValue.ToStringFromExport(); break;
                // Export files carry dates in cs-CZ format, so an import of 03.04.1980 yields 3
                // April, not 4 March.
                case "DatumNarozeni": this.DatumNarozeni = strValue.ToDateTimeOrDefault(FentaNex.Sys.Globalization.Culture.csCZ); break;
                case "DruheJmeno": this.DruheJmeno = strValue.ToStringFromExport(); break;
                case "ID": this.ID = strValue.ToIntOrDefault(); break;
                case "Jmeno": this.Jmeno = strValue.ToStringFromExport(); break;
                case "Osloveni": this.Osloveni = strValue.ToStringFromExport(); break;
                case "Prijmeni": this.Prijmeni = strValue.ToStringFromExport(); break;
                case "SubjektID": this.SubjektID = strValue.ToIntOrDefault(); break;
                case "TitulPred": this.TitulPred = strValue.ToStringFromExport(); break;
                case "TitulZa": this.TitulZa = strValue.ToStringFromExport(); break;
            }
        }

        /// <summary>
        /// Jména sloupců z databázové tabulky. Určuje pořadí parametrů v konstruktoru.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[]{
			"CisloCestovnihoDokladu",
			"DatumNarozeni",
			"DruheJmeno",
			"ID",
			"Jmeno",
			"Osloveni",
			"Prijmeni",
			"SubjektID",
			"TitulPred",
			"TitulZa"
		};



        /// <summary>
        /// Jména sloupců z databázové tabulky. 
        /// </summary>
        public override string[] DataMemberNames { get => DATA_MEMBER_NAMES; }


        //-----------------------------------------------------------
        // propeties

        /// <summary>
        /// Číslo cestovního pasu osoby.
        /// Maximální délka řetězce je 20 znaků.
        /// </summary>
        public const int CisloCestovnihoDokladu_MaxLength = 20;

        /// <summary>
        /// Číslo cestovního pasu osoby.
        /// Maximální délka řetězce je 20 znaků.
        /// </summary>
        protected string _strCisloCestovnihoDokladu;
        virtual public string CisloCestovnihoDokladu
        {
            get
            {
                return this._strCisloCestovnihoDokladu;
            }
            set
            {
                // The length check runs before the field is set, so an over-long value never gets
                // stored; the same pattern guards every string property below.
                Utils__.CheckLength(value, nameof(CisloCestovnihoDokladu), CisloCestovnihoDokladu_MaxLength);
                this._strCisloCestovnihoDokladu = value;
            }
        }
        /// <summary>
        /// Datum narození
        /// </summary>
        virtual public DateTime DatumNarozeni { get; set; }
        /// <summary>
        /// Druhé jméno osoby.
        /// Maximální délka řetězce je 150 znaků.
        /// </summary>
        public const int DruheJmeno_MaxLength = 150;

        /// <summary>
        /// Druhé jméno osoby.
        /// Maximální délka řetězce je 150 znaků.
        /// </summary>
        protected string _strDruheJmeno;
        virtual public string DruheJmeno
        {
            get
            {
                return this._strDruheJmeno;
            }
            set
            {
                Utils__.CheckLength(value, nameof(DruheJmeno), DruheJmeno_MaxLength);
                this._strDruheJmeno = value;
            }
        }
        /// <summary>
        /// Křestní jméno kontaktní osoby.
        /// Maximální délka řetězce je 150 znaků.
        /// </summary>
        public const int Jmeno_MaxLength = 150;

        /// <summary>
        /// Křestní jméno kontaktní osoby.
        /// Maximální délka řetězce je 150 znaků.
        /// </summary>
        protected string _strJmeno;
        virtual public string Jmeno
        {
            get
            {
                return this._strJmeno;
            }
            set
            {
                Utils__.CheckLength(value, nameof(Jmeno), Jmeno_MaxLength);
                this._strJmeno = value;
            }
        }
        /// <summary>
        /// Oslovení osoby k pozdravu (mužský, ženský tvar).
        /// Maximální délka řetězce je 20 znaků.
        /// </summary>
        public const int Osloveni_MaxLength = 20;

        /// <summary>
        /// Oslovení osoby k pozdravu (mužský, ženský tvar).
        /// Maximální délka řetězce je 20 znaků.
        /// </summary>
        protected string _strOsloveni;
        virtual public string Osloveni
        {
            get
            {
                return this._strOsloveni;
            }
            set
            {
                Utils__.CheckLength(value, nameof(Osloveni), Osloveni_MaxLength);
                this._strOsloveni = value;
            }
        }
        /// <summary>
        /// Příjmení kontaktní osoby.
        /// Maximální délka řetězce je 150 znaků.
        /// </summary>
        public const int Prijmeni_MaxLength = 150;

        /// <summary>
        /// Příjmení kontaktní osoby.
        /// Maximální délka řetězce je 150 znaků.
        /// </summary>
        protected string _strPrijmeni;
        virtual public string Prijmeni
        {
            get
            {
                return this._strPrijmeni;
            }
            set
            {
                Utils__.CheckLength(value, nameof(Prijmeni), Prijmeni_MaxLength);
                this._strPrijmeni = value;
            }
        }
        /// <summary>
        /// Primární klíč subjektu - odesílatele shipmentu.
        /// </summary>
        virtual public int SubjektID { get; set; }
        /// <summary>
        /// Titul před jménem osoby
        /// Maximální délka řetězce je 20 znaků.
        /// </summary>
        public const int TitulPred_MaxLength = 20;

        /// <summary>
        /// Titul před jménem osoby
        /// Maximální délka řetězce je 20 znaků.
        /// </summary>
        protected string _strTitulPred;
        virtual public string TitulPred
        {
            get
            {
                return this._strTitulPred;
            }
            set
            {
                Utils__.CheckLength(value, nameof(TitulPred), TitulPred_MaxLength);
                this._strTitulPred = value;
            }
        }
        /// <summary>
        /// Titul za jménem osobv.
        /// Maximální délka řetězce je 20 znaků.
        /// </summary>
        public const int TitulZa_MaxLength = 20;

        /// <summary>
        /// Titul za jménem osobv.
        /// Maximální délka řetězce je 20 znaků.
        /// </summary>
        protected string _strTitulZa;
        virtual public string TitulZa
        {
            get
            {
                return this._strTitulZa;
            }
            set
            {
                Utils__.CheckLength(value, nameof(TitulZa), TitulZa_MaxLength);
                this._strTitulZa = value;
            }
        }
        virtual public Subjekt Subjekt
        {
            // Each read queries the data source again; code that reads Subjekt several times in a
            // row issues one select per read.
            get { return this.DataSource.SelectByID<Subjekt>(this.SubjektID); }
            // Assigning null unlinks the subject by setting the key to 0.
            set { this.SubjektID = (value?.ID) ?? 0; }
        }
        //-----------------------------------------------------------
        // kids

        /// <summary>
        /// All kids of class HotelRezervace which have ObjednavatelID pointing to this object.
        /// This property won't work in newly created object (no reference from database).
        /// </summary>		
        virtual public HotelRezervace[] Kids_HotelRezervace
        {
            // A new object has ID 0 and no rows can reference it yet, so an empty array is
            // returned without a query; the same applies to every Kids_ property below.
            get { return (this.ID > 0) ? this.DataSource.SelectWhereArray<HotelRezervace, int>("ObjednavatelID", this.ID, (a) => a.ObjednavatelID) : new HotelRezervace[] { }; }
        }

        /// <summary>
        /// All kids of class CKRezervaceCestujici which have OsobaID pointing to this object.
        /// This property won't work in newly created object (no reference from database).
        /// </summary>		
        virtual public CKRezervaceCestujici[] Kids_CKRezervaceCestujici
        {
            get { return (this.ID > 0) ? this.DataSource.SelectWhereArray<CKRezervaceCestujici, int>("OsobaID", this.ID, (a) => a.OsobaID) : new CKRezervaceCestujici[] { }; }
        }

        /// <summary>
        /// All kids of class Rezervace which have ObjednavatelID pointing to this object.
        /// This property won't work in newly created object (no reference from database).
        /// </summary>		
        virtual public Rezervace[] Kids_Rezervace
        {
            get { return (this.ID > 0) ? this.DataSource.SelectWhereArray<Rezervace, int>("ObjednavatelID", this.ID, (a) => a.ObjednavatelID) : new Rezervace[] { }; }
        }

        /// <summary>
        /// All kids of class CKZakaznik which have OsobaID pointing to this object.
        /// This property won't work in newly created object (no reference from database).
        /// </summary>		
        virtual public CKZakaznik[] Kids_CKZakaznici
        {
            get { return (this.ID > 0) ? this.DataSource.SelectWhereArray<CKZakaznik, int>("OsobaID", this.ID, (a) => a.OsobaID) : new CKZakaznik[] { }; }
        }

        /// <summary>
        /// All kids of class FirmaKontaktniOsoba which have OsobaID pointing to this object.
        /// This property won't work in newly created object (no reference from database).
        /// </summary>		
        virtual public FirmaKontaktniOsoba[] Kids_FirmyKontaktniOsoby
        {
            get { return (this.ID > 0) ? this.DataSource.SelectWhereArray<FirmaKontaktniOsoba, int>("OsobaID", this.ID, (a) => a.OsobaID) : new FirmaKontaktniOsoba[] { }; }
        }

        /// <summary>
        /// If this object contains empty values.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            // ID is left out on purpose, so a stored row with only a key and no data still counts
            // as empty.
            get { return this.CisloCestovnihoDokladu.IsEmpty() && this.DatumNarozeni.IsEmpty() && this.DruheJmeno.IsEmpty() && this.Jmeno.IsEmpty() && this.Osloveni.IsEmpty() && this.Prijmeni.IsEmpty() && this.SubjektID.IsEmpty() && this.TitulPred.IsEmpty() && this.TitulZa.IsEmpty(); }
        }

        /// <summary>
        /// Copies this dataobject.
        /// </summary>
        public override void CopyTo(Osoba a)
        {
            // The base state is copied first and the fields after, so the field values here win
            // over anything CopyToEx sets.
            this.CopyToEx(a);

            a.CisloCestovnihoDokladu = this.CisloCestovnihoDokladu;
            a.DatumNarozeni = this.DatumNarozeni;
            a.DruheJmeno = this.DruheJmeno;
            a.ID = this.ID;
            a.Jmeno = this.Jmeno;
            a.Osloveni = this.Osloveni;
            a.Prijmeni = this.Prijmeni;
            a.SubjektID = this.SubjektID;
            a.TitulPred = this.TitulPred;
            a.TitulZa = this.TitulZa;
        }

        /// <summary>
        /// Compares this dataobject.
        /// </summary>
        public override bool Equals(Osoba b)
        {
            return EqualsDataEx(b);
        }

        /// <summary>
        /// ID and SubjektID are compared here, so two persons with equal names and dates but
        /// different keys are not equal; EqualsEx runs first so base state mismatches short-circuit
        /// the field checks.
        /// </summary>
        public override bool EqualsDataEx(Osoba b)
        {
            if (b == null) return false;
            else if (!this.EqualsEx(b)) return false;
            else if (!this.CisloCestovnihoDokladu.EqualsNotNull(b.CisloCestovnihoDokladu)) return false;
            else if (!this.DatumNarozeni.Equals(b.DatumNarozeni)) return false;
            else if (!this.DruheJmeno.EqualsNotNull(b.DruheJmeno)) return false;
            else if (!this.ID.Equals(b.ID)) return false;
            else if (!this.Jmeno.EqualsNotNull(b.Jmeno)) return false;
            else if (!this.Osloveni.EqualsNotNull(b.Osloveni)) return false;
            else if (!this.Prijmeni.EqualsNotNull(b.Prijmeni)) return false;
            else if (!this.SubjektID.Equals(b.SubjektID)) return false;
            else if (!this.TitulPred.EqualsNotNull(b.TitulPred)) return false;
            else if (!this.TitulZa.EqualsNotNull(b.TitulZa)) return false;
            else return true;
        }

        /// <summary>
        /// Jméno a Příjmení
        /// </summary>
        public string JmenoAPrijmeni
        {
            get
            {
                string x = "";
                // The space is added only when both parts are present, so "Jan" alone gives "Jan"
                // with no trailing space.
                if (Ut.Text.IsNotEmpty(this.Jmeno) && Ut.Text.IsNotEmpty(this.Prijmeni)) x = " ";
                return this.Jmeno + x + this.Prijmeni;
            }
        }

        /// <summary>
        /// Příjmení a Jméno
        /// </summary>
        public string PrijmeniAJmeno
        {
            get
            {
                string x = "";
                if (Ut.Text.IsNotEmpty(this.Prijmeni) && Ut.Text.IsNotEmpty(this.Jmeno)) x = " ";
                return this.Prijmeni + x + this.Jmeno;
            }
        }

        /// <summary>
        /// Obec (z přiřazeného subjektu)
        /// </summary>
        public string Obec
        {
            get
            {
                // SubjektID 0 means no linked subject, so null is returned without a lookup; each
                // address property below follows the same rule and triggers its own select when
                // linked.
                if (this.SubjektID != 0) return this.Subjekt.Obec;
                else return null;
            }
        }

        /// <summary>
        /// Ulice (z přiřazeného subjektu)
        /// </summary>
        public string Ulice
        {
            get
            {
                if (this.SubjektID != 0) return this.Subjekt.Ulice;
                else return null;
            }
        }

        /// <summary>
        /// Ulice a Čp jako jeden string (z přiřazeného subjektu)
        /// </summary>
        public string UliceACP
        {
            get
            {
                if (this.SubjektID != 0) return this.Subjekt.UliceACP;
                else return null;
            }
        }

        /// <summary>
        /// PSČ (z přiřazeného subjektu)
        /// </summary>
        public string PSC
        {
            get
            {
                if (this.SubjektID != 0) return this.Subjekt.PSC;
                else return null;
            }
        }

        /// <summary>
        /// Čp. (z přiřazeného subjektu)
        /// </summary>
        public string CisloPopisne
        {
            get
            {
                if (this.SubjektID != 0) return this.Subjekt.CisloPopisne;
                else return null;
            }
        }

        /// <summary>
        /// CelaAdresa (z přiřazeného subjektu)
        /// </summary>
        public string CelaAdresa
        {
            get
            {
                if (this.SubjektID != 0) return this.Subjekt.CelaAdresa;
                else return null;
            }
        }

        /// <summary>
        /// CelaIdentifikace = Jmeno, Prijmeni, Adresa, Datum narození
        /// </summary>
        public string CelaIdentifikace
        {
            get
            {
                string x = this.PrijmeniAJmeno;

                string s = this.CelaAdresa;
                if (Ut.Text.IsNotEmpty(s))
                {
                    // Parts are joined with ", ", for example "Novák Jan, Hlavní 1, Praha, nar.
                    // …".
                    x += ", " + s;
                }

                // DateTime.MinValue stands for an unknown birth date, so it is left out of the
                // text; the date uses the current culture's default format, time part included.
                if(this.DatumNarozeni != DateTime.MinValue)
                {
                    x += ", nar. " + this.DatumNarozeni.ToString();
                }

                return x;
            }
        }


        /// <summary>
        /// Telefon (z přiřazeného subjektu)
        /// </summary>
        public string Telefon
        {
            get
            {
                if (this.SubjektID != 0) return this.Subjekt.Telefon;
                else return null;
            }
        }

        /// <summary>
        /// Fax (z přiřazeného subjektu)
        /// </summary>
        public string Fax
        {
            get
            {
                if (this.SubjektID != 0) return this.Subjekt.Fax;
                else return null;
            }
        }

        /// <summary>
        /// Email (z přiřazeného subjektu)
        /// </summary>
        public string Email
        {
            get
            {
                if (this.SubjektID != 0) return this.Subjekt.Email;
                else return null;
            }
        }

        /// <summary>
        /// Returns null when no subject exists for the account; otherwise the result follows
        /// FindBySubjekt, including its exception on duplicate links.
        /// </summary>
        public static Osoba FindByLoginAccount(LoginAccount account)
        {
            var et = Subjekt.FindByLoginAccount(account);
            if (et == null) return null;

            return FindBySubjekt(et);
        }

        /// <summary>
        /// Returns null when no person points at the subject, and throws when more than one does;
        /// the code treats the Osoba-to-Subjekt link as at most one to one.
        /// </summary>
        public static Osoba FindBySubjekt(Subjekt subjekt)
        {
            // The lookup runs against the subject's own data source, so the result lives in the
            // same source as the subject passed in.
            var arr = subjekt.DataSource.SelectWhereArray<Osoba, int>("SubjektID", subjekt.ID, (et) => et.SubjektID);

            switch (arr.Length)
            {
                case 0: return null;
                case 1: return arr[0];
                default: throw new Exception("Chyba dat: SubjektID = " + subjekt.ID.ToString());
            }
        }

        /// <summary>
        /// Column order here must match the order of the AddRow values below; the trailing object
        /// column holds the Osoba itself for the row.
        /// </summary>
        public static void FillDataGridView(DataGridView dataGrid, Osoba[] arrData)
        {
            // Columns are defined only between EnterDesignMode and FinishDesignMode, and rows are
            // added only afterwards.
            dataGrid.EnterDesignMode();
            dataGrid.AddTextColumn("Příjmení", 120);
            dataGrid.AddTextColumn("Jméno", 120);
            dataGrid.AddTextColumn("Ulice a č.p.", 120);
            dataGrid.AddTextColumn("Obec", 120);
            dataGrid.AddTextColumn("PSČ", 80);
            dataGrid.AddDateTimeColumn("Narozen", 80);
            dataGrid.AddObjectColumn(typeof(Osoba));
            dataGrid.FinishDesignMode();

            foreach (var a in arrData)
            {
                dataGrid.AddRow(
                    a.Prijmeni,
                    a.Jmeno,
                    a.UliceACP,
                    a.Obec,
                    a.PSC,
                    a.DatumNarozeni,
                    a);
            }
        }

        public static GridFormatter GridFormat
        {
            get
            {
                var gf = new GridFormatter();

                gf.AddColumnFormatter("Jmeno", "Jméno", typeof(System.Windows.Forms.DataGridTextBoxColumn), 120);
                gf.AddColumnFormatter("Prijmeni", "Příjmení", typeof(System.Windows.Forms.DataGridTextBoxColumn), 120);
                gf.AddColumnFormatter("UliceACP", "Ulice a č.p.", typeof(System.Windows.Forms.DataGridTextBoxColumn), 110);
                gf.AddColumnFormatter("Obec", "Obec", typeof(System.Windows.Forms.DataGridTextBoxColumn), 110);
                gf.AddColumnFormatter("PSC", "PSČ", typeof(System.Windows.Forms.DataGridTextBoxColumn), 80);
                gf.AddColumnFormatter("DatumNarozeni", "Narozen", typeof(System.Windows.Forms.DataGridTextBoxColumn), 70);

                return gf;
            }
        }

        /// <summary>
        /// Vrací textovou informaci o tom, proč tento objekt musí být serializován do filestreamu
        /// (property FullDataBlueprint neobsahuje data pro sync pro tento objekt)
        /// </summary>
        public string SerializationNeededReason
        {
            get
            {
                // A non-empty person always needs serialization; an empty one returns null,
                // meaning no reason.
                if (!this.IsEmpty) return $"Osoba: !IsEmpty";
                return null;
            }
        }

        //-----------------------------------------------------------
        // methods

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Osoba(IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Smaže objekt. 
        /// </summary>
        public override void Delete()
        {
            // Read the linked subject before the row is deleted, because after DeleteRaw this
            // object no longer resolves it; the subject is then deleted too, so an Osoba owns its
            // Subjekt and removing the person also removes the address record.
            Subjekt et = this.Subjekt;

            Debug.WriteLine(String.Format("Deleting {0} of ID {1}", this.GetType().Name, this.ID));

            // The person row goes first and the subject second, so a person row is never left
            // pointing at a subject that has already been removed.
            this.DataSource.DeleteRaw(this);

            if (et != null)
                et.Delete();
        }

        //-----------------------------------------------------------
        // own

        /// <summary>
        /// Uloží data do Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Osoba_Data.
        /// </summary>  
        public I_Osoba_Data SaveToData()
        {
            // Zero keys, empty strings and a zero date go to the service as null, so absent values
            // are sent as missing rather than as 0 or "".
            var data = this.DataSource.CF.Cms.VisitorStatusServices.NewOsoba(
                this.SubjektID.NullifyZero(true),
                this.Jmeno.NullifyEmpty(true),
                this.Prijmeni.NullifyEmpty(true),
                this.DruheJmeno.NullifyEmpty(true),
                this.DatumNarozeni.NullifyZero(true),
                this.CisloCestovnihoDokladu.NullifyEmpty(true),
                this.TitulPred.NullifyEmpty(true),
                this.TitulZa.NullifyEmpty(true),
                this.Osloveni.NullifyEmpty(true)
                );

            return data;
        }

        /// <summary>
        /// Vytváří instanci třídy podle Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Osoba_Data.
        /// Pokud je src == null, pak vrací null.
        /// </summary>
        public static Osoba CreateFromData(I_Osoba_Data src, IDataManager dataSource)
        {
            // A null source gives null rather than an empty person.
            if (src == null) return null;

            // ID is not copied, so the result is a new unsaved object; missing SubjektID and
            // DatumNarozeni become 0 and DateTime.MinValue, which the rest of the class reads as
            // unset. The string setters still enforce their length limits and throw on over-long
            // service data.
            var obj = new Osoba(dataSource)
            {
                SubjektID = src.SubjektID.GetValueOrDefault(),
                Jmeno = src.Jmeno,
                Prijmeni = src.Prijmeni,
                DruheJmeno = src.DruheJmeno,
                DatumNarozeni = src.DatumNarozeni.GetValueOrDefault(),
                CisloCestovnihoDokladu = src.CisloCestovnihoDokladu,
                TitulPred = src.TitulPred,
                TitulZa = src.TitulZa,
                Osloveni = src.Osloveni
            };

            return obj;
        }
    }
}
