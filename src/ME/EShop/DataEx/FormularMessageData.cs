/*
 * Maps one row of the FormularMessagesData table to an object holding a FormularMessageID
 * reference plus a Name/Value pair. Rows come in through ReadFrom, SetValue or SetImportValue, and
 * go out through SaveToDict, SqlToTextBuilder, CopyTo and the Insert, Update and Delete calls on
 * the DataSource. FormularMessageID links each row to its FormularMessage.
 */
namespace ME.EShop.DataEx {
using FentaNex.Sys;
using FentaNex.Data.Sql;
public class FormularMessageData : BaseDataObjectEx<FormularMessageData> {
#region Table Info

		public const string TABLE_NAME="FormularMessagesData";

		public override string DBTableName { get { return TABLE_NAME; } }

#endregion
#region ReadFrom

		/// <summary>
		/// Columns are read by name, so their order here does not matter; ReadFromFinish runs only
		/// after every field is set.
		/// </summary>
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd) {
			FormularMessageID = rd.GetInt32("FormularMessageID");
			ID=rd.GetInt32("ID");
			Name = rd.GetString("Name");
			Value = rd.GetString("Value");
			ReadFromFinish();
		}

#endregion
#region SetValue

		/// <summary>
		/// Names not listed in the switch are ignored. A non-string value for Name or Value becomes
		/// null through the as-cast.
		/// </summary>
		public override void SetValue(string strName, object objValue) {
			switch (strName) {
				case "FormularMessageID":
					FormularMessageID = objValue.ToIntOrDefault(0);
					break;
				case "ID":
					ID = objValue.ToIntOrDefault(0);
					break;
				case "Name":
					Name = objValue as string;
					break;
				case "Value":
					Value = objValue as string;
					break;
			}
		}

#endregion
#region SaveToDict

		/// <summary>
		/// ID is written only when bSaveID is true. FormularMessageID goes through NullifyZero,
		/// while Name and Value are stored as they are.
		/// </summary>
		public override void SaveToDict(System.Collections.Generic.IDictionary<string, object> dict, bool bSaveID) {
			dict["FormularMessageID"] = FormularMessageID.NullifyZero();
			dict["Name"] = Name;
			dict["Value"] = Value;
			if (bSaveID) dict["ID"] = ID;
		}

#endregion
#region SQLStreamProcessing

		/// <summary>
		/// Writes the four columns in the same order as SqlToTextBuilderHeader, so any change here
		/// must also change that header.
		/// </summary>
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, FentaNex.Text.TextBuilder sb) {
			Utils.AddInt(rd["FormularMessageID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Name"], sb);
			Utils.AddString(rd["Value"], sb);
		}
		/// <summary>
		/// Column names in the order SqlToTextBuilder writes them, separated by semicolons.
		/// </summary>
		public const string SqlToTextBuilderHeader = "FormularMessageID;ID;Name;Value";

#endregion
#region Import/Export

		/// <summary>
		/// Strings are read back through ToStringFromExport, and numbers that cannot be parsed fall
		/// back to 0.
		/// </summary>
		public override void SetImportValue(string strName, string strValue) {
			switch (strName) {
				case "FormularMessageID":
					FormularMessageID = strValue.ToIntOrDefault(0);
					break;
				case "ID":
					ID = strValue.ToIntOrDefault(0);
					break;
				case "Name":
					Name = strValue.ToStringFromExport();
					break;
				case "Value":
					Value = strValue.ToStringFromExport();
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] { "FormularMessageID", "ID", "Name", "Value" };

		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

#endregion
#region Properties

		public virtual int FormularMessageID { get; set; }

		/// <summary>
		/// The Name setter runs CheckLength against this limit before storing the value.
		/// </summary>
		public const int Name_MaxLength = 100;
		protected string _strName;
		public virtual string Name {
			get { return _strName; }
			set {
				value.CheckLength( "Name", Name_MaxLength );
				_strName = value;
			}
		}

		/// <summary>
		/// The Value setter runs CheckLength against this limit before storing the value.
		/// </summary>
		public const int Value_MaxLength = 4000;
		protected string _strValue;
		public virtual string Value {
			get { return _strValue; }
			set {
				value.CheckLength( "Value", Value_MaxLength );
				_strValue = value;
			}
		}

#endregion
#region Relations

		/// <summary>
		/// The getter queries DataSource on every access. Setting null stores 0.
		/// </summary>
		public virtual FormularMessage FormularMessage {
			get { return DataSource.SelectByID<FormularMessage>(FormularMessageID); }
			set { FormularMessageID = value?.ID??0; }
		}

#endregion
#region Kids

#endregion
#region Methods für LINQ

#endregion
#region CopyTo

		/// <summary>
		/// ID is not part of this check, so a saved row with empty fields still counts as empty
		/// here.
		/// </summary>
		protected override bool IsEmptyRaw {
			get {
				return
					FormularMessageID.IsEmpty() &&
					Name.IsEmpty() &&
					Value.IsEmpty();
			}
		}

		public override void CopyTo(FormularMessageData a) {
			CopyToEx(a);
			a.FormularMessageID=FormularMessageID;
			a.ID=ID;
			a.Name=Name;
			a.Value=Value;
		}

#endregion
#region Equals

		public override bool Equals(FormularMessageData b) { return EqualsDataEx(b); }

		/// <summary>
		/// Also compares ID, so two rows with the same content but different IDs are not equal.
		/// </summary>
		public override bool EqualsDataEx(FormularMessageData b) {
			if (b==null) return false;
			if (!EqualsEx(b)) return false;
			if (FormularMessageID!=b.FormularMessageID) return false;
			if (ID!=b.ID) return false;
			if (!Name.EqualsNotNull(b.Name)) return false;
			if (!Value.EqualsNotNull(b.Value)) return false;
			return true;
		}

#endregion
#region Adjust

#endregion
#region GridFormat

		public static ME.DataGridEx.GridFormatter GridFormat {
			get {
				return new ME.DataGridEx.GridFormatter();
			}
		}

#endregion
#region Extended Methods

#endregion
#region Sys Utils

		public FormularMessageData(ME.EShop.Common.IDataManager dataSource) : base(dataSource) { }

		public override void Insert() {
			DataSource.InsertRaw(this);
		}

		public override void Update() {
			DataSource.UpdateRaw(this);
		}

		public override void Delete() {
			DataSource.DeleteRaw(this);
		}

#endregion
}
}
