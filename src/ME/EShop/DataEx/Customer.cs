/*
 * Maps one row of the Customers table onto a record object and back. ReadFrom fills the fields
 * from a SqlDataReader, and SaveToDict writes them out for the data manager. SetValue and
 * SetImportValue set one member by name, from an object or from export text. SqlToTextBuilder
 * copies a raw row as text in the column order of SqlToTextBuilderHeader. References to the
 * customer group and the discount group are held only as integer IDs and are looked up through
 * DataSource on each get.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Sys.Globalization;
using FentaNex.Data.RemoteSql;
using ME.Ut;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// A customer account of the e-shop: its account name, customer group and discount group.
	/// </summary>
	public partial class Customer : BaseDataObjectEx<Customer>
	{
		public const string TABLE_NAME = "Customers";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			AccountName = rd.GetString("AccountName");
			CustomerGroupID = rd.GetInt32("CustomerGroupID");
			ID = rd.GetInt32("ID");
			SlevovaSkupinaID = rd.GetInt32("SlevovaSkupinaID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			// Names not in the switch are ignored; a value that is not a string sets AccountName
			// to null because of the as cast.
			switch(strName) {
				case "AccountName": AccountName = objValue as string; break;
				case "CustomerGroupID": CustomerGroupID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "SlevovaSkupinaID": SlevovaSkupinaID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["AccountName"] = AccountName;
			// Foreign-key IDs pass through NullifyZero while AccountName is written as is. ID is
			// added only when bSaveID is set, so without it the key is absent.
			dict["CustomerGroupID"] = CustomerGroupID.NullifyZero();
			dict["SlevovaSkupinaID"] = SlevovaSkupinaID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "AccountName;CustomerGroupID;ID;SlevovaSkupinaID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddString(rd["AccountName"], sb);
			Utils.AddInt(rd["CustomerGroupID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["SlevovaSkupinaID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "AccountName": AccountName = Utils.ToStringFromExport(strValue); break;
				case "CustomerGroupID": CustomerGroupID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "SlevovaSkupinaID": SlevovaSkupinaID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"AccountName", "CustomerGroupID", "ID", "SlevovaSkupinaID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual string AccountName {get; set;}
		public virtual int CustomerGroupID {get; set;}
		public virtual int SlevovaSkupinaID {get; set;}

		public virtual CustomerGroup CustomerGroup
		{
			// Nothing is cached: each get asks DataSource again, and the setter keeps only the ID,
			// storing 0 for null.
			get { return DataSource.SelectByID<CustomerGroup>(CustomerGroupID); }
			set { CustomerGroupID = value == null ? 0 : value.ID; }
		}

		public virtual SlevovaSkupina SlevovaSkupina
		{
			get { return DataSource.SelectByID<SlevovaSkupina>(SlevovaSkupinaID); }
			set { SlevovaSkupinaID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// ID is not part of the test, so a record with only an ID set still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return AccountName.IsEmpty() && CustomerGroupID.IsEmpty() && SlevovaSkupinaID.IsEmpty(); } }

		public override void CopyTo(Customer a)
		{
			base.CopyToEx(a);
			a.AccountName = AccountName;
			a.CustomerGroupID = CustomerGroupID;
			a.ID = ID;
			a.SlevovaSkupinaID = SlevovaSkupinaID;
		}

		public override bool Equals(Customer b) { return EqualsDataEx(b); }
		/// <summary>
		/// Compares every stored column including ID, but not the resolved CustomerGroup or
		/// SlevovaSkupina objects, only their IDs.
		/// </summary>
		public override bool EqualsDataEx(Customer b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (!AccountName.EqualsNotNull(b.AccountName)) return false;
			if (CustomerGroupID != b.CustomerGroupID) return false;
			if (ID != b.ID) return false;
			if (SlevovaSkupinaID != b.SlevovaSkupinaID) return false;
			return true;
		}

		public Customer(IDataManager dataSource) { DataSource = dataSource; }
	}//Customer
} //namespace ME.EShop.DataEx
