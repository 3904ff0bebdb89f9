/*
 * Maps one row of the TypyProduktu table to an object and adds the catalogue logic built on it.
 * The row holds five version-property slots (Vlastnost1ID to Vlastnost5ID), two template IDs, an
 * external-source link and four display flags. ReadFrom, SetValue, SetImportValue, SaveToDict and
 * SqlToTextBuilder move these same columns between a data reader, loose values, import text and a
 * save dictionary. Child rows (info properties, version parameters, accessory-group links,
 * products) are queried on demand by TypProduktuID, and parent objects are looked up from the
 * stored IDs on each read. RegisterForImport returns a type from an external source that fits a
 * Descriptor, or inserts a new one with its child rows, while Delete removes the child rows before
 * the row itself and UpdateSmart pushes changes down to every product version of the type.
 */
namespace ME.EShop.DataEx
{
	using FentaNex.Data.Sql;
	using System;
	using System.Collections.Generic;
    using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Text;

	using ME.EShop.Common;

	using FentaNex.Collections.Generic;
    using FentaNex.Sys;
    using FentaNex.Text;

    /// <summary>
    /// Třída ktarého objekty představují typy produktů v katalogu eshopu. Typy produktu jsou v katalogu použity 
    /// k tomu, aby byly identifikovány produkty se stejnou strukturou tabulky verzí (=více složkové ceny) a sady vlastností. 
    /// </summary>
    [DebuggerDisplay("{DebugText}")]
    public class TypProduktu : BaseDataObjectEx<TypProduktu>, IHasChanged, IHasStoredValue<TypProduktu>
	{
		#region Overrides
        /// <summary>
        /// Table name handed to the base class for this row type; it returns the TABLE_NAME
        /// constant declared below.
        /// </summary>
        public override string DBTableName { get { return TABLE_NAME; } }
		#endregion Overrides

		#region XmlSerializable Members
		/// <summary>
		/// The 16 data member names; this list, SqlToTextBuilderHeader and the write order in
		/// SqlToTextBuilder name the same columns in the same order, so a new column has to be
		/// added to each of them and to ReadFrom, SetValue, SetImportValue, SaveToDict, CopyTo and
		/// EqualsDataEx as well.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = { "ExternalSourceID",  "ExternalSourceIdent",  "ID",  "JeShowAutomatickyNastaveno",  "Nazev",  "SablonaDetailID",  "SablonaNahledID",  "ShowDoplnky",  "ShowOdkazy",  "ShowPribuzne",  "ShowSestavy",  "Vlastnost1ID",  "Vlastnost2ID",  "Vlastnost3ID",  "Vlastnost4ID",  "Vlastnost5ID" };
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		#endregion XmlSerializable Members
		/*---------------------------------------------------------------------------*/
		#region Custom Members
		public const string TABLE_NAME = "TypyProduktu";
        /// <summary>
        /// Semicolon-separated header whose names follow the exact order in which SqlToTextBuilder
        /// appends the values of one row.
        /// </summary>
        public const string SqlToTextBuilderHeader = "ExternalSourceID;ExternalSourceIdent;ID;JeShowAutomatickyNastaveno;Nazev;SablonaDetailID;SablonaNahledID;ShowDoplnky;ShowOdkazy;ShowPribuzne;ShowSestavy;Vlastnost1ID;Vlastnost2ID;Vlastnost3ID;Vlastnost4ID;Vlastnost5ID";
        /// <summary>
        /// Upper bounds passed to Utils__.CheckLength by the ExternalSourceIdent and Nazev setters.
        /// </summary>
        public const int ExternalSourceIdent_MaxLength = 250;
        public const int Nazev_MaxLength = 250;
        #endregion Custom Members

        /// <summary>
        /// Describes the product type an import wants: the external source it comes from and three
        /// property lists. RegisterForImport and MatchesDescriptor treat a null list as not given,
        /// so that list is neither checked when matching nor used when a new type is created.
        /// </summary>
        public class Descriptor
        {
            public ExternalSource ExternalSource;
            /// <summary>
            /// InfoVlastnosti become info-property child rows, VlastnosiVerzi fill the version
            /// slots and VlastnostiParametruVerzi become version-parameter child rows; in
            /// RegisterForImport the list position sets the slot or the Poradi value.
            /// </summary>
            public Vlastnost[] InfoVlastnosti;
            public Vlastnost[] VlastnosiVerzi;
            public Vlastnost[] VlastnostiParametruVerzi;

            /// <summary>
            /// Stores the four arguments as they are; no list is copied and none is checked for
            /// null here.
            /// </summary>
            public Descriptor(ExternalSource ExternalSource, Vlastnost[] InfoVlastnosti, Vlastnost[] VlastnosiVerzi, Vlastnost[] VlastnostiParametruVerzi)
            {
                this.ExternalSource = ExternalSource;
                this.InfoVlastnosti = InfoVlastnosti;
                this.VlastnosiVerzi = VlastnosiVerzi;
                this.VlastnostiParametruVerzi = VlastnostiParametruVerzi;
            }
        }

        /// <summary>
        /// Fills every column from the current reader row, ID included, and only then calls
        /// ReadFromFinish, so that step sees the fully loaded values.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
		{
            ExternalSourceID = rd.GetInt32("ExternalSourceID");
            ExternalSourceIdent = rd.GetString("ExternalSourceIdent");
            ID = rd.GetInt32("ID");
            JeShowAutomatickyNastaveno = rd.GetBool("JeShowAutomatickyNastaveno");
            Nazev = rd.GetString("Nazev");
            SablonaDetailID = rd.GetInt32("SablonaDetailID");
            SablonaNahledID = rd.GetInt32("SablonaNahledID");
            ShowDoplnky = rd.GetBool("ShowDoplnky");
            ShowOdkazy = rd.GetBool("ShowOdkazy");
            ShowPribuzne = rd.GetBool("ShowPribuzne");
            ShowSestavy = rd.GetBool("ShowSestavy");
            Vlastnost1ID = rd.GetInt32("Vlastnost1ID");
            Vlastnost2ID = rd.GetInt32("Vlastnost2ID");
            Vlastnost3ID = rd.GetInt32("Vlastnost3ID");
            Vlastnost4ID = rd.GetInt32("Vlastnost4ID");
            Vlastnost5ID = rd.GetInt32("Vlastnost5ID");
            ReadFromFinish();
		}

