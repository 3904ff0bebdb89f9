/*
 * Maps one row of the EditableContentToImageVersion table, which ties an EditableContent to an
 * ImageVersion by their two IDs. Values enter from SQL rows through ReadFrom, from typed values
 * through SetValue or from exported text through SetImportValue. They leave through SaveToDict and
 * SqlToTextBuilder, each keyed by the three names in DATA_MEMBER_NAMES. The EditableContent and
 * ImageVersion properties fetch the linked records from DataSource on each read and store only IDs
 * when set.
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
	/// Records that a page content shows an image version.
	/// </summary>
	public partial class EditableContentToImageVersion : BaseDataObjectEx<EditableContentToImageVersion>
	{
		public const string TABLE_NAME = "EditableContentToImageVersion";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Every field is read by column name before ReadFromFinish is called.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			EditableContentID = rd.GetInt32("EditableContentID");
			ID = rd.GetInt32("ID");
			ImageVersionID = rd.GetInt32("ImageVersionID");
			ReadFromFinish();
		}

		/// <summary>
		/// Unknown names fall through the switch and change nothing.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "EditableContentID": EditableContentID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "ImageVersionID": ImageVersionID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// The two keys are always written; ID is added only when bSaveID asks for it.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["EditableContentID"] = EditableContentID.NullifyZero();
			dict["ImageVersionID"] = ImageVersionID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// This order must match the AddInt calls below.
		/// </summary>
		public const string SqlToTextBuilderHeader = "EditableContentID;ID;ImageVersionID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["EditableContentID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ImageVersionID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "EditableContentID": EditableContentID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "ImageVersionID": ImageVersionID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"EditableContentID", "ID", "ImageVersionID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		/// <summary>
		/// A null assignment through the navigation properties leaves 0 in these keys.
		/// </summary>
		public virtual int EditableContentID {get; set;}
		public virtual int ImageVersionID {get; set;}

		/// <summary>
		/// Each read is a fresh lookup by EditableContentID.
		/// </summary>
		public virtual EditableContent EditableContent
		{
			get { return DataSource.SelectByID<EditableContent>(EditableContentID); }
			set { EditableContentID = value == null ? 0 : value.ID; }
		}

		public virtual ImageVersion ImageVersion
		{
			get { return DataSource.SelectByID<ImageVersion>(ImageVersionID); }
			set { ImageVersionID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// ID plays no part, so a row without either key is empty even if it has an ID.
		/// </summary>
		protected override bool IsEmptyRaw { get { return EditableContentID.IsEmpty() && ImageVersionID.IsEmpty(); } }

		public override void CopyTo(EditableContentToImageVersion a)
		{
			base.CopyToEx(a);
			a.EditableContentID = EditableContentID;
			a.ID = ID;
			a.ImageVersionID = ImageVersionID;
		}

		public override bool Equals(EditableContentToImageVersion b) { return EqualsDataEx(b); }
		/// <summary>
		/// All three columns take part, ID included.
		/// </summary>
		public override bool EqualsDataEx(EditableContentToImageVersion b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (EditableContentID != b.EditableContentID) return false;
			if (ID != b.ID) return false;
			if (ImageVersionID != b.ImageVersionID) return false;
			return true;
		}

		public EditableContentToImageVersion(IDataManager dataSource) { DataSource = dataSource; }
	}//EditableContentToImageVersion
} //namespace ME.EShop.DataEx
