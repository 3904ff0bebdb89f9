/*
 * Maps rows of the RestauraceMenu table to menu objects that belong to a RestauraceJidelniListek
 * through JidelniListekID and carry a CenaID price key and a Poradi. Dishes are attached through
 * RestauraceMenuJidlo link rows. Kids_RestauraceMenuJidla fetches the links whose MenuID is this
 * ID, RMJbyPoradi arranges them by Poradi, Jidla resolves each link to its dish in that order, and
 * Add creates a new link. CenaSDPH reads the price through the Cena lookup.
 */
using System.Collections;
using ME.DataGridEx;
using System.Collections.Generic;
using ME.EShop.Common;
using ME.EShop.Data;
using System.Windows.Forms;
using FentaNex.Web;
using FentaNex.Sys;
using ME.Ut;
using FentaNex.Text;
using FentaNex;
using Alvivel.Interfaces.Cms;
using System.Linq;
using FentaNex.IO;
using FentaNex.Data.Sql;
using System.Data.SqlClient;


namespace ME.EShop.DataEx
{
    public class RestauraceMenu : BaseDataObjectEx<RestauraceMenu>
    {
        public static string[] DATA_MEMBER_NAMES = new string[] { "CenaID", "ID", "JidelniListekID", "Nazev", "Poradi" };

        public const string TABLE_NAME = "RestauraceMenu";
		/// <summary>
		/// The order must match the Add calls in SqlToTextBuilder.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CenaID;ID;JidelniListekID;Nazev;Poradi";
        
        #region Constants for .NET property MaxLength
		
		/// <summary>
		/// Max length for .NET property Nazev (database field 'Nazev').
		/// </summary>
		public const int Nazev_MaxLength = 150;
        #endregion
	
        public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{

			CenaID = rd.GetInt32("CenaID");
			ID = rd.GetInt32("ID");
			JidelniListekID = rd.GetInt32("JidelniListekID");
			Nazev = rd.GetString("Nazev");
			Poradi = rd.GetInt32("Poradi");
			ReadFromFinish();
		}

        public override void SetValue(string strName, object objValue)
        {

            switch (strName)
            {
                case "CenaID": CenaID = objValue.ToIntOrDefault(); return;
                case "ID": ID = objValue.ToIntOrDefault(); return;
                case "JidelniListekID": JidelniListekID = objValue.ToIntOrDefault(); return;
                case "Nazev": Nazev = objValue as string; return;
                case "Poradi": Poradi = objValue.ToIntOrDefault(); return;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // The foreign keys go through NullifyZero, but Poradi is stored as it is.
            dict["CenaID"] = CenaID.NullifyZero();
            dict["JidelniListekID"] = JidelniListekID.NullifyZero();
            dict["Nazev"] = Nazev;
            dict["Poradi"] = Poradi;
            if (bSaveID) dict["ID"] = ID;

		}

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["CenaID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["JidelniListekID"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddInt(rd["Poradi"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {

            switch (strName)
            {
                case "CenaID": CenaID = strValue.ToIntOrDefault(); return;
                case "ID": ID = strValue.ToIntOrDefault(); return;
                case "JidelniListekID": JidelniListekID = strValue.ToIntOrDefault(); return;
                case "Nazev": Nazev = Utils.ToStringFromExport(strValue); return;
                case "Poradi": Poradi = strValue.ToIntOrDefault(); return;
            }
        }


       public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

       #region .NET Properties
       
		public virtual int CenaID { get; set; }
		public virtual int JidelniListekID { get; set; }
       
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
				// Nazev is checked against Nazev_MaxLength (150) before the store.
				Utils__.CheckLength(value, "Nazev", RestauraceMenu.Nazev_MaxLength);
				_strNazev = value;
			}
		}

		public virtual int Poradi { get; set; }

		public virtual Cena Cena
		{
			// Both navigation getters look up by ID on every read. Their setters store the
			// target's ID, or 0 for null.
			get { return DataSource.SelectByID<Cena>(CenaID); }
			set{ CenaID = (value == null) ? 0 : value.ID;}
		}

