/*
 * Holds one row of the Kontakty table, which has five e-mails, three phones, three mobiles, a fax
 * and a web address. Every text property checks its length in its setter, so all reads, imports,
 * copies and conversions in this class pass that check. Like the invoice records, rows are read
 * from a SqlDataReader, set by name, saved as a dictionary, exported as semicolon-separated text
 * and imported back. The class also converts to and from the VisitorStatus contact data, finds the
 * Subjekt rows that refer to it, and builds one semicolon-separated e-mail string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using FentaNex.Data.RemoteSql;
using FentaNex.Data.RemoteSql.Strategy;
using FentaNex.Data.Sql;
using System.Data.SqlClient;
using System.Data;
using ME.EShop.Common;
using ME.Ut;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
	public class Kontakt : BaseDataObjectEx<Kontakt>
	{
		public const string TABLE_NAME = @"Kontakty";
		/// <summary>
		/// Columns are in alphabetical order. SqlToTextBuilder and DATA_MEMBER_NAMES use the same
		/// order, and the header must stay in step with what SqlToTextBuilder writes.
		/// </summary>
		public const string SqlToTextBuilderHeader = @"Email1;Email2;Email3;Email4;Email5;Fax;ID;Mobil1;Mobil2;Mobil3;Telefon1;Telefon2;Telefon3;Web";
		/// <summary>
		/// These limits are passed to Utils__.CheckLength by the matching setters: 150 for the
		/// e-mails and web, 30 for phones, mobiles and fax.
		/// </summary>
		public const int Email1_MaxLength = 150;
		public const int Email2_MaxLength = 150;
		public const int Email3_MaxLength = 150;
		public const int Email4_MaxLength = 150;
		public const int Email5_MaxLength = 150;
		public const int Fax_MaxLength = 30;
		public const int Mobil1_MaxLength = 30;
		public const int Mobil2_MaxLength = 30;
		public const int Mobil3_MaxLength = 30;
		public const int Telefon1_MaxLength = 30;
		public const int Telefon2_MaxLength = 30;
		public const int Telefon3_MaxLength = 30;
		public const int Web_MaxLength = 150;
		
		/// <summary>
		/// Backing fields of the length-checked properties. A derived class that writes them
		/// directly does not go through CheckLength.
		/// </summary>
		protected string _strEmail1;
		protected string _strEmail2;
		protected string _strEmail3;
		protected string _strEmail4;
		protected string _strEmail5;
		protected string _strFax;
		protected string _strMobil1;
		protected string _strMobil2;
		protected string _strMobil3;
		protected string _strTelefon1;
		protected string _strTelefon2;
		protected string _strTelefon3;
		protected string _strWeb;
		
		public override string DBTableName => TABLE_NAME;
		
		/// <summary>
		/// Every column is set through its property, so values read from the database are
		/// length-checked too. ReadFromFinish runs after all of them.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			Email1 = rd.GetString(@"Email1");
			Email2 = rd.GetString(@"Email2");
			Email3 = rd.GetString(@"Email3");
			Email4 = rd.GetString(@"Email4");
			Email5 = rd.GetString(@"Email5");
			Fax = rd.GetString(@"Fax");
			ID = rd.GetInt32(@"ID");
			Mobil1 = rd.GetString(@"Mobil1");
			Mobil2 = rd.GetString(@"Mobil2");
			Mobil3 = rd.GetString(@"Mobil3");
			Telefon1 = rd.GetString(@"Telefon1");
			Telefon2 = rd.GetString(@"Telefon2");
			Telefon3 = rd.GetString(@"Telefon3");
			Web = rd.GetString(@"Web");
			ReadFromFinish();
		}
		
		/// <summary>
		/// Text columns use "as string", so DBNull or any other non-string value becomes null. ID
		/// uses ToIntOrDefault with 0 as the default, and unknown names are ignored.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
                case "Email1":
                    Email1 = objValue as string;
                    break;
                case "Email2":
                    Email2 = objValue as string;
                    break;
                case "Email3":
                    Email3 = objValue as string;
                    break;
                case "Email4":
                    Email4 = objValue as string;
                    break;
                case "Email5":
                    Email5 = objValue as string;
                    break;
                case "Fax":
                    Fax = objValue as string;
                    break;
                case "ID":
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "Mobil1":
                    Mobil1 = objValue as string;
                    break;
                case "Mobil2":
                    Mobil2 = objValue as string;
                    break;
                case "Mobil3":
                    Mobil3 = objValue as string;
                    break;
                case "Telefon1":
                    Telefon1 = objValue as string;
                    break;
                case "Telefon2":
                    Telefon2 = objValue as string;
                    break;
                case "Telefon3":
                    Telefon3 = objValue as string;
                    break;
                case "Web":
                    Web = objValue as string;
                    break;
            }
		}
		
		/// <summary>
		/// Strings are saved unchanged, null and empty included. ID is added only when bSaveID is
		/// true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict[@"Email1"] = Email1;
			dict[@"Email2"] = Email2;
			dict[@"Email3"] = Email3;
			dict[@"Email4"] = Email4;
			dict[@"Email5"] = Email5;
			dict[@"Fax"] = Fax;
			dict[@"Mobil1"] = Mobil1;
			dict[@"Mobil2"] = Mobil2;
			dict[@"Mobil3"] = Mobil3;
			dict[@"Telefon1"] = Telefon1;
			dict[@"Telefon2"] = Telefon2;
			dict[@"Telefon3"] = Telefon3;
			dict[@"Web"] = Web;
			if (bSaveID)
				dict[@"ID"] = ID;
		}
		/// <summary>
		/// Writes fourteen columns in header order: thirteen text columns through AddString, and ID
		/// through AddInt between Fax and Mobil1.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddString(rd[@"Email1"], sb); // nvarchar
			Utils.AddString(rd[@"Email2"], sb); // nvarchar
			Utils.AddString(rd[@"Email3"], sb); // nvarchar
			Utils.AddString(rd[@"Email4"], sb); // nvarchar
			Utils.AddString(rd[@"Email5"], sb); // nvarchar
			Utils.AddString(rd[@"Fax"], sb); // nvarchar
			Utils.AddInt(rd[@"ID"], sb); // int
			Utils.AddString(rd[@"Mobil1"], sb); // nvarchar
			Utils.AddString(rd[@"Mobil2"], sb); // nvarchar
			Utils.AddString(rd[@"Mobil3"], sb); // nvarchar
			Utils.AddString(rd[@"Telefon1"], sb); // nvarchar
			Utils.AddString(rd[@"Telefon2"], sb); // nvarchar
			Utils.AddString(rd[@"Telefon3"], sb); // nvarchar
			Utils.AddString(rd[@"Web"], sb); // nvarchar
		}
		/// <summary>
		/// Strings go through Utils.ToStringFromExport, and ID through ToIntOrDefault with default
		/// 0. Names that match no column are ignored, as in SetValue.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
                case "Email1":
                    Email1 = Utils.ToStringFromExport(strValue);
                    break;
                case "Email2":
                    Email2 = Utils.ToStringFromExport(strValue);
                    break;
                case "Email3":
                    Email3 = Utils.ToStringFromExport(strValue);
                    break;
                case "Email4":
                    Email4 = Utils.ToStringFromExport(strValue);
                    break;
                case "Email5":
                    Email5 = Utils.ToStringFromExport(strValue);
                    break;
                case "Fax":
                    Fax = Utils.ToStringFromExport(strValue);
                    break;
                case "ID":
                    ID = strValue.ToIntOrDefault(0);
                    break;
                case "Mobil1":
                    Mobil1 = Utils.ToStringFromExport(strValue);
                    break;
                case "Mobil2":
                    Mobil2 = Utils.ToStringFromExport(strValue);
                    break;
                case "Mobil3":
                    Mobil3 = Utils.ToStringFromExport(strValue);
                    break;
                case "Telefon1":
                    Telefon1 = Utils.ToStringFromExport(strValue);
                    break;
                case "Telefon2":
                    Telefon2 = Utils.ToStringFromExport(strValue);
                    break;
                case "Telefon3":
                    Telefon3 = Utils.ToStringFromExport(strValue);
                    break;
                case "Web":
                    Web = Utils.ToStringFromExport(strValue);
                    break;
            }
		}
		public override string[] DataMemberNames => DATA_MEMBER_NAMES;
		public static string[] DATA_MEMBER_NAMES = new string[]{
 "Email1", "Email2", "Email3", "Email4", "Email5", "Fax", "ID", "Mobil1", "Mobil2", "Mobil3", "Telefon1", "Telefon2", "Telefon3", "Web",
		};
		/// <summary>
		/// Each setter passes the value, its column name and its limit to Utils__.CheckLength
		/// before storing it. The other twelve text properties follow the same pattern.
		/// </summary>
		public virtual string Email1
        {
            get
            {
				return _strEmail1;
			}
			set
			{
				Utils__.CheckLength(value, @"Email1", Email1_MaxLength);
				_strEmail1 = value;
			}
		}
		public virtual string Email2
        {
            get
            {
				return _strEmail2;
			}
			set
			{
				Utils__.CheckLength(value, @"Email2", Email2_MaxLength);
				_strEmail2 = value;
			}
		}
		public virtual string Email3
        {
            get
            {
				return _strEmail3;
			}
			set
			{
				Utils__.CheckLength(value, @"Email3", Email3_MaxLength);
				_strEmail3 = value;
			}
		}
		public virtual string Email4
        {
            get
            {
				return _strEmail4;
			}
			set
			{
				Utils__.CheckLength(value, @"Email4", Email4_MaxLength);
				_strEmail4 = value;
			}
		}
		public virtual string Email5
        {
            get
            {
				return _strEmail5;
			}
			set
			{
				Utils__.CheckLength(value, @"Email5", Email5_MaxLength);
				_strEmail5 = value;
			}
		}
		public virtual string Fax
        {
            get
            {
				return _strFax;
			}
			set
			{
				Utils__.CheckLength(value, @"Fax", Fax_MaxLength);
				_strFax = value;
			}
		}
		public virtual string Mobil1
        {
            get
            {
				return _strMobil1;
			}
			set
			{
				Utils__.CheckLength(value, @"Mobil1", Mobil1_MaxLength);
				_strMobil1 = value;
			}
		}
		public virtual string Mobil2
        {
            get
            {
				return _strMobil2;
			}
			set
			{
				Utils__.CheckLength(value, @"Mobil2", Mobil2_MaxLength);
				_strMobil2 = value;
			}
		}
		public virtual string Mobil3
        {
            get
            {
				return _strMobil3;
			}
			set
			{
				Utils__.CheckLength(value, @"Mobil3", Mobil3_MaxLength);
				_strMobil3 = value;
			}
		}
		public virtual string Telefon1
        {
            get
            {
				return _strTelefon1;
			}
			set
			{
				Utils__.CheckLength(value, @"Telefon1", Telefon1_MaxLength);
				_strTelefon1 = value;
			}
		}
		public virtual string Telefon2
        {
            get
            {
				return _strTelefon2;
			}
			set
			{
				Utils__.CheckLength(value, @"Telefon2", Telefon2_MaxLength);
				_strTelefon2 = value;
			}
		}
		public virtual string Telefon3
        {
            get
            {
				return _strTelefon3;
			}
			set
			{
				Utils__.CheckLength(value, @"Telefon3", Telefon3_MaxLength);
				_strTelefon3 = value;
			}
		}
		public virtual string Web
        {
            get
            {
				return _strWeb;
			}
			set
			{
				Utils__.CheckLength(value, @"Web", Web_MaxLength);
				_strWeb = value;
			}
		}
		/// <summary>
		/// Only a contact with an ID above 0 queries the Subjekt rows whose KontaktID equals this
		/// ID. For 0 or below, an empty array is returned without a query. Each read runs the query
		/// again.
		/// </summary>
		public virtual Subjekt[] Kids_Subjekty => ID > 0 ? DataSource.SelectWhereArray(@"KontaktID", ID, (Subjekt a) => a.KontaktID) : new Subjekt[0];
		/// <summary>
		/// True only when all thirteen text columns are empty. ID is left out, so a stored row with
		/// blank fields still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
            get
            {
				return Email1.IsEmpty()
&& Email2.IsEmpty()
&& Email3.IsEmpty()
&& Email4.IsEmpty()
&& Email5.IsEmpty()
&& Fax.IsEmpty()
&& Mobil1.IsEmpty()
&& Mobil2.IsEmpty()
&& Mobil3.IsEmpty()
&& Telefon1.IsEmpty()
&& Telefon2.IsEmpty()
&& Telefon3.IsEmpty()
&& Web.IsEmpty();
			}
		}
		/// <summary>
		/// CopyToEx copies base state first. Then every column, including ID, is assigned through
		/// the setters, so the target's length checks run.
		/// </summary>
		public override void CopyTo(Kontakt a)
		{
			CopyToEx(a);
			a.Email1 = Email1;
			a.Email2 = Email2;
			a.Email3 = Email3;
			a.Email4 = Email4;
			a.Email5 = Email5;
			a.Fax = Fax;
			a.ID = ID;
			a.Mobil1 = Mobil1;
			a.Mobil2 = Mobil2;
			a.Mobil3 = Mobil3;
			a.Telefon1 = Telefon1;
			a.Telefon2 = Telefon2;
			a.Telefon3 = Telefon3;
			a.Web = Web;
		}
		public override bool Equals(Kontakt b) => EqualsDataEx(b);
        /// <summary>
        /// A null argument gives false. Base state is compared through EqualsEx, then each column,
        /// with strings compared by EqualsNotNull.
        /// </summary>
        public override bool EqualsDataEx(Kontakt b)
		{
			if (b is null) return false;
			if (!EqualsEx(b)) return false;
			if (!Email1.EqualsNotNull(b.Email1)) return false;
			if (!Email2.EqualsNotNull(b.Email2)) return false;
			if (!Email3.EqualsNotNull(b.Email3)) return false;
			if (!Email4.EqualsNotNull(b.Email4)) return false;
			if (!Email5.EqualsNotNull(b.Email5)) return false;
			if (!Fax.EqualsNotNull(b.Fax)) return false;
			if (ID != b.ID) return false;
			if (!Mobil1.EqualsNotNull(b.Mobil1)) return false;
			if (!Mobil2.EqualsNotNull(b.Mobil2)) return false;
			if (!Mobil3.EqualsNotNull(b.Mobil3)) return false;
			if (!Telefon1.EqualsNotNull(b.Telefon1)) return false;
			if (!Telefon2.EqualsNotNull(b.Telefon2)) return false;
			if (!Telefon3.EqualsNotNull(b.Telefon3)) return false;
            if (!Web.EqualsNotNull(b.Web)) return false;
            return true;
		}
        public string JoinedEmails
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                AddMail(sb, Email1);
                AddMail(sb, Email2);
                AddMail(sb, Email3);
                AddMail(sb, Email4);
                AddMail(sb, Email5);
                return sb.ToString();
            }
        }
        /// <summary>
        /// Returns a new default GridFormatter on every read; no column settings are added here.
        /// </summary>
        public static ME.DataGridEx.GridFormatter GridFormat
        {
            get
            {
                return new ME.DataGridEx.GridFormatter();
            }
        }
        /// <summary>
        /// A contact that is not empty yields a text naming the class; an empty one yields null.
        /// </summary>
        public string SerializationNeededReason
        {
            get
            {
                if (!IsEmpty)
                    return nameof(Kontakt) + ": !IsEmpty";
                return null;
            }
        }
        /// <summary>
        /// Unlike the invoice records, this class hands the data source to the base constructor.
        /// </summary>
        public Kontakt(IDataManager dataSource)
            : base(dataSource)
        {
        }
        /// <summary>
        /// Values for which IsEmptyTrim is true are skipped, and the rest are trimmed. A separator
        /// is added only between entries, and not after an entry that already ends with one, so
        /// "a@x;" followed by "b@y" gives "a@x;b@y".
        /// </summary>
        private void AddMail(StringBuilder sb, string strMail)
        {
            if (strMail.IsEmptyTrim())
                return;
            strMail = strMail.Trim();
            if (sb.Length > 0 && sb[sb.Length - 1] != ';')
                sb.Append(';');
            sb.Append(strMail);
        }
        /// <summary>
        /// Builds the VisitorStatus contact through
        /// DataSource.CF.Cms.VisitorStatusServices.NewKontakt. The arguments are positional and
        /// follow that method's order, not the column order: Email1, Email2, three phones, three
        /// mobiles, fax, web, then Email3 to Email5. Each value passes through NullifyEmpty(true),
        /// and ID is not passed.
        /// </summary>
        internal Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Kontakt_Data SaveToData()
        {
            Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Kontakt_Data result = DataSource.CF.Cms.VisitorStatusServices.NewKontakt(
                Email1.NullifyEmpty(true),
                Email2.NullifyEmpty(true),
                Telefon1.NullifyEmpty(true),
                Telefon2.NullifyEmpty(true),
                Telefon3.NullifyEmpty(true),
                Mobil1.NullifyEmpty(true),
                Mobil2.NullifyEmpty(true),
                Mobil3.NullifyEmpty(true),
                Fax.NullifyEmpty(true),
                Web.NullifyEmpty(true),
                Email3.NullifyEmpty(true),
                Email4.NullifyEmpty(true),
                Email5.NullifyEmpty(true));
            return result;
        }
        /// <summary>
        /// Does the reverse of SaveToData. A null source gives null. Otherwise it creates a new
        /// contact whose ID stays 0, and sets every field through the length-checked setters, so
        /// over-long source values meet the same check as any other write.
        /// </summary>
        public static Kontakt CreateFromData(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_Kontakt_Data src, IDataManager dataSource)
        {
            if (src is null)
                return null;
            Kontakt result = new Kontakt(dataSource)
            {
                Email1 = src.Email1,
                Email2 = src.Email2,
                Telefon1 = src.Telefon1,
                Telefon2 = src.Telefon2,
                Telefon3 = src.Telefon3,
                Mobil1 = src.Mobil1,
                Mobil2 = src.Mobil2,
                Mobil3 = src.Mobil3,
                Fax = src.Fax,
                Web = src.Web,
                Email3 = src.Email3,
                Email4 = src.Email4,
                Email5 = src.Email5
            };
            return result;
        }
    }
}
