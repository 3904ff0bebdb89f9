/*
 * Represents one ObjednavkaSpecHodnota row, a named label and text value attached to an order
 * through ObjednavkaID. The class is marked Serializable. LabelCZ and Name are limited to 250
 * characters by their setters. Every path that assigns them, whether ReadFrom, SetValue,
 * SetImportValue, CopyTo or the Label alias, therefore goes through that check, while ValueTextCZ
 * has no limit. Label and ValueText are plain aliases for the CZ columns.
 */
using System.Collections.Generic;
using FentaNex.Text;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Data.RemoteSql;
using FentaNex.Sys;
using System.Web;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Objekt s daty pro db tabulku ObjednavkaSpecHodnota
	/// </summary>
	[System.Serializable]
	public class ObjednavkaSpecHodnota : BaseDataObjectEx<ObjednavkaSpecHodnota>
	{
		public const string TABLE_NAME = "ObjednavkaSpecHodnota";

		/// <summary>
		/// The order must match the Utils.Add calls in SqlToTextBuilder.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;LabelCZ;Name;ObjednavkaID;ValueTextCZ";

		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// LabelCZ and Name go through their length-checked setters even when loaded from the
		/// database.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			LabelCZ = rd.GetString("LabelCZ");
			Name = rd.GetString("Name");
			ObjednavkaID = rd.GetInt32("ObjednavkaID");
			ValueTextCZ = rd.GetString("ValueTextCZ");

			ReadFromFinish();
		}

		/// <summary>
		/// The three text columns use an as cast, so a value that is not a string becomes null.
		/// Unknown names are ignored.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "ID": ID = objValue.ToIntOrDefault(); break; 
				case "LabelCZ": LabelCZ = objValue as string; break; 
				case "Name": Name = objValue as string; break; 
				case "ObjednavkaID": ObjednavkaID = objValue.ToIntOrDefault(); break; 
				case "ValueTextCZ": ValueTextCZ = objValue as string; break; 
			}
		}

		/// <summary>
		/// Only ObjednavkaID passes through NullifyZero. The texts are written as they are, and ID
		/// only with bSaveID.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["LabelCZ"] = LabelCZ;
			dict["Name"] = Name;
			dict["ObjednavkaID"] = ObjednavkaID.NullifyZero();
			dict["ValueTextCZ"] = ValueTextCZ;
			if (bSaveID) dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["LabelCZ"], sb);
			Utils.AddString(rd["Name"], sb);
			Utils.AddInt(rd["ObjednavkaID"], sb);
			Utils.AddString(rd["ValueTextCZ"], sb);
		}

		/// <summary>
		/// Each text column passes through Utils.ToStringFromExport before its setter, so the
		/// length check applies to the converted text.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "ID": ID = strValue.ToIntOrDefault(); break; 
				case "LabelCZ": LabelCZ = Utils.ToStringFromExport(strValue); break; 
				case "Name": Name = Utils.ToStringFromExport(strValue); break; 
				case "ObjednavkaID": ObjednavkaID = strValue.ToIntOrDefault(); break; 
				case "ValueTextCZ": ValueTextCZ = Utils.ToStringFromExport(strValue); break; 
			}
		}

		public static string[] DATA_MEMBER_NAMES = { "ID", "LabelCZ", "Name", "ObjednavkaID", "ValueTextCZ" };
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		/// <summary>
		/// Backing field behind LabelCZ. Code inside the class that writes this field directly
		/// skips the length check.
		/// </summary>
		protected string _strLabelCZ;
		public const int LabelCZ_MaxLength = 250;
		public virtual string LabelCZ
		{
			get { return _strLabelCZ; }
			// The value is stored only after Utils__.CheckLength has run with the limit of 250.
			set { Utils__.CheckLength(value, "LabelCZ", 250); _strLabelCZ = value; }
		}

		protected string _strName;
		public const int Name_MaxLength = 250;
		public virtual string Name
		{
			get { return _strName; }
			// Same 250 limit as LabelCZ, checked before the value is stored.
			set { Utils__.CheckLength(value, "Name", 250); _strName = value; }
		}

		public virtual int ObjednavkaID { get; set; }

		public virtual string ValueTextCZ { get; set; }

		public virtual Objednavka Objednavka
		{
			get { return DataSource.SelectByID<Objednavka>(ObjednavkaID); }
			set { ObjednavkaID = (value != null ? value.ID : 0); }
		}



		/// <summary>
		/// ID is left out, so a row holding only an ID counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return LabelCZ.IsEmpty() &&
					Name.IsEmpty() &&
					ObjednavkaID.IsEmpty() &&
					ValueTextCZ.IsEmpty();
			}
		}

		/// <summary>
		/// The fields are copied through the public setters, so the length checks run on the target
		/// as well.
		/// </summary>
		public override void CopyTo(ObjednavkaSpecHodnota a)
		{
			CopyToEx(a);
			a.ID = ID;
			a.LabelCZ = LabelCZ;
			a.Name = Name;
			a.ObjednavkaID = ObjednavkaID;
			a.ValueTextCZ = ValueTextCZ;
		}

		public override bool Equals(ObjednavkaSpecHodnota b) { return EqualsDataEx(b); }

		/// <summary>
		/// Checks EqualsEx first and then each column. The three strings are compared with
		/// EqualsNotNull.
		/// </summary>
		public override bool EqualsDataEx(ObjednavkaSpecHodnota b)
		{
			if (b == null) return false;
			else if (!EqualsEx(b)) return false;
			else if (ID != b.ID) return false;
			else if (!LabelCZ.EqualsNotNull(b.LabelCZ)) return false;
			else if (!Name.EqualsNotNull(b.Name)) return false;
			else if (ObjednavkaID != b.ObjednavkaID) return false;
			else if (!ValueTextCZ.EqualsNotNull(b.ValueTextCZ)) return false;
			return true; // shodne
		}

		/// <summary>
		/// Reads and writes LabelCZ, so assignments here are length-checked too.
		/// </summary>
		public string Label
		{
			get { return LabelCZ; }
			set { LabelCZ=value; }
		}

		/// <summary>
		/// Reads and writes ValueTextCZ, which has no length check.
		/// </summary>
		public string ValueText
		{
			get { return ValueTextCZ; }
			set { ValueTextCZ=value; }
		}

		public ObjednavkaSpecHodnota(Common.IDataManager dataSource)
			: base(dataSource)
		{
		}
	}
}