		/// <summary>
		/// Sets one member by its column name, and a name missing from the switch is ignored
		/// without error. String members take objValue only when it is a string and become null
		/// otherwise; numbers and flags go through ToIntOrDefault and ToBoolOrDefault.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "ExternalSourceID": ExternalSourceID = objValue.ToIntOrDefault(); break;
				case "ExternalSourceIdent": ExternalSourceIdent = objValue as string; break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "JeShowAutomatickyNastaveno": JeShowAutomatickyNastaveno = objValue.ToBoolOrDefault(); break;
				case "Nazev": Nazev = objValue as string; break;
				case "SablonaDetailID": SablonaDetailID = objValue.ToIntOrDefault(); break;
				case "SablonaNahledID": SablonaNahledID = objValue.ToIntOrDefault(); break;
				case "ShowDoplnky": ShowDoplnky = objValue.ToBoolOrDefault(); break;
				case "ShowOdkazy": ShowOdkazy = objValue.ToBoolOrDefault(); break;
				case "ShowPribuzne": ShowPribuzne = objValue.ToBoolOrDefault(); break;
				case "ShowSestavy": ShowSestavy = objValue.ToBoolOrDefault(); break;
				case "Vlastnost1ID": Vlastnost1ID = objValue.ToIntOrDefault(); break;
				case "Vlastnost2ID": Vlastnost2ID = objValue.ToIntOrDefault(); break;
				case "Vlastnost3ID": Vlastnost3ID = objValue.ToIntOrDefault(); break;
				case "Vlastnost4ID": Vlastnost4ID = objValue.ToIntOrDefault(); break;
				case "Vlastnost5ID": Vlastnost5ID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Writes the columns to be saved into dict. The ID-valued columns pass through NullifyZero
		/// while strings and flags are written as they are, and ID itself is written only when
		/// bSaveID is true, so a caller can leave it out.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
            dict["ExternalSourceID"] = ExternalSourceID.NullifyZero();
            dict["ExternalSourceIdent"] = ExternalSourceIdent;
            dict["JeShowAutomatickyNastaveno"] = JeShowAutomatickyNastaveno;
            dict["Nazev"] = Nazev;
            dict["SablonaDetailID"] = SablonaDetailID.NullifyZero();
            dict["SablonaNahledID"] = SablonaNahledID.NullifyZero();
            dict["ShowDoplnky"] = ShowDoplnky;
            dict["ShowOdkazy"] = ShowOdkazy;
            dict["ShowPribuzne"] = ShowPribuzne;
            dict["ShowSestavy"] = ShowSestavy;
            dict["Vlastnost1ID"] = Vlastnost1ID.NullifyZero();
            dict["Vlastnost2ID"] = Vlastnost2ID.NullifyZero();
            dict["Vlastnost3ID"] = Vlastnost3ID.NullifyZero();
            dict["Vlastnost4ID"] = Vlastnost4ID.NullifyZero();
            dict["Vlastnost5ID"] = Vlastnost5ID.NullifyZero();
            if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Appends the raw reader values of one row to sb in the order of SqlToTextBuilderHeader;
		/// it reads the reader directly and never builds a TypProduktu.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
            Utils.AddInt(rd["ExternalSourceID"], sb);
            Utils.AddString(rd["ExternalSourceIdent"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddBool(rd["JeShowAutomatickyNastaveno"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddInt(rd["SablonaDetailID"], sb);
            Utils.AddInt(rd["SablonaNahledID"], sb);
            Utils.AddBool(rd["ShowDoplnky"], sb);
            Utils.AddBool(rd["ShowOdkazy"], sb);
            Utils.AddBool(rd["ShowPribuzne"], sb);
            Utils.AddBool(rd["ShowSestavy"], sb);
            Utils.AddInt(rd["Vlastnost1ID"], sb);
            Utils.AddInt(rd["Vlastnost2ID"], sb);
            Utils.AddInt(rd["Vlastnost3ID"], sb);
            Utils.AddInt(rd["Vlastnost4ID"], sb);
            Utils.AddInt(rd["Vlastnost5ID"], sb);
        }

		/// <summary>
		/// Text-import counterpart of SetValue: string members are decoded with
		/// Utils.ToStringFromExport, numbers and flags are parsed from the text, and unknown names
		/// are ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "ExternalSourceID": ExternalSourceID = strValue.ToIntOrDefault(); break;
				case "ExternalSourceIdent": ExternalSourceIdent = Utils.ToStringFromExport(strValue); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "JeShowAutomatickyNastaveno": JeShowAutomatickyNastaveno = strValue.ToBoolOrDefault(); break;
				case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
				case "SablonaDetailID": SablonaDetailID = strValue.ToIntOrDefault(); break;
				case "SablonaNahledID": SablonaNahledID = strValue.ToIntOrDefault(); break;
				case "ShowDoplnky": ShowDoplnky = strValue.ToBoolOrDefault(); break;
				case "ShowOdkazy": ShowOdkazy = strValue.ToBoolOrDefault(); break;
				case "ShowPribuzne": ShowPribuzne = strValue.ToBoolOrDefault(); break;
				case "ShowSestavy": ShowSestavy = strValue.ToBoolOrDefault(); break;
				case "Vlastnost1ID": Vlastnost1ID = strValue.ToIntOrDefault(); break;
				case "Vlastnost2ID": Vlastnost2ID = strValue.ToIntOrDefault(); break;
				case "Vlastnost3ID": Vlastnost3ID = strValue.ToIntOrDefault(); break;
				case "Vlastnost4ID": Vlastnost4ID = strValue.ToIntOrDefault(); break;
				case "Vlastnost5ID": Vlastnost5ID = strValue.ToIntOrDefault(); break;
			}
		}

        #region Properties normal
        /// <summary>
        /// Zero means no external source; the ExternalSource setter stores 0 when given null.
        /// </summary>
        public virtual int ExternalSourceID { get; set; }

        public virtual string ExternalSourceIdent
        {
            get { return _strExternalSourceIdent; }
            // The length check runs before the backing field is assigned; Nazev below follows the
            // same pattern.
            set { Utils__.CheckLength(value, "ExternalSourceIdent", ExternalSourceIdent_MaxLength); _strExternalSourceIdent = value; }
        }
        protected string _strExternalSourceIdent;


        /// <summary>
        /// Once true, EnsureShows returns at once without recomputing the four Show flags.
        /// </summary>
        public virtual bool JeShowAutomatickyNastaveno { get; set; }

        public virtual string Nazev
        {
            get { return _strNazev; }
            set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); _strNazev = value; }
        }
        protected string _strNazev;

        public virtual int SablonaDetailID { get; set; }

        public virtual int SablonaNahledID { get; set; }

