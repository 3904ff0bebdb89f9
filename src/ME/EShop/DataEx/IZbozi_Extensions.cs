/*
 * Extension methods on IZbozi that read named values: GetInfoHodnota forwards to the owning
 * product, and VypoctiSpecialniHodnotuProduktSpecific accepts only "Hmotnost" or names prefixed
 * "Suma.", strips the prefix, and returns a weight or a version parameter as a decimal.
 */
using System;

namespace ME.EShop.DataEx
{
    public static class IZbozi_Extensions
    {
        

        public static object GetInfoHodnota(this IZbozi zbozi, string strHodName)
        {
            return zbozi.OwnerProdukt.GetInfoHodnota(strHodName);
        }

        public static decimal VypoctiSpecialniHodnotuProduktSpecific(this IZbozi zbozi, string strName)
        {
            // Any other name throws ExceptionMessage; "Hmotnost" and "Suma.Hmotnost" both pass,
            // while a bare "X" fails.
            if (!strName.StartsWith("Suma.") && strName != "Hmotnost") throw new FentaNex.Sys.ExceptionMessage("Neznámý název hodnoty: " + strName);

            // Substring(5) drops the five characters of "Suma.", so "Suma.X" becomes "X".
            string strNameBezPredpony = strName.StartsWith("Suma.") ? strName.Substring(5) : strName;

            if (strNameBezPredpony == "Hmotnost")
            {
                // Weight reads as 0 only when the status flag DopravaZdarmaModeRallazo and the
                // item's DopravaZdarma are both true.
                bool bDopravaZdarmaPodleCenyDopravy = zbozi.DataSource.Status.DopravaZdarmaModeRallazo && zbozi.DopravaZdarma;
                if (bDopravaZdarmaPodleCenyDopravy) return 0;
                else return zbozi.HmotnostProDopravuKg_Decimal;
            }
            else
            {
                VerzeProduktu verze = zbozi as VerzeProduktu;
                // Items that are not VerzeProduktu give 0 for every non-weight name; for a
                // version, a parameter matched by property name wins over the product info value.
                if (verze != null)
                {
                    VerzeProduktuParametr parametr = verze.GetParametrByVlastnostName(strNameBezPredpony);
                    return parametr != null ? Convert.ToDecimal(parametr.Value) : ME.Ut.Obj.GetDecimal(zbozi.GetInfoHodnota(strNameBezPredpony));
                }
                else return 0;
            }
        }
    }
}
