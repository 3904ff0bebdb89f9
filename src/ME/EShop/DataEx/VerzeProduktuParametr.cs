/*
 * Holds one parameter value of a product version: it links a VerzeProduktuID to a VlastnostID and
 * stores the value in one of the typed columns (DateTimeValue, DecValue, IntValue, TextValue) or
 * as a HodnotaVyctovaID. Rows arrive by several routes. ReadFrom reads a SqlDataReader. SetValue
 * takes loose objects parsed with en-US culture. SetImportValue takes exported text parsed with
 * cs-CZ culture. SaveToDict writes the fields back out, and SqlToTextBuilder streams a reader row
 * as text. The navigation properties turn the stored IDs back into objects through
 * DataSource.SelectByID.
 */
using System;
using System.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using ME.EShop.Common;
using FentaNex.Sys.Globalization;

namespace ME.EShop.DataEx
{
    public class
        VerzeProduktuParametr : BaseDataObjectEx<VerzeProduktuParametr>, IHodnotaBase, FentaNex.Sys.IHasID,
            ME.EShop.Common.IHasIDataManager, IComboSlave<ME.EShop.DataEx.VerzeProduktu, VerzeProduktuParametr>, IHasDeleteSmart,
            IHasJoinedMaster<VerzeProduktu>, FentaNex.Sys.IHasClone<VerzeProduktuParametr>
    {
        /// <summary>
        /// Column order of the text export; it must match the order of the Add calls in
        /// SqlToTextBuilder, or values land under the wrong headings.
        /// </summary>
        public const string SqlToTextBuilderHeader =
            "DateTimeValue;DecValue;HodnotaVyctovaID;ID;IntValue;TextValue;VerzeProduktuID;VlastnostID";

        public override string DBTableName
        {
            get { return TABLE_NAME; }
        }

        /// <summary>
        /// Reads each column by name, so column order in the query does not matter; ReadFromFinish
        /// runs only after every field is assigned.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            DateTimeValue = rd.GetDateTime("DateTimeValue");
            DecValue = rd.GetDecimal("DecValue");
            HodnotaVyctovaID = rd.GetInt32("HodnotaVyctovaID");
            ID = rd.GetInt32("ID");
            IntValue = rd.GetInt32("IntValue");
            TextValue = rd.GetString("TextValue");
            VerzeProduktuID = rd.GetInt32("VerzeProduktuID");
            VlastnostID = rd.GetInt32("VlastnostID");

            ReadFromFinish();
        }

        /// <summary>
        /// Names not listed in the switch are ignored without error. Dates and decimals are parsed
        /// with en-US culture, unlike SetImportValue.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case @"DateTimeValue":
                    DateTimeValue = objValue.ToDateTimeOrDefault(Culture.enUS);
                    break;

                case @"DecValue":
                    DecValue = objValue.ToDecimalOrDefault(Culture.enUS);
                    break;

                case @"HodnotaVyctovaID":
                    HodnotaVyctovaID = objValue.ToIntOrDefault();
                    break;

                case @"ID":
                    ID = objValue.ToIntOrDefault();
                    break;

                case @"IntValue":
                    IntValue = objValue.ToIntOrDefault();
                    break;

                case @"TextValue":
                    // The "as" cast yields null for any non-string value, for example a boxed
                    // number.
                    TextValue = objValue as string;
                    break;

                case @"VerzeProduktuID":
                    VerzeProduktuID = objValue.ToIntOrDefault();
                    break;

