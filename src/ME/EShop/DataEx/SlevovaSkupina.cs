/*
 * Maps one row of the SlevoveSkupiny table, a customer discount group with a name, a percentage
 * and a password hash, to an object and back. The plain password never reaches a field: the
 * Password setter stores only its hash. CheckPassword hashes the given text the same way and
 * compares the bytes. Kids_Customers lists the customers whose SlevovaSkupinaID points to this
 * group.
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
	/// A discount group of customers: its name, base discount in percent and password (only its hash is kept).
	/// </summary>
	public partial class SlevovaSkupina : BaseDataObjectEx<SlevovaSkupina>
	{
		public const string TABLE_NAME = "SlevoveSkupiny";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			PwdHash = rd.GetBytes("PwdHash");
			ZakladniSlevaProc = rd.GetDecimal("ZakladniSlevaProc");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "Nazev": Nazev = objValue as string; break;
				case "PwdHash": PwdHash = objValue as byte[]; break;
				// Values set by name are parsed with the en-US culture, while SetImportValue below
				// uses the Czech one, so each path must get the number in its own format.
				case "ZakladniSlevaProc": ZakladniSlevaProc = objValue.ToDecimalOrDefault(Culture.enUS); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Nazev"] = Nazev;
			dict["PwdHash"] = PwdHash;
			dict["ZakladniSlevaProc"] = ZakladniSlevaProc;
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "ID;Nazev;PwdHash;ZakladniSlevaProc";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			// The hash is written as a byte array; SetImportValue reads it back from Base64.
			Utils.AddByteArray(rd["PwdHash"], sb);
			Utils.AddDecimal(rd["ZakladniSlevaProc"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
				case "PwdHash": PwdHash = Utils.ToByteArrayFromBase64(strValue); break;
				// Import text is parsed with the Czech culture, where a comma is the decimal
				// separator: "12,5" gives 12.5.
				case "ZakladniSlevaProc": ZakladniSlevaProc = strValue.ToDecimalOrDefault(Culture.csCZ); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "Nazev", "PwdHash", "ZakladniSlevaProc"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual string Nazev {get; set;}
		public virtual byte[] PwdHash {get; set;}
		public virtual decimal ZakladniSlevaProc {get; set;}

		/// <summary>
		/// An ID of 0 or below gives an empty array without a query; otherwise all customers with
		/// this SlevovaSkupinaID are selected.
		/// </summary>
		public virtual Customer[] Kids_Customers { get { return ID > 0 ? DataSource.SelectWhereArray<Customer, int>("SlevovaSkupinaID", ID, a => a.SlevovaSkupinaID) : new Customer[0]; } }

		/// <summary>
		/// Write-only; only the hash is kept.
		/// </summary>
		public string Password { set { PwdHash = ME.Ut.Encryption.GenerateHash(value); } }
		/// <summary>
		/// Throws when strPassword is not the group's password.
		/// </summary>
		public void CheckPassword(string strPassword)
		{
			// The given password is hashed with the same GenerateHash as the Password setter and
			// compared with PwdHash. Any difference throws an ExceptionMessage naming the group; a
			// match returns normally.
			if (!ME.Ut.Arrays.Equal(PwdHash, ME.Ut.Encryption.GenerateHash(strPassword)))
				throw new ExceptionMessage("Chybné heslo slevové skupiny \"" + Nazev + "\".");
		}

		/// <summary>
		/// The hash counts as set whenever it is not null, even if it holds no bytes.
		/// </summary>
		protected override bool IsEmptyRaw { get { return Nazev.IsEmpty() && PwdHash == null && ZakladniSlevaProc.IsEmpty(); } }

		public override void CopyTo(SlevovaSkupina a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.Nazev = Nazev;
			a.PwdHash = PwdHash;
			a.ZakladniSlevaProc = ZakladniSlevaProc;
		}

		public override bool Equals(SlevovaSkupina b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(SlevovaSkupina b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			// The hash goes through EqualsByElements rather than a reference comparison.
			if (!PwdHash.EqualsByElements(b.PwdHash)) return false;
			if (ZakladniSlevaProc != b.ZakladniSlevaProc) return false;
			return true;
		}

		public SlevovaSkupina(IDataManager dataSource) { DataSource = dataSource; }
	}//SlevovaSkupina
} //namespace ME.EShop.DataEx
