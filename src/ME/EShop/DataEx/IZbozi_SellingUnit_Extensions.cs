/*
 * Builds display names for an item's selling and basic units. When no selling unit name exists, it
 * falls back to the basic unit name.
 */
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShop.DataEx
{
    public static class IZbozi_SellingUnit_Extensions
    {
        public static bool GetHasSellingUnit(this IZbozi_SellingUnit zbozi) => zbozi.SellingUnitID != 0;

        public static string GetSellingUnitName_ForWeb(this IZbozi_SellingUnit zbozi)
        {
            string strNazev = zbozi.SellingUnit?.Nazev_ForWeb;
            if (strNazev.IsEmpty())
                return zbozi.BasicUnitName_ForWeb;
            else
            {
                // For example, a selling unit named krabice holding 12 of basic unit ks reads
                // "krabice 12 ks".
                return string.Format("{0} {1} {2}", strNazev, zbozi.SellingUnitCountInBasicUnit.RoundOptimal(), zbozi.BasicUnitName_ForWeb);
            }
        }

        /// <summary>
        /// ?? applies only to null, so an empty basic unit name is returned as is.
        /// </summary>
        public static string GetBasicUnitName_ForWeb(this IZbozi_SellingUnit zbozi) => zbozi.BasicUnit?.Nazev_ForWeb ?? "ks";

        public static string GetPriponaBaleni(this IZbozi_SellingUnit zbozi) => zbozi.HasSellingUnit ? "(" + zbozi.SellingUnitName_ForWeb + ")" : null;
    }
}
