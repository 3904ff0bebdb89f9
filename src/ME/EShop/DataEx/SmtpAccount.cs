using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.Collections;
using ME.EShop.Common;
using ME.EShop.Data;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using Alvivel.Net.Email.Types;
using FentaNex.Text;
using System.Data.SqlClient;
using FentaNex.FileFormat.Html;
using FentaNex.Security.Cryptography;
using Alvivel.Interfaces.Net.Email.Types;
using Alvivel.Net.Email.Services;
namespace ME.EShop.DataEx
{
   /// <summary>
   /// Reprezentuje záznam v tabulce SmtpAccount
	/// </summary>
	public class SmtpAccount : BaseDataObjectEx<SmtpAccount>,FentaNex.Sys.ISmtpAccount
	{
		public const string TABLE_NAME = "SmtpAccount";

		public const string SqlToTextBuilderHeader = "Address;EnableSSL;Host;ID;Name;PasswordEncrypt;Port";

		public const int Address_MaxLength = 150;
		protected string _strAddress;
		
        /// <summary>
        /// Vrací název tabulky tohoto objektu. Hodnota je shodná s konstantou typu string SmtpAccount.TABLE_NAME
        /// </summary>
        public override string DBTableName{ get { return TABLE_NAME;} }
		
		public override void ReadFrom(SqlDataReader rd)
		{
			this.Address = rd.GetString("Address");
			this.EnableSSL = rd.GetBool("EnableSSL");
			this.Host = rd.GetString("Host");
			this.ID = rd.GetInt32("ID");
			this.Name = rd.GetString("Name");
			this.PasswordEncrypt = rd.GetString("PasswordEncrypt");
			this.Port = rd.GetInt32("Port");
			ReadFromFinish();
		}
		
