/*
 * Represents a photo gallery row that forms a tree through ParentID, with sibling order given by
 * Poradi. The tree is read through Kids, the recursive AllKids and AllKidsAndSelf, FullPath, and
 * IsParentOf, and each of these queries DataSource as it walks. CanUseAsParent and NormalizeKids
 * keep the tree consistent when it is edited. The gallery also serves as the master language
 * object, and FotogalerieLangSpec rows are its per-language versions.
 */
namespace ME.EShop.DataEx {
using System.Linq;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;
/// <summary>
/// The debugger display calls FullPath, which loads every ancestor from DataSource.
/// </summary>
[System.Diagnostics.DebuggerDisplay( "Fotogalerie: {FullPath}" )]
public class Fotogalerie : BaseDataObjectEx<Fotogalerie>, IHasChanged, IHasStoredValue<Fotogalerie>, ILangObject {
#region Table Info

		public const string TABLE_NAME="Fotogalerie";

		public override string DBTableName { get { return TABLE_NAME; } }

#endregion
#region ReadFrom

		/// <summary>
		/// Columns are read by name. ReadFromFinish runs only after every field is set.
		/// </summary>
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd) {
			Aktivni = rd.GetBool("Aktivni");
			Autor = rd.GetString("Autor");
			ID=rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			NoDefaultLanguageVersion = rd.GetBool("NoDefaultLanguageVersion");
			ParentID = rd.GetInt32("ParentID");
			Popis = rd.GetString("Popis");
			Poradi = rd.GetInt32("Poradi");
			UvodniObrazekID = rd.GetInt32("UvodniObrazekID");
			ReadFromFinish();
		}

#endregion
#region SetValue

		/// <summary>
		/// Names not listed in the switch are ignored. Booleans fall back to false, numbers to 0,
		/// and non-string text to null.
		/// </summary>
		public override void SetValue(string strName, object objValue) {
			switch (strName) {
				case "Aktivni":
					Aktivni = objValue.ToBoolOrDefault(false);
					break;
				case "Autor":
					Autor = objValue as string;
					break;
				case "ID":
					ID = objValue.ToIntOrDefault(0);
					break;
				case "Nazev":
					Nazev = objValue as string;
					break;
				case "NoDefaultLanguageVersion":
					NoDefaultLanguageVersion = objValue.ToBoolOrDefault(false);
					break;
				case "ParentID":
					ParentID = objValue.ToIntOrDefault(0);
					break;
				case "Popis":
					Popis = objValue as string;
					break;
				case "Poradi":
					Poradi = objValue.ToIntOrDefault(0);
					break;
				case "UvodniObrazekID":
					UvodniObrazekID = objValue.ToIntOrDefault(0);
					break;
			}
		}

#endregion
#region SaveToDict

		/// <summary>
		/// The two references, ParentID and UvodniObrazekID, go through NullifyZero, while Poradi
		/// is stored raw. ID is written only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(System.Collections.Generic.IDictionary<string, object> dict, bool bSaveID) {
			dict["Aktivni"] = Aktivni;
			dict["Autor"] = Autor;
			dict["Nazev"] = Nazev;
			dict["NoDefaultLanguageVersion"] = NoDefaultLanguageVersion;
			dict["ParentID"] = ParentID.NullifyZero();
			dict["Popis"] = Popis;
			dict["Poradi"] = Poradi;
			dict["UvodniObrazekID"] = UvodniObrazekID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

#endregion
#region SQLStreamProcessing

