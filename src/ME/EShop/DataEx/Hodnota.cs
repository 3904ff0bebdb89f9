using System;
using System.Text;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Collections.Generic;

using ME.EShop.Common;
using ME.Ut;
using System.Diagnostics;

namespace ME.EShop.DataEx
{
	/// <summary>Value of the property</summary>
	[System.Diagnostics.DebuggerDisplay("{DebugText}")]
	public class Hodnota : BaseDataObjectEx<Hodnota>,
		IComboReferenced, IHodnotaCommon, IHasID, IHodnotaBase, IHasIDataManager, IHodnotaLangSpecData, IHasLanguageID, ILangCommonData, IHasLanguage,
		IComboMasterLang<Hodnota>
	{
		/// <summary>Name of the database table this MEntity is based on</summary>
		public const string TABLE_NAME = "Hodnoty";

		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			HodnotaDateTime = rd.GetDateTime(@"HodnotaDateTime");
			HodnotaDec = rd.GetDecimal(@"HodnotaDec");
			HodnotaInt = rd.GetInt32(@"HodnotaInt");
			HodnotaText = rd.GetString(@"HodnotaText");
			ID = rd.GetInt32(@"ID");
			NoDefaultLanguageVersion = rd.GetBool(@"NoDefaultLanguageVersion");
			VlastnostID = rd.GetInt32(@"VlastnostID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				// Values set by name are parsed with the en-US culture, while text import uses
				// cs-CZ, so one string can parse differently in the two paths.
				case "HodnotaDateTime": HodnotaDateTime = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "HodnotaDec": HodnotaDec = objValue.ToDecimalOrDefault(Culture.enUS, 0M); break;
				case "HodnotaInt": HodnotaInt = objValue.ToIntOrDefault(0); break;
				case "HodnotaText": HodnotaText = objValue as string; break;
				case "ID": ID = objValue.ToIntOrDefault(0); break;
				case "NoDefaultLanguageVersion": NoDefaultLanguageVersion = objValue.ToBoolOrDefault(false); break;
				case "VlastnostID": VlastnostID = objValue.ToIntOrDefault(0); break;
			}
		}
		
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict[@"HodnotaDateTime"] = HodnotaDateTime;
			dict[@"HodnotaDec"] = HodnotaDec;
			dict[@"HodnotaInt"] = HodnotaInt;
			dict[@"HodnotaText"] = HodnotaText;
			dict[@"NoDefaultLanguageVersion"] = NoDefaultLanguageVersion;
			// A zero VlastnostID is saved as null rather than as ID 0.
			dict[@"VlastnostID"] = VlastnostID.NullifyZero();
			if (bSaveID) dict[@"ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddDateTime(rd["HodnotaDateTime"], sb);
			Utils.AddDecimal(rd["HodnotaDec"], sb);
			Utils.AddInt(rd["HodnotaInt"], sb);
			Utils.AddString(rd["HodnotaText"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddBool(rd["NoDefaultLanguageVersion"], sb);
			Utils.AddInt(rd["VlastnostID"], sb);
		}

		/// <summary>Header for SqlToTextBuilder</summary>
		public const string SqlToTextBuilderHeader = @"HodnotaDateTime;HodnotaDec;HodnotaInt;HodnotaText;ID;NoDefaultLanguageVersion;VlastnostID";

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				// Import text is parsed with the cs-CZ culture, matching the export format; an
				// unparseable value becomes the default.
				case "HodnotaDateTime": HodnotaDateTime = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "HodnotaDec": HodnotaDec = strValue.ToDecimalOrDefault(Culture.csCZ, 0M); break;
				case "HodnotaInt": HodnotaInt = strValue.ToIntOrDefault(0); break;
				case "HodnotaText": HodnotaText = Utils.ToStringFromExport(strValue); break;
				case "ID": ID = strValue.ToIntOrDefault(0); break;
				case "NoDefaultLanguageVersion": NoDefaultLanguageVersion = strValue.ToBoolOrDefault(false); break;
				case "VlastnostID": VlastnostID = strValue.ToIntOrDefault(0); break;
			}
		}

		/// <summary>Names of all non-weak external data members, used for debug purposes</summary>
		public static string[] DATA_MEMBER_NAMES = new string[]
		{
			"HodnotaDateTime",
			"HodnotaDec",
			"HodnotaInt",
			"HodnotaText",
			"ID",
			"NoDefaultLanguageVersion",
			"VlastnostID",
		};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		// ---------- HodnotaDateTime -----------

