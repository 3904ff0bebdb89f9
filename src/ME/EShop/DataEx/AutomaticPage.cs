/*
 * Maps the AutomaticPage table, whose rows link an AutomaticPageMaster and a Url by ID and own
 * AutomaticPageHodnota children through AutomaticPageID. Rows are read from a SqlDataReader,
 * written into column dictionaries, exported and imported as text, copied and compared field by
 * field, with related objects loaded on demand through the data source.
 */
using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Collections.Generic;
using FentaNex.Security;
using FentaNex.Security.Cryptography;
using ME.EShop.Common;
using ME;
using ME.EShop;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Sys;
using ME.Ut;
using FentaNex.IO;
using FentaNex.Sys.Globalization;
using FentaNex.Net;
using FentaNex.Web;

#pragma warning disable 109

namespace ME.EShop.DataEx
{
	/// <summary>
	/// AutomaticPageData automaticky vznikají při konfiguraci stránek ve službě WebAdministration (konkrétně AppWeb)
	/// AutomaticPage a AutomaticPageMaster NEJSOU totožné. AutomaticPage jsou převedené XXXMaster do WEBu (do URL).
	/// První je async(WebAdmin,2), ten druhý pak web(WebEShop, 1) - ten druhý je v indexu.
	/// </summary>
	public class AutomaticPage : BaseDataObjectEx<AutomaticPage>, IHasID
	{
		public const string TABLE_NAME = "AutomaticPage";

		/// <summary>
		/// Column order must match SqlToTextBuilder and DATA_MEMBER_NAMES.
		/// </summary>
		public const string SqlToTextBuilderHeader = "AutomaticPageMasterID;ID;UrlID";

		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			AutomaticPageMasterID = rd.GetInt32("AutomaticPageMasterID");
			ID = rd.GetInt32("ID");
			UrlID = rd.GetInt32("UrlID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "AutomaticPageMasterID": AutomaticPageMasterID = objValue.ToIntOrDefault(0); break;
				case "ID": ID = objValue.ToIntOrDefault(0); break;
				case "UrlID": UrlID = objValue.ToIntOrDefault(0); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// Both foreign keys go through NullifyZero before they are stored. ID is added only
			// when bSaveID is true.
			dict["AutomaticPageMasterID"] = AutomaticPageMasterID.NullifyZero();
			dict["UrlID"] = UrlID.NullifyZero();

			if (bSaveID) dict["ID"] = ID;
		}



		public static string[] DATA_MEMBER_NAMES = { "AutomaticPageMasterID", "ID", "UrlID" };


		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			rd["AutomaticPageMasterID"].AddInt(sb);
			rd["ID"].AddInt(sb);
			rd["UrlID"].AddInt(sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "AutomaticPageMasterID": AutomaticPageMasterID = strValue.ToIntOrDefault(0); break;
				case "ID": ID = strValue.ToIntOrDefault(0); break;
				case "UrlID": UrlID = strValue.ToIntOrDefault(0); break;
			}
		}

		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int AutomaticPageMasterID { get; set; }

		public virtual int UrlID { get; set; }

		/// <summary>
		/// Each getter queries by ID on every read. Each setter stores only the ID, and null
		/// becomes 0.
		/// </summary>
		public virtual AutomaticPageMaster AutomaticPageMaster { get { return DataSource.SelectByID<AutomaticPageMaster>(AutomaticPageMasterID); } set { AutomaticPageMasterID = value == null ? 0 : value.ID; } }
		public virtual Url Url { get { return DataSource.SelectByID<Url>(UrlID); } set { UrlID = value == null ? 0 : value.ID; } }

		/// <summary>
		/// For ID 0 or below this gives an empty array without a query. Otherwise each read runs a
		/// new query.
		/// </summary>
		public virtual AutomaticPageHodnota[] Kids_AutomaticPageHodnota { get { return ID > 0 ? DataSource.SelectWhereArray<AutomaticPageHodnota, int>("AutomaticPageID", ID, a => a.AutomaticPageID) : new AutomaticPageHodnota[0]; } }


		/// <summary>
		/// Je objekt prázdný.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				// True only when both foreign keys are empty; ID is not considered.
				return AutomaticPageMasterID.IsEmpty() &&
				UrlID.IsEmpty();
			}
		}

		/// Zkopíruj sebe do <paramref name="a"/>
		public override void CopyTo(AutomaticPage a)
		{
			// CopyToEx runs first; ID is copied along with the two foreign keys.
			CopyToEx(a);
			a.AutomaticPageMasterID = AutomaticPageMasterID;
			a.ID = ID;
			a.UrlID = UrlID;
		}

		/// <summary>
		/// Přetíží metod object.Equals
		/// </summary>
		/// <param name="b">Objekt pro porovnání</param>
		/// <returns>Jsou objekty identické?</returns>
		public override bool Equals(AutomaticPage b)
		{
			return EqualsDataEx(b);
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="dataSource">datový zdroj</param>
		public AutomaticPage(IDataManager dataSource) : base(dataSource)
		{
		}

		public override bool EqualsDataEx(AutomaticPage b)
		{
			// A null argument returns false. Base state is compared via EqualsEx before the three
			// integer columns.
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (AutomaticPageMasterID != b.AutomaticPageMasterID) return false;
			if (ID != b.ID) return false;
			if (UrlID != b.UrlID) return false;

			return true;
		}
	}
}