        public virtual bool ShowDoplnky { get; set; }

        public virtual bool ShowOdkazy { get; set; }

        public virtual bool ShowPribuzne { get; set; }

        public virtual bool ShowSestavy { get; set; }

        /// <summary>
        /// First of the five version-property slots; 0 marks an empty slot, and GetVlastnostVerzeID
        /// and SetVlastnostVerzeID map each slot to its EVlastnostVerzeNo value.
        /// </summary>
        public virtual int Vlastnost1ID { get; set; }

        public virtual int Vlastnost2ID { get; set; }

        public virtual int Vlastnost3ID { get; set; }

        public virtual int Vlastnost4ID { get; set; }

        public virtual int Vlastnost5ID { get; set; }
        #endregion Properties normal

        #region Properties childs
        /// <summary>
        /// Each Kids_ property runs a query by TypProduktuID on every read; an unsaved type (ID 0
        /// or less) gets an empty array without any query.
        /// </summary>
        public virtual VlastnostHodnotaUsed[] Kids_VlastnostHodnotaUsed { get { return ID > 0 ? DataSource.SelectWhereArray<VlastnostHodnotaUsed, int>("TypProduktuID", ID, a => a.TypProduktuID) : new VlastnostHodnotaUsed[0]; } }
        public virtual TypProduktuParametrVerze[] Kids_TypProduktuParametrVerze { get { return ID > 0 ? DataSource.SelectWhereArray<TypProduktuParametrVerze, int>("TypProduktuID", ID, a => a.TypProduktuID) : new TypProduktuParametrVerze[0]; } }
        public virtual TypProduktuSkupinaDoplnku[] Kids_TypProduktuSkupinaDoplnku { get { return ID > 0 ? DataSource.SelectWhereArray<TypProduktuSkupinaDoplnku, int>("TypProduktuID", ID, a => a.TypProduktuID) : new TypProduktuSkupinaDoplnku[0]; } }
        public virtual Produkt[] Kids_Produkty { get { return ID > 0 ? DataSource.SelectWhereArray<Produkt, int>("TypProduktuID", ID, a => a.TypProduktuID) : new Produkt[0]; } }
        public virtual Vlastnost2_Hodnota[] Kids_Vlastnosti2_Hodnota { get { return ID > 0 ? DataSource.SelectWhereArray<Vlastnost2_Hodnota, int>("TypProduktuID", ID, a => a.TypProduktuID) : new Vlastnost2_Hodnota[0]; } }
        public virtual Vlastnost1_Hodnota[] Kids_Vlastnosti1_Hodnota { get { return ID > 0 ? DataSource.SelectWhereArray<Vlastnost1_Hodnota, int>("TypProduktuID", ID, a => a.TypProduktuID) : new Vlastnost1_Hodnota[0]; } }
        public virtual InfoVlastnostTypuProduktu[] Kids_InfoVlastnostiTypuProduktu { get { return ID > 0 ? DataSource.SelectWhereArray<InfoVlastnostTypuProduktu, int>("TypProduktuID", ID, a => a.TypProduktuID) : new InfoVlastnostTypuProduktu[0]; } }
        #endregion Properties childs

        #region Properties parents
        /// <summary>
        /// Each parent property looks its object up by the stored ID on every read; assigning null
        /// stores 0 and assigning an object stores its ID.
        /// </summary>
        public virtual ExternalSource ExternalSource { get { return DataSource.SelectByID<ExternalSource>(ExternalSourceID); } set { ExternalSourceID = value == null ? 0 : value.ID; } }
        public virtual Sablona SablonaDetail { get { return DataSource.SelectByID<Sablona>(SablonaDetailID); } set { SablonaDetailID = value == null ? 0 : value.ID; } }
        public virtual Sablona SablonaNahled { get { return DataSource.SelectByID<Sablona>(SablonaNahledID); } set { SablonaNahledID = value == null ? 0 : value.ID; } }
        public virtual Vlastnost Vlastnost1 { get { return DataSource.SelectByID<Vlastnost>(Vlastnost1ID); } set { Vlastnost1ID = value == null ? 0 : value.ID; } }
        public virtual Vlastnost Vlastnost2 { get { return DataSource.SelectByID<Vlastnost>(Vlastnost2ID); } set { Vlastnost2ID = value == null ? 0 : value.ID; } }
        public virtual Vlastnost Vlastnost3 { get { return DataSource.SelectByID<Vlastnost>(Vlastnost3ID); } set { Vlastnost3ID = value == null ? 0 : value.ID; } }
        public virtual Vlastnost Vlastnost4 { get { return DataSource.SelectByID<Vlastnost>(Vlastnost4ID); } set { Vlastnost4ID = value == null ? 0 : value.ID; } }
        public virtual Vlastnost Vlastnost5 { get { return DataSource.SelectByID<Vlastnost>(Vlastnost5ID); } set { Vlastnost5ID = value == null ? 0 : value.ID; } }
        #endregion Properties parents

        #region IsEmptyRaw
        /// <summary>
        /// True only when every data column passes its IsEmpty check; ID is not part of the test,
        /// so a stored row with all columns empty still counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw
		{
			get
			{
				return
					ExternalSourceID.IsEmpty() &&
					ExternalSourceIdent.IsEmpty() &&
					JeShowAutomatickyNastaveno.IsEmpty() &&
					Nazev.IsEmpty() &&
					SablonaDetailID.IsEmpty() &&
					SablonaNahledID.IsEmpty() &&
					ShowDoplnky.IsEmpty() &&
					ShowOdkazy.IsEmpty() &&
					ShowPribuzne.IsEmpty() &&
					ShowSestavy.IsEmpty() &&
					Vlastnost1ID.IsEmpty() &&
					Vlastnost2ID.IsEmpty() &&
					Vlastnost3ID.IsEmpty() &&
					Vlastnost4ID.IsEmpty() &&
					Vlastnost5ID.IsEmpty();
			}
		}
		#endregion IsEmptyRaw

		#region CopyTo
		/// <summary>
		/// CopyToEx runs first, then every column is copied, ID included, so the target takes over
		/// this row's identity.
		/// </summary>
		public override void CopyTo(TypProduktu a)
		{
			CopyToEx(a);
			a.ExternalSourceID = ExternalSourceID;
			a.ExternalSourceIdent = ExternalSourceIdent;
			a.ID = ID;
			a.JeShowAutomatickyNastaveno = JeShowAutomatickyNastaveno;
			a.Nazev = Nazev;
			a.SablonaDetailID = SablonaDetailID;
			a.SablonaNahledID = SablonaNahledID;
			a.ShowDoplnky = ShowDoplnky;
			a.ShowOdkazy = ShowOdkazy;
			a.ShowPribuzne = ShowPribuzne;
			a.ShowSestavy = ShowSestavy;
			a.Vlastnost1ID = Vlastnost1ID;
			a.Vlastnost2ID = Vlastnost2ID;
			a.Vlastnost3ID = Vlastnost3ID;
			a.Vlastnost4ID = Vlastnost4ID;
			a.Vlastnost5ID = Vlastnost5ID;
		}
		#endregion CopyTo

