namespace ME.EShop.Properties
{
    using System.Drawing;

    /// <summary>
    /// Obrázky nástrojových lišt a kontextového menu editoru. Kresby ikon v programu nejsou, každý
    /// název proto vrací prázdný obrázek 16x16 (zástupce), aby tlačítka a položky menu vznikly.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap akce => Prazdny();
        internal static Bitmap category => Prazdny();
        internal static Bitmap category1 => Prazdny();
        internal static Bitmap clanek => Prazdny();
        internal static Bitmap copy => Prazdny();
        internal static Bitmap delete => Prazdny();
        internal static Bitmap edit_cut => Prazdny();
        internal static Bitmap paste => Prazdny();
        internal static Bitmap produkt => Prazdny();
        internal static Bitmap stranka => Prazdny();
        internal static Bitmap vyrobce => Prazdny();

        private static Bitmap Prazdny() => new Bitmap(16, 16);
    }
}
