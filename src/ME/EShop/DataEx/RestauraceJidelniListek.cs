/*
 * Maps rows of the RestauraceJidelniListky table to objects with an ID and a length-checked Nazev,
 * using the same read, set-by-name, dictionary and text-export members as the other data objects
 * here. Kids_RestauraceMenu, also exposed as Menu, fetches the RestauraceMenu rows whose
 * JidelniListekID equals this ID. GridFormat describes a one-column grid.
 */
using System.Collections;
using System.Collections.Generic;
using ME.EShop.Common;
using ME.EShop.Data;
using FentaNex.Web;
using FentaNex.Sys;
using ME.Ut;
using FentaNex.Text;
using FentaNex;
using FentaNex.IO;
using FentaNex.Data.Sql;
using System.Data.SqlClient;
using ME.DataGridEx;
using System.Windows.Forms;

namespace ME.EShop.DataEx
{
    public class RestauraceJidelniListek : BaseDataObjectEx<RestauraceJidelniListek>
    {
        public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev" };

        public const string TABLE_NAME = "RestauraceJidelniListky";
		/// <summary>
		/// The order must match the Add calls in SqlToTextBuilder: ID, then Nazev.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;Nazev";
        
        #region Constants for .NET property MaxLength
		
		/// <summary>
		/// Max length for .NET property Nazev (database field 'Nazev').
		/// </summary>
		public const int Nazev_MaxLength = 250;
        #endregion
	
        public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{

			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			ReadFromFinish();
		}

        public override void SetValue(string strName, object objValue)
        {

            switch (strName)
            {
                case "ID": ID = objValue.ToIntOrDefault(); return;
                case "Nazev": Nazev = objValue as string; return;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Nazev"] = Nazev;
            if (bSaveID) dict["ID"] = ID;

		}

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {

            switch (strName)
            {
                case "ID": ID = strValue.ToIntOrDefault(); return;
                case "Nazev": Nazev = Utils.ToStringFromExport(strValue); return;
            }
        }


       public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

       #region .NET Properties
       
       /// <summary>
       /// Assigning this field directly skips the length check that the Nazev setter makes.
       /// </summary>
       protected string _strNazev;
		
		/// <summary>
		/// Maximum length is Max. Length = 250
		/// 
		/// This property corresponds to Nazev field in database.
		/// 
		/// </summary>
		public virtual string Nazev
		{
			get { return _strNazev; }
			set
			{ 
				// The check against Nazev_MaxLength (250) runs before the store. ReadFrom,
				// SetValue, SetImportValue and CopyTo all assign through this setter.
				Utils__.CheckLength(value, "Nazev", RestauraceJidelniListek.Nazev_MaxLength);
				_strNazev = value;
			}
		}

		public override string NazevDoComba => Nazev;

		public virtual RestauraceMenu[] Kids_RestauraceMenu
		{
			// An object whose ID is 0 or below gets an empty array and no query runs. Otherwise
			// every read calls the data source again.
			get { return ID > 0 ? DataSource.SelectWhereArray<RestauraceMenu, int>("JidelniListekID", ID, a => a.JidelniListekID) : new RestauraceMenu[0]; }
		}

        #endregion
	
	    protected override bool IsEmptyRaw {
            get { 
                // Only Nazev is checked, so a set ID does not make the object non-empty.
                return Nazev.IsEmpty()
;
             }
        }

	    public override void CopyTo(RestauraceJidelniListek a)
	    {
	        CopyToEx(a);
	   
			a.ID = ID;
			a.Nazev = Nazev;
	    }

        public override bool Equals(RestauraceJidelniListek b)
        {
            return EqualsDataEx(b);
        }

		public override bool EqualsDataEx(RestauraceJidelniListek b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;

			if (!(ID == b.ID)) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			return true;
		}
        

		public RestauraceMenu[] Menu
		{
			get
			{
                // Returns the same result as Kids_RestauraceMenu, with a fresh data-source call on
                // each read.
                return Kids_RestauraceMenu;
			}
		} 

        public static GridFormatter GridFormat
        {
            get
            {
                // A new formatter is built on each read, with Nazev as its only column, 150 wide.
                GridFormatter formatter = new GridFormatter();
                formatter.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
                return formatter;
            }
        }

        #region Constructors

        public RestauraceJidelniListek(Common.IDataManager dataSource) : base(dataSource){}

        #endregion

    }
}
