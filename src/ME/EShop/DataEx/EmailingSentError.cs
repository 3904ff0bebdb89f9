/*
 * Maps one EmailingSentError row, which ties an EmailingAdresa and an EmailingZprava to an error
 * message text. The row moves between a SqlDataReader, column-name setters, a save dictionary and
 * a semicolon-headed text export. Adresa and Zprava resolve their IDs through the shared
 * DataSource on each read.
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
	public class EmailingSentError : BaseDataObjectEx<EmailingSentError>
	{
		public const string TABLE_NAME = "EmailingSentError";

		/// <summary>
		/// Lists the columns in the same order SqlToTextBuilder writes them. ID sits between
		/// ErrorMessage and ZpravaID rather than first, and the header and the writer must change
		/// together.
		/// </summary>
		public const string SqlToTextBuilderHeader = "AdresaID;ErrorMessage;ID;ZpravaID";

		public override string DBTableName => TABLE_NAME;

		public override void ReadFrom(SqlDataReader rd)
		{
			AdresaID = rd.GetInt32("AdresaID");
			ErrorMessage = rd.GetString("ErrorMessage");
			ID = rd.GetInt32("ID");
			ZpravaID = rd.GetInt32("ZpravaID");

			ReadFromFinish(); 
		}

		public override void SetValue(string strName, object objValue)
		{
			// Names that do not match are ignored. IDs that do not convert become 0, and a
			// non-string ErrorMessage becomes null.
			switch (strName)
			{ 
				case "AdresaID":
					AdresaID = objValue.ToIntOrDefault(0);
					break;
				case "ErrorMessage":
					ErrorMessage = objValue as string; 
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
			// ID is added only when bSaveID is true. The two foreign keys pass through
			// NullifyZero.
			dict[ "AdresaID" ] = AdresaID.NullifyZero(); 
			dict[ "ErrorMessage" ] = ErrorMessage; 
			dict[ "ZpravaID" ] = ZpravaID.NullifyZero(); 
 
			if ( bSaveID ) dict[ "ID" ] = ID; 
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{	
			Utils.AddInt(rd["AdresaID"], sb);
			Utils.AddString(rd["ErrorMessage"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ZpravaID"], sb);
		}

		/// <summary>
		/// Import path for the same four columns: text goes through ToStringFromExport, and numbers
		/// that cannot be converted become 0.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName)
			{
				case "AdresaID":
					AdresaID = strValue.ToIntOrDefault(0);
					break;
				case "ErrorMessage":
					ErrorMessage = strValue.ToStringFromExport(); 
					break;
				case "ID":
					ID = strValue.ToIntOrDefault(0);
					break;
				case "ZpravaID":
					ZpravaID = strValue.ToIntOrDefault(0);
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] { "AdresaID", "ErrorMessage", "ID", "ZpravaID"};
		public override string[] DataMemberNames => DATA_MEMBER_NAMES;
		public virtual int AdresaID { get; set; }
		public virtual string ErrorMessage { get; set; }
		public virtual int ZpravaID { get; set; }
		// DataLink
		public virtual EmailingAdresa Adresa
		{
			// Queries the DataSource on every get. Assigning null sets AdresaID to 0.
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
				// ID is not part of the test, so a row holding only an ID is treated as empty.
				return AdresaID.IsEmpty()
					&& ErrorMessage.IsEmpty()
					&& ZpravaID.IsEmpty()
					;
			}
		}

		public override void CopyTo(EmailingSentError a)
		{
			CopyToEx(a);
			a.AdresaID = AdresaID;
			a.ErrorMessage = ErrorMessage;
			a.ID = ID;
			a.ZpravaID = ZpravaID;
		}

		public override bool Equals(EmailingSentError b) => EqualsDataEx(b);

		/// <summary>
		/// After EqualsEx checks base state, the fields are compared in declaration order.
		/// ErrorMessage uses EqualsNotNull instead of !=.
		/// </summary>
		public override bool EqualsDataEx(EmailingSentError b)
		{
			if (b == null) return false;
			else if (!EqualsEx(b)) return false;
			else if (AdresaID != b.AdresaID) return false;
			else if (!ErrorMessage.EqualsNotNull(b.ErrorMessage)) return false;
			else if (ID != b.ID) return false;
			else if (ZpravaID != b.ZpravaID) return false;
			else return true;
		}

		public EmailingSentError(IDataManager dataSource)
			: base(dataSource)
		{
		}
	}
}
