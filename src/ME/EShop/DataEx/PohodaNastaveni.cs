/*
 * Holds one settings row of the PohodaNastaveni table: eleven boolean flags, an integer ID and a
 * text identifier of at most 50 characters. Values come in through ReadFrom from a SqlDataReader,
 * through SetValue from untyped objects and through SetImportValue from exported text. They go out
 * through SaveToDict, SqlToTextBuilder and CopyTo. GetMe returns the first stored row, or creates
 * one through CreateMe when the table has none, so callers share one settings row. Column names
 * are repeated in the header constant, DATA_MEMBER_NAMES, both switches and the copy and compare
 * methods, and each list must change together when a column is added.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ME.EShop.Common;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using System.Text;

namespace ME.EShop.DataEx {
	
	public class PohodaNastaveni : BaseDataObjectEx<PohodaNastaveni> {
	
		public const   string TABLE_NAME                 = "PohodaNastaveni";
		
		/// <summary>
		/// Column names separated by semicolons, in the same order in which SqlToTextBuilder
		/// appends values; reordering one without the other shifts every exported value under the
		/// wrong heading.
		/// </summary>
		public const   string SqlToTextBuilderHeader     = "CanExportAdresar;CanExportCenoveAkce;CanExportCleneni;CanExportIntParametry;CanExportKategorie;CanExportPrijateObjednavky;CanExportSkupinyZasob;CanExportZasoby;CanImportAdresar;CanImportObjednavky;CanImportZasoby;ID;IdentifikatorEshopu";
		/// <summary>
		/// Limit passed to Utils__.CheckLength by the IdentifikatorEshopu setter, so the check runs
		/// on every assignment, including database reads and imports.
		/// </summary>
		public const   int    IdentifikatorEshopu_MaxLength  = 50;
		
		// ------------ instance data ---------

	protected string _strIdentifikatorEshopu;
	
	// ==== Values from DB ====

		public override string DBTableName {
			get { return PohodaNastaveni.TABLE_NAME; }
		}

		/// <summary>
		/// Columns are read by name, so their order in the query does not matter.
		/// IdentifikatorEshopu goes through its setter, so the length check also runs on database
		/// values. ReadFromFinish comes last, after every field has been assigned.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd) {
			this.CanExportAdresar = rd.GetBool("CanExportAdresar");
			this.CanExportCenoveAkce = rd.GetBool("CanExportCenoveAkce");
			this.CanExportCleneni = rd.GetBool("CanExportCleneni");
			this.CanExportIntParametry = rd.GetBool("CanExportIntParametry");
			this.CanExportKategorie = rd.GetBool("CanExportKategorie");
			this.CanExportPrijateObjednavky = rd.GetBool("CanExportPrijateObjednavky");
			this.CanExportSkupinyZasob = rd.GetBool("CanExportSkupinyZasob");
			this.CanExportZasoby = rd.GetBool("CanExportZasoby");
			this.CanImportAdresar = rd.GetBool("CanImportAdresar");
			this.CanImportObjednavky = rd.GetBool("CanImportObjednavky");
			this.CanImportZasoby = rd.GetBool("CanImportZasoby");
			this.ID = rd.GetInt32("ID");
			this.IdentifikatorEshopu = rd.GetString("IdentifikatorEshopu");
			ReadFromFinish();
		}

		// ==== Properties ====

	public virtual bool CanExportAdresar         { get; set; }
	public virtual bool CanExportCenoveAkce      { get; set; }
	public virtual bool CanExportCleneni         { get; set; }
	public virtual bool CanExportIntParametry    { get; set; }
	public virtual bool CanExportKategorie       { get; set; }
	public virtual bool CanExportPrijateObjednavky { get; set; }
	public virtual bool CanExportSkupinyZasob    { get; set; }
	public virtual bool CanExportZasoby          { get; set; }
	public virtual bool CanImportAdresar         { get; set; }
	public virtual bool CanImportObjednavky      { get; set; }
	public virtual bool CanImportZasoby          { get; set; }

	/// <summary>
	/// The setter calls the length check before the backing field is assigned.
	/// </summary>
	public virtual string IdentifikatorEshopu {
		get {return _strIdentifikatorEshopu;}
		set {
			Utils__.CheckLength(value, "IdentifikatorEshopu", PohodaNastaveni.IdentifikatorEshopu_MaxLength);
			_strIdentifikatorEshopu = value;
		}
	}

		/// <summary>
		/// Names that match no case are ignored without error. Flags take false and ID takes 0 when
		/// ToBoolOrDefault or ToIntOrDefault gets a value it cannot convert. The identifier uses
		/// "as string", so a non-string value such as the integer 5 becomes null rather than "5".
		/// </summary>
		public override void SetValue(string strName, object objValue) {
			switch(strName) {
				case "CanExportAdresar"  : this.CanExportAdresar = objValue.ToBoolOrDefault(false);break;
				case "CanExportCenoveAkce"  : this.CanExportCenoveAkce = objValue.ToBoolOrDefault(false);break;
				case "CanExportCleneni"  : this.CanExportCleneni = objValue.ToBoolOrDefault(false);break;
				case "CanExportIntParametry"  : this.CanExportIntParametry = objValue.ToBoolOrDefault(false);break;
				case "CanExportKategorie"  : this.CanExportKategorie = objValue.ToBoolOrDefault(false);break;
				case "CanExportPrijateObjednavky"  : this.CanExportPrijateObjednavky = objValue.ToBoolOrDefault(false);break;
				case "CanExportSkupinyZasob"  : this.CanExportSkupinyZasob = objValue.ToBoolOrDefault(false);break;
				case "CanExportZasoby"  : this.CanExportZasoby = objValue.ToBoolOrDefault(false);break;
				case "CanImportAdresar"  : this.CanImportAdresar = objValue.ToBoolOrDefault(false);break;
				case "CanImportObjednavky"  : this.CanImportObjednavky = objValue.ToBoolOrDefault(false);break;
				case "CanImportZasoby"  : this.CanImportZasoby = objValue.ToBoolOrDefault(false);break;
				case "ID"  : this.ID = objValue.ToIntOrDefault(0);break;
				case "IdentifikatorEshopu"  : this.IdentifikatorEshopu = objValue as string;break;
			}
		}

		/// <summary>
		/// Every column is written under its own name. ID is added only when bSaveID is true, so
		/// the dictionary ends up with twelve entries when it is false and thirteen when it is
		/// true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
			dict["CanExportAdresar"] = this.CanExportAdresar;
			dict["CanExportCenoveAkce"] = this.CanExportCenoveAkce;
			dict["CanExportCleneni"] = this.CanExportCleneni;
			dict["CanExportIntParametry"] = this.CanExportIntParametry;
			dict["CanExportKategorie"] = this.CanExportKategorie;
			dict["CanExportPrijateObjednavky"] = this.CanExportPrijateObjednavky;
			dict["CanExportSkupinyZasob"] = this.CanExportSkupinyZasob;
			dict["CanExportZasoby"] = this.CanExportZasoby;
			dict["CanImportAdresar"] = this.CanImportAdresar;
			dict["CanImportObjednavky"] = this.CanImportObjednavky;
			dict["CanImportZasoby"] = this.CanImportZasoby;
			dict["IdentifikatorEshopu"] = this.IdentifikatorEshopu;
			if(bSaveID) dict["ID"] = this.ID;
		}
		
		/// <summary>
		/// Static: it formats the current reader row directly, without building an object. Calls
		/// run in the order of SqlToTextBuilderHeader, so values line up with the header columns.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
			ME.EShop.DataEx.Utils.AddBool(rd["CanExportAdresar"], sb);
			ME.EShop.DataEx.Utils.AddBool(rd["CanExportCenoveAkce"], sb);
			ME.EShop.DataEx.Utils.AddBool(rd["CanExportCleneni"], sb);
			ME.EShop.DataEx.Utils.AddBool(rd["CanExportIntParametry"], sb);
			ME.EShop.DataEx.Utils.AddBool(rd["CanExportKategorie"], sb);
			ME.EShop.DataEx.Utils.AddBool(rd["CanExportPrijateObjednavky"], sb);
			ME.EShop.DataEx.Utils.AddBool(rd["CanExportSkupinyZasob"], sb);
			ME.EShop.DataEx.Utils.AddBool(rd["CanExportZasoby"], sb);
			ME.EShop.DataEx.Utils.AddBool(rd["CanImportAdresar"], sb);
			ME.EShop.DataEx.Utils.AddBool(rd["CanImportObjednavky"], sb);
			ME.EShop.DataEx.Utils.AddBool(rd["CanImportZasoby"], sb);
			ME.EShop.DataEx.Utils.AddInt(rd["ID"], sb);
			ME.EShop.DataEx.Utils.AddString(rd["IdentifikatorEshopu"], sb);
		}

		/// <summary>
		/// Used at import
		/// </summary>
		public override void SetImportValue(string strName, string strValue) {
			// Mirrors SetValue but parses text. Failed parses give false for flags and 0 for ID,
			// and unknown names are skipped. The identifier is passed through
			// Utils.ToStringFromExport before its length is checked.
			switch(strName) {
				case "CanExportAdresar"  : this.CanExportAdresar = strValue.ToBoolOrDefault(false);break;
				case "CanExportCenoveAkce"  : this.CanExportCenoveAkce = strValue.ToBoolOrDefault(false);break;
				case "CanExportCleneni"  : this.CanExportCleneni = strValue.ToBoolOrDefault(false);break;
				case "CanExportIntParametry"  : this.CanExportIntParametry = strValue.ToBoolOrDefault(false);break;
				case "CanExportKategorie"  : this.CanExportKategorie = strValue.ToBoolOrDefault(false);break;
				case "CanExportPrijateObjednavky"  : this.CanExportPrijateObjednavky = strValue.ToBoolOrDefault(false);break;
				case "CanExportSkupinyZasob"  : this.CanExportSkupinyZasob = strValue.ToBoolOrDefault(false);break;
				case "CanExportZasoby"  : this.CanExportZasoby = strValue.ToBoolOrDefault(false);break;
				case "CanImportAdresar"  : this.CanImportAdresar = strValue.ToBoolOrDefault(false);break;
				case "CanImportObjednavky"  : this.CanImportObjednavky = strValue.ToBoolOrDefault(false);break;
				case "CanImportZasoby"  : this.CanImportZasoby = strValue.ToBoolOrDefault(false);break;
				case "ID"  : this.ID = strValue.ToIntOrDefault(0);break;
				case "IdentifikatorEshopu"  : this.IdentifikatorEshopu = Utils.ToStringFromExport(strValue);break;
			}
		}

		/// <summary>
		/// Returns the shared static array, so changing one of its elements changes the names
		/// reported by every instance.
		/// </summary>
		public override string[] DataMemberNames { 
			get { return DATA_MEMBER_NAMES; }
		}

		/// <summary>
		/// True only when all eleven flags and the identifier report empty. ID is not checked, so a
		/// row that has only an ID still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw {
			get {
				return CanExportAdresar.IsEmpty()
				&& CanExportCenoveAkce.IsEmpty()
				&& CanExportCleneni.IsEmpty()
				&& CanExportIntParametry.IsEmpty()
				&& CanExportKategorie.IsEmpty()
				&& CanExportPrijateObjednavky.IsEmpty()
				&& CanExportSkupinyZasob.IsEmpty()
				&& CanExportZasoby.IsEmpty()
				&& CanImportAdresar.IsEmpty()
				&& CanImportObjednavky.IsEmpty()
				&& CanImportZasoby.IsEmpty()
				&& IdentifikatorEshopu.IsEmpty()
				;
			}
		}

		/// <summary>
		/// CopyToEx runs first and copies the base data, then every column including ID is copied.
		/// The identifier goes through the target's setter and is length-checked again.
		/// </summary>
		public override void CopyTo(PohodaNastaveni a) {
			CopyToEx(a);
				a.CanExportAdresar         = this.CanExportAdresar;
				a.CanExportCenoveAkce      = this.CanExportCenoveAkce;
				a.CanExportCleneni         = this.CanExportCleneni;
				a.CanExportIntParametry    = this.CanExportIntParametry;
				a.CanExportKategorie       = this.CanExportKategorie;
				a.CanExportPrijateObjednavky = this.CanExportPrijateObjednavky;
				a.CanExportSkupinyZasob    = this.CanExportSkupinyZasob;
				a.CanExportZasoby          = this.CanExportZasoby;
				a.CanImportAdresar         = this.CanImportAdresar;
				a.CanImportObjednavky      = this.CanImportObjednavky;
				a.CanImportZasoby          = this.CanImportZasoby;
				a.ID = this.ID;
				a.IdentifikatorEshopu      = this.IdentifikatorEshopu;
		}

		/// <summary>
		/// Equality is the full field-by-field comparison of EqualsDataEx, including ID.
		/// </summary>
		public override bool Equals(PohodaNastaveni b) {
			return EqualsDataEx(b);
		}

		/// <summary>
		/// Null gives false. The base comparison EqualsEx runs before the columns, and the first
		/// difference returns false. The identifier is compared with EqualsNotNull, not with the !=
		/// operator used for the other columns.
		/// </summary>
		public override bool EqualsDataEx(PohodaNastaveni b) {
			if(b == null) return false;
			else if(!EqualsEx(b)) return false;
				else if(this.CanExportAdresar         != b.CanExportAdresar        ) return false;
				else if(this.CanExportCenoveAkce      != b.CanExportCenoveAkce     ) return false;
				else if(this.CanExportCleneni         != b.CanExportCleneni        ) return false;
				else if(this.CanExportIntParametry    != b.CanExportIntParametry   ) return false;
				else if(this.CanExportKategorie       != b.CanExportKategorie      ) return false;
				else if(this.CanExportPrijateObjednavky != b.CanExportPrijateObjednavky) return false;
				else if(this.CanExportSkupinyZasob    != b.CanExportSkupinyZasob   ) return false;
				else if(this.CanExportZasoby          != b.CanExportZasoby         ) return false;
				else if(this.CanImportAdresar         != b.CanImportAdresar        ) return false;
				else if(this.CanImportObjednavky      != b.CanImportObjednavky     ) return false;
				else if(this.CanImportZasoby          != b.CanImportZasoby         ) return false;
				else if(this.ID                       != b.ID                      ) return false;
				else if(!FentaNex.Sys.String_Extensions.EqualsNotNull(this.IdentifikatorEshopu, b.IdentifikatorEshopu)) return false;
			return true;
		}

		// ==== Singleton ====

		public static PohodaNastaveni GetMe(IDataManager dataSource) {
			// When several rows exist, only the first one returned by SelectAll is used. CreateMe
			// runs only when the table is empty.
			PohodaNastaveni me = dataSource.SelectAll<PohodaNastaveni>().FirstOrDefault();
			if(me == null) me = CreateMe(dataSource);
			return me;
		}

		public PohodaNastaveni(IDataManager dataSource) : base(dataSource) { }

		/// <summary>
		/// Queries the table again and throws an Exception if any row exists, so a second settings
		/// row is never created here. The new object keeps its defaults: false for every flag and
		/// null for the identifier. UpdateSmart is then called on it before it is returned.
		/// </summary>
		private static PohodaNastaveni CreateMe(IDataManager dataSource) {
			if(dataSource.SelectAll<PohodaNastaveni>().Any()) throw new Exception("Pokus o vytvoření druhého singletonu PohodaNastaveni");
			var me = new PohodaNastaveni(dataSource);
			me.UpdateSmart();
			return me;
		}		
		
		/// <summary>
		/// Same names and order as SqlToTextBuilderHeader, with ID between CanImportZasoby and
		/// IdentifikatorEshopu.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] { "CanExportAdresar", "CanExportCenoveAkce", "CanExportCleneni", "CanExportIntParametry", "CanExportKategorie", "CanExportPrijateObjednavky", "CanExportSkupinyZasob", "CanExportZasoby", "CanImportAdresar", "CanImportObjednavky", "CanImportZasoby", "ID", "IdentifikatorEshopu" };

	}

}