		#region Equals
		public override bool Equals(TypProduktu b) { return EqualsDataEx(b); }
		/// <summary>
		/// Checks EqualsEx first and then every column, ID included, returning false at the first
		/// difference; strings are compared through String_Extensions.EqualsNotNull.
		/// </summary>
		public override bool EqualsDataEx(TypProduktu b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;

			if (ExternalSourceID != b.ExternalSourceID) return false;
			if (!FentaNex.Sys.String_Extensions.EqualsNotNull(ExternalSourceIdent, b.ExternalSourceIdent)) return false;
			if (ID != b.ID) return false;
			if (JeShowAutomatickyNastaveno != b.JeShowAutomatickyNastaveno) return false;
			if (!FentaNex.Sys.String_Extensions.EqualsNotNull(Nazev, b.Nazev)) return false;
			if (SablonaDetailID != b.SablonaDetailID) return false;
			if (SablonaNahledID != b.SablonaNahledID) return false;
			if (ShowDoplnky != b.ShowDoplnky) return false;
			if (ShowOdkazy != b.ShowOdkazy) return false;
			if (ShowPribuzne != b.ShowPribuzne) return false;
			if (ShowSestavy != b.ShowSestavy) return false;
			if (Vlastnost1ID != b.Vlastnost1ID) return false;
			if (Vlastnost2ID != b.Vlastnost2ID) return false;
			if (Vlastnost3ID != b.Vlastnost3ID) return false;
			if (Vlastnost4ID != b.Vlastnost4ID) return false;
			if (Vlastnost5ID != b.Vlastnost5ID) return false;
			return true;
		}
        #endregion Equals

        #region Static Find
        /// <summary>
        /// Returns all types linked to the given source, queried through the source's own
        /// DataSource rather than a separately passed data manager.
        /// </summary>
        public static TypProduktu[] FindForExternalSource(ExternalSource externalSource)
        {
            IDataManager ds = externalSource.DataSource;
            TypProduktu[] arrTypy = ds.SelectWhere<TypProduktu, int>("ExternalSourceID", externalSource.ID, a => a.ExternalSourceID).ToArray();

            return arrTypy;
        }
        #endregion Static Find

        /// <summary>
        /// Returns the first type of descriptor.ExternalSource that MatchesDescriptor accepts; only
        /// when none matches is a new type built and inserted. With bRequiresExactMatch the info
        /// properties must match in count as well as content.
        /// </summary>
        public static TypProduktu RegisterForImport(Descriptor descriptor, bool bRequiresExactMatch, ME.EShop.Common.IDataManager dataSource)
        {
            TypProduktu[] arrTypyFromExtSource = TypProduktu.FindForExternalSource(descriptor.ExternalSource);
            foreach (TypProduktu typ in arrTypyFromExtSource)
            {
                if (typ.MatchesDescriptor(descriptor, bRequiresExactMatch))
                {
                    return typ;
                }
            }
            // Nenalezen: Vytvoř.
            string strNazev = CreateUniqueNazev(descriptor.ExternalSource.Nazev, dataSource);
            // The new type takes the descriptor's source and a name from CreateUniqueNazev, which
            // appends a numbered suffix to the source's name until no stored type has that name.
            TypProduktu typNew = new TypProduktu(dataSource) { ExternalSource = descriptor.ExternalSource, Nazev = strNazev };
            // A null version list becomes an empty array, so the slot loop simply does not run.
            Vlastnost[] arVlastV = descriptor.VlastnosiVerzi ?? new Vlastnost[0];
            for (int k = 0; k < arVlastV.Length; k++)
            {
                // Slots follow list order: index k is cast from k + 1, so the first property goes
                // to the slot for 1. A cast value that matches none of the V1 to V5 cases in
                // SetVlastnostVerzeID sets nothing.
                EVlastnostVerzeNo no = (EVlastnostVerzeNo)(k + 1);
                typNew.SetVlastnostVerze(no, descriptor.VlastnosiVerzi[k]);
            }
            // The type is inserted before its child rows, which refer to it through their
            // TypProduktu property.
            typNew.Insert();
            if (descriptor.InfoVlastnosti != null)
            {
                // Info properties become InfoVlastnostTypuProduktu rows with Poradi 1, 2, 3 and so
                // on in list order; InfoVlastnostiTypuProduktu later reads them back sorted by
                // Poradi.
                for (int k = 0; k < descriptor.InfoVlastnosti.Length; k++)
                {
                    Vlastnost infoVlast = descriptor.InfoVlastnosti[k];
                    InfoVlastnostTypuProduktu typInfo = new InfoVlastnostTypuProduktu(dataSource) { TypProduktu = typNew, Vlastnost = infoVlast, Poradi = k + 1 };
                    typInfo.Insert();
                }
            }
            if (descriptor.VlastnostiParametruVerzi != null)
            {
                // Version parameters are stored the same way, with Poradi set to the list position
                // plus one, and ParametryVerzi returns them in that order.
                for (int k = 0; k < descriptor.VlastnostiParametruVerzi.Length; k++)
                {
                    Vlastnost vlastPar = descriptor.VlastnostiParametruVerzi[k];
                    TypProduktuParametrVerze typPve = new TypProduktuParametrVerze(dataSource) { TypProduktu = typNew, Vlastnost = vlastPar, Poradi = k + 1 };
                    typPve.Insert();
                }
            }
            return typNew;
        }

        /// <summary>
        /// Tries N = 1, 2, 3 and so on and returns the first name for which FindOneByNazev finds
        /// nothing; if the names built with N = 1 and N = 2 already exist, the one built with N = 3
        /// is returned. Each try runs one query, and the loop has no upper bound.
        /// </summary>
        private static string CreateUniqueNazev(string strNazevBase, IDataManager dataSource)
        {
            int N = 1;
            for (;;)
            {
                string strNmbr = N.ToStringFillZeroLeft(3);
                string strNazev = strNazevBase + "-" + strNmbr;
                TypProduktu typExists = FindOneByNazev(strNazev, dataSource);
                if (typExists == null) return strNazev;
                N++;
            }
        }

