/*
 * Extension methods on ETypFaktury: GetCzechNameForUI maps each listed value to a fixed Czech
 * label for display, and GetFakturaUniTypDokladu hands the value and the given data manager to
 * FakturaUniTypDokladu.GetByTyp.
 */
using System.Web;

namespace ME.EShop.DataEx
{
    public static class ETypFaktury_Extensions
    {
        public static string GetCzechNameForUI(this ETypFaktury eTyp)
        {
            switch (eTyp)
            {
                case ETypFaktury.StandardniFaktura:
                    return "Standardní faktura";
                case ETypFaktury.Dobropis:
                    return "Dobropis";
                case ETypFaktury.ZalohovaFaktura:
                    return "Zálohová faktura";
                case ETypFaktury.ZalohovyDanovyDoklad:
                    return "Zálohový daňový doklad";
                case ETypFaktury.Proforma:
                    return "Proforma";
                // Any enum value without its own case throws NotImplementedException naming the
                // value, so each new ETypFaktury member needs a case here before it can be shown.
                default:
                    throw new System.NotImplementedException(string.Format("Not implemented: {0}.{1}", nameof(ETypFaktury), eTyp));
            }
        }
        public static FakturaUniTypDokladu GetFakturaUniTypDokladu(this ETypFaktury eTyp, ME.EShop.Common.IDataManager dataSource)
        {
            return FakturaUniTypDokladu.GetByTyp(eTyp, dataSource);
        }

    }
}