		/// <summary>
		/// Writes the columns in the same order as SqlToTextBuilderHeader, so the two must change
		/// together.
		/// </summary>
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, FentaNex.Text.TextBuilder sb) {
			Utils.AddBool(rd["Aktivni"], sb);
			Utils.AddString(rd["Autor"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddBool(rd["NoDefaultLanguageVersion"], sb);
			Utils.AddInt(rd["ParentID"], sb);
			Utils.AddString(rd["Popis"], sb);
			Utils.AddInt(rd["Poradi"], sb);
			Utils.AddInt(rd["UvodniObrazekID"], sb);
		}
		public const string SqlToTextBuilderHeader = "Aktivni;Autor;ID;Nazev;NoDefaultLanguageVersion;ParentID;Popis;Poradi;UvodniObrazekID";

#endregion
#region Import/Export

		/// <summary>
		/// Works like SetValue but parses exported text. Strings are read back through
		/// ToStringFromExport.
		/// </summary>
		public override void SetImportValue(string strName, string strValue) {
			switch (strName) {
				case "Aktivni":
					Aktivni = strValue.ToBoolOrDefault(false);
					break;
				case "Autor":
					Autor = strValue.ToStringFromExport();
					break;
				case "ID":
					ID = strValue.ToIntOrDefault(0);
					break;
				case "Nazev":
					Nazev = strValue.ToStringFromExport();
					break;
				case "NoDefaultLanguageVersion":
					NoDefaultLanguageVersion = strValue.ToBoolOrDefault(false);
					break;
				case "ParentID":
					ParentID = strValue.ToIntOrDefault(0);
					break;
				case "Popis":
					Popis = strValue.ToStringFromExport();
					break;
				case "Poradi":
					Poradi = strValue.ToIntOrDefault(0);
					break;
				case "UvodniObrazekID":
					UvodniObrazekID = strValue.ToIntOrDefault(0);
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] { "Aktivni", "Autor", "ID", "Nazev", "NoDefaultLanguageVersion", "ParentID", "Popis", "Poradi", "UvodniObrazekID" };

		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

#endregion
#region Properties

		public virtual bool Aktivni { get; set; }

		public const int Autor_MaxLength = 250;
		protected string _strAutor;
		public virtual string Autor {
			get { return _strAutor; }
			set {
				value.CheckLength( "Autor", Autor_MaxLength );
				_strAutor = value;
			}
		}

		public const int Nazev_MaxLength = 500;
		protected string _strNazev;
		public virtual string Nazev {
			get { return _strNazev; }
			set {
				value.CheckLength( "Nazev", Nazev_MaxLength );
				_strNazev = value;
			}
		}

		public virtual bool NoDefaultLanguageVersion { get; set; }

		/// <summary>
		/// A value of 0 marks a root gallery, and both IsParentOf and FullPath stop walking upward
		/// there.
		/// </summary>
		public virtual int ParentID { get; set; }

		public virtual string Popis { get; set; }

		public virtual int Poradi { get; set; }

		public virtual int UvodniObrazekID { get; set; }

#endregion
#region Relations

		/// <summary>
		/// Looks up the parent in DataSource on every access. Setting null makes the gallery a root
		/// by storing 0.
		/// </summary>
		public virtual Fotogalerie Parent {
			get { return DataSource.SelectByID<Fotogalerie>(ParentID); }
			set { ParentID = value?.ID??0; }
		}

		public virtual ImageOriginal UvodniObrazek {
			get { return DataSource.SelectByID<ImageOriginal>(UvodniObrazekID); }
			set { UvodniObrazekID = value?.ID??0; }
		}

#endregion
#region Kids

		/// <summary>
		/// Each Kids_ property returns an empty array when ID is not positive, so an unsaved
		/// gallery never runs a query.
		/// </summary>
		public virtual FotogalerieObrazek[] Kids_FotogalerieObrazky {
			get { return ID>0 ? DataSource.SelectWhereArray<FotogalerieObrazek, int>("FotogalerieID", ID, a=>a.FotogalerieID):new FotogalerieObrazek[0]; }
		}

		public virtual CKHotel[] Kids_CKHotely {
			get { return ID>0 ? DataSource.SelectWhereArray<CKHotel, int>("FotogalerieID", ID, a=>a.FotogalerieID):new CKHotel[0]; }
		}

		public virtual CKDestinaceCountry[] Kids_CKDestinaceCountries {
			get { return ID>0 ? DataSource.SelectWhereArray<CKDestinaceCountry, int>("FotogalerieID", ID, a=>a.FotogalerieID):new CKDestinaceCountry[0]; }
		}

		public virtual CKDestinaceOblast[] Kids_CKDestinaceOblasti {
			get { return ID>0 ? DataSource.SelectWhereArray<CKDestinaceOblast, int>("FotogalerieID", ID, a=>a.FotogalerieID):new CKDestinaceOblast[0]; }
		}

		public virtual CKDestinaceStredisko[] Kids_CKDestinaceStrediska {
			get { return ID>0 ? DataSource.SelectWhereArray<CKDestinaceStredisko, int>("FotogalerieID", ID, a=>a.FotogalerieID):new CKDestinaceStredisko[0]; }
		}

		public virtual Fotogalerie[] Kids_Fotogalerie {
			get { return ID>0 ? DataSource.SelectWhereArray<Fotogalerie, int>("ParentID", ID, a=>a.ParentID):new Fotogalerie[0]; }
		}

		public virtual Produkt[] Kids_Produkty {
			get { return ID>0 ? DataSource.SelectWhereArray<Produkt, int>("FotogalerieID", ID, a=>a.FotogalerieID):new Produkt[0]; }
		}

		public virtual FotogalerieLangSpec[] Kids_FotogalerieLangSpec {
			get { return ID>0 ? DataSource.SelectWhereArray<FotogalerieLangSpec, int>("FotogalerieID", ID, a=>a.FotogalerieID):new FotogalerieLangSpec[0]; }
		}

#endregion
#region Methods für LINQ

#endregion
#region CopyTo

		/// <summary>
		/// ID is excluded from this check, so only the content fields decide whether the gallery
		/// counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw {
			get {
				return
					Aktivni.IsEmpty() &&
					Autor.IsEmpty() &&
					Nazev.IsEmpty() &&
					NoDefaultLanguageVersion.IsEmpty() &&
					ParentID.IsEmpty() &&
					Popis.IsEmpty() &&
					Poradi.IsEmpty() &&
					UvodniObrazekID.IsEmpty();
			}
		}

		public override void CopyTo(Fotogalerie a) {
			CopyToEx(a);
			a.Aktivni=Aktivni;
			a.Autor=Autor;
			a.ID=ID;
			a.Nazev=Nazev;
			a.NoDefaultLanguageVersion=NoDefaultLanguageVersion;
			a.ParentID=ParentID;
			a.Popis=Popis;
			a.Poradi=Poradi;
			a.UvodniObrazekID=UvodniObrazekID;
		}

#endregion
#region Equals

		public override bool Equals(Fotogalerie b) { return EqualsDataEx(b); }

		/// <summary>
		/// Also compares ID, so two galleries with the same content but different IDs are not
		/// equal.
		/// </summary>
		public override bool EqualsDataEx(Fotogalerie b) {
			if (b==null) return false;
			if (!EqualsEx(b)) return false;
			if (Aktivni!=b.Aktivni) return false;
			if (!Autor.EqualsNotNull(b.Autor)) return false;
			if (ID!=b.ID) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			if (NoDefaultLanguageVersion!=b.NoDefaultLanguageVersion) return false;
			if (ParentID!=b.ParentID) return false;
			if (!Popis.EqualsNotNull(b.Popis)) return false;
			if (Poradi!=b.Poradi) return false;
			if (UvodniObrazekID!=b.UvodniObrazekID) return false;
			return true;
		}

#endregion
#region Adjust

		/// <summary>
		/// The language is not stored on the gallery but comes from the data manager's current
		/// status.
		/// </summary>
		public Language Language { get { return DataSource.Status.CurrentLanguage; } }

		/// <summary>
		/// Returns itself because the gallery row is the master, and the FotogalerieLangSpec rows
		/// are the slave versions.
		/// </summary>
		public ILangObject MasterLangVersion { get { return this; } }

		public ILangObject[] SlaveLangSpec { get { return Kids_FotogalerieLangSpec; } }

		public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) => CreateLanguageVersionEx(lang, bNastavHodnoty);

		/// <summary>
		/// Creates the language version and inserts it right away, so the caller receives a row
		/// that is already stored.
		/// </summary>
		public FotogalerieLangSpec CreateLanguageVersionEx(Language lang, bool bNastavHodnoty) {
			var a=FotogalerieLangSpec.Create(this, lang, bNastavHodnoty);
			a.Insert();
			return a;
		}

		public FotogalerieLangSpec[] LangSpecs { get {
			return Kids_FotogalerieLangSpec;
		} }

		/// <summary>
		/// Returns the first picture in the order the query returns them, or null when the gallery
		/// has no pictures.
		/// </summary>
		public FotogalerieObrazek PrvniObrazek { get {
			var a=Obrazky;
			if (a.Length>0) return a[0];
			else return null;
		} }

		/// <summary>
		/// Returns the direct children only, sorted by Poradi in ascending order.
		/// </summary>
		public Fotogalerie[] Kids { get {
				return Kids_Fotogalerie.GetSortAsc(a=>a.Poradi).ToArray();
			} }

		public Fotogalerie[] KidsByPoradiDesc { get {
			return Kids_Fotogalerie.GetSortDesc(a=>a.Poradi).ToArray();
		} }

		public FotogalerieObrazek[] Obrazky { get {
			return Kids_FotogalerieObrazky;
		} }

		/// <summary>
		/// Walks the tree depth first in preorder: each child comes before its own descendants, and
		/// siblings follow Poradi. For example, children A and B, where A has a child A1, yield A,
		/// A1, B.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Fotogalerie> AllKids { get {
			foreach (var foto in Kids) {
				yield return foto;
				foreach (var kid in foto.AllKids) {
					yield return kid;
				}
			}
		} }

		public System.Collections.Generic.IEnumerable<Fotogalerie> AllKidsAndSelf { get {
			yield return this;
			foreach (var foto in AllKids) {
				yield return foto;
			}
		} }

		/// <summary>
		/// Loads every gallery and compares it by ID with this gallery and all its descendants
		/// through JustInTheFirst. If a gallery from its own subtree became the parent, it would
		/// create a cycle in which FullPath and IsParentOf recurse without end.
		/// </summary>
		public Fotogalerie[] CanUseAsParent { get {
			var all=DataSource.SelectAll<Fotogalerie>().ToArray();
			var kidsAndSelf=AllKidsAndSelf.ToArray();
			return all.JustInTheFirst(kidsAndSelf, a=>a.ID).ToArray();
		} }

