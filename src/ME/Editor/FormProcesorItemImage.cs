/*
 * Moves an ImageOriginal between the edited record and an ImageBridge: Load reads the record
 * through FceLoad and hands the result to the bridge, and Save reads the bridge's current image
 * back into the record through FceSave.
 */
using System.Windows.Forms;

namespace ME.Editor
{
    using FentaNex.Sys;
    using FentaNex.Windows.Forms;
    using ME.EShop.DataEx;
    using ME.BaseForms;

    /// <summary>
    /// Passes a picture between the record and an ImageBridge; there is no required check and no
    /// change tracking here.
    /// </summary>
    public class FormProcesorItemImage<TMaster>
        : FormProcesorItem<TMaster, ImageOriginal>
        where TMaster : class, IHasChanged
    {
        public FormProcesorItemImage(FormProcesor<TMaster> procesor, ImageBridge bridge)
            : base(procesor)
        {
            Bridge = bridge;
        }
        public override void CheckNull()
        {
        }
        public override void Load()
        {
            // When FceLoad is unset the bridge keeps whatever image it already shows.
            if (FceLoad != null)
            {
                ImageOriginal img = FceLoad(Procesor.DataObject);
                Bridge.SetImage(img);
            }
        }
        public override void Save()
        {
            // The bridge's image is passed on as it is, including null.
            if (FceSave != null)
            {
                ImageOriginal img = Bridge.GetImage();
                FceSave(Procesor.DataObject, img);
            }
        }

        protected ImageBridge Bridge { get; }
    }
}
