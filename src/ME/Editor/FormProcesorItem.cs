/*
 * Defines the adapters that move one control or grid's value between the form and
 * FormProcesor.DataObject. The base class declares the Load, Save and CheckNull contract that
 * FormProcesor calls on every item in registration order. The typed subclass adds the FceLoad and
 * FceSave delegates that read and write the master. Bridge items wrap grids, report IsBridge and
 * count changed rows. Every shown item forwards its control's change event to
 * Procesor.ValueChanged, so conditions are refreshed on each edit.
 */
using System;
using System.Windows.Forms;
using ME.WinForm;
using ME.Ut;
using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using FentaNex.Drawing;
using ME.EShopCore;
using FentaNex.Sys;

namespace ME.Editor
{
    /// <summary>
    /// TItemType is the value type exchanged with the master. Items skip loading or saving when the
    /// corresponding delegate is null.
    /// </summary>
    public abstract class FormProcesorItem<TMaster, TItemType> : FormProcesorItem<TMaster>
        where TMaster : class, IHasChanged
    {
        public Func<TMaster, TItemType> FceLoad { get; set; }
        public Action<TMaster, TItemType> FceSave { get; set; }
        public FormProcesorItem(FormProcesor<TMaster> procesor) : base(procesor)
        { }
    }

    public abstract class FormProcesorItem<TMaster>
        where TMaster : class, IHasChanged
    {
        public string Name { get; set; }
        public bool NotNull { get; set; }

        public abstract void Load();
        public abstract void Save();
        public abstract void CheckNull();
        public virtual bool IsBridge { get => false; }
        /// <summary>
        /// Non-bridge items report true here, but FormProcesor.HasChanged only queries items whose
        /// IsBridge is true.
        /// </summary>
        public virtual bool BridgeChanged { get => true; }

        public FormProcesorItem(FormProcesor<TMaster> procesor)
        {
            Procesor = procesor;
        }

        public virtual void SetBgColor() { }

        protected FormProcesor<TMaster> Procesor { get; }
    }

    public class FormProcesorItemBridge<TMaster, TRowObject> : FormProcesorItem<TMaster, TRowObject[]>
        where TMaster : class, IHasChanged
        where TRowObject : class, IHasID, IHasClone<TRowObject>, IHasCopyTo<TRowObject>
    {
        public override bool IsBridge { get => true; }
        /// <summary>
        /// A grid with at least one changed row makes FormProcesor.HasChanged return true without
        /// copying form values into DataObject.
        /// </summary>
        public override bool BridgeChanged { get => Bridge.ChangedRowsCount > 0; }
        public FormProcesorItemBridge(FormProcesor<TMaster> procesor, Bridge<TRowObject> bridge) : base(procesor)
        {
            Bridge = bridge;
            bridge.SetSelectionChanged(Grid_SelectionChanged);
        }
        public override void CheckNull()
        {
            // The owning tab page is brought forward before the throw, so the user sees the
            // highlighted grid. The exception aborts CheckData and any save that follows it.
            if (Bridge.IsEmptyAndShouldNotBe())
            {
                Bridge.SelectOwningTabPage();
                throw new ExceptionMessage("Tabulka " + Name + " nemá vyplněné některé povinné položky (označené žlutě)");
            }
        }
        public override void Load()
        {
            Bridge.LoadAll();
        }
        public override void Save()
        {
            Bridge.SaveGridValueChangesToDB();
        }
        protected Bridge<TRowObject> Bridge { get; }
        void Grid_SelectionChanged(object sender, EventArgs e)
        {
            Procesor.ValueChanged();
        }
    }

    public class FormProcesorItemBridgeSpec<TMaster, TRowObject> : FormProcesorItem<TMaster, TRowObject[]>
        where TMaster : class, IHasChanged
    {
        public override bool IsBridge { get => true; }
        public override bool BridgeChanged { get => Bridge.ChangedRowsCount > 0; }
        public FormProcesorItemBridgeSpec(FormProcesor<TMaster> procesor, BridgeSpec bridge) : base(procesor)
        {
            Bridge = bridge;
            bridge.SetSelectionChanged(Grid_SelectionChanged);
        }
        public override void CheckNull()
        {
            if (Bridge.IsEmptyAndShouldNotBe())
            {
                Bridge.SelectOwningTabPage();
                throw new ExceptionMessage("Tabulka " + Name + " nemá vyplněné některé povinné položky (označené žlutě)");
            }
        }
        /// <summary>
        /// Unlike FormProcesorItemBridge, which calls LoadAll, this item loads through
        /// BridgeSpec.LoadData.
        /// </summary>
        public override void Load()
        {
            Bridge.LoadData();
        }
        public override void Save()
        {
            Bridge.SaveGridValueChangesToDB();
        }
        protected BridgeSpec Bridge { get; }
        void Grid_SelectionChanged(object sender, EventArgs e)
        {
            Procesor.ValueChanged();
        }
    }

    public class FormProcesorItemCheckBox<TMaster> : FormProcesorItem<TMaster, bool>
        where TMaster : class, IHasChanged
    {
        public FormProcesorItemCheckBox(FormProcesor<TMaster> procesor, CheckBox checkBox) : base(procesor)
        {
            CheckBox = checkBox;
            checkBox.CheckedChanged += CheckBox_CheckedChanged;
        }
        public override void CheckNull() { }
        public override void Load()
        {
            // Setting Checked to a different value raises CheckedChanged, so loading also triggers
            // Procesor.ValueChanged.
            if (FceLoad != null)
                CheckBox.Checked = FceLoad(Procesor.DataObject);
        }
        public override void Save()
        {
            if (FceSave != null)
            {
                bool x = CheckBox.Checked;
                FceSave(Procesor.DataObject, x);
            }
        }
        protected CheckBox CheckBox { get; }
        protected bool DoNotTrimTextOnSave { get; set; }
        void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Procesor.ValueChanged();
        }
    }

}
