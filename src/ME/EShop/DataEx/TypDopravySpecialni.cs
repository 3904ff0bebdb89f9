/*
 * Maps one row of the TypyDopravySpecialni table onto an object that reads itself from a
 * SqlDataReader, writes its columns into a dictionary for saving, and exchanges values with
 * semicolon-separated text export and import. The DphID and TypDopravyID keys are resolved through
 * DataSource on each access, and the resolved shipping type also serves as the master record for
 * the ordering, master and combo interfaces. Prices for the web all go through GetCena, which
 * takes the base price, converts it to the current currency when allowed, adds VAT and rounds by
 * that currency.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;
using ME.EShop.Common;
using ME.EShop.DataEx;
namespace ME.EShop.DataEx
{
    public class TypDopravySpecialni : BaseDataObjectEx<TypDopravySpecialni>, IHasChanged, IHasStoredValue<TypDopravySpecialni>, IHasMaster<TypDopravy>, IHasPoradi, IHasJoinedMaster<TypDopravy>, IComboSlave<TypDopravy, TypDopravySpecialni>, IHasID, IHasDeleteSmart, IHasClone<TypDopravySpecialni> // ITT: Table.Interfaces
    {
        #region ITT: BaseDataObject
        public const string TABLE_NAME = "TypyDopravySpecialni";
        public override string DBTableName => TABLE_NAME;

        /// <summary>
        /// Columns are read by name, not by position, and ReadFromFinish runs only after every
        /// field is set.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            this.CenaBezDPH = rd.GetDecimal("CenaBezDPH");
            this.DphID = rd.GetInt32("DphID");
            this.ID = rd.GetInt32("ID");
            this.Nazev = rd.GetString("Nazev");
            this.Podminka = rd.GetString("Podminka");
            this.PoradiVyhodnoceni = rd.GetInt32("PoradiVyhodnoceni");
            this.TypDopravyID = rd.GetInt32("TypDopravyID");
            ReadFromFinish();
        }

        /// <summary>
        /// Names not listed here are ignored. Numbers that fail to convert become 0, the decimal is
        /// parsed with en-US culture, and a value that is not a string sets Nazev or Podminka to
        /// null.
        /// </summary>
        public override void SetValue(string strName, Object objValue)
        {
            switch (strName)
            {
                case "CenaBezDPH":
                    this.CenaBezDPH = objValue.ToDecimalOrDefault(Culture.enUS, 0m);
                    break;
                case "DphID":
                    this.DphID = objValue.ToIntOrDefault(0);
                    break;
                case "ID":
                    this.ID = objValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    this.Nazev = objValue as String;
                    break;
                case "Podminka":
                    this.Podminka = objValue as String;
                    break;
                case "PoradiVyhodnoceni":
                    this.PoradiVyhodnoceni = objValue.ToIntOrDefault(0);
                    break;
                case "TypDopravyID":
                    this.TypDopravyID = objValue.ToIntOrDefault(0);
                    break;
            }
        }

        /// <summary>
        /// ID is written only when bSaveID is true. Both foreign keys pass through NullifyZero,
        /// while the other columns go in as they are.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["CenaBezDPH"] = this.CenaBezDPH;
            dict["DphID"] = this.DphID.NullifyZero(true);
            dict["Nazev"] = this.Nazev;
            dict["Podminka"] = this.Podminka;
            dict["PoradiVyhodnoceni"] = this.PoradiVyhodnoceni;
            dict["TypDopravyID"] = this.TypDopravyID.NullifyZero(true);
            if (bSaveID) dict["ID"] = this.ID;
        }

        /// <summary>
        /// Export writes values by position, so this header must keep the same order as the Add
        /// calls in SqlToTextBuilder.
        /// </summary>
        public const string SqlToTextBuilderHeader = "CenaBezDPH;DphID;ID;Nazev;Podminka;PoradiVyhodnoceni;TypDopravyID";

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddDecimal(rd["CenaBezDPH"], sb);
            Utils.AddInt(rd["DphID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddString(rd["Podminka"], sb);
            Utils.AddInt(rd["PoradiVyhodnoceni"], sb);
            Utils.AddInt(rd["TypDopravyID"], sb);
        }

        /// <summary>
        /// Unlike SetValue, the decimal is parsed here with Czech culture and strings are unescaped
        /// by ToStringFromExport; numbers that fail to parse become 0.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "CenaBezDPH":
                    this.CenaBezDPH = strValue.ToDecimalOrDefault(Culture.csCZ, 0m);
                    break;
                case "DphID":
                    this.DphID = strValue.ToIntOrDefault(0);
                    break;
                case "ID":
                    this.ID = strValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    this.Nazev = Utils.ToStringFromExport(strValue);
                    break;
                case "Podminka":
                    this.Podminka = Utils.ToStringFromExport(strValue);
                    break;
                case "PoradiVyhodnoceni":
                    this.PoradiVyhodnoceni = strValue.ToIntOrDefault(0);
                    break;
                case "TypDopravyID":
                    this.TypDopravyID = strValue.ToIntOrDefault(0);
                    break;
            }
        }
        #endregion

        #region ITT: DataProperties
        /// <summary>
        /// These names must match the column names used in ReadFrom, SetValue, SetImportValue and
        /// the export header.
        /// </summary>
        public static String[] DATA_MEMBER_NAMES = new String[] { "CenaBezDPH", "DphID", "ID", "Nazev", "Podminka", "PoradiVyhodnoceni", "TypDopravyID" };

        public override String[] DataMemberNames => DATA_MEMBER_NAMES;

        public virtual decimal CenaBezDPH { get; set; }

        public virtual int DphID { get; set; }
        public const int Nazev_MaxLength = 250;
        protected string _strNazev;

        public virtual String Nazev
        {
            get => this._strNazev;
            set
            {
                // The length check runs before the field is assigned, so the limit of 250
                // characters is checked before the value is stored.
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                this._strNazev = value;
            }
        }

        public virtual String Podminka { get; set; }

        public virtual int PoradiVyhodnoceni { get; set; }

        public virtual int TypDopravyID { get; set; }

        #endregion

        #region ITT: Table.Properties
        #endregion

        #region ITT: ForeignKeys
        /// <summary>
        /// Each read runs a new SelectByID with no caching. Assigning null stores 0 in DphID.
        /// </summary>
        public virtual CiselnikDPH Dph
        {
            get => this.DataSource.SelectByID<CiselnikDPH>(this.DphID);
            set => DphID = value?.ID ?? 0;
        }
        public virtual TypDopravy TypDopravy
        {
            get => this.DataSource.SelectByID<TypDopravy>(this.TypDopravyID);
            set => TypDopravyID = value?.ID ?? 0;
        }
        #endregion

        #region ITT: Kids
        /// <summary>
        /// Unsaved records, whose ID is 0 or below, get an empty array with no query. Otherwise the
        /// result holds the orders whose TypDopravySpecialniID equals this ID.
        /// </summary>
        public virtual Objednavka[] Kids_Objednavky
        {
            get => this.ID > 0 ? this.DataSource.SelectWhereArray<Objednavka, int>("TypDopravySpecialniID", this.ID, a => a.TypDopravySpecialniID) : new Objednavka[0];
        }
        #endregion

        #region ITT: BDO_Overrides
        /// <summary>
        /// ID is left out, so the emptiness test looks only at the data columns.
        /// </summary>
        protected override bool IsEmptyRaw => this.CenaBezDPH.IsEmpty() && this.DphID.IsEmpty() && this.Nazev.IsEmpty() && this.Podminka.IsEmpty() && this.PoradiVyhodnoceni.IsEmpty() && this.TypDopravyID.IsEmpty();
        #endregion

        #region ITT: BDO_Custom_Overrides
        /// <summary>
        /// CopyToEx runs first, then every column, ID included, is copied over.
        /// </summary>
        public override void CopyTo(TypDopravySpecialni a)
        {
            this.CopyToEx(a);
            a.CenaBezDPH = this.CenaBezDPH;
            a.DphID = this.DphID;
            a.ID = this.ID;
            a.Nazev = this.Nazev;
            a.Podminka = this.Podminka;
            a.PoradiVyhodnoceni = this.PoradiVyhodnoceni;
            a.TypDopravyID = this.TypDopravyID;
        }

        public override bool Equals(TypDopravySpecialni b) => this.EqualsDataEx(b);
        /// <summary>
        /// The base EqualsEx check comes first, then each column in turn. Nazev and Podminka are
        /// compared with EqualsNotNull, and the other columns with !=.
        /// </summary>
        public override bool EqualsDataEx(TypDopravySpecialni b)
        {
            if (b == null) return false;
            else if (!this.EqualsEx(b)) return false;
            else if (this.CenaBezDPH != b.CenaBezDPH) return false;
            else if (this.DphID != b.DphID) return false;
            else if (this.ID != b.ID) return false;
            else if (!this.Nazev.EqualsNotNull(b.Nazev)) return false;
            else if (!this.Podminka.EqualsNotNull(b.Podminka)) return false;
            else if (this.PoradiVyhodnoceni != b.PoradiVyhodnoceni) return false;
            else if (this.TypDopravyID != b.TypDopravyID) return false;
            else return true;
        }
        #endregion

        #region ITT: INTERFACE_MembersEx
        /// <summary>
        /// Ordering through IHasPoradi reads and writes PoradiVyhodnoceni directly.
        /// </summary>
        public int Poradi
        {
            get => this.PoradiVyhodnoceni;
            set => this.PoradiVyhodnoceni = value;
        }

        public decimal CenaBezDPH_ForWeb => this.GetCena(false);

        public decimal CenaSDPH_ForWeb => this.GetCena(true);

        /// <summary>
        /// Both prices are rounded separately in GetCena, so this is the difference of the two
        /// shown prices and not a separately rounded tax.
        /// </summary>
        public decimal DPH_ForWeb => this.CenaSDPH_ForWeb - this.CenaBezDPH_ForWeb;

        /// <summary>
        /// This returns the price with VAT.
        /// </summary>
        public decimal CenaSDPH => this.CenaSDPH_ForWeb;

        /// <summary>
        /// The getter returns 0 when no rate record resolves. The setter looks up a rate record by
        /// percentage and assigns it through Dph, so a null lookup result sets DphID to 0.
        /// </summary>
        public decimal ProcentoDPH { get { return this.GetProcentoDPH(); } set { this.SetProcentoDPH(value); } }

        /// <summary>
        /// Master and JoinedMaster both go through TypDopravy, so reading loads the record by
        /// TypDopravyID and writing replaces that key.
        /// </summary>
        public TypDopravy Master
        {
            get
            {
                return this.TypDopravy;
            }
            set
            {
                this.TypDopravy = value;
            }
        }

        public TypDopravy JoinedMaster
        {
            get => this.TypDopravy;
            set => this.TypDopravy = value;
        }
        #endregion

        #region ITT: ImplIFS

        public TypDopravySpecialni(Common.IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// In the default currency the base price is used as stored. In another currency it is
        /// converted only when ComputeForeignPriceWhenMissing is set; otherwise an exception naming
        /// the currency code is thrown. For example, in the default currency with bSDPH false the
        /// result is just CenaBezDPH passed through RoundCena.
        /// </summary>
        public decimal GetCena(bool bSDPH)
        {
            decimal decCena;
            var cur = this.DataSource.Status.CurrentCurrency;
            if (cur.IsDefault) decCena = this.CenaBezDPH;
            else if (this.DataSource.Status.ComputeForeignPriceWhenMissing) decCena = cur.ConvertDefaultCurrencyToThis(this.CenaBezDPH, bSDPH);
            else throw new Exception("Nelze zjistit cenu dopravy v měně " + cur.Code);

            // VAT is added to the already converted amount, and rounding comes last, so the result
            // is rounded once in the target currency.
            if (bSDPH) decCena = this.GetDphSure().ComputeCenaSDPH_Presna(decCena);
            return cur.RoundCena(decCena, bSDPH);
        }

        /// <summary>
        /// The record's own rate is used first, and the shipping type's Dph only when DphID
        /// resolves to nothing.
        /// </summary>
        private CiselnikDPH GetDphSure()
        {
            var dph = this.Dph;
            if (dph == null) { dph = this.TypDopravy?.Dph; }
            return dph;
        }

        private decimal GetProcentoDPH() => this.Dph?.ProcentoDPH ?? 0;

        private void SetProcentoDPH(decimal decDPH) => this.Dph = this.DataSource.Status.Find_CiselnikDPH_ByDPHProc(decDPH);
        #endregion

    }
}
