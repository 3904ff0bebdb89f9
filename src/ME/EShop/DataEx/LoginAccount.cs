/*
 * Maps one LoginAccounts row to an object and back. ReadFrom fills the properties from a
 * SqlDataReader, and SaveToDict writes them to a column dictionary. SetValue and SetImportValue
 * set one member by column name, and SqlToTextBuilder writes a row in the column order of its
 * header. SaveToData and CreateFromData convert to and from the I_LoginAccount_Data contract of
 * the visitor-status services, and the ID does not cross that boundary in either direction.
 * Copying and equality cover all six columns, while emptiness leaves ID out.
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
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// A login account of a party (Subjekt): the name, the password hash and the creation date; Pass1 and Pass2 are kept alongside the hash.
	/// </summary>
	public partial class LoginAccount : BaseDataObjectEx<LoginAccount>
	{
		public const string TABLE_NAME = "LoginAccounts";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// ReadFromFinish is called only after all six properties have been assigned.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			DatumVzniku = rd.GetDateTime("DatumVzniku");
			ID = rd.GetInt32("ID");
			Name = rd.GetString("Name");
			Pass1 = rd.GetString("Pass1");
			Pass2 = rd.GetString("Pass2");
			PasswordHash = rd.GetBytes("PasswordHash");
			ReadFromFinish();
		}

		/// <summary>
		/// Names not in the switch are ignored. Dates on this path are parsed with the en-US
		/// culture, while imported ones use cs-CZ. A non-string value given for a string member
		/// becomes null through the as cast.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "DatumVzniku": DatumVzniku = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "Name": Name = objValue as string; break;
				case "Pass1": Pass1 = objValue as string; break;
				case "Pass2": Pass2 = objValue as string; break;
				case "PasswordHash": PasswordHash = objValue as byte[]; break;
			}
		}

		/// <summary>
		/// ID is written only when bSaveID is set. The other five columns are always written,
		/// including null strings and a null hash.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["DatumVzniku"] = DatumVzniku;
			dict["Name"] = Name;
			dict["Pass1"] = Pass1;
			dict["Pass2"] = Pass2;
			dict["PasswordHash"] = PasswordHash;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Must list the same columns in the same order that SqlToTextBuilder writes them, and
		/// SetImportValue must accept each of these names.
		/// </summary>
		public const string SqlToTextBuilderHeader = "DatumVzniku;ID;Name;Pass1;Pass2;PasswordHash";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddDateTime(rd["DatumVzniku"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Name"], sb);
			Utils.AddString(rd["Pass1"], sb);
			Utils.AddString(rd["Pass2"], sb);
			Utils.AddByteArray(rd["PasswordHash"], sb);
		}

		/// <summary>
		/// Text-import path: dates are read with the cs-CZ culture, strings pass through
		/// ToStringFromExport, and the hash is read with the Base64 helper. Unknown names are
		/// ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "DatumVzniku": DatumVzniku = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "Name": Name = Utils.ToStringFromExport(strValue); break;
				case "Pass1": Pass1 = Utils.ToStringFromExport(strValue); break;
				case "Pass2": Pass2 = Utils.ToStringFromExport(strValue); break;
				case "PasswordHash": PasswordHash = Utils.ToByteArrayFromBase64(strValue); break;
			}
		}

		/// <summary>
		/// These names are shared by SetValue, SetImportValue and the export header, so adding a
		/// column means adding it in all of them.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {"DatumVzniku", "ID", "Name", "Pass1", "Pass2", "PasswordHash"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual DateTime DatumVzniku {get; set;}
		public virtual string Name {get; set;}
		public virtual string Pass1 {get; set;}
		public virtual string Pass2 {get; set;}
		public virtual byte[] PasswordHash {get; set;}

		/// <summary>
		/// Null means the account needs no serialization; any non-empty account returns the reason
		/// text instead.
		/// </summary>
		public string SerializationNeededReason => !IsEmpty ? "LoginAccount: !IsEmpty" : null;
		/// <summary>
		/// Only the five value columns are handed to NewLoginAccount.
		/// </summary>
		internal I_LoginAccount_Data SaveToData() => DataSource.CF.Cms.VisitorStatusServices.NewLoginAccount(Pass1, Pass2, Name, PasswordHash, DatumVzniku);
		/// <summary>
		/// Null gives null; the ID is not carried over, so the result is unsaved.
		/// </summary>
		public static LoginAccount CreateFromData(I_LoginAccount_Data src, IDataManager dataSource)
		{
			if (src == null) return null;
			// GetValueOrDefault turns a missing date into the default DateTime value.
			return new LoginAccount(dataSource) { Pass1 = src.Pass1, Pass2 = src.Pass2, Name = src.Name, PasswordHash = src.PasswordHash, DatumVzniku = src.DatumVzniku.GetValueOrDefault() };
		}

		/// <summary>
		/// ID is not checked, so an account that has only an ID still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return DatumVzniku.IsEmpty() && Name.IsEmpty() && Pass1.IsEmpty() && Pass2.IsEmpty() && PasswordHash == null; } }

		public override void CopyTo(LoginAccount a)
		{
			base.CopyToEx(a);
			a.DatumVzniku = DatumVzniku;
			a.ID = ID;
			a.Name = Name;
			a.Pass1 = Pass1;
			a.Pass2 = Pass2;
			a.PasswordHash = PasswordHash;
		}

		/// <summary>
		/// ID takes part in equality. The hash is compared element by element, not by reference.
		/// </summary>
		public override bool Equals(LoginAccount b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(LoginAccount b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (DatumVzniku != b.DatumVzniku) return false;
			if (ID != b.ID) return false;
			if (!Name.EqualsNotNull(b.Name)) return false;
			if (!Pass1.EqualsNotNull(b.Pass1)) return false;
			if (!Pass2.EqualsNotNull(b.Pass2)) return false;
			if (!PasswordHash.EqualsByElements(b.PasswordHash)) return false;
			return true;
		}

		public LoginAccount(IDataManager dataSource) { DataSource = dataSource; }
	}//LoginAccount
} //namespace ME.EShop.DataEx