		public override void SetValue(string strName,object objValue)
		{
			switch(strName)
			{
				case "Address": this.Address = objValue as string; break;
				case "EnableSSL": this.EnableSSL = objValue.ToBoolOrDefault(); break;
				case "Host": this.Host = objValue as string; break;
				case "ID": this.ID = objValue.ToIntOrDefault(); break;
				case "Name": this.Name = objValue as string; break;
				case "PasswordEncrypt": this.PasswordEncrypt = objValue as string; break;
				case "Port": this.Port = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string,object> dict, bool bSaveID)
		{
			dict["Address"] = this.Address;
			dict["EnableSSL"] = this.EnableSSL;
			dict["Host"] = this.Host;
			dict["Name"] = this.Name;
			dict["PasswordEncrypt"] = this.PasswordEncrypt;
			dict["Port"] = this.Port;
			if(bSaveID) dict["ID"] = this.ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd,TextBuilder sb)
		{
			Utils.AddString(rd["Address"],sb);
			Utils.AddBool(rd["EnableSSL"],sb);
			Utils.AddString(rd["Host"],sb);
			Utils.AddInt(rd["ID"],sb);
			Utils.AddString(rd["Name"],sb);
			Utils.AddString(rd["PasswordEncrypt"],sb);
			Utils.AddInt(rd["Port"],sb);
		}

		public override void SetImportValue(string strName,string strValue)
		{
			switch(strName)
			{
				case "Address": this.Address = strValue.ToStringFromExport(); break;
				case "EnableSSL": this.EnableSSL = strValue.ToBoolOrDefault(); break;
				case "Host": this.Host = strValue.ToStringFromExport(); break;
				case "ID": this.ID = strValue.ToIntOrDefault(); break;
				case "Name": this.Name = strValue.ToStringFromExport(); break;
				case "PasswordEncrypt": this.PasswordEncrypt = strValue.ToStringFromExport(); break;
				case "Port": this.Port = strValue.ToIntOrDefault(); break;
			}
		}
		
		
		public static string[] DATA_MEMBER_NAMES = new string[] {"Address","EnableSSL","Host","ID","Name","PasswordEncrypt","Port"};
		
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		
		/// <summary>
		/// Property representing data column "Address" which type is System.String.
		/// </summary>
		public virtual string Address
		{
		    get { return _strAddress; }
		    set 
		    {
		        Utils__.CheckLength(value, "Address", Address_MaxLength); 
		        _strAddress = value; 
		    }
		}
		
		/// <summary>
		/// Property representing data column "EnableSSL" which type is System.Boolean.
		/// </summary>
		public virtual bool EnableSSL {get;set;} 
		
		/// <summary>
		/// Property representing data column "Host" which type is System.String.
		/// </summary>
		public virtual string Host {get;set;} 
		
		/// <summary>
		/// Property representing data column "Name" which type is System.String.
		/// </summary>
		public virtual string Name {get;set;} 
		
		/// <summary>
		/// Property representing data column "PasswordEncrypt" which type is System.String.
		/// </summary>
		public virtual string PasswordEncrypt {get;set;} 
		
		/// <summary>
		/// Property representing data column "Port" which type is System.Int32.
		/// </summary>
		public virtual int Port {get;set;} 
		
		

		
		/// <summary>
		/// Gets an array of actual <see cref="EmailPrototype"/> records using
		/// SmtpAccountID as parameter for MASTER-DETAIL data consistency checking
		/// </summary>
		public virtual EmailPrototype[] Kids_EmailPrototype
		{
		   // Unsaved accounts (ID 0 or below) get an empty array without a query, since no
		   // prototype can point at them yet.
		   get{ return ID > 0 ? DataSource.SelectWhereArray<EmailPrototype,int>("SmtpAccountID", ID,a=>a.SmtpAccountID):new EmailPrototype[0]; }
		}

		protected override bool IsEmptyRaw {
			get {
				return 
					Address.IsEmpty() &&
					EnableSSL.IsEmpty() &&
					Host.IsEmpty() &&
					Name.IsEmpty() &&
					PasswordEncrypt.IsEmpty() &&
					Port.IsEmpty();
			}
		}
		
		public override void CopyTo(SmtpAccount a)
		{
			CopyToEx(a);
			a.Address = this.Address;
			a.EnableSSL = this.EnableSSL;
			a.Host = this.Host;
			a.ID = this.ID;
			a.Name = this.Name;
			a.PasswordEncrypt = this.PasswordEncrypt;
			a.Port = this.Port;
			
		}
		
		public override bool Equals(SmtpAccount b)
		{
			return EqualsDataEx(b);
		}
		
		public override bool EqualsDataEx(SmtpAccount b)
		{
			if(b == null) return false;
			else if(!EqualsEx(b)) return false;
			else if(!this.Address.EqualsNotNull(b.Address)) return false;
			else if(!(this.EnableSSL == b.EnableSSL)) return false;
			else if(!this.Host.EqualsNotNull(b.Host)) return false;
			else if(!(this.ID == b.ID)) return false;
			else if(!this.Name.EqualsNotNull(b.Name)) return false;
			else if(!this.PasswordEncrypt.EqualsNotNull(b.PasswordEncrypt)) return false;
			else if(!(this.Port == b.Port)) return false;
			else return true;
		}


        /// <summary>
        /// Sends through the account whose Address equals emailFrom. When there is no such account,
        /// the message goes out through the predefined Depot sender instead of failing.
        /// </summary>
        public static void SendMailSafe(string emailFrom, IEmailMessage emailMessage, IDataManager dataSource)
        {
            // Null arguments throw before any lookup, so the Depot fallback never hides a missing
            // sender, message or data source.
            if (emailFrom == null)
                throw new ArgumentNullException("emailFrom");
            if (emailMessage == null)
                throw new ArgumentNullException("emailMessage");
            if (dataSource == null)
                throw new ArgumentNullException("dataSource");

            var smtpAccount = FindByAddress(emailFrom, dataSource);
            SmtpSettings smtpSettings = null;
            if (smtpAccount != null)
                smtpSettings = smtpAccount.GetSmtpSettings();
            // GetSmtpSettings as shown always returns an object, but the null test still guards
            // the fallback path.
            if (smtpSettings != null)
                SmtpServices.SendEmail(smtpSettings, emailMessage);
            else
                SmtpServices.SendEmail(Alvivel.Interfaces.Net.Email.Enums.EPredefinedSender.Depot, emailMessage);
        }

		public SmtpAccount(IDataManager dataSource) : base(dataSource)
		{
		}

        /// <summary>
        /// The plain password, kept in the stored form that PasswordDecrypted reads: up to 30
        /// characters as it is, a longer one protected for the local machine. A stored value that
        /// this machine cannot unprotect (protected on another machine, or a long password stored
        /// plain before) is given as it is stored, and setting it back leaves it unchanged.
        /// </summary>
        public string Password
        {
            get
            {
                try { return PasswordEncrypt == null ? null : PasswordDecrypted; }
                catch (Exception x) when (x is FormatException || x is System.Security.Cryptography.CryptographicException) { return PasswordEncrypt; }
            }
            set
            {
                if (value != Password)
                    PasswordEncrypt = value != null && value.Length > 30 ? value.ProtectForLocalMachine() : value;
            }
        }

        /// <summary>
        /// Treats the stored value as plain text when it is at most 30 characters long, and
        /// otherwise as data protected for the local machine (as Password stores a longer
        /// password). A null PasswordEncrypt throws here.
        /// </summary>
        public string PasswordDecrypted
        {
            get
            {
                if (PasswordEncrypt.Length <= 30) // Heslo je v ciste podobe
                {
                    return PasswordEncrypt;
                }
                else // Heslo je v sifrovane podobe
                {
                    // Decryption is bound to the machine that protected the value, so a protected
                    // value copied to another machine cannot be read there.
                    return PasswordEncrypt.UnprotectForLocalMachine();
                }
            }
        }

	    public static SmtpAccount FindByAddress(string strAddresss, IDataManager dataSource)
        {
            // Address is expected to be unique; if several rows match, the first one returned is
            // used.
            return dataSource.SelectWhere<SmtpAccount, string>("Address", strAddresss, a => a.Address).FirstOrDefault();
        }

        public SmtpSettings GetSmtpSettings()
        {
            // The fourth argument is passed as null and the last one is fixed at 20. Address
            // doubles as the login user, and the password is decrypted on every call.
            return new SmtpSettings(Host, Port, EnableSSL, null, Address, PasswordDecrypted, 20);
        }
	}
}