        /// <summary>
        /// A null list in the descriptor skips its check. Version properties must equal the type's
        /// set ignoring order, info properties must be contained (or match exactly when required),
        /// and version parameters need only be contained, so the type may have extra ones.
        /// </summary>
        private bool MatchesDescriptor(Descriptor descriptor, bool bRequiresExactMatch)
        {
            if (descriptor.VlastnosiVerzi != null)
            {
                if (!MatchesVlastnostiVerziUnordered(descriptor.VlastnosiVerzi)) return false;
            }
            if (descriptor.InfoVlastnosti != null)
            {
                if (!ObsahujeInfoVlastnosti(descriptor.InfoVlastnosti, bRequiresExactMatch)) return false;
            }
            if (descriptor.VlastnostiParametruVerzi != null)
            {
                if (!ObsahujeVlastnostiParametruVerzi(descriptor.VlastnostiParametruVerzi)) return false;
            }
            return true;
        }

        #region Produkty
        public Produkt[] Produkty { get { return Kids_Produkty; } }
        /// <summary>
        /// Flattens the versions of all products of this type into one array; each read queries the
        /// products again.
        /// </summary>
        public VerzeProduktu[] VerzeProduktu { get { return Produkty.SelectMany(a => a.VerzeProduktu).ToArray(); } }

        /// <summary>Update verze produktu pro verze daného typu produktu, které jsou z něj odvozeny. Používá se v případě, že je při správě katalogu upraven typ produktu.</summary>
        public void UpdateVerzeProduktuPoZmeneTypuProduktu()
        {
            // Each version updates and saves itself through UpdateByTypProduktuAndSave, so this
            // writes one save per version.
            foreach (VerzeProduktu vp in VerzeProduktu) vp.UpdateByTypProduktuAndSave();
        }

        /// <summary>
        /// The same versions as VerzeProduktu, each wrapped by CreateShell.
        /// </summary>
        public VerzeProduktuShell[] VerzeProduktuShell { get { return Produkty.SelectMany(a => a.VerzeProduktu).Select(a => a.CreateShell()).ToArray(); } }
        /// <summary>
        /// Accessory groups are resolved by TypProduktuSkupinaDoplnku.GetSkupiny; AddSkupinaDoplnku
        /// adds a link carrying the given order number.
        /// </summary>
        public virtual SkupinaDoplnku[] SkupinyDoplnku { get { return TypProduktuSkupinaDoplnku.GetSkupiny(this); } }
        public void AddSkupinaDoplnku(SkupinaDoplnku skupina, int nPoradi) { TypProduktuSkupinaDoplnku.Add(this, skupina, nPoradi); }

        /// <summary>
        /// Accessory-group link rows sorted by Poradi ascending.
        /// </summary>
        public TypProduktuSkupinaDoplnku[] TPSD { get { return Kids_TypProduktuSkupinaDoplnku.GetSortAsc(a => a.Poradi).ToArray(); } }

        /// <summary>
        /// Largest count of resolved version properties over all stored types, each of which is
        /// loaded and checked; with no stored type, Enumerable.Max over an empty int sequence
        /// throws InvalidOperationException.
        /// </summary>
        public static int MaxPocetVlastnostiVerze(IDataManager dataSource) { return dataSource.SelectAll<TypProduktu>().Select(a => a.PocetVlastnostiVerze).Max(); }
        #endregion Produkty

        #region Vlastnosti
        #region Vlastnosti versions
        /// <summary>
        /// Fixed slot order V1 to V5 used by every slot loop; EVlastnostiNoMaxCount is its length.
        /// </summary>
        public static EVlastnostVerzeNo[] EVlastnostiNoAll = { EVlastnostVerzeNo.V1, EVlastnostVerzeNo.V2, EVlastnostVerzeNo.V3, EVlastnostVerzeNo.V4, EVlastnostVerzeNo.V5 };
        public const int EVlastnostiNoMaxCount = 5;

        public virtual EVlastnostVerzeNo[] EVlastnostiVerzeNoUsed { get { return GetEVlastnostiVerzeNoUsed(); } }

        /// <summary>
        /// A slot counts as used when its stored ID is above 0, whether or not that ID resolves to
        /// a property.
        /// </summary>
        public EVlastnostVerzeNo[] GetEVlastnostiVerzeNoUsed() { return EVlastnostiNoAll.Where(a => GetVlastnostVerzeID(a) > 0).ToArray(); }

        /// <summary>
        /// A value outside V1 to V5 is ignored because the switch has no default branch.
        /// </summary>
        public void SetVlastnostVerzeID(EVlastnostVerzeNo no, int nValue)
        {
            switch (no)
            {
                case EVlastnostVerzeNo.V1: Vlastnost1ID = nValue; break;
                case EVlastnostVerzeNo.V2: Vlastnost2ID = nValue; break;
                case EVlastnostVerzeNo.V3: Vlastnost3ID = nValue; break;
                case EVlastnostVerzeNo.V4: Vlastnost4ID = nValue; break;
                case EVlastnostVerzeNo.V5: Vlastnost5ID = nValue; break;
            }
        }

        public virtual Vlastnost[] VlastnostiVerzi { get { return GetVlastnostiVerzi(); } }

        /// <summary>
        /// Passing null clears the slot by storing 0.
        /// </summary>
        public void SetVlastnostVerze(EVlastnostVerzeNo no, Vlastnost vlast)
        {
            int nValue = vlast == null ? 0 : vlast.ID;
            SetVlastnostVerzeID(no, nValue);
        }

        public bool JePlneVyctovy { get { return GetJePlneVyctovy(); } }
        public bool GetJePlneVyctovy()
        {
            // Returns true when every assigned version property is an enumerated one, and false
            // for a type with no version properties at all.
            if (PocetVlastnostiVerze > 0) return EVlastnostiNoAll.Select(no => GetVlastnostVerze(no)).All(v => v == null || v.JeVyctova);
            return false;
        }
        #endregion Vlastnosti versions

        /// <summary>
        /// Compares the set of IDs of this type's used version properties with the set of IDs of
        /// arrVlastnosti, so order does not matter: {A,B} matches {B,A} but neither {A} nor
        /// {A,B,C}.
        /// </summary>
        public bool MatchesVlastnostiVerziUnordered(Vlastnost[] arrVlastnosti)
        {
            Mnozina<Vlastnost> mnoz1 = new Mnozina<Vlastnost>(VlastnostiVerzi, v => v.ID);
            Mnozina<Vlastnost> mnoz2 = new Mnozina<Vlastnost>(arrVlastnosti, v => v.ID);
            return mnoz1.EqualsTo(mnoz2);
        }

