/*
 * Links one hotel room to one room property: each row of table HotelPokojVlastnost holds
 * HotelPokojID and HotelVlastnostPokojeID besides its own ID. HotelPokoj.Add creates these rows,
 * Remove and MaVlastnost find them with GetHPVFor, and HotelPokoj.Vlastnosti follows them to the
 * properties. Loading, saving, import, copying and comparison follow the same pattern as the other
 * room tables.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;

using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Sys;
using FentaNex.Net;
using FentaNex.Security.Cryptography;
using System.Linq;

namespace ME.EShop.DataEx
{
	public class HotelPokojVlastnost
		: BaseDataObjectEx<HotelPokojVlastnost>
	#region ADDITIONAL INTERFACES
	#endregion ADDITIONAL INTERFACES
	{
		#region Construction and destruction
		public HotelPokojVlastnost(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
		{ }
		#endregion Construction and destruction

		#region Database Operations
		public const string TABLE_NAME = "HotelPokojVlastnost";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			HotelPokojID = rd.GetInt32("HotelPokojID");
			HotelVlastnostPokojeID = rd.GetInt32("HotelVlastnostPokojeID");
			ID = rd.GetInt32("ID");
			ReadFromFinish();
		}

		/// <summary>
		/// Unknown names are ignored; every value goes through ToIntOrDefault.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "HotelPokojID":
					HotelPokojID = objValue.ToIntOrDefault();
					break;
				case "HotelVlastnostPokojeID":
					HotelVlastnostPokojeID = objValue.ToIntOrDefault();
					break;
				case "ID":
					ID = objValue.ToIntOrDefault();
					break;
				default:
					break;
			} // switch name
		}

		/// <summary>
		/// Zero IDs are written as null; ID is written only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["HotelPokojID"] = HotelPokojID.NullifyZero();
			dict["HotelVlastnostPokojeID"] = HotelVlastnostPokojeID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Order matches SqlToTextBuilder and DATA_MEMBER_NAMES; change them together.
		/// </summary>
		public const string SqlToTextBuilderHeader = "HotelPokojID;HotelVlastnostPokojeID;ID";

		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["HotelPokojID"], sb);
			Utils.AddInt(rd["HotelVlastnostPokojeID"], sb);
			Utils.AddInt(rd["ID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "HotelPokojID":
					HotelPokojID = strValue.ToIntOrDefault();
					break;
				case "HotelVlastnostPokojeID":
					HotelVlastnostPokojeID = strValue.ToIntOrDefault();
					break;
				case "ID":
					ID = strValue.ToIntOrDefault();
					break;
				default:
					break;
			} // switch name
		}
		#endregion Database Operations

		#region Data Members
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual System.Int32 HotelPokojID { get; set; }
		public virtual System.Int32 HotelVlastnostPokojeID { get; set; }
		#endregion Data Members

		#region Related Entities
		// Relation: M:0, O:0, R:1
		public virtual HotelPokoj HotelPokoj
		{
			get { return DataSource.SelectByID<HotelPokoj>(HotelPokojID); }
			set { HotelPokojID = value?.ID ?? 0; }
		}

		// Relation: M:0, O:0, R:1
		public virtual HotelVlastnostPokoje HotelVlastnostPokoje
		{
			// Each read queries DataSource by HotelVlastnostPokojeID; assigning null stores 0.
			get { return DataSource.SelectByID<HotelVlastnostPokoje>(HotelVlastnostPokojeID); }
			set { HotelVlastnostPokojeID = value?.ID ?? 0; }
		}

		#endregion Related Entities

		#region CopyTo Methods
		protected override bool IsEmptyRaw
		{ get {
			// A link row with neither ID set counts as empty; its own ID is ignored.
			return HotelPokojID.IsEmpty()
			&& HotelVlastnostPokojeID.IsEmpty()
			;} }

		public override void CopyTo(HotelPokojVlastnost a)
		{
			CopyToEx(a);
			a.HotelPokojID = HotelPokojID;
			a.HotelVlastnostPokojeID = HotelVlastnostPokojeID;
			a.ID = ID;
		}
		#endregion CopyTo Methods

		#region Equals method
		public override bool Equals(HotelPokojVlastnost b)
		{ return EqualsDataEx(b); }

		/// <summary>
		/// Compares both links and ID, returning false at the first difference.
		/// </summary>
		public override bool EqualsDataEx(HotelPokojVlastnost b)
		{
			if (b==null) return false;
			if (!EqualsEx(b)) return false;
			if (!HotelPokojID.Equals(b.HotelPokojID)) return false;
			if (!HotelVlastnostPokojeID.Equals(b.HotelVlastnostPokojeID)) return false;
			if (!ID.Equals(b.ID)) return false;
			return true;
		}
		#endregion Equals method

		#region UpdateFoo methods
		#endregion UpdateFoo methods

		#region Custom methods
		public static HotelPokojVlastnost GetHPVFor(HotelPokoj pokoj, HotelVlastnostPokoje vlast)
		{
			// Loads all link rows of the room by HotelPokojID, then filters them in memory by
			// property ID and returns the first match, or null when none matches. Any further
			// duplicates are not seen by callers.
			return pokoj.DataSource.SelectWhere<HotelPokojVlastnost, int>("HotelPokojID", pokoj.ID, a => a.HotelPokojID)
				.Where(a => a.HotelVlastnostPokojeID == vlast.ID)
				.FirstOrDefault();
		}
		#endregion Custom methods
		/// <summary>
		/// Same order as SqlToTextBuilderHeader.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {
"HotelPokojID", "HotelVlastnostPokojeID", "ID" };
	}
}
