/*
 * Derives the lower and upper quantity limits for an item from Vyprodano, the Min, Max and Modulo
 * settings, and the stock totals.
 */
using ME.EShop.DataEx;

namespace ME.EShop.DataEx
{
    public static class IZbozi_ObjednavkovySystem_Extensions
    {
        /// <summary>
        /// Replaces a zero or negative step with 1.
        /// </summary>
        public static int GetModuloPocetKusuDoKosikuSureNonzero(this IZbozi_ObjednavkovySystem zbozi) => zbozi.ModuloPocetKusuDoKosikuSure > 0 ? zbozi.ModuloPocetKusuDoKosikuSure : 1;

        /// <summary>
        /// Returns null when nothing limits the quantity. Sold out gives 0, otherwise a configured
        /// maximum gives the limit, and stock only ever lowers the limit.
        /// </summary>
        public static decimal? GetHorniLimitKusuKeKoupi(this IZbozi_ObjednavkovySystem zbozi)
        {
            // -1 marks that no limit has been found yet.
            decimal decHorniLimit = -1;
            if (zbozi.Vyprodano)
                decHorniLimit = 0;
            else if (zbozi.MaxPocetKusuDoKosikuSure > 0)
                decHorniLimit = zbozi.MaxPocetKusuDoKosikuSure;
            if (zbozi.MohuProdavatJenSklad && (decHorniLimit == -1 || zbozi.PocetKusuVsechnySkladySure < decHorniLimit))
                decHorniLimit = zbozi.PocetKusuVsechnySkladySure;

            if (decHorniLimit == -1)
                return null;
            // Rounds the limit down to a multiple of ModuloPocetKusuDoKosiku: for a limit of 7 and
            // a step of 3, 7 % 3 = 1 and the result is 6. The cast to int drops any fraction
            // before the remainder is taken.
            if (zbozi.ModuloPocetKusuDoKosiku > 0)
            {
                int nModulo = (int)decHorniLimit % zbozi.ModuloPocetKusuDoKosiku;
                if (nModulo != 0)
                    decHorniLimit -= nModulo;
            }
            return decHorniLimit;
        }

        public static decimal GetSpodniLimitKusuKeKoupi(this IZbozi_ObjednavkovySystem zbozi)
        {
            // The result is the largest of 1, the minimum and the step, so a minimum of 2 with a
            // step of 5 gives 5.
            int nSpodniLimit = 1;
            if (zbozi.MinPocetKusuDoKosikuSure > nSpodniLimit)
                nSpodniLimit = zbozi.MinPocetKusuDoKosikuSure;
            if (zbozi.ModuloPocetKusuDoKosikuSure > nSpodniLimit)
                nSpodniLimit = zbozi.ModuloPocetKusuDoKosikuSure;
            return nSpodniLimit;
        }
    }
}
