/*
 * Gives the base form processor an IDataManager and builds image items from it. AddItemImage wraps
 * the panel and buttons in an ImageBridge, creates an item that loads through get and saves
 * through the optional set, adds it to ListFormItems and returns it.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;
using System;
using System.Windows.Forms;

namespace ME.Editor
{
    public class FormProcessorDataSource<TCombo> : FormProcesor<TCombo>  where TCombo : class, FentaNex.Sys.IHasChanged
    {
        protected IDataManager DataSource { get; }

        public FormProcessorDataSource(Form form, IDataManager dataSource, TCombo obj) : base(form, obj)
        {
            this.DataSource = dataSource;
        }

        public FormProcesorItemImage<TCombo> AddItemImage(Panel panel, Button buttonVlozit, Button buttonOdebrat, Button buttonNahled, string label, Func<TCombo, ImageOriginal> get, Action<TCombo, ImageOriginal> set = null)
        {
            var item        = new ME.BaseForms.ImageBridge(DataSource, this.Control, panel, buttonVlozit, buttonOdebrat, buttonNahled);
            // The item is created with NotNull set to false.
            var a           = new FormProcesorItemImage<TCombo>(this, item) { Name = label, NotNull=false,
                FceLoad = get, FceSave=set };
            this.ListFormItems.Add(a);
            return a;
        }
    }
}
