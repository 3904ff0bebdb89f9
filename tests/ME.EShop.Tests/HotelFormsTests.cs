using System.Linq;
using System.Windows.Forms;
using ME.Editor.Forms;
using Xunit;
using static ME.EShop.Tests.FormsListTests;

namespace ME.EShop.Tests
{
    public class HotelFormsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public HotelFormsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// Hotel → Nastavení → Typy pokojů: an empty name is refused with "Nastavte název"; a new
        /// type, renamed through Otevřít, shows its new name in the list and is stored once.
        /// </summary>
        [Fact]
        public void SeznamHotelTypyPokoju_EmptyNameRefused_NewTypeRenamedIsOneRow()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            string strRefused = null;
            Drive(() => SeznamHotelTypyPokoju.Run(master),
                f => Click(f, "toolStripButton_Nova"),
                f => Ok(f),
                f => { strRefused = BoxText(f); f.Close(); },
                f => { Ctl(f, "textBox_Nazev").Text = "Apartma"; Ok(f); },
                f => { },   // a tick: the list takes the saved type after its editor is hidden
                f => { Grid(f).CurrentCell = Row(Grid(f), "Apartma").Cells[0]; Click(f, "toolStripButton_Otevrit"); },
                f => { Ctl(f, "textBox_Nazev").Text = "Apartma Lux"; Ok(f); },
                f => { },
                f => { Row(Grid(f), "Apartma Lux"); f.Close(); });
            Assert.Equal("Nastavte název", strRefused);
            Assert.Equal(new[] { "Apartma Lux", "Dvoulůžkový" }, Shop.Login().SelectAll<ME.EShop.DataEx.HotelTypPokoje>().Select(a => a.Nazev).OrderBy(a => a));
        }

        /// <summary>
        /// Room occupancy from 1.12.2023: the column "29.2." is 29 February 2024.
        /// </summary>
        [Fact]
        public void HotelPokojObsazeni_GetDatum_LeapDayInTheNextYear()
        {
            Assert.Equal(new System.DateTime(2024, 2, 29), ME.EShop.Data.HotelPokojObsazeni.GetDatum("29.2.", new System.DateTime(2023, 12, 1)));
        }

        /// <summary>
        /// Room 101 at 1500 for two beds and 2200 from 1.7. to 31.8.2025: a date in that season
        /// gives 2200, a date after it 1500.
        /// </summary>
        [Fact]
        public void HotelPokojShell_GetCena_DateInASeasonGivesTheSeasonalPrice()
        {
            var ds = Shop.Login();
            var czk = ME.EShop.DataEx.Currency.CZK(ds);
            var pokoj = new ME.EShop.DataEx.HotelPokojShell(ds, 1);
            pokoj.ZakladniCenaShell.GetCenaProLuzka(2).SetCenaSDPH(czk, null, 1500m);
            pokoj.AddSezonniCena();
            var leto = pokoj.SezonniCenyShell.Single();
            leto.PlatiOd = new System.DateTime(2025, 7, 1);
            leto.PlatiDo = new System.DateTime(2025, 8, 31);
            leto.GetCenaProLuzka(2).SetCenaSDPH(czk, null, 2200m);

            Assert.Equal(2200m, pokoj.GetCena(new System.DateTime(2025, 7, 15), 2).GetCenaSDPH(czk, null));
            Assert.Equal(1500m, pokoj.GetCena(new System.DateTime(2025, 9, 15), 2).GetCenaSDPH(czk, null));
        }
    }
}
