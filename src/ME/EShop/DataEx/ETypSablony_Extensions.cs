/*
 * Extension methods that classify ETypSablony values and map each one to a Czech display name.
 */
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    public static class ETypSablony_Extensions
    {
        /// <summary>
        /// A null type gives false. Only Stránka and PDF_Akce_MujProgram count as full pages, so
        /// PDF_Akce_MujProgram is both a full page and a PDF type.
        /// </summary>
        public static bool IsFullPage(this ETypSablony? typ)
        {
            if (!typ.HasValue)
                return false;

            switch (typ.Value)
            {
                case ETypSablony.Stránka:
                case ETypSablony.PDF_Akce_MujProgram:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A null type gives false. PDF, PDF_DarkovyPoukaz and PDF_Akce_MujProgram are the PDF
        /// types; Mail and every other value give false.
        /// </summary>
        public static bool IsPdfType(this ETypSablony? eTyp)
        {
            if (!eTyp.HasValue)
                return false;

            switch (eTyp.Value)
            {
                case ETypSablony.PDF:
                case ETypSablony.PDF_DarkovyPoukaz:
                case ETypSablony.PDF_Akce_MujProgram:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the label shown to users for a template type. The switch covers each named
        /// member, and any value it does not list throws ExceptionInstallNewVersion instead of
        /// returning an empty label.
        /// </summary>
        public static string GetUserName(this ETypSablony eTyp)
        {
            switch (eTyp)
            {
                case ETypSablony.Stránka:
                    return "Stránka";
                case ETypSablony.Menu:
                    return "Menu";
                case ETypSablony.PolozkaMenu:
                    return "Položka menu";
                case ETypSablony.Výrobce:
                    return "Výrobce";
                case ETypSablony.ProduktovaRada:
                    return "Produktová řada";
                case ETypSablony.Komponent:
                    return "Komponent";
                case ETypSablony.Mail:
                    return "Mail";
                case ETypSablony.DetailProduktu:
                    return "Produkt: Detail";
                case ETypSablony.NahledProduktu:
                    return "Produkt: Náhled";
                case ETypSablony.PDF:
                    return "PDF";
                case ETypSablony.PDF_DarkovyPoukaz:
                    return "PDF: Dárkový poukaz";
                case ETypSablony.Mail_DarkovyPoukazSKuponem:
                    return "Mail: Dárkový poukaz s kupónem";
                case ETypSablony.Mail_DarkovyPoukazBezKuponu:
                    return "Mail: Dárkový poukaz bez kupónu";
                case ETypSablony.PDF_Akce_MujProgram:
                    return "PDF: Akce - můj program";
                case ETypSablony.Novinka:
                    return "Novinka";
                default:
                    throw new ExceptionInstallNewVersion();
            }
        }
    }
}
