/*
 * Stock count helpers: the decimal setter rounds with Round0 and casts to int, and the totals add
 * own and external stock, using the Sure properties in the Sure variant.
 */
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    public static class IZbozi_Sklad_Extensions
    {
        public static void SetPocetKusuSklademDec(this IZbozi_Sklad zbozi, decimal decValue) => zbozi.PocetKusuSkladem = (int)decValue.Round0();
        public static int GetPocetKusuVsechnySklady(this IZbozi_Sklad zbozi) => zbozi.PocetKusuSkladem + zbozi.PocetKusuExterniSklad;
        public static int GetPocetKusuVsechnySkladySure(this IZbozi_Sklad zbozi) => zbozi.PocetKusuSklademSure + zbozi.PocetKusuExterniSkladSure;
    }
}
