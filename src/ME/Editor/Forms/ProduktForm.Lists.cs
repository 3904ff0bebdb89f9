using System.Collections.Generic;
using System.Windows.Forms;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    public partial class ProduktForm : Form, IClosingForm
    {
        /// <summary>
        /// Each getter here reads straight from Combo, so results reflect whatever Combo holds at
        /// call time.
        /// </summary>
        private IEnumerable<ProduktVariantaCombo> GetVarianty() => Combo.ArrProduktVariantaCombo;
        private ProduktVariantaCombo CreateVarianta() => ProduktVariantaCombo.CreateNewWithoutAddToParent(Combo);
        /// <summary>
        /// Editing is handed to ProduktVariantaComboForm.RunForm with the cached data manager, and
        /// whatever RunForm returns is passed back unchanged.
        /// </summary>
        private ProduktVariantaCombo EditVarianta(ProduktVariantaCombo varianta) => ProduktVariantaComboForm.RunForm(varianta, DataManagerCached);
        /// <summary>
        /// Saving goes through the item's own UpdateSmart, as for categories below.
        /// </summary>
        private void UpdateVarianta(ProduktVariantaCombo varianta) => varianta.UpdateSmart();

        private IEnumerable<Kategorie> GetKategorie() => Combo.Kategorie;
        private void UpdateKategorie(Kategorie kategorie) => kategorie.UpdateSmart();

        private IEnumerable<ProduktImage> GetDalsiObrazky() => Combo.DalsiObrazky;
        /// <summary>
        /// Uses the image's ID as its identifier.
        /// </summary>
        private int GetImageId(ProduktImage image) => image.ID;
    }
}
