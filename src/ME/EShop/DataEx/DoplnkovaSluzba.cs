/*
 * Maps rows of the DoplnkovaSluzba table to an object and back. Each row is a named record that
 * points to a Cena through CenaID. The usual ReadFrom, SetValue, SetImportValue, SaveToDict and
 * SqlToTextBuilder members keep the same column set, and the Nazev setter checks the 250-character
 * limit on every path. Linked ProduktDoplnkovaSluzba rows are queried by this record's ID each
 * time they are read.
 */
#pragma warning disable
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Data.Sql;
using FentaNex.Text;
using ME.EShop.Common;
using ME.DataGridEx;

namespace ME.EShop.DataEx
{
	public class DoplnkovaSluzba : BaseDataObjectEx<DoplnkovaSluzba>
	{
		public const string TABLE_NAME = "DoplnkovaSluzba";
		/// <summary>
		/// Order must match SqlToTextBuilder and DATA_MEMBER_NAMES.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CenaID;ID;Nazev";
		public const int Nazev_MaxLength = 250;
		
		protected string _strNazev;
		
		public override string DBTableName { get { return TABLE_NAME; } }
		
		public override void ReadFrom(SqlDataReader rd)
		{
			CenaID = rd.GetInt32("CenaID");
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			
			ReadFromFinish();
		}
		
		/// <summary>
		/// Unknown names are ignored; a non-string Nazev value becomes null through "as string".
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
			case "CenaID": CenaID = objValue.ToIntOrDefault(); break;
			case "ID": ID = objValue.ToIntOrDefault(); break;
			case "Nazev": Nazev = objValue as string; break;
			}
		}
		
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// CenaID passes through NullifyZero(true). ID is added only when bSaveID is true.
			dict["CenaID"] = CenaID.NullifyZero(true);
			dict["Nazev"] = Nazev;
			
			if (bSaveID) dict["ID"] = ID;
		}
		
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["CenaID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
		}
		
		/// <summary>
		/// Same names as SetValue, but Nazev is read from export text through
		/// Utils.ToStringFromExport.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
			case "CenaID": CenaID = strValue.ToIntOrDefault(); break;
			case "ID": ID = strValue.ToIntOrDefault(); break;
			case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
			}
		}
		
		
		#region Properties
		
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		public virtual int CenaID { get; set; }
		public virtual string Nazev { get { return _strNazev; } set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); _strNazev = value; } }
		/// <summary>
		/// Each read queries DataSource by CenaID, and assigning null stores 0.
		/// </summary>
		public virtual Cena Cena { get { return DataSource.SelectByID<Cena>(CenaID); } set { CenaID = value != null ? value.ID : 0; } }
		/// <summary>
		/// Returns an empty array for an unsaved record (ID &lt;= 0) without querying.
		/// </summary>
		public virtual ProduktDoplnkovaSluzba[] Kids_ProduktDoplnkovaSluzba { get { return ID > 0 ? DataSource.SelectWhereArray<ProduktDoplnkovaSluzba, int>("DoplnkovaSluzbaID", ID, a => a.DoplnkovaSluzbaID) : new ProduktDoplnkovaSluzba[0]; } }
		
		#endregion
		
		protected override bool IsEmptyRaw { get {
			return CenaID.IsEmpty() && Nazev.IsEmpty();
		} }
		
		public override void CopyTo(DoplnkovaSluzba a)
		{
			CopyToEx(a);
			a.CenaID = CenaID;
			a.ID = ID;
			a.Nazev = Nazev;
		}
		
		public override bool Equals(DoplnkovaSluzba b) { return EqualsDataEx(b); }
		
		/// <summary>
		/// Compares ID as well as the data columns, so identical content under different IDs is not
		/// equal.
		/// </summary>
		public override bool EqualsDataEx(DoplnkovaSluzba b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (CenaID != b.CenaID) return false;
			if (ID != b.ID) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			return true;
		}
		
		
		public DoplnkovaSluzba(IDataManager dataSource) : base(dataSource)
		{
		}
		
		public static string[] DATA_MEMBER_NAMES = new string[]
		{
			"CenaID",
			"ID",
			"Nazev",
		};
		
	}
	
}