		public virtual RestauraceJidelniListek JidelniListek
		{
			get { return DataSource.SelectByID<RestauraceJidelniListek>(JidelniListekID); }
			set{ JidelniListekID = (value == null) ? 0 : value.ID;}
		}

				
		
		public virtual RestauraceMenuJidlo[] Kids_RestauraceMenuJidla
		{
			// Without a positive ID no query runs and the result is empty.
			get { return ID > 0 ? DataSource.SelectWhereArray<RestauraceMenuJidlo, int>("MenuID", ID, a => a.MenuID) : new RestauraceMenuJidlo[0]; }
		}

        #endregion
	
	    protected override bool IsEmptyRaw {
            get { 
                // ID is not part of the check.
                return CenaID.IsEmpty() && JidelniListekID.IsEmpty() && Nazev.IsEmpty() && Poradi.IsEmpty()
;
             }
        }

	    public override void CopyTo(RestauraceMenu a)
	    {
	        CopyToEx(a);
	   
			a.CenaID = CenaID;
			a.ID = ID;
			a.JidelniListekID = JidelniListekID;
			a.Nazev = Nazev;
			a.Poradi = Poradi;
	    }

        public override bool Equals(RestauraceMenu b)
        {
            return EqualsDataEx(b);
        }

		public override bool EqualsDataEx(RestauraceMenu b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;

			if (!(CenaID == b.CenaID)) return false;
			if (!(ID == b.ID)) return false;
			if (!(JidelniListekID == b.JidelniListekID)) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			if (!(Poradi == b.Poradi)) return false;
			return true;
		}
        

		public decimal CenaSDPH(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			// The price is read once into a local, so the lookup runs a single time. If no Cena is
			// found, the price is 0 for every currency and group.
			Cena cena = this.Cena;
			if (cena != null) return cena.GetCenaSDPH(currency, skupina);
			return 0;
		}

		public RestauraceJidlo[] Jidla
		{
			get
			{
				ArrayList al = new ArrayList();
				// Walks the links in RMJbyPoradi order and resolves each one with its own Jidlo
				// lookup.
				foreach (RestauraceMenuJidlo mj in RMJbyPoradi)
				{
					al.Add(mj.Jidlo);
				}
				return (RestauraceJidlo[])al.ToArray(typeof(RestauraceJidlo));
			}
		}

		public RestauraceMenuJidlo[] RMJbyPoradi
		{
			get
			{
                SortedMultiList binList = new SortedMultiList();
				foreach (RestauraceMenuJidlo mj in Kids_RestauraceMenuJidla)
				{
                    // Each link is added with its Poradi as the key, and the array handed back
                    // follows that list's ordering.
                    binList.Add(mj.Poradi, mj);
				}

				// "as" yields null instead of throwing if the array is not a
				// RestauraceMenuJidlo[].
				return binList.ToArray(typeof(RestauraceMenuJidlo)) as RestauraceMenuJidlo[];
			}
		}

        public static GridFormatter GridFormat
        {
            get
            {
                GridFormatter formatter = new GridFormatter();
                // Both columns carry the header Název. The first shows the menu's own Nazev, the
                // second the name of its JidelniListek.
                formatter.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), Nazev_MaxLength);
                formatter.AddColumnFormatter("JidelniListek.Nazev", "Název", typeof(DataGridTextBoxColumn), Nazev_MaxLength);
                return formatter;
            }
        }
        #region Constructors

        public RestauraceMenu(Common.IDataManager dataSource) : base(dataSource){}

        #endregion

        /// <summary>
        /// Creates a link between this menu and the dish and saves it through UpdateSmart. The
        /// link's Poradi is not set here. If this menu has ID 0, the link's MenuID is 0, which
        /// SaveToDict passes through NullifyZero.
        /// </summary>
        public void Add(RestauraceJidlo jidlo)
        {
            RestauraceMenuJidlo a = new RestauraceMenuJidlo(DataSource);
            // jidlo must not be null, because jidlo.ID is read.
            a.JidloID = jidlo.ID;
            a.MenuID = ID;
            a.UpdateSmart();
        }
    }
}
