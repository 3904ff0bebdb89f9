/*
 * Maps one ProduktVariantaPolozka row, linked to its parent ProduktVarianta through
 * ProduktVariantaID, onto an object and back. It uses the same ReadFrom, SaveToDict, SetValue,
 * SetImportValue and SqlToTextBuilder pattern as its parent. Only CenaBezDPH is stored; the price
 * with DPH is derived on demand by the CiselnikDPH reached through ProduktVarianta, then Produkt,
 * then Dph, and the first two steps each query the data source. The ForWeb properties round either
 * price with the current currency from DataSource.Status, and GetCena_ForWeb picks one of them by
 * a flag. Setting CenaSDPH_Presna converts the value back and overwrites CenaBezDPH.
 */
using FentaNex;
using FentaNex.Sys;
using FentaNex.Web;
using FentaNex.Text;
using FentaNex.Collections;
using FentaNex.Collections.Generic;
using FentaNex.Sys.Globalization;
using FentaNex.Data.Sql;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace ME.EShop.DataEx
    {
    /// <summary>
    /// ProduktVariantaID is the link to the parent row, and the parent's
    /// Kids_ProduktVariantaPolozka selects on this column.
    /// </summary>
    public class ProduktVariantaPolozka:BaseDataObjectEx<ProduktVariantaPolozka>, IComboMaster<ProduktVariantaPolozka>, IComboComponent<ProduktVariantaPolozka>, IHasID, IHasUpdateSmart, IHasDeleteSmart, IHasStoredValue<ProduktVariantaPolozka>, IHasInsert, IHasUpdate, IHasDelete, IHasChanged, IHasCopyTo<ProduktVariantaPolozka>, IHasDuplicatingCleanup<ProduktVariantaPolozka>, IHasPoradi
        {
        // Member(s)
        public const string TABLE_NAME="ProduktVariantaPolozka";
        /// <summary>
        /// CenaBezDPH comes first here, and SqlToTextBuilder and DATA_MEMBER_NAMES follow this same
        /// column order.
        /// </summary>
        public const string SqlToTextBuilderHeader="CenaBezDPH;ID;Nazev;Poradi;ProduktVariantaID";

        // DBTableName
        public override string DBTableName
            {
            get
                {
                return TABLE_NAME;
                }
            }

        // METHOD: ReadFrom
        public override void ReadFrom(SqlDataReader rd)
            {
            // All five columns are read before ReadFromFinish, and Nazev goes through its setter
            // and so through the 250-character check.
            CenaBezDPH=rd.GetDecimal("CenaBezDPH");
            ID=rd.GetInt32("ID");
            Nazev=rd.GetString("Nazev");
            Poradi=rd.GetInt32("Poradi");
            ProduktVariantaID=rd.GetInt32("ProduktVariantaID");
			this.ReadFromFinish();
            }

        // METHOD: SetValue
        public override void SetValue(string strName, object objValue)
            {
            switch(strName)
                {
                case "CenaBezDPH":
                    // SetValue parses decimals with Culture.enUS, while SetImportValue uses
                    // Culture.csCZ, so the same text may not give the same CenaBezDPH on both
                    // paths; 0 is the default.
                    CenaBezDPH=objValue.ToDecimalOrDefault(Culture.enUS, 0);
                    break;
                case "ID":
                    ID=objValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    Nazev=objValue as string;
                    break;
                case "Poradi":
                    Poradi=objValue.ToIntOrDefault(0);
                    break;
                case "ProduktVariantaID":
                    ProduktVariantaID=objValue.ToIntOrDefault(0);
                    break;
                }
            }

        // METHOD: SaveToDict
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
            {
            dict["CenaBezDPH"]=CenaBezDPH;
            dict["Nazev"]=Nazev;
            dict["Poradi"]=Poradi;
            // Only the parent key goes through NullifyZero, carrying the 0 that the
            // ProduktVarianta setter stores for null; a zero price or Poradi is written as it is.
            dict["ProduktVariantaID"]=ProduktVariantaID.NullifyZero();
            if(bSaveID)
                dict["ID"]=ID;
            }

        // METHOD: SqlToTextBuilder
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
            {
            // The order of these writes must follow SqlToTextBuilderHeader, starting with the
            // decimal price.
            Utils.AddDecimal(rd["CenaBezDPH"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddInt(rd["Poradi"], sb);
            Utils.AddInt(rd["ProduktVariantaID"], sb);
            }

        // METHOD: SetImportValue
        public override void SetImportValue(string strName, string strValue)
            {
            switch(strName)
                {
                case "CenaBezDPH":
                    // Exported text is parsed with Culture.csCZ, unlike the enUS parsing in
                    // SetValue.
                    CenaBezDPH=strValue.ToDecimalOrDefault(Culture.csCZ, 0);
                    break;
                case "ID":
                    ID=strValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    Nazev=Utils.ToStringFromExport(strValue);
                    break;
                case "Poradi":
                    Poradi=strValue.ToIntOrDefault(0);
                    break;
                case "ProduktVariantaID":
                    ProduktVariantaID=strValue.ToIntOrDefault(0);
                    break;
                }
            }

        // DataMemberNames
        public static string[] DATA_MEMBER_NAMES=new string[]{"CenaBezDPH","ID","Nazev","Poradi","ProduktVariantaID"};
        public override string[] DataMemberNames
            {
            get
                {
                return DATA_MEMBER_NAMES;
                }
            }

        // Property: decimal
        public virtual decimal CenaBezDPH { get; set; }

        // MEMBER: nvarchar
        public const int Nazev_MaxLength=250;
        protected string _strNazev;

        // Property: nvarchar
        public virtual string Nazev
            {
            get
                {
                return _strNazev;
                }
            set
                {
                // The limit here is 250, not the 150 used by ProduktVarianta.Nazev.
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev=value;
                }
            }

        // Property: int
        public virtual int Poradi { get; set; }

        // Property: int1
        public virtual int ProduktVariantaID { get; set; }

        // Property: INDEXES
        public virtual ProduktVarianta ProduktVarianta
            {
            get
                {
                // Queried on each read; Produkt and Dph below go through this getter, so every
                // price with DPH starts with this lookup.
                return DataSource.SelectByID<ProduktVarianta>(ProduktVariantaID);
                }
            set
                {
                ProduktVariantaID=value==null ? 0 : value.ID;
                }
            }

        // IsEmptyRaw
        protected override bool IsEmptyRaw
            {
            get
                {
                // ID is excluded, as in ProduktVarianta, so a zero price with no name, order or
                // parent counts as empty.
                return CenaBezDPH.IsEmpty()
                         && Nazev.IsEmpty()
                         && Poradi.IsEmpty()
                         && ProduktVariantaID.IsEmpty();
                }
            }

        // Method: CopyTo
        public override void CopyTo(ProduktVariantaPolozka a)
            {
            // Base state is copied first, then CenaBezDPH and the other columns, ID included; the
            // derived prices need no copy because they are computed from CenaBezDPH.
            CopyToEx(a);
            a.CenaBezDPH=CenaBezDPH;
            a.ID=ID;
            a.Nazev=Nazev;
            a.Poradi=Poradi;
            a.ProduktVariantaID=ProduktVariantaID;
            }

        // Method: Equals
        public override bool Equals(ProduktVariantaPolozka b)
            {
            // After the null and EqualsEx checks, compares CenaBezDPH first, then ID, Nazev,
            // Poradi and ProduktVariantaID.
            return EqualsDataEx(b);
            }

        // Method: EqualsDataEx
        public override bool EqualsDataEx(ProduktVariantaPolozka b)
            {
            // Check for null
            if(b==null)
                return false;

            // Comparators: Calling EqualsEx
            else if(!EqualsEx(b))
                return false;

            // Properties: Comparators
            else if(CenaBezDPH!=b.CenaBezDPH)
                return false;
            else if(ID!=b.ID)
                return false;
            else if(!Nazev.EqualsNotNull(b.Nazev))
                return false;
            else if(Poradi!=b.Poradi)
                return false;
            else if(ProduktVariantaID!=b.ProduktVariantaID)
                return false;

            // OK
            return true;
            }

        // Property: CenaBezDPH_ForWeb
        public decimal CenaBezDPH_ForWeb
            {
            get
                {
                // Rounds the stored price with RoundBezDPH of the currency in DataSource.Status,
                // so the result depends on that status when read.
                return DataSource.Status.CurrentCurrency.RoundBezDPH(CenaBezDPH);
                }
            }

        // Property: CenaSDPH_Presna
        public decimal CenaSDPH_Presna
            {
            get
                {
                // No field backs this property: the getter computes from CenaBezDPH and the setter
                // writes CenaBezDPH, so a set followed by a get round-trips only as far as the two
                // Dph computations invert each other.
                return GetCenaSDPH_Presna();
                }
            set
                {
                SetCenaSDPH_Presna(value);
                }
            }

        // Property: CenaSDPH_ForWeb
        public decimal CenaSDPH_ForWeb
            {
            get
                {
                // Rounds the exact price with DPH, not CenaBezDPH_ForWeb, so the value is rounded
                // once, from the unrounded amount.
                return DataSource.Status.CurrentCurrency.RoundSDPH(CenaSDPH_Presna);
                }
            }

        // Property: Produkt
        public Produkt Produkt
            {
            get
                {
                // Two lookups: the parent variant by ProduktVariantaID, then its product by that
                // variant's ProduktID.
                return ProduktVarianta.Produkt;
                }
            }

        // Property: Dph
        public CiselnikDPH Dph
            {
            get
                {
                // The rate comes from the parent product, so every item of one variant uses that
                // product's CiselnikDPH.
                return this.Produkt.Dph;
                }
            }

        // CONSTRUCTOR 
        public ProduktVariantaPolozka(ME.EShop.Common.IDataManager dataSource):base(dataSource)
            {
            }

        // Method: GetCena_ForWeb
        public decimal GetCena_ForWeb(bool bSDPH)
            {
            // True returns the rounded price with DPH, false the rounded price without it.
            return bSDPH ? CenaSDPH_ForWeb : CenaBezDPH_ForWeb;
            }

        // Method: GetCenaSDPH_Presna
        private decimal GetCenaSDPH_Presna()
            {
            // Dph is resolved again on each call, through ProduktVarianta and Produkt.
            return Dph.ComputeCenaSDPH_Presna(CenaBezDPH);
            }            

        // Method: SetCenaSDPH_Presna
        private void SetCenaSDPH_Presna(decimal decValue)
            {
            // Converts the given price with DPH back into CenaBezDPH, the only stored price.
            CenaBezDPH=Dph.ComputeCenaBezDPH_Presna(decValue);
            }
        }
    }