#endregion
#region GridFormat

#endregion
#region Extended Methods

#endregion
#region Sys Utils

		public Fotogalerie(ME.EShop.Common.IDataManager dataSource) : base(dataSource) { }

		/// <summary>
		/// Renumbers the direct children to 1..n in their current ascending Poradi order, so Poradi
		/// values 5, 10 and 20 become 1, 2 and 3. UpdateSmart is then called for each child.
		/// </summary>
		public void NormalizeKids() {
			var kids=Kids;
			for (int a=0; a<kids.Length; a++) {
				var kid=kids[a];
				kid.Poradi=a+1;
				kid.UpdateSmart();
			}
		}

		/// <summary>
		/// Joins the names of all ancestors from the root down with " » ", so a gallery "Alpy"
		/// under "Hory" gives "Hory » Alpy". Each level loads its parent separately.
		/// </summary>
		public string FullPath { get {
			var parent=Parent;
			if (parent!=null) return parent.FullPath+" » "+Nazev;
			return Nazev;
			} }

		public override string NazevDoComba { get {
			return FullPath;
		} }

		/// <summary>
		/// Searches only the direct children, in Poradi order, and returns the first
		/// case-insensitive name match or null.
		/// </summary>
		public Fotogalerie GetKidByNameNoCase(string strName) {
			foreach (var foto in Kids) if (ME.Ut.Text.EqualNoCase(foto.Nazev, strName)) return foto;
			return null;
		}

		/// <summary>
		/// Climbs from gal upward through its ancestors and returns true if this gallery is any
		/// ancestor, not only the direct parent. A null gallery or a root gallery gives false.
		/// </summary>
		public bool IsParentOf(Fotogalerie gal) {
			if (gal==null) return false;
			if (gal.ParentID==0) return false;
			if (gal.ParentID==ID) return true;
			return IsParentOf(gal.Parent);
		}

		/// <summary>
		/// Deletes the gallery's pictures one by one before deleting its own row. Sub-galleries,
		/// language versions and the other Kids_ rows are not touched by this method.
		/// </summary>
		public override void Delete() {
			foreach (var fotogalerieObrazek in Kids_FotogalerieObrazky) fotogalerieObrazek.Delete();
			DataSource.DeleteRaw(this);
		}

#endregion
}
}
