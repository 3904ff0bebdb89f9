/*
 * Stores one link between a product and another product offered as its add-on, as a row in
 * ProduktDoplnek holding both product IDs. Reading, writing and export share the same three
 * columns, and the Produkt and Doplnek properties turn the IDs into product lookups. AddDoplnek
 * and RemoveDoplnek first look the pair up with FindDoplnek, so adding an existing pair or
 * removing a missing one does nothing. JoinedMaster and JoinedTarget expose the same link to the
 * generic combo interfaces.
 */
namespace ME.EShop.DataEx {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    using FentaNex.Sys;
    using FentaNex.Data.Sql;
    using FentaNex.Data;
    using FentaNex.Text;

    using ME.EShop.Common;

    public class ProduktDoplnek : BaseDataObjectEx<ProduktDoplnek>, IHasID, IHasJoinedTarget<Produkt>, IComboSlave<Produkt, ProduktDoplnek> {
        public const string TABLE_NAME = "ProduktDoplnek";
        public const string SqlToTextBuilderHeader = "DoplnekID;ID;ProduktID";

        public static string[] DATA_MEMBER_NAMES = new string[] { "DoplnekID", "ID", "ProduktID" };

        public ProduktDoplnek(IDataManager dataSource) : base(dataSource) {
        }

        /// <summary>
        /// Both products are required. The link takes the master product's data manager, and each
        /// side is stored only as its ID, so an unsaved product gives 0.
        /// </summary>
        public ProduktDoplnek(Produkt produkt, Produkt doplnek) : base(produkt.DataSource) {
            this.Produkt = produkt ?? throw new ArgumentNullException("produkt");
            this.Doplnek = doplnek ?? throw new ArgumentNullException("doplnek");
        }
        
        #region Overrides
        public override string DBTableName {
            get { return TABLE_NAME; }
        }

        public override void ReadFrom(SqlDataReader rd) {
				this.DoplnekID = rd.GetInt32("DoplnekID");
				this.ID = rd.GetInt32("ID");
				this.ProduktID = rd.GetInt32("ProduktID");
            ReadFromFinish();
        }

		/// <summary>
		/// Unknown names are ignored, and a value that does not convert becomes the ToIntOrDefault
		/// result.
		/// </summary>
		public override void SetValue(string strName, object objValue) {
			switch (strName) {
			case "DoplnekID": this.DoplnekID = objValue.ToIntOrDefault(); break;
			case "ID": this.ID = objValue.ToIntOrDefault(); break;
			case "ProduktID": this.ProduktID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Both product IDs pass through NullifyZero, and ID goes in only when bSaveID is set.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
			dict["DoplnekID"] = this.DoplnekID.NullifyZero(true);
			dict["ProduktID"] = this.ProduktID.NullifyZero(true);
			if (bSaveID) dict["ID"] = this.ID;
		}
        #endregion

        #region Import/Export
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
				Utils.AddInt(rd["DoplnekID"], sb);
				Utils.AddInt(rd["ID"], sb);
				Utils.AddInt(rd["ProduktID"], sb);
        }
		
		public override void SetImportValue(string strName, string strValue) {
		    switch (strName) {
			case "DoplnekID": this.DoplnekID = strValue.ToIntOrDefault(); break;
			case "ID": this.ID = strValue.ToIntOrDefault(); break;
			case "ProduktID": this.ProduktID = strValue.ToIntOrDefault(); break;
			default: break;
		    }
		}
        #endregion

        #region Properties
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int DoplnekID { get; set; }

		public virtual int ProduktID { get; set; }
        #endregion

        #region Helpers
        /// <summary>
        /// Looked up by DoplnekID on every read; setting null stores 0.
        /// </summary>
        public virtual Produkt Doplnek {
            get { return this.DataSource.SelectByID<Produkt>(this.DoplnekID); }
            set { this.DoplnekID = value != null ? value.ID : 0; }
        }

        public virtual Produkt Produkt {
            get { return this.DataSource.SelectByID<Produkt>(this.ProduktID); }
            set { this.ProduktID = value != null ? value.ID : 0; }
        }
        #endregion

        /// <summary>Is instance empty?</summary>
        protected override bool IsEmptyRaw {
            get {
                // Empty when both product IDs are empty; ID is not considered.
                return
                    this.DoplnekID.IsEmpty() &&
                    this.ProduktID.IsEmpty();
            }
        }

        /// <summary>Copy this instance to other instance</summary>
        /// <param name="a">Other instance</param>
        public override void CopyTo(ProduktDoplnek a) {
                CopyToEx(a);
				a.DoplnekID = this.DoplnekID;
				a.ID = this.ID;
				a.ProduktID = this.ProduktID;
        }

        /// <summary>Are this instance data equals other instance data?</summary>
        /// <param name="b">Other instance</param>
        public override bool Equals(ProduktDoplnek b) {
            return this.EqualsDataEx(b);
        }

        /// <summary>Are this instance data equals other instance data?</summary>
        /// <param name="b">Other instance</param>
        public override bool EqualsDataEx(ProduktDoplnek b) {
            if (b == null) return false;
		    if (!this.EqualsEx(b)) return false;
			if (this.DoplnekID != b.DoplnekID) return false;
			if (this.ID != b.ID) return false;
			if (this.ProduktID != b.ProduktID) return false;
            return true;
        }

        /// <summary>
        /// Loads every link of the master product and returns the first whose DoplnekID matches the
        /// add-on, or null when there is none.
        /// </summary>
        public static ProduktDoplnek FindDoplnek(Produkt master, Produkt doplnek) {
            return master.DataSource.SelectWhere<ProduktDoplnek, int>("ProduktID", master.ID, a => a.ProduktID).FirstOrDefault(a => a.DoplnekID == doplnek.ID);
        }

        /// <summary>
        /// Creates the link only when the pair is not yet stored, so repeated calls keep a single
        /// row.
        /// </summary>
        public static void AddDoplnek(Produkt master, Produkt doplnek) {
            ProduktDoplnek rec = FindDoplnek(master, doplnek);
            if (rec == null) new ProduktDoplnek(master, doplnek).UpdateSmart(); 
        }

        /// <summary>
        /// Removes the first matching link, if there is one; a missing pair is not an error.
        /// </summary>
        public static void RemoveDoplnek(Produkt master, Produkt doplnek) {
            ProduktDoplnek rec = FindDoplnek(master, doplnek);
            if (rec != null) rec.DeleteSmart();
        }

        #region IComboSlave Members
        /// <summary>
        /// JoinedMaster is the owning product and JoinedTarget the add-on, mapped straight onto
        /// Produkt and Doplnek.
        /// </summary>
        public Produkt JoinedMaster {
            get { return this.Produkt; }
            set { this.Produkt = value; }
        }

        public Produkt JoinedTarget {
            get { return this.Doplnek; }
            set { this.Doplnek = value; }
        }
        #endregion
    }
}