		/// <summary>Data-member of the type datetime mapped to the database column of type datetime not null</summary>
		public virtual DateTime HodnotaDateTime { get; set; }

		// ---------- HodnotaDec -----------

		/// <summary>Data-member of the type decimal mapped to the database column of type decimal not null</summary>
		public virtual decimal HodnotaDec { get; set; }

		// ---------- HodnotaInt -----------

		/// <summary>Data-member of the type int? mapped to the database column of type int not null</summary>
		public virtual int HodnotaInt { get; set; }

		// ---------- HodnotaText -----------

		/// <summary>Maximal text length for the field HodnotaText</summary>
		public const int HodnotaText_MaxLength = 255;
		/// <summary>Data-member of the type string mapped to the database column of type nvarchar(255) not null</summary>
		public virtual string HodnotaText
		{
			set
			{
				// Throws when the text is longer than the 255 characters the column holds, before
				// the field is changed.
				Utils__.CheckLength(value, @"HodnotaText", HodnotaText_MaxLength);
				_strHodnotaText = value;
			}
			get { return _strHodnotaText; }
		}
		/// <summary>Internal field for the property HodnotaText</summary>
		protected string _strHodnotaText;

		// ---------- NoDefaultLanguageVersion -----------

		/// <summary>Data-member of the type bool? mapped to the database column of type bit not null</summary>
		public virtual bool NoDefaultLanguageVersion { get; set; }

		// ---------- VlastnostID -----------

		/// <summary>Data-member of the type int? mapped to the database column of type int not null</summary>
		public virtual int VlastnostID { get; set; }

		// ================ RELATIONSHIPS ================

