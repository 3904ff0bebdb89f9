/*
 * Maps one price item from the CenovePolozky table. The item points at two Cena rows and may point
 * at another CenovaPolozka as its primary item. CenaProdejSDPH chooses between the item's own
 * CenaProdej and a percentage of the primary item's result, following the chain through
 * CenovaPolozkaPrimarni as far as it goes. The remaining members read, set, import, save and
 * export the seven columns. They also navigate the linked Cena and CenovaPolozka rows and the
 * child CenovaPolozka and CKSezonaCenovaPolozka lists.
 */
using System.Collections.Generic;
using System.Web.UI;
using System.Web;
using System.Web.SessionState;
using FentaNex.Windows.Forms;
using FentaNex.Drawing;
using FentaNex.Data.Sql;

using FentaNex.Sys;
using FentaNex.Text;
namespace ME.EShop.DataEx
{
	#region CenovaPolozka -- Database table CenovePolozky
	public class CenovaPolozka : BaseDataObjectEx<CenovaPolozka>
	{
		// TABLE_NAME
		public const string TABLE_NAME = "CenovePolozky";

		// DBTableName
		public override string DBTableName { get { return(TABLE_NAME); } }

		// ReadFrom
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			CenaNakupID = rd.GetInt32("CenaNakupID");
			// CenaProcent is read as a decimal. It is the percentage that CenaProdejSDPH applies
			// when JeKalkulovana is set.
			CenaProcent = rd.GetDecimal("CenaProcent");
			CenaProdejID = rd.GetInt32("CenaProdejID");
			CenovaPolozkaPrimarniID = rd.GetInt32("CenovaPolozkaPrimarniID");
			ID = rd.GetInt32("ID");
			JeKalkulovana = rd.GetBool("JeKalkulovana");
			Nazev = rd.GetString("Nazev");
			ReadFromFinish();
		}

		// SetValue
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
			case "CenaNakupID":
				CenaNakupID = objValue.ToIntOrDefault();
				break;

			case "CenaProcent":
				// Decimals from SetValue use enUS, while SetImportValue uses csCZ for the same
				// field.
				CenaProcent = objValue.ToDecimalOrDefault(FentaNex.Sys.Globalization.Culture.enUS);
				break;

			case "CenaProdejID":
				CenaProdejID = objValue.ToIntOrDefault();
				break;

			case "CenovaPolozkaPrimarniID":
				CenovaPolozkaPrimarniID = objValue.ToIntOrDefault();
				break;

			case "ID":
				ID = objValue.ToIntOrDefault();
				break;

			case "JeKalkulovana":
				JeKalkulovana = objValue.ToBoolOrDefault();
				break;

