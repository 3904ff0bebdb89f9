/*
 * Maps one row of the BRVers table: two text fields and two integers, with no outgoing links. It
 * loads from a reader, is set by name or by imported text, and is written to a dictionary or to
 * semicolon text. Kids_BRPrecteno gives the BRPrecteno rows whose VersID equals this ID, which is
 * the reverse of BRPrecteno.Vers.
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
	#region BRVers -- Database table BRVers
	public class BRVers : BaseDataObjectEx<BRVers>
	{
		// TABLE_NAME
		public const string TABLE_NAME = "BRVers";

		// DBTableName
		public override string DBTableName { get { return(TABLE_NAME); } }

		// ReadFrom
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			Kniha = rd.GetString("Kniha");
			Poradi = rd.GetInt32("Poradi");
			Rok = rd.GetInt32("Rok");
			Verse = rd.GetString("Verse");
			ReadFromFinish();
		}

		// SetValue
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
			case "ID":
				ID = objValue.ToIntOrDefault();
				break;

			case "Kniha":
				Kniha = objValue as string;
				break;

			case "Poradi":
				Poradi = objValue.ToIntOrDefault();
				break;

			case "Rok":
				Rok = objValue.ToIntOrDefault();
				break;

			case "Verse":
				Verse = objValue as string;
				break;
			}
		}

		// SaveToDict
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Kniha"] = Kniha;
			// Poradi and Rok are plain values, not links, so they are written as they stand
			// without NullifyZero. A zero is therefore stored as zero.
			dict["Poradi"] = Poradi;
			dict["Rok"] = Rok;
			dict["Verse"] = Verse;
			// The ID key appears only when bSaveID is true.
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header lists columns in the same order as DATA_MEMBER_NAMES and the Add calls below;
		/// all three must change together.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;Kniha;Poradi;Rok;Verse";
		// SqlToTextBuilder
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Kniha"], sb);
			Utils.AddInt(rd["Poradi"], sb);
			Utils.AddInt(rd["Rok"], sb);
			Utils.AddString(rd["Verse"], sb);
		}

		// SetImportValue
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
			case "ID":
				ID = strValue.ToIntOrDefault();
				break;

			case "Kniha":
				Kniha = Utils.ToStringFromExport(strValue);
				break;

			case "Poradi":
				Poradi = strValue.ToIntOrDefault();
				break;

			case "Rok":
				Rok = strValue.ToIntOrDefault();
				break;

			case "Verse":
				Verse = Utils.ToStringFromExport(strValue);
				break;
			}
		}

		/// <summary>
		/// This static array is returned by DataMemberNames for every instance, so writing into it
		/// changes the list for all of them.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new[] { "ID", "Kniha", "Poradi", "Rok", "Verse" };

		// DataMemberNames
		public override string[] DataMemberNames { get { return(DATA_MEMBER_NAMES); } }

		#region Kniha -- Database field Kniha
		public virtual string Kniha {get; set;}
		#endregion

		#region Poradi -- Database field Poradi
		public virtual int Poradi {get; set;}
		#endregion

		#region Rok -- Database field Rok
		public virtual int Rok {get; set;}
		#endregion

		#region Verse -- Database field Verse
		public virtual string Verse {get; set;}
		#endregion

		#region Kids_BRPrecteno -- Multiple connection to BRPrecteno
		public virtual ME.EShop.DataEx.BRPrecteno[] Kids_BRPrecteno
		{
			// Returns an empty array without a query when ID is zero or negative. Otherwise it
			// selects BRPrecteno rows by VersID.
			get { return(ID > 0 ? DataSource.SelectWhereArray<BRPrecteno, int>("VersID", ID, a => a.VersID) : new ME.EShop.DataEx.BRPrecteno[] { } ); }
		}
		#endregion

		// IsEmptyRaw
		protected override bool IsEmptyRaw { get {
			// The emptiness test covers the four data fields but not ID.
			return(Kniha.IsEmpty() && Poradi.IsEmpty() && Rok.IsEmpty() && Verse.IsEmpty());
		} }

		// CopyTo
		public override void CopyTo(BRVers a)
		{
			CopyToEx(a);
			a.ID = ID;
			a.Kniha = Kniha;
			a.Poradi = Poradi;
			a.Rok = Rok;
			a.Verse = Verse;
		}

		// Equals
		public override bool Equals(BRVers b) { return(EqualsDataEx(b)); }

		// EqualsDataEx
		public override bool EqualsDataEx(BRVers b)
		{
			if (b == null) return(false);
			if (EqualsEx(b) == false) return(false);
			// Checks run in field order and stop at the first difference. Kniha and Verse use
			// EqualsNotNull, while the integers use !=.
			if (ID != b.ID) return(false);
			if (Kniha.EqualsNotNull(b.Kniha) == false) return(false);
			if (Poradi != b.Poradi) return(false);
			if (Rok != b.Rok) return(false);
			if (Verse.EqualsNotNull(b.Verse) == false) return(false);
			return(true);
		}

		// Constructor
		public BRVers(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
		{
		}

	}
	#endregion BRVers -- Database table BRVers

}
