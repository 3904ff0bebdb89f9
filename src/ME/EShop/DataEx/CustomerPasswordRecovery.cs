/*
 * Maps a password-recovery request for a customer: its hash, expiry time, failed-attempt count,
 * Success flag and unlock code. As in the other records, ReadFrom, SetValue and SetImportValue
 * fill the fields by column name, SaveToDict writes them out, and CopyTo and EqualsDataEx handle
 * copying and comparing. The Customer property turns CustomerID into a record on each read.
 * FindByHash returns the first request stored under a given hash.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using FentaNex.Data.Sql;
using FentaNex.IO;
using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using FentaNex.Sys.Globalization;
using FentaNex.Data;
using System.Windows.Forms;
using ME.EShop.Common;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
	public class CustomerPasswordRecovery : BaseDataObjectEx<CustomerPasswordRecovery>
	{
		public CustomerPasswordRecovery(IDataManager dataSource) : base(dataSource) { }
		// DataObjectExImplementHelper BEGIN
		public const string TABLE_NAME = "CustomerPasswordRecovery";
		/// <summary>
		/// The column order here matches both SqlToTextBuilder and DATA_MEMBER_NAMES.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CustomerID;Expiration;Hash;ID;PocetNeuspesnychPokusu;Success;UnlockCode";
		public const int Hash_MaxLength = 50;
						
		public override string DBTableName
		{
			get { return TABLE_NAME; }
		}
		
		/// <summary>
		/// Values go through the property setters, so Hash is length-checked here as well.
		/// ReadFromFinish runs after every field is read.
		/// </summary>
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			CustomerID = rd.GetInt32("CustomerID");
			Expiration = rd.GetDateTime("Expiration");
			Hash = rd.GetString("Hash");
			ID = rd.GetInt32("ID");
			PocetNeuspesnychPokusu = rd.GetInt32("PocetNeuspesnychPokusu");
			Success = rd.GetBool("Success");
			UnlockCode = rd.GetString("UnlockCode");

			ReadFromFinish();
		}

		/// <summary>
		/// Unknown names do nothing. Expiration is converted with Culture.enUS, while the import
		/// uses Culture.csCZ.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "CustomerID":
					CustomerID = objValue.ToIntOrDefault();
					break;
				case "Expiration":
					Expiration = objValue.ToDateTimeOrDefault(Culture.enUS);
					break;
				case "Hash":
					Hash = objValue as string;
					break;
				case "ID":
					ID = objValue.ToIntOrDefault();
					break;
				case "PocetNeuspesnychPokusu":
					PocetNeuspesnychPokusu = objValue.ToIntOrDefault();
					break;
				case "Success":
					Success = objValue.ToBoolOrDefault();
					break;
				case "UnlockCode":
					UnlockCode = objValue as string;
					break;
			}
		}	
	
		/// <summary>
		/// Only CustomerID goes through NullifyZero. PocetNeuspesnychPokusu and Success are stored
		/// even when they are 0 or false.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CustomerID"] = CustomerID.NullifyZero();
			dict["Expiration"] = Expiration;
			dict["Hash"] = Hash;
			dict["PocetNeuspesnychPokusu"] = PocetNeuspesnychPokusu;
			dict["Success"] = Success;
			dict["UnlockCode"] = UnlockCode;
			if(bSaveID)	dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["CustomerID"], sb);
			Utils.AddDateTime(rd["Expiration"], sb);
			Utils.AddString(rd["Hash"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["PocetNeuspesnychPokusu"], sb);
			Utils.AddBool(rd["Success"], sb);
			Utils.AddString(rd["UnlockCode"], sb);
		}
	
		/// <summary>
		/// Text values pass through Utils.ToStringFromExport, and numbers and flags use the
		/// OrDefault conversions.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "CustomerID":
					CustomerID = strValue.ToIntOrDefault();
					break;
				case "Expiration":
					Expiration = strValue.ToDateTimeOrDefault(Culture.csCZ);
					break;
				case "Hash":
					Hash = Utils.ToStringFromExport(strValue);
					break;
				case "ID":
					ID = strValue.ToIntOrDefault();
					break;
				case "PocetNeuspesnychPokusu":
					PocetNeuspesnychPokusu = strValue.ToIntOrDefault();
					break;
				case "Success":
					Success = strValue.ToBoolOrDefault();
					break;
				case "UnlockCode":
					UnlockCode = Utils.ToStringFromExport(strValue);
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[]{"CustomerID", "Expiration", "Hash", "ID", "PocetNeuspesnychPokusu", "Success", "UnlockCode"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
				
		public virtual int CustomerID { get; set; }
		public virtual DateTime Expiration { get; set; }
		
		protected string _strHash;
		/// <summary>
		/// The setter enforces Hash_MaxLength (50) on every assignment, including CopyTo.
		/// </summary>
		public virtual string Hash
		{
			get { return _strHash; }
			set
			{
				Utils__.CheckLength(value, "Hash", Hash_MaxLength);
				_strHash = value;
			}
		}
		public virtual int PocetNeuspesnychPokusu { get; set; }
		public virtual bool Success { get; set; }
		/// <summary>
		/// UnlockCode has no length check, unlike Hash.
		/// </summary>
		public virtual string UnlockCode { get; set; }

		/// <summary>
		/// Works only if CustomerID is specified.
		/// </summary>
		public virtual Customer Customer
		{
			// Each read runs a new SelectByID, and assigning null stores 0.
			get { return DataSource.SelectByID<Customer>(CustomerID); }
			set { CustomerID = value == null ? 0 : value.ID; }
		}
				
        /// <summary>
        /// ID is left out of the empty test, while the count and the Success flag are part of it.
        /// </summary>
        protected override bool IsEmptyRaw
		{
			get
			{
				return
					CustomerID.IsEmpty() &&
					Expiration.IsEmpty() &&
					Hash.IsEmpty() &&
					PocetNeuspesnychPokusu.IsEmpty() &&
					Success.IsEmpty() &&
					UnlockCode.IsEmpty();
			}
		}

		public override void CopyTo(CustomerPasswordRecovery a)
		{
			CopyToEx(a); // Metoda objektu definovaná v tabulce nadefinovaných pro každý objekt
			
			a.CustomerID = CustomerID;
			a.Expiration = Expiration;
			a.Hash = Hash;
			a.ID = ID;
			a.PocetNeuspesnychPokusu = PocetNeuspesnychPokusu;
			a.Success = Success;
			a.UnlockCode = UnlockCode;
		}

		public override bool Equals(CustomerPasswordRecovery b)
		{
			return EqualsDataEx(b);
		}

		/// <summary>
		/// The check returns false on null, then on a failed EqualsEx, then field by field, and ID
		/// is included.
		/// </summary>
		public override bool EqualsDataEx(CustomerPasswordRecovery b)
		{
			if(b == null) return false;
			if(!EqualsEx(b)) return false; // Metoda objektu definovaná v tabulce nadefinovaných pro každý objekt
			
			if(CustomerID != b.CustomerID) return false;
			if(Expiration != b.Expiration) return false;
			if(!Hash.EqualsNotNull(b.Hash)) return false;
			if(ID != b.ID) return false;
			if(PocetNeuspesnychPokusu != b.PocetNeuspesnychPokusu) return false;
			if(Success != b.Success) return false;
			if(!UnlockCode.EqualsNotNull(b.UnlockCode)) return false;
			
			return true;
		}

        /// <summary>
        /// Vrací požadavek pro obnovení.
        /// </summary>
        /// <param name="strHash">Hash požadavku na obnovení</param>
        /// <returns>Objekt nebo null</returns>
        public static CustomerPasswordRecovery FindByHash(string strHash, IDataManager dataSource)
        {
            // The lookup selects on the "Hash" column and takes the first result, so if several
            // requests share a hash only one is returned.
            return dataSource.SelectWhere<CustomerPasswordRecovery, string>("Hash",
                                                                                 strHash, delegate(CustomerPasswordRecovery a) { return a.Hash; }).FirstOrDefault();
        }
		// DataObjectExImplementHelper END
	}
}