        /// <summary>
        /// Scans V1 to V5 and returns the first slot whose property has the same ID as vlast, e.g.
        /// V3 when only Vlastnost3ID points to it; unresolved slots are skipped, and null means no
        /// slot holds it.
        /// </summary>
        public EVlastnostVerzeNo? GetNoVlastnostiVerze(Vlastnost vlast)
        {
            foreach (EVlastnostVerzeNo no in EVlastnostiNoAll)
            {
                Vlastnost rd = GetVlastnostVerze(no);
                if (rd == null) continue;
                if (rd.ID == vlast.ID) return no;
            }
            return null;
        }

        public bool HasLanguageVersion(Language a)
        {
            return true;
        }
        public void CreateLanguageVersion(Language lang, bool a)
        {

        }

        public void RemoveLanguageVersion(Language a) { }

        #region Vlastnosti InfoHodnoty
        /// <summary>
        /// Info properties taken from the link rows in their sorted order.
        /// </summary>
        public virtual Vlastnost[] VlastnostiInfoHodnot { get { return InfoVlastnostiTypuProduktu.Select(iv => iv.Vlastnost).ToArray(); } }
        /// <summary>
        /// Sorted by Poradi and then by ID, so links with equal Poradi still come out in a fixed
        /// order.
        /// </summary>
        public virtual InfoVlastnostTypuProduktu[] InfoVlastnostiTypuProduktu { get { return Kids_InfoVlastnostiTypuProduktu.GetSortAsc(a => a.Poradi, a => a.ID).ToArray(); } }
        /// <summary>
        /// Adding and removing go through the link class, which finds or creates, or deletes, the
        /// matching InfoVlastnostTypuProduktu row.
        /// </summary>
        public void AddInfoVlastnost(Vlastnost vlast) { InfoVlastnostTypuProduktu.FindOrCreateAndInsert(this, vlast); }
        public void RemoveInfoVlastnost(Vlastnost vlast) { InfoVlastnostTypuProduktu.Remove(this, vlast); }

        /// <summary>
        /// Exact, case-sensitive name match, while the IgnoreCase variant below uses EqualsNoCase;
        /// both return the first hit in Poradi order, or null.
        /// </summary>
        public Vlastnost GetInfoVlastnost(string strName) { return InfoVlastnostiTypuProduktu.Select(v => v.Vlastnost).FirstOrDefault(a => a.Nazev == strName); }
        public Vlastnost GetInfoVlastnostIgnoreCase(string strName) { return InfoVlastnostiTypuProduktu.Select(v => v.Vlastnost).FirstOrDefault(a => a.Nazev.EqualsNoCase(strName)); }
        /// <summary>
        /// Membership is decided by property ID, not by object reference.
        /// </summary>
        public virtual bool JeToMojeInfoVlastnost(Vlastnost vlastTested) { return InfoVlastnostiTypuProduktu.Any(a => a.Vlastnost.ID == vlastTested.ID); }

        public Vlastnost GetInfoVlastnostByExternalSourceIdent(string strExternalSourceIdent) { return InfoVlastnostiTypuProduktu.Select(a => a.Vlastnost).FirstOrDefault(a => a.ExternalSourceIdent == strExternalSourceIdent); }
        /// <summary>
        /// True when NedefinovaneInfoHodnoty reports no missing name.
        /// </summary>
        public bool ContainsInfoHodnoty(string[] arrNames) { return !NedefinovaneInfoHodnoty(arrNames).Any(); }
        /// <summary>
        /// Builds a lookup of this type's info-property names in lower case and returns each
        /// requested name not found there, in input order and original spelling. Example: a type
        /// with info properties Alpha and Beta asked for {ALPHA, Gamma} returns {Gamma}.
        /// </summary>
        public string[] NedefinovaneInfoHodnoty(string[] arrNames)
        {
            List<string> lstMissing = new List<string>();
            SafeDictionary<string, Vlastnost> vlastsInfoHodnoty = new SafeDictionary<string, Vlastnost>();
            foreach (Vlastnost vlast in VlastnostiInfoHodnot)
            {
                vlastsInfoHodnoty.Add(vlast.Nazev.ToLower(), vlast);
            }
            foreach (string strNew in arrNames)
            {
                if (!vlastsInfoHodnoty.ContainsKey(strNew.ToLower())) lstMissing.Add(strNew);
            }
            return lstMissing.ToArray();
        }

        public bool ObsahujeInfoVlastnosti(IEnumerable<Vlastnost> arrVlastInfoHodnoty, bool bExactMatchRequired)
        {
            //1 bOK.........když arrVlastInfoHodnoty a InfoHodnotyTypuProduktu mají v sobě všechny vlastnosti z druhého
            //2 bExactMatchRequired : když arrVlastInfoHodnoty a InfoHodnotyTypuProduktu mají v sobě vlastnosti TOTO SAME A počet těchto vlastností je roven
            Vlastnost[] arInfoV1 = arrVlastInfoHodnoty.Distinct().ToArray();
            // The type's info properties as a set keyed by ID; the input above has already been
            // de-duplicated with Distinct.
            Mnozina<Vlastnost> mnoztypInfo = InfoVlastnostiTypuProduktu.Select(a => a.Vlastnost).ToMnozina(a => a.ID);
            // Exact mode compares counts first: a type with {A,B,C} and input {A,B} fails here (2
            // against 3), while the default mode carries on and succeeds because both A and B are
            // present.
            if (bExactMatchRequired && arInfoV1.Length != mnoztypInfo.Count()) return false;
            foreach (Vlastnost vlast in arInfoV1)
            {
                if (!mnoztypInfo.Contains(vlast)) return false;
            }
            return true;
        }
        /// <summary>
        /// Counts how many of the given properties are info properties of this type, each tested by
        /// ID.
        /// </summary>
        public int PocetInfoVlastnosti(IEnumerable<Vlastnost> arrVlast) { return arrVlast.Where(a => JeToMojeInfoVlastnost(a)).Count(); }
        #endregion Vlastnosti InfoHodnoty

