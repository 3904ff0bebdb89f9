/*
 * Wraps a TreeViewProcesor as an item of a form processor. Load invokes FceLoad, when it is set,
 * with the data object and discards the returned processor. Save and CheckNull do nothing, and the
 * wrapped processor is only stored.
 */
using FentaNex.Sys;

namespace ME.Editor
{
    public class FormProcesorItemTreeView<TMaster, TItem>
        : FormProcesorItem<TMaster, TreeViewProcesor<TMaster, TItem>>
        where TMaster : class, IHasChanged 
        where TItem : IHasChanged, IHasStoredValue<TItem>
    {
        public FormProcesorItemTreeView(FormProcesor<TMaster> procesor, TreeViewProcesor<TMaster, TItem> proc)
            : base(procesor)
        {
            this.proc = proc;
        }
        public override void CheckNull()
        {
        }
        public override void Load()
        {
            FceLoad?.Invoke(Procesor.DataObject);
        }
        public override void Save()
        {
        }

        public bool DoNotTrimTextOnSave { get; set; }

        protected TreeViewProcesor<TMaster, TItem> proc;
    }
}
