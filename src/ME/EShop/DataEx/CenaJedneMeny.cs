/*
 * Maps one row of the CenyJedneMeny table: the price CenaBezDPH plus the IDs of its Cena,
 * CenovaSkupinaZakazniku, Currency, Dph and Zaokrouhleni rows. ReadFrom, SetValue, SetImportValue,
 * SaveToDict and SqlToTextBuilder move the same seven columns between SQL readers, dictionaries
 * and text. The navigation properties look each ID up through DataSource on every read. CenaSDPH
 * is not a column, and its setter back-computes CenaBezDPH, so the price helpers depend on Dph and
 * Currency being set first. SaveToData and CreateFromData convert to and from
 * I_CenaJedneMeny_Data, mapping zero to null and back.
 */
using FentaNex.Data.Sql;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using ME.EShop.Common;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;
using Alvivel.Interfaces.Cms;
using Alvivel.Interfaces.Cms.VisitorStatus;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// The debugger shows GetDumpDebug output, which reads CenaSDPH and so queries the data source
    /// for Dph and Currency.
    /// </summary>
    [DebuggerDisplay("{DumpDebug}")]
    public class CenaJedneMeny : BaseDataObjectEx<CenaJedneMeny>, IComboSlave<Cena, CenaJedneMeny>, IHasID, IHasDeleteSmart, IHasJoinedMaster<Cena>, IHasClone<CenaJedneMeny>
    {
        // --- public const ---
		
        public const string TABLE_NAME = "CenyJedneMeny"; // internal use
		
		// copy this string from SelectedColumns without additional ID
		
		public const string SqlToTextBuilderHeader = "CenaBezDPH;CenaID;CenovaSkupinaZakaznikuID;CurrencyID;DphID;ID;ZaokrouhleniID";

        /// <summary>
        /// Lists the same seven columns, ID included, in the same order as SqlToTextBuilderHeader;
        /// DataMemberNames returns this array.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[] { "CenaBezDPH", "CenaID", "CenovaSkupinaZakaznikuID", "CurrencyID", "DphID", "ID", "ZaokrouhleniID" };

        #region // --- extends Base ----

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            this.CenaBezDPH = rd.GetDecimal("CenaBezDPH");
            this.CenaID = rd.GetInt32("CenaID");
            this.CenovaSkupinaZakaznikuID = rd.GetInt32("CenovaSkupinaZakaznikuID");
            this.CurrencyID = rd.GetInt32("CurrencyID");
            this.DphID = rd.GetInt32("DphID");
            this.ID = rd.GetInt32("ID");
            this.ZaokrouhleniID = rd.GetInt32("ZaokrouhleniID");

            // Called last, once every column has been copied into its property.
            base.ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            // A name outside the seven columns matches no case and leaves the object unchanged.
            switch (strName)
            {
                case "CenaBezDPH":
                    // Values arriving here are parsed with en-US conventions, where "12.50" is
                    // twelve and a half; SetImportValue uses cs-CZ instead.
                    this.CenaBezDPH = objValue.ToDecimalOrDefault(Culture.enUS);
                break;
                case "CenaID":
                    this.CenaID = objValue.ToIntOrDefault();
                break;
                case "CenovaSkupinaZakaznikuID":
                    this.CenovaSkupinaZakaznikuID = objValue.ToIntOrDefault();
                break;
                case "CurrencyID":
                    this.CurrencyID = objValue.ToIntOrDefault();
                break;
                case "DphID":
                    this.DphID = objValue.ToIntOrDefault();
                break;
                case "ID":
                    this.ID = objValue.ToIntOrDefault();
                break;
                case "ZaokrouhleniID":
                    this.ZaokrouhleniID = objValue.ToIntOrDefault();
                break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["CenaBezDPH"] = this.CenaBezDPH;
            // The IDs pass through NullifyZero while CenaBezDPH is written as is; 0 is what the
            // navigation setters store when given null.
            dict["CenaID"] = this.CenaID.NullifyZero();
            dict["CenovaSkupinaZakaznikuID"] = this.CenovaSkupinaZakaznikuID.NullifyZero();
            dict["CurrencyID"] = this.CurrencyID.NullifyZero();
            dict["DphID"] = this.DphID.NullifyZero();
            dict["ZaokrouhleniID"] = this.ZaokrouhleniID.NullifyZero();
			
			// this.ID is skipped by default because it is Identity name="ID"
			
			if (bSaveID) dict["ID"] = this.ID;
        }

        // sql db Header: CenaBezDPH;CenaID;CenovaSkupinaZakaznikuID;CurrencyID;DphID;ID;ZaokrouhleniID
		
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			// Writes the fields in SqlToTextBuilderHeader order, so reordering these calls means
			// reordering that header too.
			Utils.AddDecimal(rd["CenaBezDPH"], sb);
			Utils.AddInt(rd["CenaID"], sb);
			Utils.AddInt(rd["CenovaSkupinaZakaznikuID"], sb);
			Utils.AddInt(rd["CurrencyID"], sb);
			Utils.AddInt(rd["DphID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ZaokrouhleniID"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "CenaBezDPH":
                    // Imported text is parsed with cs-CZ conventions, where the decimal separator
                    // is a comma, as in "12,50".
                    this.CenaBezDPH = strValue.ToDecimalOrDefault(Culture.csCZ);
                break;
                case "CenaID":
                    this.CenaID = strValue.ToIntOrDefault();
                break;
                case "CenovaSkupinaZakaznikuID":
                    this.CenovaSkupinaZakaznikuID = strValue.ToIntOrDefault();
                break;
                case "CurrencyID":
                    this.CurrencyID = strValue.ToIntOrDefault();
                break;
                case "DphID":
                    this.DphID = strValue.ToIntOrDefault();
                break;
                case "ID":
                    this.ID = strValue.ToIntOrDefault();
                break;
                case "ZaokrouhleniID":
                    this.ZaokrouhleniID = strValue.ToIntOrDefault();
                break;
            }
        }

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        // --- virtual ---

        public virtual decimal CenaBezDPH { get; set; }

        public virtual int CenaID { get; set; }

        public virtual int CenovaSkupinaZakaznikuID { get; set; }

        public virtual int CurrencyID { get; set; }

        public virtual int DphID { get; set; }

        public virtual int ZaokrouhleniID { get; set; }

        /// <summary>
        /// Each read runs SelectByID on DataSource, and assigning null stores 0 in CenaID; the
        /// other four navigation properties below follow the same pattern.
        /// </summary>
        public virtual Cena Cena
        {
            get { return this.DataSource.SelectByID<Cena>(this.CenaID); }
            set { this.CenaID = value != null ? value.ID : 0; }
        }

        public virtual CenovaSkupinaZakazniku CenovaSkupinaZakazniku
        {
            get { return this.DataSource.SelectByID<CenovaSkupinaZakazniku>(this.CenovaSkupinaZakaznikuID); }
            set { this.CenovaSkupinaZakaznikuID = value != null ? value.ID : 0; }
        }

        public virtual Currency Currency
        {
            get { return this.DataSource.SelectByID<Currency>(this.CurrencyID); }
            set { this.CurrencyID = value != null ? value.ID : 0; }
        }

        public virtual CiselnikDPH Dph
        {
            get { return this.DataSource.SelectByID<CiselnikDPH>(this.DphID); }
            set { this.DphID = value != null ? value.ID : 0; }
        }

        public virtual CenaZaokrouhleni Zaokrouhleni
        {
            get { return this.DataSource.SelectByID<CenaZaokrouhleni>(this.ZaokrouhleniID); }
            set { this.ZaokrouhleniID = value != null ? value.ID : 0; }
        }

        // --- protected ---

        protected override bool IsEmptyRaw { get { return
                this.CenaBezDPH.IsEmpty() &&
                this.CenaID.IsEmpty() &&
                this.CenovaSkupinaZakaznikuID.IsEmpty() &&
                this.CurrencyID.IsEmpty() &&
                this.DphID.IsEmpty() &&
                this.ZaokrouhleniID.IsEmpty()
                ;
            }
        }

        #endregion

        #region // --- public ----

        /// <summary>
        /// Copies the base state first, then all seven columns including ID, so the copy refers to
        /// the same database row.
        /// </summary>
        public override void CopyTo(CenaJedneMeny a)
        {
            base.CopyToEx(a);

            a.CenaBezDPH = this.CenaBezDPH;
            a.CenaID = this.CenaID;
            a.CenovaSkupinaZakaznikuID = this.CenovaSkupinaZakaznikuID;
            a.CurrencyID = this.CurrencyID;
            a.DphID = this.DphID;
            a.ID = this.ID;
            a.ZaokrouhleniID = this.ZaokrouhleniID;
        }

        /// <summary>
        /// Equality is data equality: EqualsDataEx compares the base state and then all seven
        /// columns, ID included.
        /// </summary>
        public override bool Equals(CenaJedneMeny b) { return EqualsDataEx(b); }

        public override bool EqualsDataEx(CenaJedneMeny b)
        {
            if (b == null) return false;
            if (!base.EqualsEx(b)) return false;

            if (this.CenaBezDPH != b.CenaBezDPH) return false;
            if (this.CenaID != b.CenaID) return false;
            if (this.CenovaSkupinaZakaznikuID != b.CenovaSkupinaZakaznikuID) return false;
            if (this.CurrencyID != b.CurrencyID) return false;
            if (this.DphID != b.DphID) return false;
            if (this.ID != b.ID) return false;
            if (this.ZaokrouhleniID != b.ZaokrouhleniID) return false;
            
            return true;
        }
        #endregion
        #region // --- IHasJoinedMaster<Cena> ---

        /// <summary>
        /// Delegates to the Cena property, so reading it queries the data source and writing it
        /// only sets CenaID.
        /// </summary>
        public Cena JoinedMaster
        {
            get => Cena;
            set => Cena = value;
        }

        #endregion

        #region /// --- methods ---
        public virtual decimal CenaBezDPHEx
        {
            get => GetCenaBezDPHEx();
        }

        public virtual decimal CenaSDPHEx
        {
            get => GetCenaSDPHEx();
        }

        public virtual decimal CenaSDPH
        {
            // The gross price is not stored. It is computed from the net price, first rounded by
            // this row's currency and then rounded again by the same currency. Reading
            // it needs Dph and Currency to resolve, and it queries the data source on each read.
            get { return this.Dph.ComputeCenaSDPH_RoundByMena(this.Currency.RoundBezDPH(this.CenaBezDPH), this.Currency); }
            // Setting the gross value back-computes CenaBezDPH through SetCenaSDPHWithoutSave;
            // nothing else is stored.
            set { SetCenaSDPHWithoutSave(value); }
        }

        public decimal DPHProc
        {
            get => this.GetDPHProc();
            // Looks up the CiselnikDPH row with that percentage and assigns it, which replaces
            // DphID; the getter returns 0 when Dph is null.
            set => this.Dph = CiselnikDPH.FindByDPHProc(value, this.DataSource);
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first nonzero value, so CenaSDPH, which resolves Dph
        /// and Currency, is read only when CenaID, ZaokrouhleniID and CenaBezDPH are all zero.
        /// </summary>
        public override bool IsEmpty => this.CenaID == 0 && this.ZaokrouhleniID == 0 && this.CenaBezDPH == 0 && this.CenaSDPH == 0;

        public string DumpDebug => this.GetDumpDebug();

        /// <summary>
        /// cena must not be null because its DataSource is handed to the other constructor;
        /// ZaokrouhleniID and CenaBezDPH stay 0.
        /// </summary>
        public CenaJedneMeny(Cena cena, Currency currency, CenovaSkupinaZakazniku skupina, CiselnikDPH dph) : this(cena.DataSource)
        {
            this.Cena = cena;
            this.Currency = currency;
            this.CenovaSkupinaZakazniku = skupina;
            this.Dph = dph;
        }

        public CenaJedneMeny(IDataManager dataSource) : base(dataSource)
        {
        }

        public string SerializationNeededReason => this.GetSerializationNeeded() ? "Is not empty" : null;

        public string GetSerializationNeededReason() => this.GetSerializationNeeded() ? "Is not empty" : null;

        public bool GetSerializationNeeded()
        {
            if (this.CenaID != 0) { return true; }
            if (this.CurrencyID != 0) { return true; }
            if (this.DphID != 0) { return true; }
            if (this.ZaokrouhleniID != 0) { return true; }
            if (this.CenaBezDPH != 0) { return true; }
            // The stored fields are checked first, and this check runs only when Dph and Currency
            // resolve because the CenaSDPH getter dereferences both; each of these reads queries
            // the data source.
            if (this.Dph != null && this.Currency != null && this.CenaSDPH != 0) { return true; }
            if (this.CenovaSkupinaZakaznikuID != 0) { return true; }

            return false;
        }

        /// <summary>
        /// Rounds CenaBezDPH by the currency, then rounds CenaSDPH and assigns it back, which
        /// recomputes CenaBezDPH from it; each property is assigned only when its rounded value
        /// differs, and nothing is saved.
        /// </summary>
        public void RoundCeny()
        {
            var nBezDPH = this.CenaBezDPHEx;
            if (this.CenaBezDPH != nBezDPH) this.CenaBezDPH = nBezDPH;

            var nSDPH = this.CenaSDPHEx;
            if (this.CenaSDPH != nSDPH) this.CenaSDPH = nSDPH;
        }

        /// <summary>
        /// Sets the price like SetCenaBezDPHWithoutSave, then persists the row through UpdateSmart.
        /// </summary>
        public void SetCenaBezDPHAndSave(decimal decValue)
        {
            this.SetCenaBezDPHWithoutSave(decValue);
            this.UpdateSmart();
        }

        public void SetCenaBezDPHWithoutSave(decimal decValue)
        {
            this.CenaBezDPH = decValue;
            CiselnikDPH dph = this.Dph;
            // Assigning CenaSDPH goes through its setter, so CenaBezDPH is recomputed from the
            // exact gross value by ComputeCenaBezDPH_Presna; when Dph is null the price is
            // assigned to itself.
            this.CenaSDPH = dph != null ? dph.ComputeCenaSDPH_Presna(this.CenaBezDPH) : this.CenaBezDPH;
        }

        // sluzi pro vypocet CenaSDPH a DphID odchazejici ceny jedne meny,
        // kdy owner/cena je tato jedna mena

        public void DopocitejCenuSDPHaDPH()
        {
            // Unlike SetCenaBezDPHWithoutSave this does not check for a null Dph; the assignment
            // back-computes CenaBezDPH through the CenaSDPH setter.
            this.CenaSDPH = this.Dph.ComputeCenaSDPH_Presna(this.CenaBezDPH);
        }

        // kvuli zaokrouhleni po zmene SazbyDPH je treba provest check a vratit cenu s-dph, tak jak byla
        // v originalu, a to az po tomto zaokrouhleni na 2 cislice.
        public void CheckCeny()
        {
            // The gross value is captured before the price is reapplied; only a change in the
            // recomputed CenaSDPH triggers UpdateSmart, so an unchanged row is not written.
            decimal cachedCenaSDPH = this.CenaSDPH;
            this.SetCenaBezDPHWithoutSave(this.CenaBezDPH);
            if (cachedCenaSDPH != this.CenaSDPH) this.UpdateSmart();
        }

        /// <summary>
        /// Metoda dopocte cenu s-dph v CenePouzeCZK a zmeni sazbu DPH na dph, 
        /// spocita CenaBezDPH.
        /// </summary>
        public void ZmenitSazbuDPHZachovatVyslednouCenu(CiselnikDPH dph)
        {
            // dph must not be null, since its ID is read here; the same rate returns at once with
            // nothing saved.
            if (this.DphID == dph.ID) { return; }
            this.CheckCeny();

            // CenaSDPH is captured under the old rate after CheckCeny, and Dph must be assigned
            // before SetCenaSDPHWithoutSave so the back-computation of CenaBezDPH uses the new
            // rate.
            decimal cenaSDPH = this.CenaSDPH;
            this.Dph = dph;
            this.SetCenaSDPHWithoutSave(cenaSDPH);
            this.UpdateSmart();
        }

        public void SetCenaSDPHWithoutSave(decimal decValue)
        {
            var dph = this.Dph;
            // Without a Dph the given gross value becomes CenaBezDPH unchanged.
            this.CenaBezDPH = dph != null ? dph.ComputeCenaBezDPH_Presna(decValue) : decValue;
        }

        /// <summary>
        /// Returns 0 when there is no Dph row.
        /// </summary>
        public decimal GetDPHProc() => this.Dph?.ProcentoDPH ?? 0;

        /// <summary>
        /// Currency must resolve here; these two apply that currency's RoundBezDPH and RoundSDPH to
        /// the stored and the computed price.
        /// </summary>
        public decimal GetCenaBezDPHEx() => this.Currency.RoundBezDPH(this.CenaBezDPH);

        public decimal GetCenaSDPHEx() => this.Currency.RoundSDPH(this.CenaSDPH);

        public string GetDumpDebug()
        {
            // Shows "Default" when no CenovaSkupinaZakazniku row resolves; a missing Currency
            // leaves the code blank in the text.
            string nameCSko = this.CenovaSkupinaZakazniku?.Nazev ?? "Default";
            return $"{this.CenaBezDPH} {this.Currency?.Code} + {this.DPHProc}% DPH = {this.CenaSDPH} {this.Currency?.Code} [{nameCSko}]";
        }

        public static List<I_CenaJedneMeny_Data> SaveToData(IEnumerable<CenaJedneMeny> arrSrc)
        {
            // A null input gives null, not an empty list; otherwise there is one data item per
            // source row, in the same order.
            if (arrSrc == null) { return null; }
            var arrData = new List<I_CenaJedneMeny_Data>();

            foreach (CenaJedneMeny src in arrSrc)
            {
                var data = src.SaveToData();
                arrData.Add(data);
            }
            return arrData;
        }

        // v SaveToData davame vsechny hodnoty kvuli vyhledavani v cenach
        // pred saveToData by meli byt provedeny prevody cen.
        internal I_CenaJedneMeny_Data SaveToData()
        {
            // Built through the VisitorStatusServices factory with each zero ID or price passed as
            // null; CenaSDPH is computed on this call, so Dph and Currency must resolve, and
            // CenovaSkupinaZakaznikuID is not passed.
            var dd = this.DataSource.CF.Cms.VisitorStatusServices.NewCenaJedneMeny(
                        CenaID: this.CenaID.NullifyZero(),
                        CurrencyID: this.CurrencyID.NullifyZero(),
                        DphID: this.DphID.NullifyZero(),
                        ZaokrouhleniID: this.ZaokrouhleniID.NullifyZero(),
                        CenaBezDPH: this.CenaBezDPH.NullifyZero(),
                        CenaSDPH: this.CenaSDPH.NullifyZero()
                        );
            return dd;
        }

        public static List<CenaJedneMeny> CreateListFromData(IEnumerable<I_CenaJedneMeny_Data> srcArray, IDataManager dataSource)
        {
            // A null input gives null; a null element yields a null entry, because CreateFromData
            // returns null for it.
            if (srcArray == null) { return null; }
            var dstList = new List<CenaJedneMeny>();

            foreach (I_CenaJedneMeny_Data src in srcArray)
            {
                var cjm = CreateFromData(src, dataSource);
                dstList.Add(cjm);
            }
            return dstList;
        }

        public static CenaJedneMeny CreateFromData(I_CenaJedneMeny_Data src, IDataManager dataSource)
        {
            if (src == null) { return null; }
            // Initializers run in written order, so DphID is set before CenaSDPH; that last
            // assignment goes through SetCenaSDPHWithoutSave and replaces the CenaBezDPH just
            // copied with one back-computed from src.CenaSDPH, or with src.CenaSDPH itself when
            // Dph is null; missing values become 0.
            var newObj = new CenaJedneMeny(dataSource) // new object
            {
                CenaID = src.CenaID.GetValueOrDefault(),
                CurrencyID = src.CurrencyID.GetValueOrDefault(),
                DphID = src.DphID.GetValueOrDefault(),
                ZaokrouhleniID = src.ZaokrouhleniID.GetValueOrDefault(),
                CenaBezDPH = src.CenaBezDPH.GetValueOrDefault(),
                CenaSDPH = src.CenaSDPH.GetValueOrDefault(),
            };
            return newObj;

        }
        #endregion
    }
}
