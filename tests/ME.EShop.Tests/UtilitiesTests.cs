using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ME.EShop.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void GridFormatter_KeepsColumnOrder_AndShortFormIsReadOnly()
        {
            var gf = new ME.DataGridEx.GridFormatter();
            gf.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
            gf.AddColumnFormatter("Checked", "Použít", typeof(DataGridBoolColumn), 40, true);
            Assert.Equal(new[] { "Nazev", "Checked" }, gf.Select(c => c.Name).ToArray());
            Assert.False(gf.First().CanEdit);
            Assert.True(gf.Last().CanEdit);
        }
    }
}
