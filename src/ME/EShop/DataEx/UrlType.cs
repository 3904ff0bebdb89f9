/*
 * Maps a fixed set of URL kinds between the EType enum, the text identifiers stored in the
 * URLTypes table and display labels, and moves a row's ID and TextIdent between SQL readers,
 * dictionaries, import strings and delimited text. GetByType turns an enum value into its text and
 * looks up the matching row. If that row is missing, GenerateAll first inserts a row for every
 * enum value that lacks one. Typ goes the other way, parsing the stored TextIdent back into an
 * enum value and throwing on text it does not know.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ME.EShop.Common;
using FentaNex.Sys;
using ME.Ut;
using FentaNex.Data.Sql;
using FentaNex.Text;


namespace ME.EShop.DataEx
{
	public class UrlType : BaseDataObjectEx<UrlType>
	{
		public const string TABLE_NAME = "URLTypes";

		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			// Columns are read by name, and ReadFromFinish is called only after both properties
			// are assigned.
			ID = rd.GetInt32("ID");
			TextIdent = rd.GetString("TextIdent");

			ReadFromFinish();
		}



		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				// The `as` cast turns any non-string value into null rather than throwing; ID
				// instead goes through ToIntOrDefault.
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "TextIdent": TextIdent = objValue as string; break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "TextIdent" };

		/// <summary>
		/// TextIdent is always written, while ID is added only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["TextIdent"] = TextIdent;

			if (bSaveID) dict["ID"] = ID;
		}



		/// <summary>
		/// The header's column order matches the order in which SqlToTextBuilder appends values, so
		/// both must change together.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;TextIdent";

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["TextIdent"], sb);
		}


		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "ID": ID = strValue.ToIntOrDefault(); break;
				// Unlike SetValue, the import path runs the incoming text through
				// ToStringFromExport before it reaches the TextIdent setter.
				case "TextIdent": TextIdent = strValue.ToStringFromExport(); break;
			}
		}



		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }



		/// <summary>
		/// Every assignment to TextIdent, including those in object initializers, SetValue,
		/// SetImportValue and CopyTo, is passed to CheckLength against this limit of 50 before the
		/// field is stored.
		/// </summary>
		public const int TextIdent_MaxLength = 50;
		protected string _strTextIdent;
		public virtual string TextIdent
		{
			get { return _strTextIdent; }
			set
			{
				Utils__.CheckLength(value, "TextIdent", TextIdent_MaxLength);

				_strTextIdent = value;
			}
		}


		/// <summary>
		/// An unsaved object (ID of 0 or less) gets an empty array without a query; otherwise each
		/// access runs a new select of Url rows whose UrlTypID equals this ID.
		/// </summary>
		public virtual Url[] Kids_URLs { get { return ID > 0 ? DataSource.SelectWhereArray<Url, int>("UrlTypID", ID, a => a.UrlTypID) : new Url[0]; } }



		protected override bool IsEmptyRaw
		{
			get
			{
				// Only TextIdent decides emptiness; a row with an ID but empty text still counts
				// as empty.
				return TextIdent.IsEmpty();
			}
		}



		/// <summary>
		/// CopyToEx copies the base part first; ID and TextIdent follow, so the length check runs
		/// again on the target.
		/// </summary>
		public override void CopyTo(UrlType a)
		{
			CopyToEx(a);
			a.ID = ID;
			a.TextIdent = TextIdent;
		}



		public override bool Equals(UrlType b) { return EqualsDataEx(b); }
		/// <summary>
		/// Returns false on null, then compares the base state through EqualsEx, then ID, then
		/// TextIdent through EqualsNotNull, stopping at the first difference.
		/// </summary>
		public override bool EqualsDataEx(UrlType b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (!TextIdent.EqualsNotNull(b.TextIdent)) return false;

			return true;
		}
		#region Legacy

		/// <summary>
		/// Parsed from TextIdent on every access; a null or unlisted text falls to the default
		/// branch of GetTypeByText and throws.
		/// </summary>
		public virtual UrlType.EType Typ
        {
            get
            {
                return GetTypeByText(TextIdent);
            }
        }


        /// <summary>
        /// Builds a new array on each call by copying the enum fields into an ArrayList and
        /// converting it with ToArray(typeof(EType)); GenerateAll iterates this list.
        /// </summary>
        public static EType[] AllTypes
        {
            get
            {
                ArrayList listTypy = new ArrayList(ME.Ut.Obj.GetEnumFields(typeof(EType)));
                return listTypy.ToArray(typeof(EType)) as EType[];
            }
        }


        /// <summary>
        /// The combo label is the raw identifier, not the label from GetCeskyNazevByType.
        /// </summary>
        public override string NazevDoComba
        {
            get
            {
                return TextIdent;
            }
        }



        #region Enum

        /// <summary>
        /// Rows store the text form, not these numbers. A new member needs a case in GetTextByType,
        /// GetCeskyNazevByType and GetTypeByText; otherwise GenerateAll throws in GetTextByType as
        /// soon as AllTypes yields it.
        /// </summary>
        public enum EType
		{
			Page = 0,
			Produkt = 1,
			Kategorie = 2,
			ImageVersion = 3,
			Vyrobce = 4,
			Clanek = 5,
			Priloha = 6,
			PageLangSpec = 7,
			ProduktLangSpec = 8,
			KategorieLangSpec = 9,
			VyrobceLangSpec = 10,
			ClanekLangSpec = 11,
			PrilohaLangSpec = 12,
			CKDestinaceCountry = 13,
			CKDestinaceOblast = 14,
			CKDestinaceStredisko = 15,
			CKHotel = 16,
			AutomaticPage = 17,
			RSSChannel = 18,
            Akce = 19,
            Undefined = 20,
            External = 21,
        }

		/// <summary>
		/// Returns exactly the enum member's name, so GetTypeByText(GetTextByType(x)) gives back x.
		/// A value outside the enum, such as (EType)22, throws.
		/// </summary>
		private static string GetTextByType(EType typ)
		{
			switch (typ)
			{
				case EType.Akce: return "Akce";
				case EType.Clanek: return "Clanek";
				case EType.Kategorie: return "Kategorie";
				case EType.KategorieLangSpec: return "KategorieLangSpec";
				case EType.Page: return "Page";
				case EType.PageLangSpec: return "PageLangSpec";
				case EType.Produkt: return "Produkt";
				case EType.ProduktLangSpec: return "ProduktLangSpec";
				case EType.Vyrobce: return "Vyrobce";
				case EType.VyrobceLangSpec: return "VyrobceLangSpec";
				case EType.ClanekLangSpec: return "ClanekLangSpec";
                case EType.Priloha: return "Priloha";
                case EType.PrilohaLangSpec: return "PrilohaLangSpec";
                case EType.ImageVersion: return "ImageVersion";
				case EType.CKDestinaceCountry: return "CKDestinaceCountry";
				case EType.CKDestinaceOblast: return "CKDestinaceOblast";
				case EType.CKDestinaceStredisko: return "CKDestinaceStredisko";
				case EType.CKHotel: return "CKHotel";
				case EType.AutomaticPage: return "AutomaticPage";
				case EType.RSSChannel: return "RSSChannel";
				case EType.Undefined: return "Undefined"; // Nikam
				case EType.External: return "External"; // Externí adresa
                default: throw new Exception("Neznámý typ: " + typ.ToString());
			}
		}


		/// <summary>
		/// Several values share one label (Kategorie and KategorieLangSpec, for example), so this
		/// mapping cannot be reversed.
		/// </summary>
		public static string GetCeskyNazevByType(EType typ)
		{
			switch (typ)
			{
				case EType.Akce: return "Akce";
				case EType.Clanek: return "Článek";
				case EType.Kategorie: return "Kategorie";
				case EType.KategorieLangSpec: return "Kategorie";
				case EType.Page: return "Stránka";
				case EType.PageLangSpec: return "Stránka";
				case EType.Produkt: return "Produkt";
				case EType.ProduktLangSpec: return "Produkt";
				case EType.Vyrobce: return "Výrobce";
				case EType.VyrobceLangSpec: return "Výrobce";
				case EType.ClanekLangSpec: return "Článek";
                case EType.Priloha: return "Příloha";
                case EType.PrilohaLangSpec: return "Příloha";
                case EType.ImageVersion: return "Obrázek";
				case EType.CKDestinaceCountry: return "Destinace - Země";
				case EType.CKDestinaceOblast: return "Destinace - Oblast";
				case EType.CKDestinaceStredisko: return "Destinace Středisko";
				case EType.CKHotel: return "Hotel";
				case EType.AutomaticPage: return "Automatická stránka";
				case EType.RSSChannel: return "RSSChannel";
				case EType.Undefined: return "-- nikam --";
				case EType.External: return "Odkaz na externí stránku";
                default: throw new Exception("Neznámý typ: " + typ.ToString());
			}
		}

		#endregion

		#region Base

		/// <summary>
		/// An exact, case-sensitive inverse of GetTextByType; "page" or an empty string throws.
		/// </summary>
		private UrlType.EType GetTypeByText(string strTextIdent)
		{
			switch (strTextIdent)
			{
				case "Akce": return UrlType.EType.Akce;
				case "Clanek": return UrlType.EType.Clanek;
				case "Kategorie": return UrlType.EType.Kategorie;
				case "KategorieLangSpec": return UrlType.EType.KategorieLangSpec;
				case "Page": return UrlType.EType.Page;
				case "PageLangSpec": return UrlType.EType.PageLangSpec;
				case "Produkt": return UrlType.EType.Produkt;
				case "ProduktLangSpec": return UrlType.EType.ProduktLangSpec;
				case "Vyrobce": return UrlType.EType.Vyrobce;
				case "VyrobceLangSpec": return UrlType.EType.VyrobceLangSpec;
				case "ClanekLangSpec": return UrlType.EType.ClanekLangSpec;
                case "Priloha": return UrlType.EType.Priloha;
                case "PrilohaLangSpec": return UrlType.EType.PrilohaLangSpec;
                case "ImageVersion": return UrlType.EType.ImageVersion;
				case "CKDestinaceCountry": return UrlType.EType.CKDestinaceCountry;
				case "CKDestinaceOblast": return UrlType.EType.CKDestinaceOblast;
				case "CKDestinaceStredisko": return UrlType.EType.CKDestinaceStredisko;
				case "CKHotel": return UrlType.EType.CKHotel;
				case "AutomaticPage": return UrlType.EType.AutomaticPage;
				case "RSSChannel": return UrlType.EType.RSSChannel;
				case "Undefined": return UrlType.EType.Undefined;
				case "External": return UrlType.EType.External;
                default: throw new Exception("Neznámý typ: " + strTextIdent);
			}
		}



        public UrlType(IDataManager dataSource) : base(dataSource) { }



        /// <summary>
        /// Calling it repeatedly is harmless: rows that already exist are left as they are, and
        /// only missing identifiers are inserted.
        /// </summary>
        public static void Cisteni(IDataManager dataSource)
		{
			GenerateAll(dataSource);
		}

		/// <summary>
		/// Runs one select per enum value and inserts a row only when that select finds nothing. If
		/// only "Page" and "Produkt" exist, every other identifier gets one new row, and existing
		/// duplicates are not touched.
		/// </summary>
		private static void GenerateAll(IDataManager dataSource)
		{
			foreach (EType typ in UrlType.AllTypes)
			{
				string strText = UrlType.GetTextByType(typ);
				UrlType[] list = dataSource.SelectWhereArray<UrlType, string>("TextIdent", strText, a => a.TextIdent);

				if (list.Length == 0)
				{
					UrlType newItem = new UrlType(dataSource) {TextIdent = strText};
					newItem.Insert();
				}
			}
		}

		/// <summary>
		/// On a miss, GenerateAll fills in all missing identifiers, not only strText. The second
		/// select always runs, and when several rows share the text, the first one returned wins.
		/// </summary>
		private static UrlType GetByTypeInternal(string strText, IDataManager dataSource)
		{
			UrlType[] all = dataSource.SelectWhereArray<UrlType, string> ("TextIdent", strText, a => a.TextIdent);
			if (all.Length == 0)
			{
				GenerateAll(dataSource);
			}

			all = dataSource.SelectWhereArray<UrlType, string>("TextIdent", strText, a => a.TextIdent);
			return all[0];
		}

		#endregion

		#region ST


		/// <summary>
		/// An unknown enum value throws in GetTextByType before any database access.
		/// </summary>
		public static UrlType GetByType(EType typ, IDataManager dataSource)
		{
			string strText = GetTextByType(typ);
			UrlType ret = GetByTypeInternal(strText, dataSource);

			return ret;
		}
        #endregion
        #endregion .Legacy
    }
}
