using ME.DataGridEx;
using ME.Ut;
using ME.EShop.Common;
using System.Collections.Generic;
using System.Data.SqlClient;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Sys.Globalization;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Represents a business object for the table ObjednavkyExPolozky.
	/// </summary>
	public class ObjednavkaExPolozka : BaseDataObjectEx<ObjednavkaExPolozka>
	{
		#region --- Const

		/// <summary>
		/// Represents the name of the corresponding table in the database.
		/// </summary>
		public const string TABLE_NAME = "ObjednavkyExPolozky";

		/// <summary>
		/// Represents the name and the order of members for the method SqlToTextBuilder.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CopyCentrumProjektID;DatovySouborID;ID;JednotkovaCenaNakupID;JednotkovaCenaProdejID;Nazev;ObjednavkaID;Pocet;TypPolozkyID";

		/// <summary>
		/// Max length of the member Nazev which this string helps to save.
		/// </summary>
		public const int Nazev_MaxLength = 350;

		#endregion

		#region --- Members

		protected string _strNazev;

		#endregion

		#region --- BaseDataObject (TABLE_NAME, ReadFrom, SetValue, SaveToDict, SqlToTextBuilder, SetImportValue)

		/// <summary>
		/// Name of the corresponding table in the database.
		/// </summary>
		public override string DBTableName
		{
			get { return TABLE_NAME; }
		}

		/// <summary>
		/// Reads all of the data from the specified SqlDataReader.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			// Reads every column by name, so the order here does not matter; ReadFromFinish runs
			// last, after all members are set.
			CopyCentrumProjektID = rd.GetInt32("CopyCentrumProjektID");
			DatovySouborID = rd.GetInt32("DatovySouborID");
			ID = rd.GetInt32("ID");
			JednotkovaCenaNakupID = rd.GetInt32("JednotkovaCenaNakupID");
			JednotkovaCenaProdejID = rd.GetInt32("JednotkovaCenaProdejID");
			Nazev = rd.GetString("Nazev");
			ObjednavkaID = rd.GetInt32("ObjednavkaID");
			Pocet = rd.GetDecimal("Pocet");
			TypPolozkyID = rd.GetInt32("TypPolozkyID");
			ReadFromFinish();
		}

		/// <summary>
		/// Sets the specified value to the specified member.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "CopyCentrumProjektID": CopyCentrumProjektID = objValue.ToIntOrDefault(0); break;
				case "DatovySouborID": DatovySouborID = objValue.ToIntOrDefault(0); break;
				case "ID": ID = objValue.ToIntOrDefault(0); break;
				case "JednotkovaCenaNakupID": JednotkovaCenaNakupID = objValue.ToIntOrDefault(0); break;
				case "JednotkovaCenaProdejID": JednotkovaCenaProdejID = objValue.ToIntOrDefault(0); break;
				case "Nazev": Nazev = objValue as string; break;
				case "ObjednavkaID": ObjednavkaID = objValue.ToIntOrDefault(0); break;
				// Values passed in as strings parse with en-US rules, so "1.5" gives 1.5; a value
				// that cannot be converted becomes 0.
				case "Pocet": Pocet = objValue.ToDecimalOrDefault(Culture.enUS, 0m); break;
				case "TypPolozkyID": TypPolozkyID = objValue.ToIntOrDefault(0); break;
			}
		}

		/// <summary>
		/// Saves all of the data to the specified dictionary.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CopyCentrumProjektID"] = CopyCentrumProjektID;
			// A zero foreign key is written as null, so an unset link is stored as NULL and not as
			// a reference to row 0. CopyCentrumProjektID above is not nullified, so it stores 0 as
			// is.
			dict["DatovySouborID"] = DatovySouborID.NullifyZero();
			dict["JednotkovaCenaNakupID"] = JednotkovaCenaNakupID.NullifyZero();
			dict["JednotkovaCenaProdejID"] = JednotkovaCenaProdejID.NullifyZero();
			dict["Nazev"] = Nazev;
			dict["ObjednavkaID"] = ObjednavkaID.NullifyZero();
			dict["Pocet"] = Pocet;
			dict["TypPolozkyID"] = TypPolozkyID.NullifyZero();
			// ID is written only when the caller asks for it, so a save without it does not set
			// the identity column.
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Used for automatic SQL query generation of all the data in the table.
		/// Sets the columns to be possibly used during the query inside the method and the order of the respective columns should match with the order in <see cref="SqlToTextBuilderHeader"/> string.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			// The order of these calls must match SqlToTextBuilderHeader field for field; adding a
			// column means changing both in the same order.
			Utils.AddInt(rd["CopyCentrumProjektID"], sb);
			Utils.AddInt(rd["DatovySouborID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["JednotkovaCenaNakupID"], sb);
			Utils.AddInt(rd["JednotkovaCenaProdejID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddInt(rd["ObjednavkaID"], sb);
			Utils.AddDecimal(rd["Pocet"], sb);
			Utils.AddInt(rd["TypPolozkyID"], sb);
		}

		/// <summary>
		/// Set the corresponding import values.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "CopyCentrumProjektID": CopyCentrumProjektID = strValue.ToIntOrDefault(0); break;
				case "DatovySouborID": DatovySouborID = strValue.ToIntOrDefault(0); break;
				case "ID": ID = strValue.ToIntOrDefault(0); break;
				case "JednotkovaCenaNakupID": JednotkovaCenaNakupID = strValue.ToIntOrDefault(0); break;
				case "JednotkovaCenaProdejID": JednotkovaCenaProdejID = strValue.ToIntOrDefault(0); break;
				case "Nazev": Nazev = strValue.ToStringFromExport(); break;
				case "ObjednavkaID": ObjednavkaID = strValue.ToIntOrDefault(0); break;
				// Imported quantities parse with cs-CZ rules ("1,5"), unlike SetValue, which uses
				// en-US; the two paths do not share one format.
				case "Pocet": Pocet = strValue.ToDecimalOrDefault(Culture.csCZ, 0m); break;
				case "TypPolozkyID": TypPolozkyID = strValue.ToIntOrDefault(0); break;
			}
		}

		#endregion
		#region --- IDatabaseTable (DataMemberNames)

		/// <summary>
		/// The names of all of the column members in database.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] { "CopyCentrumProjektID", "DatovySouborID", "ID", "JednotkovaCenaNakupID", "JednotkovaCenaProdejID", "Nazev", "ObjednavkaID", "Pocet", "TypPolozkyID" };

		/// <summary>
		/// The names of all of the column members in database.
		/// <para>Use the <see cref="BaseDataObject.GetValueAsString(string)" /> function to access the corresponding columns by name.</para>
		/// </summary>
		public override string[] DataMemberNames
		{
			get { return DATA_MEMBER_NAMES; }
		}

		#endregion

		#region --- Data Properties

		public virtual int CopyCentrumProjektID { get; set; }

		public virtual int DatovySouborID { get; set; }

		public virtual int JednotkovaCenaNakupID { get; set; }

		public virtual int JednotkovaCenaProdejID { get; set; }

		public virtual string Nazev
		{
			get { return _strNazev; }
			set
			{
				// CheckLength runs before the field is assigned, so a value longer than 350
				// characters does not replace the stored name.
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}

		public virtual int ObjednavkaID { get; set; }

		public virtual decimal Pocet { get; set; }

		public virtual int TypPolozkyID { get; set; }

		#endregion
		#region --- Read-only Properties

		public virtual DatovySoubor DatovySoubor
		{
			// Each get runs a lookup by ID through DataSource; read it once into a local when it
			// is needed repeatedly.
			get { return DataSource.SelectByID<DatovySoubor>(DatovySouborID); }
			// Assigning null clears the link by setting the ID to 0, which SaveToDict then stores
			// as NULL.
			set { DatovySouborID = (value == null) ? 0 : value.ID; }
		}

		public virtual Cena JednotkovaCenaNakup
		{
			get { return DataSource.SelectByID<Cena>(JednotkovaCenaNakupID); }
			set { JednotkovaCenaNakupID = (value == null) ? 0 : value.ID; }
		}

		public virtual Cena JednotkovaCenaProdej
		{
			get { return DataSource.SelectByID<Cena>(JednotkovaCenaProdejID); }
			set { JednotkovaCenaProdejID = (value == null) ? 0 : value.ID; }
		}

		public virtual ObjednavkaEx Objednavka
		{
			get { return DataSource.SelectByID<ObjednavkaEx>(ObjednavkaID); }
			set { ObjednavkaID = (value == null) ? 0 : value.ID; }
		}

		public virtual ObjednavkaExTypPolozky TypPolozky
		{
			get { return DataSource.SelectByID<ObjednavkaExTypPolozky>(TypPolozkyID); }
			set { TypPolozkyID = (value == null) ? 0 : value.ID; }
		}

		/// <summary>
		/// Is true only when all of the data is empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				// A zero ID, a zero quantity and an empty name all count as empty here.
				return
					this.CopyCentrumProjektID.IsEmpty() &&
					this.DatovySouborID.IsEmpty() &&
					this.JednotkovaCenaNakupID.IsEmpty() &&
					this.JednotkovaCenaProdejID.IsEmpty() &&
					this.Nazev.IsEmpty() &&
					this.ObjednavkaID.IsEmpty() &&
					this.Pocet.IsEmpty() &&
					this.TypPolozkyID.IsEmpty();
			}
		}

		#endregion

		#region --- Methods

		public override void CopyTo(ObjednavkaExPolozka a)
		{
			// Base members are copied first, then every column including ID, so the target becomes
			// a row with the same identity.
			CopyToEx(a);

			a.CopyCentrumProjektID = this.CopyCentrumProjektID;
			a.DatovySouborID = this.DatovySouborID;
			a.ID = this.ID;
			a.JednotkovaCenaNakupID = this.JednotkovaCenaNakupID;
			a.JednotkovaCenaProdejID = this.JednotkovaCenaProdejID;
			a.Nazev = this.Nazev;
			a.ObjednavkaID = this.ObjednavkaID;
			a.Pocet = this.Pocet;
			a.TypPolozkyID = this.TypPolozkyID;
		}

		/// <summary>
		/// Compares the object with the another object.
		/// Based purely on comparison of the data object properties values.
		/// </summary>
		public override bool Equals(ObjednavkaExPolozka b) { return EqualsDataEx(b); }

		public override bool EqualsDataEx(ObjednavkaExPolozka b)
		{
			if (b == null) return false;
			if (!this.EqualsEx(b)) return false;
			if (this.CopyCentrumProjektID != b.CopyCentrumProjektID) return false;
			if (this.DatovySouborID != b.DatovySouborID) return false;
			if (this.ID != b.ID) return false;
			if (this.JednotkovaCenaNakupID != b.JednotkovaCenaNakupID) return false;
			if (this.JednotkovaCenaProdejID != b.JednotkovaCenaProdejID) return false;
			if (!this.Nazev.EqualsNotNull(b.Nazev)) return false;
			if (this.ObjednavkaID != b.ObjednavkaID) return false;
			if (this.Pocet != b.Pocet) return false;
			if (this.TypPolozkyID != b.TypPolozkyID) return false;
			return true;
		}

        public ObjednavkaExTypPolozky.ETyp Typ
        {
            // Without a type ID this returns CKNothing and does not run the lookup; with an ID
            // that matches no row, TypPolozky is null and the access throws.
            get { return (TypPolozkyID != 0) ? TypPolozky.Typ : ObjednavkaExTypPolozky.ETyp.CKNothing; }
            set { TypPolozky = ObjednavkaExTypPolozky.GetByTyp(value, DataSource); }

        }

        public decimal CenaProdejSDPH_Default
        {
            get { return CenaProdejSDPH(); }
        }

        public decimal CenaProdejSDPH_CZK
        {
            get { return CenaProdejSDPH_Default; }
        }
        
        public decimal CenaProdejSDPH()
        {
            // The price depends on the current currency and customer price group, so the same item
            // can yield different totals for different visitors.
            var Currency = DataSource.Status.CurrentCurrency;
            var skupina = DataSource.Status.CurrentICenovaSkupinaZakazniku;
            var cena = JednotkovaCenaProdej;
            // The unit price with VAT is multiplied by the quantity and then rounded to 2 places,
            // e.g. 12.345 × 3 = 37.035 → 37.04. When there is no sale price, the result is 0.
            if (cena != null) return (cena.GetCenaSDPH(Currency, skupina) * Pocet).Round2(); else return 0;
        }

        /// <summary>
        /// Creates the object with the formatting used in the DataGridEx.
        /// </summary>
        public static GridFormatter GridFormat
		{
			get
			{
				var a = new GridFormatter();
				a.AddColumnFormatter("Nazev", "Název", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
				return a;
			}
		}

		#endregion

        // --- Serialization
		public string SerializationNeededReason { get { if (SerializationNeeded) return "Is not empty"; else return null; } } 
		public bool SerializationNeeded
        {
            get
            {
				// Any non-zero or non-null member means the item must be serialized. Unlike
				// IsEmptyRaw, an empty but non-null Nazev counts as data.
				if (ObjednavkaID != 0) return true;
				if (TypPolozkyID != 0) return true;
				if (Nazev != null) return true;
				if (JednotkovaCenaProdejID != 0) return true;
				if (JednotkovaCenaNakupID != 0) return true;
				if (Pocet != 0) return true;
				if (DatovySouborID != 0) return true;
				if (CopyCentrumProjektID != 0) return true;
				return false;
            }
        }

        // --- Constructor
	 	public ObjednavkaExPolozka(IDataManager dataSource) : base(dataSource) { }

		//// Deletes the object from the database and dispose of it (if possible).
		public override void Delete()
		{
			// The linked objects are loaded before the row is deleted, because their IDs cannot be
			// resolved once it is gone.
			var DatovySoubor = this.DatovySoubor;
			var JednotkovaCenaNakup = this.JednotkovaCenaNakup;
			var JednotkovaCenaProdej = this.JednotkovaCenaProdej;
			DataSource.DeleteRaw(this);
			// Smart delete
			if (DatovySoubor != null) DatovySoubor.DeleteSmart();
			if (JednotkovaCenaNakup != null) JednotkovaCenaNakup.DeleteSmart();
			if (JednotkovaCenaProdej != null) JednotkovaCenaProdej.DeleteSmart();
		}

		internal I_ObjednavkaExPolozka_Data SaveToData()
		{
            // Zeros and an empty name are passed as null, so CreateFromData turns them back into 0
            // and null. An empty Nazev comes back as null.
            return DataSource.CF.Cms.VisitorStatusServices.
                NewObjednavkaExPolozka(ObjednavkaID.NullifyZero(), TypPolozkyID.NullifyZero(), Nazev.NullifyEmpty(), 
                JednotkovaCenaProdejID.NullifyZero(), JednotkovaCenaNakupID.NullifyZero(),
                Pocet.NullifyZero(), DatovySouborID.NullifyZero(), CopyCentrumProjektID.NullifyZero());
		}

		public static ObjednavkaExPolozka CreateFromData(I_ObjednavkaExPolozka_Data src, IDataManager dataSource)
		{
			// A null source gives a null result, not an empty item.
			if (src == null) return null;
			return new ObjednavkaExPolozka(dataSource) 
				{ 
					ObjednavkaID = src.ObjednavkaID.GetValueOrDefault(),
					TypPolozkyID = src.TypPolozkyID.GetValueOrDefault(),
					Nazev = src.Nazev,
					JednotkovaCenaProdejID = src.JednotkovaCenaProdejID.GetValueOrDefault(),
					JednotkovaCenaNakupID = src.JednotkovaCenaNakupID.GetValueOrDefault(),
					Pocet = src.Pocet.GetValueOrDefault(),
					DatovySouborID = src.DatovySouborID.GetValueOrDefault(),
					CopyCentrumProjektID = src.CopyCentrumProjektID.GetValueOrDefault()
				};
		}

	}
}
