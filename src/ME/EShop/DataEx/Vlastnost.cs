/*
 * Maps one row of the Vlastnosti table to an object and back, through a SqlDataReader, a
 * name/value dictionary, a semicolon-separated text export and a by-name import setter. Properties
 * like Jednotka, Typ and Velicina only store an ID, and each read queries DataSource again, as
 * does every Kids_ child collection. On top of that it orders values by the line list in
 * PreferovaneRazeniHodnot, finds or creates Hodnota and HodnotaVyctova rows, keeps per-language
 * names in VlastnostLangSpec rows and checks values against TypVlastnosti. Insert rejects a
 * duplicate Nazev. Update first runs CheckBeforeUpdate, which builds HodnotaVyctova rows when the
 * type becomes enumerated. Delete refuses while product types use the row, and otherwise removes
 * dependent rows first.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Vlastnost produktu s typem, jednotkou a veličinou.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DebugText}")]
    public class Vlastnost : BaseDataObjectEx<Vlastnost>, IVlastnostLangSpecData, IComboMasterLang<Vlastnost>
    {
        /// <summary>
        /// Table name returned by DBTableName and used for every SQL mapping in this class.
        /// </summary>
        public const string TABLE_NAME = "Vlastnosti";

        #region připojení přes SQL odkaz
        public override string DBTableName { get { return TABLE_NAME; } }

        /// <summary>
        /// Reads all eleven columns by name from the reader's current row, so the reader must
        /// already be positioned on a row. ReadFromFinish is called only after every field, ID
        /// included, has been assigned.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            ExternalSourceIdent = rd.GetString("ExternalSourceIdent");
            ID = rd.GetInt32("ID");
            JeCenovaPolozka = rd.GetBool("JeCenovaPolozka");
            JednotkaID = rd.GetInt32("JednotkaID");
            Nazev = rd.GetString("Nazev");
            Nezobrazovat = rd.GetBool("Nezobrazovat");
            NoDefaultLanguageVersion = rd.GetBool("NoDefaultLanguageVersion");
            PouzitObrazekZVerzeProduktu = rd.GetBool("PouzitObrazekZVerzeProduktu");
            PreferovaneRazeniHodnot = rd.GetString("PreferovaneRazeniHodnot");
            TypID = rd.GetInt32("TypID");
            VelicinaID = rd.GetInt32("VelicinaID");
            ReadFromFinish();
        }

        /// <summary>
        /// Sets one column by name. The switch has no default, so an unknown name is ignored
        /// silently. String columns use "as string", so a non-string value becomes null. Int and
        /// bool columns are converted with 0 or false passed as the default.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ExternalSourceIdent":
                    // Goes through the property setter, so the 250-character CheckLength also
                    // applies here.
                    ExternalSourceIdent = objValue as string;
                    break;
                case "ID":
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "JeCenovaPolozka":
                    JeCenovaPolozka = objValue.ToBoolOrDefault(false);
                    break;
                case "JednotkaID":
                    JednotkaID = objValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    Nazev = objValue as string;
                    break;
                case "Nezobrazovat":
                    Nezobrazovat = objValue.ToBoolOrDefault(false);
                    break;
                case "NoDefaultLanguageVersion":
                    NoDefaultLanguageVersion = objValue.ToBoolOrDefault(false);
                    break;
                case "PouzitObrazekZVerzeProduktu":
                    PouzitObrazekZVerzeProduktu = objValue.ToBoolOrDefault(false);
                    break;
                case "PreferovaneRazeniHodnot":
                    PreferovaneRazeniHodnot = objValue as string;
                    break;
                case "TypID":
                    TypID = objValue.ToIntOrDefault(0);
                    break;
                case "VelicinaID":
                    VelicinaID = objValue.ToIntOrDefault(0);
                    break;
            }
        }

        /// <summary>
        /// Fills dict with the column values for a write. Only the three foreign-key columns pass
        /// through NullifyZero; ID and the flags are stored as they are.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["ExternalSourceIdent"] = ExternalSourceIdent; //hodnota: string: nvarchar(250)
            dict["JeCenovaPolozka"] = JeCenovaPolozka; //hodnota: bool: bit
            dict["JednotkaID"] = JednotkaID.NullifyZero(); //hodnota: int: int
            dict["Nazev"] = Nazev; //hodnota: string: nvarchar(250)
            dict["Nezobrazovat"] = Nezobrazovat; //hodnota: bool: bit
            dict["NoDefaultLanguageVersion"] = NoDefaultLanguageVersion; //hodnota: bool: bit
            dict["PouzitObrazekZVerzeProduktu"] = PouzitObrazekZVerzeProduktu; //hodnota: bool: bit
            dict["PreferovaneRazeniHodnot"] = PreferovaneRazeniHodnot; //hodnota: string: nvarchar(max)
            dict["TypID"] = TypID.NullifyZero(); //hodnota: int: int
            dict["VelicinaID"] = VelicinaID.NullifyZero(); //hodnota: int: int
            // With bSaveID false the dictionary holds only the ten other columns, and ID is left
            // out.
            if (bSaveID) dict["ID"] = ID; //hodnota: int: int
        }
        #endregion

        #region export
        /// <summary>
        /// Column order here must match the order of the Utils.Add calls in SqlToTextBuilder. The
        /// names must match the cases in SetImportValue, which parses the same columns back.
        /// </summary>
        public const string SqlToTextBuilderHeader = "ExternalSourceIdent;ID;JeCenovaPolozka;JednotkaID;Nazev;Nezobrazovat;NoDefaultLanguageVersion;PouzitObrazekZVerzeProduktu;PreferovaneRazeniHodnot;TypID;VelicinaID";
        /// <summary>
        /// Writes the reader's current row into sb as one export line, using the raw reader values
        /// in header order. Only the type of each Add call distinguishes string, int and bit
        /// columns.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
        {
            Utils.AddString(rd["ExternalSourceIdent"], sb); //: nvarchar(250)
            Utils.AddInt(rd["ID"], sb); //: int
            Utils.AddBool(rd["JeCenovaPolozka"], sb); //: bit
            Utils.AddInt(rd["JednotkaID"], sb); //: int
            Utils.AddString(rd["Nazev"], sb); //: nvarchar(250)
            Utils.AddBool(rd["Nezobrazovat"], sb); //: bit
            Utils.AddBool(rd["NoDefaultLanguageVersion"], sb); //: bit
            Utils.AddBool(rd["PouzitObrazekZVerzeProduktu"], sb); //: bit
            Utils.AddString(rd["PreferovaneRazeniHodnot"], sb); //: nvarchar(max)
            Utils.AddInt(rd["TypID"], sb); //: int
            Utils.AddInt(rd["VelicinaID"], sb); //: int
        }

        /// <summary>
        /// Import counterpart of SqlToTextBuilder for one field. String columns are unescaped with
        /// Utils.ToStringFromExport, numbers and flags fall back to 0 or false, and unknown field
        /// names are ignored.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        { // název pole je shodný jako u SqlToTextBuilderHeader
            switch (strName)
            {
                case "ExternalSourceIdent":
                    ExternalSourceIdent = Utils.ToStringFromExport(strValue);
                    break;
                case "ID":
                    ID = strValue.ToIntOrDefault(0);
                    break;
                case "JeCenovaPolozka":
                    JeCenovaPolozka = strValue.ToBoolOrDefault(false);
                    break;
                case "JednotkaID":
                    JednotkaID = strValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    Nazev = Utils.ToStringFromExport(strValue);
                    break;
                case "Nezobrazovat":
                    Nezobrazovat = strValue.ToBoolOrDefault(false);
                    break;
                case "NoDefaultLanguageVersion":
                    NoDefaultLanguageVersion = strValue.ToBoolOrDefault(false);
                    break;
                case "PouzitObrazekZVerzeProduktu":
                    PouzitObrazekZVerzeProduktu = strValue.ToBoolOrDefault(false);
                    break;
                case "PreferovaneRazeniHodnot":
                    PreferovaneRazeniHodnot = Utils.ToStringFromExport(strValue);
                    break;
                case "TypID":
                    TypID = strValue.ToIntOrDefault(0);
                    break;
                case "VelicinaID":
                    VelicinaID = strValue.ToIntOrDefault(0);
                    break;
            }
        }
        #endregion

        #region datové položky
        #region property
        /// <summary>
        /// The same eleven column names as SqlToTextBuilderHeader, returned through
        /// DataMemberNames.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[] { "ExternalSourceIdent", "ID", "JeCenovaPolozka", "JednotkaID", "Nazev", "Nezobrazovat", "NoDefaultLanguageVersion", "PouzitObrazekZVerzeProduktu", "PreferovaneRazeniHodnot", "TypID", "VelicinaID" };

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        /// <summary>
        /// Backing field of ExternalSourceIdent. Assigning it directly skips the length check in
        /// the property setter.
        /// </summary>
        protected string _strExternalSourceIdent;
        /// <summary>
        /// hodnota: string: nvarchar(250)
        /// </summary>
        public const int ExternalSourceIdent_MaxLength = 250;
        /// <summary>
        /// hodnota: string: nvarchar(250)
        /// </summary>
        public virtual string ExternalSourceIdent
        {
            // CheckLength runs before the assignment. If it throws, the previous value stays in
            // place.
            set
            {
                Utils__.CheckLength(value, "ExternalSourceIdent", Vlastnost.ExternalSourceIdent_MaxLength);
                _strExternalSourceIdent = value;
                
            }
            get { return _strExternalSourceIdent; }
        }
        /// <summary>
        /// hodnota: bool: bit
        /// </summary>
        public virtual bool JeCenovaPolozka { get; set; }
        /// <summary>
        /// hodnota: int: int
        /// </summary>
        public virtual int JednotkaID { get; set; }
        /// <summary>
        /// hodnota: string: nvarchar(250)
        /// </summary>
        public const int Nazev_MaxLength = 250;
        protected string _strNazev;
        /// <summary>
        /// hodnota: string: nvarchar(250)
        /// </summary>
        public virtual string Nazev
        {
            // Same pattern as ExternalSourceIdent: the length is checked first and stored only
            // afterwards.
            set
            {
                Utils__.CheckLength(value, "Nazev", Vlastnost.Nazev_MaxLength);
                _strNazev = value;
                
            }
            get { return _strNazev; }
        }
        /// <summary>
        /// hodnota: bool: bit
        /// </summary>
        public virtual bool Nezobrazovat { get; set; }
        /// <summary>
        /// hodnota: bool: bit
        /// </summary>
        public virtual bool NoDefaultLanguageVersion { get; set; }
        /// <summary>
        /// hodnota: bool: bit
        /// </summary>
        public virtual bool PouzitObrazekZVerzeProduktu { get; set; }
        /// <summary>
        /// hodnota: string: nvarchar(max)
        /// </summary>
        public virtual string PreferovaneRazeniHodnot { get; set; }
        /// <summary>
        /// hodnota: int: int
        /// </summary>
        public virtual int TypID { get; set; }
        /// <summary>
        /// hodnota: int: int
        /// </summary>
        public virtual int VelicinaID { get; set; }
        #endregion
        #region objekty

        /// <summary>
        /// The getter runs a fresh SelectByID on JednotkaID at every access, and nothing is cached
        /// here. The setter keeps only the ID, and null becomes 0.
        /// </summary>
        public virtual Jednotka Jednotka
        {
            get { return DataSource.SelectByID<Jednotka>(JednotkaID); }
            set { JednotkaID = value?.ID ?? 0; }
        }

        /// <summary>
        /// Resolves TypID the same way. Most type-dependent members below (JeVyctova, ETyp,
        /// GetSystemType) go through this getter and so query it again each time.
        /// </summary>
        public virtual TypVlastnosti Typ
        {
            get { return DataSource.SelectByID<TypVlastnosti>(TypID); }
            set { TypID = value?.ID ?? 0; }
        }

        /// <summary>
        /// Same lookup pattern for VelicinaID. VelicinaNazev sets it by name through this setter.
        /// </summary>
        public virtual Velicina Velicina
        {
            get { return DataSource.SelectByID<Velicina>(VelicinaID); }
            set { VelicinaID = value?.ID ?? 0; }
        }

        #region slave objects
        /// <summary>
        /// Each Kids_ collection returns a new empty array when ID is not positive, such as on an
        /// unsaved object, without querying. Otherwise it selects the rows whose foreign-key column
        /// equals ID, and it repeats that query on every access.
        /// </summary>
        public virtual InfoVlastnostTypuProduktu[] Kids_InfoVlastnostiTypuProduktu => ID > 0 ? DataSource.SelectWhereArray<InfoVlastnostTypuProduktu, int>("VlastnostID", ID, a => a.VlastnostID) : new InfoVlastnostTypuProduktu[0];
        public virtual Vlastnost1_Hodnota[] Kids_Vlastnosti1_Hodnota => ID > 0 ? DataSource.SelectWhereArray<Vlastnost1_Hodnota, int>("VlastnostID", ID, a => a.VlastnostID) : new Vlastnost1_Hodnota[0];
        public virtual Vlastnost2_Hodnota[] Kids_Vlastnosti2_Hodnota => ID > 0 ? DataSource.SelectWhereArray<Vlastnost2_Hodnota, int>("VlastnostID", ID, a => a.VlastnostID) : new Vlastnost2_Hodnota[0];
        public virtual VlastnostHodnotaUsed[] Kids_VlastnostHodnotaUsed => ID > 0 ? DataSource.SelectWhereArray<VlastnostHodnotaUsed, int>("VlastnostID", ID, a => a.VlastnostID) : new VlastnostHodnotaUsed[0];
        public virtual AutomaticPageVlastnost[] Kids_AutomaticPageVlastnost => ID > 0 ? DataSource.SelectWhereArray<AutomaticPageVlastnost, int>("VlastnostID", ID, a => a.VlastnostID) : new AutomaticPageVlastnost[0];
        /// <summary>
        /// TypProduktu can reference a property in five separate slots (Vlastnost1ID to
        /// Vlastnost5ID), so each slot gets its own collection. GetTypyProduktuVerze picks among
        /// them.
        /// </summary>
        public virtual TypProduktu[] Kids_TypyProduktu_Vlastnost1 => ID > 0 ? DataSource.SelectWhereArray<TypProduktu, int>("Vlastnost1ID", ID, a => a.Vlastnost1ID) : new TypProduktu[0];
        public virtual VlastnostLangSpec[] Kids_VlastnostiLangSpecs => ID > 0 ? DataSource.SelectWhereArray<VlastnostLangSpec, int>("VlastnostID", ID, a => a.VlastnostID) : new VlastnostLangSpec[0];
        public virtual TypProduktu[] Kids_TypyProduktu_Vlastnost2 => ID > 0 ? DataSource.SelectWhereArray<TypProduktu, int>("Vlastnost2ID", ID, a => a.Vlastnost2ID) : new TypProduktu[0];
        public virtual TypProduktu[] Kids_TypyProduktu_Vlastnost3 => ID > 0 ? DataSource.SelectWhereArray<TypProduktu, int>("Vlastnost3ID", ID, a => a.Vlastnost3ID) : new TypProduktu[0];
        public virtual TypProduktu[] Kids_TypyProduktu_Vlastnost4 => ID > 0 ? DataSource.SelectWhereArray<TypProduktu, int>("Vlastnost4ID", ID, a => a.Vlastnost4ID) : new TypProduktu[0];
        public virtual TypProduktu[] Kids_TypyProduktu_Vlastnost5 => ID > 0 ? DataSource.SelectWhereArray<TypProduktu, int>("Vlastnost5ID", ID, a => a.Vlastnost5ID) : new TypProduktu[0];
        public virtual Hodnota[] Kids_Hodnoty => ID > 0 ? DataSource.SelectWhereArray<Hodnota, int>("VlastnostID", ID, a => a.VlastnostID) : new Hodnota[0];
        /// <summary>
        /// Settings rows whose VlastnostHmotnostProDopravuID points at this property.
        /// </summary>
        public virtual NastaveniEshop[] Kids_NastaveniEshop => ID > 0 ? DataSource.SelectWhereArray<NastaveniEshop, int>("VlastnostHmotnostProDopravuID", ID, a => a.VlastnostHmotnostProDopravuID) : new NastaveniEshop[0];
        public virtual TypProduktuParametrVerze[] Kids_TypProduktuParametrVerze => ID > 0 ? DataSource.SelectWhereArray<TypProduktuParametrVerze, int>("VlastnostID", ID, a => a.VlastnostID) : new TypProduktuParametrVerze[0];
        public virtual HodnotaVyctova[] Kids_HodnotyVyctove => ID > 0 ? DataSource.SelectWhereArray<HodnotaVyctova, int>("VlastnostID", ID, a => a.VlastnostID) : new HodnotaVyctova[0];
        public virtual VerzeProduktuParametr[] Kids_VerzeProduktuParametr => ID > 0 ? DataSource.SelectWhereArray<VerzeProduktuParametr, int>("VlastnostID", ID, a => a.VlastnostID) : new VerzeProduktuParametr[0];
        #endregion slave objects
        #endregion objekty
        #endregion datové položky

        #region základní obslužné funkce

        /// <summary>
        /// True only when all ten data columns are empty. ID is not part of the test, so a stored
        /// row with blank values also counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw => ExternalSourceIdent.IsEmpty() && JeCenovaPolozka.IsEmpty() && JednotkaID.IsEmpty() && Nazev.IsEmpty() && Nezobrazovat.IsEmpty() && NoDefaultLanguageVersion.IsEmpty() && PouzitObrazekZVerzeProduktu.IsEmpty() && PreferovaneRazeniHodnot.IsEmpty() && TypID.IsEmpty() && VelicinaID.IsEmpty();

        /// <summary>
        /// Runs CopyToEx first, then overwrites all eleven columns, ID included. String values pass
        /// through the target's setters, so length checks run again there.
        /// </summary>
        public override void CopyTo(Vlastnost a)
        {
            CopyToEx(a);
            a.ExternalSourceIdent = ExternalSourceIdent;
            a.ID = ID;
            a.JeCenovaPolozka = JeCenovaPolozka;
            a.JednotkaID = JednotkaID;
            a.Nazev = Nazev;
            a.Nezobrazovat = Nezobrazovat;
            a.NoDefaultLanguageVersion = NoDefaultLanguageVersion;
            a.PouzitObrazekZVerzeProduktu = PouzitObrazekZVerzeProduktu;
            a.PreferovaneRazeniHodnot = PreferovaneRazeniHodnot;
            a.TypID = TypID;
            a.VelicinaID = VelicinaID;
        }

        /// <summary>
        /// Equality compares the base data through EqualsEx, then each column in turn, and returns
        /// false at the first mismatch. Strings use EqualsNotNull.
        /// </summary>
        public override bool Equals(Vlastnost b) => EqualsDataEx(b);
        public override bool EqualsDataEx(Vlastnost b)
        {
            // A null argument is never equal.
            if (b == null) return false;
            else if (!EqualsEx(b)) return false;
            else if (!FentaNex.Sys.String_Extensions.EqualsNotNull(ExternalSourceIdent, b.ExternalSourceIdent)) return false;
            else if (!(ID == b.ID)) return false;
            else if (!(JeCenovaPolozka == b.JeCenovaPolozka)) return false;
            else if (!(JednotkaID == b.JednotkaID)) return false;
            else if (!FentaNex.Sys.String_Extensions.EqualsNotNull(Nazev, b.Nazev)) return false;
            else if (!(Nezobrazovat == b.Nezobrazovat)) return false;
            else if (!(NoDefaultLanguageVersion == b.NoDefaultLanguageVersion)) return false;
            else if (!(PouzitObrazekZVerzeProduktu == b.PouzitObrazekZVerzeProduktu)) return false;
            else if (!FentaNex.Sys.String_Extensions.EqualsNotNull(PreferovaneRazeniHodnot, b.PreferovaneRazeniHodnot)) return false;
            else if (!(TypID == b.TypID)) return false;
            else if (!(VelicinaID == b.VelicinaID)) return false;

            return true;
        }
        #endregion

        #region čištění
        /// <summary>
        /// Tidies the enumerated values in two passes. First it deletes entries whose Hodnota is
        /// null or empty and that no product uses, and trims HodnotaText on the rest. Then it
        /// merges entries that share a Hodnota into one survivor and moves all references to it.
        /// </summary>
        public void Cisteni()
        {
            // HodnotyVyctove queries DataSource again at the grouping step below, instead of
            // reusing this loop's array.
            foreach (var a in HodnotyVyctove)
            {
                var hod = a.Hodnota;
                // Only null or an exact empty string counts as empty; whitespace does not. An
                // empty entry still used by products is kept and falls through to trimming.
                if (hod == null || hod as string == "")
                {
                    if (a.Produkty.Length == 0)
                    {
                        a.DeleteSmart();
                        continue;
                    }
                }

                // Trimming and UpdateSmart run whenever HodnotaText is non-null, even if the
                // trimmed text is the same.
                if (a.HodnotaText != null)
                {
                    a.HodnotaText = a.HodnotaText.Trim();
                    a.UpdateSmart();
                }
            }

            var arrGroup = HodnotyVyctove.GroupBy(a => a.Hodnota).ToArray();
            foreach (var gr in arrGroup)
            {
                var hod = gr.Key;
                var arrDuplikates = gr.ToArray();
                // A group with one member has nothing to merge.
                if (arrDuplikates.Length <= 1)
                    continue;

                // Ranks candidates by product-type count times 1000 plus product count, highest
                // first. For example, an entry with 1 product type and 3 products scores 1003. One
                // with 0 types and 40 products scores 40, so the first one survives.
                arrDuplikates = arrDuplikates.GetSortDesc(a => a.TypyProduktu.Length * 1000 + a.Produkty.Length).ToArray();
                // The top-ranked entry becomes the merge target. Every other member of the group
                // is folded into it.
                var hv1 = HodnotaVyctova.FromInterface(arrDuplikates[0]);
                for (int n = 1; n < arrDuplikates.Length; n++)
                {
                    var dup = arrDuplikates[n];

                    // References are moved before the delete in four places: version slot 1,
                    // version slot 2, Vlastnost1_Hodnota and Vlastnost2_Hodnota. This way none of
                    // them is left pointing at the removed row.
                    foreach (var verze in dup.Verze1Produktu)
                    {
                        verze.HodnotaVyctova1 = hv1;
                        verze.UpdateSmart();
                    }

                    foreach (var verze in dup.Verze2Produktu)
                    {
                        verze.HodnotaVyctova2 = hv1;
                        verze.UpdateSmart();
                    }

                    foreach (var verze in dup.Kids_Vlastnosti1_Hodnota)
                    {
                        verze.HodnotaVyctova = hv1;
                        verze.UpdateSmart();
                    }

                    foreach (var verze in dup.Kids_Vlastnosti2_Hodnota)
                    {
                        verze.HodnotaVyctova = hv1;
                        verze.UpdateSmart();
                    }

                    // Deletes the duplicate only after all four kinds of reference have been moved
                    // to hv1.
                    dup.DeleteSmart();
                }
            }
        }
        #endregion

        #region číselné i nečíselné typy
        /// <summary>
        /// Načítá všechny hodnoty bez filtrace přidružených objektů, je vhodné použít jen při požadavku na administraci hodnot.
        /// V ostatních případech se použije Status.Hodnoty.Find_Hodnota_ByVlastnost nebo Status.Hodnoty.Find_Hodnota_ByVlastnostTypUsed.
        /// </summary>
        public Hodnota[] Hodnoty => Kids_Hodnoty;

        /// <summary>
        /// Collects the products of every Hodnota that Status finds for this property and nValue.
        /// SelectMany does not remove duplicates, so a product reached through two Hodnota rows
        /// appears twice.
        /// </summary>
        public Produkt[] GetProduktyIntHodnoty(int nValue)
        {
            return DataSource.Status.Find_Hodnota_ByVlastnostAndValue(this, nValue)
                             .SelectMany(h => h.Produkty).ToArray();
        }
        #endregion

        #region značkové (nečíselné) hodnoty
        /// <summary>
        /// Scans the freshly queried Kids_Hodnoty linearly with ME.Ut.Obj.EqualsNoCase. It returns
        /// the first match, or null.
        /// </summary>
        public Hodnota FindHodnotaByValue(object objValue)
        {
            return Kids_Hodnoty.FirstOrDefault(a => ME.Ut.Obj.EqualsNoCase(a.Value, objValue));
        }

        /// <summary>
        /// Find-or-insert. On a miss, a new Hodnota gets VlastnostID = ID, its value is set through
        /// SetValue with TypVlastnosti.Typ, and it is inserted at once.
        /// </summary>
        public Hodnota RegisterHodnotaByValue(object objValue)
        {
            var hod = FindHodnotaByValue(objValue);
            if (hod == null)
            {
                hod = new Hodnota(DataSource) { VlastnostID = ID };
                hod.SetValue(TypVlastnosti.Typ, objValue);
                hod.Insert();
            }

            return hod;
        }
        #endregion

        #region seřazení podle struktury

        #region Str
        /// <summary>
        /// sorts to (first by PreferovaneRazeniHodnot, then by Hodnoty)
        /// </summary>
        public IEnumerable<TYP> SortByPreferovaneRazeniValues<TYP>(IEnumerable<TYP> arrValues)
        {
            // With no ordering configured (empty or whitespace), the input comes out in its
            // original order.
            if (PreferovaneRazeniHodnot.IsEmptyTrim())
            {
                foreach (var a in arrValues)
                    yield return a;
                yield break;
            }

            // listHodnoty tracks the values not yet yielded. dictValues maps each value to all its
            // occurrences. Both enumerate arrValues on the first MoveNext, because the method is
            // lazy.
            var listHodnoty = arrValues.ToList();
            var dictValues = arrValues.ToMultiDictionary(a => a);
            // The ordering rule is one preferred value per line, with each line trimmed.
            var arrPreferovaneHodnoty = PreferovaneRazeniHodnot.SplitToLinesTrim().ToArray(); // očištěné
            // Only a string TYP gets usable preferred values. For any other TYP the array is
            // empty, so everything comes out in input order from listHodnoty.
            var arrPreferovaneValues = GetPrefValues<TYP>(arrPreferovaneHodnoty);
            foreach (var preferovanyValue in arrPreferovaneValues)
            {
                // Example: with lines "M" and "S" and input [S, L, M], this loop yields M and then
                // S, and the tail loop yields L. A key with no occurrences gives null and is
                // skipped.
                var arrHodThis = dictValues[preferovanyValue];
                if (arrHodThis != null)
                {
                    foreach (var val in arrHodThis)
                    {
                        yield return val;
                        listHodnoty.Remove(val);
                    }
                }
            }

            // případné nezařazené
            foreach (var val in listHodnoty)
                yield return val;
        }

        /// <summary>
        /// Casts the lines only when TYP is string, because other types cannot be matched against
        /// raw text here.
        /// </summary>
        private TYP[] GetPrefValues<TYP>(string[] arrPreferovaneHodnoty)
        {
            if (typeof(TYP) == typeof(string))
                return arrPreferovaneHodnoty.Cast<TYP>().ToArray();
            return new TYP[0];
        }
        #endregion Str

        /// <summary>
        /// Same ordering for value objects. Each object is keyed by GetValueLangToString, so
        /// matching uses the current language's text against the trimmed lines.
        /// </summary>
        public IEnumerable<IHodnotaCommon> SortByPreferovaneRazeniHodnot(IEnumerable<IHodnotaCommon> arrHodnoty)
        {
            if (PreferovaneRazeniHodnot.IsEmptyTrim())
            {
                foreach (var a in arrHodnoty)
                    yield return a;
                yield break;
            }

            var listHodnoty = arrHodnoty.ToList();
            var dictHodnoty = arrHodnoty.ToMultiDictionary(a => a.GetValueLangToString());
            var arrPreferovaneHodnoty = PreferovaneRazeniHodnot.SplitToLinesTrim().ToArray(); // očištěné
            foreach (string strValue in arrPreferovaneHodnoty)
            {
                // A preferred line with no matching value gives null and adds nothing. Values that
                // match no line are yielded last, in input order.
                var arrHodThis = dictHodnoty[strValue];
                if (arrHodThis != null)
                {
                    foreach (var hod in arrHodThis)
                    {
                        yield return hod;
                        listHodnoty.Remove(hod);
                    }
                }
            }

            // případné nezařazené
            foreach (var hod in listHodnoty)
                yield return hod;
        }

        /// <summary>
        /// Předpokládá unikátní hodnoty.
        /// </summary>
        public IEnumerable<string> SortByPreferovaneRazeniHodnot(IEnumerable<string> arrValues)
        {
            // Same algorithm for plain strings, matched exactly against the trimmed lines.
            if (PreferovaneRazeniHodnot.IsEmptyTrim())
            {
                foreach (string strValue in arrValues)
                    yield return strValue;
                yield break;
            }

            var listHodnoty = arrValues.ToList();
            var dictValues = arrValues.ToMultiDictionary(a => a);
            var arrPreferovaneHodnoty = PreferovaneRazeniHodnot.SplitToLinesTrim(); // očištěné
            foreach (string strValue in arrPreferovaneHodnoty)
            {
                var arrHodThis = dictValues[strValue];
                if (arrHodThis != null)
                {
                    foreach (var strVal in arrHodThis)
                    {
                        yield return strVal;
                        // Remove drops the first equal string from the leftovers, so each yielded
                        // occurrence removes one entry.
                        listHodnoty.Remove(strVal);
                    }
                }
            }

            // případné nezařazené
            foreach (var strVal in listHodnoty)
                yield return strVal;
        }

        #endregion seřazení podle struktury

        #region výčtové hodnoty
        /// <summary>
        /// Virtual alias of Kids_HodnotyVyctove; Cisteni iterates through it.
        /// </summary>
        public virtual HodnotaVyctova[] HodnotyVyctove => Kids_HodnotyVyctove;

        /// <summary>
        /// Linear scan of Kids_HodnotyVyctove, comparing Hodnota with EqualsNoCase.
        /// </summary>
        public HodnotaVyctova FindHodnotaVyctovaByValue(object objValue)
        {
            return Kids_HodnotyVyctove.FirstOrDefault(a => ME.Ut.Obj.EqualsNoCase(a.Hodnota, objValue));
        }

        /// <summary>
        /// Searches the Status lookup, not Kids_HodnotyVyctove, and compares the typed value with
        /// Equals. A call with a string argument binds here, not to the object overload, because
        /// TYP = string needs no conversion.
        /// </summary>
        public HodnotaVyctova FindHodnotaVyctovaByValue<TYP>(TYP value)
        {
            return GetHodnotyVyctove().FirstOrDefault(a => a.GetValueTyped<TYP>().Equals(value));
        }

        /// <summary>
        /// Asks DataSource.Status for this property's enumerated values and copies them into an
        /// array.
        /// </summary>
        public HodnotaVyctova[] GetHodnotyVyctove() => DataSource.Status.Find_HodnotaVyctova_ByVlastnost(this).ToArray();
        #endregion výčtové hodnoty

        #region Zkratka
        /// <summary>
        /// vrací název s uvedením zkratky - typicky "délka [mm]"
        /// </summary>
        public string NazevSeZkratkou => GetNazevSeZkratkou();

        /// <summary>
        /// Null when no unit is assigned, so GetNazevSeZkratkou then returns just Nazev.
        /// </summary>
        public string JednotkaZkratka => Jednotka?.Zkratka;

        /// <summary>
        /// For example, Nazev "délka" with Zkratka "mm" gives "délka [mm]". An empty abbreviation
        /// gives Nazev unchanged.
        /// </summary>
        public string GetNazevSeZkratkou()
        {
            string strZkratka = JednotkaZkratka;
            return !strZkratka.IsEmpty() ? Nazev + " [" + strZkratka + "]" : Nazev;
        }
        #endregion

        #region HmotnostProDopravu

        /// <summary>
        /// The weight property configured in settings. It may be null, which
        /// MultiplikatorHmotnostiProDopravu handles.
        /// </summary>
        public static Vlastnost HmotnostProDopravu(ME.EShop.Common.IDataManager dataSource) => dataSource.Status.Nastaveni.VlastnostHmotnostProDopravu;

        /// <summary>
        /// vrací koeficient pro převod hodnoty hmotnosti na kilogramy
        /// </summary>
        public static decimal MultiplikatorHmotnostiProDopravu(ME.EShop.Common.IDataManager dataSource)
        {
            // Returns 0 when no weight property is configured. A missing unit throws, and so does
            // any abbreviation other than exactly "kg", "g" or "mg". For example, 250 with unit
            // "g" gives 250 × 0.001 = 0.25 kg.
            var a = HmotnostProDopravu(dataSource);
            return a == null ? 0m :
                    a.Jednotka switch
                    {
                        null => throw new FentaNex.Sys.ExceptionMessage("Vlastnost " + a.Nazev + " nemá nastavenou jednotku"),
                        { Zkratka: "kg" } => 1.0m,
                        { Zkratka: "g" } => 0.001m,
                        { Zkratka: "mg" } => 0.000001m,
                        var b => throw new FentaNex.Sys.ExceptionMessage("Jednotka \"" + b.Nazev + "\" vlastnosti \"" + a.Nazev + "\" není rozpoznána"),
                    };
        }

        public bool JeHmotnost
        {
            get
            {
                // Compares against the configured ID. With both at 0, an unsaved object also
                // reports true.
                Int32 nHmotnostID = DataSource.Status.Nastaveni.VlastnostHmotnostProDopravuID;
                return nHmotnostID == ID;
            }
        }
        #endregion HmotnostProDopravu

        #region typ jako text
        /// <summary>
        /// The getter returns null when no type is set. The setter looks the type up by NazevEx; a
        /// failed lookup assigns null, which the Typ setter stores as TypID 0.
        /// </summary>
        public string TypNazevEx
        {
            get
            {
                return Typ?.NazevEx;
            }
            set
            {
                Typ = DataEx.TypVlastnosti.FindByNazevEx(value, DataSource);
            }
        }

        public string TypNazev => Typ?.Nazev;

        /// <summary>
        /// JeVyctova, JeCiselna and JeStringova dereference Typ without a null check. typDateTime
        /// counts as neither numeric nor string.
        /// </summary>
        public virtual bool JeVyctova => Typ.JeVyctova;
        public bool JeCiselna => Typ.Typ == TypVlastnosti_ETyp.typDecimal || Typ.Typ == TypVlastnosti_ETyp.typInteger;
        public bool JeStringova => Typ.Typ == TypVlastnosti_ETyp.typText || Typ.Typ == TypVlastnosti_ETyp.typEnum;
        #endregion typ jako text

        #region barva specialita
        private const string NAZEV_BARVA = "Barva";
        /// <summary>
        /// Compares Nazev with NAZEV_BARVA ignoring case. Only the property with exactly that name
        /// qualifies.
        /// </summary>
        public bool GetJeImageSpec() => Nazev.EqualsNoCase(NAZEV_BARVA);
        #endregion barva specialita

        #region kontroly typů
        /// <summary>
        /// Requires an exact Type match, so int against long fails, and typEnum counts as string.
        /// </summary>
        public void CheckTypeCompatibility<TYP>()
        {
            if (GetSystemType() != typeof(TYP))
                throw new Exception("Nekompatibilita typů: " + GetSystemType().FullName + " vs. " + typeof(TYP).FullName);
        }

        /// <summary>
        /// Maps the stored type enum to a CLR type. typText and typEnum both map to string; any
        /// other enum value throws NotImplementedException.
        /// </summary>
        public Type GetSystemType()
        {
            return this.TypVlastnosti.Typ switch
            {
                TypVlastnosti_ETyp.typInteger => typeof(int),
                TypVlastnosti_ETyp.typDecimal => typeof(decimal),
                TypVlastnosti_ETyp.typText => typeof(string),
                TypVlastnosti_ETyp.typDateTime => typeof(DateTime),
                TypVlastnosti_ETyp.typEnum => typeof(string),
                _ => throw new NotImplementedException(),
            };
        }

        /// <summary>
        /// CheckTypString and the three checks below read ETyp, which resolves Typ again. They
        /// throw ExceptionMessage with the property name when the type is not an allowed one.
        /// </summary>
        public void CheckTypString()
        {
            switch (ETyp)
            {
                case TypVlastnosti_ETyp.typText:
                case TypVlastnosti_ETyp.typEnum:
                    return;

                default:
                    throw new FentaNex.Sys.ExceptionMessage("Vlastnost " + Nazev + " není typu 'text' nebo 'enum'");
            }
        }

        public void CheckTypInt()
        {
            if (ETyp != TypVlastnosti_ETyp.typInteger)
                throw new FentaNex.Sys.ExceptionMessage("Vlastnost " + Nazev + " není typu 'int'");
        }

        public void CheckTypDecimal()
        {
            if (ETyp != TypVlastnosti_ETyp.typDecimal)
                throw new FentaNex.Sys.ExceptionMessage("Vlastnost " + Nazev + " není typu 'decimal'");
        }

        public void CheckTypDateTime()
        {
            if (ETyp != TypVlastnosti_ETyp.typDateTime)
                throw new FentaNex.Sys.ExceptionMessage("Vlastnost " + Nazev + " není typu 'DateTime'");
        }
        #endregion

        #region jednotka jako text
        /// <summary>
        /// The setter finds the Velicina by name; a null result clears VelicinaID to 0 through the
        /// Velicina setter.
        /// </summary>
        public string VelicinaNazev
        {
            get
            {
                return this.Velicina?.Nazev;
            }
            set
            {
                this.Velicina = DataEx.Velicina.FindByNazev(value, DataSource);
            }
        }
        #endregion

        #region použité v typech produktu

        #region pro info body
        /// <summary>
        /// Unites four sources: product types of info properties, of version parameters, and of
        /// version slots 1 and 2. Mnozina keyed by ID drops duplicates, and the result is sorted by
        /// Nazev.
        /// </summary>
        public TypProduktu[] PouzitoVTypechProduktu
        {
            get
            {
                var colTypy = new Mnozina<TypProduktu>(a => a.ID);
                colTypy.AddRange(Kids_InfoVlastnostiTypuProduktu.Select(a => a.TypProduktu));
                colTypy.AddRange(Kids_TypProduktuParametrVerze.Select(a => a.TypProduktu));
                colTypy.AddRange(Kids_TypyProduktu_Vlastnost1);
                colTypy.AddRange(Kids_TypyProduktu_Vlastnost2);
                return colTypy.GetSortAsc(a => a.Nazev).ToArray();
            }
        }

        /// <summary>
        /// The names of the same product types, joined with ", ".
        /// </summary>
        public string PouzitoVTypechProduktuStr => PouzitoVTypechProduktu.Select(a => a.Nazev).JoinStrings(", ");
        #endregion pro info body

        #region pro vlastnosti verzí
        public TypProduktu[] TypyProduktuVlastnost1 => Kids_TypyProduktu_Vlastnost1;

        public TypProduktu[] TypyProduktuVlastnost2 => Kids_TypyProduktu_Vlastnost2;

        public TypProduktu[] TypyProduktuVlastnost3 => Kids_TypyProduktu_Vlastnost3;

        public TypProduktu[] TypyProduktuVlastnost4 => Kids_TypyProduktu_Vlastnost4;

        public TypProduktu[] TypyProduktuVlastnost5 => Kids_TypyProduktu_Vlastnost5;

        /// <summary>
        /// Chooses the slot collection for a version slot number. Any value outside V1 to V5 throws
        /// ArgumentException.
        /// </summary>
        public TypProduktu[] GetTypyProduktuVerze(EVlastnostVerzeNo no)
        {
            return no switch
            {
                EVlastnostVerzeNo.V1 => TypyProduktuVlastnost1,
                EVlastnostVerzeNo.V2 => TypyProduktuVlastnost2,
                EVlastnostVerzeNo.V3 => TypyProduktuVlastnost3,
                EVlastnostVerzeNo.V4 => TypyProduktuVlastnost4,
                EVlastnostVerzeNo.V5 => TypyProduktuVlastnost5,
                _ => throw new ArgumentException("EVlastnostiNo out of range"),
            };
        }

        #endregion pro vlastnosti verzí
        #endregion použité v typech produktu

        #region vícejazyčnost - IVlastnostLangSpec, IVlastnostLangSpecData
        /// <summary>
        /// In the default language this reads Nazev. Otherwise it uses the current language's spec
        /// row, and creates and inserts one, copying Nazev, when none exists, so even a read can
        /// write to the database.
        /// </summary>
        public virtual string NazevLangEx
        {
            get
            {
                if (DataSource.Status.IsDefaultLanguage)
                    return Nazev;

                var spec = CurrentLangSpec();
                if (spec == null)
                    spec = CreateLanguageVersionEx(DataSource.Status.CurrentLanguage);

                return spec.Nazev;
            }
            // The setter follows the same branches and saves the spec with UpdateSmart. In the
            // default language it only changes Nazev in memory.
            set
            {
                if (DataSource.Status.IsDefaultLanguage)
                {
                    Nazev = value;
                }
                else
                {
                    var spec = CurrentLangSpec();
                    if (spec == null)
                        spec = CreateLanguageVersionEx(DataSource.Status.CurrentLanguage);
                    spec.Nazev = value;
                    spec.UpdateSmart();
                }
            }
        }

        /// <summary>
        /// Pokud jazyková verze neexistuje, pracuje s názvem hlavního záznamu.
        /// </summary>
        public virtual string NazevLang
        {
            // Never creates a spec row, and falls back to the main Nazev.
            get
            {
                return CurrentLangSpec()?.Nazev ?? Nazev;
            }
            // Changes the spec's Nazev in memory without saving it. With no spec, it changes the
            // main Nazev instead.
            set
            {
                var spec = CurrentLangSpec();
                if (spec != null)
                    spec.Nazev = value;
                else
                    Nazev = value;
            }
        }

        /// <summary>
        /// Returns null for the default language. Otherwise it scans the freshly queried spec rows
        /// for the current language's ID and returns the first match, or null.
        /// </summary>
        public virtual IVlastnostLangSpec CurrentLangSpec()
        {
            var lang = DataSource.Status.CurrentLanguage;
            if (lang.IsDefaultLanguage)
                return null;

            foreach (var spec in Kids_VlastnostiLangSpecs)
                if (spec.LanguageID == lang.ID)
                    return spec;

            return null;
        }

        /// <summary>
        /// Converts a raw value to this property's type. DateTime uses the English-format parser
        /// GetDateTimeEN; text and enum use ToString, and null stays null.
        /// </summary>
        public object ConvertToCorrectType(object objVal)
        {
            return Typ.Typ switch
            {
                TypVlastnosti_ETyp.typDecimal => ME.Ut.Obj.GetDecimal(objVal),
                TypVlastnosti_ETyp.typInteger => ME.Ut.Obj.GetInt(objVal),
                TypVlastnosti_ETyp.typText => objVal?.ToString(),
                TypVlastnosti_ETyp.typDateTime => ME.Ut.Obj.GetDateTimeEN(objVal),
                TypVlastnosti_ETyp.typEnum => objVal?.ToString(),
                _ => throw new Exception("Neimplementováno"),
            };
        }
        #endregion

        #region logika vyhodnocení změn při updatu
        /// <summary>
        /// Při změně typu z volného na výčtový se pokusí vytvořit hodnoty automaticky podle
        /// existujících hodnot z produktů.
        /// </summary>
        public void CheckBeforeUpdate()
        {
            // Loads the stored row for comparison. With no stored row there is nothing to compare,
            // and the method returns.
            Vlastnost dbVlast = DataSource.SelectByID<Vlastnost>(ID);
            if (dbVlast == null)
                return;

            // nebyla změna nastavení?
            if (TypID == dbVlast.TypID)
                return;

            // vypadá to na změnu nastavení...
            var newTyp = Typ;
            // The new type comes from the current TypID and the old one from the stored row.
            var oldTyp = dbVlast.Typ;

            // převod nevýčtové hodnoty na výčtovou:
            if (!oldTyp.JeVyctova && newTyp.JeVyctova)
                this.ConvertToVyctove();
        }

        //převod na prvky do HodnotyVyctove
        private void ConvertToVyctove()
        {
            // Gathers every value that product versions hold for this property, across all five
            // version slots, keyed by the value's text in the current language.
            var dictHodnotyVseObecne = new MultiDictionary<string, IHodnotaCommon>();
            foreach (var vlastnostVerzeNo in TypProduktu.EVlastnostiNoAll)
            {
                TypProduktu[] arrTexty = GetTypyProduktuVerze(vlastnostVerzeNo);
                foreach (TypProduktu typProd in arrTexty)
                {
                    // A product type only contributes when its slot really points at this
                    // property.
                    if (typProd.GetVlastnostVerze(vlastnostVerzeNo)?.ID == ID)
                    {
                        foreach (Produkt prod in typProd.Produkty)
                        {
                            foreach (VerzeProduktu ver in prod.VerzeProduktu)
                            {
                                var hod = ver.GetHodnota(vlastnostVerzeNo);
                                // Each product version adds one entry, so the same text used by
                                // many versions ends up in one key.
                                dictHodnotyVseObecne.Add(hod.GetValueLangToString(), hod);
                            }
                        }
                    }
                }
            }

            var hodnotyGroup = dictHodnotyVseObecne.ToSafeDictionaryValuesToArrays();
            foreach (var hodGr in hodnotyGroup)
            {
                var hodValue = hodGr.Key;
                IHodnotaCommon[] hodnotaDetails = hodGr.Value;

                // Collects the distinct images (by ID) of all versions that carry this value.
                // firstImage is the first one found, and imageConflict becomes true when a
                // different one appears.
                var colDup = new Mnozina<ImageOriginal>(a => a.ID);
                ImageOriginal firstImage = null;
                bool imageConflict = false;
                foreach (var hod in hodnotaDetails)
                {
                    var arrVerze = hod.GetVerzeProduktuAll();
                    foreach (var verze in arrVerze)
                    {
                        if (verze.Image != null)
                        {
                            colDup.Add(verze.Image);
                            if (firstImage == null)
                                firstImage = verze.Image;
                            else
                            {
                                if (firstImage.ID != verze.Image.ID)
                                    imageConflict = true;
                            }
                        }
                    }
                }
                // When versions disagree on the image, the new entry gets no image.
                if (imageConflict)
                    firstImage = null;

                // Only values with no existing enumerated entry are created. This call binds to
                // the generic FindHodnotaVyctovaByValue overload, with TYP = string.
                var hodVyctova = this.FindHodnotaVyctovaByValue(hodValue);
                if (hodVyctova == null)
                {
                    #region log komentář
                    string strComment = "";
                    // Built only when more than one distinct image was found, and then written to
                    // debug output.
                    if (colDup.Count > 1)
                    {
                        strComment = "Kolize: " + colDup.Select(a => a.NativeURLForWebAbsolute).JoinStrings(", ");
                        System.Diagnostics.Debug.WriteLine("Barva: " + hodValue + "; " + strComment);
                    }
                    #endregion

                    // Creates the enumerated entry with the value text and the chosen image, then
                    // saves it through UpdateSmart.
                    hodVyctova = new HodnotaVyctova(DataSource)
                    {
                        Vlastnost = this,
                        HodnotaText = hodValue,
                        HodnotaImage = firstImage
                    };
                    hodVyctova.UpdateSmart();
                }
            }
        }

        #endregion

        #region čištění
        public void RemoveLanguageVersion(Language lang)
        {
            // When FindLang returns null or a non-IVlastnostLangSpec object, nothing is deleted.
            var langver = this.FindLang(lang) as IVlastnostLangSpec;
            if (langver != null)
                langver.Delete();
        }

        #endregion

        #region IComboMasterLang
        /// <summary>
        /// Always the current session language, read from DataSource.Status.
        /// </summary>
        public Language Language => DataSource.Status.CurrentLanguage;

        public virtual ILangObject MasterLangVersion => this;

        public virtual ILangObject[] SlaveLangSpec => Kids_VlastnostiLangSpecs;

        /// <summary>
        /// The bool parameter is ignored; the new version is always inserted.
        /// </summary>
        public virtual ILangObject CreateLanguageVersionAndInsert(Language lang, bool a) => CreateLanguageVersionEx(lang);

        /// <summary>
        /// The new spec row starts with a copy of the main Nazev and is inserted immediately.
        /// NazevLangEx relies on this to create missing translations.
        /// </summary>
        public virtual VlastnostLangSpec CreateLanguageVersionEx(Language lang)
        {
            var langver = new VlastnostLangSpec(DataSource)
            {
                VlastnostID = ID,
                LanguageID = lang.ID,
                Nazev = Nazev
            };
            langver.Insert();
            return langver;
        }
        #endregion

        #region (static) čísleny vlastnostmi
        /// <summary>
        /// Loads every property, then filters on JeCiselna, which resolves Typ once per property.
        /// </summary>
        public static Vlastnost[] CiselneVlastnosti(ME.EShop.Common.IDataManager dataSource) => dataSource.SelectAll<Vlastnost>().Where(a => a.JeCiselna).ToArray();
        #endregion (static) čísleny vlastnostmi

        #region metody pro výběr z nahrávaných .cs souborů



        /// <summary>
        /// Exact match on the Nazev column. The overload further down takes the same arguments in
        /// the opposite order.
        /// </summary>
        public static Vlastnost[] FindByNazev(string strNazev, Common.IDataManager dataSource) => dataSource.SelectWhereArray<Vlastnost, string>("Nazev", strNazev, a => a.Nazev);
        public static Vlastnost FindOneByNazev(string strNazev, Common.IDataManager dataSource) => FindByNazev(strNazev, dataSource).FirstOrDefault();
        /// <summary>
        /// Returns the first match when several exist, and throws when there is none.
        /// </summary>
        public static Vlastnost FindOneByNazevSure(string strNazev, Common.IDataManager dataSource)
        {
            var vl = DataEx.Vlastnost.FindOneByNazev(strNazev, dataSource);
            if (vl == null)
                throw new Exception("Vlastnost nenalezena: " + strNazev);
            return vl;
        }



        public static Vlastnost[] FindByNazev(Common.IDataManager dataSource, string strNazev) => dataSource.SelectWhereArray<Vlastnost, string>("Nazev", strNazev, a => a.Nazev);
        public static Vlastnost[] FindByExternalSourceIdent(Common.IDataManager dataSource, string strExternalSourceIdent) => dataSource.SelectWhereArray<Vlastnost, string>("ExternalSourceIdent", strExternalSourceIdent, a => a.ExternalSourceIdent);

        /// <summary>
        /// An empty name throws ArgumentNullException even though it is not null. An existing
        /// property of another type throws. A missing one is created with the type from
        /// TypVlastnosti.Find and inserted, which re-checks name uniqueness.
        /// </summary>
        public static Vlastnost FindOrCreateByNazev(string strNazev, TypVlastnosti_ETyp eTyp, ME.EShop.Common.IDataManager dataSource)
        {
            if (dataSource == null)
                throw new ArgumentNullException(nameof(dataSource));
            if (strNazev.IsEmpty())
                throw new ArgumentNullException(nameof(strNazev));

            Vlastnost vl = FindOneByNazev(strNazev, dataSource);

            if (vl == null)
            {
                vl = new Vlastnost(dataSource) { Typ = TypVlastnosti.Find(dataSource, eTyp), Nazev = strNazev };
                vl.Insert();
            }
            else
            {
                if (vl.ETyp != eTyp)
                    throw new Exception($"Vlastnost {strNazev} není požadovaného typu: {eTyp}");
            }
            return vl;
        }
        #endregion

        #region debug
        /// <summary>
        /// Falls back to the type's full name when Nazev is empty or whitespace.
        /// </summary>
        private string DebugText => !Nazev.IsNotEmptyTrim() ? GetType().FullName : Nazev;
        #endregion
        #region construktor
        public Vlastnost(Common.IDataManager dataSource) : base(dataSource) { }
        #endregion construktor
        #region TypyVlastnosti

        public TypVlastnosti TypVlastnosti => Typ;

        /// <summary>
        /// The getter resolves Typ. The setter looks up the TypVlastnosti row for the enum value
        /// and assigns it to Typ.
        /// </summary>
        public virtual TypVlastnosti_ETyp ETyp { get => TypVlastnosti.Typ; set => Typ = TypVlastnosti.Find(DataSource, value); }
        #endregion TypyVlastnosti
        #region Insert, Update, Delete
        /// <summary>
        /// Vkládá data do databáze. Před vložením kontroluje jedinečnost názvu.
        /// </summary>
        public override void Insert()
        {
            // kontrola duplicitního názvu
            var arrStejnyNazev = DataSource.SelectWhereArray<Vlastnost, string>("Nazev", Nazev, a => a.Nazev);
            // Any existing row with the same Nazev blocks the insert, and it throws before
            // InsertRaw runs.
            if (arrStejnyNazev.Length != 0)
                throw new FentaNex.Sys.ExceptionMessage("Vlastnost s názvem \"" + Nazev + "\" už existuje, zvolte jiný název.");
            DataSource.InsertRaw(this);
        }

        /// <summary>
        /// Ukládá změny v datech do databáze.
        /// </summary>
        public override void Update()
        {
            // CheckBeforeUpdate must run before UpdateRaw, because it reads the stored TypID to
            // detect a type change. After the write, the stored and current values would match and
            // no conversion would happen.
            CheckBeforeUpdate();
            DataSource.UpdateRaw(this);
        }

        /// <summary>
        /// Maže záznam v databázi.
        /// </summary>
        public override void Delete()
        {
            // The first usage found throws. Checked in order: info properties, version slots 1 and
            // 2, and version parameters. The matching product type is named in the message.
            foreach (InfoVlastnostTypuProduktu info in Kids_InfoVlastnostiTypuProduktu)
                throw new FentaNex.Sys.ExceptionMessage("Vlastnost \"" + Nazev + "\" nelze smazat - je použita jako informační vlastnost v typu produktu \"" + info.TypProduktu.Nazev + "\"");
            foreach (var typprod in Kids_TypyProduktu_Vlastnost1)
                throw new FentaNex.Sys.ExceptionMessage("Vlastnost \"" + Nazev + "\" nelze smazat - je použita jako vlastnost verze v typu produktu \"" + typprod.Nazev + "\"");
            foreach (var typprod in Kids_TypyProduktu_Vlastnost2)
                throw new FentaNex.Sys.ExceptionMessage("Vlastnost \"" + Nazev + "\" nelze smazat - je použita jako vlastnost verze v typu produktu \"" + typprod.Nazev + "\"");
            foreach (var typprod in Kids_TypProduktuParametrVerze)
                throw new FentaNex.Sys.ExceptionMessage("Vlastnost \"" + Nazev + "\" nelze smazat - je použita jako parametr verze v typu produktu \"" + typprod.TypProduktu.Nazev + "\"");

            // For each value: the normal product versions using it in slot 1 or 2 are cleaned, its
            // info rows are deleted, and then the value itself.
            foreach (Hodnota hod in Kids_Hodnoty)
            {
                var normVer1 = hod.VerzeProduktuNormalni1;
                var normVer2 = hod.VerzeProduktuNormalni2;
                InfoHodnotaProduktu[] info = hod.Kids_InfoHodnotyProduktu;
                if (normVer1.Length > 0)
                    foreach (var verze in normVer1)
                        verze.Cisteni();
                if (normVer2.Length > 0)
                    foreach (var verze in normVer2)
                        verze.Cisteni();
                if (info.Length > 0)
                    foreach (var inf in info)
                        inf.Delete();

                hod.Delete();
            }

            // After the plain values, the enumerated values and version parameters are removed.
            // Only then does DeleteRaw remove the property row.
            foreach (var hod in Kids_HodnotyVyctove)
                hod.Delete();

            foreach (var par in Kids_VerzeProduktuParametr)
                par.DeleteSmart();

            DataSource.DeleteRaw(this);
        }
        #endregion Insert, Update, Delete
    }
}
