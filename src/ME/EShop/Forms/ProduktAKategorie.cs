using ME.EShop.DataEx;

namespace ME.EShop.Forms
{
    /// <summary>
    /// Produkt a jeho kategorie, které nese Tag položek menu aktuálního produktu (HorniMenu:
    /// Produkt, VytvoritKopiiProduktu, SmazatProdukt, FceKategorieClick).
    /// </summary>
    public class ProduktAKategorie
    {
        public Produkt Produkt { get; set; }

        public Kategorie Kategorie { get; set; }
    }
}
