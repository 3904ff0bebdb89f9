/*
 * Converts rows of the ProduktImagesLangSpecs table, which store one language's Popis for a
 * product picture, to objects and back. ReadFrom and SaveToDict move whole rows, and SetValue and
 * SetImportValue set one column by its name. The ProduktImage and Language properties look up the
 * linked objects through DataSource by their stored IDs.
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
	/// The text of a product picture in one language.
	/// </summary>
	public partial class ProduktImageLangSpec : BaseDataObjectEx<ProduktImageLangSpec>
	{
		public const string TABLE_NAME = "ProduktImagesLangSpecs";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Reads each column by its name, then calls ReadFromFinish after all the properties are
		/// filled.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			LanguageID = rd.GetInt32("LanguageID");
			Popis = rd.GetString("Popis");
			ProduktImageID = rd.GetInt32("ProduktImageID");
			ReadFromFinish();
		}

		/// <summary>
		/// Names not listed here are ignored. A Popis value that is not a string leaves Popis null.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "LanguageID": LanguageID = objValue.ToIntOrDefault(); break;
				case "Popis": Popis = objValue as string; break;
				case "ProduktImageID": ProduktImageID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// LanguageID and ProduktImageID pass through NullifyZero, and ID is added only when
		/// bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["LanguageID"] = LanguageID.NullifyZero();
			dict["Popis"] = Popis;
			dict["ProduktImageID"] = ProduktImageID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header lists the columns in the order SqlToTextBuilder appends them, and the two
		/// must be kept matching.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;LanguageID;Popis;ProduktImageID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["LanguageID"], sb);
			Utils.AddString(rd["Popis"], sb);
			Utils.AddInt(rd["ProduktImageID"], sb);
		}

		/// <summary>
		/// Numbers are parsed with ToIntOrDefault, and Popis is turned back from its exported text
		/// by Utils.ToStringFromExport.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "LanguageID": LanguageID = strValue.ToIntOrDefault(); break;
				case "Popis": Popis = Utils.ToStringFromExport(strValue); break;
				case "ProduktImageID": ProduktImageID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "LanguageID", "Popis", "ProduktImageID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int LanguageID {get; set;}
		public virtual string Popis {get; set;}
		public virtual int ProduktImageID {get; set;}

		/// <summary>
		/// The getter runs DataSource.SelectByID on each access. The setter keeps only the
		/// picture's ID, or 0 for null.
		/// </summary>
		public virtual ProduktImage ProduktImage
		{
			get { return DataSource.SelectByID<ProduktImage>(ProduktImageID); }
			set { ProduktImageID = value == null ? 0 : value.ID; }
		}

		public virtual Language Language
		{
			get { return DataSource.SelectByID<Language>(LanguageID); }
			set { LanguageID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// True only when LanguageID, Popis and ProduktImageID are all empty; ID is not checked.
		/// </summary>
		protected override bool IsEmptyRaw { get { return LanguageID.IsEmpty() && Popis.IsEmpty() && ProduktImageID.IsEmpty(); } }

		public override void CopyTo(ProduktImageLangSpec a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.LanguageID = LanguageID;
			a.Popis = Popis;
			a.ProduktImageID = ProduktImageID;
		}

		public override bool Equals(ProduktImageLangSpec b) { return EqualsDataEx(b); }
		/// <summary>
		/// After the null and base checks, every column including ID must match, with Popis
		/// compared through EqualsNotNull.
		/// </summary>
		public override bool EqualsDataEx(ProduktImageLangSpec b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (LanguageID != b.LanguageID) return false;
			if (!Popis.EqualsNotNull(b.Popis)) return false;
			if (ProduktImageID != b.ProduktImageID) return false;
			return true;
		}

		public ProduktImageLangSpec(IDataManager dataSource) { DataSource = dataSource; }
	}//ProduktImageLangSpec
} //namespace ME.EShop.DataEx
