/*
 * Checks whether a stored discount code can be used today and turns it into a Czech message or a
 * discount figure for an order. Codes come from the injected IDataManager through GetByCode or
 * SelectAll. CanDiscountApplyError and CanDiscountApply apply the same rules in the same order:
 * start date, end date, usage limit, then minimum order. Each pricing and text helper calls
 * CanDiscountApply first. GetDiscountType maps the stored integer to TypSlevovehoKodu, which picks
 * between the percent and fixed-amount branches.
 */
using System;
using System.Linq;
using System.Text;
using ME.EShop.DataEx;
using ME.EShop.Common;
using FentaNex.Sys;

namespace ME.EShopCore.DataEx
{
    public class EshopDiscountCode_Manager
    {
        private readonly IDataManager _dataManager;

        public EshopDiscountCode_Manager(IDataManager dataManager)
        {
            _dataManager = dataManager ?? throw new ArgumentNullException(nameof(dataManager));
        }

        /// <summary>
        /// Loads every code and returns true if at least one applies now. The order amount passed
        /// down is null, so the minimum-order rule is not checked here.
        /// </summary>
        public bool CanShowDiscountCode()
        {
            var discounts = _dataManager.SelectAll<EshopDiscountCode>().Where(CanShowCode).ToArray();
            return discounts.Length > 0;
        }

        private bool CanShowCode(EshopDiscountCode code)
        {
            bool can = CanDiscountApply(code, null);
            return can;
        }

        /// <summary>
        /// Passes codeText through unchanged and returns the first record the data manager yields
        /// for a CodeText match, or null when there is none.
        /// </summary>
        public EshopDiscountCode GetByCode(string codeText)
        {
            EshopDiscountCode code = _dataManager
                .SelectWhere<EshopDiscountCode, string>("CodeText", codeText, a => a.CodeText)
                .FirstOrDefault();

            return code;
        }

        public static string GetDiscountMark(EshopDiscountCode code)
        {
            TypSlevovehoKodu discountType = GetDiscountType(code);

            switch (discountType)
            {
                case TypSlevovehoKodu.SumaPeněz: return "Kč";
                case TypSlevovehoKodu.Procento: return "%";
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Checks customer input in a fixed order: blank text, unknown code, then the date, usage
        /// and minimum-order rules. The first failure returns false with its message; success
        /// returns true with the GetInfoText description. The order amount is null, so a minimum
        /// order never rejects the code at this stage.
        /// </summary>
        public (bool CanUse, string CodeInfoText) EvaluateCodeText(string text)
        {
            if (String.IsNullOrWhiteSpace(text))
            {
                return (false, "Slevový kód je prázdný");
            }

            EshopDiscountCode code = GetByCode(text);

            if (code == null)
            {
                return (false, $"Slevový kód '{text}' je neplatný");
            }

            string errText = CanDiscountApplyError(code, null);

            if (errText != null)
            {
                return (false, errText);
            }

            // CanDiscountApply repeats the checks CanDiscountApplyError has just passed, so this
            // branch runs only if the two methods disagree.
            bool canApply = CanDiscountApply(code, null);

            if (!canApply)
            {
                return (false, $"Interní chyba");
            }

            string codeInfo = GetInfoText(code);

            return (true, codeInfo);
        }



        /// <summary>
        /// Builds the value with its unit mark, then the optional from and to dates and the
        /// optional minimum order. When MaxUsages is set, it adds a second sentence with the usage
        /// cap.
        /// </summary>
        public static string GetInfoText(EshopDiscountCode code)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"Slevový kód '{code.CodeText}' poskytuje slevu");

            string mark = GetDiscountMark(code);
            sb.Append($" {code.DiscountValue.TrimTrailingZeros().ToStringCZ()} {mark}");

            if (code.ValidFromDate.HasValue || code.ValidToDate.HasValue)
            {
                if (code.ValidFromDate.HasValue)
                {
                    sb.Append($" od {code.ValidFromDate:dd.MM.yyyy}");
                }

                if (code.ValidToDate.HasValue)
                {
                    sb.Append($" do {code.ValidToDate:dd.MM.yyyy}");
                }
            }


            if (code.MinimumOrderAmount.HasValue)
            {
                sb.Append($" při objednávce nad {code.MinimumOrderAmount.Value.TrimTrailingZeros().ToStringCZ()} Kč");
            }

            if (code.MaxUsages.HasValue)
            {
                sb.Append($". Slevový kód může být použit nejvýše {code.MaxUsages.Value}x.");
            }

            return sb.ToString();
        }

