/*
 * Computes prices of an IZbozi_Cena item for the currency and customer price group held in
 * DataSource.Status. For the default currency with no group, a unit price comes from the item's
 * own stored price; otherwise it comes from CenaEx. Package prices multiply a unit price by
 * PocetKusuVBaleni and round once with the currency. The recommended price falls back to the
 * item's own price, and the discount and saving methods compare the two. The _ForWeb methods
 * forward to their plain counterparts.
 */
using System;
using FentaNex.Sys;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShop.DataEx
{
    public static class IZbozi_Cena_Extension
    {
        public static decimal GetDoporucenaCenaBaleniSDPH(this IZbozi_Cena zbozi) => zbozi.DataSource.Status.CurrentCurrency.RoundSDPH(zbozi.DoporucenaCenaSDPH * zbozi.PocetKusuVBaleni);
        public static decimal GetDoporucenaCenaBaleniSDPH_ForWeb(this IZbozi_Cena zbozi) => zbozi.GetDoporucenaCenaBaleniSDPH();

        public static decimal GetDoporucenaCenaBezDPH(this IZbozi_Cena zbozi) => zbozi.GetDoporucenaCena(false);
        public static decimal GetDoporucenaCenaSDPH(this IZbozi_Cena zbozi) => zbozi.GetDoporucenaCena(true);

        /// <summary>
        /// The recommended price is used only when it exists, is initialised and is above zero.
        /// Otherwise the item's own web price is returned, so discounts computed from it come out
        /// as zero.
        /// </summary>
        public static decimal GetDoporucenaCena(this IZbozi_Cena zbozi, bool bSDPH)
        {
            Cena doporucenaCena = zbozi.DoporucenaCena;
            if (doporucenaCena != null && doporucenaCena.JeInicializovana)
            {
                decimal d = doporucenaCena.GetCena(bSDPH);
                if (d > decimal.Zero)
                    return d;
            }
            return zbozi.GetCena_ForWeb(bSDPH);
        }

        /// <summary>
        /// Both sides go through Round0 before the strict greater-than comparison.
        /// </summary>
        public static bool GetZobrazitDoporucenouCenu(this IZbozi_Cena zbozi) => zbozi.DoporucenaCenaBezDPH.Round0() > zbozi.CenaBezDPHSure.Round0();

        public static decimal RoundBezDPH(this IZbozi_Cena zbozi, decimal decCenaBezDPH) => zbozi.DataSource.Status.CurrentCurrency.RoundBezDPH(decCenaBezDPH);
        public static decimal RoundSDPH(this IZbozi_Cena zbozi, decimal decCenaSDPH) => zbozi.DataSource.Status.CurrentCurrency.RoundSDPH(decCenaSDPH);

        public static decimal GetCenaBaleniBezDPH_ForWeb(this IZbozi_Cena zbozi) => zbozi.RoundBezDPH(zbozi.CenaBezDPH_ForWeb * zbozi.PocetKusuVBaleni);
        public static decimal GetCenaBaleniSDPH_ForWeb(this IZbozi_Cena zbozi) => zbozi.RoundSDPH(zbozi.CenaSDPH_ForWeb * zbozi.PocetKusuVBaleni);

        public static decimal GetCenaBaleniOdBezDPH_ForWeb(this IZbozi_Cena zbozi)
        {
            decimal odBezDph = zbozi.CenaOdBezDPH_ForWeb;
            return zbozi.RoundBezDPH(odBezDph * zbozi.PocetKusuVBaleni);
        }
        public static decimal GetCenaBaleniOdSDPH_ForWeb(this IZbozi_Cena zbozi)
        {
            decimal odSDph = zbozi.CenaOdSDPH_ForWeb;
            decimal pocatKu = zbozi.PocetKusuVBaleni;
            return zbozi.DataSource.Status.CurrentCurrency.RoundSDPH(odSDph * pocatKu);
        }

        public static decimal GetCenaBaleni_ForWeb(this IZbozi_Cena zbozi, bool bSDPH) => GetCenaBaleni(zbozi, bSDPH);
        /// <summary>
        /// GetCena has already rounded the unit price, and RoundCena rounds the product again. For
        /// example, a unit price of 10.25 with 3 pieces gives 30.75 before that final rounding.
        /// </summary>
        public static decimal GetCenaBaleni(this IZbozi_Cena zbozi, bool bSDPH)
        {
            decimal jednaBeze = zbozi.GetCena(bSDPH);
            decimal roztaTotal = jednaBeze * zbozi.PocetKusuVBaleni;
            return zbozi.DataSource.Status.CurrentCurrency.RoundCena(roztaTotal, bSDPH);
        }

        public static decimal GetCena(this IZbozi_Cena zbozi, bool bSDPH) => bSDPH ? zbozi.GetCenaSDPH() : zbozi.GetCenaBezDPH();
        public static decimal GetCena_ForWeb(this IZbozi_Cena zbozi, bool bSDPH) => bSDPH ? zbozi.GetCenaSDPH_ForWeb() : zbozi.GetCenaBezDPH_ForWeb();

        public static decimal GetCenaBezDPH(this IZbozi_Cena zbozi)
        {
            Currency currency = zbozi.DataSource.Status.CurrentCurrency;
            CenovaSkupinaZakazniku cenovaSkupinaZakazniku = zbozi.DataSource.Status.CurrentCenovaSkupinaZakazniku;
            return zbozi.GetCenaBezDPH(currency, cenovaSkupinaZakazniku);
        }
        /// <summary>
        /// CenaEx is used for any non-default currency or any price group, and the price is zero
        /// when CenaEx is null. Both branches are then rounded with the currency's RoundBezDPH.
        /// </summary>
        public static decimal GetCenaBezDPH(this IZbozi_Cena zbozi, Currency currency, CenovaSkupinaZakazniku cenovaSkupinaZakazniku)
        {
            decimal d;
            if (currency.IsDefault && cenovaSkupinaZakazniku == null)
            {
                d = zbozi.CenaBezDPHSure;
            }
            else
                d = zbozi.CenaEx?.GetCenaBezDPH(currency, cenovaSkupinaZakazniku) ?? decimal.Zero;
            d = currency.RoundBezDPH(d);
            return d;
        }

        public static decimal GetCenaBezDPH_ForWeb(this IZbozi_Cena zbozi) => zbozi.GetCenaBezDPH();
        public static decimal GetCenaSDPH(this IZbozi_Cena zbozi)
        {
            Currency currency = zbozi.DataSource.Status.CurrentCurrency;
            CenovaSkupinaZakazniku skupinaZakazniku = zbozi.DataSource.Status.CurrentCenovaSkupinaZakazniku;
            return zbozi.GetCenaSDPH(currency, skupinaZakazniku);
        }

        /// <summary>
        /// In the default case the price is derived from the already rounded GetCena_ForWeb(false)
        /// value through Dph.ComputeCenaSDPH_Presna. Neither branch rounds the result here.
        /// </summary>
        public static decimal GetCenaSDPH(this IZbozi_Cena zbozi, Currency currency, CenovaSkupinaZakazniku skupina)
        {
            decimal d;

            if (currency.IsDefault && skupina == null)
                d = zbozi.Dph.ComputeCenaSDPH_Presna(zbozi.GetCena_ForWeb(false));
            else
                d = zbozi.CenaEx?.GetCenaSDPH(currency, skupina) ?? decimal.Zero;
            return d;
        }

        /// <summary>
        /// Uses the negated form of the GetCenaBezDPH branch condition, so the rate comes from
        /// CenaEx exactly when the price does. The rate is zero when CenaEx is null.
        /// </summary>
        public static decimal GetDPHProc(this IZbozi_Cena zbozi)
        {
            Currency currency = zbozi.DataSource.Status.CurrentCurrency;
            CenovaSkupinaZakazniku cenovaSkupinaZakazniku = zbozi.DataSource.Status.CurrentCenovaSkupinaZakazniku;
            decimal d;
            if (!currency.IsDefault || cenovaSkupinaZakazniku != null)
            {
                d = zbozi.CenaEx?.GetDPHProc(currency, cenovaSkupinaZakazniku) ?? decimal.Zero;
            }
            else
                d = zbozi.Dph.ProcentoDPH;

            return d;
        }

        public static decimal GetCenaSDPH_ForWeb(this IZbozi_Cena zbozi) => zbozi.GetCenaSDPH();
        public static decimal GetDPHProc_ForWeb(this IZbozi_Cena zbozi) => zbozi.GetDPHProc();

        public static string GetCenaSDPHKomplet_ForWeb(this IZbozi_Cena zbozi) => zbozi.DataSource.Status.CurrentCurrency.MenaToString(zbozi.GetCenaBaleniOdSDPH_ForWeb().RoundOptimal());
        /// <summary>
        /// Math.Round on a decimal rounds halves to even, so 12.5 becomes 12 and 13.5 becomes 14.
        /// </summary>
        public static int GetSlevaProcentInt(this IZbozi_Cena zbozi) => (int)Math.Round(zbozi.GetSlevaProcent());
        /// <summary>
        /// Returns the difference only when the recommended price exceeds the actual one, and zero
        /// otherwise.
        /// </summary>
        public static decimal GetSlevaSDPH(this IZbozi_Cena zbozi)
        {
            decimal doporucenaCena = zbozi.GetDoporucenaCenaSDPH();
            decimal skutecnaCena = zbozi.GetCenaSDPH_ForWeb();
            return doporucenaCena > skutecnaCena && doporucenaCena != decimal.Zero ? doporucenaCena - skutecnaCena : decimal.Zero;
        }
        public static decimal GetSlevaSDPH_ForWeb(this IZbozi_Cena zbozi) => zbozi.GetSlevaSDPH();

        /// <summary>
        /// Works on the BezDPH prices: a recommended 200 and an actual 150 give 100 * 50 / 200 =
        /// 25. The non-zero check keeps the division from running on a zero divisor.
        /// </summary>
        public static decimal GetSlevaProcent(this IZbozi_Cena zbozi)
        {
            decimal decDoporucenaCena = zbozi.GetDoporucenaCenaBezDPH();
            decimal decSkutecnaCena = zbozi.GetCenaBezDPH_ForWeb();
            return decDoporucenaCena > decSkutecnaCena && decDoporucenaCena != decimal.Zero ? 100 * (decDoporucenaCena - decSkutecnaCena) / decDoporucenaCena : decimal.Zero;
        }

        /// <summary>
        /// Gives the same difference as UsetriteKc, but clamped at zero and not gated by
        /// ZobrazitDoporucenouCenu.
        /// </summary>
        public static decimal GetUsetrite(this IZbozi_Cena zbozi, bool bSDPH)
        {
            decimal decUsetrite = zbozi.GetDoporucenaCena(bSDPH) - zbozi.GetCena_ForWeb(bSDPH);
            return Math.Max(decUsetrite, decimal.Zero);
        }

        public static decimal UsetriteProc0(this IZbozi_Cena zbozi) => zbozi.UsetriteProc().Round0();
        /// <summary>
        /// Returns 0 without dividing when ZobrazitDoporucenouCenu is false. Otherwise the saving
        /// is divided by the recommended SDPH price.
        /// </summary>
        public static decimal UsetriteProc(this IZbozi_Cena zbozi) => zbozi.ZobrazitDoporucenouCenu ? 100 * zbozi.UsetriteKc(true) / zbozi.GetDoporucenaCenaSDPH() : 0;
        public static decimal UsetriteKc(this IZbozi_Cena zbozi, bool bSDPH) => zbozi.ZobrazitDoporucenouCenu ? zbozi.GetDoporucenaCena(bSDPH) - zbozi.GetCena_ForWeb(bSDPH) : 0;
        /// <summary>
        /// Looks the recommended price up by ID in DataSource.Status, whereas the bool overload
        /// computes an amount.
        /// </summary>
        public static Cena GetDoporucenaCena(this IZbozi_Cena zbozi) => zbozi.DataSource.Status.Get_Cena_ByID(zbozi.DoporucenaCenaID);
        public static Cena GetNakupniCena(this IZbozi_Cena zbozi) => zbozi.DataSource.Status.Get_Cena_ByID(zbozi.NakupniCenaID);
    }
}
