/*
 * Stores the card-payment settings row: TestMode and the ID of the test customer. GetMe is the
 * entry point; it returns the existing row or creates one on first use. The remaining members map
 * the two columns and ID between SqlDataReader, column dictionary, text export and import, and
 * support copying and equality.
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
	/// Settings of card payments through GP webpay; in test mode only the test customer pays by card.
	/// </summary>
	public partial class NastaveniGPWebpay : BaseDataObjectEx<NastaveniGPWebpay>
	{
		public const string TABLE_NAME = "NastaveniGPWebpay";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// ReadFromFinish runs after all three columns are set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			TestCustomerID = rd.GetInt32("TestCustomerID");
			TestMode = rd.GetBool("TestMode");
			ReadFromFinish();
		}

		/// <summary>
		/// Names not in the switch are ignored.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "TestCustomerID": TestCustomerID = objValue.ToIntOrDefault(); break;
				case "TestMode": TestMode = objValue.ToBoolOrDefault(); break;
			}
		}

		/// <summary>
		/// TestCustomerID goes through NullifyZero, and TestMode is written as is. ID is added only
		/// when bSaveID is set.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["TestCustomerID"] = TestCustomerID.NullifyZero();
			dict["TestMode"] = TestMode;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header order matches SqlToTextBuilder and DATA_MEMBER_NAMES.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;TestCustomerID;TestMode";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["TestCustomerID"], sb);
			Utils.AddBool(rd["TestMode"], sb);
		}

		/// <summary>
		/// Text counterpart of SetValue, using the same converters for the int and bool columns.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "TestCustomerID": TestCustomerID = strValue.ToIntOrDefault(); break;
				case "TestMode": TestMode = strValue.ToBoolOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "TestCustomerID", "TestMode"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int TestCustomerID {get; set;}
		public virtual bool TestMode {get; set;}

		/// <summary>
		/// The one settings row; an empty table gets a new row with defaults (test mode off).
		/// </summary>
		public static NastaveniGPWebpay GetMe(IDataManager dataSource)
		{
			// If several rows exist, the first element SelectAll returns is used and the rest are
			// never read here.
			var arr = dataSource.SelectAll<NastaveniGPWebpay>().ToArray();
			if (arr.Length > 0) return arr[0];
			// On an empty table, the new object is passed to Insert before it is returned to the
			// caller.
			var a = new NastaveniGPWebpay(dataSource);
			a.Insert();
			return a;
		}

		/// <summary>
		/// ID is ignored.
		/// </summary>
		protected override bool IsEmptyRaw { get { return TestCustomerID.IsEmpty() && TestMode.IsEmpty(); } }

		public override void CopyTo(NastaveniGPWebpay a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.TestCustomerID = TestCustomerID;
			a.TestMode = TestMode;
		}

		public override bool Equals(NastaveniGPWebpay b) { return EqualsDataEx(b); }
		/// <summary>
		/// Compares ID, TestCustomerID and TestMode.
		/// </summary>
		public override bool EqualsDataEx(NastaveniGPWebpay b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (TestCustomerID != b.TestCustomerID) return false;
			if (TestMode != b.TestMode) return false;
			return true;
		}

		public NastaveniGPWebpay(IDataManager dataSource) { DataSource = dataSource; }
	}//NastaveniGPWebpay
} //namespace ME.EShop.DataEx
