/*
 * Maps one row of the RSSChannel table to an object and back. ReadFrom fills it from a
 * SqlDataReader, SetValue and SetImportValue set single columns by name from loose objects or
 * exported text, and SaveToDict writes the columns into a dictionary. The four string columns go
 * through setters that check length against the *_MaxLength constants before the backing field
 * changes. Language and Url are not cached: each read looks the row up again through DataSource by
 * the stored ID. SqlToTextBuilder works straight from a reader without building an object.
 */
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace ME.EShop.DataEx
{
	public class RSSChannel : BaseDataObjectEx<RSSChannel>, IHasID, IHasUrl
	{
		#region DB Metadata
		public const string TABLE_NAME      = "RSSChannel";
		/// <summary>
		/// Semicolon-separated column names. SqlToTextBuilder and DATA_MEMBER_NAMES list the same
		/// ten columns in the same alphabetical order, so a new column must go into all three at
		/// the same position.
		/// </summary>
		public const string SqlToTextBuilderHeader = "Copyright;Description;ID;LanguageID;Link;MaxPocetClanku;MaxStariDni;Title;TTL;UrlID";
	    public const int Copyright_MaxLength = 250;
	    public const int Description_MaxLength = 2000;
	    public const int Link_MaxLength = 250;
	    public const int Title_MaxLength = 500;
		#endregion
    
		#region Constructors & Destructor
		public RSSChannel(ME.EShop.Common.IDataManager dataSource) : base(dataSource) { }
		#endregion
    
		#region Variables
        // Variables for general use
		protected string _strCopyright;
		protected string _strDescription;
		protected string _strLink;
		protected string _strTitle;
		#endregion
    
		#region Properties
		public override string DBTableName { get { return TABLE_NAME; } }
        
		/// <summary>
		/// Assigns through the properties, so values read from the database pass the same
		/// CheckLength calls as any other write. ReadFromFinish runs only after every column is
		/// set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
        {
            Copyright = rd.GetString("Copyright");
            Description = rd.GetString("Description");
            ID = rd.GetInt32("ID");
            LanguageID = rd.GetInt32("LanguageID");
            Link = rd.GetString("Link");
            MaxPocetClanku = rd.GetInt32("MaxPocetClanku");
            MaxStariDni = rd.GetInt32("MaxStariDni");
            Title = rd.GetString("Title");
            TTL = rd.GetInt32("TTL");
            UrlID = rd.GetInt32("UrlID");
            ReadFromFinish();
		}

		/// <summary>
		/// Names not in the switch are ignored. String columns use as string, so a non-string value
		/// such as a number stores null instead of throwing.
		/// </summary>
		public override void SetValue(string strName, object objValue)
        {
			switch (strName)
			{
                 case "Copyright": Copyright = objValue as string; break;
                 case "Description": Description = objValue as string; break;
                 case "ID": ID = objValue.ToIntOrDefault(); break;
                 case "LanguageID": LanguageID = objValue.ToIntOrDefault(); break;
                 case "Link": Link = objValue as string; break;
                 case "MaxPocetClanku": MaxPocetClanku = objValue.ToIntOrDefault(); break;
                 case "MaxStariDni": MaxStariDni = objValue.ToIntOrDefault(); break;
                 case "Title": Title = objValue as string; break;
                 case "TTL": TTL = objValue.ToIntOrDefault(); break;
                 case "UrlID": UrlID = objValue.ToIntOrDefault(); break;
			}   
		}

#pragma warning disable 0108, 0114
        /// <summary>
        /// LanguageID and UrlID pass through NullifyZero, while MaxPocetClanku, MaxStariDni and TTL
        /// are written as plain ints. ID is written only when bSaveID is true; otherwise this call
        /// adds no ID entry.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Copyright"] = Copyright;
            dict["Description"] = Description;
            dict["LanguageID"] = LanguageID.NullifyZero();
            dict["Link"] = Link;
            dict["MaxPocetClanku"] = MaxPocetClanku;
            dict["MaxStariDni"] = MaxStariDni;
            dict["Title"] = Title;
            dict["TTL"] = TTL;
            dict["UrlID"] = UrlID.NullifyZero();
            if (bSaveID) dict["ID"] = ID;
		}
#pragma warning restore 0108, 0114
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddString(rd["Copyright"], sb);
            Utils.AddString(rd["Description"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["LanguageID"], sb);
            Utils.AddString(rd["Link"], sb);
            Utils.AddInt(rd["MaxPocetClanku"], sb);
            Utils.AddInt(rd["MaxStariDni"], sb);
            Utils.AddString(rd["Title"], sb);
            Utils.AddInt(rd["TTL"], sb);
            Utils.AddInt(rd["UrlID"], sb);
        }

        /// <summary>
        /// Text import path: strings are passed through ToStringFromExport and ints through
        /// ToIntOrDefault. Unknown names are skipped.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
			switch (strName)
			{
                case "Copyright": Copyright = Utils.ToStringFromExport(strValue); break;
                case "Description": Description = Utils.ToStringFromExport(strValue); break;
                case "ID": ID = strValue.ToIntOrDefault(); break;
                case "LanguageID": LanguageID = strValue.ToIntOrDefault(); break;
                case "Link": Link = Utils.ToStringFromExport(strValue); break;
                case "MaxPocetClanku": MaxPocetClanku = strValue.ToIntOrDefault(); break;
                case "MaxStariDni": MaxStariDni = strValue.ToIntOrDefault(); break;
                case "Title": Title = Utils.ToStringFromExport(strValue); break;
                case "TTL": TTL = strValue.ToIntOrDefault(); break;
                case "UrlID": UrlID = strValue.ToIntOrDefault(); break;
			}   
		}
		#endregion

		#region Column properties
        #region Generated
		public override string[] DataMemberNames
		{
			get { 
				return DATA_MEMBER_NAMES;
			} 
		}

        /// <summary>
        /// Static and writable, so every instance returns this one shared array from
        /// DataMemberNames.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[]{"Copyright", "Description", "ID", "LanguageID", "Link", "MaxPocetClanku", "MaxStariDni", "Title", "TTL", "UrlID"};
        #endregion


		public virtual string Copyright
		{
			get { return _strCopyright; }
			set { 
				Utils__.CheckLength(value, "Copyright", Copyright_MaxLength);
				_strCopyright = value; 
			}
		}

		public virtual string Description
		{
			get { return _strDescription; }
			set { 
				Utils__.CheckLength(value, "Description", Description_MaxLength);
				_strDescription = value; 
			}
		}

		public virtual int LanguageID { get; set; }

		public virtual string Link
		{
			get { return _strLink; }
			set { 
				Utils__.CheckLength(value, "Link", Link_MaxLength);
				_strLink = value; 
			}
		}

		public virtual int MaxPocetClanku { get; set; }

		public virtual int MaxStariDni { get; set; }

		public virtual string Title
		{
			get { return _strTitle; }
			set { 
				Utils__.CheckLength(value, "Title", Title_MaxLength);
				_strTitle = value; 
			}
		}

		public virtual int TTL { get; set; }

		public virtual int UrlID { get; set; }
		#endregion

		#region Navigation properties
        #region Generated
		/// <summary>
		/// The getter queries DataSource on every access, even when LanguageID is 0. The setter
		/// keeps only the ID and stores 0 for null.
		/// </summary>
		public virtual Language Language { 
			get { 
				return DataSource.SelectByID<Language>(LanguageID);
			} 
			set { 
				LanguageID = value != null ? value.ID : 0;
			}
		}

		/// <summary>
		/// Same pattern as Language: only UrlID is kept, null sets it to 0, and each get looks the
		/// Url up again.
		/// </summary>
		public virtual Url Url { 
			get { 
				return DataSource.SelectByID<Url>(UrlID);
			} 
			set { 
				UrlID = value != null ? value.ID : 0;
			}
		}
        #endregion
		#endregion

		#region Methods
        /// <summary>
        /// ID is left out, so a record with only an ID set still counts as empty here.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get {
                return Copyright.IsEmpty() &&
                  Description.IsEmpty() &&
                  LanguageID.IsEmpty() &&
                  Link.IsEmpty() &&
                  MaxPocetClanku.IsEmpty() &&
                  MaxStariDni.IsEmpty() &&
                  Title.IsEmpty() &&
                  TTL.IsEmpty() &&
                  UrlID.IsEmpty();
            }
        }

        /// <summary>
        /// CopyToEx runs first. Then every column, including ID, is assigned through a's
        /// properties, so the string length checks run again on the target.
        /// </summary>
        public override void CopyTo(RSSChannel a)
        {
            CopyToEx(a);
            a.Copyright = Copyright;
            a.Description = Description;
            a.ID = ID;
            a.LanguageID = LanguageID;
            a.Link = Link;
            a.MaxPocetClanku = MaxPocetClanku;
            a.MaxStariDni = MaxStariDni;
            a.Title = Title;
            a.TTL = TTL;
            a.UrlID = UrlID;
        }

        public override bool Equals(RSSChannel b) { return EqualsDataEx(b); }
        /// <summary>
        /// Checks null first, then EqualsEx, then each column; strings use EqualsNotNull and ints
        /// use ==. The first mismatch returns false.
        /// </summary>
        public override bool EqualsDataEx(RSSChannel b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (!Copyright.EqualsNotNull(b.Copyright)) return false;
            if (!Description.EqualsNotNull(b.Description)) return false;
            if (!(ID == b.ID)) return false;
            if (!(LanguageID == b.LanguageID)) return false;
            if (!Link.EqualsNotNull(b.Link)) return false;
            if (!(MaxPocetClanku == b.MaxPocetClanku)) return false;
            if (!(MaxStariDni == b.MaxStariDni)) return false;
            if (!Title.EqualsNotNull(b.Title)) return false;
            if (!(TTL == b.TTL)) return false;
            if (!(UrlID == b.UrlID)) return false;
            return true;
        }
		#endregion
	}
}
