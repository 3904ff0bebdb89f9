/*
 * Maps one row of the CustomerAutorizacniPozadavek table to an object that links a customer and a
 * customer group to a hash, a creation date and a Realizovan flag. The object is filled in one of
 * three ways: from a SqlDataReader in ReadFrom, by name and object value in SetValue, or by name
 * and exported text in SetImportValue. SaveToDict writes the fields back out as a name-to-value
 * dictionary. The Customer and CustomerGroup properties turn the stored IDs into records through
 * DataSource. FindByHash looks a request up by its hash.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using FentaNex.Data.Sql;
using FentaNex.IO;
using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using FentaNex.Sys.Globalization;
using FentaNex.Data;

using ME.WinForm;
using ME.EShop.Common;
using FentaNex.Net;
using FentaNex.FileFormat.Html;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
	public class CustomerAutorizacniPozadavek : BaseDataObjectEx<CustomerAutorizacniPozadavek>, IShell, FentaNex.Sys.IHasChanged
	{
		/// <summary>
		/// ConfirmURL is held only in memory. It is not in DATA_MEMBER_NAMES, SaveToDict, CopyTo or
		/// EqualsDataEx, so it is never saved, copied or compared.
		/// </summary>
		public string ConfirmURL { get; set; }
		

		public CustomerAutorizacniPozadavek(IDataManager dataSource) : base(dataSource) { }
		// DataObjectExImplementHelper BEGIN
		public const string TABLE_NAME = "CustomerAutorizacniPozadavek";
		/// <summary>
		/// The column order here matches both SqlToTextBuilder and DATA_MEMBER_NAMES, so adding a
		/// column means updating all three together.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CustomerGroupID;CustomerID;DatumVytvoreni;Hash;ID;Realizovan";
		public const int Hash_MaxLength = 50;
						
		public override string DBTableName
		{
			get { return TABLE_NAME; }
		}
		
		/// <summary>
		/// Each value is assigned through its property, so Hash passes its length check while being
		/// read. ReadFromFinish runs only after every field is set.
		/// </summary>
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			CustomerGroupID = rd.GetInt32("CustomerGroupID");
			CustomerID = rd.GetInt32("CustomerID");
			DatumVytvoreni = rd.GetDateTime("DatumVytvoreni");
			Hash = rd.GetString("Hash");
			ID = rd.GetInt32("ID");
			Realizovan = rd.GetBool("Realizovan");

			ReadFromFinish();
		}

		/// <summary>
		/// Names that are not in the switch are ignored without an error. Dates are converted with
		/// Culture.enUS here, while SetImportValue uses Culture.csCZ.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "CustomerGroupID":
					CustomerGroupID = objValue.ToIntOrDefault();
					break;
				case "CustomerID":
					CustomerID = objValue.ToIntOrDefault();
					break;
				case "DatumVytvoreni":
					DatumVytvoreni = objValue.ToDateTimeOrDefault(Culture.enUS);
					break;
				case "Hash":
					Hash = objValue as string;
					break;
				case "ID":
					ID = objValue.ToIntOrDefault();
					break;
				case "Realizovan":
					Realizovan = objValue.ToBoolOrDefault();
					break;
			}
		}	
	
		/// <summary>
		/// Only the two foreign keys go through NullifyZero. ID is written only when bSaveID is
		/// true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CustomerGroupID"] = CustomerGroupID.NullifyZero();
			dict["CustomerID"] = CustomerID.NullifyZero();
			dict["DatumVytvoreni"] = DatumVytvoreni;
			dict["Hash"] = Hash;
			dict["Realizovan"] = Realizovan;
			if(bSaveID)	dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["CustomerGroupID"], sb);
			Utils.AddInt(rd["CustomerID"], sb);
			Utils.AddDateTime(rd["DatumVytvoreni"], sb);
			Utils.AddString(rd["Hash"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddBool(rd["Realizovan"], sb);
		}
	
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "CustomerGroupID":
					CustomerGroupID = strValue.ToIntOrDefault();
					break;
				case "CustomerID":
					CustomerID = strValue.ToIntOrDefault();
					break;
				case "DatumVytvoreni":
					DatumVytvoreni = strValue.ToDateTimeOrDefault(Culture.csCZ);
					break;
				case "Hash":
					Hash = Utils.ToStringFromExport(strValue);
					break;
				case "ID":
					ID = strValue.ToIntOrDefault();
					break;
				case "Realizovan":
					Realizovan = strValue.ToBoolOrDefault();
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[]{"CustomerGroupID", "CustomerID", "DatumVytvoreni", "Hash", "ID", "Realizovan"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
				
		public virtual int CustomerGroupID { get; set; }
		public virtual int CustomerID { get; set; }
		public virtual DateTime DatumVytvoreni { get; set; }

		/// <summary>
		/// Hash zadaného požadavku.
		/// </summary>
		protected string _strHash;
		/// <summary>
		/// Every way of setting the value goes through CheckLength against Hash_MaxLength (50),
		/// including ReadFrom, SetValue, the import and CopyTo.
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
		
		public virtual bool Realizovan { get; set; }

		/// <summary>
		/// Works only if CustomerGroupID is specified.
		/// </summary>
		public virtual CustomerGroup CustomerGroup
		{
			// Each read runs a new SelectByID on DataSource, so the result is not cached. The
			// setter stores 0 when given null.
			get { return DataSource.SelectByID<CustomerGroup>(CustomerGroupID); }
			set { CustomerGroupID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Works only if CustomerID is specified.
		/// </summary>
		public virtual Customer Customer
		{
			get { return DataSource.SelectByID<Customer>(CustomerID); }
			set { CustomerID = value == null ? 0 : value.ID; }
		}
				
        /// <summary>
        /// ID is left out, so the empty test looks only at the data fields.
        /// </summary>
        protected override bool IsEmptyRaw
		{
			get
			{
				return
					CustomerGroupID.IsEmpty() &&
					CustomerID.IsEmpty() &&
					DatumVytvoreni.IsEmpty() &&
					Hash.IsEmpty() &&
					Realizovan.IsEmpty();
			}
		}

		/// <summary>
		/// CopyToEx runs before the fields are assigned. The target's setters still apply,
		/// including the Hash length check.
		/// </summary>
		public override void CopyTo(CustomerAutorizacniPozadavek a)
		{
			CopyToEx(a); // Metoda objektu definovaná v tabulce nadefinovaných pro každý objekt
			
			a.CustomerGroupID = CustomerGroupID;
			a.CustomerID = CustomerID;
			a.DatumVytvoreni = DatumVytvoreni;
			a.Hash = Hash;
			a.ID = ID;
			a.Realizovan = Realizovan;
		}

		public override bool Equals(CustomerAutorizacniPozadavek b)
		{
			return EqualsDataEx(b);
		}

		/// <summary>
		/// The check returns false on null, then on a failed EqualsEx, and then on the first field
		/// that differs. ID is part of the comparison.
		/// </summary>
		public override bool EqualsDataEx(CustomerAutorizacniPozadavek b)
		{
			if(b == null) return false;
			if(!EqualsEx(b)) return false; // Metoda objektu definovaná v tabulce nadefinovaných pro každý objekt
			
			if(CustomerGroupID != b.CustomerGroupID) return false;
			if(CustomerID != b.CustomerID) return false;
			if(DatumVytvoreni != b.DatumVytvoreni) return false;
			if(!Hash.EqualsNotNull(b.Hash)) return false;
			if(ID != b.ID) return false;
			if(Realizovan != b.Realizovan) return false;
			
			return true;
		}

        /// <summary>
        /// Najde v databázi požadavek podle hashe.
        /// </summary>
        public static CustomerAutorizacniPozadavek FindByHash(string strHash, IDataManager dataSource)
        {
            // The lookup is keyed on the "Hash" column, and the delegate gives the same key for
            // each object. One result comes back even if several rows share the hash.
            return dataSource.SelectWhereFirst<CustomerAutorizacniPozadavek, string>("Hash",	strHash, delegate(CustomerAutorizacniPozadavek a) { return a.Hash; });
        }
		// DataObjectExImplementHelper END
	}
}
