/*
 * Maps rows of the RestauraceJidla table to dish objects with a length-checked Nazev and Popis and
 * two foreign keys, CenaID and TypJidlaID. Navigation properties turn those keys into Cena and
 * RestauraceTypJidla objects by calling the data source on each read. Kids_RestauraceMenuJidla
 * lists the link rows whose JidloID is this dish's ID. FindByNazev and Check reject a second dish
 * with the same name, GetRMJ finds this dish's link row in a given menu, and FillDataGridView and
 * GridFormat set up grid display.
 */
using System.Collections;
using System.Collections.Generic;
using ME.EShop.Common;
using ME.EShop.Data;
using System.Windows.Forms;
using FentaNex.Web;
using FentaNex.Sys;
using ME.Ut;
using FentaNex.Text;
using FentaNex;
using System.Linq;
using FentaNex.IO;
using FentaNex.Data.Sql;
using ME.DataGridEx;
using System.Data.SqlClient;

namespace ME.EShop.DataEx
{
    public class RestauraceJidlo : BaseDataObjectEx<RestauraceJidlo>
    {
        public static string[] DATA_MEMBER_NAMES = new string[] { "CenaID", "ID", "Nazev", "Popis", "TypJidlaID" };

        public const string TABLE_NAME = "RestauraceJidla";
		/// <summary>
		/// The order must match the Add calls in SqlToTextBuilder.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CenaID;ID;Nazev;Popis;TypJidlaID";
        
        #region Constants for .NET property MaxLength
		
		/// <summary>
		/// Max length for .NET property Nazev (database field 'Nazev').
		/// </summary>
		public const int Nazev_MaxLength = 150;
		
		/// <summary>
		/// Max length for .NET property Popis (database field 'Popis').
		/// </summary>
		public const int Popis_MaxLength = 500;
        #endregion
	
        public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{

			CenaID = rd.GetInt32("CenaID");
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			Popis = rd.GetString("Popis");
			TypJidlaID = rd.GetInt32("TypJidlaID");
			ReadFromFinish();
		}

