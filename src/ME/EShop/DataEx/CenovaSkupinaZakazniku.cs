/*
 * Maps one customer price group from the CenovaSkupinaZakazniku table: a name and a SourceIdent,
 * both length-checked. Besides the usual reading, setting, import, save and export members, it
 * offers lookups by name or by SourceIdent. Register returns the group with a given name, creating
 * and saving it when none is found. Four Kids properties list the rows in other tables that point
 * at this group through CenovaSkupinaZakazniku.
 */
using System;
using FentaNex.Sys;
using FentaNex.Text;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web;
using System.Web.SessionState;
using FentaNex.Windows.Forms;
using FentaNex.Drawing;
using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	#region CenovaSkupinaZakazniku -- Database table CenovaSkupinaZakazniku
	/// <summary>
	/// Marks the type for .NET serialization, so its fields, including the inherited ones, must be
	/// serializable too.
	/// </summary>
	[Serializable]
	public class CenovaSkupinaZakazniku : BaseDataObjectEx<CenovaSkupinaZakazniku>
	{
		// TABLE_NAME
		public const string TABLE_NAME = "CenovaSkupinaZakazniku";

		// DBTableName
		public override string DBTableName { get { return(TABLE_NAME); } }

		// ReadFrom
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			SourceIdent = rd.GetString("SourceIdent");
			ReadFromFinish();
		}

		// SetValue
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
			case "ID":
				ID = objValue.ToIntOrDefault();
				break;

			case "Nazev":
				Nazev = objValue as string;
				break;

			case "SourceIdent":
				SourceIdent = objValue as string;
				break;
			}
		}

		// SaveToDict
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// Only the two text columns are written, plus ID when bSaveID is true.
			dict["Nazev"] = Nazev;
			dict["SourceIdent"] = SourceIdent;
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "ID;Nazev;SourceIdent";
		// SqlToTextBuilder
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddString(rd["SourceIdent"], sb);
		}

		// SetImportValue
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
			case "ID":
				ID = strValue.ToIntOrDefault();
				break;

			case "Nazev":
				Nazev = Utils.ToStringFromExport(strValue);
				break;

			case "SourceIdent":
				SourceIdent = Utils.ToStringFromExport(strValue);
				break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new[] { "ID", "Nazev", "SourceIdent" };

		// DataMemberNames
		public override string[] DataMemberNames { get { return(DATA_MEMBER_NAMES); } }

		/// <summary>
		/// Both text fields use a 250-character limit, which their setters pass to CheckLength
		/// before storing.
		/// </summary>
		public const int Nazev_MaxLength = 250;
		#region Nazev -- Database field Nazev
		protected string _strNazev;
		public virtual string Nazev
		{
			get { return(_strNazev); }
			set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); _strNazev = value; }
		}
		#endregion

		public const int SourceIdent_MaxLength = 250;
		#region SourceIdent -- Database field SourceIdent
		protected string _strSourceIdent;
		public virtual string SourceIdent
		{
			get { return(_strSourceIdent); }
			set { Utils__.CheckLength(value, "SourceIdent", SourceIdent_MaxLength); _strSourceIdent = value; }
		}
		#endregion

		#region Kids_TypDopravyCenovaSkupinaZakazniku -- Multiple connection to TypDopravyCenovaSkupinaZakazniku
		public virtual ME.EShop.DataEx.TypDopravyCenovaSkupinaZakazniku[] Kids_TypDopravyCenovaSkupinaZakazniku
		{
			// Each of the four Kids properties selects by the CenovaSkupinaZakaznikuID column of
			// its own table. Each returns an empty array without a query when ID is zero or
			// negative.
			get { return(ID > 0 ? DataSource.SelectWhereArray<TypDopravyCenovaSkupinaZakazniku, int>("CenovaSkupinaZakaznikuID", ID, a => a.CenovaSkupinaZakaznikuID) : new ME.EShop.DataEx.TypDopravyCenovaSkupinaZakazniku[] { } ); }
		}
		#endregion

		#region Kids_TypPlatbyCenovaSkupinaZakazniku -- Multiple connection to TypPlatbyCenovaSkupinaZakazniku
		public virtual ME.EShop.DataEx.TypPlatbyCenovaSkupinaZakazniku[] Kids_TypPlatbyCenovaSkupinaZakazniku
		{
			get { return(ID > 0 ? DataSource.SelectWhereArray<TypPlatbyCenovaSkupinaZakazniku, int>("CenovaSkupinaZakaznikuID", ID, a => a.CenovaSkupinaZakaznikuID) : new ME.EShop.DataEx.TypPlatbyCenovaSkupinaZakazniku[] { } ); }
		}
		#endregion

		#region Kids_CustomerGroups -- Multiple connection to CustomerGroup
		public virtual ME.EShop.DataEx.CustomerGroup[] Kids_CustomerGroups
		{
			get { return(ID > 0 ? DataSource.SelectWhereArray<CustomerGroup, int>("CenovaSkupinaZakaznikuID", ID, a => a.CenovaSkupinaZakaznikuID) : new ME.EShop.DataEx.CustomerGroup[] { } ); }
		}
		#endregion

		#region Kids_CenyJedneMeny -- Multiple connection to CenaJedneMeny
		public virtual ME.EShop.DataEx.CenaJedneMeny[] Kids_CenyJedneMeny
		{
			get { return(ID > 0 ? DataSource.SelectWhereArray<CenaJedneMeny, int>("CenovaSkupinaZakaznikuID", ID, a => a.CenovaSkupinaZakaznikuID) : new ME.EShop.DataEx.CenaJedneMeny[] { } ); }
		}
		#endregion

		// IsEmptyRaw
		protected override bool IsEmptyRaw { get {
			// Only the two strings decide emptiness; ID and the child lists play no part.
			return(Nazev.IsEmpty() && SourceIdent.IsEmpty());
		} }

		// CopyTo
		public override void CopyTo(CenovaSkupinaZakazniku a)
		{
			CopyToEx(a);
			a.ID = ID;
			// Nazev and SourceIdent are assigned through their setters, so the length checks run
			// on the target.
			a.Nazev = Nazev;
			a.SourceIdent = SourceIdent;
		}

		// Equals
		public override bool Equals(CenovaSkupinaZakazniku b) { return(EqualsDataEx(b)); }

		// EqualsDataEx
		public override bool EqualsDataEx(CenovaSkupinaZakazniku b)
		{
			if (b == null) return(false);
			if (EqualsEx(b) == false) return(false);
			if (ID != b.ID) return(false);
			if (Nazev.EqualsNotNull(b.Nazev) == false) return(false);
			if (SourceIdent.EqualsNotNull(b.SourceIdent) == false) return(false);
			return(true);
		}

		#region FindBy... functions
		/// <summary>
		/// Returns the first row whose Nazev matches, or null when there is none. If several rows
		/// share a name, SelectWhere decides which one comes first.
		/// </summary>
		public static CenovaSkupinaZakazniku FindByNazev(string strNazev, ME.EShop.Common.IDataManager dataSource)
		{
			return(dataSource.SelectWhere<CenovaSkupinaZakazniku, string>("Nazev", strNazev, a => a.Nazev).FirstOrDefault());
		}

		/// <summary>
		/// Returns every row with the given SourceIdent, with no limit to one.
		/// </summary>
		public static CenovaSkupinaZakazniku[] FindBySourceIdent(string strSourceIdent, ME.EShop.Common.IDataManager dataSource)
		{
			return(dataSource.SelectWhere<CenovaSkupinaZakazniku, string>("SourceIdent", strSourceIdent, a => a.SourceIdent).ToArray());
		}
		#endregion

		// Register
		public static CenovaSkupinaZakazniku Register(string strNazev, ME.EShop.Common.IDataManager dataSource)
		{
			// An existing group with this name is returned unchanged, so repeated calls with the
			// same name do not create duplicates through this path.
			var a = FindByNazev(strNazev, dataSource);
			if (a != null)
				return (a);
			a = new CenovaSkupinaZakazniku(dataSource);
			// Setting Nazev runs the 250-character check before anything is saved. SourceIdent
			// stays unset on a newly created group.
			a.Nazev = strNazev;
			// Saves the new group through UpdateSmartAndReturn and returns that call's result.
			return (a.UpdateSmartAndReturn());
		}

		// Constructor
		public CenovaSkupinaZakazniku(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
		{
		}

	}
	#endregion CenovaSkupinaZakazniku -- Database table CenovaSkupinaZakazniku

}
