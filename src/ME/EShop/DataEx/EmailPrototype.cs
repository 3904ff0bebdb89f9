/*
 * Maps one row of the EmailPrototype table to an object and back. ReadFrom fills the properties
 * from a SqlDataReader, SetValue and SetImportValue fill them by column name from objects or
 * exported text, and SaveToDict writes them into a column dictionary. SqlToTextBuilder streams a
 * raw row as text in the order of SqlToTextBuilderHeader. The DataSource given to the constructor
 * is shared by the link properties, which query the related Sablona, SmtpAccount, EmailAttachment
 * and DarkovyPoukazKampan rows on each access, with an empty array returned while ID is not above
 * 0.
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
	public class EmailPrototype : BaseDataObjectEx<EmailPrototype>, IComboReferenced, IHasID
	{
		public const string TABLE_NAME = "EmailPrototype";

		/// <summary>
		/// Column order here must stay in step with the Utils.Add calls in SqlToTextBuilder, or
		/// exported values land under the wrong headings.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;SablonaID;SendToBCC;SendToCC;SmtpAccountID;Subject";

		public override string DBTableName => TABLE_NAME;

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			SablonaID = rd.GetInt32("SablonaID");
			SendToBCC = rd.GetString("SendToBCC");
			SendToCC = rd.GetString("SendToCC");
			SmtpAccountID = rd.GetInt32("SmtpAccountID");
			Subject = rd.GetString("Subject");

			ReadFromFinish(); 
		}

		public override void SetValue(string strName, object objValue)
		{
			// Unknown column names fall through the switch and are ignored. A non-string value for
			// a text column becomes null through the as cast, and integer columns fall back to 0
			// via ToIntOrDefault.
			switch (strName)
			{ 
				case "ID":
					ID = objValue.ToIntOrDefault(0);
					break;
				case "SablonaID":
					SablonaID = objValue.ToIntOrDefault(0);
					break;
				case "SendToBCC":
					SendToBCC = objValue as string; 
					break;
				case "SendToCC":
					SendToCC = objValue as string; 
					break;
				case "SmtpAccountID":
					SmtpAccountID = objValue.ToIntOrDefault(0);
					break;
				case "Subject":
					Subject = objValue as string; 
					break;
			}
		}

		public override void SaveToDict( IDictionary<string, object> dict, bool bSaveID )
		{ 
			// ID is written last and only when bSaveID is true, so callers can build a column set
			// without the key. Foreign keys go through NullifyZero rather than being passed as the
			// raw int.
			dict[ "SablonaID" ] = SablonaID.NullifyZero(); 
			dict[ "SendToBCC" ] = SendToBCC; 
			dict[ "SendToCC" ] = SendToCC; 
			dict[ "SmtpAccountID" ] = SmtpAccountID.NullifyZero(); 
			dict[ "Subject" ] = Subject; 
 
			if ( bSaveID ) dict[ "ID" ] = ID; 
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{	
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["SablonaID"], sb);
			Utils.AddString(rd["SendToBCC"], sb);
			Utils.AddString(rd["SendToCC"], sb);
			Utils.AddInt(rd["SmtpAccountID"], sb);
			Utils.AddString(rd["Subject"], sb);
		}

		/// <summary>
		/// Same column switch as SetValue but fed from exported text: strings pass through
		/// ToStringFromExport, and numbers that fail to convert become 0.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName)
			{
				case "ID":
					ID = strValue.ToIntOrDefault(0);
					break;
				case "SablonaID":
					SablonaID = strValue.ToIntOrDefault(0);
					break;
				case "SendToBCC":
					SendToBCC = strValue.ToStringFromExport(); 
					break;
				case "SendToCC":
					SendToCC = strValue.ToStringFromExport(); 
					break;
				case "SmtpAccountID":
					SmtpAccountID = strValue.ToIntOrDefault(0);
					break;
				case "Subject":
					Subject = strValue.ToStringFromExport(); 
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "SablonaID", "SendToBCC", "SendToCC", "SmtpAccountID", "Subject"};
		public override string[] DataMemberNames => DATA_MEMBER_NAMES;
		public virtual int SablonaID { get; set; }
		public virtual string SendToBCC { get; set; }
		public virtual string SendToCC { get; set; }
		public virtual int SmtpAccountID { get; set; }
		public virtual string Subject { get; set; }
		// DataLink
		public virtual Sablona Sablona
		{
			// Each get runs a fresh SelectByID through DataSource and nothing is cached, so read
			// it into a local when it is used repeatedly. Assigning null stores 0.
			get { return DataSource.SelectByID<Sablona>(SablonaID); }
			set { SablonaID = value?.ID ?? 0; }
		}
		// DataLink
		public virtual SmtpAccount SmtpAccount
		{
			get { return DataSource.SelectByID<SmtpAccount>(SmtpAccountID); }
			set { SmtpAccountID = value?.ID ?? 0; }
		}
		// KidLink
		public virtual EmailAttachment[] Kids_EmailAttachment => ID > 0 ? DataSource.SelectWhereArray<EmailAttachment, int>("EmailPrototypeID", ID, (EmailAttachment a) => a.EmailPrototypeID) : new EmailAttachment[0];
		// KidLink
		public virtual DarkovyPoukazKampan[] Kids_DarkovyPoukazKampan_EmailBezKuponu => ID > 0 ? DataSource.SelectWhereArray<DarkovyPoukazKampan, int>("EmailBezKuponuID", ID, (DarkovyPoukazKampan a) => a.EmailBezKuponuID) : new DarkovyPoukazKampan[0];
		// KidLink
		public virtual DarkovyPoukazKampan[] Kids_DarkovyPoukazKampan_EmailSKuponem => ID > 0 ? DataSource.SelectWhereArray<DarkovyPoukazKampan, int>("EmailSKuponemID", ID, (DarkovyPoukazKampan a) => a.EmailSKuponemID) : new DarkovyPoukazKampan[0];

		protected override bool IsEmptyRaw
		{
			get
			{
				// ID is left out, so an object that carries only a key and no other values still
				// counts as empty.
				return SablonaID.IsEmpty()
					&& SendToBCC.IsEmpty()
					&& SendToCC.IsEmpty()
					&& SmtpAccountID.IsEmpty()
					&& Subject.IsEmpty()
					;
			}
		}

		public override void CopyTo(EmailPrototype a)
		{
			// Base-class state is copied first by CopyToEx, then ID and every data column, so the
			// target ends up with the same key as the source.
			CopyToEx(a);
			a.ID = ID;
			a.SablonaID = SablonaID;
			a.SendToBCC = SendToBCC;
			a.SendToCC = SendToCC;
			a.SmtpAccountID = SmtpAccountID;
			a.Subject = Subject;
		}

		public override bool Equals(EmailPrototype b) => EqualsDataEx(b);

		public override bool EqualsDataEx(EmailPrototype b)
		{
			// EqualsEx compares base state before the columns. Text columns use EqualsNotNull, and
			// the first difference returns false.
			if (b == null) return false;
			else if (!EqualsEx(b)) return false;
			else if (ID != b.ID) return false;
			else if (SablonaID != b.SablonaID) return false;
			else if (!SendToBCC.EqualsNotNull(b.SendToBCC)) return false;
			else if (!SendToCC.EqualsNotNull(b.SendToCC)) return false;
			else if (SmtpAccountID != b.SmtpAccountID) return false;
			else if (!Subject.EqualsNotNull(b.Subject)) return false;
			else return true;
		}

		public EmailPrototype(IDataManager dataSource)
			: base(dataSource)
		{
		}
	}
}
