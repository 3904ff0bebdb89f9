/*
 * A link row of the RestauraceMenuJidla table that ties one RestauraceJidlo (JidloID) to one
 * RestauraceMenu (MenuID), with a Poradi position. RestauraceMenu finds its links by MenuID and
 * arranges them by Poradi, RestauraceJidlo finds them by JidloID, and RestauraceMenu.Add creates
 * new ones. The read, set-by-name, dictionary and text-export members follow the same pattern as
 * the other data objects here, and all four columns are integers.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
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


namespace ME.EShop.DataEx
{
    public class RestauraceMenuJidlo : BaseDataObjectEx<RestauraceMenuJidlo>
    {
        public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "JidloID", "MenuID", "Poradi" };

        public const string TABLE_NAME = "RestauraceMenuJidla";
		/// <summary>
		/// The order must match the Add calls in SqlToTextBuilder: ID, JidloID, MenuID, Poradi.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;JidloID;MenuID;Poradi";
        
	
        public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{

			ID = rd.GetInt32("ID");
			JidloID = rd.GetInt32("JidloID");
			MenuID = rd.GetInt32("MenuID");
			Poradi = rd.GetInt32("Poradi");
			ReadFromFinish();
		}

        public override void SetValue(string strName, object objValue)
        {

            switch (strName)
            {
                // Every column here is an integer, so each name goes through ToIntOrDefault.
                // Unknown names are ignored.
                case "ID": ID = objValue.ToIntOrDefault(); return;
                case "JidloID": JidloID = objValue.ToIntOrDefault(); return;
                case "MenuID": MenuID = objValue.ToIntOrDefault(); return;
                case "Poradi": Poradi = objValue.ToIntOrDefault(); return;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Both keys pass through NullifyZero, but Poradi is written as it is.
            dict["JidloID"] = JidloID.NullifyZero();
            dict["MenuID"] = MenuID.NullifyZero();
            dict["Poradi"] = Poradi;
            // ID goes into the dictionary only when bSaveID is set.
            if (bSaveID) dict["ID"] = ID;

		}

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["JidloID"], sb);
            Utils.AddInt(rd["MenuID"], sb);
            Utils.AddInt(rd["Poradi"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {

            switch (strName)
            {
                case "ID": ID = strValue.ToIntOrDefault(); return;
                case "JidloID": JidloID = strValue.ToIntOrDefault(); return;
                case "MenuID": MenuID = strValue.ToIntOrDefault(); return;
                case "Poradi": Poradi = strValue.ToIntOrDefault(); return;
            }
        }


       public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

       #region .NET Properties
       
		public virtual int JidloID { get; set; }
		public virtual int MenuID { get; set; }
		public virtual int Poradi { get; set; }

		public virtual RestauraceJidlo Jidlo
		{
			// The dish is looked up by JidloID on each read; setting null stores 0.
			get { return DataSource.SelectByID<RestauraceJidlo>(JidloID); }
			set{ JidloID = (value == null) ? 0 : value.ID;}
		}
		
		public virtual RestauraceMenu Menu
		{
			// Same pattern as Jidlo, keyed by MenuID.
			get { return DataSource.SelectByID<RestauraceMenu>(MenuID); }
			set{ MenuID = (value == null) ? 0 : value.ID;}
		}

				
		
        #endregion
	
	    protected override bool IsEmptyRaw {
            get { 
                // ID is not part of the check.
                return JidloID.IsEmpty() && MenuID.IsEmpty() && Poradi.IsEmpty()
;
             }
        }

	    public override void CopyTo(RestauraceMenuJidlo a)
	    {
	        CopyToEx(a);
	   
			a.ID = ID;
			a.JidloID = JidloID;
			a.MenuID = MenuID;
			a.Poradi = Poradi;
	    }

        public override bool Equals(RestauraceMenuJidlo b)
        {
            return EqualsDataEx(b);
        }

		public override bool EqualsDataEx(RestauraceMenuJidlo b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;

			// After the base comparison, all four columns, ID included, must be equal.
			if (!(ID == b.ID)) return false;
			if (!(JidloID == b.JidloID)) return false;
			if (!(MenuID == b.MenuID)) return false;
			if (!(Poradi == b.Poradi)) return false;
			return true;
		}
        
        public static GridFormatter GridFormat
        {
            get
            {
                // Returns a formatter with no columns added.
                return new GridFormatter();
            }
        }
        #region Constructors

        public RestauraceMenuJidlo(Common.IDataManager dataSource) : base(dataSource){}

        #endregion

    }
}
