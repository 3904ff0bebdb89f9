/*
 * Holds the customer-group record together with the WinForms grid support used to edit it. The
 * data half reads, writes, imports, copies and compares the fields, and its navigation and Kids_
 * properties load linked records from DataSource on each access. Delete first checks the
 * Kids_Customers list and refuses to remove a group that still has customers. CreateGridVewBridge
 * wires a grid bridge to loader, save, create, edit and delete callbacks. It offers the landing
 * page and the price group as combo boxes of text. The UvodniURL and CenovaSkupinaNazev properties
 * convert that text back into foreign-key IDs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using FentaNex.Data.Sql;
using FentaNex.IO;
using FentaNex.Sys;
using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using ME.WinForm;
using FentaNex.Sys.Globalization;
using FentaNex.Data;
using System.Windows.Forms;
using ME.EShop.Common;
using FentaNex.FileFormat.Html;
namespace ME.EShop.DataEx
{
	public class CustomerGroup : BaseDataObjectEx<CustomerGroup>, IShell, FentaNex.Sys.IHasChanged, IHasStoredValue<CustomerGroup>
	{
		public CustomerGroup(IDataManager dataSource) : base(dataSource) { }

        /// <summary>
        /// Neumožní smazat skupinu, pokud obsahuje alespoň jednoho uživatele.
        /// </summary>
        public override void Delete()
        {
            // Kids_Customers returns an empty array without a query when ID is not above 0, so an
            // unsaved group goes straight to DeleteRaw.
            Customer[] kids = this.Kids_Customers;
            if(kids.Length > 0)
            {
                StringBuilder text = new StringBuilder();
                text.Append("Skupinu nelze smazat, jsou v ní definováni uživatelé:\n");
                foreach(Customer customer in kids)
                {
                    text.Append(customer.AccountName);
                    text.Append("\n");
                }
                // The message lists each customer's AccountName on its own line. Nothing is
                // deleted when it is thrown.
                throw new FentaNex.Sys.ExceptionMessage(text.ToString());
            }
            DataSource.DeleteRaw(this);
        }
		// DataObjectExImplementHelper BEGIN
		public const string TABLE_NAME = "CustomerGroups";
		/// <summary>
		/// The column order here matches both SqlToTextBuilder and DATA_MEMBER_NAMES.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CenovaSkupinaZakaznikuID;ID;Nazev;Popis;SlevaProcent;UvodniUrlID";
		public const int Nazev_MaxLength = 100;
		public const int Popis_MaxLength = 500;
						
		public override string DBTableName
		{
			get { return TABLE_NAME; }
		}
		
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			CenovaSkupinaZakaznikuID = rd.GetInt32("CenovaSkupinaZakaznikuID");
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			Popis = rd.GetString("Popis");
			SlevaProcent = rd.GetDecimal("SlevaProcent");
			UvodniUrlID = rd.GetInt32("UvodniUrlID");

			ReadFromFinish();
		}

		/// <summary>
		/// Unknown names are ignored. SlevaProcent is converted with Culture.enUS here, while
		/// SetImportValue uses Culture.csCZ, whose decimal separator is a comma.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "CenovaSkupinaZakaznikuID":
					CenovaSkupinaZakaznikuID = objValue.ToIntOrDefault();
					break;
				case "ID":
					ID = objValue.ToIntOrDefault();
					break;
				case "Nazev":
					Nazev = objValue as string;
					break;
				case "Popis":
					Popis = objValue as string;
					break;
				case "SlevaProcent":
					SlevaProcent = objValue.ToDecimalOrDefault(Culture.enUS);
					break;
				case "UvodniUrlID":
					UvodniUrlID = objValue.ToIntOrDefault();
					break;
			}
		}	
	
		/// <summary>
		/// Both foreign keys go through NullifyZero, and SlevaProcent is stored as it is. ID is
		/// included only when bSaveID is set.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CenovaSkupinaZakaznikuID"] = CenovaSkupinaZakaznikuID.NullifyZero();
			dict["Nazev"] = Nazev;
			dict["Popis"] = Popis;
			dict["SlevaProcent"] = SlevaProcent;
			dict["UvodniUrlID"] = UvodniUrlID.NullifyZero();
			if(bSaveID)	dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["CenovaSkupinaZakaznikuID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddString(rd["Popis"], sb);
			Utils.AddDecimal(rd["SlevaProcent"], sb);
			Utils.AddInt(rd["UvodniUrlID"], sb);
		}
	
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "CenovaSkupinaZakaznikuID":
					CenovaSkupinaZakaznikuID = strValue.ToIntOrDefault();
					break;
				case "ID":
					ID = strValue.ToIntOrDefault();
					break;
				case "Nazev":
					Nazev = Utils.ToStringFromExport(strValue);
					break;
				case "Popis":
					Popis = Utils.ToStringFromExport(strValue);
					break;
				case "SlevaProcent":
					SlevaProcent = strValue.ToDecimalOrDefault(Culture.csCZ);
					break;
				case "UvodniUrlID":
					UvodniUrlID = strValue.ToIntOrDefault();
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[]{"CenovaSkupinaZakaznikuID", "ID", "Nazev", "Popis", "SlevaProcent", "UvodniUrlID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
				
		public virtual int CenovaSkupinaZakaznikuID { get; set; }
		protected string _strNazev;
		/// <summary>
		/// The setter enforces Nazev_MaxLength (100), and Popis below enforces 500. This also
		/// applies when values come from the database or an import.
		/// </summary>
		public virtual string Nazev
		{
			get { return _strNazev; }
			set
			{
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}
		
		protected string _strPopis;
		public virtual string Popis
		{
			get { return _strPopis; }
			set
			{
				Utils__.CheckLength(value, "Popis", Popis_MaxLength);
				_strPopis = value;
			}
		}
		public virtual decimal SlevaProcent { get; set; }
		public virtual int UvodniUrlID { get; set; }

		/// <summary>
		/// Works only if CenovaSkupinaZakaznikuID is specified.
		/// </summary>
		public virtual CenovaSkupinaZakazniku CenovaSkupinaZakazniku
		{
			// Each read runs a new SelectByID. Assigning null sets the ID to 0.
			get { return DataSource.SelectByID<CenovaSkupinaZakazniku>(CenovaSkupinaZakaznikuID); }
			set { CenovaSkupinaZakaznikuID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Works only if UvodniUrlID is specified.
		/// </summary>
		public virtual Url UvodniUrl
		{
			get { return DataSource.SelectByID<Url>(UvodniUrlID); }
			set { UvodniUrlID = value == null ? 0 : value.ID; }
		}
		
		/// <summary>
		/// Each Kids_ property queries child rows by this group's ID on every access. It returns an
		/// empty array without a query while ID is 0 or negative.
		/// </summary>
		public virtual ChranenaSekcePageCustomerGroup[] Kids_ChraneneSekcePageCustomerGroups
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<ChranenaSekcePageCustomerGroup, int>("CustomerGroupID", ID, delegate(ChranenaSekcePageCustomerGroup a) { return a.CustomerGroupID; }) : new ChranenaSekcePageCustomerGroup[0]; }
		}
		
		public virtual UrlAccessGroup[] Kids_UrlAccessGroup
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<UrlAccessGroup, int>("CustomerGroupID", ID, delegate(UrlAccessGroup a) { return a.CustomerGroupID; }) : new UrlAccessGroup[0]; }
		}
		
		public virtual CustomerAutorizacniPozadavek[] Kids_CustomerAutorizacniPozadavek
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<CustomerAutorizacniPozadavek, int>("CustomerGroupID", ID, delegate(CustomerAutorizacniPozadavek a) { return a.CustomerGroupID; }) : new CustomerAutorizacniPozadavek[0]; }
		}
		
		public virtual Customer[] Kids_Customers
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<Customer, int>("CustomerGroupID", ID, delegate(Customer a) { return a.CustomerGroupID; }) : new Customer[0]; }
		}

		public virtual NastaveniEshop[] Kids_NastaveniEshop
		{
			// Unlike the other child lists, this one matches on the DefaultCustomerGroupID column.
			get { return ID > 0 ? DataSource.SelectWhereArray<NastaveniEshop, int>("DefaultCustomerGroupID", ID, delegate(NastaveniEshop a) { return a.DefaultCustomerGroupID; }) : new NastaveniEshop[0]; }
		}
				
        /// <summary>
        /// ID is excluded, so only the data fields decide whether the group counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw
		{
			get
			{
				return
					CenovaSkupinaZakaznikuID.IsEmpty() &&
					Nazev.IsEmpty() &&
					Popis.IsEmpty() &&
					SlevaProcent.IsEmpty() &&
					UvodniUrlID.IsEmpty();
			}
		}

		public override void CopyTo(CustomerGroup a)
		{
			CopyToEx(a); // Metoda objektu definovaná v tabulce nadefinovaných pro každý objekt
			
			a.CenovaSkupinaZakaznikuID = CenovaSkupinaZakaznikuID;
			a.ID = ID;
			a.Nazev = Nazev;
			a.Popis = Popis;
			a.SlevaProcent = SlevaProcent;
			a.UvodniUrlID = UvodniUrlID;
		}

		public override bool Equals(CustomerGroup b)
		{
			return EqualsDataEx(b);
		}

		/// <summary>
		/// The check returns false on null, on a failed EqualsEx, or on the first differing field.
		/// The text fields are compared with EqualsNotNull.
		/// </summary>
		public override bool EqualsDataEx(CustomerGroup b)
		{
			if(b == null) return false;
			if(!EqualsEx(b)) return false; // Metoda objektu definovaná v tabulce nadefinovaných pro každý objekt
			
			if(CenovaSkupinaZakaznikuID != b.CenovaSkupinaZakaznikuID) return false;
			if(ID != b.ID) return false;
			if(!Nazev.EqualsNotNull(b.Nazev)) return false;
			if(!Popis.EqualsNotNull(b.Popis)) return false;
			if(SlevaProcent != b.SlevaProcent) return false;
			if(UvodniUrlID != b.UvodniUrlID) return false;
			
			return true;
		}
		// DataObjectExImplementHelper END

        /// <summary>
        /// Vytvoří objekt DataGridBridge pro tento objekt a správně zaregistruje funkce.
        /// </summary>
        public static FentaNex.Windows.Forms.DataGrid.Bridge<CustomerGroup> CreateGridVewBridge(DataGridView dataGrid, IDataManager dataSource,
                                                                         Func<IEnumerable<CustomerGroup>> fceGetData,
                                                                         Func<CustomerGroup, CustomerGroup> fceEditObject,
                                                                         Action<CustomerGroup> fceDeleteObject,
                                                                         ToolStripItem toolStripButton_Nova,
                                                                         ToolStripItem toolStripOtevrit,
                                                                         ToolStripItem toolStripButton_UlozitZmeny,
                                                                         ToolStripItem toolStripButton_Smazat)
        {
            // The title and the two texts for one or several selected rows are fixed when the
            // bridge is created.
            FentaNex.Windows.Forms.DataGrid.Bridge<CustomerGroup> bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<CustomerGroup>(dataGrid, "")
                                                          {
                                                              FceTitleText = delegate { return string.Format("Seznam zákaznických skupin"); },
                                                              Text_OznačenouStránku = "označenou zákaznickou skupinu",
                                                              Text_OznačenéStránky = "označené zákaznické skupiny"
                                                          };
            bridge.SetLoad(fceGetData);
            // Saving calls UpdateSmart on each object through the given save button.
            bridge.SetSave(a => a.UpdateSmart(), toolStripButton_UlozitZmeny);
            // Creating rows is enabled only when the "new" button is supplied. New rows are bound
            // to the same dataSource.
            if (toolStripButton_Nova != null) bridge.SetCreateRows(() => new CustomerGroup(dataSource), toolStripButton_Nova, false);
            // Editing and deleting are registered only when their delegates are non-null.
            // Otherwise the matching buttons are left unwired.
            if (fceEditObject != null) bridge.SetEditRows(fceEditObject, toolStripOtevrit);
            if (fceDeleteObject != null) bridge.SetDelete(fceDeleteObject, toolStripButton_Smazat, false);
            bridge.SetHookOnFormClosing();

            // ConvInit.Init runs before the lookup lists below are loaded.
            ConvInit.Init(dataSource);

            Url[] arrUrl = dataSource.SelectAll<Url>().ToArray();
            // The URL choices are every Url's URL text. No blank entry is added; the column's "--
            // nenastaveno --" text is passed separately.
            string[] arrUrlStr = arrUrl.Select(a => a.URL).ToArray();

            CenovaSkupinaZakazniku[] arrCenovaSkupinaZakazniku = dataSource.SelectAll<CenovaSkupinaZakazniku>().ToArray();
            // A leading "" is put before the price group names, so the combo box can also show a
            // group with no price group.
            string[] arrCenovaSkupinaZakaznikuStr = new[] { "" }.Concat(arrCenovaSkupinaZakazniku.Select(a => a.Nazev)).ToArray();
            bridge.AddStringColumn("Název", a => a.Nazev, (a, val) => a.Nazev = val, true, 150);
            bridge.AddStringColumn("Popis", a => a.Popis, (a, val) => a.Popis = val, 150);
            // The cell reads and writes the URL text through UvodniURL, which turns the text back
            // into UvodniUrlID.
            bridge.AddComboStringColumn("Stránka po přihlášení", a => a.UvodniURL, (a, val) => a.UvodniURL = val, arrUrlStr,
                                        120, "-- nenastaveno --");
            // The choice goes through CenovaSkupinaNazev, which looks the group up by name.
            bridge.AddComboStringColumn("Cenová skupina", a => a.CenovaSkupinaNazev, (a, val) => a.CenovaSkupinaNazev = val,
                                        arrCenovaSkupinaZakaznikuStr, 120);
            // The setter is null, so the ID column is read-only.
            bridge.AddIntColumn("ID", a => a.ID, null, 90);

            return bridge;
        }

        /// <summary>
        /// Returns the first group whose Nazev matches, even if several share the name.
        /// </summary>
        public static CustomerGroup GetByNazev(string strNazev, IDataManager dataSource)
        {
            return dataSource.SelectWhereFirst<CustomerGroup, string>("Nazev", strNazev, delegate(CustomerGroup a) { return a.Nazev; });
        }

        /// <summary>
        /// The getter loads the Url record and returns null when there is no match. The setter
        /// stores whatever Url.FindByURL returns, and a null result leaves UvodniUrlID at 0.
        /// </summary>
        public string UvodniURL
        {
            get
            {
                Url uvodniUrl = this.UvodniUrl;
                return uvodniUrl == null ? null : uvodniUrl.URL;
            }
            set
            {
                this.UvodniUrl = Url.FindByURL(value, DataSource);
            }
        }

        /// <summary>
        /// The getter reads CenovaSkupinaZakazniku twice, and each read runs its own SelectByID.
        /// The setter goes through FindByNazev, so a name with no match gives an ID of 0.
        /// </summary>
        public string CenovaSkupinaNazev
        {
            get { return this.CenovaSkupinaZakazniku == null ? null : this.CenovaSkupinaZakazniku.Nazev; }
            set { this.CenovaSkupinaZakazniku = CenovaSkupinaZakazniku.FindByNazev(value, DataSource); }
        }

        /// <summary>
        /// The row index is saved before the columns are rebuilt in design mode and the data is
        /// reloaded, then restored once the data is back.
        /// </summary>
        public static void FillDataGridView(ME.DataGridEx.DataGridView dataGrid, CustomerGroup[] arrData)
        {
            dataGrid.StoreRowIndex();
            dataGrid.EnterDesignMode();
            dataGrid.AddTextColumn("Nazev", "Název", 150, false, false);
            dataGrid.AddObjectColumn(typeof(CustomerGroup));
            dataGrid.FinishDesignMode();
            dataGrid.AddDataArray(arrData);
            dataGrid.RestoreRowIndex();
        }

        /// <summary>
        /// A new formatter with the single Název column is built on every read.
        /// </summary>
        public static ME.DataGridEx.GridFormatter GridFormat
        {
            get
            {
                ME.DataGridEx.GridFormatter tagFormatter = new ME.DataGridEx.GridFormatter();
                tagFormatter.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
                return tagFormatter;
            }
        }
	}
}