        #region Vlastnosti ParametruVerze
        /// <summary>
        /// Version-parameter link rows sorted by Poradi and then ID; the property lists below keep
        /// that order.
        /// </summary>
        public virtual TypProduktuParametrVerze[] ParametryVerzi { get { return Kids_TypProduktuParametrVerze.GetSortAsc(a => a.Poradi, a => a.ID).ToArray(); } }
        public virtual Vlastnost[] VlastnostiParametruVerzi { get { return ParametryVerzi.Select(a => a.Vlastnost).ToArray(); } }
        public bool JeToVlastnostParametruVerze(Vlastnost vlast) { return ParametryVerzi.Any(a => a.VlastnostID == vlast.ID); }
        /// <summary>
        /// Only parameters whose property has JeCenovaPolozka set.
        /// </summary>
        public virtual Vlastnost[] VlastnostiParametruVerziCenove { get { return VlastnostiParametruVerzi.Where(a => a.JeCenovaPolozka).ToArray(); } }
        public TypProduktuParametrVerze GetParametrVerze(Vlastnost vlast) { return ParametryVerzi.FirstOrDefault(a => a.Vlastnost.ID == vlast.ID); }
        /// <summary>
        /// True when every given property is a version parameter of this type, and also for an
        /// empty input; extra parameters on the type do not matter.
        /// </summary>
        public bool ObsahujeVlastnostiParametruVerzi(IEnumerable<Vlastnost> arrVlastnostiParametruVerzi) { return !arrVlastnostiParametruVerzi.Any(a => !JeToMojeVlastnostParametruVerze(a)); }
        public virtual bool JeToMojeVlastnostParametruVerze(Vlastnost vlast) { return ParametryVerzi.Any(a => a.VlastnostID == vlast.ID); }
        #endregion Vlastnosti ParametruVerze

        #region Jednotky
        /// <summary>
        /// Unit abbreviations of the first two slots; the ?. chain gives null when the slot is
        /// unresolved or its property has no unit.
        /// </summary>
        public virtual string JednotkaZkratka1 { get { return GetJednotkaZkratka(EVlastnostVerzeNo.V1); } }
        public virtual string JednotkaZkratka2 { get { return GetJednotkaZkratka(EVlastnostVerzeNo.V2); } }
        #endregion Jednotky

        #region GetMethods
        public string GetJednotkaZkratka(EVlastnostVerzeNo no) { return GetJednotka(no)?.Zkratka; }
        public Jednotka GetJednotka(EVlastnostVerzeNo no) { return GetVlastnostVerze(no)?.Jednotka; }
        /// <summary>
        /// Resolves a slot through DataSource.Status.Get_Vlastnost_ByID, whereas the Vlastnost1 to
        /// Vlastnost5 properties use DataSource.SelectByID.
        /// </summary>
        public Vlastnost GetVlastnostVerze(EVlastnostVerzeNo no) { int valID = GetVlastnostVerzeID(no); return DataSource.Status.Get_Vlastnost_ByID(valID); }

        /// <summary>
        /// Maps a slot to its stored ID; an unknown value returns 0, the same as an empty slot.
        /// </summary>
        public int GetVlastnostVerzeID(EVlastnostVerzeNo no)
        {
            switch (no)
            {
                case EVlastnostVerzeNo.V1: return Vlastnost1ID;
                case EVlastnostVerzeNo.V2: return Vlastnost2ID;
                case EVlastnostVerzeNo.V3: return Vlastnost3ID;
                case EVlastnostVerzeNo.V4: return Vlastnost4ID;
                case EVlastnostVerzeNo.V5: return Vlastnost5ID;
                default: return 0;
            }
        }

        /// <summary>
        /// Properties of the used slots (ID above 0) in slot order.
        /// </summary>
        public Vlastnost[] GetVlastnostiVerzi() { return EVlastnostiVerzeNoUsed.Select(a => GetVlastnostVerze(a)).ToArray(); }
        #endregion GetMethods

        #region FindMethods
        public static TypProduktu[] FindByNazev(IDataManager dataSource, string strNazev) { return dataSource.SelectWhereArray<TypProduktu, string>("Nazev", strNazev, a => a.Nazev); }
        public static TypProduktu FindOneByNazev(string strNazev, IDataManager dataSource) { return FindByNazev(dataSource, strNazev).FirstOrDefault(); }
        public static TypProduktu[] FindByExternalSourceIdent(IDataManager dataSource, string strExternalSourceIdent) { return dataSource.SelectWhereArray<TypProduktu, string>("ExternalSourceIdent", strExternalSourceIdent, a => a.ExternalSourceIdent); }
        /// <summary>
        /// The exact variant needs as many info properties as names given and every name present,
        /// compared case-insensitively; both finders load every stored type and test it in memory.
        /// </summary>
        public static TypProduktu[] FindByInfoHodnotyExact(string[] arrNazvy, IDataManager dataSource) { return dataSource.SelectAll<TypProduktu>().Where(typ => typ.VlastnostiInfoHodnot.Length == arrNazvy.Length && typ.ContainsInfoHodnoty(arrNazvy)).ToArray(); }
        public static TypProduktu[] FindByInfoHodnotyInset(string[] arrNazvy, IDataManager dataSource) { return dataSource.SelectAll<TypProduktu>().Where(typ => typ.ContainsInfoHodnoty(arrNazvy)).ToArray(); }
        /// <summary>
        /// Returns the first match through SelectWhereFirst, while FindOneByNazev takes the first
        /// element of the array query.
        /// </summary>
        public static TypProduktu SelectByNazev(IDataManager dataSource, string strNazev) { return dataSource.SelectWhereFirst<TypProduktu, string>("Nazev", strNazev, a => a.Nazev); }

        /// <summary>Najdi typy produktu odpovídající dané sadě vlastností verzí a sadě vlastností informačních hodnot.  </summary>
        /// <param name="bRequiresExactMatch">Vyžaduje stejný počet informačních vlastností</param>
        public static TypProduktu[] FindByVlastnostiVerziAInfoHodnot(Vlastnost[] arrVlastnostiVerzi, Vlastnost[] arrVlastnostiInfoHodnot, bool bRequiresExactMatch, IDataManager dataSource)
        {
            // Both lists are required here, unlike in a Descriptor where null skips a check; the
            // tests are the same as in MatchesDescriptor, but run over all stored types rather
            // than one source.
            if (arrVlastnostiVerzi == null) throw new ArgumentNullException("arrVlastnostiVerzi");
            if (arrVlastnostiInfoHodnot == null) throw new ArgumentNullException("arrVlastnostiInfoHodnot");
            return dataSource.SelectAll<TypProduktu>().Where(a => a.MatchesVlastnostiVerziUnordered(arrVlastnostiVerzi) && a.ObsahujeInfoVlastnosti(arrVlastnostiInfoHodnot, bRequiresExactMatch)).ToArray();
        }
        public static TypProduktu[] FindByVlastnostiVerzi(Vlastnost[] arrVlastnostiVerzi, IDataManager dataSource)
        {
            if (arrVlastnostiVerzi == null) throw new ArgumentNullException("arrVlastnostiVerzi");
            return dataSource.SelectAll<TypProduktu>().Where(a => a.MatchesVlastnostiVerziUnordered(arrVlastnostiVerzi)).ToArray();
        }
        #endregion FindMethods

