/*
 * Maps one row of the EmailingOkruh table to an object with a length-checked Nazev, and moves it
 * between the reader, a value dictionary, export text and import text. Create and FindByNazev look
 * a group up by its name, and Adresy goes from the group through its EmailingOkruhAdresa rows to
 * each linked address.
 */
using System.Collections.Generic;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Web;

using ME.EShop;
using ME.EShop.Common;
using ME.EShop.Data;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Mailing group. Names act as keys: Create reuses an existing group with the same name.
	/// </summary>
	public class EmailingOkruh : BaseDataObjectEx<EmailingOkruh>
	{
		public override string DBTableName { get { return TABLE_NAME; } }
		public const string TABLE_NAME = "EmailingOkruh";

		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");

			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName) {
			case "ID": ID = objValue.ToIntOrDefault(); break;
			case "Nazev": Nazev = objValue as string; break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Nazev"] = Nazev;

			// ID is added only when bSaveID is true; otherwise the dictionary holds just Nazev.
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header must list the columns in the same order that SqlToTextBuilder appends them,
		/// ID then Nazev, so change both together.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;Nazev";
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName) {
			case "ID": ID = strValue.ToIntOrDefault(); break;
			case "Nazev": Nazev = strValue.ToStringFromExport(); break;
			}
		}

		/// <summary>
		/// These names match the cases handled in SetValue and SetImportValue; a name not listed in
		/// a switch is ignored there.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[]{
			"ID",
			"Nazev",
		};
		public override string[] DataMemberNames { get{ return DATA_MEMBER_NAMES; } }

		public const int Nazev_MaxLength = 250;

		protected string _strNazev;
		public virtual string Nazev
		{
			get { return _strNazev; }
			set
			{
				// Every assignment, including those from ReadFrom, SetValue and imports, passes
				// through this check with the 250-character limit.
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}


		/// <summary>
		/// Memberships are matched by OkruhID. Unlike EmailingAdresa, this class does not override
		/// Delete to remove them first.
		/// </summary>
		public virtual EmailingOkruhAdresa[] Kids_EmailingOkruhAdresa
		{
			get
			{
				// An unsaved group (ID 0 or less) gets an empty array without querying.
				if (ID <= 0) return new EmailingOkruhAdresa[0];
				return DataSource.SelectWhereArray<EmailingOkruhAdresa, int>("OkruhID", ID, a => a.OkruhID);
			}
		}

		protected override bool IsEmptyRaw
		{
			get
			{
				// ID is ignored here, so a group counts as empty whenever Nazev is empty, whatever
				// its ID.
				if (!Nazev.IsEmpty()) return false;
				return true;
			}
		}

		public override void CopyTo(EmailingOkruh a)
		{
			CopyToEx(a);
			a.ID = ID;
			a.Nazev = Nazev;
		}

		public override bool Equals(EmailingOkruh b)
		{
			// Equality needs EqualsEx, the same ID and the same Nazev; two unsaved groups with one
			// name differ only if EqualsEx says so.
			return EqualsDataEx(b);
		}

		public override bool EqualsDataEx(EmailingOkruh b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			return true;
		}

		/// <summary>
		/// Finds or inserts. An existing group is returned as it is, and nothing is written for it.
		/// </summary>
		public static EmailingOkruh Create(string strNazev, IDataManager dataSource)
		{
			var okruh = FindByNazev(strNazev, dataSource);
			// Create treats null from FindByNazev as "not found"; calling Create("A") twice
			// inserts once and then returns the stored group.
			if (okruh == null) {
				okruh = new EmailingOkruh(dataSource) { Nazev = strNazev };
				okruh.UpdateSmart();
			}
			return okruh;
		}

		public static EmailingOkruh FindByNazev(string strNazev, IDataManager dataSource)
		{
			return dataSource.SelectWhereFirst<EmailingOkruh, string>("Nazev", strNazev, a=>a.Nazev);
		}

		/// <summary>
		/// Each address is loaded separately, one lookup per membership.
		/// </summary>
		public IEnumerable<EmailingAdresa> Adresy
		{
			get { return this.Kids_EmailingOkruhAdresa.Select(a=>a.Adresa); }
		}

		public EmailingOkruh(ME.EShop.Common.IDataManager dataSource)
			: base(dataSource)
		{
		}
	}
}