        /// <summary>
        /// A shorter label than GetInfoText: "Sleva", the value with its mark and the optional
        /// minimum order, without dates or the usage cap.
        /// </summary>
        public static string GetSlevaText(EshopDiscountCode code)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"Sleva");

            string mark = GetDiscountMark(code);
            sb.Append($" {code.DiscountValue.TrimTrailingZeros().ToStringCZ()} {mark}");

            if (code.MinimumOrderAmount.HasValue)
            {
                sb.Append($" při objednávce nad {code.MinimumOrderAmount.Value.TrimTrailingZeros().ToStringCZ()} Kč");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the message for the first failing rule, or null when the code applies. Dates are
        /// compared by calendar day with DateTime.Today, so a code stays valid all through its
        /// ValidToDate day. The lifted nullable comparisons mean a null MaxUsages never blocks.
        /// Likewise, a null MinimumOrderAmount or a null orderAmount lets the minimum-order rule
        /// pass.
        /// </summary>
        public static string CanDiscountApplyError(EshopDiscountCode discountCode, decimal? orderAmount)
        {
            if (discountCode == null) throw new ArgumentNullException(nameof(discountCode));

            DateTime now = DateTime.Today;

            var fromDate = discountCode.ValidFromDate?.Date;
            var toDate = discountCode.ValidToDate?.Date;

            if (fromDate.HasValue && fromDate.Value > now)
            {
                return $"Slevový kód '{discountCode.CodeText}' bude platit až od {fromDate.Value:dd.MM.yyyy}";
            }
            else if (toDate.HasValue && toDate.Value < now)
            {
                return $"Slevovému kódu '{discountCode.CodeText}' vypršela platnost dne {toDate.Value:dd.MM.yyyy}";
            }
            else if (discountCode.CurrentUsageCount >= discountCode.MaxUsages)
            {
                return $"Slevovému kódu '{discountCode.CodeText}' byl vyčerpán povolený počet použití";
            }
            else if (discountCode.MinimumOrderAmount > orderAmount)
            {
                return $"Slevový kód '{discountCode.CodeText}' poskyne slevu až při objednávce nad {discountCode.MinimumOrderAmount} Kč";
            }


            return null;
        }

        /// <summary>
        /// Boolean twin of CanDiscountApplyError with the same rules in the same order. The two
        /// must stay in step, because EvaluateCodeText reports any disagreement as an internal
        /// error.
        /// </summary>
        public static bool CanDiscountApply(EshopDiscountCode discountCode, decimal? orderAmount)
        {
            if (discountCode == null) throw new ArgumentNullException(nameof(discountCode));

            DateTime now = DateTime.Today;

            var fromDate = discountCode.ValidFromDate?.Date;
            var toDate = discountCode.ValidToDate?.Date;

            if (fromDate.HasValue && fromDate.Value > now)
            {
                return false;
            }

            if (toDate.HasValue && toDate.Value < now)
            {
                return false;
            }

            if (discountCode.CurrentUsageCount >= discountCode.MaxUsages)
            {
                return false;
            }

            if (discountCode.MinimumOrderAmount > orderAmount)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the discount as a money amount, or 0 when the code does not apply to this order.
        /// Percent example: order 1000 at 15 gives 1000 * 15 / 100 = 150. Fixed example: 300 off an
        /// order of 200 is capped to 200.
        /// </summary>
        public static decimal GetDiscountPrice(EshopDiscountCode discountCode, decimal orderAmount)
        {
            if (discountCode == null) throw new ArgumentNullException(nameof(discountCode));

            if (CanDiscountApply(discountCode, orderAmount) == false)
            {
                return 0m;
            }

            TypSlevovehoKodu discountType = GetDiscountType(discountCode);

            switch (discountType)
            {
                case TypSlevovehoKodu.Procento:
                    return ComputeDiscountPercent(orderAmount, discountCode.DiscountValue);
                case TypSlevovehoKodu.SumaPeněz:
                    return CorrectDiscountAmount(orderAmount, discountCode.DiscountValue);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Gives the discount as a percentage of the order. A fixed amount is converted: 150 off
        /// 600 gives 150 / (600 / 100) = 25, and an amount above the order gives 100. An order of 0
        /// with a value of 0 reaches the division and throws DivideByZeroException.
        /// </summary>
        public static decimal GetDiscountPercent(EshopDiscountCode discountCode, decimal orderAmountSDPH)
        {
            if (discountCode == null) throw new ArgumentNullException(nameof(discountCode));

            if (CanDiscountApply(discountCode, orderAmountSDPH) == false)
            {
                return 0m;
            }

            TypSlevovehoKodu discountType = GetDiscountType(discountCode);
            decimal discountPercent;

            switch (discountType)
            {
                case TypSlevovehoKodu.Procento:
                    if (discountCode.DiscountValue < 0 || discountCode.DiscountValue > 100) throw new ArgumentOutOfRangeException(nameof(discountCode.DiscountValue));
                    discountPercent = discountCode.DiscountValue;
                    break;
                case TypSlevovehoKodu.SumaPeněz:
                    if (discountCode.DiscountValue < 0) throw new ArgumentOutOfRangeException();
                    if (discountCode.DiscountValue > orderAmountSDPH)
                        discountPercent = 100m;
                    else
                        discountPercent = discountCode.DiscountValue / (orderAmountSDPH / 100m);
                    break;
                default:
                    throw new NotImplementedException();
            }

            return discountPercent;
        }

        /// <summary>
        /// A negative order amount, or a percent outside 0 to 100, throws ArgumentException.
        /// </summary>
        private static decimal ComputeDiscountPercent(decimal orderAmount, decimal percent)
        {
            if (orderAmount < 0) throw new ArgumentException();
            if (percent < 0 || percent > 100) throw new ArgumentException();

            return orderAmount * percent / 100;
        }

        /// <summary>
        /// Caps a fixed discount at the order amount; both inputs must be non-negative.
        /// </summary>
        private static decimal CorrectDiscountAmount(decimal orderAmount, decimal discountAmount)
        {
            if (orderAmount < 0) throw new ArgumentException();
            if (discountAmount < 0) throw new ArgumentException();

            if (discountAmount > orderAmount)
                discountAmount = orderAmount;

            return discountAmount;
        }

        /// <summary>
        /// A stored 0 is read as Procento, as is the Procento value itself. Any value other than
        /// these and SumaPeněz throws ArgumentOutOfRangeException.
        /// </summary>
        public static TypSlevovehoKodu GetDiscountType(EshopDiscountCode discountCode)
        {
            if (discountCode == null) throw new ArgumentNullException(nameof(discountCode));

            switch (discountCode.DiscountType)
            {
                case 0:
                case (int)TypSlevovehoKodu.Procento:
                    return TypSlevovehoKodu.Procento;
                case (int)TypSlevovehoKodu.SumaPeněz:
                    return TypSlevovehoKodu.SumaPeněz;
                default:
                    throw new ArgumentOutOfRangeException(nameof(discountCode));
            }
        }

        /// <summary>
        /// Only Procento and SumaPeněz are written; any other value throws and leaves DiscountType
        /// unchanged.
        /// </summary>
        public static void SetDiscountCodeType(EshopDiscountCode discountCode, TypSlevovehoKodu discountTypeEnum)
        {
            if (discountCode == null) throw new ArgumentNullException(nameof(discountCode));

            switch (discountTypeEnum)
            {
                case TypSlevovehoKodu.Procento:
                case TypSlevovehoKodu.SumaPeněz:
                    discountCode.DiscountType = (int)discountTypeEnum;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(discountTypeEnum));
            }
        }

        /// <summary>
        /// Returns null when the code is not usable now, with the minimum order not checked. A
        /// percent must be below 100 here, so a 100 percent code throws, unlike in
        /// GetDiscountPercent.
        /// </summary>
        public static string GetMessageForPriceTable(EshopDiscountCode slevovyKod)
        {
            if (!CanDiscountApply(slevovyKod, null))
            {
                return null;
            }

            TypSlevovehoKodu discountType = GetDiscountType(slevovyKod);
            string text;

            switch (discountType)
            {
                case TypSlevovehoKodu.Procento:
                    if (slevovyKod.DiscountValue < 0m || slevovyKod.DiscountValue >= 100) throw new ArgumentOutOfRangeException();
                    text = $"Na zboží je uplatněna sleva {slevovyKod.DiscountValue.TrimTrailingZeros()} %";
                    break;
                case TypSlevovehoKodu.SumaPeněz:
                    text = $"Na zboží je uplatněna sleva {slevovyKod.DiscountValue.TrimTrailingZeros()} Kč";
                    break;
                default: throw new NotImplementedException();
            }

            return text;
        }
    }
}
