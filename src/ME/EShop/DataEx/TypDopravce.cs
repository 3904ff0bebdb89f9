/*
 * Maps a carrier row (Enum key, Nazev, Povoleno flag) to and from the database, name-keyed values,
 * a save dictionary and the export text. It also exposes the row as ITypDopravce. Typ turns the
 * stored key back into an ETypDopravce by comparing it with the key each enum value reports for
 * the configured carriers. GetIsAllowed answers from the stored flag. ReadFrom must finish with
 * ReadFromFinish after all four columns are set.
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
using Alvivel.Interfaces.Cms;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// A carrier; Enum holds the carrier's database key (ETypDopravce.GetDBEnumName) and Povoleno whether delivery types may use it.
	/// </summary>
	public partial class TypDopravce : BaseDataObjectEx<TypDopravce>, Alvivel.Interfaces.Cms.DataEx.ITypDopravce
	{
		public const string TABLE_NAME = "TypDopravce";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			Enum = rd.GetString("Enum");
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			Povoleno = rd.GetBool("Povoleno");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				// Non-string values for Enum or Nazev become null through the as cast. Names
				// outside the four columns are ignored.
				case "Enum": Enum = objValue as string; break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "Nazev": Nazev = objValue as string; break;
				case "Povoleno": Povoleno = objValue.ToBoolOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Enum"] = Enum;
			dict["Nazev"] = Nazev;
			dict["Povoleno"] = Povoleno;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header order must stay in step with the Add calls below, which follow the same order
		/// as DATA_MEMBER_NAMES.
		/// </summary>
		public const string SqlToTextBuilderHeader = "Enum;ID;Nazev;Povoleno";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddString(rd["Enum"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddBool(rd["Povoleno"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "Enum": Enum = Utils.ToStringFromExport(strValue); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
				case "Povoleno": Povoleno = strValue.ToBoolOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"Enum", "ID", "Nazev", "Povoleno"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual string Enum {get; set;}
		public virtual string Nazev {get; set;}
		public virtual bool Povoleno {get; set;}

		/// <summary>
		/// The carrier whose database key is Enum; an unknown key throws.
		/// </summary>
		public Alvivel.Interfaces.Cms.ETypDopravce Typ => ((Alvivel.Interfaces.Cms.ETypDopravce[])System.Enum.GetValues(typeof(Alvivel.Interfaces.Cms.ETypDopravce))).First(a => a.GetDBEnumName(DataSource.CF.Cms.Carriers) == this.Enum);
		/// <summary>
		/// Reads Povoleno only and never consults Typ, so a row whose key matches no carrier still
		/// reports its flag.
		/// </summary>
		public bool GetIsAllowed() => Povoleno;

		/// <summary>
		/// ID plays no part here. The row is empty only when Enum and Nazev are both empty and
		/// Povoleno also passes IsEmpty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return Enum.IsEmpty() && Nazev.IsEmpty() && Povoleno.IsEmpty(); } }

		public override void CopyTo(TypDopravce a)
		{
			base.CopyToEx(a);
			a.Enum = Enum;
			a.ID = ID;
			a.Nazev = Nazev;
			a.Povoleno = Povoleno;
		}

		public override bool Equals(TypDopravce b) { return EqualsDataEx(b); }
		/// <summary>
		/// The base-class comparison runs first. Then each field is compared in turn, and the first
		/// difference returns false.
		/// </summary>
		public override bool EqualsDataEx(TypDopravce b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (!Enum.EqualsNotNull(b.Enum)) return false;
			if (ID != b.ID) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			if (Povoleno != b.Povoleno) return false;
			return true;
		}

		public TypDopravce(IDataManager dataSource) { DataSource = dataSource; }
	}//TypDopravce
} //namespace ME.EShop.DataEx
