/*
 * Represents one order line row of the PolozkyObjednavek table. It moves the row's columns between
 * a SqlDataReader, a name/value dictionary, import text and a semicolon-separated text export. It
 * also derives price, naming and shipping figures from those columns. The linked order, product
 * and product version are fetched through DataSource by their stored IDs on every access and are
 * not kept on the object. Prices start from the stored net unit price and VAT percent, and
 * shipment progress is the sum of the linked ObjednavkaExpedicePolozka rows.
 */
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;
using ME.EShop.Common;
using ME.EShop.Data;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace ME.EShop.DataEx
{
    [Serializable]
    public class PolozkaObjednavky : BaseDataObjectEx<PolozkaObjednavky>
    {
        public const string TABLE_NAME = "PolozkyObjednavek";
        /// <summary>
        /// Column order here must match the order of the Utils.Add calls in SqlToTextBuilder, since
        /// each exported row is written in that sequence.
        /// </summary>
        public const string SqlToTextBuilderHeader = "Code;DPHProc;ID;JednotkovaCena;Nazev;NazevKompaktni;NazevKompletni;ObjednavkaID;Pocet;ProduktID;SellingUnitName;VerzeProduktuID";
        public override string DBTableName { get { return TABLE_NAME; } }

        /// <summary>
        /// Reads every mapped column by name, then calls ReadFromFinish last so the base-class step
        /// runs after all fields are set.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            this.Code = rd.GetString("Code");
            this.DPHProc = rd.GetDecimal("DPHProc");
            this.ID = rd.GetInt32("ID");
            this.JednotkovaCena = rd.GetDecimal("JednotkovaCena");
            this.Nazev = rd.GetString("Nazev");
            this.NazevKompaktni = rd.GetString("NazevKompaktni");
            this.NazevKompletni = rd.GetString("NazevKompletni");
            this.ObjednavkaID = rd.GetInt32("ObjednavkaID");
            this.Pocet = rd.GetDecimal("Pocet");
            this.ProduktID = rd.GetInt32("ProduktID");
            this.SellingUnitName = rd.GetString("SellingUnitName");
            this.VerzeProduktuID = rd.GetInt32("VerzeProduktuID");
            this.ReadFromFinish();
        }

        /// <summary>
        /// Sets one field by column name and ignores unknown names without error; decimals are
        /// parsed with Culture.enUS, unlike SetImportValue.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "Code": this.Code = objValue as String; break;
                case "DPHProc": this.DPHProc = objValue.ToDecimalOrDefault(Culture.enUS); break;
                case "ID": this.ID = objValue.ToIntOrDefault(); break;
                case "JednotkovaCena": this.JednotkovaCena = objValue.ToDecimalOrDefault(Culture.enUS); break;
                case "Nazev": this.Nazev = objValue as String; break;
                case "NazevKompaktni": this.NazevKompaktni = objValue as String; break;
                case "NazevKompletni": this.NazevKompletni = objValue as String; break;
                case "ObjednavkaID": this.ObjednavkaID = objValue.ToIntOrDefault(); break;
                case "Pocet": this.Pocet = objValue.ToDecimalOrDefault(Culture.enUS); break;
                case "ProduktID": this.ProduktID = objValue.ToIntOrDefault(); break;
                case "SellingUnitName": this.SellingUnitName = objValue as String; break;
                case "VerzeProduktuID": this.VerzeProduktuID = objValue.ToIntOrDefault(); break;
            }
        }

        /// <summary>
        /// The three foreign keys go through NullifyZero, while prices, quantity and strings are
        /// written as they are; ID is written only when bSaveID is true.
        /// </summary>
        public override void SaveToDict(IDictionary<string, Object> dict, bool bSaveID)
        {
            dict["Code"] = Code;
            dict["DPHProc"] = DPHProc;
            dict["JednotkovaCena"] = JednotkovaCena;
            dict["Nazev"] = Nazev;
            dict["NazevKompaktni"] = NazevKompaktni;
            dict["NazevKompletni"] = NazevKompletni;
            dict["ObjednavkaID"] = ObjednavkaID.NullifyZero();
            dict["Pocet"] = Pocet;
            dict["ProduktID"] = ProduktID.NullifyZero();
            dict["SellingUnitName"] = SellingUnitName;
            dict["VerzeProduktuID"] = VerzeProduktuID.NullifyZero();
            if (bSaveID) dict["ID"] = ID;
        }

        /// <summary>
        /// Static, so rows can be streamed from a reader into export text without building objects;
        /// each value is appended in header order.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddString(rd["Code"], sb);
            Utils.AddDecimal(rd["DPHProc"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddDecimal(rd["JednotkovaCena"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddString(rd["NazevKompaktni"], sb);
            Utils.AddString(rd["NazevKompletni"], sb);
            Utils.AddInt(rd["ObjednavkaID"], sb);
            Utils.AddDecimal(rd["Pocet"], sb);
            Utils.AddInt(rd["ProduktID"], sb);
            Utils.AddString(rd["SellingUnitName"], sb);
            Utils.AddInt(rd["VerzeProduktuID"], sb);
        }

        /// <summary>
        /// Counterpart of SetValue for imported text: strings go through ToStringFromExport, and
        /// decimals are parsed with Culture.csCZ rather than the Culture.enUS used by SetValue.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "Code": this.Code = strValue.ToStringFromExport(); break;
                case "DPHProc": this.DPHProc = strValue.ToDecimalOrDefault(Culture.csCZ); break;
                case "ID": this.ID = strValue.ToIntOrDefault(); break;
                case "JednotkovaCena": this.JednotkovaCena = strValue.ToDecimalOrDefault(Culture.csCZ); break;
                case "Nazev": this.Nazev = strValue.ToStringFromExport(); break;
                case "NazevKompaktni": this.NazevKompaktni = strValue.ToStringFromExport(); break;
                case "NazevKompletni": this.NazevKompletni = strValue.ToStringFromExport(); break;
                case "ObjednavkaID": this.ObjednavkaID = strValue.ToIntOrDefault(); break;
                case "Pocet": this.Pocet = strValue.ToDecimalOrDefault(Culture.csCZ); break;
                case "ProduktID": this.ProduktID = strValue.ToIntOrDefault(); break;
                case "SellingUnitName": this.SellingUnitName = strValue.ToStringFromExport(); break;
                case "VerzeProduktuID": this.VerzeProduktuID = strValue.ToIntOrDefault(); break;
            }
        }

        public static string[] DATA_MEMBER_NAMES = { "Code", "DPHProc", "ID", "JednotkovaCena", "Nazev", "NazevKompaktni", "NazevKompletni", "ObjednavkaID", "Pocet", "ProduktID", "SellingUnitName", "VerzeProduktuID" };
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        /// <summary>
        /// The Code, Nazev and NazevKompletni setters pass the value to Utils__.CheckLength with
        /// their limit before the backing field changes; NazevKompaktni and SellingUnitName have no
        /// such check here.
        /// </summary>
        public const int Code_MaxLength = 50;
        protected string _strCode;
        public virtual String Code
        {
            get { return this._strCode; }
            set { Utils__.CheckLength(value, "Code", Code_MaxLength); this._strCode = value; }
        }

        public virtual decimal DPHProc { get; set; }
        public virtual decimal JednotkovaCena { get; set; }
        public const int Nazev_MaxLength = 250;
        protected string _strNazev;
        public virtual String Nazev
        {
            get { return this._strNazev; }
            set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); this._strNazev = value; }
        }

        public virtual String NazevKompaktni { get; set; }
        public const int NazevKompletni_MaxLength = 350;
        protected string _strNazevKompletni;
        public virtual String NazevKompletni
        {
            get { return this._strNazevKompletni; }
            set { Utils__.CheckLength(value, "NazevKompletni", NazevKompletni_MaxLength); this._strNazevKompletni = value; }
        }

        public virtual int ObjednavkaID { get; set; }
        public virtual decimal Pocet { get; set; }
        public virtual int ProduktID { get; set; }
        public virtual String SellingUnitName { get; set; }
        public virtual int VerzeProduktuID { get; set; }




        /// <summary>
        /// Each get queries DataSource by ObjednavkaID; assigning null stores 0, the same value an
        /// unset key holds.
        /// </summary>
        public virtual Objednavka Objednavka
        {
            get { return DataSource.SelectByID<Objednavka>(ObjednavkaID); }
            set { ObjednavkaID = value == null ? 0 : value.ID; }
        }

        public virtual Produkt Produkt
        {
            get { return DataSource.SelectByID<Produkt>(ProduktID); }
            set { ProduktID = value == null ? 0 : value.ID; }
        }

        public virtual VerzeProduktu VerzeProduktu
        {
            get { return DataSource.SelectByID<VerzeProduktu>(VerzeProduktuID); }
            set { VerzeProduktuID = value == null ? 0 : value.ID; }
        }

        /// <summary>
        /// Unsaved lines (ID zero or below) get an empty array without a query; otherwise the
        /// result is every shipment item whose PolozkaObjednavkyID equals this ID.
        /// </summary>
        public virtual ObjednavkaExpedicePolozka[] Kids_ObjednavkaExpedicePolozka { get { return ID <= 0 ? new ObjednavkaExpedicePolozka[0] : this.DataSource.SelectWhereArray<ObjednavkaExpedicePolozka, int>("PolozkaObjednavkyID", ID, a => a.PolozkaObjednavkyID); } }

        public PolozkaObjednavky(IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// True when every data field is empty; ID is left out, so a line that has only an ID still
        /// counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return Code.IsEmpty() && DPHProc.IsEmpty() && JednotkovaCena.IsEmpty() && Nazev.IsEmpty() && NazevKompaktni.IsEmpty() && NazevKompletni.IsEmpty() && ObjednavkaID.IsEmpty() && Pocet.IsEmpty() && ProduktID.IsEmpty() && SellingUnitName.IsEmpty() && VerzeProduktuID.IsEmpty();
            }
        }

        /// <summary>
        /// CopyToEx runs first, then all twelve columns including ID are copied, so the target
        /// takes over this row's identity too.
        /// </summary>
        public override void CopyTo(PolozkaObjednavky a)
        {
            this.CopyToEx(a);
            a.Code = this.Code;
            a.DPHProc = this.DPHProc;
            a.ID = this.ID;
            a.JednotkovaCena = this.JednotkovaCena;
            a.Nazev = this.Nazev;
            a.NazevKompaktni = this.NazevKompaktni;
            a.NazevKompletni = this.NazevKompletni;
            a.ObjednavkaID = this.ObjednavkaID;
            a.Pocet = this.Pocet;
            a.ProduktID = this.ProduktID;
            a.SellingUnitName = this.SellingUnitName;
            a.VerzeProduktuID = this.VerzeProduktuID;
        }

        public override bool Equals(PolozkaObjednavky b) { return EqualsDataEx(b); }

        /// <summary>
        /// Requires the base EqualsEx check and then every column, ID included, to match; strings
        /// are compared through EqualsNotNull.
        /// </summary>
        public override bool EqualsDataEx(PolozkaObjednavky b)
        {
            if (b == null) return false;
            else if (!EqualsEx(b)) return false;
            else if (!FentaNex.Sys.String_Extensions.EqualsNotNull(this.Code, b.Code)) return false;
            else if (this.DPHProc != b.DPHProc) return false;
            else if (!(this.ID == b.ID)) return false;
            else if (this.JednotkovaCena != b.JednotkovaCena) return false;
            else if (!FentaNex.Sys.String_Extensions.EqualsNotNull(this.Nazev, b.Nazev)) return false;
            else if (!FentaNex.Sys.String_Extensions.EqualsNotNull(this.NazevKompaktni, b.NazevKompaktni)) return false;
            else if (!FentaNex.Sys.String_Extensions.EqualsNotNull(this.NazevKompletni, b.NazevKompletni)) return false;
            else if (!(this.ObjednavkaID == b.ObjednavkaID)) return false;
            else if (this.Pocet != b.Pocet) return false;
            else if (!(this.ProduktID == b.ProduktID)) return false;
            else if (!FentaNex.Sys.String_Extensions.EqualsNotNull(this.SellingUnitName, b.SellingUnitName)) return false;
            else if (!(this.VerzeProduktuID == b.VerzeProduktuID)) return false;
            else return true;
        }



        public Decimal CenaJednotkovaBezDPH { get { return this.JednotkovaCena; } }
        /// <summary>
        /// The gross unit price is rounded with Round2 before any multiplication; for example,
        /// JednotkovaCena 100 and DPHProc 21 give 100 * 1.21 = 121.
        /// </summary>
        public Decimal CenaJednotkovaSDPH { get { return (JednotkovaCena * (1 + DPHProc / 100)).Round2(); } }

        public Decimal CenaBezDPH { get { return this.JednotkovaCena * this.Pocet; } }
        /// <summary>
        /// Line totals multiply by Pocet after that rounding: with Pocet 3 the net total is 300,
        /// the gross total is 363 and DPH is the difference, 63.
        /// </summary>
        public Decimal CenaSDPH { get { return this.CenaJednotkovaSDPH * this.Pocet; } }
        public Decimal DPH { get { return CenaSDPH - CenaBezDPH; } }

        public Decimal CenaCelkovaBezDPH_ForWeb { get { return CenaBezDPH; } }
        public Decimal CenaCelkovaSDPH_ForWeb { get { return CenaSDPH; } }

        public Decimal CenaJednotkovaBezDPH_ForWeb { get { return CenaJednotkovaBezDPH; } }
        /// <summary>
        /// The _ForWeb strings are formatted through the currency in
        /// DataSource.Status.CurrentCurrency as it is at call time.
        /// </summary>
        public string CenaJednotkovaBezDPHString_ForWeb { get { return DataSource.Status.CurrentCurrency.MenaToString(CenaJednotkovaBezDPH); } }
        public Decimal CenaJednotkovaSDPH_ForWeb { get { return CenaJednotkovaSDPH; } }
        public string CenaJednotkovaSDPHString_ForWeb { get { return DataSource.Status.CurrentCurrency.MenaToString(CenaJednotkovaSDPH); } }

        public string CenaCelkovaBezDPHString_ForWeb { get { return DataSource.Status.CurrentCurrency.MenaToString(CenaCelkovaBezDPH_ForWeb); } }
        public string CenaCelkovaSDPHString_ForWeb { get { return DataSource.Status.CurrentCurrency.MenaToString(CenaCelkovaSDPH_ForWeb); } }

        public Decimal DPH_ForWeb { get { return DPH; } }
        public string DPHString_ForWeb { get { return DataSource.Status.CurrentCurrency.MenaToString(DPH); } }

        /// <summary>
        /// Builds a new price object from the net unit price, VAT percent and current currency;
        /// CenaCelkova scales it by Pocet with that type's multiply operator.
        /// </summary>
        public CenovaDanovaPolozka CenaJednotkova { get { return new CenovaDanovaPolozka(this.CenaJednotkovaBezDPH, this.DPHProc, this.DataSource.Status.CurrentCurrency); } }
        public CenovaDanovaPolozka CenaCelkova { get { return this.CenaJednotkova * Pocet; } }

        /// <summary>
        /// Fills Code, Nazev, NazevKompletni and NazevKompaktni only where they are missing,
        /// preferring the product version's values and falling back to the product, then saves with
        /// UpdateSmart. Without a linked product it returns before changing or saving anything.
        /// </summary>
        public void Cisteni()
        {
            Produkt product = this.Produkt;
            VerzeProduktu version = this.VerzeProduktu;
            if (product == null) return;

            if (Code == null)
            {
                if (version != null) Code = version.KodProduktu;
                else Code = product.Code;
            }

            if (Nazev == null)
            {
                this.Nazev = this.Produkt.Nazev;
            }

            if (this.NazevKompletni == null)
            {
                if (version != null) this.NazevKompletni = version.NazevDoObjednavkyPlochy;
                else this.NazevKompletni = product.Nazev;
            }

            // The other fields are filled only when null, but NazevKompaktni is also replaced when
            // it is an empty string.
            if (this.NazevKompaktni.IsEmpty())
            {
                if (version != null) NazevKompaktni = version.NazevKompaktni;
                else NazevKompaktni = product.NazevLang;
            }

            this.UpdateSmart();
        }






        public ObjednavkaExpedicePolozka[] ExpedovanePolozky
        {
            get
            {
                return this.Kids_ObjednavkaExpedicePolozka;
            }
        }

        /// <summary>
        /// Uses Math.Round's default midpoint-to-even rule, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public int PocetVyexpedovanychInt { get { return (int)Math.Round(this.PocetVyexpedovanych); } }
        public decimal PocetVyexpedovanych
        {
            get
            {
                return this.ExpedovanePolozky.Select(a => a.Pocet).Sum();
            }
        }
        public int ZbyvaVyexpedovatInt { get { return (int)Math.Round(this.ZbyvaVyexpedovat); } }
        /// <summary>
        /// Ordered quantity minus shipped quantity, with no clamping. Pocet 5 with shipments of 2
        /// and 1.5 leaves 1.5, which ZbyvaVyexpedovatInt rounds to 2. Shipping more than was
        /// ordered gives a negative value.
        /// </summary>
        public decimal ZbyvaVyexpedovat
        {
            get
            {
                return this.Pocet - this.PocetVyexpedovanych;
            }
        }











        public decimal Pocet_ForWeb { get { return this.Pocet.RoundOptimal(); } }
        public String Nazev_ForWeb { get { return this.Nazev; } }

        public int PocetInt { get { return (int)Math.Round(Pocet); } }

        /// <summary>
        /// Fallback chain: the stored NazevKompletni, then the version's name, then the product
        /// name, and the literal "Nedefinovaný" when neither record exists.
        /// </summary>
        public string NazevDoObjednavkyPlochy
        {
            get
            {
                if (NazevKompletni != null) return NazevKompletni;
                VerzeProduktu version = this.VerzeProduktu;
                if (version != null) return version.NazevDoObjednavkyPlochy;
                Produkt product = this.Produkt;
                if (product != null) return product.Nazev;
                return "Nedefinovaný";
            }
        }

        /// <summary>
        /// The same chain for the code: stored Code, then the version's KodProduktu, then the
        /// product's Code, and otherwise the literal.
        /// </summary>
        public string Kod
        {
            get
            {
                if (Code != null) return Code;
                VerzeProduktu version = this.VerzeProduktu;
                if (version != null) return version.KodProduktu;
                Produkt product = this.Produkt;
                if (product != null) return product.Code;
                return "Nedefinovaný";
            }
        }


        /// <summary>
        /// Because Kod falls back to a literal, the code prefix is left out only when the value Kod
        /// finds is an empty string.
        /// </summary>
        public string NazevProFakturu
        {
            get
            {
                if (Kod.IsNotEmpty()) return Kod + " " + NazevKompaktni;
                return NazevKompaktni;
            }
        }

        /// <summary>
        /// Prefers the version's ImageEx; the null-conditional reads return null when the version
        /// or product record is absent.
        /// </summary>
        public virtual ImageOriginal Image
        {
            get
            {
                ImageOriginal img1;
                img1 = this.VerzeProduktu?.ImageEx;
                if (img1 != null) return img1;
                return this.Produkt?.MasterImage;
            }
        }
    }
}