			case "Nazev":
				Nazev = objValue as string;
				break;
			}
		}

		// SaveToDict
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// The three link columns pass through NullifyZero; CenaProcent, JeKalkulovana and
			// Nazev are written as they stand.
			dict["CenaNakupID"] = CenaNakupID.NullifyZero();
			dict["CenaProcent"] = CenaProcent;
			dict["CenaProdejID"] = CenaProdejID.NullifyZero();
			dict["CenovaPolozkaPrimarniID"] = CenovaPolozkaPrimarniID.NullifyZero();
			dict["JeKalkulovana"] = JeKalkulovana;
			dict["Nazev"] = Nazev;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The seven header names must match the Add calls below in count and order.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CenaNakupID;CenaProcent;CenaProdejID;CenovaPolozkaPrimarniID;ID;JeKalkulovana;Nazev";
		// SqlToTextBuilder
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["CenaNakupID"], sb);
			Utils.AddDecimal(rd["CenaProcent"], sb);
			Utils.AddInt(rd["CenaProdejID"], sb);
			Utils.AddInt(rd["CenovaPolozkaPrimarniID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddBool(rd["JeKalkulovana"], sb);
			Utils.AddString(rd["Nazev"], sb);
		}

		// SetImportValue
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
			case "CenaNakupID":
				CenaNakupID = strValue.ToIntOrDefault();
				break;

			case "CenaProcent":
				CenaProcent = strValue.ToDecimalOrDefault(FentaNex.Sys.Globalization.Culture.csCZ);
				break;

			case "CenaProdejID":
				CenaProdejID = strValue.ToIntOrDefault();
				break;

			case "CenovaPolozkaPrimarniID":
				CenovaPolozkaPrimarniID = strValue.ToIntOrDefault();
				break;

			case "ID":
				ID = strValue.ToIntOrDefault();
				break;

			case "JeKalkulovana":
				JeKalkulovana = strValue.ToBoolOrDefault();
				break;

			case "Nazev":
				Nazev = Utils.ToStringFromExport(strValue);
				break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new[] { "CenaNakupID", "CenaProcent", "CenaProdejID", "CenovaPolozkaPrimarniID", "ID", "JeKalkulovana", "Nazev" };

		// DataMemberNames
		public override string[] DataMemberNames { get { return(DATA_MEMBER_NAMES); } }

		#region CenaNakupID -- Database field CenaNakupID
		public virtual int CenaNakupID {get; set;}
		#endregion

		#region CenaProcent -- Database field CenaProcent
		public virtual decimal CenaProcent {get; set;}
		#endregion

		#region CenaProdejID -- Database field CenaProdejID
		public virtual int CenaProdejID {get; set;}
		#endregion

		#region CenovaPolozkaPrimarniID -- Database field CenovaPolozkaPrimarniID
		public virtual int CenovaPolozkaPrimarniID {get; set;}
		#endregion

		#region JeKalkulovana -- Database field JeKalkulovana
		public virtual bool JeKalkulovana {get; set;}
		#endregion

		/// <summary>
		/// The Nazev setter passes this limit of 150 to CheckLength.
		/// </summary>
		public const int Nazev_MaxLength = 150;
		#region Nazev -- Database field Nazev
		protected string _strNazev;
		public virtual string Nazev
		{
			get { return(_strNazev); }
			// CheckLength runs before the backing field is assigned. Every path that sets Nazev
			// goes through this setter: ReadFrom, SetValue, SetImportValue and CopyTo.
			set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); _strNazev = value; }
		}
		#endregion

		#region CenaNakup -- Connection to Cena
		public virtual Cena CenaNakup
		{
			get { return(DataSource.SelectByID<Cena>(CenaNakupID)); }
			set { CenaNakupID = (value == null ? 0 : value.ID); }
		}
		#endregion

		#region CenaProdej -- Connection to Cena
		public virtual Cena CenaProdej
		{
			get { return(DataSource.SelectByID<Cena>(CenaProdejID)); }
			set { CenaProdejID = (value == null ? 0 : value.ID); }
		}
		#endregion

		#region CenovaPolozkaPrimarni -- Connection to CenovaPolozka
		public virtual CenovaPolozka CenovaPolozkaPrimarni
		{
			// This link points back into the same table; assigning null stores 0.
			get { return(DataSource.SelectByID<CenovaPolozka>(CenovaPolozkaPrimarniID)); }
			set { CenovaPolozkaPrimarniID = (value == null ? 0 : value.ID); }
		}
		#endregion

		#region Kids_CenovePolozky -- Multiple connection to CenovaPolozka
		public virtual ME.EShop.DataEx.CenovaPolozka[] Kids_CenovePolozky
		{
			// Lists the items that name this one as their primary item, using the same table as a
			// self-link. The list is empty without a query when ID is zero or negative.
			get { return(ID > 0 ? DataSource.SelectWhereArray<CenovaPolozka, int>("CenovaPolozkaPrimarniID", ID, a => a.CenovaPolozkaPrimarniID) : new ME.EShop.DataEx.CenovaPolozka[] { } ); }
		}
		#endregion

		#region Kids_CKSezonyCenovePolozky -- Multiple connection to CKSezonaCenovaPolozka
		public virtual ME.EShop.DataEx.CKSezonaCenovaPolozka[] Kids_CKSezonyCenovePolozky
		{
			// Selects CKSezonaCenovaPolozka rows whose CenovaPolozkaID equals this ID, under the
			// same ID > 0 guard.
			get { return(ID > 0 ? DataSource.SelectWhereArray<CKSezonaCenovaPolozka, int>("CenovaPolozkaID", ID, a => a.CenovaPolozkaID) : new ME.EShop.DataEx.CKSezonaCenovaPolozka[] { } ); }
		}
		#endregion

		// IsEmptyRaw
		protected override bool IsEmptyRaw { get {
			// All six data fields take part, including CenaProcent and JeKalkulovana; ID does not.
			return(CenaNakupID.IsEmpty() && CenaProcent.IsEmpty() && CenaProdejID.IsEmpty() && CenovaPolozkaPrimarniID.IsEmpty() && JeKalkulovana.IsEmpty() && Nazev.IsEmpty());
		} }

		// CopyTo
		public override void CopyTo(CenovaPolozka a)
		{
			CopyToEx(a);
			a.CenaNakupID = CenaNakupID;
			a.CenaProcent = CenaProcent;
			a.CenaProdejID = CenaProdejID;
			a.CenovaPolozkaPrimarniID = CenovaPolozkaPrimarniID;
			a.ID = ID;
			a.JeKalkulovana = JeKalkulovana;
			// Because Nazev is assigned through its setter, the length check runs again on the
			// target.
			a.Nazev = Nazev;
		}

		// Equals
		public override bool Equals(CenovaPolozka b) { return(EqualsDataEx(b)); }

		// EqualsDataEx
		public override bool EqualsDataEx(CenovaPolozka b)
		{
			if (b == null) return(false);
			if (EqualsEx(b) == false) return(false);
			if (CenaNakupID != b.CenaNakupID) return(false);
			// Decimal != compares values, not scale, so 1.0 and 1.00 count as equal here.
			if (CenaProcent != b.CenaProcent) return(false);
			if (CenaProdejID != b.CenaProdejID) return(false);
			if (CenovaPolozkaPrimarniID != b.CenovaPolozkaPrimarniID) return(false);
			if (ID != b.ID) return(false);
			if (JeKalkulovana != b.JeKalkulovana) return(false);
			if (Nazev.EqualsNotNull(b.Nazev) == false) return(false);
			return(true);
		}

		// CenaProdejSDPH
		public decimal CenaProdejSDPH(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			// A calculated item takes CenaProcent percent of its primary item's price, and that
			// price may itself be calculated, so the call recurses down the chain. Each step loads
			// the linked row through SelectByID. For example, CenaProcent 25 with a primary result
			// of 400 gives 25 * 400 / 100 = 100. Items that are not calculated ask their
			// CenaProdej for the price in the given currency and group.
			if (JeKalkulovana)
				return(CenaProcent * CenovaPolozkaPrimarni.CenaProdejSDPH(currency, skupina) / 100);
			else
				return(CenaProdej.GetCenaSDPH(currency, skupina));
		}

		// Constructor
		public CenovaPolozka(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
		{
		}

	}
	#endregion CenovaPolozka -- Database table CenovePolozky

}
