/*
 * Maps one EmailingZprava message row (body, HTML flag, sender, subject, creation time) between a
 * SqlDataReader, column-name setters, a save dictionary and a text export. It links to the
 * EmailingSentError, EmailingOutputQueue and EmailingSentOK rows that carry its ID in ZpravaID.
 * SendToQueue saves a new message, then creates one EmailingOutputQueue row per address of an
 * EmailingOkruh, all through that okruh's DataSource.
 */
using System;
using System.Collections; 
using System.Collections.Generic; 
using System.Data.SqlClient;
using FentaNex.Collections.Generic; 
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;
using FentaNex.Web;
using ME.EShop.Common;


namespace ME.EShop.DataEx
{
	public class EmailingZprava : BaseDataObjectEx<EmailingZprava>
	{
		public const string TABLE_NAME = "EmailingZprava";

		public const string SqlToTextBuilderHeader = "Body;ID;IsHTML;Odesilatel;Predmet;Vytvoreno";

		/// <summary>
		/// The limit is passed to Utils__.CheckLength whenever Odesilatel is assigned, including
		/// from ReadFrom, SetValue, SetImportValue and CopyTo.
		/// </summary>
		public const int Odesilatel_MaxLength = 250;
		protected string _strOdesilatel;

		public override string DBTableName => TABLE_NAME;

		public override void ReadFrom(SqlDataReader rd)
		{
			Body = rd.GetString("Body");
			ID = rd.GetInt32("ID");
			IsHTML = rd.GetBool("IsHTML");
			Odesilatel = rd.GetString("Odesilatel");
			Predmet = rd.GetString("Predmet");
			Vytvoreno = rd.GetDateTime("Vytvoreno");

			ReadFromFinish(); 
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{ 
				case "Body":
					Body = objValue as string; 
					break;
				case "ID":
					ID = objValue.ToIntOrDefault(0);
					break;
				case "IsHTML":
					IsHTML = objValue.ToBoolOrDefault(false);
					break;
				case "Odesilatel":
					Odesilatel = objValue as string; 
					break;
				case "Predmet":
					Predmet = objValue as string; 
					break;
				case "Vytvoreno":
					// Values are converted here with the en-US culture, while SetImportValue
					// parses Vytvoreno with cs-CZ. The two paths therefore read date text under
					// different cultures.
					Vytvoreno = objValue.ToDateTimeOrDefault(Culture.enUS);
					break;
			}
		}

