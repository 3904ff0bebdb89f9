/*
 * Holds a room's description in one language. Each row of table HotelPokojLangSpec links a room
 * through HotelPokojID and a language through LanguageID, and carries Popis of up to 2000
 * characters. It loads, saves, imports, copies and compares the same way as HotelPokoj, and
 * HotelPokoj reaches these rows through Kids_HotelPokojLangSpec and FindLangSpec.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data.SqlClient;

using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Sys;
using FentaNex.Net;
using FentaNex.Security.Cryptography;

namespace ME.EShop.DataEx
{
	public class HotelPokojLangSpec
		: BaseDataObjectEx<HotelPokojLangSpec>
	#region ADDITIONAL INTERFACES
	#endregion ADDITIONAL INTERFACES
	{
		#region Construction and destruction
		public HotelPokojLangSpec(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
		{ }
		#endregion Construction and destruction

		#region Database Operations
		public const string TABLE_NAME = "HotelPokojLangSpec";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Popis passes through its setter, so the length check also applies to loaded rows.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			HotelPokojID = rd.GetInt32("HotelPokojID");
			ID = rd.GetInt32("ID");
			LanguageID = rd.GetInt32("LanguageID");
			Popis = rd.GetString("Popis");
			ReadFromFinish();
		}

		/// <summary>
		/// Unknown names are ignored; a Popis value that is not a string becomes null.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "HotelPokojID":
					HotelPokojID = objValue.ToIntOrDefault();
					break;
				case "ID":
					ID = objValue.ToIntOrDefault();
					break;
				case "LanguageID":
					LanguageID = objValue.ToIntOrDefault();
					break;
				case "Popis":
					Popis = objValue as string;
					break;
				default:
					break;
			} // switch name
		}

		/// <summary>
		/// Both foreign keys are written as null when 0; ID is written only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["HotelPokojID"] = HotelPokojID.NullifyZero();
			dict["LanguageID"] = LanguageID.NullifyZero();
			dict["Popis"] = Popis;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Order matches SqlToTextBuilder and DATA_MEMBER_NAMES; change them together.
		/// </summary>
		public const string SqlToTextBuilderHeader = "HotelPokojID;ID;LanguageID;Popis";

		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["HotelPokojID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["LanguageID"], sb);
			Utils.AddString(rd["Popis"], sb);
		}

		/// <summary>
		/// Integers parse with ToIntOrDefault, and Popis is decoded from the export text form.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "HotelPokojID":
					HotelPokojID = strValue.ToIntOrDefault();
					break;
				case "ID":
					ID = strValue.ToIntOrDefault();
					break;
				case "LanguageID":
					LanguageID = strValue.ToIntOrDefault();
					break;
				case "Popis":
					Popis = Utils.ToStringFromExport(strValue);
					break;
				default:
					break;
			} // switch name
		}
		#endregion Database Operations

		#region Data Members
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual System.Int32 HotelPokojID { get; set; }
		public virtual System.Int32 LanguageID { get; set; }

		public virtual System.String Popis
		{
			get { return _strPopis; }
			set
			{
				// Checked against Popis_MaxLength (2000) on every assignment, including CopyTo and
				// imports.
				Utils__.CheckLength(value, "Popis", Popis_MaxLength);
				_strPopis = value;
			}
		}

		public const int Popis_MaxLength = 2000;
		protected String _strPopis;
		#endregion Data Members

		#region Related Entities
		// Relation: M:0, O:0, R:1
		public virtual HotelPokoj HotelPokoj
		{
			// Each read queries DataSource by HotelPokojID; assigning null stores 0.
			get { return DataSource.SelectByID<HotelPokoj>(HotelPokojID); }
			set { HotelPokojID = value?.ID ?? 0; }
		}

		// Relation: M:0, O:0, R:1
		public virtual Language Language
		{
			get { return DataSource.SelectByID<Language>(LanguageID); }
			set { LanguageID = value?.ID ?? 0; }
		}

		#endregion Related Entities

		#region CopyTo Methods
		protected override bool IsEmptyRaw
		{ get {
			// ID is not part of the emptiness check.
			return HotelPokojID.IsEmpty()
			&& LanguageID.IsEmpty()
			&& Popis.IsEmpty()
			;} }

		public override void CopyTo(HotelPokojLangSpec a)
		{
			CopyToEx(a);
			a.HotelPokojID = HotelPokojID;
			a.ID = ID;
			a.LanguageID = LanguageID;
			a.Popis = Popis;
		}
		#endregion CopyTo Methods

		#region Equals method
		public override bool Equals(HotelPokojLangSpec b)
		{ return EqualsDataEx(b); }

		/// <summary>
		/// Includes ID, and returns false at the first differing field.
		/// </summary>
		public override bool EqualsDataEx(HotelPokojLangSpec b)
		{
			if (b==null) return false;
			if (!EqualsEx(b)) return false;
			if (!HotelPokojID.Equals(b.HotelPokojID)) return false;
			if (!ID.Equals(b.ID)) return false;
			if (!LanguageID.Equals(b.LanguageID)) return false;
			if (!Popis.EqualsNotNull(b.Popis)) return false;
			return true;
		}
		#endregion Equals method

		#region UpdateFoo methods
		#endregion UpdateFoo methods

		#region Custom methods
		#endregion Custom methods
		/// <summary>
		/// Same order as SqlToTextBuilderHeader.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {
"HotelPokojID", "ID", "LanguageID", "Popis" };
	}
}