        #region Constructor
        /// <summary>
        /// Every instance is bound to a data manager, which the Kids_ and parent properties query.
        /// </summary>
        public TypProduktu(IDataManager dataSource) : base(dataSource) { }
        #endregion Constructor

        public virtual int PocetVlastnostiVerze { get { return GetPocetVlastnostiVerze(); } }
        /// <summary>
        /// Counts slots whose ID resolves to a property, so an ID above 0 that resolves to nothing
        /// counts in GetEVlastnostiVerzeNoUsed but not here.
        /// </summary>
        public int GetPocetVlastnostiVerze() { return EVlastnostiNoAll.Select(no => GetVlastnostVerze(no)).Where(vlast => vlast != null).Count(); }

        #region DebugText
        /// <summary>
        /// Text shown by DebuggerDisplay: the name, or the full type name when the name is empty.
        /// </summary>
        private string DebugText { get { return Nazev.IsNotEmpty() ? Nazev : this.GetType().FullName; } } //Pro lepší buglazení
        #endregion DebugText
        #endregion Vlastnosti

        #region Duplicate
        /// <summary>
        /// The base copy gets " (kopie)" appended to its name, and that new name still passes the
        /// Nazev length check.
        /// </summary>
        public override TypProduktu Duplicate()
        {
            TypProduktu dupl = base.Duplicate();
            dupl.Nazev += " (kopie)";
            return dupl;
        }
        #endregion Duplicate

        #region Add Remove Vyctovy seznam
        public void AddVyctovaHodnota2(HodnotaVyctova hv)
        {
            // Links an enumerated value to this type through Vlastnost2_Hodnota; the method below
            // removes the same link.
            Vlastnost2_Hodnota.Create(this, hv);
        }
        public void RemoveVyctovaHodnota2(HodnotaVyctova hv)
        {
            Vlastnost2_Hodnota.Remove(this, hv);
        }
        #endregion Add Remove Vyctovy seznam

        #region Insert/Update/Delete
        /// <summary>
        /// After the base update every product version of this type is updated and saved, so one
        /// call can write many rows.
        /// </summary>
        public override void UpdateSmart()
        {
            base.UpdateSmart();
            UpdatePoZmeneTypuProduktu();
        }

        /// <summary>Update všech věcí, závislých na typu produktu (na jeho vlastnostech atd.). Používá se v případě, že je při správě katalogu upraven typ produktu.</summary>
        public void UpdatePoZmeneTypuProduktu()
        {
            UpdateVerzeProduktuPoZmeneTypuProduktu(); //Update verze produktu
        }

        public override void Delete()
        {
            // Deletion stops with ExceptionMessage while any product still uses the type, and
            // nothing has been deleted at that point.
            if (Kids_Produkty.Length > 0) throw new ExceptionMessage("Nelze smazat typ produktu " + Nazev + ", protože je přiřazen jednomu nebo více produktům");

            // Child rows are deleted first; the type's own row is removed last by DeleteRaw.
            foreach (InfoVlastnostTypuProduktu a in Kids_InfoVlastnostiTypuProduktu) a.Delete();
            foreach (Vlastnost1_Hodnota c in Kids_Vlastnosti1_Hodnota) c.Delete();
            foreach (Vlastnost2_Hodnota c in Kids_Vlastnosti2_Hodnota) c.Delete();
            foreach (VlastnostHodnotaUsed c in Kids_VlastnostHodnotaUsed) c.Delete();
            foreach (TypProduktuParametrVerze zrove in Kids_TypProduktuParametrVerze) zrove.Delete();
            foreach (TypProduktuSkupinaDoplnku async in Kids_TypProduktuSkupinaDoplnku) async.Delete();

            DataSource.DeleteRaw(this);
        }
        #endregion Insert/Update/Delete

        /// <summary>
        /// Turns on each Show flag that is off but needed by at least one product (related items,
        /// accessories, links, assembly items), then marks the flags as set so later calls return
        /// at once; flags are only ever switched on here, never off.
        /// </summary>
        public void EnsureShows()
        {
            if (JeShowAutomatickyNastaveno) return;
            foreach (Produkt prod in this.Produkty)
            {
                if (!ShowPribuzne && prod.PribuzneProduktyAll.Length > 0 || prod.ZpetnePribuzneProduktyAll.Length > 0) { ShowPribuzne = true; }
                if (!ShowDoplnky && prod.Doplnky.Length > 0) { ShowDoplnky = true; }
                if (!ShowOdkazy && prod.Odkazy.Length > 0) { ShowOdkazy = true; }
                if (!ShowSestavy && prod.PolozkySestavy.Length > 0) { ShowSestavy = true; }
            }
            JeShowAutomatickyNastaveno = true;
            // Only a stored type is saved, while an unsaved one keeps the changes in memory;
            // saving goes through UpdateSmart, which also updates all product versions.
            if (ID != 0) UpdateSmart();
            return;
        }

        /// <summary>
        /// Adapts this type to one import: the version properties must match the import's by ID or
        /// an exception is thrown, and any info property of the import that the type lacks is then
        /// added; existing info properties are never removed.
        /// </summary>
        public void PrepareNafukovaciTypProduktuFor(IProduktImport produktImport)
        {
            Vlastnost[] arrVlastVerzeImp = produktImport.VlastnostiVerze;
            Vlastnost[] arrVlastVerzeTyp = VlastnostiVerzi;
            // A null list from the import is compared as an empty list.
            if (arrVlastVerzeImp == null) arrVlastVerzeImp = new Vlastnost[0];
            if (!arrVlastVerzeImp.EqualsByElementKeys<Vlastnost, int>(arrVlastVerzeTyp, a => a.ID)) throw new Exception("Nelze použít typ produktu \"" + this.Nazev + "\" pro import produktu \"" + produktImport.Nazev + "\". Nesouhlasí vlastnosti verzí.");
            foreach (IParametr iv in produktImport.InfoHodnoty)
            {
                Vlastnost vlast = iv.Vlastnost;
                if (!this.JeToMojeInfoVlastnost(vlast)) this.AddInfoVlastnost(vlast);
            }
        }
    }
}