		/// <summary>Slave part of the master-slave relationship with master Vlastnost</summary>
		public virtual Vlastnost Vlastnost
		{
			get { return DataSource.SelectByID<Vlastnost>(this.VlastnostID); }
			set { VlastnostID = value == null ? 0 : value.ID; }
		}
		/// <summary>Master part of the relationship with kids VerzeProduktu</summary>
		public virtual VerzeProduktu[] Kids_VerzeProduktu_HodnotaNormalni1 { get { return ID <= 0 ? new VerzeProduktu[] {} : DataSource.SelectWhereArray<VerzeProduktu, int>("HodnotaNormalni1ID", this.ID, a => a.HodnotaNormalni1ID); } }
		/// <summary>Master part of the relationship with kids VerzeProduktu</summary>
		public virtual VerzeProduktu[] Kids_VerzeProduktu_HodnotaNormalni2 { get { return ID <= 0 ? new VerzeProduktu[] {} : DataSource.SelectWhereArray<VerzeProduktu, int>("HodnotaNormalni2ID", this.ID, a => a.HodnotaNormalni2ID); } }
		/// <summary>Master part of the relationship with kids HodnotaLangSpec</summary>
		public virtual HodnotaLangSpec[] Kids_HodnotyLangSpecs { get { return ID <= 0 ? new HodnotaLangSpec[] {} : DataSource.SelectWhereArray<HodnotaLangSpec, int>("HodnotaID", this.ID, a => a.HodnotaID); } }
		/// <summary>Master part of the relationship with kids VerzeProduktu</summary>
		public virtual VerzeProduktu[] Kids_VerzeProduktu_HodnotaNormalni3 { get { return ID <= 0 ? new VerzeProduktu[] {} : DataSource.SelectWhereArray<VerzeProduktu, int>("HodnotaNormalni3ID", this.ID, a => a.HodnotaNormalni3ID); } }
		/// <summary>Master part of the relationship with kids VerzeProduktu</summary>
		public virtual VerzeProduktu[] Kids_VerzeProduktu_HodnotaNormalni4 { get { return ID <= 0 ? new VerzeProduktu[] {} : DataSource.SelectWhereArray<VerzeProduktu, int>("HodnotaNormalni4ID", this.ID, a => a.HodnotaNormalni4ID); } }
		/// <summary>Master part of the relationship with kids VerzeProduktu</summary>
		public virtual VerzeProduktu[] Kids_VerzeProduktu_HodnotaNormalni5 { get { return ID <= 0 ? new VerzeProduktu[] {} : DataSource.SelectWhereArray<VerzeProduktu, int>("HodnotaNormalni5ID", this.ID, a => a.HodnotaNormalni5ID); } }
		/// <summary>Master part of the relationship with kids InfoHodnotaProduktu</summary>
		public virtual InfoHodnotaProduktu[] Kids_InfoHodnotyProduktu { get { return ID <= 0 ? new InfoHodnotaProduktu[] {} : DataSource.SelectWhereArray<InfoHodnotaProduktu, int>("HodnotaID", this.ID, a => a.HodnotaID); } }
		/// <summary>Master part of the relationship with kids FulltextWordLocation</summary>
		public virtual FulltextWordLocation[] Kids_FulltextWordLocation { get { return ID <= 0 ? new FulltextWordLocation[] {} : DataSource.SelectWhereArray<FulltextWordLocation, int>("HodnotaID", this.ID, a => a.HodnotaID); } }
		/// <summary>Master part of the relationship with kids AutomaticPageHodnota</summary>
		public virtual AutomaticPageHodnota[] Kids_AutomaticPageHodnota { get { return ID <= 0 ? new AutomaticPageHodnota[] {} : DataSource.SelectWhereArray<AutomaticPageHodnota, int>("HodnotaID", this.ID, a => a.HodnotaID); } }
		/// <summary>True if the object doesn't store any defined datum</summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				// All columns must be empty, VlastnostID included, for the raw check to count the
				// object as empty.
				return HodnotaDateTime.IsEmpty()
					&& HodnotaDec.IsEmpty()
					&& HodnotaInt.IsEmpty()
					&& HodnotaText.IsEmpty()
					&& NoDefaultLanguageVersion.IsEmpty()
					&& VlastnostID.IsEmpty()
				;
			}
		}
		/// <summary>Copy data from this MEntity to another one</summary>
		public override void CopyTo(Hodnota a)
		{
			CopyToEx(a);
			a.HodnotaDateTime = HodnotaDateTime;
			a.HodnotaDec = HodnotaDec;
			a.HodnotaInt = HodnotaInt;
			a.HodnotaText = HodnotaText;
			a.ID = ID;
			a.NoDefaultLanguageVersion = NoDefaultLanguageVersion;
			a.VlastnostID = VlastnostID;
		}
		// ---------- EXTENSIONS ----------

		/// <summary>Check whether the data in the object is data equal to another MEntity</summary>
		public override bool Equals(Hodnota b)
		{
			return EqualsDataEx(b);
		}
		/// <summary>Check whether the data in the object is data equal to another MEntity</summary>
		public override bool EqualsDataEx(Hodnota b)
		{
			if (b == null) return false;
			else if (!EqualsEx(b)) return false; // it it's also rows the same
			else if (HodnotaDateTime != b.HodnotaDateTime) return false;
			else if (HodnotaDec != b.HodnotaDec) return false;
			else if (!(HodnotaInt == b.HodnotaInt)) return false;
			else if (!HodnotaText.EqualsNotNull(b.HodnotaText)) return false;
			else if (!(ID == b.ID)) return false;
			else if (!(NoDefaultLanguageVersion == b.NoDefaultLanguageVersion)) return false;
			else if (!(VlastnostID == b.VlastnostID)) return false;
			else return true;
		}
		/// <summary>Value as a nullable DateTime</summary>
		public DateTime? HodnotaDateTimeX => this.GetDateTimeXValue();
		/// <summary>Enumerated value, always null here</summary>
		public HodnotaVyctova HodnotaVyctova => null;
		/// <summary>Value with its unit</summary>
		public string HodnotaSJednotkou => this.GetHodnotaSJednotkou();
		/// <summary>Return the current language spec for the Hodnota</summary>
		public HodnotaLangSpec CurrentLangSpec()
		{
			Language currentLanguage = DataSource.Status.CurrentLanguage;
			// Translations are stored only for non-default languages, because the Hodnota row
			// itself holds the default-language text.
			if (currentLanguage.IsDefaultLanguage) return null; // no language hodnota exists for the DefaultLanguage
			return FindLangSpec(currentLanguage);
		}
		/// <summary>Return the current language spec for the Hodnota</summary>
		public HodnotaLangSpec FindLangSpec(Language lang)
		{
			// Scans every lang-spec row of this value; the first row with a matching LanguageID
			// wins, and null means no translation.
			foreach(var a in Kids_HodnotyLangSpecs) if (a.LanguageID == lang.ID) return a;
			return null;
		}
		public static Hodnota[] GetHodnotyVlastnosti(int nValue, IDataManager dataSource)
		{
			return dataSource.SelectWhereArray<Hodnota, int>("HodnotaInt", nValue, a => a.HodnotaInt);
		}
		/// <summary>Create a new instance of Hodnota with a type according to the parameter</summary>
		public static Hodnota Create<TYP>(Vlastnost vlastnost, TYP value)
		{
			var a = new Hodnota(vlastnost);
			a.SetValueTyped(value);
			return a;
		}
		/// <summary>Hodnoty for the Vlastnost</summary>
		public static Hodnota[] Find_Hodnota_ByVlastnost(Vlastnost vlastnost)
		{
			// Enumerated properties keep their values elsewhere, so asking for Hodnota rows of one
			// throws instead of returning an empty array.
			if (vlastnost.JeVyctova)
				throw new Exception("Find_IHodnota_ByVlastnost: Vlastnost '" + vlastnost.Nazev + "' je výčtová");
			else return vlastnost.DataSource.SelectWhereArray<Hodnota, int>("VlastnostID", vlastnost.ID, a => a.VlastnostID);
		}
		/// <summary>Hodnoty for the Vlastnost</summary>
		public static Hodnota[] Find_Hodnota_ByVlastnostAndValue<TYP>(Vlastnost vlastnost, TYP value)
		{
			// Each row is compared through GetValueTyped, so TYP must match the property type or
			// the comparison fails or never matches.
			return Find_Hodnota_ByVlastnost(vlastnost).Where(a => a.GetValueTyped<TYP>().Equals(value)).ToArray();
		}
		/// <summary>Method for printing in HTML</summary>
		public virtual string ValueForWeb
		{
			get
			{
				// A value that does not count as non-null prints as an empty string, so no unit is
				// appended to nothing.
				if (!this.JeNenulova) return "";

				string s = DataSource.Status.CurrentLanguage.ConvertToString(Value);
				// Empty or whitespace-only text is returned as it stands and gets no unit, so a
				// blank value never shows a lone unit.
				if (!s.IsNotEmptyTrim()) return s; // empty values, 0, ...

				// unit
				string unit = ZkratkaJednotky;
				if (unit.IsNotEmptyTrim()) s += "\u00A0" + unit;
				return s;
			}
		}

		/// <summary>True if property value is not null</summary>
		public virtual bool JeNenulova => this.GetJeNenulova();

		/// <summary>Value of the property - must be checked for correct propertytype, see IHodnotaCommon_Extensions.CheckPropertyType</summary>
		public virtual object Value
		{
			get
			{
				// Without a Vlastnost there is no type to choose the column by, so the value is
				// null rather than a guess.
				if (VlastnostID == 0) return null;
				return GetValue(this.Vlastnost.Typ.Typ);
			}
			// The setter has no VlastnostID guard; the owning Vlastnost must be set first, because
			// its type picks which column is written.
			set { SetValue(this.Vlastnost.Typ.Typ, value); }
		}

		/// <summary>Master part of the relationship with slave HodnotaLangSpec</summary>
		public virtual HodnotaLangSpec HodnotaLangSpec => CurrentLangSpec();

		/// <summary>Value of the property in the current language</summary>
		public virtual object ValueLang
		{
			get
			{
				switch (this.Vlastnost.Typ.Typ)
				{
					case TypVlastnosti_ETyp.typEnum:
					case TypVlastnosti_ETyp.typInteger:
					case TypVlastnosti_ETyp.typDecimal:
					case TypVlastnosti_ETyp.typDateTime:
						return Value;
					case TypVlastnosti_ETyp.typText:
						// Only text values have translations; when no lang-spec row exists for the
						// current language, the default-language text is used.
						return HodnotaLangSpec?.HodnotaText ?? Value;
					default:
						// Any new property type must be added here as well as in SetValue and
						// GetValue, or reading it throws.
						throw new Exception("Unimplemented: " + this.Vlastnost.Typ.Typ.ToString());
				}
			}
		}

		/// <summary>Set the value of HodnotaText/Int/Dec/DateTime</summary>
		public void SetValue(TypVlastnosti_ETyp typ, object objValue)
		{
			switch (typ)
			{
				// Enum and text both write HodnotaText, which matches GetValue reading HodnotaText
				// for both types.
				case TypVlastnosti_ETyp.typText: HodnotaText = Convert.ToString(objValue); break;
				case TypVlastnosti_ETyp.typInteger: HodnotaInt = Convert.ToInt32(objValue); break;
				case TypVlastnosti_ETyp.typDecimal: HodnotaDec = Obj.GetDecimal(objValue); break;
				case TypVlastnosti_ETyp.typEnum: HodnotaText = Convert.ToString(objValue); break;
				// Dates are parsed with the en-US culture here, the same culture SetValue(string,
				// object) uses, so a string value means the same date in both paths.
				case TypVlastnosti_ETyp.typDateTime: HodnotaDateTime = Convert.ToDateTime(objValue, Culture.enUS); break;
				default: throw new ExceptionMessage("Neznámý typ hodnoty");
			}
		}
		/// <summary>GetValue the value of HodnotaText/Int/Dec/DateTime</summary>
		public object GetValue(TypVlastnosti_ETyp typ)
		{
			switch (typ)
			{
				case TypVlastnosti_ETyp.typEnum:
				case TypVlastnosti_ETyp.typText: return HodnotaText;
				case TypVlastnosti_ETyp.typInteger: return HodnotaInt;
				// Decimals are returned rounded by RoundOptimal, so Value can differ from the
				// stored HodnotaDec.
				case TypVlastnosti_ETyp.typDecimal: return HodnotaDec.RoundOptimal();
				case TypVlastnosti_ETyp.typDateTime: return HodnotaDateTime;
				default: throw new ExceptionMessage("Neznámý typ hodnoty");
			}
		}
		/// <summary>Jednotka zkratka</summary>
		public virtual string ZkratkaJednotky => this.Vlastnost?.JednotkaZkratka;

		/// <summary>Verze1Produktu - the first verze</summary>
		public virtual VerzeProduktu VerzeProduktuSingle
		{ get { var v = Verze1Produktu; if (v.Length  > 0) return v[ 0]; v = Verze2Produktu; if (v.Length > 0) return v[0]; return null; } }

		/// <summary>Verze1Produktu</summary>
		public virtual VerzeProduktu[] Verze1Produktu => Kids_VerzeProduktu_HodnotaNormalni1;

		/// <summary>Verze2Produktu</summary>
		public virtual VerzeProduktu[] Verze2Produktu => Kids_VerzeProduktu_HodnotaNormalni2;

		/// <summary>VerzeProduktu</summary>
		public virtual VerzeProduktu[] VerzeProduktuNormalni1 => Kids_VerzeProduktu_HodnotaNormalni1;

		/// <summary>VerzeProduktu</summary>
		public virtual VerzeProduktu[] VerzeProduktuNormalni2 => Kids_VerzeProduktu_HodnotaNormalni2;

		/// <summary>Info about the Value of the property for the Value of the variant</summary>
		public virtual InfoHodnotaProduktu[] InfoHodnoty => Kids_InfoHodnotyProduktu;

		/// <summary>Info about the Value of the property for the Value of the variant</summary>
		public virtual InfoHodnotaProduktu[] InfoHodnotyProduktu => Kids_InfoHodnotyProduktu;

		public virtual Produkt[] Produkty
		{
			get
			{
				// Products are gathered in a set keyed by ID, so a product that shows up in
				// several info rows is returned only once.
				var produkty = new Mnozina<Produkt>(a => a.ID);
				produkty.AddRange(InfoHodnoty.Select(a => a.Produkt));
				return produkty.ToArray();
			}
		}
		/// <summary>Language</summary>
		public Language Language => DataSource.Status.CurrentLanguage;
		/// <summary>From IHodnotaCommon</summary>
		public int HodnotaID { get { return ID; } set { throw new NotSupportedException(); } }
		/// <summary>From IHodnotaCommon - the master Hodnota is a Language Master in the default Language</summary>
		public int LanguageID { get { return DataSource.Nastaveni.DefaultLanguage.ID; } set { throw new NotSupportedException(); } }
		/// <summary>Master part of the lang-spec relation</summary>
		public virtual ILangObject MasterLangVersion => this;
		/// <summary>Master part of the lang-spec relation</summary>
		public virtual ILangObject[] SlaveLangSpec => Kids_HodnotyLangSpecs;
		/// <summary>Master part of the lang-spec relation, bNastav</summary>
		public virtual ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
		{
			// bNastavHodnoty is ignored; the new translation always starts with a copy of this
			// value's text.
			return CreateLanguageVersionEx(lang);
		}
		/// <summary>Master part of the lang-spec relation</summary>
		public HodnotaLangSpec CreateLanguageVersionEx(Language lang)
		{
			var a = HodnotaLangSpec.Create(this, lang);
			a.Insert();
			return a;
		}

		/// <summary>Debug text</summary>
		public string DebugText
		{
			get
			{
				// Falls back to the type name when there is no property name or value, so the
				// debugger display does not throw.
				if (this.Vlastnost?.Nazev == null || Value == null) return GetType().FullName;
				return this.Vlastnost?.Nazev + ": " + (Value?.ToString()) + "; ";
			}
		}
		/// <summary>Generic getter for the IHasName interface</summary>
		public virtual string Name => this.Vlastnost.Nazev;
		/// <summary>Jméno Vlastnost</summary>
		public string Nazev => this.Vlastnost.Nazev;
		/// <summary>Generic getter for the IHasName interface</summary>
		public string NazevLang => this.Vlastnost.NazevLang;
		/// <summary>Count of places the object is used at</summary>
		public int UsedCount
		{
			get
			{
				// Fulltext locations and lang-spec rows are left out of this count; only variants,
				// info rows and automatic pages count as uses.
				int vp1 = Kids_VerzeProduktu_HodnotaNormalni1.Count();
				int vp2 = Kids_VerzeProduktu_HodnotaNormalni2.Count();
				int vp3 = Kids_VerzeProduktu_HodnotaNormalni3.Count();
				int vp4 = Kids_VerzeProduktu_HodnotaNormalni4.Count();
				int vp5 = Kids_VerzeProduktu_HodnotaNormalni5.Count();
				int hp = Kids_InfoHodnotyProduktu.Count();
				int ap = Kids_AutomaticPageHodnota.Count();
				return vp1 + vp2 + vp3 + vp4 + vp5 + hp + ap;
			}
		}

		public Hodnota(Vlastnost vlastnost, object objValue) : this(vlastnost) { Value = objValue; }
		public Hodnota(Vlastnost vlastnost) : base(vlastnost.DataSource) { this.Vlastnost = vlastnost; }
		public Hodnota(IDataManager dataSource) : base(dataSource) {}
		/// <summary>True if the object doesn't store any defined datum</summary>
		public override bool IsEmpty => HodnotaText.IsEmpty() && HodnotaInt == 0 && HodnotaDec == 0 && HodnotaDateTime == DateTime.MinValue;
		/// <summary>Remove duplicites found in this value</summary>
		public void Cisteni()
		{
			var infoHodnoty = Kids_InfoHodnotyProduktu;
			// With one or no info row there is nothing shared, so nothing is split off.
			if(infoHodnoty.Length <= 1)	return;
			// The loop starts at 1: the first info row keeps this value, and every other row gets
			// its own copy.
			for(int i = 1; i < infoHodnoty.Length; i++)
			{
				var info = infoHodnoty[i];
				// The copy is inserted before it is assigned, so it already has an ID when the
				// info row is pointed at it.
				var hodnota = info.Hodnota.Duplicate();
				hodnota.Insert();
				info.Hodnota = hodnota;
				info.UpdateSmart();
			}
		}
		public override void Insert()
		{
			base.Insert();
			// The fulltext index is refreshed after the base insert, because the new row's ID is
			// needed to link its word locations.
			UpdateFulltext();
		}
		public override void Update()
		{
			base.Update();
			UpdateFulltext();
		}
		public override void Delete()
		{
			// Fulltext locations point at this row, so they are removed before the row itself is
			// deleted.
			Kids_FulltextWordLocation.ForEach(a => a.Delete());
			base.Delete();
		}
		public virtual void UpdateFulltext()
		{
			// Fulltext upkeep runs only on the server; client-side saves leave the index as it is.
			if (DataSource.RunsAtServer) FulltextWordLocation.UpdateHodnota(this);
		}
	}
}