		public override void SaveToDict( IDictionary<string, object> dict, bool bSaveID )
		{ 
			dict[ "Body" ] = Body; 
			// No column in this class goes through NullifyZero. IsHTML and Vytvoreno are written
			// as they are.
			dict[ "IsHTML" ] = IsHTML; 
			dict[ "Odesilatel" ] = Odesilatel; 
			dict[ "Predmet" ] = Predmet; 
			dict[ "Vytvoreno" ] = Vytvoreno; 
 
			if ( bSaveID ) dict[ "ID" ] = ID; 
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{	
			Utils.AddString(rd["Body"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddBool(rd["IsHTML"], sb);
			Utils.AddString(rd["Odesilatel"], sb);
			Utils.AddString(rd["Predmet"], sb);
			Utils.AddDateTime(rd["Vytvoreno"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName)
			{
				case "Body":
					Body = strValue.ToStringFromExport(); 
					break;
				case "ID":
					ID = strValue.ToIntOrDefault(0);
					break;
				case "IsHTML":
					IsHTML = strValue.ToBoolOrDefault(false);
					break;
				case "Odesilatel":
					Odesilatel = strValue.ToStringFromExport(); 
					break;
				case "Predmet":
					Predmet = strValue.ToStringFromExport(); 
					break;
				case "Vytvoreno":
					Vytvoreno = strValue.ToDateTimeOrDefault(Culture.csCZ);
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] { "Body", "ID", "IsHTML", "Odesilatel", "Predmet", "Vytvoreno"};
		public override string[] DataMemberNames => DATA_MEMBER_NAMES;
		public virtual string Body { get; set; }
		public virtual bool IsHTML { get; set; }
		public virtual string Odesilatel
		{
			get { return _strOdesilatel; }
			set
			{
				// The length check runs before the backing field is assigned, so every path that
				// sets Odesilatel goes through it.
				Utils__.CheckLength(value, "Odesilatel", Odesilatel_MaxLength);
				_strOdesilatel = value;
			}
		}
		public virtual string Predmet { get; set; }
		public virtual DateTime Vytvoreno { get; set; }
		// KidLink
		public virtual EmailingSentError[] Kids_EmailingSentError => ID > 0 ? DataSource.SelectWhereArray<EmailingSentError, int>("ZpravaID", ID, (EmailingSentError a) => a.ZpravaID) : new EmailingSentError[0];
		// KidLink
		public virtual EmailingOutputQueue[] Kids_EmailingOutputQueue => ID > 0 ? DataSource.SelectWhereArray<EmailingOutputQueue, int>("ZpravaID", ID, (EmailingOutputQueue a) => a.ZpravaID) : new EmailingOutputQueue[0];
		// KidLink
		public virtual EmailingSentOK[] Kids_EmailingSentOK => ID > 0 ? DataSource.SelectWhereArray<EmailingSentOK, int>("ZpravaID", ID, (EmailingSentOK a) => a.ZpravaID) : new EmailingSentOK[0];

		protected override bool IsEmptyRaw
		{
			get
			{
				// ID is excluded. The constructor sets IsHTML to true and Vytvoreno to the current
				// time, so whether a new object counts as empty depends on how IsEmpty treats
				// those two values.
				return Body.IsEmpty()
					&& IsHTML.IsEmpty()
					&& Odesilatel.IsEmpty()
					&& Predmet.IsEmpty()
					&& Vytvoreno.IsEmpty()
					;
			}
		}

		public override void CopyTo(EmailingZprava a)
		{
			CopyToEx(a);
			a.Body = Body;
			a.ID = ID;
			a.IsHTML = IsHTML;
			a.Odesilatel = Odesilatel;
			a.Predmet = Predmet;
			a.Vytvoreno = Vytvoreno;
		}

		public override bool Equals(EmailingZprava b) => EqualsDataEx(b);

		public override bool EqualsDataEx(EmailingZprava b)
		{
			if (b == null) return false;
			else if (!EqualsEx(b)) return false;
			else if (!Body.EqualsNotNull(b.Body)) return false;
			else if (ID != b.ID) return false;
			else if (IsHTML != b.IsHTML) return false;
			else if (!Odesilatel.EqualsNotNull(b.Odesilatel)) return false;
			else if (!Predmet.EqualsNotNull(b.Predmet)) return false;
			else if (Vytvoreno != b.Vytvoreno) return false;
			else return true;
		}

		public static void SendToQueue(string strOdesilatel,string strPredmet, string strBody, EmailingOkruh okruh)
		{
			// The message is created with IsHTML fixed to true, and Vytvoreno keeps the
			// constructor's current time.
			EmailingZprava zprava = new EmailingZprava( okruh.DataSource )
			{ 
				Body = strBody,	
				IsHTML = true, 
				Predmet = strPredmet,
				Odesilatel = strOdesilatel
			};
			// The message is saved before the loop so that each queue row's Zprava setter copies
			// its ID. That setter stores 0 if zprava has no ID.
			zprava.UpdateSmart();

			// One queue row is created and saved for each address in okruh.Adresy. An empty list
			// leaves the message saved with no queue rows.
			foreach (EmailingAdresa adr in okruh.Adresy)
			{
				EmailingOutputQueue queue = new EmailingOutputQueue(okruh.DataSource)
				{
					Adresa = adr,
					Zprava = zprava
				};
				queue.UpdateSmart();
			}
		}

		public EmailingZprava(IDataManager dataSource)
			: base(dataSource)
		{
			// Defaults for new objects. ReadFrom and the setters overwrite both when a row is
			// loaded.
			IsHTML = true;
			Vytvoreno = DateTime.Now;
		}
	}
}
