/*
 * Shows the e-shop discount codes in a generic list form: RunSeznam hands UniversalSeznamFormData
 * a loader, a grid-setup callback and an edit callback, then runs it, and SetGrid declares the
 * columns on the bridge that callback receives.
 */
using FentaNex.Cms.Forms;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.KlientForms.EShop
{
    /// <summary>
    /// Seznam slevových kódů e-shopu (EshopDiscountCode); kód otevírá EshopDiscountCodeForm.
    /// </summary>
    public static class SeznamEshopDiscountCodes
    {
        /// <summary>
        /// The loader is a lambda over dataSource, so the codes are read when the form invokes it,
        /// not at this point.
        /// </summary>
        public static void RunSeznam(IDataManager dataSource)
        {
            // The list is filled from all stored codes, and editing a row reuses the single-code
            // dialog.
            var form = new UniversalSeznamFormData<EshopDiscountCode>(dataSource, "Seznam slevových kódů", () =>
                dataSource.SelectAll<EshopDiscountCode>())
            {
                ActionGridSettings = (bridge, ds) => SetGrid(bridge),
                FceEditObject = i => EshopDiscountCodeForm.Edit(i)
            };

            form.Run();
        }

        private static void SetGrid(FentaNex.Windows.Forms.DataGrid.Bridge<EshopDiscountCode> bridge)
        {
            // These two texts are the singular and plural forms of the same noun phrase.
            bridge.MessageText_1Stránky = "slevového kódu";
            bridge.MessageText_Stránek = "slevových kódů";
            bridge.AddStringColumn("Kód", a => a.CodeText, (a, v) => a.CodeText = v, 120);
            bridge.AddStringColumn("Popis", a => a.Description, (a, v) => a.Description = v, 250);
            bridge.AddDecimalColumn("Sleva", a => a.DiscountValue, (a, v) => a.DiscountValue = v, 80);
            bridge.AddDateXColumn("Platí od", a => a.ValidFromDate, (a, v) => a.ValidFromDate = v, false, 90);
            bridge.AddDateXColumn("Platí do", a => a.ValidToDate, (a, v) => a.ValidToDate = v, false, 90);
            bridge.AddIntXColumn("Max. použití", a => a.MaxUsages, (a, v) => a.MaxUsages = v, 80);
            // Passing null as the setter leaves the usage count with no write-back from the grid.
            bridge.AddIntColumn("Použito", a => a.CurrentUsageCount, null, 60);
        }
    }
}
