/*
 * Maps the CenyZaokrouhleni table, whose rows hold only an Enum string of at most 50 characters
 * and an identity ID. ReadFrom, SetValue, SetImportValue, SaveToDict and SqlToTextBuilder move
 * these two columns between readers, dictionaries and text. Kids_CenyJedneMeny finds the
 * CenaJedneMeny rows whose ZaokrouhleniID points here. Insert, Update and Delete call the data
 * source's raw methods directly.
 */
using FentaNex.Data.Sql;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using ME.DataGridEx;
using ME.EShop.Common;
using FentaNex.Sys;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
    public class CenaZaokrouhleni : BaseDataObjectEx<CenaZaokrouhleni>
    {
        // --- public const ---
		
        public const string TABLE_NAME = "CenyZaokrouhleni"; // internal use
		
		// copy this string from SelectedColumns without additional ID
		
		public const string SqlToTextBuilderHeader = "Enum;ID";

        /// <summary>
        /// The Enum setter checks each value against this limit through Utils__.CheckLength before
        /// storing it.
        /// </summary>
        public const int Enum_MaxLength = 50;

        public static string[] DATA_MEMBER_NAMES = new string[] { "Enum", "ID" };

        // --- protected ----

        protected string _strEnum;

        #region // --- extends Base ----

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            this.Enum = rd.GetString("Enum");
            this.ID = rd.GetInt32("ID");

            base.ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "Enum":
                    // The as cast turns any non-string value, including null, into a null Enum.
                    this.Enum = objValue as string;
                break;
                case "ID":
                    this.ID = objValue.ToIntOrDefault();
                break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Enum"] = this.Enum;
			
			// this.ID is skipped by default because it is Identity name="ID"
			
			if (bSaveID) dict["ID"] = this.ID;
        }

        // sql db Header: Enum;ID
		
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddString(rd["Enum"], sb);
			Utils.AddInt(rd["ID"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "Enum":
                    // Exported text goes through ToStringFromExport before the length check in the
                    // Enum setter.
                    this.Enum = strValue.ToStringFromExport();
                break;
                case "ID":
                    this.ID = strValue.ToIntOrDefault();
                break;
            }
        }

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        // --- virtual ---

        public virtual string Enum
        {
            get { return _strEnum; }
            set
            {
            // The check runs before assignment, so _strEnum is written only after it returns.
            Utils__.CheckLength(value, "Enum", Enum_MaxLength);

            _strEnum = value;
            }
        }

        /// <summary>
        /// A row with ID 0 or below returns an empty array without querying; otherwise the data
        /// source selects by ZaokrouhleniID, so ID 3 yields every CenaJedneMeny with ZaokrouhleniID
        /// 3.
        /// </summary>
        public virtual CenaJedneMeny[] Kids_CenyJedneMeny { get { return ID > 0 ?
            DataSource.SelectWhereArray<CenaJedneMeny, int>("ZaokrouhleniID", this.ID, a => a.ZaokrouhleniID) : new CenaJedneMeny[0];  } }

        // --- protected ---

        protected override bool IsEmptyRaw { get { return
                this.Enum.IsEmpty()
                ;
            }
        }

        #endregion

        #region // --- public ----

        public override void CopyTo(CenaZaokrouhleni a)
        {
            base.CopyToEx(a);

            a.Enum = this.Enum;
            // ID is copied too, after base.CopyToEx, so the copy points at the same row.
            a.ID = this.ID;
        }

        public override bool Equals(CenaZaokrouhleni b) { return EqualsDataEx(b); }

        public override bool EqualsDataEx(CenaZaokrouhleni b)
        {
            if (b == null) return false;
            if (!base.EqualsEx(b)) return false;

            // Enum is compared with EqualsNotNull, then ID.
            if (!this.Enum.EqualsNotNull(b.Enum)) return false;
            if (this.ID != b.ID) return false;
            
            return true;
        }

        public static GridFormatter GridFormat { get {
            GridFormatter gf = new GridFormatter();
            // The grid column binds to "Enum", one of DATA_MEMBER_NAMES.
            gf.AddColumnFormatter("Enum", "Název", typeof(DataGridTextBoxColumn), 150);

            return gf;
            } }

        #endregion

        #region // --- create ---

        public CenaZaokrouhleni(IDataManager dataSource) : base(dataSource) { }

        #endregion

        #region // --- DataSourceDirect methods ---

        /// <summary>
        /// Each of these three persistence calls goes straight to the matching Raw method of
        /// DataSource.
        /// </summary>
        public override void Insert() { this.DataSource.InsertRaw(this); }

        public override void Update() { this.DataSource.UpdateRaw(this); }

        public override void Delete() { this.DataSource.DeleteRaw(this); }

        #endregion
    }
}
