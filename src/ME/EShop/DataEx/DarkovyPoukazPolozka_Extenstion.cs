/*
 * Extension sums over gift-voucher items: the net total multiplies each net unit price by its
 * quantity, and the gross total adds each item's CenaSDPHCelkova.
 */
using FentaNex.Sys;
using System.Collections;
using System.Collections.Generic;
using System.Linq; 

namespace ME.EShop.DataEx
{
    public static class DarkovyPoukazPolozka_Extenstion
    {
        /// <summary>
        /// An empty sequence sums to 0.
        /// </summary>
        public static decimal CelkovaCenaBezDPH(this IEnumerable<DarkovyPoukazPolozka> arrPolozky) => arrPolozky.Select(a => a.CenaBezDPH * a.Mnozstvi).Sum();
        /// <summary>
        /// Each item looks up its VAT rate through the data source, so this sum makes one lookup
        /// per item.
        /// </summary>
        public static decimal CelkovaCenaSDPH(this IEnumerable<DarkovyPoukazPolozka> arrPolozky) => arrPolozky.Select(a => a.CenaSDPHCelkova).Sum();
    }


}