        public override void SetValue(string strName, object objValue)
        {

            switch (strName)
            {
                case "CenaID": CenaID = objValue.ToIntOrDefault(); return;
                case "ID": ID = objValue.ToIntOrDefault(); return;
                case "Nazev": Nazev = objValue as string; return;
                case "Popis": Popis = objValue as string; return;
                case "TypJidlaID": TypJidlaID = objValue.ToIntOrDefault(); return;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // The foreign keys CenaID and TypJidlaID pass through NullifyZero, while Nazev and
            // Popis are stored as they are.
            dict["CenaID"] = CenaID.NullifyZero();
            dict["Nazev"] = Nazev;
            dict["Popis"] = Popis;
            dict["TypJidlaID"] = TypJidlaID.NullifyZero();
            if (bSaveID) dict["ID"] = ID;

		}

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["CenaID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddString(rd["Popis"], sb);
            Utils.AddInt(rd["TypJidlaID"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {

            switch (strName)
            {
                case "CenaID": CenaID = strValue.ToIntOrDefault(); return;
                case "ID": ID = strValue.ToIntOrDefault(); return;
                case "Nazev": Nazev = Utils.ToStringFromExport(strValue); return;
                case "Popis": Popis = Utils.ToStringFromExport(strValue); return;
                case "TypJidlaID": TypJidlaID = strValue.ToIntOrDefault(); return;
            }
        }


       public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

       #region .NET Properties
       
		public virtual int CenaID { get; set; }
       
       protected string _strNazev;
		
		/// <summary>
		/// Maximum length is Max. Length = 150
		/// 
		/// This property corresponds to Nazev field in database.
		/// 
		/// </summary>
		public virtual string Nazev
		{
			get { return _strNazev; }
			set
			{ 
				// Nazev_MaxLength (150) is checked before the store; assigning _strNazev directly
				// skips the check.
				Utils__.CheckLength(value, "Nazev", RestauraceJidlo.Nazev_MaxLength);
				_strNazev = value;
			}
		}

       
       protected string _strPopis;
		
		/// <summary>
		/// Maximum length is Max. Length = 500
		/// 
		/// This property corresponds to Popis field in database.
		/// 
		/// </summary>
		public virtual string Popis
		{
			get { return _strPopis; }
			set
			{ 
				// Same pattern as Nazev, with Popis_MaxLength (500).
				Utils__.CheckLength(value, "Popis", RestauraceJidlo.Popis_MaxLength);
				_strPopis = value;
			}
		}

		public virtual int TypJidlaID { get; set; }

		public virtual RestauraceTypJidla TypJidla
		{
			// The type is looked up by TypJidlaID on every read. The setter keeps only the ID and
			// stores 0 for null.
			get { return DataSource.SelectByID<RestauraceTypJidla>(TypJidlaID); }
			set{ TypJidlaID = (value == null) ? 0 : value.ID;}
		}
		
		public virtual Cena Cena
		{
			// Same pattern as TypJidla, keyed by CenaID.
			get { return DataSource.SelectByID<Cena>(CenaID); }
			set{ CenaID = (value == null) ? 0 : value.ID;}
		}

				
		
		public virtual RestauraceMenuJidlo[] Kids_RestauraceMenuJidla
		{
			// An ID of 0 or below returns an empty array without a query, so an unsaved dish has
			// no links.
			get { return ID > 0 ? DataSource.SelectWhereArray<RestauraceMenuJidlo, int>("JidloID", ID, a => a.JidloID) : new RestauraceMenuJidlo[0]; }
		}

        #endregion
	
	    protected override bool IsEmptyRaw {
            get { 
                // ID is not part of the check.
                return CenaID.IsEmpty() && Nazev.IsEmpty() && Popis.IsEmpty() && TypJidlaID.IsEmpty()
;
             }
        }

	    public override void CopyTo(RestauraceJidlo a)
	    {
	        CopyToEx(a);
	   
			a.CenaID = CenaID;
			a.ID = ID;
			a.Nazev = Nazev;
			a.Popis = Popis;
			a.TypJidlaID = TypJidlaID;
	    }

        public override bool Equals(RestauraceJidlo b)
        {
            return EqualsDataEx(b);
        }

		public override bool EqualsDataEx(RestauraceJidlo b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;

			if (!(CenaID == b.CenaID)) return false;
			if (!(ID == b.ID)) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			if (!Popis.EqualsNotNull(b.Popis)) return false;
			if (!(TypJidlaID == b.TypJidlaID)) return false;
			return true;
		}
        
        public static RestauraceJidlo[] FindByNazev(string strNazev, Common.IDataManager dataSource)
        {
            // Matches rows on Nazev through SelectWhereArray. Check relies on this to find name
            // clashes.
            return dataSource.SelectWhereArray<RestauraceJidlo, string>("Nazev", strNazev, a => a.Nazev);
        }

        public static void FillDataGridView(ME.DataGridEx.DataGridView dataGrid, RestauraceJidlo[] arrData)
        {
            // Columns must be declared between EnterDesignMode and FinishDesignMode, before any
            // AddRow call.
            dataGrid.EnterDesignMode();

            dataGrid.AddTextColumn("Nazev", "Název", 200, true, false);
            dataGrid.AddTextColumn("TypJidla.Nazev", "Typ jídla", 120, false, true);

            // This third column holds the dish object itself. It matches the third element of
            // every row passed to AddRow below.
            dataGrid.AddObjectColumn(typeof(RestauraceJidlo));

            dataGrid.FinishDesignMode();

            foreach (RestauraceJidlo a in arrData)
            {
                // a.TypJidla is null when the dish has no type or its type does not exist; the
                // type cell is then left empty.
                RestauraceTypJidla typ = a.TypJidla;
                dataGrid.AddRow(new object[] { a.Nazev, typ != null ? typ.Nazev : null, a });
            }
        }

        public static GridFormatter GridFormat
        {
            get
            {
                GridFormatter formatter = new GridFormatter();
                // Every column gets Nazev_MaxLength (150) as its width argument, including Popis
                // and the price column.
                formatter.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), Nazev_MaxLength);
                formatter.AddColumnFormatter("TypJidla.Nazev", "Typ jídla", typeof(DataGridTextBoxColumn), Nazev_MaxLength);
                formatter.AddColumnFormatter("Popis", "Popis", typeof(DataGridTextBoxColumn), Nazev_MaxLength);
                formatter.AddColumnFormatter("Cena.CenaSDPHActive", "Cena s DPH", typeof(DataGridTextBoxColumn), Nazev_MaxLength);
                return formatter;
            }
        }
        #region Constructors

        public RestauraceJidlo(Common.IDataManager dataSource) : base(dataSource){}

        #endregion

        /// <summary>
        /// Throws ExceptionMessage when another dish already has this Nazev. A saved dish with ID 7
        /// whose only match has ID 7 has found itself, so it returns. It throws in three cases: two
        /// or more matches, any match for an unsaved dish with ID 0, or one match with a different
        /// ID.
        /// </summary>
        public void Check()
        {
            RestauraceJidlo[] jidla = FindByNazev(Nazev, DataSource);
            if (jidla.Length == 0) return;
            if (ID != 0 && jidla.Length <= 1)
            {
                if (jidla[0].ID == ID) return;
            }
            if (jidla.Length != 0) throw new ExceptionMessage("Jídlo téhož názvu již existuje: " + Nazev);
        }
        public RestauraceMenuJidlo GetRMJ(RestauraceMenu menu)
        {
            // Loads all link rows of the menu by MenuID, then returns the first one whose JidloID
            // equals this ID, or null if none does. menu must not be null, because menu.ID is read
            // first.
            return DataSource.SelectWhere<RestauraceMenuJidlo, int>("MenuID", menu.ID, a => a.MenuID).FirstOrDefault(a => a.JidloID == ID);
        }
    }
}
