/*
 * Wraps a user control that does its own saving and null checking as an item of a form processor.
 * CheckNull and Save are forwarded to the control. Load does nothing, and FceLoad and FceSave are
 * never used.
 */
using FentaNex.Sys;

namespace ME.Editor
{

    public class FormProcesorItemUserControl<TMaster, TUserControl, TItem>
        : FormProcesorItem<TMaster, TItem>
        where TMaster : class, IHasChanged
        where TUserControl : ISave, ICheckNull
    {
        public FormProcesorItemUserControl(FormProcesor<TMaster> procesor, TUserControl userControl)
            : base(procesor)
        {
            UserControl = userControl;
        }
        public override void CheckNull()
        {
            UserControl.CheckNull();
        }
        public override void Load()
        {
        }
        public override void Save()
        {
            UserControl.Save();
        }

        private TUserControl UserControl { get; }
    }
}
