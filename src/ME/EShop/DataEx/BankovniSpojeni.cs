/*
 * Maps one BankovniSpojeni row onto an object and back with the name-keyed ReadFrom, SetValue,
 * SetImportValue, SaveToDict and SqlToTextBuilder methods. Each string setter checks its value
 * against a MaxLength constant before storing it. Ucet joins PredcisliUctu, CisloUctu and KodBanky
 * into one text and splits such a text back into the three fields. SaveToData and CreateFromData
 * convert to and from I_BankovniSpojeni_Data, which comes from the visitor-status services on
 * DataSource. That conversion carries no ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FentaNex.Data.Sql;
using FentaNex.Text;
using ME.DataGridEx;
using FentaNex.Sys;
using ME.Ut;
using System.Data.SqlClient;
using Alvivel.Interfaces.Cms.VisitorStatus;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

namespace ME.EShop.DataEx
{
	public class BankovniSpojeni : BaseDataObjectEx<BankovniSpojeni>
	{
		public const string TABLE_NAME = "BankovniSpojeni";

		public override string DBTableName {
			get { return TABLE_NAME; }
		}

		/// <summary>
		/// Every string column is assigned through its setter, so a stored value longer than its
		/// MaxLength reaches CheckLength during the read.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd) {
			AdresaID = rd.GetInt32("AdresaID");
			CisloUctu = rd.GetString("CisloUctu");
			IBAN = rd.GetString("IBAN");
			ID = rd.GetInt32("ID");
			KodBanky = rd.GetString("KodBanky");
			NazevBanky = rd.GetString("NazevBanky");
			NazevUctu = rd.GetString("NazevUctu");
			PredcisliUctu = rd.GetString("PredcisliUctu");
			SWIFT = rd.GetString("SWIFT");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName) {
				case "AdresaID": AdresaID = objValue.ToIntOrDefault(); break;
				case "CisloUctu": CisloUctu = objValue as string; break;
				case "IBAN": IBAN = objValue as string; break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "KodBanky": KodBanky = objValue as string; break;
				case "NazevBanky": NazevBanky = objValue as string; break;
				case "NazevUctu": NazevUctu = objValue as string; break;
				case "PredcisliUctu": PredcisliUctu = objValue as string; break;
				case "SWIFT": SWIFT = objValue as string; break;
			}
		}

		/// <summary>
		/// AdresaID passes through NullifyZero. ID is written only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["AdresaID"] = AdresaID.NullifyZero();
			dict["CisloUctu"] = CisloUctu;
			dict["IBAN"] = IBAN;
			dict["KodBanky"] = KodBanky;
			dict["NazevBanky"] = NazevBanky;
			dict["NazevUctu"] = NazevUctu;
			dict["PredcisliUctu"] = PredcisliUctu;
			dict["SWIFT"] = SWIFT;
			if (bSaveID)
				dict["ID"] = ID;
		}

		/// <summary>
		/// Column order matches SqlToTextBuilderHeader and DATA_MEMBER_NAMES; keep all three in
		/// step.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
			Utils.AddInt(rd["AdresaID"], sb);
			Utils.AddString(rd["CisloUctu"], sb);
			Utils.AddString(rd["IBAN"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["KodBanky"], sb);
			Utils.AddString(rd["NazevBanky"], sb);
			Utils.AddString(rd["NazevUctu"], sb);
			Utils.AddString(rd["PredcisliUctu"], sb);
			Utils.AddString(rd["SWIFT"], sb);
		}

		public const string SqlToTextBuilderHeader = "AdresaID;CisloUctu;IBAN;ID;KodBanky;NazevBanky;NazevUctu;PredcisliUctu;SWIFT";

		public override void SetImportValue(string strName, string strValue) {
			switch (strName) {
				case "AdresaID": AdresaID = strValue.ToIntOrDefault(); break;
				case "CisloUctu": CisloUctu = Utils.ToStringFromExport(strValue); break;
				case "IBAN": IBAN = Utils.ToStringFromExport(strValue); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "KodBanky": KodBanky = Utils.ToStringFromExport(strValue); break;
				case "NazevBanky": NazevBanky = Utils.ToStringFromExport(strValue); break;
				case "NazevUctu": NazevUctu = Utils.ToStringFromExport(strValue); break;
				case "PredcisliUctu": PredcisliUctu = Utils.ToStringFromExport(strValue); break;
				case "SWIFT": SWIFT = Utils.ToStringFromExport(strValue); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = { "AdresaID", "CisloUctu", "IBAN", "ID", "KodBanky", "NazevBanky", "NazevUctu", "PredcisliUctu", "SWIFT" };

		public override string[] DataMemberNames {
			get { return DATA_MEMBER_NAMES; }
		}

		public virtual int AdresaID { get; set; }

		/// <summary>
		/// CheckLength receives the value, the column name and the limit before the field is
		/// assigned. Each string property below repeats this pattern with its own limit, for
		/// example 10 for KodBanky and PredcisliUctu.
		/// </summary>
		public const int CisloUctu_MaxLength = 50;
		protected string _strCisloUctu;
		public virtual string CisloUctu {
			get { return _strCisloUctu; }
			set {
				Utils__.CheckLength(value, "CisloUctu", CisloUctu_MaxLength);
				_strCisloUctu = value;
			}
		}

		public const int IBAN_MaxLength = 50;
		protected string _strIBAN;
		public virtual string IBAN {
			get { return _strIBAN; }
			set {
				Utils__.CheckLength(value, "IBAN", IBAN_MaxLength);
				_strIBAN = value;
			}
		}

		public const int KodBanky_MaxLength = 10;
		protected string _strKodBanky;
		public virtual string KodBanky {
			get { return _strKodBanky; }
			set {
				Utils__.CheckLength(value, "KodBanky", KodBanky_MaxLength);
				_strKodBanky = value;
			}
		}

		public const int NazevBanky_MaxLength = 200;
		protected string _strNazevBanky;
		public virtual string NazevBanky {
			get { return _strNazevBanky; }
			set {
				Utils__.CheckLength(value, "NazevBanky", NazevBanky_MaxLength);
				_strNazevBanky = value;
			}
		}

		public const int NazevUctu_MaxLength = 150;
		protected string _strNazevUctu;
		public virtual string NazevUctu {
			get { return _strNazevUctu; }
			set {
				Utils__.CheckLength(value, "NazevUctu", NazevUctu_MaxLength);
				_strNazevUctu = value;
			}
		}

		public const int PredcisliUctu_MaxLength = 10;
		protected string _strPredcisliUctu;
		public virtual string PredcisliUctu {
			get { return _strPredcisliUctu; }
			set {
				Utils__.CheckLength(value, "PredcisliUctu", PredcisliUctu_MaxLength);
				_strPredcisliUctu = value;
			}
		}

		public const int SWIFT_MaxLength = 50;
		protected string _strSWIFT;
		public virtual string SWIFT {
			get { return _strSWIFT; }
			set {
				Utils__.CheckLength(value, "SWIFT", SWIFT_MaxLength);
				_strSWIFT = value;
			}
		}

		/// <summary>
		/// Resolves AdresaID through DataSource on each read. Assigning null stores 0.
		/// </summary>
		public virtual Adresa Adresa {
			get { return DataSource.SelectByID<Adresa>(AdresaID); }
			set { AdresaID = value?.ID ?? 0; }
		}

		/// <summary>
		/// Returns the Subjekt rows whose BankovniSpojeniID equals this ID. An ID of zero or less
		/// returns an empty array without a query.
		/// </summary>
		public virtual Subjekt[] Kids_Subjekty {
			get { return ID > 0 ? DataSource.SelectWhereArray<Subjekt, int>("BankovniSpojeniID", ID, a => a.BankovniSpojeniID) : new Subjekt[0]; }
		}

		/// <summary>
		/// True only when all eight columns other than ID are empty.
		/// </summary>
		protected override bool IsEmptyRaw {
			get {
				return AdresaID.IsEmpty() && 
				CisloUctu.IsEmpty() && 
				IBAN.IsEmpty() && 
				KodBanky.IsEmpty() && 
				NazevBanky.IsEmpty() && 
				NazevUctu.IsEmpty() && 
				PredcisliUctu.IsEmpty() && 
				SWIFT.IsEmpty();
			}
		}

		public override void CopyTo(BankovniSpojeni a) {
			CopyToEx(a);
			a.AdresaID = AdresaID;
			a.CisloUctu = CisloUctu;
			a.IBAN = IBAN;
			a.ID = ID;
			a.KodBanky = KodBanky;
			a.NazevBanky = NazevBanky;
			a.NazevUctu = NazevUctu;
			a.PredcisliUctu = PredcisliUctu;
			a.SWIFT = SWIFT;
		}

		public override bool Equals(BankovniSpojeni b) => EqualsDataEx(b);
		/// <summary>
		/// Null, or a failing EqualsEx, gives false. After that, every column including ID must
		/// match.
		/// </summary>
		public override bool EqualsDataEx(BankovniSpojeni b) {
			if(b == null) return false;
			if(!EqualsEx(b)) return false;

			if(AdresaID != b.AdresaID) return false;
			if(!CisloUctu.EqualsNotNull(b.CisloUctu)) return false;
			if(!IBAN.EqualsNotNull(b.IBAN)) return false;
			if(ID != b.ID) return false;
			if(!KodBanky.EqualsNotNull(b.KodBanky)) return false;
			if(!NazevBanky.EqualsNotNull(b.NazevBanky)) return false;
			if(!NazevUctu.EqualsNotNull(b.NazevUctu)) return false;
			if(!PredcisliUctu.EqualsNotNull(b.PredcisliUctu)) return false;
			if(!SWIFT.EqualsNotNull(b.SWIFT)) return false;
			return true;
		}

		/// <summary>
		/// With PredcisliUctu "19" and CisloUctu "123457" this gives "19-123457"; with no prefix it
		/// is just CisloUctu. KodBanky is never included.
		/// </summary>
		public string PredcisliACisloUctu => (PredcisliUctu.IsNotEmpty() ? $"{PredcisliUctu}-{CisloUctu}" : CisloUctu);
		/// <summary>
		/// The getter adds "-" only after a nonempty prefix and "/KodBanky" only when a code
		/// exists, so "19", "123457" and "0100" give "19-123457/0100". With neither prefix nor
		/// code, the result is just "123457". The setter reverses this by splitting on "-" first
		/// and then on "/", and assigns through the length-checked setters.
		/// </summary>
		public string Ucet
		{
			get { 
				string ucet = PredcisliUctu;
				if(ucet.IsNotEmpty()) ucet += "-";
				ucet += CisloUctu;
				if(KodBanky.IsNotEmpty()) ucet = $"{ucet}/{KodBanky}";
				return ucet;
			}
			set {
				// The number of "-" sections chooses the branch.
				var sections = value.SplitToSectionsStr("-");
				switch(sections.Length) {
					// With no sections, all three fields are cleared.
					case 0: 
						PredcisliUctu = CisloUctu = KodBanky = null;
						break;
					// Prefix and number: "19-123457/0100" gives prefix "19", number "123457" and
					// code "0100". Only the prefix is trimmed. A second part that does not split
					// into exactly two "/" sections uses its first section as the number and
					// leaves no code.
					case 2:
						PredcisliUctu = sections[0].Trim();
						switch(sections[1].SplitToSectionsStr("/").Length) {
							case 2:
								CisloUctu = sections[1].SplitToSectionsStr("/")[0];
								KodBanky = sections[1].SplitToSectionsStr("/")[1];
								break;
							default:
								CisloUctu = sections[1].SplitToSectionsStr("/")[0];
								KodBanky = null;
								break;
						}
						break;
					// "123457/0100" gives number "123457" and code "0100" with no prefix.
					case 1:
						PredcisliUctu = null;
						if(sections[0].SplitToSectionsStr("/").Length == 2) {
							CisloUctu = sections[0].SplitToSectionsStr("/")[0];
							KodBanky = sections[0].SplitToSectionsStr("/")[1];
						} else {
							CisloUctu = value.Trim();
							KodBanky = null;
						}
						break;
					// Three or more sections, such as "1-2-3", are not parsed. The whole trimmed
					// text becomes the number, and prefix and code are cleared.
					default:
						PredcisliUctu = null;
						CisloUctu = value.Trim();
						KodBanky = null;
						break;
				}
			}
		}

		public static GridFormatter GridFormat
		{
			get {
				return new GridFormatter();
			}
		}

		/// <summary>
		/// Returns a reason text whenever the base IsEmpty is false, and null otherwise.
		/// </summary>
		public string SerializationNeededReason
		{
			get
			{
				if (!IsEmpty) return "BankovniSpojeniShell: !IsEmpty";
				return null;
			}
		}

		public BankovniSpojeni(Common.IDataManager dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Arguments are positional, in the order NewBankovniSpojeni takes them, which differs from
		/// the column order, so reordering them swaps fields. Empty strings go through NullifyEmpty
		/// and a zero AdresaID through NullifyZero. ID is not passed.
		/// </summary>
		internal I_BankovniSpojeni_Data SaveToData()
		{
			var res = DataSource.CF.Cms.VisitorStatusServices.NewBankovniSpojeni(
				NazevUctu.NullifyEmpty(), 
				PredcisliUctu.NullifyEmpty(),
				CisloUctu.NullifyEmpty(),
				KodBanky.NullifyEmpty(),
				NazevBanky.NullifyEmpty(),
				AdresaID.NullifyZero(),
				IBAN.NullifyEmpty(),
				SWIFT.NullifyEmpty());
			return res;
		}

		/// <summary>
		/// Returns null for a null source. The new object takes no ID from the source, and a null
		/// AdresaID becomes 0 through GetValueOrDefault. Strings are copied as given, through the
		/// length-checked setters.
		/// </summary>
		public static BankovniSpojeni CreateFromData(I_BankovniSpojeni_Data src, Common.IDataManager dataSource)
		{
			if (src == null) return null;
			BankovniSpojeni res = new BankovniSpojeni(dataSource)
			{ 
				NazevUctu = src.NazevUctu, 
				PredcisliUctu = src.PredcisliUctu,
				CisloUctu = src.CisloUctu,
				KodBanky = src.KodBanky,
				NazevBanky = src.NazevBanky,
				AdresaID = src.AdresaID.GetValueOrDefault(),
				IBAN = src.IBAN,
				SWIFT = src.SWIFT
			};
			return res;
		}
	}
}
