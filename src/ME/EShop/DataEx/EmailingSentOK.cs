/*
 * Maps one EmailingSentOK row, a bare pair of EmailingAdresa and EmailingZprava IDs plus its own
 * ID. The row moves between a SqlDataReader, column-name setters, a save dictionary and a text
 * export. It mirrors EmailingSentError without the message column, and its Adresa and Zprava links
 * query the shared DataSource on each read.
 */
using System.Collections; 
using System.Collections.Generic; 
using System.Data.SqlClient;
using FentaNex.Collections.Generic; 
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;


namespace ME.EShop.DataEx
{
	public class EmailingSentOK : BaseDataObjectEx<EmailingSentOK>
	{
		public const string TABLE_NAME = "EmailingSentOK";

		/// <summary>
		/// Must list the columns in the order SqlToTextBuilder emits them.
		/// </summary>
		public const string SqlToTextBuilderHeader = "AdresaID;ID;ZpravaID";

		public override string DBTableName => TABLE_NAME;

		public override void ReadFrom(SqlDataReader rd)
		{
			AdresaID = rd.GetInt32("AdresaID");
			ID = rd.GetInt32("ID");
			ZpravaID = rd.GetInt32("ZpravaID");

			ReadFromFinish(); 
		}

		public override void SetValue(string strName, object objValue)
		{
			// Names that do not match are ignored, and values that fail to convert leave 0 in the
			// field.
			switch (strName)
			{ 
				case "AdresaID":
					AdresaID = objValue.ToIntOrDefault(0);
					break;
				case "ID":
					ID = objValue.ToIntOrDefault(0);
					break;
				case "ZpravaID":
					ZpravaID = objValue.ToIntOrDefault(0);
					break;
			}
		}

		public override void SaveToDict( IDictionary<string, object> dict, bool bSaveID )
		{ 
			// The two foreign keys are always written, via NullifyZero. ID is added only when
			// bSaveID is true.
			dict[ "AdresaID" ] = AdresaID.NullifyZero(); 
			dict[ "ZpravaID" ] = ZpravaID.NullifyZero(); 
 
			if ( bSaveID ) dict[ "ID" ] = ID; 
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{	
			Utils.AddInt(rd["AdresaID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ZpravaID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName)
			{
				case "AdresaID":
					AdresaID = strValue.ToIntOrDefault(0);
					break;
				case "ID":
					ID = strValue.ToIntOrDefault(0);
					break;
				case "ZpravaID":
					ZpravaID = strValue.ToIntOrDefault(0);
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] { "AdresaID", "ID", "ZpravaID"};
		public override string[] DataMemberNames => DATA_MEMBER_NAMES;
		public virtual int AdresaID { get; set; }
		public virtual int ZpravaID { get; set; }
		// DataLink
		public virtual EmailingAdresa Adresa
		{
			// Each get calls SelectByID anew. Assigning null stores 0.
			get { return DataSource.SelectByID<EmailingAdresa>(AdresaID); }
			set { AdresaID = value?.ID ?? 0; }
		}
		// DataLink
		public virtual EmailingZprava Zprava
		{
			get { return DataSource.SelectByID<EmailingZprava>(ZpravaID); }
			set { ZpravaID = value?.ID ?? 0; }
		}

		protected override bool IsEmptyRaw
		{
			get
			{
				// With ID excluded, an object is empty exactly when both foreign keys are empty by
				// IsEmpty.
				return AdresaID.IsEmpty()
					&& ZpravaID.IsEmpty()
					;
			}
		}

		public override void CopyTo(EmailingSentOK a)
		{
			CopyToEx(a);
			a.AdresaID = AdresaID;
			a.ID = ID;
			a.ZpravaID = ZpravaID;
		}

		public override bool Equals(EmailingSentOK b) => EqualsDataEx(b);

		public override bool EqualsDataEx(EmailingSentOK b)
		{
			// EqualsEx compares base state first, then the three integer columns are checked.
			// Equals uses this same comparison.
			if (b == null) return false;
			else if (!EqualsEx(b)) return false;
			else if (AdresaID != b.AdresaID) return false;
			else if (ID != b.ID) return false;
			else if (ZpravaID != b.ZpravaID) return false;
			else return true;
		}

		public EmailingSentOK(IDataManager dataSource)
			: base(dataSource)
		{
		}
	}
}
