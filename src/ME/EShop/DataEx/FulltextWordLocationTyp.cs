/*
 * Maps one row of the FulltextWordLocationTyp table to an object. ReadFrom fills it from a
 * SqlDataReader, SetValue and SetImportValue set a single column by name, SaveToDict writes the
 * columns into a dictionary, and SqlToTextBuilder writes a row in the column order of
 * SqlToTextBuilderHeader. Nazev holds the name of one ETyp member. GetTyp finds or inserts the row
 * for a given member through the data source's cached list, and Typ turns Nazev back into the enum
 * value. GetWeight gives a fixed weight for each member.
 */
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;
using ME.Ut;
using ME.WinForm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ME.EShop.DataEx {
	public class FulltextWordLocationTyp : BaseDataObjectEx<FulltextWordLocationTyp>, ME.WinForm.IShell {
		public const string TABLE_NAME = "FulltextWordLocationTyp";
		public const string SqlToTextBuilderHeader = "ID;Nazev";
		public const int Nazev_MaxLength = 150;
		protected string _strNazev;
		public override string DBTableName { get { return TABLE_NAME; } }
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd) {
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			ReadFromFinish();
		}
		public override void SetValue(string strName, object objValue) {
			switch (strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				// The `as` cast turns any non-string value, DBNull included, into null instead of
				// throwing.
				case "Nazev": Nazev = objValue as string; break;
			}
		}
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
			dict["Nazev"] = Nazev;
			if (bSaveID) dict["ID"] = ID;
		}
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb) {
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
		}
		public override void SetImportValue(string strName, string strValue) {
			switch (strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
			}
		}
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		public virtual string Nazev {
			get { return _strNazev; }
			set {
				// Every assignment, including those from ReadFrom and the import paths, goes
				// through this length check against Nazev_MaxLength (150).
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}
		/// <summary>
		/// An object with ID 0 or less returns an empty array without querying the data source.
		/// </summary>
		public virtual FulltextWordLocation[] Kids_FulltextWordLocation { get { return (ID > 0) ? DataSource.SelectWhereArray<FulltextWordLocation, int>("TypID", ID, a => a.TypID) : new FulltextWordLocation[] { }; } }
		protected override bool IsEmptyRaw {
			get {
				// Only Nazev decides emptiness, so a row with an ID but no Nazev counts as empty.
				return Nazev.IsEmpty();
			}
		}
		public override void CopyTo(FulltextWordLocationTyp a) {
			CopyToEx(a);
			a.ID = ID;
			a.Nazev = Nazev;
		}
		public override bool Equals(FulltextWordLocationTyp b) { return EqualsDataEx(b); }
		/// <summary>
		/// EqualsEx is compared first, then ID, then Nazev, and the first difference returns false.
		/// </summary>
		public override bool EqualsDataEx(FulltextWordLocationTyp b) {
			if (b == null) return false;
			else if (!EqualsEx(b)) return false;
			else if (ID != b.ID) return false;
			else if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			else return true;
		}
		static public string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev" };
		/// <summary>
		/// ProduktNazev and ClanekNazev weigh 10 and every other member weighs 1. For example,
		/// ProduktCode has no case of its own and falls to the default, giving 1.
		/// </summary>
		public static decimal GetWeight(FulltextWordLocationTyp.ETyp eTyp) {
			switch (eTyp) {
				case FulltextWordLocationTyp.ETyp.ProduktNazev: return 10;
				case FulltextWordLocationTyp.ETyp.ProduktPopis: return 1;
				case FulltextWordLocationTyp.ETyp.ClanekNazev: return 10;
				case FulltextWordLocationTyp.ETyp.EditableContent: return 1;
                default: return 1;
			}
		}
		/// <summary>
		/// The member name is the key, so ETyp.ProduktEAN is looked up as Nazev "ProduktEAN". When
		/// no such row is cached, a new one is saved and the cached list is reset so the next
		/// lookup sees it. The new object is returned directly rather than re-read from the list.
		/// </summary>
		public static FulltextWordLocationTyp GetTyp(FulltextWordLocationTyp.ETyp eTyp, IDataManager dataSource) {
			string strNazev = eTyp.ToString();
			var typ = dataSource.Status.All_FulltextWordLocationTyp.FirstOrDefault(a => a.Nazev == strNazev);
			if (typ == null) {
				typ = new FulltextWordLocationTyp(dataSource) {
					Nazev = strNazev,
				};
				typ.UpdateSmart();
				dataSource.Status.Reset_FulltextWordLocationTyp();
			}
			return typ;
		}
		/// <summary>
		/// Member names are stored as text in Nazev. Renaming a member makes GetTyp insert a new
		/// row for it, and makes Typ throw for rows saved under the old name.
		/// </summary>
		public enum ETyp {
			ProduktNazev,
			ProduktLangSpecNazev,
			ProduktLangSpecPopis,
			ProduktPopis,
			ProduktCode,
			ProduktObjednaciKod,
			ProduktEAN,
			ProduktVyrobce,
            ProduktEditableContents,

            ClanekNazev,
			ClanekLangSpecNazev,

            PageNazev,
            PageLangSpecNazev,

            KategorieNazev,
			KategorieLangSpecNazev,

			PrilohaNazev,

			VyrobceNazev,
			VyrobceLangSpecNazev,

			Hodnota,

			EditableContent,

			AkceNazev,
			AkceAnotace,
		}
		public ETyp Typ {
			get {
				// This is a case-sensitive scan of every enum field against Nazev. A Nazev that
				// matches no member reaches the throw below.
				foreach (ETyp typ in Obj.GetEnumFields(typeof(ETyp))) if (typ.ToString() == Nazev) return typ;
				throw new Exception("Unknown type: " + Nazev);
			}
		}
		public FulltextWordLocationTyp(IDataManager dataSource) : base(dataSource) { }
	}
}
