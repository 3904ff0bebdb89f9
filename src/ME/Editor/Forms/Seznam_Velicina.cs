/*
 * Opens a generic list form over every Velicina in the data source, in which rows can be deleted
 * through the entity's Delete. SetGrid, passed in as the grid-settings callback, adds two editable
 * text columns.
 */
using FentaNex.Cms.Forms;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Seznam fyzikálních veličin; název a základní jednotka se editují přímo v gridu.
    /// </summary>
    public static class Seznam_Velicina
    {
        public static void Run(IDataManager dataSource)
        {
            var form = new UniversalSeznamFormData<Velicina>(dataSource, "Fyzikální veličiny", () =>
                dataSource.SelectAll<Velicina>())
            {
                ActionGridSettings = (bridge, ds) => SetGrid(bridge, ds)
            };
            form.AllowDeleteRows(a => a.Delete());

            form.Run();
        }

        private static void SetGrid(FentaNex.Windows.Forms.DataGrid.Bridge<Velicina> bridge, IDataManager dataSource)
        {
            // Each column reads and writes the entity property directly; the widths are 200 and
            // 150.
            bridge.AddStringColumn("Název", a => a.Nazev, (a, v) => a.Nazev = v, 200);
            bridge.AddStringColumn("Základní jednotka", a => a.ZakladniJednotkaNazev, (a, v) => a.ZakladniJednotkaNazev = v, 150);
        }
    }
}