                case @"VlastnostID":
                    VlastnostID = objValue.ToIntOrDefault();
                    break;
            }
        }

        /// <summary>
        /// Entries are set through the indexer, so existing keys are overwritten. The three foreign
        /// keys go through NullifyZero, while IntValue keeps a plain zero. ID is written only when
        /// bSaveID is true; otherwise any ID entry already in dict is left as it was.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict[@"DateTimeValue"] = DateTimeValue;
            dict[@"DecValue"] = DecValue;
            dict[@"HodnotaVyctovaID"] = HodnotaVyctovaID.NullifyZero();
            dict[@"IntValue"] = IntValue;
            dict[@"TextValue"] = TextValue;
            dict[@"VerzeProduktuID"] = VerzeProduktuID.NullifyZero();
            dict[@"VlastnostID"] = VlastnostID.NullifyZero();
            if (bSaveID) dict[@"ID"] = ID;
        }

        /// <summary>
        /// Reads the raw reader values straight into the builder without building an object, in the
        /// column order of SqlToTextBuilderHeader.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddDateTime(rd[@"DateTimeValue"], sb);
            Utils.AddDecimal(rd[@"DecValue"], sb);
            Utils.AddInt(rd["HodnotaVyctovaID"], sb);
            Utils.AddInt(rd[@"ID"], sb);
            Utils.AddInt(rd[@"IntValue"], sb);
            Utils.AddString(rd["TextValue"], sb);
            Utils.AddInt(rd[@"VerzeProduktuID"], sb);
            Utils.AddInt(rd[@"VlastnostID"], sb);
        }

        /// <summary>
        /// Import counterpart of SetValue. It uses cs-CZ culture, so a decimal written as "1,5"
        /// parses to 1.5. TextValue goes through Utils.ToStringFromExport rather than being taken
        /// as it is.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case @"DateTimeValue":
                    DateTimeValue = strValue.ToDateTimeOrDefault(Culture.csCZ);
                    break;

                case @"DecValue":
                    DecValue = strValue.ToDecimalOrDefault(Culture.csCZ);
                    break;

                case @"HodnotaVyctovaID":
                    HodnotaVyctovaID = strValue.ToIntOrDefault();
                    break;

                case @"ID":
                    ID = strValue.ToIntOrDefault();
                    break;

                case @"IntValue":
                    IntValue = strValue.ToIntOrDefault();
                    break;

                case @"TextValue":
                    TextValue = Utils.ToStringFromExport(strValue);
                    break;

                case @"VerzeProduktuID":
                    VerzeProduktuID = strValue.ToIntOrDefault();
                    break;

                case @"VlastnostID":
                    VlastnostID = strValue.ToIntOrDefault();
                    break;
            }
        }

        public override string[] DataMemberNames
        {
            get { return DATA_MEMBER_NAMES; }
        }

        /// <summary>
        /// Lists the same eight names in the same order as SqlToTextBuilderHeader.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new[]
        {
            "DateTimeValue",
            "DecValue",
            "HodnotaVyctovaID",
            "ID",
            "IntValue",
            "TextValue",
            "VerzeProduktuID",
            "VlastnostID"
        };

        public const string TABLE_NAME = "VerzeProduktuParametr";

        // Properties 

        public virtual System.DateTime DateTimeValue { get; set; }

        public virtual decimal DecValue { get; set; }

        public virtual int HodnotaVyctovaID { get; set; }

        public virtual int IntValue { get; set; }

        public virtual string TextValue { get; set; }

        public virtual int VerzeProduktuID { get; set; }

        public virtual int VlastnostID { get; set; }

        /// <summary>
        /// Each get runs a fresh SelectByID on the current ID, and nothing is cached. Setting null
        /// stores 0.
        /// </summary>
        public virtual ME.EShop.DataEx.HodnotaVyctova HodnotaVyctova
        {
            get { return DataSource.SelectByID<HodnotaVyctova>(HodnotaVyctovaID); }
            set { HodnotaVyctovaID = value?.ID ?? 0; }
        }

        public virtual ME.EShop.DataEx.VerzeProduktu VerzeProduktu
        {
            get { return DataSource.SelectByID<VerzeProduktu>(VerzeProduktuID); }
            set { VerzeProduktuID = value?.ID ?? 0; }
        }

        public virtual ME.EShop.DataEx.Vlastnost Vlastnost
        {
            get { return DataSource.SelectByID<Vlastnost>(VlastnostID); }
            set { VlastnostID = value?.ID ?? 0; }
        }

        /// <summary>
        /// True only when all seven value and key fields are empty. ID is not checked, so a record
        /// with only an ID still counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return DateTimeValue.IsEmpty() &&
                       DecValue.IsEmpty() &&
                       HodnotaVyctovaID.IsEmpty() &&
                       IntValue.IsEmpty() &&
                       TextValue.IsEmpty() &&
                       VerzeProduktuID.IsEmpty() &&
                       VlastnostID.IsEmpty();
            }
        }

        /// <summary>
        /// CopyToEx runs before the fields are assigned. ID is copied as well, so the copy carries
        /// the same identity as the source.
        /// </summary>
        public override void CopyTo(ME.EShop.DataEx.VerzeProduktuParametr a)
        {
            CopyToEx(a);
            a.DateTimeValue = DateTimeValue;
            a.DecValue = DecValue;
            a.HodnotaVyctovaID = HodnotaVyctovaID;
            a.ID = ID;
            a.IntValue = IntValue;
            a.TextValue = TextValue;
            a.VerzeProduktuID = VerzeProduktuID;
            a.VlastnostID = VlastnostID;
        }

        /// <summary>
        /// Equality covers ID as well as the values, so two records with identical values but
        /// different IDs are not equal.
        /// </summary>
        public override bool Equals(VerzeProduktuParametr b)
        {
            return EqualsDataEx(b);
        }

        public override bool EqualsDataEx(VerzeProduktuParametr b)
        {
            if (b == null) return false;
            if (!base.EqualsEx(b)) return false;
            if (DateTimeValue != b.DateTimeValue) return false;
            if (DecValue != b.DecValue) return false;
            if (HodnotaVyctovaID != b.HodnotaVyctovaID) return false;
            if (ID != b.ID) return false;
            if (IntValue != b.IntValue) return false;
            if (!TextValue.EqualsNotNull(b.TextValue)) return false;
            if (VerzeProduktuID != b.VerzeProduktuID) return false;
            if (VlastnostID != b.VlastnostID) return false;
            return true;
        }

        /// <summary>
        /// The base constructor runs before the checks, so a null verze first hands a null
        /// DataSource to base and only then throws. A version or property that exists but still has
        /// ID 0 is rejected with ArgumentNullException as well.
        /// </summary>
        public VerzeProduktuParametr(VerzeProduktu verze, EShop.DataEx.Vlastnost vlastnost) : base(verze?.DataSource)
        {
            if (verze == null || verze.ID == 0) throw new ArgumentNullException();
            if (vlastnost == null || vlastnost.ID == 0) throw new ArgumentNullException();
            // Assigning through the navigation setters stores only the IDs. A later read of
            // VerzeProduktu or Vlastnost queries DataSource again.
            VerzeProduktu = verze;
            Vlastnost = vlastnost;
        }

        public VerzeProduktuParametr(IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Alias for VerzeProduktu, so each get performs the same SelectByID lookup.
        /// </summary>
        public VerzeProduktu JoinedMaster
        {
            get { return VerzeProduktu; }
            set { VerzeProduktu = value; }
        }

        /// <summary>
        /// These Hodnota members expose the value under the IHodnotaBase names. The computed ones
        /// delegate to extension methods on this instance, and the plain ones read and write the
        /// typed columns directly.
        /// </summary>
        public DateTime? HodnotaDateTimeX => this.GetHodnotaDateTimeX();
        public bool JeNenulova => this.GetJeNenulova();

        public int HodnotaInt
        {
            get { return IntValue; }
            set { IntValue = value; }
        }

        public decimal HodnotaDec
        {
            get { return DecValue; }
            set { DecValue = value; }
        }

        public string HodnotaText
        {
            get { return TextValue; }
            set { TextValue = value; }
        }

        public DateTime HodnotaDateTime
        {
            get { return DateTimeValue; }
            set { DateTimeValue = value; }
        }

        public string HodnotaSJednotkou => this.GetHodnotaSJednotkou();
        public string HodnotaJakoText => this.GetHodnotaJakoText();

        /// <summary>
        /// Untyped access to the value; both get and set are delegated to IHodnotaBase_Extensions.
        /// </summary>
        public object Value 
        { 
            get { return IHodnotaBase_Extensions.GetValue(this); } 
            set { IHodnotaBase_Extensions.SetValue(this, value); } 
        }
    }
}
