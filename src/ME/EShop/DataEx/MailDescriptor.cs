/*
 * Maps a MailDescriptor row between a SqlDataReader, a column dictionary, a semicolon-headed text
 * export and a text import, keyed by the names in DATA_MEMBER_NAMES. The template is held only as
 * SablonaID. The Sablona property looks the template up through DataSource on each read and writes
 * back just its ID. Copying and equality cover every column including ID, while emptiness leaves
 * ID out.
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
	/// An e-mail written from a template.
	/// </summary>
	public partial class MailDescriptor : BaseDataObjectEx<MailDescriptor>
	{
		public const string TABLE_NAME = "MailDescriptor";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// ReadFromFinish runs only after every column has been assigned.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			Komu = rd.GetString("Komu");
			Kopie = rd.GetString("Kopie");
			Odesilatel = rd.GetString("Odesilatel");
			Predmet = rd.GetString("Predmet");
			SablonaID = rd.GetInt32("SablonaID");
			SkrytaKopie = rd.GetString("SkrytaKopie");
			ReadFromFinish();
		}

		/// <summary>
		/// Names not listed are ignored. A non-string value for a string member becomes null via
		/// the as cast.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "Komu": Komu = objValue as string; break;
				case "Kopie": Kopie = objValue as string; break;
				case "Odesilatel": Odesilatel = objValue as string; break;
				case "Predmet": Predmet = objValue as string; break;
				case "SablonaID": SablonaID = objValue.ToIntOrDefault(); break;
				case "SkrytaKopie": SkrytaKopie = objValue as string; break;
			}
		}

		/// <summary>
		/// SablonaID goes through NullifyZero because 0 stands for no template, as the Sablona
		/// setter stores 0 for null. The strings are written as they are, and ID is added only when
		/// bSaveID is set.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Komu"] = Komu;
			dict["Kopie"] = Kopie;
			dict["Odesilatel"] = Odesilatel;
			dict["Predmet"] = Predmet;
			dict["SablonaID"] = SablonaID.NullifyZero();
			dict["SkrytaKopie"] = SkrytaKopie;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Column order here, in SqlToTextBuilder and in DATA_MEMBER_NAMES must stay the same so
		/// that exported rows line up with the header.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;Komu;Kopie;Odesilatel;Predmet;SablonaID;SkrytaKopie";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Komu"], sb);
			Utils.AddString(rd["Kopie"], sb);
			Utils.AddString(rd["Odesilatel"], sb);
			Utils.AddString(rd["Predmet"], sb);
			Utils.AddInt(rd["SablonaID"], sb);
			Utils.AddString(rd["SkrytaKopie"], sb);
		}

		/// <summary>
		/// Strings pass through ToStringFromExport and numbers through ToIntOrDefault. Unknown
		/// names are ignored, as in SetValue.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "Komu": Komu = strValue.ToStringFromExport(); break;
				case "Kopie": Kopie = strValue.ToStringFromExport(); break;
				case "Odesilatel": Odesilatel = strValue.ToStringFromExport(); break;
				case "Predmet": Predmet = strValue.ToStringFromExport(); break;
				case "SablonaID": SablonaID = strValue.ToIntOrDefault(); break;
				case "SkrytaKopie": SkrytaKopie = strValue.ToStringFromExport(); break;
			}
		}

		/// <summary>
		/// SetValue, SetImportValue and the export header all use these names, so a new column has
		/// to be added to each of them.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "Komu", "Kopie", "Odesilatel", "Predmet", "SablonaID", "SkrytaKopie"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual string Komu {get; set;}
		public virtual string Kopie {get; set;}
		public virtual string Odesilatel {get; set;}
		public virtual string Predmet {get; set;}
		public virtual int SablonaID {get; set;}
		public virtual string SkrytaKopie {get; set;}

		/// <summary>
		/// Each get runs SelectByID with the stored ID, so repeated reads query DataSource again.
		/// Setting null stores 0.
		/// </summary>
		public virtual Sablona Sablona
		{
			get { return DataSource.SelectByID<Sablona>(SablonaID); }
			set { SablonaID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// ID is not checked, so a row whose other columns are all empty still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return Komu.IsEmpty() && Kopie.IsEmpty() && Odesilatel.IsEmpty() && Predmet.IsEmpty() && SablonaID.IsEmpty() && SkrytaKopie.IsEmpty(); } }

		public override void CopyTo(MailDescriptor a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.Komu = Komu;
			a.Kopie = Kopie;
			a.Odesilatel = Odesilatel;
			a.Predmet = Predmet;
			a.SablonaID = SablonaID;
			a.SkrytaKopie = SkrytaKopie;
		}

		public override bool Equals(MailDescriptor b) { return EqualsDataEx(b); }
		/// <summary>
		/// Strings here are compared with ==, which is ordinal and treats two nulls as equal.
		/// </summary>
		public override bool EqualsDataEx(MailDescriptor b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (Komu != b.Komu) return false;
			if (Kopie != b.Kopie) return false;
			if (Odesilatel != b.Odesilatel) return false;
			if (Predmet != b.Predmet) return false;
			if (SablonaID != b.SablonaID) return false;
			if (SkrytaKopie != b.SkrytaKopie) return false;
			return true;
		}

		public MailDescriptor(IDataManager dataSource) { DataSource = dataSource; }
	}//MailDescriptor
} //namespace ME.EShop.DataEx
