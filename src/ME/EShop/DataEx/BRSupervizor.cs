/*
 * Maps one row of the BRSupervizor table: a Customer link and two text fields. Reading, setting by
 * name, import, dictionary saving and text export follow the same pattern as the other table
 * classes. Customer turns CustomerID into a loaded object and back. Kids_BRCtenar lists the
 * BRCtenar rows whose SupervizorID points at this row.
 */
using System.Collections.Generic;
using System.Web.UI;
using System.Web;
using System.Web.SessionState;
using FentaNex.Windows.Forms;
using FentaNex.Drawing;
using FentaNex.Data.Sql;
using FentaNex.Sys;

using FentaNex.Sys;
using FentaNex.Text;
namespace ME.EShop.DataEx
{
	#region BRSupervizor -- Database table BRSupervizor
	public class BRSupervizor : BaseDataObjectEx<BRSupervizor>
	{
		// TABLE_NAME
		public const string TABLE_NAME = "BRSupervizor";

		// DBTableName
		public override string DBTableName { get { return(TABLE_NAME); } }

		// ReadFrom
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			CustomerID = rd.GetInt32("CustomerID");
			ID = rd.GetInt32("ID");
			Jmeno = rd.GetString("Jmeno");
			Prijmeni = rd.GetString("Prijmeni");
			ReadFromFinish();
		}

		// SetValue
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
			case "CustomerID":
				CustomerID = objValue.ToIntOrDefault();
				break;

			case "ID":
				ID = objValue.ToIntOrDefault();
				break;

			case "Jmeno":
				// `as string` yields null for any value that is not a string, DBNull included, so
				// the field then becomes null instead of throwing.
				Jmeno = objValue as string;
				break;

			case "Prijmeni":
				Prijmeni = objValue as string;
				break;
			}
		}

		// SaveToDict
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// CustomerID passes through NullifyZero; the two text fields are written as they
			// stand.
			dict["CustomerID"] = CustomerID.NullifyZero();
			dict["Jmeno"] = Jmeno;
			dict["Prijmeni"] = Prijmeni;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header order must stay in step with the four Add calls below.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CustomerID;ID;Jmeno;Prijmeni";
		// SqlToTextBuilder
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["CustomerID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Jmeno"], sb);
			Utils.AddString(rd["Prijmeni"], sb);
		}

		// SetImportValue
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
			case "CustomerID":
				CustomerID = strValue.ToIntOrDefault();
				break;

			case "ID":
				ID = strValue.ToIntOrDefault();
				break;

			case "Jmeno":
				// Text fields on the import path go through ToStringFromExport, while numbers use
				// ToIntOrDefault.
				Jmeno = Utils.ToStringFromExport(strValue);
				break;

			case "Prijmeni":
				Prijmeni = Utils.ToStringFromExport(strValue);
				break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new[] { "CustomerID", "ID", "Jmeno", "Prijmeni" };

		// DataMemberNames
		public override string[] DataMemberNames { get { return(DATA_MEMBER_NAMES); } }

		#region CustomerID -- Database field CustomerID
		public virtual int CustomerID {get; set;}
		#endregion

		#region Jmeno -- Database field Jmeno
		public virtual string Jmeno {get; set;}
		#endregion

		#region Prijmeni -- Database field Prijmeni
		public virtual string Prijmeni {get; set;}
		#endregion

		#region Customer -- Connection to Customer
		public virtual Customer Customer
		{
			// Every read queries DataSource again with CustomerID; assigning null stores 0.
			get { return(DataSource.SelectByID<Customer>(CustomerID)); }
			set { CustomerID = (value == null ? 0 : value.ID); }
		}
		#endregion

		#region Kids_BRCtenar -- Multiple connection to BRCtenar
		public virtual ME.EShop.DataEx.BRCtenar[] Kids_BRCtenar
		{
			// When ID is zero or negative, the getter returns a new empty array and skips the
			// query entirely. Otherwise it selects by the SupervizorID column, with the lambda
			// naming the matching property.
			get { return(ID > 0 ? DataSource.SelectWhereArray<BRCtenar, int>("SupervizorID", ID, a => a.SupervizorID) : new ME.EShop.DataEx.BRCtenar[] { } ); }
		}
		#endregion

		// IsEmptyRaw
		protected override bool IsEmptyRaw { get {
			// ID is left out, so only CustomerID and the two names decide whether the object
			// counts as empty.
			return(CustomerID.IsEmpty() && Jmeno.IsEmpty() && Prijmeni.IsEmpty());
		} }

		// CopyTo
		public override void CopyTo(BRSupervizor a)
		{
			CopyToEx(a);
			a.CustomerID = CustomerID;
			a.ID = ID;
			a.Jmeno = Jmeno;
			a.Prijmeni = Prijmeni;
		}

		// Equals
		public override bool Equals(BRSupervizor b) { return(EqualsDataEx(b)); }

		// EqualsDataEx
		public override bool EqualsDataEx(BRSupervizor b)
		{
			if (b == null) return(false);
			if (EqualsEx(b) == false) return(false);
			if (CustomerID != b.CustomerID) return(false);
			if (ID != b.ID) return(false);
			// Strings are compared through EqualsNotNull, while the integers use plain !=.
			if (Jmeno.EqualsNotNull(b.Jmeno) == false) return(false);
			if (Prijmeni.EqualsNotNull(b.Prijmeni) == false) return(false);
			return(true);
		}

		// Constructor
		public BRSupervizor(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
		{
		}

	}
	#endregion BRSupervizor -- Database table BRSupervizor

}
