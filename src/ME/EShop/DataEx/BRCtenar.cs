/*
 * Maps one BRCtenar row onto an object and back with the same name-keyed methods: ReadFrom from a
 * SqlDataReader, SetValue and SetImportValue per column, and SaveToDict and SqlToTextBuilder for
 * output. The string properties are plain auto-properties, so no length check runs on assignment.
 * Customer and Supervizor resolve CustomerID and SupervizorID through DataSource on every read.
 * Kids_BRPrecteno finds the rows whose CtenarID equals this ID.
 */
using System.Collections.Generic;
using System.Data;
using FentaNex.Data.Sql;
using FentaNex.Text;
using ME.DataGridEx;
using FentaNex.Sys;
using ME.Ut;
using System.Data.SqlClient;

namespace ME.EShop.DataEx
{
	public class BRCtenar : BaseDataObjectEx<BRCtenar>
	{
		public const string TABLE_NAME = "BRCtenar";

		public override string DBTableName {
			get { return TABLE_NAME; }
		}

		public override void ReadFrom(SqlDataReader rd) {
			Adresa = rd.GetString("Adresa");
			CustomerID = rd.GetInt32("CustomerID");
			Email = rd.GetString("Email");
			ID = rd.GetInt32("ID");
			Jmeno = rd.GetString("Jmeno");
			Prijmeni = rd.GetString("Prijmeni");
			SupervizorID = rd.GetInt32("SupervizorID");
			Telefon = rd.GetString("Telefon");
			ReadFromFinish();
		}

		/// <summary>
		/// Unknown names fall through the switch and are ignored. Integer columns go through
		/// ToIntOrDefault, while strings use an as-cast, so a non-string value yields null.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName) {
				case "Adresa": Adresa = objValue as string; break;
				case "CustomerID": CustomerID = objValue.ToIntOrDefault(); break;
				case "Email": Email = objValue as string; break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "Jmeno": Jmeno = objValue as string; break;
				case "Prijmeni": Prijmeni = objValue as string; break;
				case "SupervizorID": SupervizorID = objValue.ToIntOrDefault(); break;
				case "Telefon": Telefon = objValue as string; break;
			}
		}

		/// <summary>
		/// Both foreign keys pass through NullifyZero before they are stored. ID is written raw,
		/// and only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Adresa"] = Adresa;
			dict["CustomerID"] = CustomerID.NullifyZero();
			dict["Email"] = Email;
			dict["Jmeno"] = Jmeno;
			dict["Prijmeni"] = Prijmeni;
			dict["SupervizorID"] = SupervizorID.NullifyZero();
			dict["Telefon"] = Telefon;
			if (bSaveID)
				dict["ID"] = ID;
		}

		/// <summary>
		/// Writes columns in the exact order of SqlToTextBuilderHeader; adding or reordering a
		/// column means changing both, along with DATA_MEMBER_NAMES.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
			Utils.AddString(rd["Adresa"], sb);
			Utils.AddInt(rd["CustomerID"], sb);
			Utils.AddString(rd["Email"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Jmeno"], sb);
			Utils.AddString(rd["Prijmeni"], sb);
			Utils.AddInt(rd["SupervizorID"], sb);
			Utils.AddString(rd["Telefon"], sb);
		}

		public const string SqlToTextBuilderHeader = "Adresa;CustomerID;Email;ID;Jmeno;Prijmeni;SupervizorID;Telefon";

		public override void SetImportValue(string strName, string strValue) {
			switch (strName) {
				case "Adresa": Adresa = Utils.ToStringFromExport(strValue); break;
				case "CustomerID": CustomerID = strValue.ToIntOrDefault(); break;
				case "Email": Email = Utils.ToStringFromExport(strValue); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "Jmeno": Jmeno = Utils.ToStringFromExport(strValue); break;
				case "Prijmeni": Prijmeni = Utils.ToStringFromExport(strValue); break;
				case "SupervizorID": SupervizorID = strValue.ToIntOrDefault(); break;
				case "Telefon": Telefon = Utils.ToStringFromExport(strValue); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = { "Adresa", "CustomerID", "Email", "ID", "Jmeno", "Prijmeni", "SupervizorID", "Telefon" };

		public override string[] DataMemberNames {
			get { return DATA_MEMBER_NAMES; }
		}

		public virtual string Adresa { get; set; }

		public virtual int CustomerID { get; set; }

		public virtual string Email { get; set; }

		public virtual string Jmeno { get; set; }

		public virtual string Prijmeni { get; set; }

		public virtual int SupervizorID { get; set; }

		public virtual string Telefon { get; set; }

		/// <summary>
		/// Looks up the Customer by CustomerID on each access. Assigning null stores 0; otherwise
		/// the assigned object's ID is stored.
		/// </summary>
		public virtual Customer Customer {
			get { return DataSource.SelectByID<Customer>(CustomerID); }
			set { CustomerID = value?.ID ?? 0; }
		}

		public virtual BRSupervizor Supervizor {
			get { return DataSource.SelectByID<BRSupervizor>(SupervizorID); }
			set { SupervizorID = value?.ID ?? 0; }
		}

		/// <summary>
		/// An ID of zero or less returns an empty array without querying DataSource.
		/// </summary>
		public virtual BRPrecteno[] Kids_BRPrecteno {
			get { return ID > 0 ? DataSource.SelectWhereArray<BRPrecteno, int>("CtenarID", ID, a => a.CtenarID) : new BRPrecteno[0]; }
		}

		/// <summary>
		/// True only when every column except ID is empty; a record holding just CustomerID 5 is
		/// not empty.
		/// </summary>
		protected override bool IsEmptyRaw {
			get {
				return Adresa.IsEmpty() && 
				CustomerID.IsEmpty() && 
				Email.IsEmpty() && 
				Jmeno.IsEmpty() && 
				Prijmeni.IsEmpty() && 
				SupervizorID.IsEmpty() && 
				Telefon.IsEmpty();
			}
		}

		/// <summary>
		/// Calls CopyToEx first, then copies every column including ID, so the target ends up with
		/// this record's key.
		/// </summary>
		public override void CopyTo(BRCtenar a) {
			CopyToEx(a);
			a.Adresa = Adresa;
			a.CustomerID = CustomerID;
			a.Email = Email;
			a.ID = ID;
			a.Jmeno = Jmeno;
			a.Prijmeni = Prijmeni;
			a.SupervizorID = SupervizorID;
			a.Telefon = Telefon;
		}

		public override bool Equals(BRCtenar b) => EqualsDataEx(b);
		
		/// <summary>
		/// Returns false on null or when the base EqualsEx check fails, then compares each column.
		/// Strings use EqualsNotNull and integers use plain equality, and the first mismatch
		/// returns false.
		/// </summary>
		public override bool EqualsDataEx(BRCtenar b) {
			if(b == null) return false;
			if(!EqualsEx(b)) return false;

			if(!Adresa.EqualsNotNull(b.Adresa)) return false;
			if(CustomerID != b.CustomerID) return false;
			if(!Email.EqualsNotNull(b.Email)) return false;
			if(ID != b.ID) return false;
			if(!Jmeno.EqualsNotNull(b.Jmeno)) return false;
			if(!Prijmeni.EqualsNotNull(b.Prijmeni)) return false;
			if(SupervizorID != b.SupervizorID) return false;
			if(!Telefon.EqualsNotNull(b.Telefon)) return false;
			return true;
		}

		public BRCtenar(Common.IDataManager dataSource) : base(dataSource)
		{

		}
	}
}
