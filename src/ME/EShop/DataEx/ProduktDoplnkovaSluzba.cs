/*
 * Stores one link between a product and an additional service, as a row in ProduktDoplnkovaSluzba
 * holding both IDs. ReadFrom, SetValue and SetImportValue fill the two IDs and the key from a
 * reader row, an untyped value or an exported string. SaveToDict writes them for persistence, and
 * SqlToTextBuilder writes them in header order for export. The DoplnkovaSluzba and Produkt
 * properties resolve the IDs through the data manager on every read.
 */
namespace ME.EShop.DataEx {
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    using FentaNex.Sys;
    using FentaNex.Data.Sql;
    using FentaNex.Text;

    using ME.EShop.Common;
    using ME.EShop.DataEx;
    using FentaNex.Windows.Forms.DataGrid;
    using FentaNex.Windows.Forms;
    using System.Windows.Forms;

    /// <summary>
    /// DTO - ProduktDoplnkovaSluzba
    /// </summary>
	public class ProduktDoplnkovaSluzba : BaseDataObjectEx<ProduktDoplnkovaSluzba> {
        public const string TABLE_NAME = "ProduktDoplnkovaSluzba";
        public const string SqlToTextBuilderHeader = "DoplnkovaSluzbaID;ID;ProduktID";

        public static string[] DATA_MEMBER_NAMES = new string[] { "DoplnkovaSluzbaID", "ID", "ProduktID" };

        public ProduktDoplnkovaSluzba(IDataManager dataSource) : base(dataSource) {
        }
        
        #region Overrides
        public override string DBTableName {
            get { return TABLE_NAME; }
        }

        public override void ReadFrom(SqlDataReader rd) {
				this.DoplnkovaSluzbaID = rd.GetInt32("DoplnkovaSluzbaID");
				this.ID = rd.GetInt32("ID");
				this.ProduktID = rd.GetInt32("ProduktID");
            ReadFromFinish();
        }

		/// <summary>
		/// Unknown names fall through the switch unchanged, and a value that does not convert
		/// becomes the ToIntOrDefault result.
		/// </summary>
		public override void SetValue(string strName, object objValue) {
			switch (strName) {
			case "DoplnkovaSluzbaID": this.DoplnkovaSluzbaID = objValue.ToIntOrDefault(); break;
			case "ID": this.ID = objValue.ToIntOrDefault(); break;
			case "ProduktID": this.ProduktID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Both foreign keys pass through NullifyZero, and ID is written only when bSaveID is set.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
			dict["DoplnkovaSluzbaID"] = this.DoplnkovaSluzbaID.NullifyZero(true);
			dict["ProduktID"] = this.ProduktID.NullifyZero(true);
			if (bSaveID) dict["ID"] = this.ID;
		}
        #endregion

        #region Import/Export
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
				Utils.AddInt(rd["DoplnkovaSluzbaID"], sb);
				Utils.AddInt(rd["ID"], sb);
				Utils.AddInt(rd["ProduktID"], sb);
        }
		
		public override void SetImportValue(string strName, string strValue) {
		    switch (strName) {
			case "DoplnkovaSluzbaID": this.DoplnkovaSluzbaID = strValue.ToIntOrDefault(); break;
			case "ID": this.ID = strValue.ToIntOrDefault(); break;
			case "ProduktID": this.ProduktID = strValue.ToIntOrDefault(); break;
			default: break;
		    }
		}
        #endregion

        #region Properties
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int DoplnkovaSluzbaID { get; set; }

		public virtual int ProduktID { get; set; }
        #endregion

        #region Helpers
        /// <summary>
        /// Each read queries by DoplnkovaSluzbaID, and setting null stores 0; Produkt below works
        /// the same way.
        /// </summary>
        public virtual DoplnkovaSluzba DoplnkovaSluzba {
            get { return this.DataSource.SelectByID<DoplnkovaSluzba>(this.DoplnkovaSluzbaID); }
            set { this.DoplnkovaSluzbaID = value != null ? value.ID : 0; }
        }

        public virtual Produkt Produkt {
            get { return this.DataSource.SelectByID<Produkt>(this.ProduktID); }
            set { this.ProduktID = value != null ? value.ID : 0; }
        }
        #endregion

        /// <summary>Is instance empty?</summary>
        protected override bool IsEmptyRaw {
            get {
                // Empty when both IDs are empty; the row's own ID is not considered.
                return
                    this.DoplnkovaSluzbaID.IsEmpty() &&
                    this.ProduktID.IsEmpty();
            }
        }

        /// <summary>Copy this instance to other instance</summary>
        /// <param name="a">Other instance</param>
        public override void CopyTo(ProduktDoplnkovaSluzba a) {
                // CopyToEx copies the base part first, then the three columns, ID included.
                CopyToEx(a);
				a.DoplnkovaSluzbaID = this.DoplnkovaSluzbaID;
				a.ID = this.ID;
				a.ProduktID = this.ProduktID;
        }

        /// <summary>Are this instance data equals other instance data?</summary>
        /// <param name="b">Other instance</param>
        public override bool Equals(ProduktDoplnkovaSluzba b) {
            return this.EqualsDataEx(b);
        }

        /// <summary>Are this instance data equals other instance data?</summary>
        /// <param name="b">Other instance</param>
        public override bool EqualsDataEx(ProduktDoplnkovaSluzba b) {
            // A null argument is never equal. Otherwise the base part is compared through
            // EqualsEx, then each of the three columns in turn.
            if (b == null) return false;
		    if (!this.EqualsEx(b)) return false;
			if (this.DoplnkovaSluzbaID != b.DoplnkovaSluzbaID) return false;
			if (this.ID != b.ID) return false;
			if (this.ProduktID != b.ProduktID) return false;
            return true;
        }
    }
}
