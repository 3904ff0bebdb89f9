/*
 * Maps SmsTyp rows (table SmsTypy: CenaBezDPH, Enum and Nazev) with the same column-name-based
 * persistence as the other Sms data classes. The Enum column holds the name of an ETyp member.
 * GetByEnum uses that name to find a row and Create uses it to store one. When the table has fewer
 * than two rows, GetAll makes sure a lowcost and a high row exist, creating any missing one with a
 * fixed Nazev and CenaBezDPH. It then reads the table again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Data;
using FentaNex.Text;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public partial class SmsTyp : BaseDataObjectEx<SmsTyp>
    {
        public const string TABLE_NAME = "SmsTypy";
        /// <summary>
        /// The columns here are in alphabetical order with CenaBezDPH first, and SqlToTextBuilder,
        /// SetImportValue and DATA_MEMBER_NAMES follow that same order.
        /// </summary>
        public const string SqlToTextBuilderHeader = "CenaBezDPH;Enum;ID;Nazev";
        public const int Enum_MaxLength = 50;
        public const int Nazev_MaxLength = 150;

        protected string _strEnum;
        protected string _strNazev;

        public override string DBTableName => TABLE_NAME;

        public override void ReadFrom(SqlDataReader rd)
        {
            CenaBezDPH = rd.GetDecimal(nameof(CenaBezDPH));
            Enum = rd.GetString(nameof(Enum));
            ID = rd.GetInt32(nameof(ID));
            Nazev = rd.GetString(nameof(Nazev));

            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case nameof(CenaBezDPH):
                    this.CenaBezDPH = objValue.ToDecimalOrDefault(FentaNex.Sys.Globalization.Culture.enUS, 0);
                    break;
                case nameof(Enum):
                    this.Enum = objValue as String;
                    break;
                case nameof(ID):
                    this.ID = objValue.ToIntOrDefault(0);
                    break;
                case nameof(Nazev):
                    this.Nazev = objValue as String;
                    break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict[nameof(CenaBezDPH)] = this.CenaBezDPH;
            dict[nameof(Enum)] = this.Enum;
            dict[nameof(Nazev)] = this.Nazev;

            if (bSaveID) dict[nameof(ID)] = this.ID;
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddDecimal(rd[nameof(CenaBezDPH)], sb);
            Utils.AddString(rd[nameof(Enum)], sb);
            Utils.AddInt(rd[nameof(ID)], sb);
            Utils.AddString(rd[nameof(Nazev)], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case nameof(CenaBezDPH):
                    this.CenaBezDPH = strValue.ToDecimalOrDefault(FentaNex.Sys.Globalization.Culture.csCZ, 0); // Number1
                    break;
                case nameof(Enum):
                    this.Enum = Utils.ToStringFromExport(strValue); // Text1
                    break;
                case nameof(ID):
                    this.ID = strValue.ToIntOrDefault(0); // Number2
                    break;
                case nameof(Nazev):
                    this.Nazev = Utils.ToStringFromExport(strValue); // Text2
                    break;
            }
        }

        public static string[] DATA_MEMBER_NAMES = new string[] {nameof(CenaBezDPH), nameof(Enum), nameof(ID), nameof(Nazev)};
        public override string[] DataMemberNames => DATA_MEMBER_NAMES;

        public virtual decimal CenaBezDPH { get; set; }

        public virtual string Enum
        {
            get { return _strEnum; }
            set
            {
                Utils__.CheckLength(value, nameof(Enum), Enum_MaxLength);
                _strEnum = value;
            }
        }

        public virtual string Nazev
        {
            get { return _strNazev; }
            set
            {
                Utils__.CheckLength(value, nameof(Nazev), Nazev_MaxLength);
                _strNazev = value;
            }
        }

        /// <summary>
        /// An unsaved row (ID 0 or below) gets an empty array; otherwise it gets the SmsMessageSent
        /// rows whose SmsTypID equals this ID.
        /// </summary>
        public virtual SmsMessageSent[] Kids_SmsMessagesSent => ID > 0 ? DataSource.SelectWhereArray<SmsMessageSent, int>("SmsTypID", ID, a => a.SmsTypID) : new SmsMessageSent[0];
    }
    public partial class SmsTyp
    {
        /// <summary>
        /// Member names, not their numbers, are what gets stored: ETyp.lowcost.ToString() yields
        /// "lowcost" in the Enum column, so renaming a member stops existing rows from being found.
        /// </summary>
        public enum ETyp
        {
            lowcost = 0,
            high = 1,
        }

        /// <summary>
        /// ID plays no part in emptiness; only CenaBezDPH, Enum and Nazev are checked.
        /// </summary>
        protected override bool IsEmptyRaw => CenaBezDPH.IsEmpty() && Enum.IsEmpty() && Nazev.IsEmpty();

        public override void CopyTo(SmsTyp a)
        {
            CopyToEx(a);
            a.CenaBezDPH = this.CenaBezDPH;
            a.Enum = this.Enum;
            a.ID = this.ID;
            a.Nazev = this.Nazev;
        }

        public override bool Equals(SmsTyp b) => EqualsDataEx(b);
        public override bool EqualsDataEx(SmsTyp b)
        {
            if (b == null) { return false; }
            else if (!EqualsEx(b)) { return false; }
            else if (this.CenaBezDPH != b.CenaBezDPH) { return false; }
            else if (!this.Enum.EqualsNotNull(b.Enum)) { return false; }
            else if (this.ID != b.ID) { return false; }
            else if (!this.Nazev.EqualsNotNull(b.Nazev)) { return false; }
            else { return true; }
        }

        /// <summary>
        /// Takes the key as free text, while GetByEnum converts an ETyp; both return the first
        /// matching row.
        /// </summary>
        public static SmsTyp FindByEnum(string strEnum, IDataManager dataSource)
        {
            return dataSource.SelectWhereFirst("Enum", strEnum, (SmsTyp a) => a.Enum);
        }

        /// <summary>
        /// Matches the counterpart by its Enum key, not by ID.
        /// </summary>
        public static SmsTyp FindByExternal(SmsTyp smsTyp, IDataManager dataSource)
        {
            return FindByEnum(smsTyp.Enum, dataSource);
        }

        public static SmsTyp[] GetAll(IDataManager dataSource)
        {
            // create default
            SmsTyp[] arrFound = dataSource.SelectAll<SmsTyp>().ToArray<SmsTyp>();

            // The defaults are checked only below two rows. With just a "high" row, lowcost is
            // missing and gets created at 0.5 while high is left alone, giving two rows. With two
            // or more rows of any keys, nothing is created.
            if (arrFound.Length < 2)
            {
                if (GetByEnum(ETyp.lowcost, dataSource) == null)
                {
                    Create(SmsTyp.ETyp.lowcost, "Nízkonákladová", 0.5M, dataSource);
                }

                if (GetByEnum(ETyp.high, dataSource) == null)
                {
                    Create(SmsTyp.ETyp.high, "Vysoká kvalita", 1.0M, dataSource);
                }
            }
            
            // Read again so any rows created above are included in the result.
            arrFound = dataSource.SelectAll<SmsTyp>().ToArray<SmsTyp>();

            return arrFound;
        }

        public static SmsTyp GetByEnum(SmsTyp.ETyp eTyp, IDataManager dataSource)
        {
            return dataSource.SelectWhereFirst("Enum", eTyp.ToString(), (SmsTyp a) => a.Enum);
        }

        public SmsTyp(IDataManager dataSource) : base(dataSource) { }

        /// <summary>
        /// The Enum key is set from the ETyp member name, and the object is passed to UpdateSmart
        /// before it is returned.
        /// </summary>
        private static SmsTyp Create(ETyp eTyp, string strNazev, decimal decCenaBezDPH, IDataManager dataSource)
        {
            SmsTyp smsTyp = new SmsTyp(dataSource);
            smsTyp.Enum = eTyp.ToString();
            smsTyp.Nazev = strNazev;
            smsTyp.CenaBezDPH = decCenaBezDPH;
            smsTyp.UpdateSmart();
            return smsTyp;
        }

    } // class SmsTyp
} // namespace ME.EShop.DataEx
