/*
 * Sets up the Bridge column lists for several tables. Each method adds columns to a bridge with a
 * header, a getter lambda, an optional setter and a width or format. Most columns pass null
 * instead of a setter. The invoice-item, invoicing-period, room-price and image-description
 * columns pass setters that write edited cell values back into the object. Only the room-price
 * method clears the existing columns first, because it is rebuilt from counts that can change.
 */
using FentaNex.Collections.Generic;
using FentaNex.Windows.Forms.DataGrid;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME
{
    /// <summary>
    /// Sloupce seznamů (Bridge) jednotlivých tabulek, společné pro seznamy a editační formuláře.
    /// </summary>
    public static class GridSettings
    {
        public static void SetGridObjednavkaX(Bridge<Objednavka> bridge)
        {
            // The columns appear in the order they are added. The "g" format on the creation date
            // is the .NET general date with short time.
            bridge.AddIntColumn("Číslo", a => a.CisloObjednavky, null, 70);
            bridge.AddDateTimeColumn("Vznik", a => a.DatumVznikuObjednavky, null, "g", false, 110);
            bridge.AddStringColumn("Jméno", a => a.Jmeno, null, 100);
            bridge.AddStringColumn("Příjmení", a => a.Prijmeni, null, 120);
            bridge.AddStringColumn("Firma", a => a.Firma, null, 150);
            bridge.AddStringColumn("Obec", a => a.Obec, null, 120);
            // The null-conditional access means an order without a state yields null here instead
            // of throwing; the same holds for payment and delivery.
            bridge.AddStringColumn("Stav", a => a.StavObjednavky?.Nazev, null, 100);
            bridge.AddStringColumn("Platba", a => a.TypPlatby?.Nazev, null, 120);
            bridge.AddStringColumn("Doprava", a => a.TypDopravy?.Nazev, null, 120);
        }

        public static void SetGridGdprNavrhX(Bridge<GdprNavrh> bridge)
        {
            bridge.AddStringColumn("Text", a => a.Text, null, 500);
        }

        public static void SetGrid_FakturaUniFakturacniRadaX(Bridge<FakturaUniFakturacniRada> bridge)
        {
            bridge.AddStringColumn("Název", a => a.Nazev, null, 250);
            bridge.AddStringColumn("Typ dokladu", a => a.TypDokladu?.Nazev, null, 150);
        }

        public static void SetGrid_FakturaUniFakturacniRadaObdobiX(Bridge<FakturaUniFakturacniRadaObdobi> bridge)
        {
            bridge.AddDateColumn("Od", a => a.DatumOd, (a, v) => a.DatumOd = v, true);
            bridge.AddDateColumn("Do", a => a.DatumDo, (a, v) => a.DatumDo = v, true);
            bridge.AddStringColumn("Vzor", a => a.Vzor, (a, v) => a.Vzor = v, true, 150);
        }

        public static void SetGridFakturaUniPolozkyX(Bridge<FakturaUniPolozka> bridge)
        {
            bridge.AddStringColumn("Název", a => a.Nazev, (a, v) => a.Nazev = v, 250);
            // Quantity, unit price and VAT rate have setters, so a cell edit is written straight
            // into the item.
            bridge.AddDecimalColumn("Množství", a => a.Mnozstvi, (a, v) => a.Mnozstvi = v, 70);
            bridge.AddDecimalColumn("Jedn. cena", a => a.JednotkovaCena, (a, v) => a.JednotkovaCena = v, 90, "N2");
            bridge.AddDecimalColumn("DPH %", a => a.ProcentoDPH, (a, v) => a.ProcentoDPH = v, 60);
            // The three amount columns pass no setter. They only read the item's values; "N2"
            // shows two decimals.
            bridge.AddDecimalColumn("Cena bez DPH", a => a.CenaBezDPH, null, 90, "N2");
            bridge.AddDecimalColumn("DPH", a => a.DPH, null, 80, "N2");
            bridge.AddDecimalColumn("Cena s DPH", a => a.CenaSDPH, null, 90, "N2");
        }

        /// <summary>
        /// Sloupce cen pokoje: volitelně období, pak cena za každé lůžko a přistýlku (Kč s DPH).
        /// Volá se znovu při změně počtu lůžek, proto nejdřív smaže dosavadní sloupce.
        /// </summary>
        public static void SetGridHotelCenaPokojeShellX(Bridge<HotelCenaPokojeShell> bridge, bool bShowDatum, int nLuzek, int nPristylek, IDataManager dataSource)
        {
            // Without clearing, a second call after the bed count changes would append a second
            // set of columns after the old ones.
            bridge.ClearColumns();
            if (bShowDatum)
            {
                bridge.AddDateColumn("Platí od:", a => a.PlatiOd, (a, v) => a.PlatiOd = v, true, 80);
                bridge.AddDateColumn("Platí do:", a => a.PlatiDo, (a, v) => a.PlatiDo = v, true, 80);
            }
            // With nLuzek = 2, this loop adds "1 Lůž.:" and "2 Lůž.:", which read
            // CenyLuzekShell[0] and [1]. The shell must therefore hold at least nLuzek entries.
            for (int i = 0; i < nLuzek; i++)
            {
                // The copy gives each lambda its own index. Capturing the for variable itself
                // would leave every column reading index nLuzek once the loop ends.
                int n = i;
                // An edited price goes through SetCenaSDPH with the CZK currency, which is looked
                // up from dataSource on each edit. "N0" shows whole numbers.
                bridge.AddDecimalColumn((n + 1) + " Lůž.:", a => a.CenyLuzekShell[n].CenaSDPH_ForWeb, (a, v) => a.CenyLuzekShell[n].SetCenaSDPH(Currency.CZK(dataSource), null, v), true, 60, "N0");
            }
            for (int i = 0; i < nPristylek; i++)
            {
                int n = i;
                // Extra-bed columns follow the bed columns and use the same index copy and setter.
                bridge.AddDecimalColumn((n + 1) + " Přist.:", a => a.CenyPristylekShell[n].CenaSDPH_ForWeb, (a, v) => a.CenyPristylekShell[n].SetCenaSDPH(Currency.CZK(dataSource), null, v), true, 60, "N0");
            }
        }

        public static void SetGridHotelVlastnostPokojeX(Bridge<HotelVlastnostPokoje> bridge)
        {
            bridge.AddStringColumn("Vlastnost", a => a.NazevLang, null, 250);
        }

        public static void SetGridProduktImage(Bridge<ProduktImage> bridge, Mnozina<ProduktImage> mnozUlozit, IDataManager dataSource)
        {
            // An image without a file gives null instead of throwing.
            bridge.AddStringColumn("Obrázek", (a) => a.Image?.NativeURLForWeb, 300);
            // The setter also adds each edited image to mnozUlozit, so that set collects the
            // images whose description changed.
            bridge.AddStringColumn("Popis", (a) => a.Popis, (a, v) => { a.Popis = v; mnozUlozit.Add(a); }, 250);
        }
    }
}
