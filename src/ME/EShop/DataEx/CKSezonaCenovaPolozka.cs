/*
 * Maps one row of the CKSezonyCenovePolozky table to an object that links a season, an apartment
 * type and an item type to a price item, together with an ordering value. Rows come in through
 * ReadFrom, SetValue or SetImportValue and go out through SaveToDict or SqlToTextBuilder. Related
 * objects are not held: each is looked up with DataSource.SelectByID from its stored ID every time
 * it is read. Prices are not stored here either; they are read through the linked CenovaPolozka
 * for a currency and customer price group. Deleting a link also deletes its price item, and the
 * static Delete works through a batch in passes so that price items that still have kids are
 * deleted later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    public class CKSezonaCenovaPolozka : BaseDataObjectEx<CKSezonaCenovaPolozka>
    {
        public const string TABLE_NAME = "CKSezonyCenovePolozky";
        /// <summary>
        /// Columns are in the same order that SqlToTextBuilder writes the values, so the header and
        /// that method must change together.
        /// </summary>
        public const string SqlToTextBuilderHeader = "CenovaPolozkaID;ID;Poradi;SezonaID;TypApartmanuID;TypID";

        /// <summary>
        /// Lists the same six names that the SetValue and SetImportValue switches handle.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[] { "CenovaPolozkaID", "ID", "Poradi", "SezonaID", "TypApartmanuID", "TypID" };

        public CKSezonaCenovaPolozka(IDataManager dataSource) : base(dataSource)
        {
        }

        public override string DBTableName
        {
            get { return TABLE_NAME; }
        }

        public override string[] DataMemberNames
        {
            get { return DATA_MEMBER_NAMES; }
        }

        public virtual int CenovaPolozkaID { get; set; }

        public virtual int Poradi { get; set; }

        public virtual int SezonaID { get; set; }

        public virtual int TypApartmanuID { get; set; }

        public virtual int TypID { get; set; }

        /// <summary>
        /// Each get calls SelectByID with the current CenovaPolozkaID. The setter stores only the
        /// ID, and a null value stores 0, which SaveToDict passes through NullifyZero. The other
        /// three navigation properties work the same way.
        /// </summary>
        public virtual CenovaPolozka CenovaPolozka
        {
            get { return DataSource.SelectByID<CenovaPolozka>(CenovaPolozkaID); }
            set { CenovaPolozkaID = value?.ID ?? 0; }
        }

        public virtual CKSezona Sezona
        {
            get { return DataSource.SelectByID<CKSezona>(SezonaID); }
            set { SezonaID = value?.ID ?? 0; }
        }

        public virtual CKTypApartmanu TypApartmanu
        {
            get { return DataSource.SelectByID<CKTypApartmanu>(TypApartmanuID); }
            set { TypApartmanuID = value?.ID ?? 0; }
        }

        public virtual ObjednavkaExTypPolozky Typ
        {
            get { return DataSource.SelectByID<ObjednavkaExTypPolozky>(TypID); }
            set { TypID = value?.ID ?? 0; }
        }

        /// <summary>
        /// True only when all five non-ID fields are empty according to IntExt.IsEmpty. ID is not
        /// part of the test.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return FentaNex.Sys.IntExt.IsEmpty(CenovaPolozkaID)
                    && FentaNex.Sys.IntExt.IsEmpty(Poradi)
                    && FentaNex.Sys.IntExt.IsEmpty(SezonaID)
                    && FentaNex.Sys.IntExt.IsEmpty(TypApartmanuID)
                    && FentaNex.Sys.IntExt.IsEmpty(TypID);
            }
        }

        /// <summary>
        /// Needs a linked price item, because the looked-up object is used directly.
        /// </summary>
        public string Nazev
        {
            get { return this.CenovaPolozka.Nazev; }
        }

        public decimal CenaProdej
        {
            get { return CenaProdejSDPH_ForWeb; }
        }

        /// <summary>
        /// Reads the current currency and customer price group from DataSource.Status, so the value
        /// depends on that shared state at the moment of the read.
        /// </summary>
        public decimal CenaProdejSDPH_ForWeb
        {
            get { return CenaProdejSDPH(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku); }
        }

        /// <summary>
        /// Columns are read by name, and ReadFromFinish is called only after every field has been
        /// set.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            CenovaPolozkaID = rd.GetInt32("CenovaPolozkaID");
            ID = rd.GetInt32("ID");
            Poradi = rd.GetInt32("Poradi");
            SezonaID = rd.GetInt32("SezonaID");
            TypApartmanuID = rd.GetInt32("TypApartmanuID");
            TypID = rd.GetInt32("TypID");
            ReadFromFinish();
        }

        /// <summary>
        /// Names that are not listed fall through the switch and change nothing. Values that
        /// ToIntOrDefault cannot convert become 0.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "CenovaPolozkaID":
                    CenovaPolozkaID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "ID":
                    ID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "Poradi":
                    Poradi = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "SezonaID":
                    SezonaID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "TypApartmanuID":
                    TypApartmanuID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
                case "TypID":
                    TypID = ObjectExtension.ToIntOrDefault(objValue, 0);
                    break;
            }
        }

        /// <summary>
        /// Poradi is written as it is, while the four reference IDs go through NullifyZero. ID is
        /// added only when bSaveID is true.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["CenovaPolozkaID"] = FentaNex.Sys.IntExt.NullifyZero(CenovaPolozkaID, true);
            dict["Poradi"] = Poradi;
            dict["SezonaID"] = FentaNex.Sys.IntExt.NullifyZero(SezonaID, true);
            dict["TypApartmanuID"] = FentaNex.Sys.IntExt.NullifyZero(TypApartmanuID, true);
            dict["TypID"] = FentaNex.Sys.IntExt.NullifyZero(TypID, true);
            if (bSaveID)
                dict["ID"] = ID;
        }

        /// <summary>
        /// Writes the six integers in SqlToTextBuilderHeader order.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["CenovaPolozkaID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["Poradi"], sb);
            Utils.AddInt(rd["SezonaID"], sb);
            Utils.AddInt(rd["TypApartmanuID"], sb);
            Utils.AddInt(rd["TypID"], sb);
        }

        /// <summary>
        /// Same mapping as SetValue, but it takes the text form of an imported value.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "CenovaPolozkaID":
                    CenovaPolozkaID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "ID":
                    ID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "Poradi":
                    Poradi = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "SezonaID":
                    SezonaID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "TypApartmanuID":
                    TypApartmanuID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "TypID":
                    TypID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
            }
        }

        /// <summary>
        /// CopyToEx is called before the six fields are copied, ID included.
        /// </summary>
        public override void CopyTo(CKSezonaCenovaPolozka target)
        {
            CopyToEx(target);
            target.CenovaPolozkaID = CenovaPolozkaID;
            target.ID = ID;
            target.Poradi = Poradi;
            target.SezonaID = SezonaID;
            target.TypApartmanuID = TypApartmanuID;
            target.TypID = TypID;
        }

        public override bool Equals(CKSezonaCenovaPolozka other)
        {
            return EqualsDataEx(other);
        }

        /// <summary>
        /// A null other gives false, and EqualsEx must agree before the six fields, ID included,
        /// are compared.
        /// </summary>
        public override bool EqualsDataEx(CKSezonaCenovaPolozka other)
        {
            if (other == null)
                return false;
            if (!EqualsEx(other))
                return false;
            return CenovaPolozkaID == other.CenovaPolozkaID
                && ID == other.ID
                && Poradi == other.Poradi
                && SezonaID == other.SezonaID
                && TypApartmanuID == other.TypApartmanuID
                && TypID == other.TypID;
        }

        /// <summary>
        /// Takes the price from the linked price item, so a link is required.
        /// </summary>
        public decimal CenaProdejSDPH(Currency currency, CenovaSkupinaZakazniku skupina)
        {
            return this.CenovaPolozka.CenaProdejSDPH(currency, skupina);
        }

        /// <summary>
        /// Deletes in passes. Each pass deletes the links whose price item is missing or has no
        /// Kids_CenovePolozky and keeps the rest for the next pass. Deleting a link also deletes
        /// its price item, so a parent can become deletable once its kids are gone. Example: if A's
        /// price item is the parent of B's, pass 1 deletes B and postpones A, and pass 2 deletes A.
        /// </summary>
        public static void Delete(CKSezonaCenovaPolozka[] arrPolozky)
        {
            ArrayList remaining = new ArrayList(arrPolozky);
            while (remaining.Count != 0)
            {
                ArrayList postponed = new ArrayList();
                foreach (CKSezonaCenovaPolozka polozka in remaining)
                {
                    CenovaPolozka cenovaPolozka = polozka.CenovaPolozka;
                    if (cenovaPolozka == null || cenovaPolozka.Kids_CenovePolozky.Length == 0)
                        polozka.Delete();
                    else
                        postponed.Add(polozka);
                }
                // If a pass deletes nothing, the loop could never finish, so it throws instead.
                if (remaining.Count == postponed.Count)
                    throw new Exception("Chyba ve vazbách cenových položek");
                remaining = postponed;
            }
        }

        /// <summary>
        /// The season filter runs in the query, while the apartment-type filter runs in memory on
        /// the result. Both arguments must be non-null.
        /// </summary>
        public static CKSezonaCenovaPolozka[] FindBy(CKSezona sezona, CKTypApartmanu typApartmanu, IDataManager dataSource)
        {
            return dataSource.SelectWhere<CKSezonaCenovaPolozka, int>("SezonaID", sezona.ID, a => a.SezonaID)
                .Where(a => a.TypApartmanuID == typApartmanu.ID)
                .ToArray();
        }

        /// <summary>
        /// The price item is looked up before DeleteRaw removes this row, and is then deleted as
        /// well. If no price item is linked, only the row is removed.
        /// </summary>
        public override void Delete()
        {
            CenovaPolozka cenovaPolozka = this.CenovaPolozka;
            DataSource.DeleteRaw<CKSezonaCenovaPolozka>(this);
            if (cenovaPolozka != null)
                cenovaPolozka.Delete();
        }
    }
}
