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

namespace ME.EShop.DataEx
{
	/// <summary>Language-specific objects of Hodnota</summary>
	public class HodnotaLangSpec : BaseDataObjectEx<HodnotaLangSpec>, IHodnotaLangSpecData, IHasLanguageID, ILangCommonData, IHasLanguage,
		IComboSlaveLang<Hodnota, HodnotaLangSpec>, IHasJoinedMasterID
	{
		/// <summary>Name of the database table this MEntity is based on</summary>
		public const string TABLE_NAME = "HodnotyLangSpecs";

		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			HodnotaID = rd.GetInt32(@"HodnotaID");
			HodnotaText = rd.GetString(@"HodnotaText");
			ID = rd.GetInt32(@"ID");
			LanguageID = rd.GetInt32(@"LanguageID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "HodnotaID": HodnotaID = objValue.ToIntOrDefault(0); break;
				case "HodnotaText": HodnotaText = objValue as string; break;
				case "ID": ID = objValue.ToIntOrDefault(0); break;
				case "LanguageID": LanguageID = objValue.ToIntOrDefault(0); break;
			}
		}
		
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// Zero IDs are saved as null, so a lang-spec row with no master or no language is
			// written without those references.
			dict[@"HodnotaID"] = HodnotaID.NullifyZero();
			dict[@"HodnotaText"] = HodnotaText;
			dict[@"LanguageID"] = LanguageID.NullifyZero();
			if (bSaveID) dict[@"ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["HodnotaID"], sb);
			Utils.AddString(rd["HodnotaText"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["LanguageID"], sb);
		}

		/// <summary>Header for SqlToTextBuilder</summary>
		public const string SqlToTextBuilderHeader = @"HodnotaID;HodnotaText;ID;LanguageID";

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "HodnotaID": HodnotaID = strValue.ToIntOrDefault(0); break;
				case "HodnotaText": HodnotaText = Utils.ToStringFromExport(strValue); break;
				case "ID": ID = strValue.ToIntOrDefault(0); break;
				case "LanguageID": LanguageID = strValue.ToIntOrDefault(0); break;
			}
		}

		/// <summary>Names of all non-weak external data members, used for debug purposes</summary>
		public static string[] DATA_MEMBER_NAMES = new string[]
		{
			"HodnotaID",
			"HodnotaText",
			"ID",
			"LanguageID",
		};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		// ---------- HodnotaID -----------

		/// <summary>Data-member of the type int? mapped to the database column of type int not null</summary>
		public virtual int HodnotaID { get; set; }

		// ---------- HodnotaText -----------

		/// <summary>Maximal text length for the field HodnotaText</summary>
		public const int HodnotaText_MaxLength = 255;
		/// <summary>Data-member of the type string mapped to the database column of type nvarchar(255) not null</summary>
		public virtual string HodnotaText
		{
			set
			{
				// Same 255-character limit as the master text; longer text throws before the field
				// changes.
				Utils__.CheckLength(value, @"HodnotaText", HodnotaText_MaxLength);
				_strHodnotaText = value;
			}
			get { return _strHodnotaText; }
		}
		/// <summary>Internal field for the property HodnotaText</summary>
		protected string _strHodnotaText;

		// ---------- LanguageID -----------

		/// <summary>Data-member of the type int? mapped to the database column of type int not null</summary>
		public virtual int LanguageID { get; set; }

		// ================ RELATIONSHIPS ================

		/// <summary>Slave part of the master-slave relationship with master Hodnota</summary>
		public virtual Hodnota Hodnota
		{
			// Looked up again by HodnotaID on every read, so after JoinedMaster is set, reads
			// follow the new ID.
			get { return DataSource.SelectByID<Hodnota>(this.HodnotaID); }
			set { HodnotaID = value == null ? 0 : value.ID; }
		}
		/// <summary>Slave part of the master-slave relationship with master Language</summary>
		public virtual Language Language
		{
			get { return DataSource.SelectByID<Language>(this.LanguageID); }
			set { LanguageID = value == null ? 0 : value.ID; }
		}
		/// <summary>True if the object doesn't store any defined datum</summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return HodnotaID.IsEmpty()
					&& HodnotaText.IsEmpty()
					&& LanguageID.IsEmpty()
				;
			}
		}
		/// <summary>Copy data from this MEntity to another one</summary>
		public override void CopyTo(HodnotaLangSpec a)
		{
			CopyToEx(a);
			a.HodnotaID = HodnotaID;
			a.HodnotaText = HodnotaText;
			a.ID = ID;
			a.LanguageID = LanguageID;
		}
		// ---------- EXTENSIONS ----------

		/// <summary>Check whether the data in the object is data equal to another MEntity</summary>
		public override bool Equals(HodnotaLangSpec b)
		{
			return EqualsDataEx(b);
		}
		/// <summary>Check whether the data in the object is data equal to another MEntity</summary>
		public override bool EqualsDataEx(HodnotaLangSpec b)
		{
			if (b == null) return false;
			else if (!EqualsEx(b)) return false; // it it's also rows the same
			else if (!(HodnotaID == b.HodnotaID)) return false;
			else if (!HodnotaText.EqualsNotNull(b.HodnotaText)) return false;
			else if (!(ID == b.ID)) return false;
			else if (!(LanguageID == b.LanguageID)) return false;
			else return true;
		}
		/// <summary>NoDefaultLanguageVersion of the Master</summary>
		public bool NoDefaultLanguageVersion => Hodnota.NoDefaultLanguageVersion;
		/// <summary>The joined master</summary>
		public Hodnota JoinedMaster
		{
			get { return this.Hodnota; }
			set { this.Hodnota = value; }
		}
		/// <summary>The joined master</summary>
		public int JoinedMasterID
		{
			get { return this.HodnotaID; }
			set { this.HodnotaID = value; }
		}
		/// <summary>Master part of the lang-spec relation</summary>
		public ILangObject MasterLangVersion => Hodnota;
		/// <summary>Master part of the lang-spec relation</summary>
		public ILangObject[] SlaveLangSpec => Hodnota.SlaveLangSpec;
		/// <summary>Master part of the lang-spec relation</summary>
		public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
		{
			// Creating a translation is always passed on to the master, so every lang-spec row
			// hangs off one Hodnota.
			return Hodnota.CreateLanguageVersionAndInsert(lang, bNastavHodnoty);
		}
		/// <summary>Create language-specific version</summary>
		public static HodnotaLangSpec Create(Hodnota hodnota, Language lang) => new HodnotaLangSpec(hodnota.DataSource) { HodnotaID = hodnota.ID, LanguageID = lang.ID, HodnotaText = hodnota.HodnotaText };

		public HodnotaLangSpec(IDataManager dataSource) : base(dataSource) {}
	}
}
