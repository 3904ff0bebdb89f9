/*
 * Maps one row of the EshopDiscountCodes table onto an object and moves its ten columns between
 * several forms: a SqlDataReader, a generic name/value setter, a dictionary used for saving, a
 * text export and a text import. Nullable columns (MaxUsages, MinimumOrderAmount and the two
 * dates) use the X variants of the readers, converters and writers, so NULL stays null instead of
 * becoming a default value. The generic setter parses decimals and dates with en-US culture, while
 * import uses cs-CZ, so the same text can parse differently on the two paths. GetTypSlevovehoKodu
 * turns the stored integer DiscountType into an enum value.
 */
namespace ME.EShop.DataEx
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    using FentaNex.Data.Sql;
    using FentaNex.Sys;
    using FentaNex.Sys.Globalization;
    using FentaNex.Text;

    using ME.EShop.Common;
    using ME.EShopCore.DataEx;

    public class EshopDiscountCode : BaseDataObjectEx<EshopDiscountCode>
    {
        public const string TABLE_NAME = "EshopDiscountCodes";

        /// <summary>
        /// Column names in alphabetical order, matching the case labels of SetValue and
        /// SetImportValue; DataMemberNames returns this same array instance.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES =
        {
            "CodeText",
            "CurrentUsageCount",
            "Description",
            "DiscountType",
            "DiscountValue",
            "ID",
            "MaxUsages",
            "MinimumOrderAmount",
            "ValidFromDate",
            "ValidToDate",
        };

        /// <summary>
        /// Lists the columns separated by semicolons in exactly the order SqlToTextBuilder writes
        /// them, so adding or reordering a column means changing both places together.
        /// </summary>
        public const string SqlToTextBuilderHeader =
            "CodeText;" +
            "CurrentUsageCount;" +
            "Description;" +
            "DiscountType;" +
            "DiscountValue;" +
            "ID;" +
            "MaxUsages;" +
            "MinimumOrderAmount;" +
            "ValidFromDate;" +
            "ValidToDate";

        /// <summary>
        /// Backing field kept explicit so the CodeText setter can run its length check before
        /// storing.
        /// </summary>
        protected string _strCodeText;
        public const int CodeText_MaxLength = 64;

        public override string DBTableName { get { return TABLE_NAME; } }

        /// <summary>
        /// Non-nullable columns use the plain getters, and nullable columns use the X getters so a
        /// DB NULL maps to null.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            CodeText = rd.GetString("CodeText");
            CurrentUsageCount = rd.GetInt32("CurrentUsageCount");
            Description = rd.GetString("Description");
            DiscountType = rd.GetInt32("DiscountType");
            DiscountValue = rd.GetDecimal("DiscountValue");
            ID = rd.GetInt32("ID");
            MaxUsages = rd.GetInt32X("MaxUsages");
            MinimumOrderAmount = rd.GetDecimalX("MinimumOrderAmount");
            ValidFromDate = rd.GetDateTimeX("ValidFromDate");
            ValidToDate = rd.GetDateTimeX("ValidToDate");

            // Runs only after every column has been assigned, so any finishing logic sees the
            // complete row.
            this.ReadFromFinish();
        }

        /// <summary>
        /// Names not covered by a case are ignored without error. Strings are taken with "as
        /// string", so a non-string value becomes null. Non-nullable numbers fall back to 0 when
        /// conversion fails.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "CodeText":
                    CodeText = objValue as string;
                    break;

                case "CurrentUsageCount":
                    CurrentUsageCount = objValue.ToIntOrDefault(0);
                    break;

                case "Description":
                    Description = objValue as string;
                    break;

                case "DiscountType":
                    DiscountType = objValue.ToIntOrDefault(0);
                    break;

                case "DiscountValue":
                    // en-US culture means "12.50" is read with a dot as the decimal separator.
                    DiscountValue = objValue.ToDecimalOrDefault(Culture.enUS, 0);
                    break;

                case "ID":
                    ID = objValue.ToIntOrDefault(0);
                    break;

                case "MaxUsages":
                    MaxUsages = objValue.ToIntX();
                    break;

                case "MinimumOrderAmount":
                    MinimumOrderAmount = objValue.ToDecimalX(Culture.enUS);
                    break;

                case "ValidFromDate":
                    ValidFromDate = objValue.ToDateTimeX(Culture.enUS);
                    break;

                case "ValidToDate":
                    ValidToDate = objValue.ToDateTimeX(Culture.enUS);
                    break;
            }
        }

        /// <summary>
        /// ID is written only when bSaveID is true, so callers can leave it out of the dictionary.
        /// When it is false, any ID key already in the dictionary is left untouched.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["CodeText"] = CodeText;
            dict["CurrentUsageCount"] = CurrentUsageCount;
            dict["Description"] = Description;
            dict["DiscountType"] = DiscountType;
            dict["DiscountValue"] = DiscountValue;
            dict["MaxUsages"] = MaxUsages;
            dict["MinimumOrderAmount"] = MinimumOrderAmount;
            dict["ValidFromDate"] = ValidFromDate;
            dict["ValidToDate"] = ValidToDate;

            if (bSaveID)
            {
                dict["ID"] = ID;
            }
        }

        /// <summary>
        /// Copies raw reader values straight into the text builder without creating an object. The
        /// call order here must stay aligned with SqlToTextBuilderHeader.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddString(rd["CodeText"], sb);
            Utils.AddInt(rd["CurrentUsageCount"], sb);
            Utils.AddString(rd["Description"], sb);
            Utils.AddInt(rd["DiscountType"], sb);
            Utils.AddDecimal(rd["DiscountValue"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddIntX(rd["MaxUsages"], sb);
            Utils.AddDecimalX(rd["MinimumOrderAmount"], sb);
            Utils.AddDateTimeX(rd["ValidFromDate"], sb);
            Utils.AddDateTimeX(rd["ValidToDate"], sb);
        }

        /// <summary>
        /// Import text is parsed with cs-CZ culture, so a decimal arrives as "12,50" rather than
        /// "12.50". Text fields go through Utils.ToStringFromExport.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "CodeText":
                    CodeText = Utils.ToStringFromExport(strValue);
                    break;

                case "CurrentUsageCount":
                    CurrentUsageCount = strValue.ToIntOrDefault(0);
                    break;

                case "Description":
                    Description = Utils.ToStringFromExport(strValue);
                    break;

                case "DiscountType":
                    DiscountType = strValue.ToIntOrDefault(0);
                    break;

                case "DiscountValue":
                    DiscountValue = strValue.ToDecimalOrDefault(Culture.csCZ, 0);
                    break;

                case "ID":
                    ID = strValue.ToIntOrDefault(0);
                    break;

                case "MaxUsages":
                    // An empty field is a NULL column (no limit); ToIntX would throw on "".
                    MaxUsages = strValue.IsEmptyTrim() ? null : strValue.ToIntX();
                    break;

                case "MinimumOrderAmount":
                    MinimumOrderAmount = strValue.ToDecimalX(Culture.csCZ);
                    break;

                case "ValidFromDate":
                    // An empty or whitespace-only field yields null instead of being passed to the
                    // date parser.
                    ValidFromDate = strValue.IsEmptyTrim() ? null : strValue.ToDateTimeX(Culture.csCZ);
                    break;

                case "ValidToDate":
                    ValidToDate = strValue.IsEmptyTrim() ? null : strValue.ToDateTimeX(Culture.csCZ);
                    break;
            }
        }

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        public virtual string CodeText
        {
            get { return _strCodeText; }
            set
            {
                // Incoming values are checked against the 64-character limit before the field is
                // assigned; every path that sets CodeText, including ReadFrom and CopyTo, goes
                // through this check.
                Utils__.CheckLength(value, "CodeText", CodeText_MaxLength);
                _strCodeText = value;
            }
        }

        public virtual int CurrentUsageCount { get; set; }

        public virtual string Description { get; set; }

        public virtual int DiscountType { get; set; }

        public virtual decimal DiscountValue { get; set; }

        public virtual int? MaxUsages { get; set; }

        public virtual decimal? MinimumOrderAmount { get; set; }

        public virtual DateTime? ValidFromDate { get; set; }

        public virtual DateTime? ValidToDate { get; set; }

        /// <summary>
        /// True only when every data column is empty, zero or null. ID is not part of the test, so
        /// an object with only an ID set still counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                return (CodeText.IsEmpty() && CurrentUsageCount.IsEmpty() && Description.IsEmpty() && DiscountType.IsEmpty() && DiscountValue.IsEmpty() && !MaxUsages.HasValue && !MinimumOrderAmount.HasValue && ValidFromDate.IsEmpty() && ValidToDate.IsEmpty());
            }
        }

        /// <summary>
        /// CopyToEx runs first, then every column, ID included, is copied onto the target.
        /// </summary>
        public override void CopyTo(EshopDiscountCode a)
        {
            this.CopyToEx(a);

            a.CodeText = CodeText;
            a.CurrentUsageCount = CurrentUsageCount;
            a.Description = Description;
            a.DiscountType = DiscountType;
            a.DiscountValue = DiscountValue;
            a.ID = ID;
            a.MaxUsages = MaxUsages;
            a.MinimumOrderAmount = MinimumOrderAmount;
            a.ValidFromDate = ValidFromDate;
            a.ValidToDate = ValidToDate;
        }

        public override bool Equals(EshopDiscountCode b)
        {
            return this.EqualsDataEx(b);
        }

        /// <summary>
        /// A null argument is unequal. The base EqualsEx must pass before the columns are compared
        /// one by one, and the method returns at the first difference.
        /// </summary>
        public override bool EqualsDataEx(EshopDiscountCode b)
        {
            if (b == null)
            {
                return false;
            }
            if (!EqualsEx(b)) return false;

            if (!CodeText.EqualsNotNull(b.CodeText)) return false;
            if (CurrentUsageCount != b.CurrentUsageCount) return false;
            if (!Description.EqualsNotNull(b.Description)) return false;
            if (DiscountType != b.DiscountType) return false;
            if (DiscountValue != b.DiscountValue) return false;
            if (ID != b.ID) return false;
            // Lifted nullable comparison: two nulls are equal, and null against any value is
            // unequal.
            if (MaxUsages != b.MaxUsages) return false;
            if (MinimumOrderAmount != b.MinimumOrderAmount) return false;
            if (ValidFromDate != b.ValidFromDate) return false;
            if (ValidToDate != b.ValidToDate) return false;

            return true;
        }

        /// <summary>
        /// The data manager is only handed to the base class.
        /// </summary>
        public EshopDiscountCode(IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Casts the stored integer to the enum and returns only SumaPeněz or Procento. Any other
        /// stored integer throws NotImplementedException, including a 0 left by a failed conversion
        /// if 0 is neither member.
        /// </summary>
        public TypSlevovehoKodu GetTypSlevovehoKodu()
        {
            switch ((TypSlevovehoKodu)DiscountType)
            {
                case ME.EShopCore.DataEx.TypSlevovehoKodu.SumaPeněz:
                    return ME.EShopCore.DataEx.TypSlevovehoKodu.SumaPeněz;
                case ME.EShopCore.DataEx.TypSlevovehoKodu.Procento:
                    return ME.EShopCore.DataEx.TypSlevovehoKodu.Procento;
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
